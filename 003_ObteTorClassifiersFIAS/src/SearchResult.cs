/*
 * Outcome codes for searches, and a by-parts result that holds the found and last-found object ids
 * with error and description text.
 */
using CommonComponents.GenericPlatform;
using System;

namespace ObteTor.Classifiers.FIAS {
	[Serializable]
	public enum SearchResultCode {
		AddressFound = 1, AddressNotFound = 2, NoExactMatch = 3
	}

	[Serializable]
	public class SearchByPartsResult {
		public long ObjectId { get; set; }
		public string Error { get; set; }
		public string Description { get; set; }
		public long LastFoundObjectId { get; set; }
	}
}
