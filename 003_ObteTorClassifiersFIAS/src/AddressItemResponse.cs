/*
 * A bulk search reply holds an outcome code and arrays of search-result collections.
 */
using System;

namespace ObteTor.Classifiers.FIAS {
	[Serializable]
	public enum BulkOperationResult {
		Success = 1,
		Trim = 2,
		Error = 3
	}

	[Serializable]
	public class AddressItemCollection {
		public SearchAddressResult[] AddressItems { get; set; }
	}

	[Serializable]
	public class AddressItemResponse {
		/// <summary>
		/// The enum codes start at 1, so an unset field holds 0, which matches no named result.
		/// </summary>
		public BulkOperationResult OperationResult;
		public AddressItemCollection[] AddressItems;
	}
}
