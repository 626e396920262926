using System;
using System.ComponentModel;

namespace ObteTor.Classifiers.ControlsСSR
{
    partial class AddressHouseControl
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected Infragistics.Win.Misc.UltraLabel ultraLabel2;
        protected Infragistics.Win.UltraWinEditors.UltraComboEditor ComboT1;
        protected Infragistics.Win.Misc.UltraLabel ultraLabel3;
        protected Infragistics.Win.Misc.UltraLabel ultraLabel4;
        protected Infragistics.Win.Misc.UltraLabel ultraLabel5;
        protected Infragistics.Win.UltraWinEditors.UltraComboEditor ComboT2;
        protected Infragistics.Win.Misc.UltraLabel ultraLabel6;
        protected Infragistics.Win.Misc.UltraLabel ultraLabel7;
        protected Infragistics.Win.UltraWinEditors.UltraComboEditor ComboT3;
        public Infragistics.Win.UltraWinEditors.UltraTextEditor textBox1;
        public Infragistics.Win.UltraWinEditors.UltraTextEditor textBox2;
        public Infragistics.Win.UltraWinEditors.UltraTextEditor textBox3;
        private System.Windows.Forms.CheckBox cbCastomHouse;

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Требуемый метод для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью конструктора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ComboT1 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ComboT2 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ComboT3 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.textBox1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.textBox2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.textBox3 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cbCastomHouse = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(
                this.Combo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(
                this.ComboT1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(
                this.ComboT2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(
                this.ComboT3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(
                this.textBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(
                this.textBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(
                this.textBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // Combo
            // 
            this.Combo.Location = new System.Drawing.Point(187, 5);
            this.Combo.Margin = new System.Windows.Forms.Padding(5);
            this.Combo.Size = new System.Drawing.Size(363, 24);
            this.Combo.Tag = "1";
            // 
            // lСaption
            // 
            this.lСaption.Location = new System.Drawing.Point(4, 7);
            this.lСaption.Margin = new System.Windows.Forms.Padding(5, 7, 5, 1);
            this.lСaption.MinimumSize = new System.Drawing.Size(0, 26);
            this.lСaption.Size = new System.Drawing.Size(98, 26);
            this.lСaption.Text = "Здание/сооружение";
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.AutoSize = true;
            this.ultraLabel2.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (204)));
            this.ultraLabel2.Location = new System.Drawing.Point(162, 7);
            this.ultraLabel2.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
            this.ultraLabel2.MinimumSize = new System.Drawing.Size(0, 21);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(20, 21);
            this.ultraLabel2.TabIndex = 173;
            this.ultraLabel2.Text = "тип";
            this.ultraLabel2.Visible = false;
            // 
            // ComboT1
            // 
            this.ComboT1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.ComboT1.AutoSize = false;
            this.ComboT1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.ComboT1.Location = new System.Drawing.Point(187, 5);
            this.ComboT1.Margin = new System.Windows.Forms.Padding(4);
            this.ComboT1.Name = "ComboT1";
            this.ComboT1.Size = new System.Drawing.Size(155, 24);
            this.ComboT1.TabIndex = 172;
            this.ComboT1.Visible = false;
            this.ComboT1.TextChanged += new System.EventHandler(this.ComboT1_TextChanged);
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (204)));
            this.ultraLabel3.Location = new System.Drawing.Point(353, 6);
            this.ultraLabel3.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
            this.ultraLabel3.MinimumSize = new System.Drawing.Size(0, 21);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(34, 21);
            this.ultraLabel3.TabIndex = 175;
            this.ultraLabel3.Text = "номер";
            this.ultraLabel3.Visible = false;
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.AutoSize = true;
            this.ultraLabel4.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (204)));
            this.ultraLabel4.Location = new System.Drawing.Point(356, 32);
            this.ultraLabel4.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
            this.ultraLabel4.MinimumSize = new System.Drawing.Size(0, 21);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(34, 21);
            this.ultraLabel4.TabIndex = 179;
            this.ultraLabel4.Text = "номер";
            this.ultraLabel4.Visible = false;
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.AutoSize = true;
            this.ultraLabel5.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (204)));
            this.ultraLabel5.Location = new System.Drawing.Point(162, 33);
            this.ultraLabel5.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
            this.ultraLabel5.MinimumSize = new System.Drawing.Size(0, 21);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(20, 21);
            this.ultraLabel5.TabIndex = 177;
            this.ultraLabel5.Text = "тип";
            this.ultraLabel5.Visible = false;
            // 
            // ComboT2
            // 
            this.ComboT2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.ComboT2.AutoSize = false;
            this.ComboT2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.ComboT2.Location = new System.Drawing.Point(187, 31);
            this.ComboT2.Margin = new System.Windows.Forms.Padding(4);
            this.ComboT2.Name = "ComboT2";
            this.ComboT2.Size = new System.Drawing.Size(155, 24);
            this.ComboT2.TabIndex = 176;
            this.ComboT2.Visible = false;
            this.ComboT2.TextChanged += new System.EventHandler(this.ComboT1_TextChanged);
            // 
            // ultraLabel6
            // 
            this.ultraLabel6.AutoSize = true;
            this.ultraLabel6.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (204)));
            this.ultraLabel6.Location = new System.Drawing.Point(356, 58);
            this.ultraLabel6.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
            this.ultraLabel6.MinimumSize = new System.Drawing.Size(0, 21);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(34, 21);
            this.ultraLabel6.TabIndex = 183;
            this.ultraLabel6.Text = "номер";
            this.ultraLabel6.Visible = false;
            // 
            // ultraLabel7
            // 
            this.ultraLabel7.AutoSize = true;
            this.ultraLabel7.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (204)));
            this.ultraLabel7.Location = new System.Drawing.Point(162, 60);
            this.ultraLabel7.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
            this.ultraLabel7.MinimumSize = new System.Drawing.Size(0, 21);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(20, 21);
            this.ultraLabel7.TabIndex = 181;
            this.ultraLabel7.Text = "тип";
            this.ultraLabel7.Visible = false;
            // 
            // ComboT3
            // 
            this.ComboT3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this.ComboT3.AutoSize = false;
            this.ComboT3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.ComboT3.Location = new System.Drawing.Point(187, 57);
            this.ComboT3.Margin = new System.Windows.Forms.Padding(4);
            this.ComboT3.Name = "ComboT3";
            this.ComboT3.Size = new System.Drawing.Size(155, 24);
            this.ComboT3.TabIndex = 180;
            this.ComboT3.Visible = false;
            this.ComboT3.TextChanged += new System.EventHandler(this.ComboT1_TextChanged);
            // 
            // textBox1
            // 
            this.textBox1.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Disabled;
            this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.StandardUsing3DEffectsOnThemedElements;
            this.textBox1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.textBox1.Location = new System.Drawing.Point(395, 5);
            this.textBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 7);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(155, 24);
            this.textBox1.TabIndex = 184;
            this.textBox1.Visible = false;
            this.textBox1.TextChanged += new System.EventHandler(this.ComboT1_TextChanged);
            // 
            // textBox2
            // 
            this.textBox2.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Disabled;
            this.textBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.StandardUsing3DEffectsOnThemedElements;
            this.textBox2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.textBox2.Location = new System.Drawing.Point(395, 31);
            this.textBox2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 7);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(155, 24);
            this.textBox2.TabIndex = 185;
            this.textBox2.Visible = false;
            this.textBox2.TextChanged += new System.EventHandler(this.ComboT1_TextChanged);
            // 
            // textBox3
            // 
            this.textBox3.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Disabled;
            this.textBox3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox3.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.StandardUsing3DEffectsOnThemedElements;
            this.textBox3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.textBox3.Location = new System.Drawing.Point(395, 57);
            this.textBox3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 7);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(155, 24);
            this.textBox3.TabIndex = 186;
            this.textBox3.Visible = false;
            this.textBox3.TextChanged += new System.EventHandler(this.ComboT1_TextChanged);
            // 
            // cbCastomHouse
            // 
            this.cbCastomHouse.AutoSize = true;
            this.cbCastomHouse.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (204)));
            this.cbCastomHouse.Location = new System.Drawing.Point(9, 24);
            this.cbCastomHouse.Name = "cbCastomHouse";
            this.cbCastomHouse.Size = new System.Drawing.Size(92, 20);
            this.cbCastomHouse.TabIndex = 187;
            this.cbCastomHouse.Text = "Ввод вручную";
            this.cbCastomHouse.UseVisualStyleBackColor = true;
            this.cbCastomHouse.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // AddressHouseControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.cbCastomHouse);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.ComboT3);
            this.Controls.Add(this.ComboT2);
            this.Controls.Add(this.ComboT1);
            this.Controls.Add(this.ultraLabel7);
            this.Controls.Add(this.ultraLabel5);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraLabel6);
            this.Controls.Add(this.ultraLabel4);
            this.Controls.Add(this.ultraLabel3);
            this.CSRCaption = "Здание/сооружение";
            this.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.Name = "AddressHouseControl";
            this.Size = new System.Drawing.Size(844, 83);
            this.Controls.SetChildIndex(this.ultraLabel3, 0);
            this.Controls.SetChildIndex(this.ultraLabel4, 0);
            this.Controls.SetChildIndex(this.ultraLabel6, 0);
            this.Controls.SetChildIndex(this.ultraLabel2, 0);
            this.Controls.SetChildIndex(this.ultraLabel5, 0);
            this.Controls.SetChildIndex(this.ultraLabel7, 0);
            this.Controls.SetChildIndex(this.ComboT1, 0);
            this.Controls.SetChildIndex(this.ComboT2, 0);
            this.Controls.SetChildIndex(this.ComboT3, 0);
            this.Controls.SetChildIndex(this.lСaption, 0);
            this.Controls.SetChildIndex(this.textBox1, 0);
            this.Controls.SetChildIndex(this.textBox2, 0);
            this.Controls.SetChildIndex(this.textBox3, 0);
            this.Controls.SetChildIndex(this.Combo, 0);
            this.Controls.SetChildIndex(this.cbCastomHouse, 0);
            ((System.ComponentModel.ISupportInitialize)(
                this.Combo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(
                this.ComboT1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(
                this.ComboT2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(
                this.ComboT3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(
                this.textBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(
                this.textBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(
                this.textBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
