/*
 * Numbers address levels from None up to Room and CarPlace. The names after the first group are
 * aliases that reuse those numbers.
 */
namespace ObteTor.Classifiers.FIAS {
	public enum AddressLevel {
		None = 0,
		Region = 1,
		District = 2,
		MunicipalDistrict = 3,
		CitySettlement = 4,
		City = 5,
		Settlement = 6,
		PlanningStructure = 7,
		Street = 8,
		LandPlot = 9,
		House = 10,
		Flat = 11,
		Room = 12,
		/// <summary>
		/// CarPlace jumps to 17, so no name here has a value from 13 to 16.
		/// </summary>
		CarPlace = 17,

		// Other names the callers use for the same levels.
		Russia = None,
		AdedObject = Region,
		AdmArea = District,
		PlanningStucture = PlanningStructure,
		RegionObjectSubLevelMax = Street,
		Steading = LandPlot,
		Building = House,
		/// <summary>
		/// Building and HouseObject both equal House (10), so Enum.ToString may print any of these
		/// names for that value.
		/// </summary>
		HouseObject = House
	}
}
