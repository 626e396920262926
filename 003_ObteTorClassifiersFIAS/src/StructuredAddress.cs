/*
 * Carries an address split into plain text fields per level, region down to flat, plus PostalCode
 * and KladrCode, as the input for SearchByParts. Each level holds only a name and type name, or a
 * number and type name for buildings and flats, with no FIAS ids.
 */
using System;

namespace ObteTor.Classifiers.FIAS
{
    /// <summary>
    /// Адрес, разобранный по частям, для поиска по частям
    /// </summary>
    [Serializable]
    public class StructuredAddress
    {
        public AddressObject Region { get; set; }
        public AddressObject District { get; set; }
        public AddressObject City { get; set; }
        public AddressObject Settlement { get; set; }
        public AddressObject PlanningStructure { get; set; }
        public AddressObject Street { get; set; }
        public EstateObject House { get; set; }
        public EstateObject Building { get; set; }
        public EstateObject Flat { get; set; }
        public string PostalCode { get; set; }
        public string KladrCode { get; set; }

        /// <summary>
        /// Уровень искомого объекта (an AddressLevel number)
        /// </summary>
        public int ObjectLevelId { get; set; }

        /// <summary>
        /// This nested class shares its name with ObteTor.Classifiers.FIAS.AddressObject. Inside
        /// StructuredAddress the nested one is found first, so the properties above use this type,
        /// not the FIAS part class.
        /// </summary>
        [Serializable]
        public class AddressObject
        {
            public string Name { get; set; }
            public string TypeName { get; set; }
        }

        [Serializable]
        public class EstateObject
        {
            public string Number { get; set; }
            public string TypeName { get; set; }
        }
    }
}
