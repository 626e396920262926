/*
 * Edits one municipal address through a free-text search box above four rows, a FiasRegion and
 * three AddressElementCombo, that each show one rank of the shared Item. Pressing Enter, or
 * painting while the list is open, runs LoadAddressItems once the typed text reaches seven
 * characters and differs from LastSerchString; results come from FiasProcessor, ranked by
 * Levenshtein distance to the query. Choosing a result fetches the full AddressItem and feeds it
 * back through Initialize, which re-initializes every row and rewrites the search text. InUpdate
 * is raised around changes made in code so the handlers and ValueChanged stay quiet until the
 * change is complete.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTor.Classifiers.FIAS;

#endregion

namespace ObteTor.Classifiers.ControlsСSR
{
    public partial class AddressControlMN : UserControl
    {
        /// <summary>
        /// The address being edited; the same instance is handed to every row in Initialize, so a
        /// row's change to its parts is seen by all of them.
        /// </summary>
        public AddressItem Item;
        protected IFiasProcessor2 FiasProcessor;
        /// <summary>
        /// While true, OnValueChanged and Combo_SelectionChanged do nothing, so changes made in
        /// code do not feed back into the handlers.
        /// </summary>
        protected bool InUpdate = false;
        protected List<Address> AdrItems = new List<Address>();
        /// <summary>
        /// Uppercased text of the last search or applied value; a new search runs only when
        /// GetSerchString differs from it.
        /// </summary>
        protected string LastSerchString = string.Empty;

        public AddressControlMN()
        {
            InitializeComponent();
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// Выбрасывает наружу событие ValueChanged
        /// </summary>
        /// <param name="e"></param>
        public virtual void OnValueChanged(EventArgs e)
        {
            if (InUpdate) return;
            if (ValueChanged != null) ValueChanged(this, e);
        }

        /// <summary>
        /// Обновляет данные из Item
        /// </summary>
        public virtual void RefreshValue()
        {
            InUpdate = true;
            try
            {
                // The text is not overwritten while the user is editing, so typing survives a
                // reinitialization; storing it below keeps the same text from searching again.
                if (!Combo.IsInEditMode) Combo.Text = Item.MakeMunAddress(true, true);
                LastSerchString = Combo.Text.ToUpper();
            }
            finally
            {
                InUpdate = false;
            }
        }

        /// <summary>
        /// Инициализация контрола
        /// </summary>
        /// <param name="fiasProcessor">FiasProcessor,<para>null - если NullValue</para></param>
        /// <param name="item">Адрес</param>
        public virtual void Initialize(IFiasProcessor2 fiasProcessor, AddressItem item)
        {
            Item = item;
            // A null processor keeps the one from an earlier call; this is the path taken when a
            // selection is applied, and it raises ValueChanged unless InUpdate is set.
            if (fiasProcessor != null) FiasProcessor = fiasProcessor;
            else OnValueChanged(null);

            fiasRegion1.Initialize(FiasProcessor, RankAddressObjectMun.Mo, item);
            MunDistrict.Initialize(FiasProcessor, RankAddressObjectMun.MunDistrict, item);
            Settelment.Initialize(FiasProcessor, RankAddressObjectMun.Settelment, item);
            City.Initialize(FiasProcessor, RankAddressObjectMun.City, item);

            RefreshValue();
        }

        #region OnResize
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (DesignMode) return;
            // Height becomes the bottom of the lowest visible child: panel1 and four rows of 27
            // pixels stacked from 0 give 135. With no visible child, MaxY stays 0 and the height
            // is left alone.
            int MaxY = 0;
            foreach (Control Adc in Controls)
            {
                if ((Adc.Visible)
                    && (MaxY < Adc.Top + Adc.Height)) MaxY = Adc.Top + Adc.Height;
            }
            if ((Height != MaxY)
                && (MaxY != 0)) Height = MaxY;
        }

        /// <summary>
        /// Подогнать размер контрола по размеру дочерних контролов
        /// </summary>
        public void ChildResize()
        {
            OnResize(null);
        }
        #endregion
        #region Editor
        #region Toolbar
        private void panel1_Resize(object sender, EventArgs e)
        {
            // Stretches the search box to the right edge less 2 pixels: width 723 with Left 186
            // gives 535.
            Combo.Width = Width - Combo.Left - 2;
        }
        #endregion

        #region Combo
        #region Поиск
        //
        // Специфика заполнения адреса
        //
        /// <summary>
        /// Формирует строку поиска в ComboBox'е<para>Только от 7 знаков - иначе пустая строка</para>
        /// всегда в верхнем регистре
        /// </summary>
        /// <returns></returns>
        public string GetSerchString()
        {
            if (Combo.Text.Length >= 7) return Combo.Text.ToUpper();
            else return "";
        }
        #region LevenshteinDistance
        /// <summary>
        /// Dynamic-programming edit distance: m[i, j] is the fewest single-character insertions,
        /// deletions or substitutions turning the first i characters of string1 into the first j of
        /// string2. Comparison is case-sensitive, so callers uppercase both sides. "KITTEN" to
        /// "SITTING" gives 3; an empty string gives the other's length; null throws.
        /// </summary>
        public static Int32 LevenshteinDistance(String string1, String string2)
        {
            if (string1 == null) throw new ArgumentNullException("string1");
            if (string2 == null) throw new ArgumentNullException("string2");
            Int32 diff;
            var m = new Int32[string1.Length + 1, string2.Length + 1];
            for (Int32 i = 0; i <= string1.Length; m[i, 0] = i++) ;
            for (Int32 j = 0; j <= string2.Length; m[0, j] = j++) ;
            for (Int32 i = 1; i <= string1.Length; i++)
            {
                for (Int32 j = 1; j <= string2.Length; j++)
                {
                    diff = string1[i - 1] == string2[j - 1] ? 0 : 1;
                    m[i, j] = Math.Min(Math.Min(m[i - 1, j] + 1,
                        m[i, j - 1] + 1),
                        m[i - 1, j - 1] + diff);
                }
            }
            return m[string1.Length, string2.Length];
        }
        #endregion
        #endregion
        public void LoadAddressItems()
        {
            InUpdate = true;
            Cursor = Cursors.WaitCursor;
            try
            {
                LastSerchString = GetSerchString();
                AdrItems.Clear();
                Combo.Items.Clear();
                if (LastSerchString != null)
                {
                    // The checkbox picks the address view searched: FiasString when checked,
                    // CsrString otherwise.
                    IEnumerable<Address> Ai =
                        FiasProcessor.SearchAddress(LastSerchString,
                            cbadm.Checked ? AddressViewType.FiasString : AddressViewType.CsrString);
                    // Вычислим расстояние Левиштейна
                    foreach (Address r in Ai)
                    {
                        r.LevDist = LevenshteinDistance(LastSerchString, r.FullName.ToUpper());
                    }
                    // сортируем
                    foreach (var Adri in from rr in Ai orderby rr.LevDist select rr)
                    {
                        AdrItems.Add(Adri);     
                    }
                }
            }
            catch
            {
                // A failed search leaves the control usable.
                InUpdate = false;
                throw;
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
            // The typed text is saved before the list is rebuilt and put back afterwards, so it
            // stays in the box.
            string GT = Combo.Text;
            Combo.Items.Clear();
            // Sorting is switched off so the list keeps the Levenshtein order.
            Combo.SortStyle = Infragistics.Win.ValueListSortStyle.None;
            foreach (Address Adr in AdrItems) Combo.Items.Add(Adr);
            Combo.Text = GT;
            InUpdate = false;
        }

        private void Combo_TextChanged(object sender, EventArgs e)
        {
        }

        public AddressItem SelectedRecord()
        {
            // Null unless the selected entry holds an Address; otherwise the full item is fetched
            // by its IdObject in the CsrString view.
            if (Combo.SelectedItem != null)
            {
                if (Combo.SelectedItem.DataValue is Address)
                    return FiasProcessor.GetAddresItemById(((Address) Combo.SelectedItem.DataValue).IdObject,
                        AddressViewType.CsrString, true);
                return null;
            }
            return null;
        }

        private void Combo_SelectionChanged(object sender, EventArgs e)
        {
            if (!InUpdate)
            {
                InUpdate = true;
                AddressItem AI = SelectedRecord();
                // Nothing chosen while text is typed: the current item stays as it is.
                if ((AI == null) && (Combo.Text != ""))
                {
                    InUpdate = false;
                    return;
                }
                // An emptied box clears the current item's parts and details, so applying it
                // resets every row.
                if ((AI == null)
                    && (Combo.Text == ""))
                {
                    AI = Item;
                    Item.AddressParts.Clear();
                    Item.AddressDetails = null;
                }
                // Recording the chosen entry's text keeps the next Enter or paint from searching
                // for it again.
                LastSerchString = Combo.SelectedItem != null
                    ? Combo.SelectedItem.DisplayText.ToUpper()
                    : Combo.Text.ToUpper();
                // With InUpdate still set, the ValueChanged from the null-processor path of
                // Initialize is held back; it is raised once, below.
                Initialize(null, AI);
                InUpdate = false;
                OnValueChanged(null);
            }
        }

        private void Combo_Paint(object sender, PaintEventArgs e)
        {
            // Paint serves as a hook: while the list is dropped down and the query has changed,
            // results are loaded and the list kept open.
            if (InUpdate) return;
            if (FiasProcessor == null) return;

            // Загрузим адреса, соответствующие тому, что ввели
            if ((Combo.DroppedDown)
                && (!InUpdate)
                && (GetSerchString() != "")
                && (GetSerchString() != LastSerchString))
            {
                LoadAddressItems();
                Combo.DroppedDown = true;
            }
        }

        private void Combo_KeyDown(object sender, KeyEventArgs e)
        {
            // Загрузим адреса, соответствующие тому, что ввели
            if ((e.KeyCode == Keys.Return)
                && (GetSerchString() != "")
                && (GetSerchString() != LastSerchString))
            {
                LoadAddressItems();
                Combo.DroppedDown = true;
                // A single match is selected directly, which lets Combo_SelectionChanged apply it.
                if (Combo.Items.Count == 1)
                {
                    Combo.SelectedIndex = 0;
                }
            }
        }
        #endregion
        #endregion
    }
}
