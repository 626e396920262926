/*
 * A land-plot estate object with level LandPlot and fixed type names. Its ToString returns Number,
 * or an empty string when Number is null.
 */
using System;

namespace ObteTor.Classifiers.FIAS {
	[Serializable]
	public class SteadObject : EstateObject {
		public override AddressLevel AddressLevel
		{
			get { return AddressLevel.LandPlot; }
		}

		public override String ToString() {
			return Number ?? "";
		}
		public override string Type
		{
			get { return "Земельный участок"; }
		}
		public override string ShortType
		{
			get { return "з/у"; }
		}
	}
}
