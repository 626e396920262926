/*
 * Gives each additional type a fixed integer code from 0 to 4.
 */
using System;

namespace ObteTor.Classifiers.FIAS {
	[Serializable]
	public enum AdditionalTypes {
		Неопределен = 0,
		Корпус = 1,
		Строение = 2,
		Сооружение = 3,
		Литера = 4
	}
}
