/*
 * An estate object whose level is always Room (12 in AddressLevel).
 */
using System;

namespace ObteTor.Classifiers.FIAS {
	[Serializable]
	public class RoomObject : EstateObject {
		public override AddressLevel AddressLevel {
			get { return AddressLevel.Room; }
		}
	}
}
