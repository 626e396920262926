/*
 * Formats a building number, giving empty without a number and prefixing "к" when no short type
 * exists.
 */
namespace ObteTor.Classifiers.FIAS
{
    public class BuildingObjectKladr : EstateObjectKladr
    {
        public override string ToString()
        {
            if (string.IsNullOrWhiteSpace(Number)) return string.Empty;
            return string.IsNullOrWhiteSpace(ShortType) ? "к" + Number : ShortType + Number;
        }
    }
}
