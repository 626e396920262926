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
        private object value = "";
        private int index = -1;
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

        /// <summary>Opens or closes the list; the typed text, caret and selection stay as they are.</summary>
        public new bool DroppedDown
        {
            get => base.DroppedDown;
            set => KeepTypedText(() => base.DroppedDown = value);
        }

        /// <summary>The user is working in the editor.</summary>
        public bool IsInEditMode => ContainsFocus;

        /// <summary>Kept only: the view filters the list itself while the user types, so the base box completes nothing.</summary>
        public new AutoCompleteMode AutoCompleteMode { get; set; }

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
            RaiseChanges();
        }

        /// <summary>
        /// Runs a step in which the base ComboBox chooses the first item that starts with the typed text
        /// (opening or closing the list, an arrow key, leaving the box). The editor keeps the typed text
        /// instead: the step runs on an empty text, and the text and caret come back unless it chose an item.
        /// </summary>
        private void KeepTypedText(Action step)
        {
            var text = Text;
            var start = SelectionStart;
            if (base.SelectedIndex >= 0 || text == "")
            {
                step();
                return;
            }
            filling = true;
            base.Text = "";
            base.SelectedIndex = -1; // an empty item would match the empty text
            filling = false;
            step();
            if (base.SelectedIndex >= 0)
                return;
            filling = true;
            base.Text = text;
            filling = false;
            SelectionStart = start;
            RaiseChanges();
        }

        /// <summary>Reports a selection or value that differs from the last one reported.</summary>
        private void RaiseChanges()
        {
            if (base.SelectedIndex != index)
            {
                index = base.SelectedIndex;
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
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
            RaiseChanges();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (filling)
                return;
            base.OnTextChanged(e);
            var typed = Text == "" ? -1 : Items.List.FindIndex(item => item.DisplayText == Text);
            if (SelectedItem != null && Text != SelectedItem.DisplayText)
                ShowItems(-1, false); // text typed over an item selects nothing
            else if (SelectedItem == null && typed >= 0)
            {
                var caret = SelectionStart;
                ShowItems(typed, false); // an item's text typed in full selects it
                SelectionStart = caret;
            }
            else
                RaiseChanges();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                KeepTypedText(() => base.OnKeyDown(e));
            else
                base.OnKeyDown(e);
        }

        /// <summary>Enter and Escape only close the list: the text box under the combo would drop the selection for them.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.KeyChar == '\r' || e.KeyChar == (char)Keys.Escape)
                e.Handled = true;
        }

        protected override void OnMouseDown(MouseEventArgs e) => KeepTypedText(() => base.OnMouseDown(e));

        protected override void OnLostFocus(EventArgs e) => KeepTypedText(() => base.OnLostFocus(e));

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
