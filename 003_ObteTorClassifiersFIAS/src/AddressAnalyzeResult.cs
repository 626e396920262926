/*
 * Records how the given part of an address matched at one address level.
 */
using System;

namespace ObteTor.Classifiers.FIAS {
	[Serializable]
	public enum SearchAnalyzeResultCode {
		AddressPartFound, AddressPartNotFound, AddressPartAbsent,
		/// <summary>
		/// The Correct* names are aliases of the first three codes, so CorrectSuccess equals
		/// AddressPartFound (0) and only CorrectCorrected adds a new value (3).
		/// </summary>
		CorrectSuccess = AddressPartFound,
		CorrectDiscarded = AddressPartNotFound,
		CorrectMissing = AddressPartAbsent,
		/// <summary>
		/// Found under another name than the one given.
		/// </summary>
		CorrectCorrected = 3
	}

	[Serializable]
	public class AddressAnalyzeResult {
		public AddressLevel Adresslevel { get; set; }
		public SearchAnalyzeResultCode ResultCode { get; set; }
	}
}
