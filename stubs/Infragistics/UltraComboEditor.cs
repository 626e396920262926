// Stand-in for Infragistics.Win.UltraWinEditors.UltraComboEditor, built over the Windows Forms ComboBox.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// An editable combo whose list is either bound (DataSource, DisplayMember) or filled by code (Items).
    /// Binding never selects an item; SelectionChanged and ValueChanged are raised for changes made by
    /// code too; BeforeDropDown can stop the list from opening.
    /// </summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        private object dataSource;
        private string displayMember;
        private Appearance appearance;
        private AutoCompleteMode autoCompleteMode;
        private object value = "";
        private bool filling;

        public UltraComboEditor()
        {
            Items = new ValueListItemsCollection(keepSelection => ShowItems(keepSelection ? base.SelectedIndex : -1));
        }

        public event EventHandler ValueChanged;
        public event EventHandler SelectionChanged;
        public event CancelEventHandler BeforeDropDown;

        public new ValueListItemsCollection Items { get; }

        /// <summary>The list assigned, returned as it was given; null when nothing is bound.</summary>
        public new object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                Items.Fill(value as IEnumerable, displayMember);
                ShowItems(-1);
            }
        }

        /// <summary>Name of the property of the bound elements that the list shows.</summary>
        public new string DisplayMember
        {
            get => displayMember;
            set
            {
                displayMember = value;
                if (dataSource == null)
                    return;
                Items.Fill(dataSource as IEnumerable, value);
                ShowItems(base.SelectedIndex);
            }
        }

        public new ValueListItem SelectedItem => base.SelectedIndex < 0 ? null : Items.List[base.SelectedIndex];

        /// <summary>The selected item's value, or the text when none is selected.</summary>
        private object Value => SelectedItem != null ? SelectedItem.DataValue : Text;

        /// <summary>The user is working in the editor.</summary>
        public bool IsInEditMode => ContainsFocus;

        public new AutoCompleteMode AutoCompleteMode
        {
            get => autoCompleteMode;
            set
            {
                autoCompleteMode = value;
                base.AutoCompleteMode = value == AutoCompleteMode.SuggestAppend ? System.Windows.Forms.AutoCompleteMode.SuggestAppend
                    : value == AutoCompleteMode.Suggest ? System.Windows.Forms.AutoCompleteMode.Suggest
                    : value == AutoCompleteMode.Append ? System.Windows.Forms.AutoCompleteMode.Append
                    : System.Windows.Forms.AutoCompleteMode.None;
                base.AutoCompleteSource = AutoCompleteSource.ListItems;
            }
        }

        public Appearance Appearance
        {
            get => appearance;
            set
            {
                appearance = value;
                ForeColor = value?.ForeColor ?? Color.Empty;
            }
        }

        public void ResetDataSource() => DataSource = null;

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        /// <summary>Shows the items in the list, keeps the typed text when no item is selected, then reports the changes.</summary>
        private void ShowItems(int selectedIndex, bool refill = true)
        {
            var oldIndex = base.SelectedIndex;
            var text = Text;
            filling = true;
            try
            {
                if (refill)
                {
                    base.Items.Clear();
                    base.Items.AddRange(Items.List.ToArray());
                }
                base.SelectedIndex = selectedIndex;
                if (selectedIndex < 0 && Text != text)
                    base.Text = text;
            }
            finally
            {
                filling = false;
            }
            if (base.SelectedIndex != oldIndex)
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            RaiseValueChanged();
        }

        private void RaiseValueChanged()
        {
            if (Equals(value, Value))
                return;
            value = Value;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (filling)
                return;
            base.OnSelectedIndexChanged(e);
            SelectionChanged?.Invoke(this, e);
            RaiseValueChanged();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (filling)
                return;
            base.OnTextChanged(e);
            if (SelectedItem != null && Text != SelectedItem.DisplayText)
                ShowItems(-1, false); // text typed over an item selects nothing
            else
                RaiseValueChanged();
        }

        /// <summary>Asks BeforeDropDown first; a cancelled drop-down is closed again at once.</summary>
        protected override void OnDropDown(EventArgs e)
        {
            var args = new CancelEventArgs();
            BeforeDropDown?.Invoke(this, args);
            if (args.Cancel)
            {
                BeginInvoke((Action)(() => base.DroppedDown = false));
                return;
            }
            base.OnDropDown(e);
        }
    }
}
