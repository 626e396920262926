namespace ObteTor.Classifiers.FIAS
{
    /// <summary>
    /// Результат поиска кода адресного объекта ФИАС для строения или помещения
    /// </summary>
    [System.Serializable]
    public class SearchEstateObject
    {
        /// <summary>
        /// Код адресного объекта ФИАС
        /// </summary>
        public CladrCode CladrCode { get; set; }

        /// <summary>
        /// Коды адресных объектов ФИАС для строения или помещения
        /// </summary>
        public EstateObject[] EstateObjects { get; set; }
    }
}
