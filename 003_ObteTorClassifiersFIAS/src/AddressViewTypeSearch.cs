/*
 * Selects the view a search uses. Unknow (0) is the default value when none is set.
 */
namespace ObteTor.Classifiers.FIAS {
	public enum AddressViewTypeSearch {
		Unknow = 0,
		Administrative = 1,
		Municipal = 2
	}
}
