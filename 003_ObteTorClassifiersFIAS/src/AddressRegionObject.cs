/*
 * Models a region-level address object whose display text depends on its region code. Two fixed
 * sets of codes decide whether the type name comes before the name, is dropped, or follows it.
 * ToString uses only the short type. GetName prefers the full type and falls back to the short
 * one.
 */
using System.Linq;

namespace ObteTor.Classifiers.FIAS
{
    [System.Serializable]
    public class AddressRegionObject : AddressObject
    {
        public override AddressLevel AddressLevel
        {
            get { return AddressLevel.Region; }
        }

        public bool IsRegionSpecial()
        {
            // Both unpadded and zero-padded low codes are listed, so "5" and "05" match alike.
            // Comparison is exact, so " 05" or null never matches.
            return RegionCode == "1" || RegionCode == "2" || RegionCode == "3" || RegionCode == "4" || RegionCode == "5" || RegionCode == "6" || RegionCode == "8" ||
                   RegionCode == "01" || RegionCode == "02" || RegionCode == "03" || RegionCode == "04" || RegionCode == "05" || RegionCode == "06" || RegionCode == "08" ||
                   RegionCode == "10" || RegionCode == "11" || RegionCode == "12" || RegionCode == "13" || RegionCode == "14" || RegionCode == "15" || RegionCode == "16" ||
                   RegionCode == "17" || RegionCode == "19" || RegionCode == "77" || RegionCode == "78" || RegionCode == "92" || RegionCode == "99";
        }

        public bool IsIncludeType()
        {
            return RegionCode == "21" || RegionCode == "42" || RegionCode == "86";
        }

        public string RegionCode { get; set; }

        public override string ToString()
        {
            // For Name "X" and ShortTypeName "Y", code "77" yields "Y X", "50" yields "X Y" and
            // "86" yields "X"; Trim removes the trailing space left by a null short type.
            return IsRegionSpecial() ? ShortTypeName + " " + Name : (Name + (RegionCode == "86" ? "" : " " + ShortTypeName)).Trim();
        }

        public override string GetName()
        {
            string[] nameParts = new[] {string.IsNullOrWhiteSpace(TypeName) ? ShortTypeName : TypeName, Name};
            if (IsRegionSpecial())
            {
                return string.Join(" ", nameParts.Where(s => !string.IsNullOrWhiteSpace(s)));
            }
            if (IsIncludeType())
            {
                return Name;
            }
            nameParts = new[] {Name, string.IsNullOrWhiteSpace(TypeName) ? ShortTypeName : TypeName};
            return string.Join(" ", nameParts.Where(s => !string.IsNullOrWhiteSpace(s)));
        }
    }
}
