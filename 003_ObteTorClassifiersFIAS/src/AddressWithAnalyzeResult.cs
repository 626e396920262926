/*
 * Pairs a found address item and its full name with the match results for each level.
 */
using System;

namespace ObteTor.Classifiers.FIAS {
    [Serializable]
    public class AddressWithAnalyzeResult {
		public AddressAnalyzeResult[] AddressAnalyzeResult { get; set; }

		public AddressItem AddressItem { get; set; }
		public string FullName { get; set; }
	}
}
