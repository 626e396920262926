namespace ObteTor.Classifiers.FIAS
{
    [System.Serializable]
    public class CarPlaceObject : EstateObject
    {
        public override AddressLevel AddressLevel
        {
            get { return AddressLevel.CarPlace; }
        }

        /// <summary>
        /// Hides the settable base property with a fixed value, but only when accessed through this
        /// type; code holding an EstateObject reference still sees the base value.
        /// </summary>
        public new string Type
        {
            get { return "Машино-место"; }
        }

        public new string ShortType
        {
            get { return "м/м"; }
        }
    }
}
