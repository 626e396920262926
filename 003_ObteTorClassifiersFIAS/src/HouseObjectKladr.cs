/*
 * Formats a house number for display, giving empty when no number is set.
 */
namespace ObteTor.Classifiers.FIAS
{
    public class HouseObjectKladr : EstateObjectKladr
    {
        /// <summary>
        /// Тип объекта
        /// </summary>
        protected internal HouseTypes HouseType { get; set; }

        public override string ToString()
        {
            if (string.IsNullOrWhiteSpace(Number)) return string.Empty;
            // The short type is dropped for HouseTypes.Дом, so that house shows "12", while short
            // type "T" with number 12 gives "T12".
            return string.IsNullOrWhiteSpace(ShortType) ? Number : ((HouseType == HouseTypes.Дом ? "" : ShortType) + Number);
        }
    }
}
