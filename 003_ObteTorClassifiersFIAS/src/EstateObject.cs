using System.Linq;

namespace ObteTor.Classifiers.FIAS
{
    /// <summary>
    /// Абстрактный класс для представления кода адресного объекта ФИАС на уровне строений и помещений
    /// </summary>
    [System.Serializable]
    public abstract class EstateObject : AddressPart
    {
        /// <summary>
        /// Тип объекта
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// Краткое обозначение типа объекта
        /// </summary>
        public virtual string ShortType { get; set; }

        /// <summary>
        /// Номер объекта
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Concatenates without null checks, so a missing short type leaves a leading space, e.g. "
        /// 5".
        /// </summary>
        public override string ToString()
        {
            return ShortType + " " + Number;
        }

        /// <summary>
        /// Full type wins over short type; blank parts are skipped, e.g. Type "Гараж", Number "5"
        /// gives "Гараж 5".
        /// </summary>
        public override string GetName()
        {
            var nameParts = new[] {string.IsNullOrWhiteSpace(Type) ? ShortType : Type, Number};
            return string.Join(" ", nameParts.Where(s => !string.IsNullOrWhiteSpace(s)));
        }
    }
}
