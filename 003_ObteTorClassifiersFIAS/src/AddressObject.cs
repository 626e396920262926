using System;
using System.Linq;

namespace ObteTor.Classifiers.FIAS
{
    /// <summary>
    /// Адресный объект ФИАС: район, поселение, город, населённый пункт, элемент планировочной структуры, улица
    /// </summary>
    [Serializable]
    public class AddressObject : AddressPart
    {
        public string Name { get; set; }

        /// <summary>
        /// Полное наименование типа
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// Краткое наименование типа
        /// </summary>
        public string ShortTypeName { get; set; }

        /// <summary>
        /// Код вида объекта (1-4 for districts and settlements, 0 when none)
        /// </summary>
        public int TypeFormCode { get; set; }

        public Guid FiasCode { get; set; }

        /// <summary>
        /// Short type before the name, e.g. "ул Ленина".
        /// </summary>
        public override string ToString()
        {
            return string.Join(" ", new[] { ShortTypeName, Name }.Where(s => !string.IsNullOrWhiteSpace(s)));
        }

        /// <summary>
        /// Full type before the name, falling back to the short type, e.g. "улица Ленина".
        /// </summary>
        public override string GetName()
        {
            var nameParts = new[] { string.IsNullOrWhiteSpace(TypeName) ? ShortTypeName : TypeName, Name };
            return string.Join(" ", nameParts.Where(s => !string.IsNullOrWhiteSpace(s)));
        }
    }
}
