using System.Linq;

namespace ObteTor.Classifiers.FIAS
{
    /// <summary>
    /// Класс для представления кода адресного объекта ФИАС на уровне домов
    /// </summary>
    [System.Serializable]
    public class HouseObject : EstateObject
    {
        public override AddressLevel AddressLevel
        {
            get { return AddressLevel.House; }
        }       

        /// <summary>
        /// Тип объекта
        /// </summary>
        public HouseTypes HouseType { get; set; }

        /// <summary>
        /// Тип (вид) дополнительного адресного объекта 1
        /// </summary>
        public string TypeDop1 { get; set; }

        /// <summary>
        /// Тип дополнительного адресного объекта 1
        /// </summary>
        public AdditionalTypes AdditionalType1 { get; set; }

        /// <summary>
        /// Краткое либо полное наименование типа дополнительного адресного объекта 1
        /// </summary>
        public string ShortTypeDop1 { get; set; }

        /// <summary>
        /// Номер дополнительного адресного объекта 1
        /// </summary>
        public string NumberDop1 { get; set; }

        /// <summary>
        /// Тип (вид) дополнительного адресного объекта 2
        /// </summary>
        public string TypeDop2 { get; set; }

        /// <summary>
        /// Тип дополнительного адресного объекта 2
        /// </summary>
        public AdditionalTypes AdditionalType2 { get; set; }

        /// <summary>
        /// Краткое либо полное наименование типа дополнительного адресного объекта 2
        /// </summary>
        public string ShortTypeDop2 { get; set; }

        /// <summary>
        /// Номер дополнительного адресного объекта 2
        /// </summary>
        public string NumberDop2 { get; set; }

        /// <summary>
        /// Always emits three comma-separated slots even when empty, e.g. only Number "5" gives
        /// "5,,"; consumers may split on the commas by position.
        /// </summary>
        public override string ToString()
        {
            return (string.IsNullOrWhiteSpace(Number) ? string.Empty : string.IsNullOrWhiteSpace(ShortType) ? Number : ShortType + " " + Number) + "," +
                   (string.IsNullOrWhiteSpace(NumberDop1) ? string.Empty : (string.IsNullOrWhiteSpace(ShortTypeDop1) ? "к. " + NumberDop1 : ShortTypeDop1 + " " + NumberDop1)) + "," +
                   (string.IsNullOrWhiteSpace(NumberDop2) ? string.Empty : string.IsNullOrWhiteSpace(ShortTypeDop2) ? NumberDop2 : ShortTypeDop2 + " " + NumberDop2);
        }

        /// <summary>
        /// Flattens house, first and second extra objects into one space-joined line, each type
        /// taken from the full name or else the short one, e.g. "Дом 5 корпус 2".
        /// </summary>
        public override string GetName()
        {
            var nameParts = new[] {
                string.IsNullOrWhiteSpace(Type) ? ShortType : Type, Number,
                string.IsNullOrWhiteSpace(TypeDop1) ? ShortTypeDop1 : TypeDop1, NumberDop1,
                string.IsNullOrWhiteSpace(TypeDop2) ? ShortTypeDop2 : TypeDop2, NumberDop2
            };

            return string.Join(" ", nameParts.Where(s => !string.IsNullOrWhiteSpace(s)));
        }
    }
}
