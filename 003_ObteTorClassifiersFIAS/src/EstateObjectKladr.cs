namespace ObteTor.Classifiers.FIAS
{
    /// <summary>
    /// Строение или помещение в представлении КЛАДР
    /// </summary>
    public abstract class EstateObjectKladr
    {
        public string Number { get; set; }
        public string ShortType { get; set; }
    }
}
