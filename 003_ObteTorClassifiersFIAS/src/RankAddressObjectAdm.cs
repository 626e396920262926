/*
 * Administrative ranks run from 1 to 10. The names r1 to r10 are aliases, so r6 equals Street.
 */
namespace ObteTor.Classifiers.FIAS
{
	public enum RankAddressObjectAdm
	{
		Region = 1,
		District = 2,
		City = 3,
		Settlement = 4,
		PlanningStructure = 5,
		Street = 6,
		LandPlot = 7,
		House = 8,
		Flat = 9,
		Room = 10,
		r1 = 1, r2 = 2, r3 = 3, r4 = 4, r5 = 5, r6 = 6, r7 = 7, r8 = 8, r9 = 9, r10 = 10,
	}
}
