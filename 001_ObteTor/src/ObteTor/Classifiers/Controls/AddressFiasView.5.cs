/*
 * Runs the FIAS address form's house-level combo, the text and code boxes that mirror the combo
 * selections, and the shared helpers the other levels use. Choosing a house clears everything
 * below it, rebuilds `Address` from the per-level `*Record` fields through `SetAddressList`, and
 * refreshes the post index. A list that is still unloaded is requested through
 * `DefineSourceByLevel`, but only while `NumAsyncWorkers` is below `MaxNumAsyncWorkers`.
 * `BeginAsyncLoadDataWork` has a worker call `presenter.GetMunicipalAddressPart`, and the
 * completion path binds the parts with `SetDataSourceByLevel`. Every finished or failed worker
 * lowers the counter, and the cursor goes back to default when it falls below one. `IsEmpty` tests
 * whole object graphs through reflection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using CommonComponents.Uc.Infrastructure.Interface;
using CommonComponents.Utils.Async;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using CC = CommonComponents.Uc.Infrastructure.Interface.UcComponentCommand;
using ObteTor.Classifiers.FIAS;
using Timer = System.Windows.Forms.Timer;
using Appearance = Infragistics.Win.Appearance;
using AutoCompleteMode = Infragistics.Win.AutoCompleteMode;


namespace ObteTor.Classifiers.Controls
{
    /// <summary>
    /// Общий класс юзер-контрола ФИАС
    /// </summary>
    public partial class AddressFiasView : UserControl
    {
        #region Обработчики событий ComboBox



        /// <summary>
        /// Runs when the house combo is validated. If the selected house is new, it loads the
        /// house's details once and resets flat, room and their boxes. It then rebuilds the address
        /// parts and address strings and shows the building's post index. Selecting the same house
        /// again keeps what was typed below it.
        /// </summary>
        private void HouseObjectValidating(object sender, CancelEventArgs e)
        {
            try
            {
                // Returns null when nothing is selected or the selected list object is not a
                // `HouseObject`. Text typed by hand that matches no item therefore sets
                // `HouseRecord` to null below.
                HouseObject newItem = GetTypedListObject<HouseObject>(cbHouse);
                // The house is unchanged, so the early return keeps the flat, room and extra
                // fields the user has already filled in.
                if (HouseRecord == newItem)
                {
                    return;
                }
                if (newItem != null)
                {
                    // Details are fetched from the presenter only the first time a house is
                    // chosen. They are then cached on the list item, so choosing it again needs no
                    // call. `selectedItem` is the same object as `newItem`, since both are read
                    // from `cbHouse`.
                    if (newItem.AddressDetails == null)
                    {
                        var selectedItem = GetTypedListObject<HouseObject>(cbHouse);
                        AddressDetails addressDetails = presenter.getAddressItemDetails(selectedItem);
                        newItem.AddressDetails = addressDetails;
                    }
                }
                // A new house invalidates every lower level: the flat and room records are dropped
                // and all their text and type fields are blanked.
                HouseRecord = newItem;
                FlatRecord = RoomRecord = null;
                ComboT1.Text = "";
                textBox1.Text = "";
                ComboT2.Text = "";
                textBox2.Text = "";
                ComboT3.Text = "";
                textBox3.Text = "";
                txtFlat.Text = "";
                txtRoom.Text = "";
                cbTypeFlat.Text = "";
                cbTypeRoom.Text = "";
                // `FlatRecord` is left out because it was just nulled. `SetAddressList` skips null
                // parts anyway, so the address ends at the house or at the deepest level that is
                // set.
                SetAddressList( RegionRecord, DistrictRecord, CitySettlementRecord,
                    CityRecord, PlanningStructureRecord, StreetRecord, SteadRecord, HouseRecord);

                // `Address.AddressDetails` is null when no part in the chain has details. In that
                // case the municipal and administrative strings keep their previous values.
                if (Address.AddressDetails != null)
                {
                    strAddressMun = GetMunAddress();
                    strAddressKLADR = GetAdmAddress();
                }

                // Takes the post index from the house combo's selected item, so a cleared house
                // also clears the index field.
                SetIndex(RankAddressObjectMun.Building);
            }
            catch (Exception ex)
            {
                // Errors are reported but `e.Cancel` is never set, so focus still leaves the combo
                // after a failure.
                ExceptionHandler.ProcessError(ServiceCollection, ex,
                    "Возникла непредвиденная ситуация.");
            }
        }

        /// <summary>
        /// Filters the house list as the user types. The filter runs only in edit mode, with
        /// records loaded, and with text that is not exactly one record's `ToString()`. Otherwise
        /// it may trigger the first load of the house list.
        /// </summary>
        private void cbHouse_ValueChanged(object sender, EventArgs e)
        {
            var comboBox = sender as UltraComboEditor;
            if (comboBox == null)
            {
                return;
            }
            // Exact matches skip filtering, so picking an item does not rebind the list under the
            // selection.
            if (comboBox.IsInEditMode && HouseRecords != null && HouseRecords.All(r => r.ToString() != comboBox.Text))
            {
                // Rebinding the data source moves the caret, so its position is saved here and
                // restored after binding.
                int start = comboBox.SelectionStart;
                if (comboBox.Items.Count > 0)
                    comboBox.Items.Clear();

                // This is a case-insensitive substring match on `FullName`. Typing "12" keeps
                // houses whose name contains "12", such as "12" and "112а". Empty text keeps all
                // records.
                List<HouseObject> list = HouseRecords.Where(r =>
                    r.FullName.ToUpper().IndexOf(comboBox.Text.ToUpper()) >= 0 || comboBox.Text == "").ToList();

                comboBox.BeginUpdate();
                comboBox.DataSource = list;
                comboBox.EndUpdate();
                // The list opens by itself only for non-empty text, so clearing the box does not
                // pop it up.
                if (!comboBox.DroppedDown && comboBox.Text != "")
                    comboBox.DroppedDown = true;

                comboBox.SelectionLength = 0;
                comboBox.SelectionStart = start;
            }
            else
            {
                // New loads are refused while `MaxNumAsyncWorkers` requests are in flight. The
                // house list is requested only if it has never been loaded.
                if (NumAsyncWorkers < MaxNumAsyncWorkers)
                {
                    if (HouseRecords == null)
                    {
                        DefineSourceByLevel(RankAddressObjectMun.Building);
                    }
                }
            }
        }

        /// <summary>
        /// Cancels opening an unbound list and asks for its data instead. The user opens it again
        /// once the worker has bound it.
        /// </summary>
        private void cbHouse_BeforeDropDown(object sender, CancelEventArgs e)
        {
            if (cbHouse.DataSource == null)
            {
                e.Cancel = true;
                if (NumAsyncWorkers < MaxNumAsyncWorkers)
                {
                    DefineSourceByLevel(RankAddressObjectMun.Building);
                }
            }
        }


        /// <summary>
        /// Colours each of the eight level combos red when it holds text but no item is selected,
        /// meaning the text matches nothing in its list. A fresh `Appearance` is assigned in both
        /// branches, so a corrected entry loses the red colour.
        /// </summary>
        private void ComboBoxTextChanged(object sender, EventArgs e)
        {
            Appearance appearance = new Appearance();
            if (!string.IsNullOrEmpty(cbRegion.Text) && cbRegion.SelectedIndex == -1)
            {
                appearance.ForeColor = Color.Red;
                cbRegion.Appearance = appearance;
            }
            else
                cbRegion.Appearance = appearance;

            Appearance appearance1 = new Appearance();
            if (!string.IsNullOrEmpty(cbDistrict.Text) && cbDistrict.SelectedIndex == -1)
            {
                appearance1.ForeColor = Color.Red;
                cbDistrict.Appearance = appearance1;
            }
            else
                cbDistrict.Appearance = appearance1;


            Appearance appearance2 = new Appearance();
            if (!string.IsNullOrEmpty(cbCitySettlement.Text) && cbCitySettlement.SelectedIndex == -1)
            {
                appearance2.ForeColor = Color.Red;
                cbCitySettlement.Appearance = appearance2;
            }
            else
                cbCitySettlement.Appearance = appearance2;


            Appearance appearance3 = new Appearance();
            if (!string.IsNullOrEmpty(cbCity.Text) && cbCity.SelectedIndex == -1)
            {
                appearance3.ForeColor = Color.Red;
                cbCity.Appearance = appearance3;
            }
            else
                cbCity.Appearance = appearance3;


            Appearance appearance4 = new Appearance();
            if (!string.IsNullOrEmpty(cbPlanningStructure.Text) && cbPlanningStructure.SelectedIndex == -1)
            {
                appearance4.ForeColor = Color.Red;
                cbPlanningStructure.Appearance = appearance4;
            }
            else
                cbPlanningStructure.Appearance = appearance4;


            Appearance appearance5 = new Appearance();
            if (!string.IsNullOrEmpty(cbStreet.Text) && cbStreet.SelectedIndex == -1)
            {
                appearance5.ForeColor = Color.Red;
                cbStreet.Appearance = appearance5;
            }
            else
                cbStreet.Appearance = appearance5;


            Appearance appearance6 = new Appearance();
            if (!string.IsNullOrEmpty(cbStead.Text) && cbStead.SelectedIndex == -1)
            {
                appearance6.ForeColor = Color.Red;
                cbStead.Appearance = appearance6;
            }
            else
                cbStead.Appearance = appearance6;

            Appearance appearance7 = new Appearance();
            if (!string.IsNullOrEmpty(cbHouse.Text) && cbHouse.SelectedIndex == -1)
            {
                appearance7.ForeColor = Color.Red;
                cbHouse.Appearance = appearance7;
            }
            else
                cbHouse.Appearance = appearance7;
        }

        #endregion
        #region Обработчики событий Text


        /// <summary>
        /// Mirrors the selected region's code into `txtRegion` as two characters. A code starting
        /// "77" gives "77", a one-character code "5" gives "05", and an empty code gives "".
        /// </summary>
        private void CbRegionSelectionChanged(object sender, EventArgs e)
        {
            var comboBox = sender as UltraComboEditor;
            if (comboBox == null)
                return;
            var item = comboBox.SelectedItem;
            if (item == null)
            {
                txtRegion.Text = string.Empty;
            }
            else
            {

                // The list object is cast without a type check, and `RegionCode` is read without a
                // null check. The region list must hold `AddressRegionObject` items with non-null
                // codes.
                var code = ((AddressRegionObject)comboBox.SelectedItem.ListObject).RegionCode;
                if (code.Length >= 2)
                {
                    txtRegion.Text = code.Substring(0, 2);
                }
                else if (code.Length >= 1)
                {
                    txtRegion.Text = code.Substring(0, 1).PadLeft(2, '0');
                }
                else
                {
                    txtRegion.Text = "";
                }
            }
        }

        /// <summary>
        /// Shows the selected district's `TypeFormCode` as text and blanks the box when nothing is
        /// selected.
        /// </summary>
        private void cbDistrictSelectionChanged(object sender, EventArgs e)
        {
            var comboBox = sender as UltraComboEditor;
            if (comboBox == null)
                return;

            var item = comboBox.SelectedItem;
            if (item == null)
            {
                txtDistrict.Text = string.Empty;
            }
            else
            {
                // This cast expects the district list to hold `AddressObject` items.
                var code = ((AddressObject)comboBox.SelectedItem.ListObject).TypeFormCode.ToString();
                txtDistrict.Text = code;
            }
        }


        /// <summary>
        /// Does the same for the city-settlement level, writing `TypeFormCode` into
        /// `txtCitySettlement`.
        /// </summary>
        private void cbCitySettlementSelectionChanged(object sender, EventArgs e)
        {
            var comboBox = sender as UltraComboEditor;
            if (comboBox == null)
                return;

            var item = comboBox.SelectedItem;
            if (item == null)
            {
                txtCitySettlement.Text = string.Empty;
            }
            else
            {
                var code = ((AddressObject)comboBox.SelectedItem.ListObject).TypeFormCode.ToString();
                txtCitySettlement.Text = code;
            }
        }


        /// <summary>
        /// The reverse of `CbRegionSelectionChanged`. When the masked box holds exactly two
        /// characters and the region list is bound, it selects the matching region. It does nothing
        /// for partial input.
        /// </summary>
        private void TxtRegionTextChanged(object sender, EventArgs e)
        {
            var ultraMaskedEdit = sender as UltraMaskedEdit;
            if (ultraMaskedEdit == null)
                return;

            if (ultraMaskedEdit.Text.Length != 2)
                return;

            if (cbRegion.DataSource == null)
                return;

            // Region codes are padded to two before matching, as CbRegionSelectionChanged shows
            // them, e.g. code "7" shows as "07" and "07" matches it.
            var RegCode = ultraMaskedEdit.Text;

            // The first region whose shown code is the typed one.
            var RegionElement = ((List<AddressRegionObject>) cbRegion.DataSource)
                .FirstOrDefault(m => m.RegionCode.PadLeft(2, '0').StartsWith(RegCode));

            // Stopping when the found region is already the selected record prevents a loop.
            // Setting the index raises the selection handler, which writes the same code back into
            // this box.
            if (RegionElement != null)
            {
                if (RegionRecord != null && RegionElement == cbRegion.SelectedItem.ListObject)
                    return;

                // The list has to be the `List<AddressRegionObject>` bound as the data source. The
                // match was taken from that same list, so `IndexOf` finds it.
                int index = ((List<AddressRegionObject>) cbRegion.DataSource).IndexOf(RegionElement);

                if (cbRegion.SelectedIndex != index)
                {
                    cbRegion.SelectedIndex = index;
                    // Changing `SelectedIndex` from code does not raise `Validating`, so region
                    // validation is called directly to update the record and the lower levels.
                    RegionValidating(txtRegion, new CancelEventArgs());
                }
            }
            else
            {
                // A code that matches no region is wiped from the box.
                ultraMaskedEdit.Text = "";
            }
        }
        #endregion

        #region Common Methods



        /// <summary>
        /// Clear Data Source
        /// </summary>
        /// 
        private void ClearDataSource()
        {
            // Drops the records of every level from region down to flat, then unbinds each combo
            // listed in `ComboBoxes`.
            RegionRecord = null;
            DistrictRecord = null;
            CitySettlementRecord = null;
            CityRecord = null;
            PlanningStructureRecord = null;
            StreetRecord = null;
            SteadRecord = null;
            HouseRecord = null;
            FlatRecord = null;

            foreach (var a in ComboBoxes)
            {
                ClearDataSourceByLevel(a.Key);
            }
        }

        /// <summary>
        /// Unbinds one level's combo and empties its selection and text. `ComboBoxes` and
        /// `eventHandlers` must both contain `level`, or the dictionary lookup throws.
        /// </summary>
        private void ClearDataSourceByLevel(RankAddressObjectMun level)
        {
            UltraComboEditor sender = ComboBoxes[level];
            // The level's `Validating` handler is detached, so the combo will not validate again
            // until the handler is attached once more.
            sender.Validating -= eventHandlers[level];
            sender.ResetDataSource();
            sender.SelectedIndex = -1;
            sender.Text = String.Empty;
        }

        /// <summary>
        /// Set Index Valildation
        /// </summary>
        /// <param name="level">Level</param>
        protected virtual void SetIndex(RankAddressObjectMun level)
        {
            // The selected item is read as the common `AddressPart`, so this works for any level.
            // The index is cleared first, so a level without details or without a selection leaves
            // the field empty.
            try
            {
                var record = GetTypedListObject<AddressPart>(ComboBoxes[level]);
                ClearIndex();
                if (record != null)
                {
                    if (record.AddressDetails != null)
                    {
                        txtPostIndex.Text = record.AddressDetails.PostIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ProcessError(ServiceCollection, ex,
                    "Возникла непредвиденная ситуация.");
            }
        }


        /// <summary>
        /// Clear Index
        /// </summary>
        private void ClearIndex()
        {
            txtPostIndex.ResetText();
        }

        protected virtual void SetAddrsTexts()
        {
        }

        /// <summary>
        /// Get Address Details
        /// </summary>
        /// <param name="level">Level</param>
        /// <returns>Address Details</returns>
        protected virtual AddressDetails GetAddressDetailsByLevel(RankAddressObjectMun level)
        {
            // Returns the details of the record at `level` only when that record exists and has a
            // post index. In every other case, including levels missing from the switch, it
            // returns a new empty `AddressDetails`, so the result is never null.
            var addressDetails = new AddressDetails();
            try
            {
                switch (level)
                {
                    case RankAddressObjectMun.Region:

                        if (RegionRecord != null)
                        {
                            // If a record's `AddressDetails` is null, this line throws. The catch
                            // reports the error, and the empty object created above is returned.
                            if (RegionRecord.AddressDetails.PostIndex != null)
                            {
                                addressDetails = RegionRecord.AddressDetails;
                            }
                        }
                        break;

                    case RankAddressObjectMun.District:

                        if (DistrictRecord != null)
                        {
                            if (DistrictRecord.AddressDetails.PostIndex != null)
                            {
                                addressDetails = DistrictRecord.AddressDetails;
                            }
                        }
                        break;

                    case RankAddressObjectMun.CitySettlement:

                        if (CitySettlementRecord != null)
                        {
                            if (CitySettlementRecord.AddressDetails.PostIndex != null)
                            {
                                addressDetails = CitySettlementRecord.AddressDetails;
                            }
                        }
                        break;
                    case RankAddressObjectMun.City:
                        if (CityRecord != null)
                        {
                            if (CityRecord.AddressDetails.PostIndex != null)
                            {
                                addressDetails = CityRecord.AddressDetails;
                            }
                        }
                        break;
                    case RankAddressObjectMun.PlanningStructure:
                        if (PlanningStructureRecord != null)
                        {
                            if (PlanningStructureRecord.AddressDetails.PostIndex !=
                                null)
                            {
                                addressDetails = PlanningStructureRecord.AddressDetails;
                            }
                        }
                        break;
                    case RankAddressObjectMun.Street:
                        if (StreetRecord != null)
                        {
                            if (StreetRecord.AddressDetails.PostIndex != null)
                            {
                                addressDetails = StreetRecord.AddressDetails;
                            }
                        }
                        break;
                    case RankAddressObjectMun.Stead:
                        if (SteadRecord != null)
                        {
                            if (SteadRecord.AddressDetails.PostIndex != null)
                            {
                                addressDetails = SteadRecord.AddressDetails;
                            }
                        }
                        break;
                    case RankAddressObjectMun.Building:
                        if (HouseRecord != null)
                        {
                            if (HouseRecord.AddressDetails.PostIndex != null)
                            {
                                addressDetails = HouseRecord.AddressDetails;
                            }
                        }
                        break;
                    case RankAddressObjectMun.Apartment:
                        if (FlatRecord != null)
                        {
                            if (FlatRecord.AddressDetails.PostIndex != null)
                            {
                                addressDetails = FlatRecord.AddressDetails;
                            }
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ProcessError(ServiceCollection, ex,
                    "Возникла непредвиденная ситуация.");
            }
            return addressDetails;
        }

        /// <summary>
        /// Get typed list object of object from UltraComboEditor
        /// </summary>
        /// <typeparam name="T">Type List Object</typeparam>
        /// <param name="comboEditor">Combo Box Editor</param>
        /// <returns></returns>
        protected static T GetTypedListObject<T>(UltraComboEditor comboEditor)
            where T : class
        {
            // Yields null both when nothing is selected and when the list object is not a `T`, so
            // callers cannot tell these cases apart.
            return comboEditor.SelectedItem != null ? comboEditor.SelectedItem.ListObject as T : null;
        }


        /// <summary>
        /// Returns the `IdObject` of the first non-null part, so the argument order sets the
        /// priority. For (null, street, region) it gives the street's id. It returns 0 when every
        /// part is null or none are passed.
        /// </summary>
        private static ulong CoalesceidObject(params AddressPart[] parts)
        {
            ulong idObject = 0;
            foreach (var sel in parts)
            {
                if (sel != null)
                {
                    idObject = sel.IdObject;
                    break;
                }
            }
            return idObject;
        }

        /// <summary>
        /// Collects the ids of the non-null parts, in order and with duplicates, leaving out those
        /// equal to `IdObject`. For id 5 and parts with ids 1, 5 and 3 it returns [1, 3].
        /// </summary>
        private static ulong[] AncestorParents(ulong IdObject, params AddressPart[] parts)
        {
            List<ulong> IdObjectList = new List<ulong>();
            foreach (var sel in parts)
            {
                if (sel != null)
                {
                    if (sel.IdObject != IdObject)
                        IdObjectList.Add(sel.IdObject);
                }
            }
            ulong[] ParentsIdObject = IdObjectList.ToArray();
            return ParentsIdObject;
        }

        /// <summary>
        /// Задает режим отображения объектов в комбо-бокса в зависимости от уровня
        /// </summary>
        private void SetComboboxDisplayAndValueMember(UltraComboEditor ultraComboEditor, RankAddressObjectMun level)
        {
            // Plots and buildings differ: a plot is listed by `Number`, while buildings and all
            // named levels use `FullName`. Levels not listed, such as `Apartment`, keep their
            // current `DisplayMember`.
            switch (level)
            {
                case RankAddressObjectMun.Region:
                case RankAddressObjectMun.District:
                case RankAddressObjectMun.CitySettlement:
                case RankAddressObjectMun.City:
                case RankAddressObjectMun.PlanningStructure:
                case RankAddressObjectMun.Street:
                case RankAddressObjectMun.Building:
                    ultraComboEditor.DisplayMember = "FullName";
                    break;

                case RankAddressObjectMun.Stead:
                    ultraComboEditor.DisplayMember = "Number";
                    break;
            }
            // Every level gets suggest-and-append completion, whichever branch ran.
            ultraComboEditor.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        }

        private void AddressRefreshList()
        {
            // Rebuilds the address from all nine level records, apartment included, unlike the
            // house handler's call.
            SetAddressList(RegionRecord, DistrictRecord, CitySettlementRecord,
               CityRecord, PlanningStructureRecord, StreetRecord, SteadRecord, HouseRecord, FlatRecord);
        }

        /// <summary>
        /// Writes the chain of selected parts into `Address`, but only after `AfterBind` is set.
        /// </summary>
        private void SetAddressList(params AddressPart[] partRecord)
        {
            if (AfterBind)
            {
                // Builds one part per `AddressLevel`. A later part with the same level replaces
                // the earlier one in its slot, and null parts are skipped. Region, null, city,
                // street gives three parts.
                var _list = new List<AddressPart>();
                foreach (var part in partRecord)
                {
                    if (part == null)
                    {
                        continue;
                    }
                    int i = _list.FindIndex(m => m.AddressLevel == part.AddressLevel);
                    if (i != -1)
                    {
                        if (_list[i] != part)
                            _list[i] = part;
                    }
                    else
                        _list.Add(part);
                }

                // The address is rewritten when some part is new or the chain got shorter, and its
                // details are taken from the deepest part that has them (parts typed by hand have none).
                foreach (var part in _list)
                {
                    // When every part is null the list is empty, this loop never runs, and
                    // `Address` keeps its old parts. The same set of parts in another order also
                    // leaves it unchanged.
                    if (!Address.AddressParts.Contains(part) || _list.Count != Address.AddressParts.Count)
                    {
                        Address.AddressParts = _list.ToList();
                        Address.AddressDetails = Address.AddressParts.LastOrDefault(p => p.AddressDetails != null)?.AddressDetails;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether any part's `ShortTypeName` equals the given one, using a case-sensitive
        /// ordinal comparison. A null or empty name gives false without searching. Every part is
        /// cast to `AddressObject`, so other part types throw here.
        /// </summary>
        private bool MatchObject(string shortTypeName,
            List<AddressPart> list)
        {
            AddressPart record = string.IsNullOrEmpty(shortTypeName) ? null :
                   list.Find(m => string.Equals(((AddressObject)m).ShortTypeName, shortTypeName));
            return record != null;
        }

        /// <summary>
        /// Запуск асинхронного воркера
        /// </summary>
        /// <param name="parameters"></param>
        private void BeginAsyncLoadDataWork(object[] parameters)
        {
            // `parameters` must hold the level at index 0 and an `AddressFilter[]` at index 1, as
            // `AsyncLoadDataDoWork` reads them. No failure handler is passed, so a failed load
            // only lowers the worker counter.
            RunAsyncWorker(parameters, AsyncLoadDataDoWork, AsyncLoadDataComplete, null);
        }

        /// <summary>
        /// Событие распараллеливания процесса загрузки данных с сервиса
        /// </summary>
        private void AsyncLoadDataDoWork(object sender, AsyncOperationEventArgs<object, object[]> eventArgs)
        {
            // Runs as the worker's `DoWork` step and hands the level, the filters and the loaded
            // parts back through `eventArgs.Result`.
            var dataModel = new DataAddressFromService
            {
                Level = (RankAddressObjectMun)eventArgs.Parameter[0],
                Filter = eventArgs.Parameter[1] as AddressFilter[]
            };
            // The level is unboxed directly and throws if index 0 holds anything else. A filter
            // that is not an `AddressFilter[]` becomes null through `as`.
            dataModel.AddressPart = presenter.GetMunicipalAddressPart(dataModel.Level, dataModel.Filter);
            eventArgs.Result = dataModel;
        }

        /// <summary>
        /// Событие окончания процесса асинхронной загрузки данных с сервиса
        /// </summary>
        private void AsyncLoadDataComplete(object sender, AsyncOperationCompletedEventArgs<object> eventArgs)
        {
            var dataModel = (DataAddressFromService)eventArgs.Result;
            // After a failed call the presenter has shown the error and returns no parts: nothing
            // is bound, so the list stays unloaded and the next drop-down asks again.
            if (dataModel?.AddressPart == null)
                return;
            // Binds the loaded parts to the combo for the level that was requested, not to
            // whichever combo has focus when the worker ends.
            SetDataSourceByLevel(dataModel.Level, dataModel.AddressPart);
        }

        /// <summary>
        /// Запуск воркера
        /// </summary>
        /// <param name="parameters">Параметры, передаваемые в воркер</param>
        /// <param name="doWorkHandler">Обработчик выполнения работы</param>
        /// <param name="completeHandler">Обработчик окончания работы</param>
        /// <param name="failedHandler">Обработчик ошибки</param>
        private void RunAsyncWorker(object[] parameters,
            EventHandler<AsyncOperationEventArgs<object, object[]>> doWorkHandler,
            EventHandler<AsyncOperationCompletedEventArgs<object>> completeHandler, EventHandler<AsyncOperationFailedEventArgs> failedHandler)
        {
            // Only the parameters and the work handler are required. The completion and failure
            // handlers may be null, and the wrappers below check them before calling.
            if (parameters == null)
                throw new ArgumentNullException(nameof(parameters));
            if (doWorkHandler == null)
                throw new ArgumentNullException(nameof(doWorkHandler));

            // The caller's handlers are kept in fields, and the worker's events go to the shared
            // wrappers. This way the counter and cursor are handled in one place.
            asyncWorkerCompleteHandler = completeHandler;
            asyncWorkerFailedHandler = failedHandler;
            var asyncWorker = new AsyncWorker<object, object[]>(parameters);
            asyncWorker.DoWork += doWorkHandler;
            asyncWorker.Complete += AsyncWorkerComplete;
            asyncWorker.Failed += AsyncWorkerFailed;
            asyncWorker.Start();
        }

        /// <summary>
        /// Событие окончания процесса асинхронной работы
        /// </summary>
        private void AsyncWorkerComplete(object sender, AsyncOperationCompletedEventArgs<object> eventArgs)
        {
            // Calls the stored completion handler and reports any exception it throws. This keeps
            // a faulty handler from skipping the counter decrement below.
            try
            {
                if (asyncWorkerCompleteHandler != null) asyncWorkerCompleteHandler(sender, eventArgs);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ProcessError(ServiceCollection, ex,
                    "Возникла непредвиденная ситуация.");
            }

            // The counter drops when a worker ends, on completion here and on failure below.
            NumAsyncWorkers--;

            // The wait cursor is cleared only when no worker is left running, so parallel loads
            // keep it until the last one ends.
            if (NumAsyncWorkers < 1)
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Событие, возникающее в случае ошибки при асинхронной работе
        /// </summary>
        private void AsyncWorkerFailed(object sender, AsyncOperationFailedEventArgs eventArgs)
        {
            // Mirrors `AsyncWorkerComplete` for failures. When the failure handler is null, as
            // with data loads, only the counter and the cursor are updated.
            try
            {
                if (asyncWorkerFailedHandler != null) asyncWorkerFailedHandler(sender, eventArgs);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ProcessError(ServiceCollection, ex,
                    "Возникла непредвиденная ситуация.");
            }

            NumAsyncWorkers--;
            if (NumAsyncWorkers < 1)
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Вспомогательные методы

        /// <summary>
        /// Decides recursively whether an object carries no data. Null, whitespace strings and
        /// collections whose elements are all empty count as empty, and an empty collection counts
        /// as empty too. Strings are tested before `IEnumerable` because a string is also a
        /// character sequence.
        /// </summary>
        private bool IsEmpty(Object obj)
        {
            if (obj == null)
                return true;

            if (obj is string)
                return string.IsNullOrWhiteSpace((string)obj);

            var collection = obj as IEnumerable;
            if (collection != null)
                return collection.Cast<object>().All(IsEmpty);

            // For other objects it checks public instance properties not marked `XmlIgnore`. An
            // object with an int of 0 and a string of " " is empty, while an int of 3 makes it
            // non-empty.
            foreach (var p in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(pr => !Attribute.IsDefined(pr, typeof(XmlIgnoreAttribute))))
            {
                try
                {
                    // Read-only properties, ones named "Properties" or "InternalContext", and
                    // `...Specified` flags are skipped and do not count.
                    if (!p.CanWrite || p.Name.Equals("Properties") || p.Name.Equals("InternalContext")  || p.Name.EndsWith("Specified"))
                        continue;

                    if (p.PropertyType.IsValueType)
                    {
                        // Value types count as empty only at their default value, so `false`, 0
                        // and a zero date all pass.
                        if (!Equals(p.GetValue(obj, null), GetDefault(p.PropertyType)))
                            return false;

                        continue;
                    }

                    if (p.PropertyType == typeof(string))
                    {
                        if (!string.IsNullOrWhiteSpace(p.GetValue(obj, null) as string))
                            return false;
                        continue;
                    }

                    var pobj = p.GetValue(obj, null);
                    if (pobj != null)
                        if (!IsEmpty(pobj))
                            return false;
                }
                catch (Exception ex)
                {
                    // A property that throws when read is logged to debug output and treated as
                    // empty, so the check goes on to the next property.
                    Debug.WriteLine(string.Format("IsEmpty, Now={0}, {1}, {2}, {3}",
                        DateTime.Now.TimeOfDay, p.Name, ex.GetType(), ex.Message), "MY_DEBUG");
                }
            }
            return true;
        }

        private object GetDefault(Type t)
        {
            // Closes the generic method held in `getDefaultGenericMethodInfo` over `t` and invokes
            // it on this instance with no arguments. That method must therefore be a parameterless
            // generic instance method.
            return getDefaultGenericMethodInfo.MakeGenericMethod(t).Invoke(this, null);
        }

        /// <summary>
        /// Returns the default of `T`: 0 for numbers, false for bool and null for references. This
        /// lets reflection get a default for a type known only at run time.
        /// </summary>
        public T GetDefaultGeneric<T>() => default(T);

        #endregion
    }
}
