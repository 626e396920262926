namespace ObteTor.Classifiers.FIAS
{
    /// <summary>
    /// Класс для представления кода адресного объекта ФИАС на уровне помещений
    /// </summary>
    [System.Serializable]
    public class FlatObject : EstateObject
    {
        /// <summary>
        /// Fixed level lets callers tell flats apart from other estate objects without checking the
        /// runtime type.
        /// </summary>
        public override AddressLevel AddressLevel
        {
            get { return AddressLevel.Flat; }
        }
    }
}
