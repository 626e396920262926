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
        /// Type and ShortType are the same constant labels for every car place.
        /// </summary>
        public override string Type
        {
            get { return "Машино-место"; }
        }

        public override string ShortType
        {
            get { return "м/м"; }
        }
    }
}
