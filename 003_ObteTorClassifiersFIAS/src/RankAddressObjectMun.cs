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
	}
}
