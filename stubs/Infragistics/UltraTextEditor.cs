// Stand-in for Infragistics.Win.UltraWinEditors.UltraTextEditor, built over the Windows Forms TextBox.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>A text box raising ValueChanged on every change of its text, by the user or by code.</summary>
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        public event EventHandler ValueChanged;

        public AlphaBlendMode AlphaBlendMode { get; set; }

        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, e);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
