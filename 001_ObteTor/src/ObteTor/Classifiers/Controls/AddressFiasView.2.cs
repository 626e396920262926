/*
 * Fills a cascade of address combo boxes, from region down to house, from an AddressItem. Bind
 * walks the levels top-down. At the first level whose list is not bound yet, it starts a load
 * through DefineSourceByLevel, sets that level's NeedRebind flag and returns. ReBind selects the
 * address's object in one level's list and then calls Bind again, so the walk continues further
 * down. Where a list is already bound, GetIndex maps the part's IdObject to a list position, and
 * the level's validating handler runs as if the user had made the choice. DefineSourceByLevel
 * either binds a given list directly or builds search filters from the currently held records and
 * starts an asynchronous load, counting such loads in NumAsyncWorkers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ObteTor.Classifiers;
using ObteTor.Classifiers.FIAS;
using CommonComponents.Shared;

namespace ObteTor.Classifiers.Controls
{
	public partial class AddressFiasView : UserControl
	{
		// Формирование списков адресных объектов на основе адресной информации.
		protected virtual void Bind(AddressItem address, bool NullAddress = false)
		{
			// A null address leaves every list untouched, whatever NullAddress says.
			if (address == null) return;

			AddressPart region = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.Region);
			
			// && binds tighter than ||, so NullAddress alone enters this block to load the region
			// list; a region is selected from it only when the address has one.
			if (region != null && !IsEmpty(region) || NullAddress)
			{
				// The region list is always requested without a name filter, even when OpenFast is
				// set. Returning here stops the walk, and NeedRebindRegion records the level it
				// stopped at.
				if (cbRegion.DataSource == null)
				{
					this.DefineSourceByLevel(RankAddressObjectMun.Region);
					NeedRebindRegion = true;
					return;
				}
				else if (region != null && cbRegion.SelectedIndex == -1)
				{
					// A selection is filled in only when the combo box has none, so an existing
					// choice is kept. Calling RegionValidating with a fresh CancelEventArgs makes
					// the handler's work for a manual choice happen here too.
					cbRegion.SelectedIndex = this.GetIndex(RankAddressObjectMun.Region, region.IdObject);
					this.RegionValidating(cbRegion, new CancelEventArgs());
				}
			}

			AddressPart district = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.MunicipalDistrict);

			if (district != null)
			{
				if (cbDistrict.DataSource == null)
				{
					// With OpenFast, the list is requested with the part's own name as an extra
					// name-part filter, and that name is stored in NamePrefixs for the level.
					// Without OpenFast, the load uses only the filter built from the higher-level
					// records. Every lower level repeats this pattern.
					if (!OpenFast)
						DefineSourceByLevel(RankAddressObjectMun.MunicipalDistrict);
					else
					{
						NamePrefixs[RankAddressObjectMun.MunicipalDistrict] = ((AddressObject)district).Name.ToString();
						DefineSourceByLevel(RankAddressObjectMun.MunicipalDistrict, null, ((AddressObject)district).Name.ToString());
					}
					// The flag plus the early return mean that at most one level's load is started
					// per Bind call.
					NeedRebindMunicipalDistrict = true;
					return;
				}
				else if (cbDistrict.SelectedIndex == -1)
				{
					cbDistrict.SelectedIndex = this.GetIndex(RankAddressObjectMun.MunicipalDistrict, district.IdObject);
					this.DistrictValidating(cbDistrict, new CancelEventArgs());
				}
			}

			AddressPart cityStettlement = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.CitySettlement);

			if (cityStettlement != null)
			{
				if (cbCitySettlement.DataSource == null)
				{
					if (!OpenFast)
						DefineSourceByLevel(RankAddressObjectMun.CitySettlement);
					else
					{
						NamePrefixs[RankAddressObjectMun.CitySettlement] = ((AddressObject)cityStettlement).Name.ToString();
						DefineSourceByLevel(RankAddressObjectMun.CitySettlement, null, ((AddressObject)cityStettlement).Name.ToString());
					}
					NeedRebindCitySettlement = true;
					return;
				}
				else if (cbCitySettlement.SelectedIndex == -1)
				{
					cbCitySettlement.SelectedIndex = this.GetIndex(RankAddressObjectMun.CitySettlement, cityStettlement.IdObject);
					this.CitySettlementValidating(cbCitySettlement, new CancelEventArgs());
				}
			}

			// City and Settlement parts both go to cbCity. If the address holds both, the first
			// one in AddressParts wins.
			AddressPart city = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.City || rec.AddressLevel == AddressLevel.Settlement);

			if (city != null)
			{
				if (cbCity.DataSource == null)
				{
					if (!OpenFast)
						DefineSourceByLevel(RankAddressObjectMun.City);
					else
					{
						NamePrefixs[RankAddressObjectMun.City] = ((AddressObject)city).Name.ToString();
						DefineSourceByLevel(RankAddressObjectMun.City, null, ((AddressObject)city).Name.ToString());
					}
					NeedRebindCity = true;
					return;
				}
				else if (cbCity.SelectedIndex == -1)
				{
					cbCity.SelectedIndex = this.GetIndex(RankAddressObjectMun.City, city.IdObject);
					this.CityValidating(cbCity, new CancelEventArgs());
				}
			}

			AddressPart planningStructure = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.PlanningStucture);

			if (planningStructure != null)
			{
				if (cbPlanningStructure.DataSource == null)
				{
					if (!OpenFast)
						DefineSourceByLevel(RankAddressObjectMun.PlanningStucture);
					else
					{
						NamePrefixs[RankAddressObjectMun.PlanningStucture] = ((AddressObject)planningStructure).Name.ToString();
						DefineSourceByLevel(RankAddressObjectMun.PlanningStucture, null, ((AddressObject)planningStructure).Name.ToString());
					}
					NeedRebindPlanningStructure = true;
					return;
				}
				else if (cbPlanningStructure.SelectedIndex == -1)
				{
					cbPlanningStructure.SelectedIndex = this.GetIndex(RankAddressObjectMun.PlanningStucture, planningStructure.IdObject);
					this.PlanningStructureValidating(cbPlanningStructure, new CancelEventArgs());
				}
			}

			AddressPart street = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.Street);

			if (street != null)
			{
				if (cbStreet.DataSource == null)
				{
					if (!OpenFast)
						DefineSourceByLevel(RankAddressObjectMun.Street);
					else
					{
						NamePrefixs[RankAddressObjectMun.Street] = ((AddressObject)street).Name.ToString();
						DefineSourceByLevel(RankAddressObjectMun.Street, null, ((AddressObject)street).Name.ToString());
					}
					NeedRebindStreet = true;
					return;
				}
				else if (cbStreet.SelectedIndex == -1)
				{
					cbStreet.SelectedIndex = this.GetIndex(RankAddressObjectMun.Street, street.IdObject);
					this.StreetValidating(cbStreet, new CancelEventArgs());
				}
			}

			// Land plots use cbStead and SteadObjectValidating, while the house level further down
			// uses cbHouse and RankAddressObjectMun.House.
			AddressPart stead = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.LandPlot);

			if (stead != null)
			{
				if (cbStead.DataSource == null)
				{
					if (!OpenFast)
						DefineSourceByLevel(RankAddressObjectMun.LandPlot);
					else
					{
						NamePrefixs[RankAddressObjectMun.LandPlot] = ((AddressObject)stead).Name.ToString();
						DefineSourceByLevel(RankAddressObjectMun.LandPlot, null, ((AddressObject)stead).Name.ToString());
					}
					NeedRebindLandPlot = true;
					return;
				}
				else if (cbStead.SelectedIndex == -1)
				{
					cbStead.SelectedIndex = this.GetIndex(RankAddressObjectMun.LandPlot, stead.IdObject);
					this.SteadObjectValidating(cbStead, new CancelEventArgs());
				}
			}

			AddressPart house = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.HouseObject);

			if (house != null)
			{
				if (cbHouse.DataSource == null)
				{
					if (!OpenFast)
						DefineSourceByLevel(RankAddressObjectMun.House);
					else
					{
						NamePrefixs[RankAddressObjectMun.House] = ((AddressObject)house).Name.ToString();
						DefineSourceByLevel(RankAddressObjectMun.House, null, ((AddressObject)house).Name.ToString());
					}
					NeedRebindHouse = true;
					return;
				}
				else if (cbHouse.SelectedIndex == -1)
				{
					cbHouse.SelectedIndex = this.GetIndex(RankAddressObjectMun.House, house.IdObject);
					this.HouseObjectValidating(cbHouse, new CancelEventArgs());
				}
			}

			// Reached only when no present part had to wait for its list, so every part found in
			// the address has been handled.
			AfterBind = true;

			// The control's current per-level records are passed here, not the parts of the
			// address parameter.
			SetAddressList(RegionRecord, DistrictRecord, CitySettlementRecord, CityRecord,
				PlanningStructureRecord, StreetRecord, SteadRecord, HouseRecord, FlatRecord);

			try
			{
				// Both address strings are rebuilt from the control's Address property, and only
				// when it carries AddressDetails.
				if (Address.AddressDetails != null)
				{
					strAddressMun = GetMunAddress();
					strAddressKLADR = GetAdmAddress();
				}
			}
			finally
			{
			}
		}

		// Заполнение списка значением объекта address
		protected virtual void ReBind(AddressItem address, RankAddressObjectMun level)
		{
			// A null address skips both the selection and the call back into Bind.
			if (address == null) return;

			// Unlike Bind, this does not check whether the list is bound or already has a
			// selection. If the list is missing or lacks the object, GetIndex returns -1 and the
			// assignment clears the selection.
			switch (level)
			{
				case RankAddressObjectMun.Region:
					AddressPart region = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.Region);

					// Missing or empty parts leave the selection as it was, and the level's flag
					// is still updated.
					if (region != null && !IsEmpty(region))
					{
						cbRegion.SelectedIndex = this.GetIndex(RankAddressObjectMun.Region, region.IdObject);
						this.RegionValidating(cbRegion, new System.ComponentModel.CancelEventArgs());
					}
					NeedRebindRegion = false;
					break;

				case RankAddressObjectMun.MunicipalDistrict:
					AddressPart municipalDistrict = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.MunicipalDistrict);

					if (municipalDistrict != null && !IsEmpty(municipalDistrict))
					{
						cbDistrict.SelectedIndex = this.GetIndex(RankAddressObjectMun.MunicipalDistrict, municipalDistrict.IdObject);
						this.DistrictValidating(cbDistrict, new System.ComponentModel.CancelEventArgs());
					}
					NeedRebindMunicipalDistrict = false;
					break;

				case RankAddressObjectMun.CitySettlement:
					AddressPart cityStettlement = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.CitySettlement);

					if (cityStettlement != null && !IsEmpty(cityStettlement))
					{
						cbCitySettlement.SelectedIndex = this.GetIndex(RankAddressObjectMun.CitySettlement, cityStettlement.IdObject);
						this.CitySettlementValidating(cbCitySettlement, new System.ComponentModel.CancelEventArgs());
					}
					NeedRebindCitySettlement = true;
					break;

				case RankAddressObjectMun.City:
					AddressPart city = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.City || rec.AddressLevel == AddressLevel.Settlement);

					if (city != null && !IsEmpty(city))
					{
						cbCity.SelectedIndex = this.GetIndex(RankAddressObjectMun.City, city.IdObject);
						this.CityValidating(cbCity, new System.ComponentModel.CancelEventArgs());
					}
					NeedRebindCity = false;
					break;

				case RankAddressObjectMun.PlanningStucture:
					AddressPart planningStructure = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.PlanningStucture);

					if (planningStructure != null && !IsEmpty(planningStructure))
					{
						cbPlanningStructure.SelectedIndex = this.GetIndex(RankAddressObjectMun.PlanningStucture, planningStructure.IdObject);
						this.PlanningStructureValidating(cbPlanningStructure, new System.ComponentModel.CancelEventArgs());
					}
					NeedRebindPlanningStructure = false;
					break;

				case RankAddressObjectMun.Street:
					AddressPart street = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.Street);

					if (street != null && !IsEmpty(street))
					{
						cbStreet.SelectedIndex = this.GetIndex(RankAddressObjectMun.Street, street.IdObject);
						this.StreetValidating(cbStreet, new System.ComponentModel.CancelEventArgs());
					}
					NeedRebindStreet = false;
					break;

				case RankAddressObjectMun.LandPlot:
					AddressPart stead = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.LandPlot);

					if (stead != null && !IsEmpty(stead))
					{
						cbStead.SelectedIndex = this.GetIndex(RankAddressObjectMun.LandPlot, stead.IdObject);
						this.SteadObjectValidating(cbStead, new System.ComponentModel.CancelEventArgs());
					}
					NeedRebindLandPlot = false;
					break;

				case RankAddressObjectMun.House:
					AddressPart house = address.AddressParts.FirstOrDefault(rec => rec.AddressLevel == AddressLevel.HouseObject);

					if (house != null && !IsEmpty(house))
					{
						cbHouse.SelectedIndex = this.GetIndex(RankAddressObjectMun.House, house.IdObject);
						this.HouseObjectValidating(cbHouse, new System.ComponentModel.CancelEventArgs());
					}
					NeedRebindHouse = false;
					break;
			}

			// Bind only fills combo boxes whose SelectedIndex is -1, so re-entering it keeps this
			// choice and moves on to lower levels, possibly starting the next load.
			this.Bind(Address);
		}

		/// <summary>
		/// Returns -1 for id 0, for a list that is unbound or not of the type the level expects,
		/// for a level outside the switch, and when no item matches. Example: with item ids 7, 12
		/// and 30 and IdObject 12, the result is 1.
		/// </summary>
		private int GetIndex(RankAddressObjectMun level, ulong IdObject)
		{
			int result = -1;

			if (IdObject == 0) return result;

			switch (level)
			{
				case RankAddressObjectMun.Region:
					// Region lists hold AddressRegionObject, district through street share
					// AddressObject, land plots hold SteadObject and houses hold HouseObject. Each
					// as-cast yields null for any other list type.
					List<AddressRegionObject> DataSource1 = ComboBoxes[level].DataSource as List<AddressRegionObject>;
					if (DataSource1 == null) return -1;

					result = DataSource1.FindIndex(rec => Equals(rec.IdObject, IdObject));

					break;
				case RankAddressObjectMun.MunicipalDistrict:
				case RankAddressObjectMun.CitySettlement:
				case RankAddressObjectMun.City:
				case RankAddressObjectMun.PlanningStucture:
				case RankAddressObjectMun.Street:
					List<AddressObject> DataSource2 = ComboBoxes[level].DataSource as List<AddressObject>;
					if (DataSource2 == null) return -1;

					result = DataSource2.FindIndex((rec) => Equals(rec.IdObject, IdObject));

					break;
				case RankAddressObjectMun.LandPlot:
					List<SteadObject> DataSource3 = ComboBoxes[level].DataSource as List<SteadObject>;
					if (DataSource3 == null) return -1;

					result = DataSource3.FindIndex(rec => Equals(rec.IdObject, IdObject));

					break;
				case RankAddressObjectMun.House:
					List<HouseObject> DataSource4 = ComboBoxes[level].DataSource as List<HouseObject>;
					if (DataSource4 == null) return -1;

					result = DataSource4.FindIndex(rec => Equals(rec.IdObject, IdObject));

					break;
			}

			return result;
		}

		// Определение источника данных для элементов списка.
		private void DefineSourceByLevel(RankAddressObjectMun level, IEnumerable<AddressPart> kladrList = null, string strNamePrefix = null)
		{
			try
			{
				// The busy cursor is reset in this method only on the paths that skip the load.
				this.Cursor = System.Windows.Forms.Cursors.AppStarting;

				if (kladrList == null)
				{
					// A blank or whitespace prefix means no name-part filter is added.
					if (String.IsNullOrWhiteSpace(strNamePrefix))
					{
						AddressFilter[] AddressFilters = new AddressFilter[]
						{
							this.GetSearchFilter(level, RegionRecord, DistrictRecord, CitySettlementRecord, CityRecord, PlanningStructureRecord, StreetRecord, SteadRecord, HouseRecord, FlatRecord)
						};

						// For a level ranked after House, a checked cbCastomHouse together with a
						// HouseRecord whose IdObject is 0 gives nothing to search under, so no
						// filter is kept.
						if (level > RankAddressObjectMun.House && cbCastomHouse.Checked && HouseRecord != null && HouseRecord.IdObject == 0)
							AddressFilters[0] = null;

						// A null result from GetSearchFilter also ends here, so no worker starts
						// and NumAsyncWorkers stays unchanged.
						if (AddressFilters[0] == null)
						{
							this.Cursor = Cursors.Default;
							return;
						}

						IEnumerable<AddressFilter> AddressFiltersList = AddressFilters;
						// The worker receives the level and the filter sequence packed into one
						// object array. NumAsyncWorkers counts each load begun here.
						this.BeginAsyncLoadDataWork(new object[] { level, AddressFiltersList });
						NumAsyncWorkers++;
					}
					else
					{
						AddressFilter[] AddressFilters = new AddressFilter[]
						{
							this.GetSearchFilter(level, RegionRecord, DistrictRecord, CitySettlementRecord, CityRecord, PlanningStructureRecord, StreetRecord, SteadRecord, HouseRecord, FlatRecord),
							new AddressObjectNamePartFilter()
							{
								NamePart = strNamePrefix
							}
						};

						// The same house check as in the unprefixed branch. Only the level filter
						// is cleared, but checking AddressFilters[0] still discards the name-part
						// filter as well.
						if (level > RankAddressObjectMun.House && cbCastomHouse.Checked && HouseRecord != null && HouseRecord.IdObject == 0)
							AddressFilters[0] = null;

						if (AddressFilters[0] == null)
						{
							this.Cursor = Cursors.Default;
							return;
						}

						IEnumerable<AddressFilter> AddressFiltersList = AddressFilters;
						this.BeginAsyncLoadDataWork(new object[] { level, AddressFiltersList });
						NumAsyncWorkers++;
					}
				}
				else
				{
					// A supplied list skips both the filters and the prefix and is bound at once.
					SetDataSourceByLevel(level, kladrList);
				}
			}
			catch (Exception ex)
			{
				// Errors from building filters or starting the load are reported through
				// ExceptionHandler instead of being thrown. Bind still sets the level's NeedRebind
				// flag and returns afterwards.
				ExceptionHandler.ProcessError(ServiceCollection, ex,
					"Внимание! Операция не была успешно выполнена на сервере.");
			}
			finally
			{
			}
		}
	}
}
