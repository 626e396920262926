using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObteTor.Classifiers.FIAS;

namespace ObteTor.Classifiers.Controls
{
	/// <summary>
	/// Универсальный класс для работы с адресом
	/// </summary>
	public partial class AddressFiasView : UserControl
	{
		#region Вложенные классы
        /// <summary>
        /// Класс настроек компонентк AddressFiasView
        /// </summary>
	    public class AddressFiasSettings
	    {
	        /// <summary>
	        /// Конструктор класса
	        /// </summary>
	        public AddressFiasSettings()
	        {
	            // All three flags start false, so a default settings object turns off the
	            // activity-type check, the period check and the land-plot display.
	            CheckVID = false;
	            CheckPeriod = false;
                ShowLandPlot = false;
	        }
            /// <summary>
            /// тип сущности
            /// </summary>
	        public EntityTypeEnum entityType { get; set; }

            /// <summary>
            /// Признак, что опрелен вид деятельности
            /// </summary>
	        public bool CheckVID { get; set; }
            /// <summary>
            /// Признак, что требуты указать период
            /// </summary>
	        public bool CheckPeriod { get; set; }

	        public bool ShowLandPlot { get; set; }
	    }

		
		/// <summary>
		/// Binding that writes a typed value back to the source only if the match function finds it
		/// in dictionaryList; anything else is stored as an empty string.
		/// </summary>
		private class DictionaryBinding : Binding
		{
			private readonly Func<string, List<AddressPart>, bool> match;
			private readonly List<AddressPart> dictionaryList;

			/// <summary>
			/// Formatting is enabled and the source is updated on every property change, so the
			/// check runs on each edit, not only when focus leaves the field.
			/// </summary>
			public DictionaryBinding(string propertyName, object dataSource, string dataMember, List<AddressPart> dictionaryList, Func<string, List<AddressPart>, bool> match)
				: base(propertyName, dataSource, dataMember, true, DataSourceUpdateMode.OnPropertyChanged)
			{
				// A null data source is rejected here rather than failing later inside the Binding
				// machinery.
				if (dataSource == null)
					throw new ArgumentNullException(string.Format("DictionaryBinding: DataSource is null; DataMember = '{0}'", dataMember));

				this.match = match;
				this.dictionaryList = dictionaryList;
			}


			#region Методы

			protected override void OnParse(ConvertEventArgs cevent)
			{
				// The base parse runs first, so match sees the value after the standard
				// conversion.
				base.OnParse(cevent);
				// если введенное значение появляется в списке вариантов, данное значение заносится в источник
				// иначе (если введенного значения нет в списке) в источник заносится пустой элемент
			    if (!(cevent.Value is string || Equals(cevent.Value, DBNull.Value)) ||
			        match(cevent.Value as string, dictionaryList)) return;
			    // Values that are neither a string nor DBNull pass through unchanged; a DBNull is
			    // sent to match as null, because "as string" gives null for it.
			    cevent.Value = string.Empty;
			}

			public void RaiseOnFormat(ConvertEventArgs cevent)
			{
				OnFormat(cevent);
			}

			public Type GetDesiredType(object value)
			{
				return typeof(object);
			}
			#endregion
		}

		/// <summary>
		/// Holds one service request, the rank and the filters, together with its result.
		/// </summary>
		private class DataAddressFromService
		{
			public RankAddressObjectMun Level { get; set; }
			public AddressFilter[] Filter { get; set; }
			public IEnumerable<AddressPart> AddressPart { get; set; }
		}
		#endregion

		
		/// <summary>
		/// Тип плательщика
		/// </summary>
		public enum EntityTypeEnum
		{
			/// <summary>
			/// Неизвестно
			/// </summary>
			Unknown ,

			/// <summary>
			/// Юридическое лицо
			/// </summary>
			Legal,

			/// <summary>
			/// Физическое лицо
			/// </summary>
			Physical,

			/// <summary>
			/// Иностранная организация
			/// </summary>
            Foreign,
			
			/// <summary>
			/// Банк – резидент, обслуживающий иностранцев
			/// </summary>
			BankWorkWithForeign = 6
		}
	}
}
