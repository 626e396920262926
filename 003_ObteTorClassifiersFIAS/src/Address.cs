/*
 * Carries a matched address: its object id, its full name (which ToString returns) and per-level
 * analysis results. A companion type pairs the municipal and administrative detailed search
 * results.
 */
using System;

namespace ObteTor.Classifiers.FIAS {
	[Serializable]
	public class Address {
		public AddressAnalyzeResult[] AddressAnalyzeResult { get; set; }

		public long IdObject { get; set; }
		public string FullName { get; set; }
		public int LevDist;
		public override string ToString() {
			return FullName;
		}
	}

	[Serializable]
	public class SearchAddressResultWithViewType {
		public SearchAddressResultWithDetails SearchAddressResultMun { get; set; }
		public SearchAddressResultWithDetails SearchAddressResultAdm { get; set; }
	}
}
