namespace ObteTor.Classifiers.ControlsСSR
{
    partial class AddressElementCombo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.Combo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lСaption = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.Combo)).BeginInit();
            this.SuspendLayout();
            // 
            // Combo
            // 
            this.Combo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            this.Combo.AutoSize = false;
            this.Combo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.Combo.Location = new System.Drawing.Point(187, 1);
            this.Combo.Margin = new System.Windows.Forms.Padding(4);
            this.Combo.Name = "Combo";
            this.Combo.Size = new System.Drawing.Size(575, 24);
            this.Combo.TabIndex = 169;
            this.Combo.SelectionChanged += new System.EventHandler(this.Combo_SelectionChanged);
            this.Combo.TextChanged += new System.EventHandler(this.Combo_TextChanged);
            this.Combo.Paint += new System.Windows.Forms.PaintEventHandler(this.Combo_Paint);
            // 
            // lСaption
            // 
            this.lСaption.AutoSize = true;
            this.lСaption.Font = new System.Drawing.Font("Arial Narrow", 9F);
            this.lСaption.Location = new System.Drawing.Point(4, 4);
            this.lСaption.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
            this.lСaption.MinimumSize = new System.Drawing.Size(0, 21);
            this.lСaption.Name = "lСaption";
            this.lСaption.Size = new System.Drawing.Size(172, 21);
            this.lСaption.TabIndex = 170;
            this.lСaption.Text = "Элемент планировочной структуры";
            // 
            // AddressElementCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Combo);
            this.Controls.Add(this.lСaption);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "AddressElementCombo";
            this.Size = new System.Drawing.Size(767, 25);
            this.Enter += new System.EventHandler(this.AddressElementCombo_Enter);
            this.Resize += new System.EventHandler(this.AddressElementCombo_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.Combo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected Infragistics.Win.UltraWinEditors.UltraComboEditor Combo;
        protected Infragistics.Win.Misc.UltraLabel lСaption;
    }
}
