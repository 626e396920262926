namespace ObteTor.Classifiers.FIAS
{
    public enum RankAddressObjectMun
    {
        /// <summary>
        /// Unlike the administrative ranks, this enum has a member for zero.
        /// </summary>
        None = 0,
		Region = 1,
		MunicipalDistrict = 2,
		CitySettlement = 3,
		City = 4,
		PlanningStructure = 5,
		Street = 6,
		LandPlot = 7,
		House = 8,
		Flat = 9,
		Room = 10,

		// Other names the callers use for the same ranks.
		Regions = Region,
		District = MunicipalDistrict,
		PlanningStucture = PlanningStructure,
		Stead = LandPlot,
		Building = House,
		Apartment = Flat,
		r1 = 1, r2 = 2, r3 = 3, r4 = 4, r5 = 5, r6 = 6, r7 = 7, r8 = 8, r9 = 9, r10 = 10,

		// Levels the view keeps no list for.
		Enterance = 11,
		Floor = 12,
	}
}
