// Stand-in for Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit, built over the Windows Forms MaskedTextBox.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum EditAsType
    {
        String,
        Integer
    }

    /// <summary>A masked box whose Text is the entered characters only, without prompt or literal characters.</summary>
    public class UltraMaskedEdit : MaskedTextBox
    {
        private string inputMask;
        private Appearance appearance;

        public UltraMaskedEdit()
        {
            TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
        }

        /// <summary>Mask in the editor's syntax: 'n' a digit, 'C' any character, both optional.</summary>
        public string InputMask
        {
            get => inputMask;
            set
            {
                inputMask = value;
                Mask = value?.Replace('n', '9');
            }
        }

        public EditAsType EditAs { get; set; }

        /// <summary>
        /// The entered characters, without the prompt that the base box still shows while it raises
        /// TextChanged; null clears the box.
        /// </summary>
        public override string Text
        {
            get => base.Text.Replace(PromptChar.ToString(), "");
            set => base.Text = value ?? "";
        }

        /// <summary>A character typed into the empty part of the box goes right after those entered.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            var end = MaskedTextProvider == null ? SelectionStart : MaskedTextProvider.LastAssignedPosition + 1;
            if (SelectionLength == 0 && SelectionStart > end)
                SelectionStart = end;
            base.OnKeyPress(e);
        }

        public Appearance Appearance
        {
            get => appearance;
            set
            {
                appearance = value;
                ForeColor = value?.ForeColor ?? Color.Empty;
                TextAlign = value?.TextHAlignAsString == "Center" ? HorizontalAlignment.Center
                    : value?.TextHAlignAsString == "Right" ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            }
        }
    }
}
