namespace ObteTor.Classifiers.FIAS {
	public enum AddressViewType {
		/// <summary>
		/// No zero member, so a default value matches neither view type.
		/// </summary>
		Administrative = 1,
		Municipal = 2,
		Mun = Municipal,
		/// <summary>
		/// The view the address-entry controls show: the municipal one.
		/// </summary>
		Address = Municipal
	}
}
