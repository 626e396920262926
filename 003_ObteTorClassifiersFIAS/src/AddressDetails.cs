using System;

namespace ObteTor.Classifiers.FIAS {
    [Serializable]
    public class AddressDetails {
        public string PostIndex { get; set; }
        public string IfnsCodeUl { get; set; }
        public string IfnsCodeFl { get; set; }
        public string IfnsCodeTUl { get; set; }
        public string IfnsCodeTFl { get; set; }
        public string Okato { get; set; }
        public string Oktmo { get; set; }
        public string CladrCode { get; set; }
        public string CadastrlNumber { get; set; }
    }

    /// <summary>
    /// Структура данных, содержащая код адреса
    /// </summary>
    [Serializable]
    public struct CladrCode {
        /// <summary>
        /// Код (номер) региона, в котором расположен указанный населенный пункт
        /// </summary>
        public string RegionCode {
            get {
                // The first two characters of FullCode, or empty when it is unset or shorter than two.
                // For example, "5000000100000" gives "50".
                return this.FullCode == null || this.FullCode.Length < 2 ? "" : this.FullCode.Substring(0, 2);
            }
        }

        /// <summary>
        /// Числовой код адреса в КЛАДР
        /// </summary>
        public string PlainCode { get; set; }

        /// <summary>
        /// Числовой код адреса (PlainCode) с присоединенным контрольным. Такое представление используется, напримерv в почтовой рассылке
        /// </summary>
        public string FullCode { get; set; }
    }
}
