using System;

namespace ObteTor.Classifiers.FIAS {
	[Serializable]
	public class DictionaryValue {
		/// <summary>
		/// Code
		/// </summary>
		public string Code { get; set; }
		/// <summary>
		/// Description
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// ShortDescription
		/// </summary>
		public string ShortDescription { get; set; }
		/// <summary>
		/// NSIRecordId
		/// </summary>
		public long NSIRecordId { get; set; }
		/// <summary>
		/// NSISystemId
		/// </summary>
		public long NSISystemId { get; set; }
		/// <summary>
		/// NSIStartdate
		/// </summary>
		public DateTime? StartDate { get; set; }
		/// <summary>
		/// NSIEnddate
		/// </summary>
		public DateTime? EndDate { get; set; }
		public override string ToString() {
			// Uses the short description when it has visible text, else Description. For example,
			// Code "45" with a blank ShortDescription gives "45 - " plus Description. A null Code
			// adds nothing before the dash.
			return this.Code + " - " + (string.IsNullOrWhiteSpace(ShortDescription) ? Description : ShortDescription);
		}
	}

	[Serializable]
	public class SounValue: DictionaryValue
	{
		public string VID { get; set; }
	}
}
