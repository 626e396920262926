/*
 * One row of the address editor: a caption and a combo listing candidate address parts of this
 * row's Rank, with the chosen one in AdrPart. Typing reloads the list from FIAS when the first
 * four characters change and otherwise filters the parts already loaded; entering the row or
 * opening an empty list also loads them. Picking an entry, or erasing a picked one, stores the new
 * part, drops deeper-ranked parts from the shared Item and asks the parent AddressControlMN to
 * re-initialize every row.
 */
#region

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ObteTor.Classifiers.FIAS;

#endregion

namespace ObteTor.Classifiers.ControlsСSR
{
    /// <summary>
    ///     Комбинированный контрол подбора адресного элемента
    /// </summary>
    public partial class AddressElementCombo : AddressElementControl
    {
        protected bool BlockResizeCombo = false;

        public AddressElementCombo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Обновляет данные из AdrPart
        /// </summary>
        public override void RefreshValue()
        {
            InUpdate = true;
            if (AdrPart == null) Combo.Text = "";
            else Combo.Text = AdrPart.FullNameScipCommas;
            InUpdate = false;
        }

        /// <summary>
        ///     Имя элемента
        /// </summary>
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral",
            typeof (System.Drawing.Design.UITypeEditor))]
        public string CSRCaption
        {
            get { return lСaption.Text; }
            set { lСaption.Text = value; }
        }

        /// <summary>
        ///     Выбранный адресный элемент в результате ввода очередного значения
        /// </summary>
        /// <returns></returns>
        public AddressPart SelectedRecord()
        {
            if (Combo.SelectedItem != null)
            {
                if (Combo.SelectedItem.DataValue is AddressPart)
                    return (AddressPart) Combo.SelectedItem.DataValue;
                return null;
            }
            return null;
        }

        /// <summary>
        /// Инициализация контрола
        /// </summary>
        /// <param name="fiasProcessor">FiasProcessor,<para>null - если NullValue</para></param>
        /// <param name="rank">Ранг адресного объекта</param>
        /// <param name="item">Адрес</param>
        public override void Initialize(IFiasProcessor2 fiasProcessor, RankAddressObjectMun rank, AddressItem item)
        {
            base.Initialize(fiasProcessor, rank, item);
            // If NeedUpdate is set after the base initialization, the old entries are dropped so
            // the next load fills the list for the new item.
            if (NeedUpdate) Combo.Items.Clear();
        }

        #region Location

        private void Combo_SelectionChanged(object sender, EventArgs e)
        {
            if (!InUpdate)
            {
                InUpdate = true;
                AdrPart = SelectedRecord();
                Item.AddressDetails = null;
                // Parts ranked above this row and not above RoomElement depend on the old choice,
                // so they are removed, as are the details.
                Item.AddressParts.RemoveAll(r => r.AddressRankMun > Rank && r.AddressRankMun <= RankAddressObjectMun.RoomElement);
                ((AddressControlMN)Parent).Initialize(null, Item);
                InUpdate = false;
            }
        }

        /// <summary>
        /// Формирует строку поиска в ComboBox'е<para>Только от четырех знаков - иначе пустая строка</para>
        /// всегда в верхнем регистре
        /// </summary>
        /// <returns></returns>
        public override string GetSerchString()
        {
            // Only the first four characters form the key: "Spring" gives "SPRI", "Spr" gives "".
            // Typing past the fourth character therefore filters rather than reloads.
            if (Combo.Text.Length >= 4) return Combo.Text.Substring(0, 4).ToUpper();
            else return "";
        }
        private void Combo_TextChanged(object sender, EventArgs e)
        {
            //отследим удаление текста в редактора - сбросим и адрпарт
            if (Combo.IsInEditMode)
            {
                // The text was edited away from the chosen entry, so the row is cleared as if
                // nothing were selected.
                if (SelectedRecord() == null
                    && AdrPart != null)
                    Combo_SelectionChanged(null, null);

                // Загрузим адреса, соответствующие тому, что ввели
                if (LastSerchString != "*"
                    && (LastSerchString != GetSerchString())
                    && (GetSerchString() != ""))
                {
                    // A changed four-character key forces a reload; LastSerchString equal to "*"
                    // blocks it and lets the filter below run on text of any length, even empty.
                    NeedUpdate = true;
                    LoadAddressParts();
                }
                //Если поле редактирования очищено - очистить и список
                if (Combo.IsInEditMode && (GetSerchString() == "") && (LastSerchString != "*"))
                {
                    // Fewer than four characters empties the list; the caret is saved and restored
                    // around the clear so editing continues where it was.
                    int pos = Combo.SelectionStart;
                    Combo.Items.Clear();
                    Combo.SelectionLength = 0;
                    Combo.SelectionStart = pos;
                }
                else
                //Попробуем фильтровать список адресов который уже есть
                if (Combo.IsInEditMode && (AdrParts != null) && AdrParts.All(r => r.ToString() != Combo.Text))
                {
                    // Skipped when the text already equals a part's ToString(), so a chosen entry
                    // is not filtered again; otherwise each loaded part whose name contains the
                    // text, ignoring case, is listed: "SPRI" keeps "SPRINGFIELD" and "NEW
                    // SPRINGS".
                    int pos = Combo.SelectionStart;
                    if (Combo.Items.Count > 0) Combo.Items.Clear();
                    foreach (AddressPart r in
                        AdrParts.Where(
                            r => r.FullNameScipCommas.ToUpper().IndexOf(Combo.Text.ToUpper()) >= 0 || Combo.Text == ""))
                    {
                        Combo.Items.Add(r, r.FullNameScipCommas);
                    }
                    if (!Combo.DroppedDown && Combo.Text != "") Combo.DroppedDown = true;
                    Combo.SelectionLength = 0;
                    Combo.SelectionStart = pos;
                }
            }
        }

        public override void LoadAddressParts()
        {
            // Загрузим список из FIAS
            if (NeedUpdate)
            {
                InUpdate = true;
                // The list is rebuilt from AdrParts after base.LoadAddressParts; InUpdate keeps
                // the rebuild from reaching Combo_SelectionChanged.
                base.LoadAddressParts();
                if (Combo.Items.Count > 0) Combo.Items.Clear();
                if ((AdrParts != null) && (AdrParts.Any()))
                {
                    Combo.SortStyle = Infragistics.Win.ValueListSortStyle.None; // временно выключим сортировку

                    // Ищем планировочные структуры
                    if (AdrParts != null)
                        foreach (AddressPart r in AdrParts) Combo.Items.Add(r, r.FullNameScipCommas);
                    Combo.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending; // включим сортировку
                }
                InUpdate = false;
            }
        }
        #endregion

        private void AddressElementCombo_Enter(object sender, EventArgs e)
        {
            // A row without a processor never loads; otherwise ranks up to RoomElement load their
            // parts when the row gets focus.
            if (FiasProcessor == null) return;

            // Энтер только для адресов
            if ((int) Rank <= (int) RankAddressObjectMun.RoomElement) LoadAddressParts();
        }

        private void Combo_Paint(object sender, PaintEventArgs e)
        {
            if (FiasProcessor == null) return;
            // Загрузим адреса, соответствующие тому, что ввели
            if (Combo.DroppedDown)
                if (!InUpdate && (LastSerchString != "*") && (Combo.Items.Count == 0))
                {
                    // An opened but empty list forces a reload; with text present,
                    // Combo_TextChanged then narrows it while in edit mode.
                    NeedUpdate = true;
                    LoadAddressParts();
                    if (Combo.Text == "") Combo.DroppedDown = true;
                    else Combo_TextChanged(null, null);
                }
        }
        /// <summary>
        /// Called from the Resize handler rather than overriding Control.OnResize; stretches the
        /// combo and fits the height to the children.
        /// </summary>
        public virtual void OnResize()
        {
            // распялим КомбоНаВесьКонтрол
            if (!BlockResizeCombo)
                    Combo.Width = Width - Combo.Left - 2;
            // опеределим максимальную координату
            int MaxY = 0;
            foreach (var t in Controls)
            {
                var Adc = (Control) t;
                if ((Adc.Visible)
                    && (MaxY < Adc.Top + Adc.Height)) MaxY = Adc.Top + Adc.Height;
            }
            // Combo at top 1 with height 24 and caption at 4 with 21 both end at 25, giving 27;
            // setting Height raises Resize again, and that pass finds it equal.
            if ((Height != MaxY + 2)
                && (MaxY != 0)) Height = MaxY + 2;
        }

        private void AddressElementCombo_Resize(object sender, EventArgs e)
        {
            OnResize();
        }
    }
}
