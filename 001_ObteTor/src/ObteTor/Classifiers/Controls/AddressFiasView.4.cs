/*
 * Handles user edits in five cascading address combo boxes: settlement, city, planning structure,
 * street and stead, from higher level to lower. Each level has the same three handlers. Validating
 * commits the chosen record, loads its details through the presenter if they are missing, then
 * resets every lower level and rebuilds the address. ValueChanged narrows the cached list as the
 * user types, or requests the list when none is loaded. BeforeDropDown stops an empty list from
 * opening and requests loading instead. The handlers share the *Record and *Records properties and
 * the NumAsyncWorkers counter, which limits how many load requests DefineSourceByLevel may start.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using ObteTor.Classifiers.FIAS;

namespace ObteTor.Classifiers.Controls
{
	public partial class AddressFiasView : UserControl
	{
        #region Обработчики событий

        #region CitySettlement

        /// <summary>
        /// Действия при изменении элемента в списке "Поселение" (после завершения редактирования)
        /// </summary>
        private void CitySettlementValidating(object sender, CancelEventArgs e)
        {
            // Any exception from the lookup, the presenter or the rebuild goes to
            // ExceptionHandler.ProcessError with a generic message. e.Cancel is never set, so a
            // failure here does not keep focus in the combo.
            try
            {
                // The current item of cbCitySettlement is read as an AddressObject and compared
                // with the committed CitySettlementRecord. If the user validates the same choice
                // again, nothing below runs and the lower levels keep their values.
                var selectedRecord = GetTypedListObject<AddressObject>(cbCitySettlement);
                if (selectedRecord != CitySettlementRecord)
                {
                    // adm objects record
                    if (selectedRecord != null)
                        if (selectedRecord.AddressDetails == null)
                        {
                            // The same item is read again as an AddressPart for the presenter
                            // call. The details are stored on the record object itself, so a later
                            // selection of the same object skips the presenter.
                            var currentpart = GetTypedListObject<AddressPart>(cbCitySettlement);
                            var addrDetails = presenter.getAddressItemDetails(currentpart);
                            selectedRecord.AddressDetails = addrDetails;
                        }

                    // The new record is committed before the lower levels are cleared.
                    // SetAddressList below reads it through CitySettlementRecord.
                    CitySettlementRecord = selectedRecord;

                    // Every level below the settlement is cleared, from city down to room. A lower
                    // choice made under the previous settlement does not carry over.
                    CityRecord = PlanningStructureRecord = StreetRecord = SteadRecord = HouseRecord = FlatRecord = RoomRecord = null;
                    // The cached lists are dropped as well. ValueChanged and BeforeDropDown of
                    // those combos then see null and request fresh lists for the new parent.
                    CityRecords = PlanningStructureRecords = StreetRecords = null;
                    SteadRecords = null;
                    HouseRecords = null;

                    // Clears the combo data source for each lower level. With DataSource null, the
                    // BeforeDropDown handler of that combo cancels opening and starts a load.
                    ClearDataSourceByLevel(RankAddressObjectMun.City);
                    ClearDataSourceByLevel(RankAddressObjectMun.PlanningStructure);
                    ClearDataSourceByLevel(RankAddressObjectMun.Street);
                    ClearDataSourceByLevel(RankAddressObjectMun.Stead);
                    ClearDataSourceByLevel(RankAddressObjectMun.House);

                    // The house-part and flat/room inputs belonged to the previous address, so
                    // they are emptied too.
                    ComboT1.Text = textBox1.Text = ComboT2.Text = textBox2.Text = ComboT3.Text = textBox3.Text = "";
                    txtFlat.Text = txtRoom.Text = cbTypeFlat.Text = cbTypeRoom.Text = "";

                    // The address chain is rebuilt from region down to this level only. Levels
                    // above that the user never chose go in as null.
                    SetAddressList(new AddressPart[] { RegionRecord, DistrictRecord, CitySettlementRecord });
                    // The municipal and administrative address strings are recomputed only when
                    // the rebuilt address has details. Otherwise they keep their previous values.
                    if (Address.AddressDetails != null)
                    {
                        strAddressMun = GetMunAddress();
                        strAddressKLADR = GetAdmAddress();
                    }
                    // SetIndex receives the level that has just been set.
                    SetIndex(RankAddressObjectMun.CitySettlement);
                }
            }
            catch (Exception ex)
            {
                // The generic message is shown for every failure in this handler, whatever its
                // cause.
                ExceptionHandler.ProcessError(ServiceCollection, ex, "Возникла непредвиденная ситуация.");
            }
        }
        #region cbCitySettlement_ValueChanged

        /// <summary>
        /// Действия при изменении элемента в списке "Поселение" (при вводе,Delete, Backspace)
        /// </summary>
        private void cbCitySettlement_ValueChanged(object sender, EventArgs e)
        {
            // Events from a sender that is not an UltraComboEditor are ignored.
            var vll = sender as UltraComboEditor;
            if (vll == null) return;

            // The list is filtered only while the user is typing, the records are loaded, and the
            // text matches no record's ToString exactly. An exact match means an item was picked,
            // so the list is left whole.
            if (vll.IsInEditMode
                && CitySettlementRecords != null
                && CitySettlementRecords.All(r => r.ToString() != vll.Text))
            {
                // The caret position is saved before rebinding, so it can be put back after the
                // data source is replaced.
                int selstart = vll.SelectionStart;

                // Items added directly to the combo are cleared before the filtered list is bound
                // as its data source.
                if (vll.Items.Count > 0)
                    vll.Items.Clear();

                // The filter is a case-insensitive substring test on FullName, and empty text
                // keeps every record. For example, "лен" is upper-cased to "ЛЕН" and matches
                // "Ленинское" but not "Каменка".
                var newdatasource = (from r in CitySettlementRecords where r.FullName.ToUpper().IndexOf(vll.Text.ToUpper()) >= 0 || vll.Text == "" select r).ToList();
                // BeginUpdate and EndUpdate wrap the rebinding so the combo redraws once.
                vll.BeginUpdate();
                vll.DataSource = newdatasource;
                vll.EndUpdate();

                // The list drops open only for non-empty text, so clearing the field with Delete
                // or Backspace does not pop it up.
                if (!vll.DroppedDown && vll.Text != "")
                    vll.DroppedDown = true;
                // The caret goes back to the saved position with no selection, so the next
                // keystroke continues the text instead of replacing it.
                vll.SelectionLength = 0;
                vll.SelectionStart = selstart;
            }
            else
            {
                // This branch runs when the combo is not in edit mode, no list is loaded, or the
                // text matches an item exactly. A load is requested only if the list is null and
                // the worker count is below MaxNumAsyncWorkers.
                if (NumAsyncWorkers < MaxNumAsyncWorkers)
                {
                    if (CitySettlementRecords == null)
                    {
                        // Both extra arguments are null. The load is keyed only by the settlement
                        // level.
                        DefineSourceByLevel(RankAddressObjectMun.CitySettlement, null, null);
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Выполняем действия перед открытием списка "Поселение"
        /// </summary>
        private void cbCitySettlement_BeforeDropDown(object sender, CancelEventArgs e)
        {
            // A combo that already has a data source opens normally.
            if (cbCitySettlement.DataSource != null)
                return;
            // Opening is cancelled when there is no data source, so an empty list never drops
            // down.
            e.Cancel = true;
            // At the worker limit, no load is requested and the list simply stays closed.
            if (NumAsyncWorkers < MaxNumAsyncWorkers)
            {
                DefineSourceByLevel(RankAddressObjectMun.CitySettlement, null, null);
            }
        }


        #endregion CitySettlement

        #region City

        /// <summary>
        /// Действия при изменении элемента в списке "Город" (после завершения редактирования)
        /// </summary>
        private void CityValidating(object sender, CancelEventArgs e)
        {
            try
            {
                // Same commit flow as the settlement handler, one level lower. A repeat validation
                // of the current CityRecord changes nothing.
                var selectedRecord = GetTypedListObject<AddressObject>(cbCity);
                if (selectedRecord != CityRecord)
                {
                    // adm objects record
                    if (selectedRecord != null)
                        if (selectedRecord.AddressDetails == null)
                        {
                            // The city item is read as an AddressPart for the presenter, and the
                            // returned details are cached on the record.
                            var currentpart = GetTypedListObject<AddressPart>(cbCity);
                            var addrDetails = presenter.getAddressItemDetails(currentpart);
                            selectedRecord.AddressDetails = addrDetails;
                        }

                    CityRecord = selectedRecord;

                    // The settlement stays as it is, and planning structure, street, stead, house,
                    // flat and room are cleared.
                    PlanningStructureRecord = StreetRecord = SteadRecord = HouseRecord = FlatRecord = RoomRecord = null;
                    PlanningStructureRecords = StreetRecords = null;
                    SteadRecords = null;
                    HouseRecords = null;
                    // Only the combos below the city lose their data sources. cbCity keeps its
                    // list.
                    ClearDataSourceByLevel(RankAddressObjectMun.PlanningStructure);
                    ClearDataSourceByLevel(RankAddressObjectMun.Street);
                    ClearDataSourceByLevel(RankAddressObjectMun.Stead);
                    ClearDataSourceByLevel(RankAddressObjectMun.House);
                    ComboT1.Text = textBox1.Text = ComboT2.Text = textBox2.Text = ComboT3.Text = textBox3.Text = "";
                    txtFlat.Text = txtRoom.Text = cbTypeFlat.Text = cbTypeRoom.Text = "";

                    // The chain now ends at CityRecord. It may be null if the user cleared the
                    // city.
                    SetAddressList(new AddressPart[] { RegionRecord, DistrictRecord, CitySettlementRecord, CityRecord });
                    if (Address.AddressDetails != null)
                    {
                        strAddressMun = GetMunAddress();
                        strAddressKLADR = GetAdmAddress();
                    }
                    // SetIndex receives the city level.
                    SetIndex(RankAddressObjectMun.City);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ProcessError(ServiceCollection, ex, "Возникла непредвиденная ситуация.");
            }
        }
        #region cbCity_ValueChanged

        /// <summary>
        /// Действия при изменении элемента в списке "Город" (при вводе,Delete, Backspace)
        /// </summary>
        private void cbCity_ValueChanged(object sender, EventArgs e)
        {
            var vll = sender as UltraComboEditor;
            if (vll == null) return;

            // Filtering runs only while the user is typing, CityRecords is loaded, and the text
            // equals no record's ToString.
            if (vll.IsInEditMode
                && CityRecords != null
                && CityRecords.All(r => r.ToString() != vll.Text))
            {
                int selstart = vll.SelectionStart;

                if (vll.Items.Count > 0)
                    vll.Items.Clear();

                // A case-insensitive FullName substring filter over the cached city list. Empty
                // text restores the full list.
                var newdatasource = (from r in CityRecords where r.FullName.ToUpper().IndexOf(vll.Text.ToUpper()) >= 0 || vll.Text == "" select r).ToList();
                vll.BeginUpdate();
                vll.DataSource = newdatasource;
                vll.EndUpdate();

                if (!vll.DroppedDown && vll.Text != "")
                    vll.DroppedDown = true;
                vll.SelectionLength = 0;
                vll.SelectionStart = selstart;
            }
            else
            {
                // The city list is requested only when none is cached and a worker slot is free.
                if (NumAsyncWorkers < MaxNumAsyncWorkers)
                {
                    if (CityRecords == null)
                    {
                        DefineSourceByLevel(RankAddressObjectMun.City, null, null);
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Выполняем действия перед открытием списка "Город"
        /// </summary>
        private void cbCity_BeforeDropDown(object sender, CancelEventArgs e)
        {
            // Without a data source, the city list stays closed and a load is started if a worker
            // slot is free.
            if (cbCity.DataSource != null)
                return;
            e.Cancel = true;
            if (NumAsyncWorkers < MaxNumAsyncWorkers)
            {
                DefineSourceByLevel(RankAddressObjectMun.City, null, null);
            }
        }

        #endregion City

        #region PlanningStructure

        /// <summary>
        /// Действия при изменении элемента в списке "Элемент планировочной структуры" (после завершения редактирования)
        /// </summary>
        private void PlanningStructureValidating(object sender, CancelEventArgs e)
        {
            try
            {
                // Commit for the planning structure level. The settlement and city above it are
                // kept.
                var selectedRecord = GetTypedListObject<AddressObject>(cbPlanningStructure);
                if (selectedRecord != PlanningStructureRecord)
                {
                    // adm objects record
                    if (selectedRecord != null)
                        if (selectedRecord.AddressDetails == null)
                        {
                            // Missing details are fetched once through the presenter and stored on
                            // the chosen record.
                            var currentpart = GetTypedListObject<AddressPart>(cbPlanningStructure);
                            var addrDetails = presenter.getAddressItemDetails(currentpart);
                            selectedRecord.AddressDetails = addrDetails;
                        }

                    PlanningStructureRecord = selectedRecord;
                    // Street, stead, house, flat and room are cleared, because they depended on
                    // the previous planning structure.
                    StreetRecord = SteadRecord = HouseRecord = FlatRecord = RoomRecord = null;
                    StreetRecords = null;
                    SteadRecords = null;
                    HouseRecords = null;

                    // Street, stead and house combos lose their data sources and reload on their
                    // next drop-down or edit.
                    ClearDataSourceByLevel(RankAddressObjectMun.Street);
                    ClearDataSourceByLevel(RankAddressObjectMun.Stead);
                    ClearDataSourceByLevel(RankAddressObjectMun.House);

                    ComboT1.Text = textBox1.Text = ComboT2.Text = textBox2.Text = ComboT3.Text = textBox3.Text = "";
                    txtFlat.Text = txtRoom.Text = cbTypeFlat.Text = cbTypeRoom.Text = "";

                    // The chain runs from region through PlanningStructureRecord.
                    SetAddressList(new AddressPart[] { RegionRecord, DistrictRecord, CitySettlementRecord, CityRecord, PlanningStructureRecord });
                    if (Address.AddressDetails != null)
                    {
                        strAddressMun = GetMunAddress();
                        strAddressKLADR = GetAdmAddress();
                    }
                    // SetIndex receives the planning structure level.
                    SetIndex(RankAddressObjectMun.PlanningStructure);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ProcessError(ServiceCollection, ex, "Возникла непредвиденная ситуация.");
            }
        }
        #region cbPlanningStructure_ValueChanged

        /// <summary>
        /// Действия при изменении элемента в списке "Элемент планировочной структуры" (при вводе,Delete, Backspace)
        /// </summary>
        private void cbPlanningStructure_ValueChanged(object sender, EventArgs e)
        {
            var vll = sender as UltraComboEditor;
            if (vll == null) return;

            // Typed-text filtering for planning structures. It is skipped when the list is not
            // loaded or the text is an exact item.
            if (vll.IsInEditMode
                && PlanningStructureRecords != null
                && PlanningStructureRecords.All(r => r.ToString() != vll.Text))
            {
                int selstart = vll.SelectionStart;

                if (vll.Items.Count > 0)
                    vll.Items.Clear();

                // Matches the typed text anywhere in FullName, ignoring case.
                var newdatasource = (from r in PlanningStructureRecords where r.FullName.ToUpper().IndexOf(vll.Text.ToUpper()) >= 0 || vll.Text == "" select r).ToList();
                vll.BeginUpdate();
                vll.DataSource = newdatasource;
                vll.EndUpdate();

                if (!vll.DroppedDown && vll.Text != "")
                    vll.DroppedDown = true;
                vll.SelectionLength = 0;
                vll.SelectionStart = selstart;
            }
            else
            {
                // Loads the planning structure list when it is missing and the worker count allows
                // it.
                if (NumAsyncWorkers < MaxNumAsyncWorkers)
                {
                    if (PlanningStructureRecords== null)
                    {
                        DefineSourceByLevel(RankAddressObjectMun.PlanningStructure, null, null);
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Выполняем действия перед открытием списка "Элемент планировочной структуры"
        /// </summary>
        private void cbPlanningStructure_BeforeDropDown(object sender, CancelEventArgs e)
        {
            // An empty planning structure combo does not open and requests its list instead.
            if (cbPlanningStructure.DataSource != null)
                return;
            e.Cancel = true;
            if (NumAsyncWorkers < MaxNumAsyncWorkers)
            {
                DefineSourceByLevel(RankAddressObjectMun.PlanningStructure, null, null);
            }
        }


        #endregion PlanningStructure

        #region Street

        /// <summary>
        /// Действия при изменении элемента в списке "Улица" (после завершения редактирования)
        /// </summary>
        private void StreetValidating(object sender, CancelEventArgs e)
        {
            try
            {
                // Commit for the street level. Everything above the street is kept.
                var selectedRecord = GetTypedListObject<AddressObject>(cbStreet);
                if (selectedRecord != StreetRecord)
                {
                    // adm objects record
                    if (selectedRecord != null)
                        if (selectedRecord.AddressDetails == null)
                        {
                            // Street details are cached on the record after a single presenter
                            // call.
                            var currentpart = GetTypedListObject<AddressPart>(cbStreet);
                            var addrDetails = presenter.getAddressItemDetails(currentpart);
                            selectedRecord.AddressDetails = addrDetails;
                        }

                    StreetRecord = selectedRecord;
                    // Only stead, house, flat and room are cleared below a street.
                    SteadRecord = HouseRecord = FlatRecord = RoomRecord = null;
                    SteadRecords = null;
                    HouseRecords = null;

                    // Stead and house combos drop their data sources so they reload for the new
                    // street.
                    ClearDataSourceByLevel(RankAddressObjectMun.Stead);
                    ClearDataSourceByLevel(RankAddressObjectMun.House);

                    ComboT1.Text = textBox1.Text = ComboT2.Text = textBox2.Text = ComboT3.Text = textBox3.Text = "";
                    txtFlat.Text = txtRoom.Text = cbTypeFlat.Text = cbTypeRoom.Text = "";

                    // The chain runs from region through StreetRecord.
                    SetAddressList(new AddressPart[] { RegionRecord, DistrictRecord, CitySettlementRecord, CityRecord, PlanningStructureRecord, StreetRecord });
                    if (Address.AddressDetails != null)
                    {
                        strAddressMun = GetMunAddress();
                        strAddressKLADR = GetAdmAddress();
                    }
                    // SetIndex receives the street level.
                    SetIndex(RankAddressObjectMun.Street);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ProcessError(ServiceCollection, ex, "Возникла непредвиденная ситуация.");
            }
        }
        #region cbStreet_ValueChanged

        /// <summary>
        /// Действия при изменении элемента в списке "Улица" (при вводе,Delete, Backspace)
        /// </summary>
        private void cbStreet_ValueChanged(object sender, EventArgs e)
        {
            var vll = sender as UltraComboEditor;
            if (vll == null) return;

            // Typed-text filtering for streets. It only runs while editing a loaded list whose
            // text matches no item exactly.
            if (vll.IsInEditMode
                && StreetRecords != null
                && StreetRecords.All(r => r.ToString() != vll.Text))
            {
                int selstart = vll.SelectionStart;

                if (vll.Items.Count > 0)
                    vll.Items.Clear();

                // A case-insensitive FullName substring filter. Typing "ЛЕН" keeps every street
                // whose name contains those letters.
                var newdatasource = (from r in StreetRecords where r.FullName.ToUpper().IndexOf(vll.Text.ToUpper()) >= 0 || vll.Text == "" select r).ToList();
                vll.BeginUpdate();
                vll.DataSource = newdatasource;
                vll.EndUpdate();

                if (!vll.DroppedDown && vll.Text != "")
                    vll.DroppedDown = true;
                vll.SelectionLength = 0;
                vll.SelectionStart = selstart;
            }
            else
            {
                // Requests the street list when it is not cached and a worker slot is free.
                if (NumAsyncWorkers < MaxNumAsyncWorkers)
                {
                    if (StreetRecords == null)
                    {
                        DefineSourceByLevel(RankAddressObjectMun.Street, null, null);
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Выполняем действия перед открытием списка "Улица"
        /// </summary>
        private void cbStreet_BeforeDropDown(object sender, CancelEventArgs e)
        {
            // An empty street combo stays closed until a load is requested and its data source is
            // set.
            if (cbStreet.DataSource != null)
                return;
            e.Cancel = true;
            if (NumAsyncWorkers < MaxNumAsyncWorkers)
            {
                DefineSourceByLevel(RankAddressObjectMun.Street, null, null);
            }
        }


        #endregion Street

        #region SteadObject

        /// <summary>
        /// Действия при изменении элемента в списке "Участок" (после завершения редактирования)
        /// </summary>
        private void SteadObjectValidating(object sender, CancelEventArgs e)
        {
            try
            {
                // The stead combo holds SteadObject items, so the selection is read with that type
                // instead of AddressObject.
                var selectedRecord = GetTypedListObject<SteadObject>(cbStead);
                if (selectedRecord != SteadRecord)
                {
                    // adm objects record
                    if (selectedRecord != null)
                        if (selectedRecord.AddressDetails == null)
                        {
                            // The stead item is read as an AddressPart for the presenter, and the
                            // details are stored on the SteadObject.
                            var currentpart = GetTypedListObject<AddressPart>(cbStead);
                            var addrDetails = presenter.getAddressItemDetails(currentpart);
                            selectedRecord.AddressDetails = addrDetails;
                        }

                    SteadRecord = selectedRecord;
                    // Under a stead, only house, flat and room are cleared. The street and all
                    // levels above it stay.
                    HouseRecord = FlatRecord = RoomRecord = null;
                    HouseRecords = null;
                    // Only the house combo loses its data source at this level.
                    ClearDataSourceByLevel(RankAddressObjectMun.House);
                    ComboT1.Text = textBox1.Text = ComboT2.Text = textBox2.Text = ComboT3.Text = textBox3.Text = "";
                    txtFlat.Text = txtRoom.Text = cbTypeFlat.Text = cbTypeRoom.Text = "";

                    // The chain has all seven levels, from region through SteadRecord.
                    SetAddressList(new AddressPart[] { RegionRecord, DistrictRecord, CitySettlementRecord, CityRecord, PlanningStructureRecord, StreetRecord, SteadRecord });
                    if (Address.AddressDetails != null)
                    {
                        strAddressMun = GetMunAddress();
                        strAddressKLADR = GetAdmAddress();
                    }
                    // SetIndex receives the stead level.
                    SetIndex(RankAddressObjectMun.Stead);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ProcessError(ServiceCollection, ex, "Возникла непредвиденная ситуация.");
            }
        }
        #region cbStead_ValueChanged

        /// <summary>
        /// Действия при изменении элемента в списке "Участок" (при вводе,Delete, Backspace)
        /// </summary>
        private void cbStead_ValueChanged(object sender, EventArgs e)
        {
            var vll = sender as UltraComboEditor;
            if (vll == null) return;

            // Filtering runs while editing a loaded stead list whose text matches no item's
            // ToString exactly.
            if (vll.IsInEditMode
                && SteadRecords != null
                && SteadRecords.All(r => r.ToString() != vll.Text))
            {
                int selstart = vll.SelectionStart;
                if (vll.Items.Count > 0)
                    vll.Items.Clear();
                // Steads are matched on Number rather than FullName, with a case-insensitive
                // substring test. Typing "12" keeps "12", "112" and "12а", and empty text keeps
                // every stead.
                var newdatasource = (from r in SteadRecords
                                     where r.Number.ToUpper().IndexOf(vll.Text.ToUpper()) >= 0
                                      || vll.Text == ""
                                     select r).ToList();
                vll.BeginUpdate();
                vll.DataSource = newdatasource;
                vll.EndUpdate();
                if (!vll.DroppedDown && vll.Text != "")
                    vll.DroppedDown = true;
                vll.SelectionLength = 0;
                vll.SelectionStart = selstart;
            }
            else
            {
                // The stead list is requested only when none is cached and a worker slot is free.
                if (NumAsyncWorkers < MaxNumAsyncWorkers)
                {
                    if (SteadRecords == null)
                    {
                        DefineSourceByLevel(RankAddressObjectMun.Stead, null, null);
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Выполняем действия перед открытием списка "Участок"
        /// </summary>
        private void cbStead_BeforeDropDown(object sender, CancelEventArgs e)
        {
            // An empty stead combo does not open, and a load is started if the worker limit
            // allows.
            if (cbStead.DataSource != null)
                return;
            e.Cancel = true;
            if (NumAsyncWorkers < MaxNumAsyncWorkers)
            {
                DefineSourceByLevel(RankAddressObjectMun.Stead, null, null);
            }
        }

        #endregion SteadObject
        #endregion Обработчики событий
    }
}
