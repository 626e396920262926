namespace ObteTor.Classifiers.ControlsСSR
{
    partial class AddressControlMN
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.Combo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lcaption = new Infragistics.Win.Misc.UltraLabel();
            this.City = new AddressElementCombo();
            this.Settelment = new AddressElementCombo();
            this.MunDistrict = new AddressElementCombo();
            this.fiasRegion1 = new FiasRegion();
            this.cbadm = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Combo)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbadm);
            this.panel1.Controls.Add(this.Combo);
            this.panel1.Controls.Add(this.lcaption);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(723, 27);
            this.panel1.TabIndex = 1;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // Combo
            // 
            this.Combo.AutoSize = false;
            this.Combo.Location = new System.Drawing.Point(186, 0);
            this.Combo.Name = "Combo";
            this.Combo.Size = new System.Drawing.Size(534, 24);
            this.Combo.TabIndex = 171;
            this.Combo.SelectionChanged += new System.EventHandler(this.Combo_SelectionChanged);
            this.Combo.TextChanged += new System.EventHandler(this.Combo_TextChanged);
            this.Combo.Paint += new System.Windows.Forms.PaintEventHandler(this.Combo_Paint);
            this.Combo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Combo_KeyDown);
            // 
            // lcaption
            // 
            this.lcaption.AutoSize = true;
            this.lcaption.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lcaption.Location = new System.Drawing.Point(5, 2);
            this.lcaption.Margin = new System.Windows.Forms.Padding(3, 5, 3, 1);
            this.lcaption.MinimumSize = new System.Drawing.Size(0, 17);
            this.lcaption.Name = "lcaption";
            this.lcaption.Size = new System.Drawing.Size(109, 17);
            this.lcaption.TabIndex = 172;
            this.lcaption.Text = "Адрес строкой (поиск)";
            // 
            // City
            // 
            this.City.CSRCaption = "Населенный пункт";
            this.City.Dock = System.Windows.Forms.DockStyle.Top;
            this.City.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.City.Location = new System.Drawing.Point(0, 108);
            this.City.Margin = new System.Windows.Forms.Padding(5);
            this.City.Name = "City";
            this.City.Size = new System.Drawing.Size(723, 27);
            this.City.TabIndex = 4;
            // 
            // Settelment
            // 
            this.Settelment.CSRCaption = "Поселение";
            this.Settelment.Dock = System.Windows.Forms.DockStyle.Top;
            this.Settelment.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.Settelment.Location = new System.Drawing.Point(0, 81);
            this.Settelment.Margin = new System.Windows.Forms.Padding(5);
            this.Settelment.Name = "Settelment";
            this.Settelment.Size = new System.Drawing.Size(723, 27);
            this.Settelment.TabIndex = 3;
            // 
            // MunDistrict
            // 
            this.MunDistrict.CSRCaption = "Муниц район / городск округ";
            this.MunDistrict.Dock = System.Windows.Forms.DockStyle.Top;
            this.MunDistrict.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.MunDistrict.Location = new System.Drawing.Point(0, 54);
            this.MunDistrict.Margin = new System.Windows.Forms.Padding(5);
            this.MunDistrict.Name = "MunDistrict";
            this.MunDistrict.Size = new System.Drawing.Size(723, 27);
            this.MunDistrict.TabIndex = 2;
            // 
            // fiasRegion1
            // 
            this.fiasRegion1.CSRCaption = "Субъект РФ";
            this.fiasRegion1.Dock = System.Windows.Forms.DockStyle.Top;
            this.fiasRegion1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.fiasRegion1.Location = new System.Drawing.Point(0, 27);
            this.fiasRegion1.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.fiasRegion1.Name = "fiasRegion1";
            this.fiasRegion1.Size = new System.Drawing.Size(723, 27);
            this.fiasRegion1.TabIndex = 0;
            // 
            // cbadm
            // 
            this.cbadm.AutoSize = true;
            this.cbadm.Checked = true;
            this.cbadm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbadm.Font = new System.Drawing.Font("Arial Narrow", 9F);
            this.cbadm.Location = new System.Drawing.Point(135, 4);
            this.cbadm.Name = "cbadm";
            this.cbadm.Size = new System.Drawing.Size(45, 20);
            this.cbadm.TabIndex = 173;
            this.cbadm.Text = "адм";
            this.cbadm.UseVisualStyleBackColor = true;
            // 
            // AddressControlMN
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(240, 250, 253);
            this.Controls.Add(this.City);
            this.Controls.Add(this.Settelment);
            this.Controls.Add(this.MunDistrict);
            this.Controls.Add(this.fiasRegion1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.Name = "AddressControlMN";
            this.Size = new System.Drawing.Size(723, 133);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Combo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private FiasRegion fiasRegion1;
        private System.Windows.Forms.Panel panel1;
        private AddressElementCombo MunDistrict;
        private AddressElementCombo Settelment;
        private AddressElementCombo City;
        private Infragistics.Win.Misc.UltraLabel lcaption;
        protected internal Infragistics.Win.UltraWinEditors.UltraComboEditor Combo;
        protected System.Windows.Forms.CheckBox cbadm;
    }
}
