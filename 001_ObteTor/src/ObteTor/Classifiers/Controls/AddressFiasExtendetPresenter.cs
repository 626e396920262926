namespace ObteTor.Classifiers.Controls
{
	using ObteTor.Classifiers.FIAS;

	/// <summary>
	/// Представитель расширенного мастера выбора адреса из ФИАС
	/// </summary>
	public class AddressFiasExtendetPresenter
	{
		/// <summary>
		/// Ссылка на расширенный мастер выбора адреса из ФИАС
		/// </summary>
		private AddressFiasExtendetView view;

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="AddressFiasExtendetPresenter"/>.
		/// </summary>
		/// <param name="view">Расширенный мастер выбора адреса из ФИАС.</param>
		public AddressFiasExtendetPresenter(AddressFiasExtendetView view)
		{
			// Keeps the wizard view without a null check; no other member uses it.
			this.view = view;
		}
	}
}
