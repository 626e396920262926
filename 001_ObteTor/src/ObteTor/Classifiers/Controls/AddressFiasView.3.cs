/*
 * Fills, filters and resets the cascading address combo boxes of a FIAS address control, one level
 * at a time: region, municipal district, city settlement, city, planning structure, street, land
 * plot and house. SetDataSourceByLevel takes a loaded record list for one level, sorts it, stores
 * it in that level's *Records cache, binds it to the level's combo box and, when that level's
 * NeedRebind flag is set, re-applies the current Address. GetSearchFilter builds the parent filter
 * for requesting a level's records from the records already chosen above it. The Validating
 * handlers for region and district store the chosen record and fetch its details once. They then
 * clear every lower level, rebuild the address and its strings, and call SetIndex. The
 * ValueChanged handlers narrow a cached list to the items whose full name contains the typed text,
 * and the district handlers also request a district list when none is loaded and the async worker
 * count is below its limit.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CommonComponents.Shared;
using ObteTor.Classifiers.FIAS;

namespace ObteTor.Classifiers.Controls
{
    /// <summary>
    /// Визуальный контрол для работы с адресом по ФИАС.
    /// </summary>
    public partial class AddressFiasView : UserControl
    {
        /// <summary>
        /// Установить источник данных в зависимости от уровня.
        /// Код используется при асинхронной обработке выбора значения в combobox.
        /// </summary>
        /// <param name="level">Уровень, согласно которому следует выполнить привязку</param>
        /// <param name="records">Запись, согласно которой идет привязка</param>
        private void SetDataSourceByLevel(RankAddressObjectMun level, IEnumerable<AddressPart> records)
        {
            // Both lookups are indexed by level. The handler fetched here is detached below and
            // attached again at the end, so the level must have an entry in both.
            var eventHandler = eventHandlers[level];
            var comboBox = ComboBoxes[level];

            comboBox.BeginUpdate();
            // Validating is detached while the data source and text are replaced, so the level's
            // validation logic does not run partway through and reset the lower levels.
            comboBox.Validating -= eventHandler;

            // If the input is already an IList it is reused. Otherwise it is enumerated once, so
            // the casts and sorts below do not enumerate the source again.
            var rs = records as IList<AddressPart> ?? records.ToList();
            switch (level)
            {
                case RankAddressObjectMun.Region:
                    // Region items must be AddressRegionObject instances, because Cast throws
                    // InvalidCastException on any other element. Sorting by Name keeps the
                    // dropdown in alphabetical order.
                    var list = rs
                        .Cast<AddressRegionObject>()
                        .OrderBy(addressObject => addressObject.Name)
                        .ToList();

                    // This same list is the cache that cbRegion_ValueChanged filters while the
                    // user types, so the cache and the first binding hold the same items in the
                    // same order.
                    RegionRecords = list;
                    comboBox.DataSource = list;
                    break;
                case RankAddressObjectMun.MunicipalDistrict:
                case RankAddressObjectMun.CitySettlement:
                case RankAddressObjectMun.City:
                case RankAddressObjectMun.PlanningStructure:
                case RankAddressObjectMun.Street:
                    // The five intermediate levels share one element type and one sort order. The
                    // nested switch only chooses which cache property gets the list.
                    var list2 = rs
                        .Cast<AddressObject>()
                        .OrderBy(addressObject => addressObject.Name)
                        .ToList();

                    switch (level)
                    {
                        case RankAddressObjectMun.MunicipalDistrict:
                            DistrictRecords = list2;
                            break;
                        case RankAddressObjectMun.CitySettlement:
                            CitySettlementRecords = list2;
                            break;
                        case RankAddressObjectMun.City:
                            CityRecords = list2;
                            break;
                        case RankAddressObjectMun.PlanningStructure:
                            PlanningStructureRecords = list2;
                            break;
                        case RankAddressObjectMun.Street:
                            StreetRecords = list2;
                            break;
                    }

                    comboBox.DataSource = list2;
                    break;
                case RankAddressObjectMun.LandPlot:
                    var list3 = rs
                        .Cast<SteadObject>()
                        .OrderBy(landPlot => landPlot.Number)
                        .ToList();

                    // The caret position is saved before DataSource is replaced and restored
                    // afterwards, so typing in the plot box can go on from the same place.
                    var currentItemIndex = comboBox.SelectionStart;

                    SteadRecords = list3;
                    comboBox.DataSource = list3;
                    // The dropdown opens only when the user has typed something. With empty text
                    // the new list is bound but stays closed.
                    if (!comboBox.DroppedDown && comboBox.Text != "")
                        comboBox.DroppedDown = true;

                    comboBox.SelectionLength = 0;
                    comboBox.SelectionStart = currentItemIndex;
                    break;

                case RankAddressObjectMun.House:
                    var list4 = rs
                        .Cast<HouseObject>()
                        .OrderBy(house => house.Number)
                        .ToList();

                    // The cache is ordered by Number, but the combo box gets a second list ordered
                    // by FullName. Positions in HouseRecords and in the combo box can therefore
                    // differ, so never match them by index.
                    HouseRecords = list4;

                    var orderByList = list4
                        .OrderBy((myhouse) => myhouse.FullName)
                        .ToList();

                    comboBox.DataSource = orderByList;

                    // The text is cleared after binding, so no house appears chosen when a new
                    // list arrives.
                    comboBox.Text = String.Empty;
                    break;
            }


            // После загрузки асинхронного списка - обратно привязываем источник данных
            #region DataSource = null

            switch (level)
            {
                // Each NeedRebind flag decides whether the current Address is applied to this
                // level again now that its list is bound. When the flag is false, the selection is
                // left as the binding made it.
                case RankAddressObjectMun.Region:
                    if (NeedRebindRegion)
                    {
                        ReBind(Address, level);
                    }
                    break;

                case RankAddressObjectMun.MunicipalDistrict:
                    if (NeedRebindMunicipalDistrict)
                    {
                        ReBind(Address, level);
                    }
                    break;

                case RankAddressObjectMun.CitySettlement:
                    if (NeedRebindCitySettlement)
                    {
                        ReBind(Address, level);
                    }
                    break;

                case RankAddressObjectMun.City:
                    if (NeedRebindCity)
                    {
                        ReBind(Address, level);
                    }
                    break;

                case RankAddressObjectMun.PlanningStructure:
                    if (NeedRebindPlanningStructure)
                    {
                        ReBind(Address, level);
                    }
                    break;

                case RankAddressObjectMun.Street:
                    if (NeedRebindStreet)
                    {
                        ReBind(Address, level);
                    }
                    break;

                case RankAddressObjectMun.LandPlot:
                    if (NeedRebindLandPlot)
                    {
                        ReBind(Address, level);
                    }
                    break;

                case RankAddressObjectMun.House:
                    if (NeedRebindHouse)
                    {
                        ReBind(Address, level);
                    }
                    break;
            }
            #endregion DataSource = null

            // Display and value members are set after DataSource is assigned, on every call, so
            // they match the list that was just bound.
            SetComboboxDisplayAndValueMember(comboBox, level);

            // The handler is attached again before EndUpdate. One attach for each detach keeps the
            // handler from being subscribed twice.
            comboBox.Validating += eventHandler;
            comboBox.EndUpdate();
        }

        /// <summary>
        /// Сформировать фильтр для поиска.
        /// </summary>
        /// <param name="level">Уровень адреса</param>
        /// <param name="regionRecord">Запись о регионе</param>
        /// <param name="districtRecord">Запись о муниципальном районе</param>
        /// <param name="citySettlementRecord">Запись о муниципальном образовании</param>
        /// <param name="cityRecord">Запись о городе</param>
        /// <param name="planningStructureRecord">Запись о планировочной структуре</param>
        /// <param name="streetRecord">Запись об улице</param>
        /// <param name="steadRecord">Запись о земельном участке</param>
        /// <param name="houseRecord">Запись о доме</param>
        /// <param name="flatRecord">Запись о квартире/комнате</param>
        /// <returns>Фильтр для поиска записей об адресе.</returns>
        private AddressFilter GetSearchFilter(
            RankAddressObjectMun level, AddressPart regionRecord, AddressPart districtRecord,
            AddressPart citySettlementRecord, AddressPart cityRecord, AddressPart planningStructureRecord,
            AddressPart streetRecord, AddressPart steadRecord, AddressPart houseRecord, AddressPart flatRecord)
        {
            // The result stays null when a lower level has no region, or when the parent id
            // resolves to 0. Callers must handle a null filter.
            ParentAddressRunkMunFilter searchFilter = null;

            // Every level below Region needs a chosen region, so without one no filter is built.
            if (level != RankAddressObjectMun.Region && regionRecord == null)
                return searchFilter;

            switch (level)
            {
                case RankAddressObjectMun.Region:
                    // Regions are requested with IdObject 0. This is the only level where the zero
                    // check at the end keeps a 0 id.
                    searchFilter = new ParentAddressRunkMunFilter
                    {
                        IdObject = 0,
                        AddressRank = RankAddressObjectMun.Region
                    };
                    break;

                case RankAddressObjectMun.MunicipalDistrict:
                    searchFilter = new ParentAddressRunkMunFilter()
                    {
                        IdObject = regionRecord.IdObject,
                        AddressRank = RankAddressObjectMun.MunicipalDistrict
                    };
                    break;

                case RankAddressObjectMun.CitySettlement:
                    // CoalesceidObject gets records from the nearest level up to the region.
                    // AncestorParent here holds only the region id.
                    searchFilter = new ParentAddressRunkMunFilter
                    {
                        IdObject = CoalesceidObject(districtRecord, regionRecord),
                        AddressRank = RankAddressObjectMun.CitySettlement,
                        AncestorParent = new[] { regionRecord.IdObject } // Можно перечислить несколько id`ов(если структура дерева переменчивая)
                    };
                    break;

                case RankAddressObjectMun.City:
                    // From City down, AncestorParent comes from AncestorParents, fed with the same
                    // coalesced id plus the chosen records above the level. Each deeper level
                    // passes one more ancestor: City passes region and district, and House passes
                    // region through street.
                    searchFilter = new ParentAddressRunkMunFilter
                    {
                        IdObject = CoalesceidObject(citySettlementRecord, districtRecord, regionRecord),
                        AddressRank = RankAddressObjectMun.City,
                        AncestorParent = AncestorParents(CoalesceidObject(citySettlementRecord, districtRecord, regionRecord), regionRecord, districtRecord) // Можно перечислить несколько id`ов(если структура дерева переменчивая)
                    };
                    break;

                case RankAddressObjectMun.PlanningStructure:
                    searchFilter = new ParentAddressRunkMunFilter
                    {
                        IdObject = CoalesceidObject(cityRecord, citySettlementRecord, districtRecord, regionRecord),
                        AddressRank = RankAddressObjectMun.PlanningStructure,
                        AncestorParent = AncestorParents(CoalesceidObject(cityRecord, citySettlementRecord, districtRecord, regionRecord), regionRecord, districtRecord, citySettlementRecord) // Можно перечислить несколько id`ов(если структура дерева переменчивая)
                    };
                    break;

                case RankAddressObjectMun.Street:
                    // Street skips the land plot record: its parent is chosen from planning
                    // structure, city, city settlement, district and region, in that order.
                    searchFilter = new ParentAddressRunkMunFilter
                    {
                        IdObject =
                            CoalesceidObject(planningStructureRecord, cityRecord, citySettlementRecord, districtRecord, regionRecord),
                        AddressRank = RankAddressObjectMun.Street,
                        AncestorParent = AncestorParents(
                                CoalesceidObject(planningStructureRecord, cityRecord, citySettlementRecord, districtRecord,
                                    regionRecord), regionRecord, districtRecord, citySettlementRecord, cityRecord) // Можно перечислить несколько id`ов(если структура дерева переменчивая)
                    };
                    break;

                case RankAddressObjectMun.LandPlot:
                    searchFilter = new ParentAddressRunkMunFilter
                    {
                        IdObject =
                            CoalesceidObject(streetRecord, planningStructureRecord, cityRecord, citySettlementRecord,
                                districtRecord, regionRecord),
                        AddressRank = RankAddressObjectMun.LandPlot,
                        AncestorParent =
                            AncestorParents(
                                CoalesceidObject(streetRecord, planningStructureRecord, cityRecord, citySettlementRecord,
                                    districtRecord, regionRecord), regionRecord, districtRecord, citySettlementRecord, cityRecord, planningStructureRecord) // Можно перечислить несколько id`ов(если структура дерева переменчивая)
                    };
                    break;
                case RankAddressObjectMun.House:
                    // House is the only level whose parent list starts with the land plot record,
                    // so a chosen plot comes before the street.
                    searchFilter = new ParentAddressRunkMunFilter
                    {
                        IdObject =
                            CoalesceidObject(steadRecord, streetRecord, planningStructureRecord, cityRecord, citySettlementRecord, districtRecord, regionRecord),
                        AddressRank = RankAddressObjectMun.House,
                        AncestorParent =
                            AncestorParents(
                                CoalesceidObject(steadRecord, streetRecord, planningStructureRecord, cityRecord, citySettlementRecord, districtRecord, regionRecord),
                                regionRecord, districtRecord, citySettlementRecord, cityRecord, planningStructureRecord, streetRecord) // Можно перечислить несколько id`ов(если структура дерева переменчивая)
                    };
                    break;
            }

            // A zero parent id below Region drops the filter, so no search is made for that level.
            // Region is exempt because its filter always carries 0.
            if (level != RankAddressObjectMun.Region && searchFilter.IdObject == 0)
                searchFilter = null;


            return searchFilter;
        }

        /// <summary>
        /// Валидация, когда выбрали Регион
        /// <detail level="high">Нужно для того, чтобы заполнить Record и список объектов.</detail>
        /// </summary>
        private void RegionValidating(object sender, CancelEventArgs e)
        {
            try
            {
                {
                    // If the item equals the current RegionRecord, nothing has changed. The
                    // handler then returns before any lower level is reset and before SetIndex is
                    // called.
                    var selectedValue = GetTypedListObject<AddressObject>(this.cbRegion);
                    if (RegionRecord == selectedValue)
                        return;
                    if (selectedValue != null)
                    {
                        // The same item is read again as AddressPart to pass to the presenter.
                        // Details are stored on the item itself, so a cached list entry is fetched
                        // at most once.
                        var record = GetTypedListObject<AddressPart>(this.cbRegion);
                        if (selectedValue.AddressDetails == null)
                        {
                            var details = presenter.getAddressItemDetails(record);
                            selectedValue.AddressDetails = details;
                        }
                    }
                    // A null selection, such as cleared text, is stored as well, and every lower
                    // level is still reset below.
                    RegionRecord = selectedValue;
                    {
                        // A new region makes everything under it invalid. Chosen records, cached
                        // lists, combo sources, house, flat and room fields, and both address
                        // strings are cleared before the address is rebuilt from the region alone.
                        DistrictRecord = CitySettlementRecord = CityRecord = PlanningStructureRecord
                            = StreetRecord = SteadRecord = HouseRecord = FlatRecord = RoomRecord = null;

                        DistrictRecords = CitySettlementRecords = CityRecords
                            = PlanningStructureRecords = StreetRecords = null;

                        SteadRecords = null;
                        HouseRecords = null;

                        ClearDataSourceByLevel(RankAddressObjectMun.MunicipalDistrict);
                        ClearDataSourceByLevel(RankAddressObjectMun.CitySettlement);
                        ClearDataSourceByLevel(RankAddressObjectMun.City);
                        ClearDataSourceByLevel(RankAddressObjectMun.PlanningStructure);
                        ClearDataSourceByLevel(RankAddressObjectMun.Street);
                        ClearDataSourceByLevel(RankAddressObjectMun.LandPlot);
                        ClearDataSourceByLevel(RankAddressObjectMun.House);

                        this.ComboT1.Text = ""; this.textBox1.Text = "";
                        this.ComboT2.Text = ""; this.textBox2.Text = "";
                        this.ComboT3.Text = ""; this.textBox3.Text = "";
                        this.txtFlat.Text = ""; this.txtRoom.Text = "";
                        this.cbTypeFlat.Text = ""; this.cbTypeRoom.Text = "";

                        strAddressMun = "";
                        strAddressKLADR = "";

                        // The address is rebuilt from the region only. The two strings are
                        // recomputed only if the rebuilt Address has details, and otherwise stay
                        // empty.
                        SetAddressList(RegionRecord);

                        if (Address.AddressDetails != null)
                        {
                            strAddressMun = this.GetMunAddress();
                            strAddressKLADR = this.GetAdmAddress();
                        }
                    }

                }
                // SetIndex is reached only after a real change, because the early return above
                // skips it.
                SetIndex(RankAddressObjectMun.Region);
            }
            catch (Exception ex)
            {
                // Exceptions go to the shared handler instead of leaving the Validating event.
                // e.Cancel is never set, so focus can still move on.
                ExceptionHandler.ProcessError(ServiceCollection, ex,
                    "Возникла непредвиденная ситуация");
            }
        }

        /// <summary>
        /// Событие ValueChanged для Регион
        /// <detail level="high">Показываем все регионы, содержащие введённый текст.</detail>
        /// </summary>
        private void cbRegion_ValueChanged(object sender, EventArgs e)
        {
            var cbe = sender as UltraComboEditor;
            if (cbe == null)
                return;

            // Filtering runs only while the user is editing and the text matches no record's
            // ToString exactly. Choosing an item from the list therefore does not filter again.
            if (cbe.IsInEditMode && this.RegionRecords != null
                && this.RegionRecords.All(r => r.ToString() != cbe.Text))
            {
                // The caret position is saved before the items are swapped and restored after, so
                // typing is not interrupted.
                var currentItemIndex = cbe.SelectionStart;
                if (cbe.Items.Count > 0)
                    cbe.Items.Clear();
                // The match is a case-insensitive substring test on FullName, and empty text keeps
                // every record. For example, typing "ab" keeps any region whose upper-cased
                // FullName contains "AB". The filtered list is bound, but RegionRecords keeps the
                // full list.
                var records = RegionRecords.Where(r => r.FullName.ToUpper().IndexOf(cbe.Text.ToUpper()) >= 0 || cbe.Text == "").ToList();
                cbe.BeginUpdate();
                cbe.DataSource = records;
                cbe.EndUpdate();
                // The dropdown opens only for non-empty text, so clearing the box does not pop up
                // every region.
                if (!cbe.DroppedDown && cbe.Text != "")
                    cbe.DroppedDown = true;
                cbe.SelectionLength = 0;
                cbe.SelectionStart = currentItemIndex;
            }
        }

        /// <summary>
        /// Валидация, когда выбрали Район
        /// <detail level="high">Нужно для того, чтобы заполнить Record и список объектов.</detail>
        /// </summary>
        private void DistrictValidating(object sender, CancelEventArgs e)
        {
            try
            {
                // Follows the region handler one level down: the region stays, and everything
                // below the district is reset.
                var selectedValue = GetTypedListObject<AddressObject>(this.cbDistrict);
                // An unchanged selection returns early, skipping the reset and SetIndex.
                if (DistrictRecord == selectedValue)
                    return;


                if (selectedValue != null)
                {
                    var record = GetTypedListObject<AddressPart>(this.cbDistrict);
                    if (selectedValue.AddressDetails == null)
                    {
                        var details = presenter.getAddressItemDetails(record);
                        selectedValue.AddressDetails = details;
                    }
                }

                DistrictRecord = selectedValue;

                {
                    // DistrictRecords itself is kept, so the user can still pick another district
                    // from the loaded list.
                    CitySettlementRecord = CityRecord = PlanningStructureRecord = StreetRecord =
                        SteadRecord = HouseRecord = FlatRecord = RoomRecord = null;
                    StreetRecords
                        = CitySettlementRecords
                        = CityRecords
                        = PlanningStructureRecords = null;

                    SteadRecords = null;
                    HouseRecords = null;

                    ClearDataSourceByLevel(RankAddressObjectMun.CitySettlement);
                    ClearDataSourceByLevel(RankAddressObjectMun.City);
                    ClearDataSourceByLevel(RankAddressObjectMun.PlanningStructure);
                    ClearDataSourceByLevel(RankAddressObjectMun.Street);
                    ClearDataSourceByLevel(RankAddressObjectMun.LandPlot);
                    ClearDataSourceByLevel(RankAddressObjectMun.House);

                    this.ComboT1.Text = ""; this.textBox1.Text = "";
                    this.ComboT2.Text = ""; this.textBox2.Text = "";
                    this.ComboT3.Text = ""; this.textBox3.Text = "";
                    this.txtFlat.Text = ""; this.txtRoom.Text = "";
                    this.cbTypeFlat.Text = ""; this.cbTypeRoom.Text = "";

                    // The address is rebuilt from region and district. If Address has no details,
                    // the strings keep their old values, because unlike the region handler this
                    // one does not clear them first.
                    SetAddressList(RegionRecord, DistrictRecord);

                    if (Address.AddressDetails != null)
                    {
                        strAddressMun = this.GetMunAddress();
                        strAddressKLADR = this.GetAdmAddress();
                    }
                }

                SetIndex(RankAddressObjectMun.MunicipalDistrict);
            }
            catch (Exception ex)
            {
                // Handled like the region handler: the error is reported and validation is not
                // cancelled.
                ExceptionHandler.ProcessError(ServiceCollection, ex,
                    "Возникла непредвиденная ситуация.");
            }
        }

        /// <summary>
        /// Событие ValueChanged при выборе района.
        /// <detail level="high">
        /// Показываем все районы, содержащие пользовательский ввод.
        /// </detail>
        /// </summary>
        private void cbDistrict_ValueChanged(object sender, EventArgs e)
        {
            var cbe = sender as UltraComboEditor;
            if (cbe == null)
            {
                return;
            }
            // Same typed-text filter as for regions, over the cached district list. A null cache
            // skips filtering and goes to the load branch.
            if (cbe.IsInEditMode && DistrictRecords != null
                && DistrictRecords.All(r => r.ToString() != cbe.Text))
            {
                var currentItemIndex = cbe.SelectionStart;
                if (cbe.Items.Count > 0)
                    cbe.Items.Clear();
                // Empty text keeps every district, so erasing the text shows the whole cached list
                // again.
                var records = DistrictRecords.Where(r => r.FullName.ToUpper().IndexOf(cbe.Text.ToUpper()) >= 0 || cbe.Text == "")
                                             .ToList();
                cbe.BeginUpdate();
                cbe.DataSource = records;
                cbe.EndUpdate();
                if (!cbe.DroppedDown && cbe.Text != "")
                    cbe.DroppedDown = true;
                cbe.SelectionLength = 0;
                cbe.SelectionStart = currentItemIndex;
            }
            else
            {
                // When no filtering happens, a district list is requested only if none is cached
                // and the number of running async workers is below its maximum.
                if (NumAsyncWorkers < MaxNumAsyncWorkers)
                {
                    if (DistrictRecords == null)
                    {
                        DefineSourceByLevel(RankAddressObjectMun.MunicipalDistrict, null, null);
                    }
                }
            }
        }

      
        /// <summary>
        /// When no data source is bound, opening the district dropdown is cancelled. A district
        /// list is requested instead, under the same worker limit, and nothing is requested once
        /// the limit is reached.
        /// </summary>
        private void cbDistrict_BeforeDropDown(object sender, CancelEventArgs e)
        {
            if (this.cbDistrict.DataSource != null)
                return;

            e.Cancel = true;
            if (NumAsyncWorkers < MaxNumAsyncWorkers)
            {
                DefineSourceByLevel(RankAddressObjectMun.MunicipalDistrict, null, null);
            }
        }
    }
}
