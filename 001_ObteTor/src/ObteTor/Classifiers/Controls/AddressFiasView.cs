/*
 * A WinForms user control that shows and edits an address level by level: region, district, city
 * settlement, city, planning structure, street, land plot, house, flat and room. The constructor
 * builds the designer controls, wires their events, fills the fixed building and premise type
 * lists, and builds dictionaries keyed by RankAddressObjectMun. SetDataSource must run before any
 * other public call, because it sets Address and creates the presenter. It normalizes the incoming
 * address, binds it, refreshes the lists and applies the land plot visibility. The getters then
 * read Address or hand the work to the presenter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using CommonComponents.Utils.Async;
using ObteTor.Classifiers.FIAS;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.Misc;
using Infragistics.Win;
using CommonComponents.Shared;

namespace ObteTor.Classifiers.Controls
{
    public partial class AddressFiasView : UserControl
    {
        #region Controls

        /// <summary>
        /// Combo boxes for each address level. InitializeEventHandlers maps eight of them (region
        /// through house) by rank in ComboBoxes, so per-level code can reach a combo without naming
        /// it.
        /// </summary>
        protected UltraComboEditor cbHouse;
        protected UltraComboEditor cbStead;
        protected UltraComboEditor cbRegion;
        protected UltraMaskedEdit txtCitySettlement;
        protected UltraMaskedEdit txtDistrict;
        protected UltraLabel ultraLabel26;
        protected UltraLabel ultraLabel24;
        protected UltraLabel ultraLabel22;
        protected UltraLabel ultraLabel20;
        protected UltraLabel ultraLabel19;
        protected UltraLabel lblDistrictTxt;
        protected UltraLabel ultraLabel16;
        protected UltraComboEditor cbCitySettlement;
        protected UltraComboEditor cbPlanningStructure;
        protected UltraComboEditor cbStreet;
        protected UltraComboEditor cbCity;
        protected UltraComboEditor cbDistrict;
        protected UltraMaskedEdit txtRegion;
        protected UltraLabel ultraLabel3;
        protected UltraLabel lblFlat;
        protected UltraLabel lblTypeFlat;
        protected UltraLabel lblStead;
        protected UltraLabel lblSteadTxt;
        protected UltraLabel ultraLabel14;
        protected UltraMaskedEdit txtPostIndex;
        protected UltraLabel lblLeftFlat;
        protected UltraLabel ultraLabel7;
        protected UltraLabel ultraLabel6;
        protected UltraLabel ultraLabel5;
        protected UltraLabel ultraLabel4;
        protected UltraLabel lbDistrict;
        protected UltraLabel ultraLabel1;
        protected UltraLabel lblLefthouse;
        protected UltraLabel lblcbHouse;
        protected UltraLabel lblLeftRoom;
        protected UltraLabel lblTypeRoom;
        protected UltraLabel lblRoom;
        private CheckBox cbCastomHouse;
        public UltraTextEditor textBox3;
        public UltraTextEditor textBox2;
        public UltraTextEditor textBox1;
        /// <summary>
        /// InitializeEvent fills these at construction. ComboT1 gets thirteen building-type
        /// abbreviations, and ComboT2 and ComboT3 get five each. Every list starts with an empty
        /// entry, so no type can be chosen.
        /// </summary>
        protected UltraComboEditor ComboT3;
        protected UltraComboEditor ComboT2;
        protected UltraComboEditor ComboT1;
        protected UltraLabel ultraLabelT3;
        protected UltraLabel ultraLabelT2;
        protected UltraLabel ultraLabelT1;
        protected UltraLabel ultraLabelB3;
        protected UltraLabel ultraLabelB2;
        protected UltraLabel ultraLabelB1;
        /// <summary>
        /// InitializeEvent gives cbTypeFlat thirteen premise types and cbTypeRoom three, each
        /// headed by an empty entry.
        /// </summary>
        protected UltraComboEditor cbTypeFlat;
        protected UltraComboEditor cbTypeRoom;
        public UltraTextEditor txtFlat;
        public UltraTextEditor txtRoom;
        /// <summary>
        /// Shows the district kind legend on lbDistrict, txtDistrict and cbDistrict. It is attached
        /// in InitializeEvent.
        /// </summary>
        private ToolTip toolTipDistrict;
        protected UltraLabel ultraLabel9;

        /// <summary>
        /// Container for the components created by InitializeComponent.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region PRIVATES PROPERTY

        /// <summary>
        /// Set to true only in SetDataSource, after Bind, when the caller passed a null address. No
        /// shown code sets it back to false, so it stays true across later calls.
        /// </summary>
        private bool AfterBind { get; set; }

        /// <summary>
        /// Исходный адрес по ФИАС
        /// </summary>
        private AddressItem Address { get; set; }


        /// <summary>
        /// The per-level records start as null in the constructor. The lists below hold the
        /// candidates for each level.
        /// </summary>
        private AddressPart RegionRecord { get; set; }

        /// <summary>
        /// Объекты аналитики ФИАС
        /// </summary>
        private List<AddressRegionObject> RegionRecords { get; set; }


        private AddressPart DistrictRecord { get; set; }

        /// <summary>
        /// Объекты аналитики ФИАС
        /// </summary>
        private List<AddressObject> DistrictRecords { get; set; }

        private AddressPart CitySettlementRecord { get; set; }

        /// <summary>
        /// Объекты аналитики ФИАС
        /// </summary>
        private List<AddressObject> CitySettlementRecords { get; set; }

        private AddressPart CityRecord { get; set; }

        /// <summary>
        /// Объекты аналитики ФИАС
        /// </summary>
        private List<AddressObject> CityRecords { get; set; }

        private AddressPart PlanningStructureRecord { get; set; }

        /// <summary>
        /// Объекты аналитики ФИАС
        /// </summary>
        private List<AddressObject> PlanningStructureRecords { get; set; }

        private AddressPart StreetRecord { get; set; }

        /// <summary>
        /// Объекты аналитики ФИАС
        /// </summary>
        private List<AddressObject> StreetRecords { get; set; }

        /// <summary>
        /// Объект аналитики ФИАС
        /// </summary>
        private AddressPart SteadRecord { get; set; }

        /// <summary>
        /// Объект аналитики ФИАС
        /// </summary>
        private List<SteadObject> SteadRecords { get; set; }

        /// <summary>
        /// Объекты аналитики ФИАС
        /// </summary>
        private AddressPart HouseRecord { get; set; }

        /// <summary>
        /// Объекты аналитики ФИАС
        /// </summary>
        private List<HouseObject> HouseRecords { get; set; }

        private AddressPart FlatRecord { get; set; }

        /// <summary>
        /// Объект аналитики ФИАС
        /// </summary>
        private AddressPart RoomRecord { get; set; }

        /// <summary>
        /// Copied from the settings on every SetDataSource call; its setter is private.
        /// </summary>
        public EntityTypeEnum EntityType { get; private set; }

        /// <summary>
        /// Проверка на НЕВАЛИДНОСТЬ Признак актуальности
        /// </summary>
        public bool InvalidVID { get; set; }
        

        /// <summary>
        /// Проверка на НЕВАЛИДНОСТЬ Период актуальности
        /// </summary>
        public bool InvalidPeriod { get; set; }
        

        /// <summary>
        /// Не обновлять по новой список, если открыли за адресом
        /// </summary>
        public bool OpenFast { get; set; }
        
        /// <summary>
        /// Resolved by name in the constructor. GetType() returns the runtime type, so a public
        /// GetDefaultGeneric on a derived class is found. The value is null if there is no such
        /// public method, and AmbiguousMatchException is thrown if the name is overloaded.
        /// </summary>
        private readonly MethodInfo getDefaultGenericMethodInfo;      
        #endregion


        /// <summary>
        /// Счетчик запущенных асинхронных воркеров
        /// </summary>
        private int NumAsyncWorkers = 0;
        
        /// <summary>
        /// Максимальное число одновременных асинхронных воркеров
        /// </summary>
        private int MaxNumAsyncWorkers = 1;

        #region Flag RebindBoolean

        /// <summary>
        /// One flag per level, from region down to room, ten in all. Each starts as false.
        /// </summary>
        bool NeedRebindRegion = false;
        bool NeedRebindMunicipalDistrict = false;
        bool NeedRebindCitySettlement = false;
        bool NeedRebindCity = false;
        bool NeedRebindPlanningStructure = false;
        bool NeedRebindStreet = false;
        bool NeedRebindLandPlot = false;
        bool NeedRebindHouse = false;
        bool NeedRebindFlat = false;
        bool NeedRebindRoom = false;

        #endregion

        #region пришёл с формы

        /// <summary>
        /// Assigned in SetDataSource and passed to every new presenter.
        /// </summary>
        protected CommonComponents.Shared.IReadOnlyServiceCollection ServiceCollection;
     
        /// <summary>
        /// Enterance and Floor are keys mapped to null. A lookup by those ranks returns null
        /// instead of throwing, so callers must check for null before using the combo.
        /// </summary>
        protected Dictionary<RankAddressObjectMun, UltraComboEditor> ComboBoxes;
        /// <summary>
        /// Seven ranks are mapped to null here. Region is not a key, so indexing by Region throws
        /// KeyNotFoundException, while ContainsKey or TryGetValue are safe.
        /// </summary>
        protected Dictionary<RankAddressObjectMun, string> NamePrefixs;
        /// <summary>
        /// The validating handler for each of the eight combo-backed ranks, filled in
        /// InitializeEventHandlers.
        /// </summary>
        Dictionary<RankAddressObjectMun, CancelEventHandler> eventHandlers;

        /// <summary>
        /// Асинхронный вызов завершился успешно. Подгружаем значения.
        /// </summary>
        private EventHandler<AsyncOperationCompletedEventArgs<object>> asyncWorkerCompleteHandler;

        /// <summary>
        /// При выполнении асинхронном вызове возникла ошибка
        /// </summary>
        private EventHandler<AsyncOperationFailedEventArgs> asyncWorkerFailedHandler;

        /// <summary>
        /// Не обновлять по новой список, если открыли за адресом
        /// </summary>
        protected bool InUpdate = false;

        #endregion

        /// <summary>
        /// Copied from AddressFiasSettings on every SetDataSource call.
        /// </summary>
        public bool _CheckVID = false;
        public bool _CheckPeriod = false;

        /// <summary>
        /// Sets up the control only; no address or presenter exists until SetDataSource is called.
        /// </summary>
        public AddressFiasView()
        {
            // Looked up once here and stored in the readonly field, rather than on each use.
            getDefaultGenericMethodInfo = GetType().GetMethod("GetDefaultGeneric");
            FlatRecord = null;
            RegionRecord = DistrictRecord = CitySettlementRecord = CityRecord = PlanningStructureRecord = StreetRecord = SteadRecord = HouseRecord = null;
            // InitializeComponent must run first. InitializeEvent subscribes to the designer
            // controls, and InitializeEventHandlers stores references to them, so running either
            // one earlier would hit null fields.
            InitializeComponent();
            InitializeEvent();
            InitializeEventHandlers();

            OpenFast = false;
        }

        /// <summary>
        /// Null until SetDataSource. GetSOUNDictRecord, GetOKTMODictRecord and GetOKATODictRecord
        /// throw NullReferenceException if called before then.
        /// </summary>
        AddressFiasPresenter presenter;

        public bool _ShowLandPlot;

        public string strAddressMun { get; private set; }
        public string strAddressKLADR { get; private set; }

        /// <summary>
        /// Установка адрес для отображения
        /// </summary>
        public void SetDataSource(AddressItem addressItem, CommonComponents.Shared.IReadOnlyServiceCollection service, AddressFiasSettings addressFiasSettings)
        {
            EntityType = addressFiasSettings.entityType;
            _CheckVID = addressFiasSettings.CheckVID;
            _CheckPeriod = addressFiasSettings.CheckPeriod;
            _ShowLandPlot = addressFiasSettings.ShowLandPlot;
            ServiceCollection = service;

            // A null item becomes a new address whose only part is at the Russia level. A non-null
            // item is kept by reference, so the fixes below change the caller's object in place.
            Address = addressItem ?? new AddressItem() { AddressParts = new List<AddressPart>() { new AddressObject() { AddressLevel = AddressLevel.Russia } } };
            // The same single Russia-level part is supplied when the item exists but has no parts
            // list.
            if (Address.AddressParts == null)
                Address.AddressParts = new List<AddressPart>() { new AddressObject() { AddressLevel = AddressLevel.Russia } };
            // The view type is always forced to Address, whatever value the caller set.
            if (Address.AddressViewType != Classifiers.FIAS.AddressViewType.Address)
            {
                Address.AddressViewType = Classifiers.FIAS.AddressViewType.Address;
            }

            // A new presenter is created on each call and replaces the previous one.
            presenter = new AddressFiasPresenter(ServiceCollection);

            // The test uses the parameter, not Address. For example, passing null gives
            // Bind(Address, true) and sets AfterBind to true, while passing any item gives
            // Bind(Address, false) even if its parts list was just created.
            if (addressItem == null)
            {
                Bind(Address, true);
                AfterBind = true;
            }
            else
            {
                Bind(Address, false);
            }
            AddressRefreshList();
            // Applied after binding and refreshing, so the three land plot controls follow the
            // ShowLandPlot setting.
            cbStead.Visible = _ShowLandPlot;
            lblStead.Visible = _ShowLandPlot;
            lblSteadTxt.Visible = _ShowLandPlot;
            OnResize();
        }

        /// <summary>
        /// Convenience overload. ShowLandPlot is not set here, so it keeps whatever value
        /// AddressFiasSettings gives it on construction.
        /// </summary>
        public void SetDataSource(AddressItem addressItem, CommonComponents.Shared.IReadOnlyServiceCollection service, EntityTypeEnum entityType, bool CheckVID = false, bool CheckPeriod = false)
        {
            AddressFiasSettings addressFiasSettings = new AddressFiasSettings();
            addressFiasSettings.entityType = entityType;
            addressFiasSettings.CheckVID = CheckVID;
            addressFiasSettings.CheckPeriod = CheckPeriod;
            SetDataSource(addressItem, service, addressFiasSettings);
        }

        /// <summary>
        /// Получить адрес
        /// </summary>
        /// <returns>Выбранная аналитика ФИАС</returns>
        public AddressItem GetAddressItem()
        {
            // Returns the instance held in Address. When SetDataSource received an item, this is
            // that same object, after the parts and view type were normalized.
            return Address;
        }


        /// <summary>
        /// Получить адрес как муниципальный
        /// </summary>
        public string GetMunAddress()
        {
            // Returns an empty string when AddressDetails is null, without calling the presenter.
            // Address itself must already be set by SetDataSource.
            if (Address.AddressDetails != null)
                return presenter.getMunAddress(Address);
            else
                return "";
        }

        /// <summary>
        /// Получить адрес как административный
        /// </summary>
        public string GetAdmAddress()
        {
            // Same guard as GetMunAddress, but formats the administrative form of the address.
            if (Address.AddressDetails != null)
                return presenter.getAdmAddress(Address);
            else
                return "";
        }


        /// <summary>
        /// получить значение из справочника СОУН по его коду
        /// </summary>
        public SounValue GetSOUNDictRecord(string code)
        {
            // Pure delegation to the presenter; the result for an unknown code depends on the
            // presenter.
            return presenter.getSOUNDictRecord(code);
        }

        /// <summary>
        /// получить значение из справочника ОКТМО по его коду
        /// </summary>
        public DictionaryValue GetOKTMODictRecord(string code)
        {
            return presenter.getOKTMODictRecord(code);
        }

        /// <summary>
        /// получить значение из справочника ОКАТО по его коду
        /// </summary>
        public DictionaryValue GetOKATODictRecord(string code)
        {
            return presenter.getOKATODictRecord(code);
        }

        private void InitializeEvent()
        {
            // Each of the eight level combos gets ComboBoxTextChanged on both TextChanged and
            // SelectionChanged. A single selection that also changes the text can therefore run
            // the handler twice.
            cbRegion.TextChanged += ComboBoxTextChanged;
            cbRegion.SelectionChanged += ComboBoxTextChanged;
            cbDistrict.TextChanged += ComboBoxTextChanged;
            cbDistrict.SelectionChanged += ComboBoxTextChanged;
            cbCitySettlement.TextChanged += ComboBoxTextChanged;
            cbCitySettlement.SelectionChanged += ComboBoxTextChanged;
            cbCity.TextChanged += ComboBoxTextChanged;
            cbCity.SelectionChanged += ComboBoxTextChanged;
            cbPlanningStructure.TextChanged += ComboBoxTextChanged;
            cbPlanningStructure.SelectionChanged += ComboBoxTextChanged;
            cbStreet.TextChanged += ComboBoxTextChanged;
            cbStreet.SelectionChanged += ComboBoxTextChanged;
            cbStead.TextChanged += ComboBoxTextChanged;
            cbStead.SelectionChanged += ComboBoxTextChanged;
            cbHouse.TextChanged += ComboBoxTextChanged;
            cbHouse.SelectionChanged += ComboBoxTextChanged;

            txtRegion.TextChanged += TxtRegionTextChanged;
            // cbRegion's SelectionChanged now has two subscribers. They run in subscription order,
            // so ComboBoxTextChanged runs before CbRegionSelectionChanged.
            cbRegion.SelectionChanged += CbRegionSelectionChanged;

            // District and city settlement selection handlers also run after ComboBoxTextChanged,
            // for the same reason.
            cbDistrict.SelectionChanged += cbDistrictSelectionChanged;
            cbCitySettlement.SelectionChanged += cbCitySettlementSelectionChanged;

            // Only ComboT1 is checked. ComboT2 and ComboT3 are filled only when ComboT1 is empty,
            // which keeps entries from being added twice when the lists already exist.
            if (ComboT1.Items.Count == 0)
            {
                ComboT1.Items.Add("");
                ComboT1.Items.Add("д.");
                ComboT1.Items.Add("двлд.");
                ComboT1.Items.Add("влд.");
                ComboT1.Items.Add("г - ж");
                ComboT1.Items.Add("шахта");
                ComboT1.Items.Add("стр.");
                ComboT1.Items.Add("соор.");
                ComboT1.Items.Add("литер");
                ComboT1.Items.Add("к.");
                ComboT1.Items.Add("подв.");
                ComboT1.Items.Add("кот.");
                ComboT1.Items.Add("п - б");

                ComboT2.Items.Add("");
                ComboT2.Items.Add("к.");
                ComboT2.Items.Add("стр.");
                ComboT2.Items.Add("соор.");
                ComboT2.Items.Add("литер");

                ComboT3.Items.Add("");
                ComboT3.Items.Add("к.");
                ComboT3.Items.Add("стр.");
                ComboT3.Items.Add("соор.");
                ComboT3.Items.Add("литер");
            }

            // Same guard: cbTypeRoom is filled only when cbTypeFlat is empty.
            if (cbTypeFlat.Items.Count == 0)
            {
                cbTypeFlat.Items.Add("");
                cbTypeFlat.Items.Add("помещение");
                cbTypeFlat.Items.Add("кв");
                cbTypeFlat.Items.Add("офис");
                cbTypeFlat.Items.Add("комната");
                cbTypeFlat.Items.Add("раб.уч.");
                cbTypeFlat.Items.Add("скл.");
                cbTypeFlat.Items.Add("торг.зал");
                cbTypeFlat.Items.Add("цех");
                cbTypeFlat.Items.Add("пав");
                cbTypeFlat.Items.Add("подв.");
                cbTypeFlat.Items.Add("кот.");
                cbTypeFlat.Items.Add("п - б");

                cbTypeRoom.Items.Add("");
                cbTypeRoom.Items.Add("помещ.");
                cbTypeRoom.Items.Add("ком.");
            }

            string TooltipText = "";
            TooltipText = "Муниципальный район -1 / городской округ - 2 /\r\n" +
                          "внутригородская территория города федерального значения - 3 /\r\n" +
                          "муниципальный округ - 4";

            // The tooltip is turned off while the three controls are registered, then turned back
            // on, so it is enabled once the setup finishes.
            toolTipDistrict.Active = false;
            toolTipDistrict.SetToolTip(lbDistrict, TooltipText);
            toolTipDistrict.SetToolTip(txtDistrict, TooltipText);
            toolTipDistrict.SetToolTip(cbDistrict, TooltipText);
            toolTipDistrict.Active = true;
            
        }


        void InitializeEventHandlers()
        {
            // Indexer assignment replaces an existing entry instead of throwing, so running this
            // again rebuilds the maps without duplicate-key errors.
            eventHandlers = new Dictionary<RankAddressObjectMun, CancelEventHandler>();
            eventHandlers[RankAddressObjectMun.Region] = RegionValidating;
            eventHandlers[RankAddressObjectMun.District] = DistrictValidating;
            eventHandlers[RankAddressObjectMun.CitySettlement] = CitySettlementValidating;
            eventHandlers[RankAddressObjectMun.City] = CityValidating;
            eventHandlers[RankAddressObjectMun.PlanningStructure] = PlanningStructureValidating;
            eventHandlers[RankAddressObjectMun.Street] = StreetValidating;
            eventHandlers[RankAddressObjectMun.Stead] = SteadObjectValidating;
            eventHandlers[RankAddressObjectMun.House] = HouseObjectValidating;

            ComboBoxes = new Dictionary<RankAddressObjectMun, UltraComboEditor>();
            ComboBoxes[RankAddressObjectMun.Region] = cbRegion;
            ComboBoxes[RankAddressObjectMun.District] = cbDistrict;
            ComboBoxes[RankAddressObjectMun.CitySettlement] = cbCitySettlement;
            ComboBoxes[RankAddressObjectMun.City] = cbCity;
            ComboBoxes[RankAddressObjectMun.PlanningStructure] = cbPlanningStructure;
            ComboBoxes[RankAddressObjectMun.Street] = cbStreet;
            ComboBoxes[RankAddressObjectMun.Stead] = cbStead;
            ComboBoxes[RankAddressObjectMun.House] = cbHouse;
            ComboBoxes[RankAddressObjectMun.Enterance] = null;
            ComboBoxes[RankAddressObjectMun.Floor] = null;

            NamePrefixs = new Dictionary<RankAddressObjectMun, string>();
            NamePrefixs[RankAddressObjectMun.District] = null;
            NamePrefixs[RankAddressObjectMun.CitySettlement] = null;
            NamePrefixs[RankAddressObjectMun.City] = null;
            NamePrefixs[RankAddressObjectMun.PlanningStructure] = null;
            NamePrefixs[RankAddressObjectMun.Street] = null;
            NamePrefixs[RankAddressObjectMun.Stead] = null;
            NamePrefixs[RankAddressObjectMun.House] = null;
        }
    }
}
