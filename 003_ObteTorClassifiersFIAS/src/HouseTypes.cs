/*
 * Gives integer codes 0 to 14 to house types. Names shared with AdditionalTypes carry different
 * numbers here, for example Строение is 7 here and 2 there.
 */
using System;

namespace ObteTor.Classifiers.FIAS
{
	[Serializable]
	public enum HouseTypes
	{
		Неопределен = 0, Владение = 1, Дом = 2, Домовладение = 3, Гараж = 4, Здание = 5, Шахта = 6,
		Строение = 7, Сооружение = 8, Литера = 9, Корпус = 10, Подвал = 11,	Котельная = 12,	Погреб = 13, Объект_незавершенного_строительства = 14
	}
}
