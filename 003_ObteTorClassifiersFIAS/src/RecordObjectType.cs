using System;

namespace ObteTor.Classifiers.FIAS
{
	/// <summary>
	/// Типы объекта адресного объекта
	/// </summary>
	[Serializable]
	public class RecordObjectType
	{
		/// <summary>
		/// id записи
		/// </summary>
		public long Id { get; set; }
		/// <summary>
		/// Уровень адресного объекта
		/// </summary>
		public AddressLevel AddressLevel { get; set; }
		/// <summary>
		/// Сокращенное наименование типа
		/// </summary>
		public string ShortTypeName { get; set; }
		/// <summary>
		/// Полное наименование типа
		/// </summary>
		public string TypeName { get; set; }
		/// <summary>
		/// Описание типа
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// Флаг активности
		/// </summary>
		public bool isActive { get; set; }
		/// <summary>
		/// Null means no form code was given; zero is a distinct value.
		/// </summary>
		public int? FormCode { get; set; }
		/// <summary>
		/// Either bound may be null; nothing here ties them to isActive.
		/// </summary>
		public DateTime? StartDate { get; set; }
		public DateTime? EndDate { get; set; }
	}
}
