/*
 * A WinForms user control, derived from AddressControlMN, that edits a municipal address and
 * optionally two four-character tax office codes, SOUN and TORM. Initialize binds the
 * planning-structure and street combos and the house, flat and room editors to the same processor
 * and item, each with its own rank. RefreshValue copies the item into the control under the
 * InUpdate flag. Soun_TextChanged, which both code fields share, writes edits back into the item's
 * address details. Isfl chooses which pair of codes both paths read and write.
 */
using System;
using System.Windows.Forms;

using ObteTor.Classifiers.FIAS;
using ObteTor.Classifiers.Types;
using ObteTor.Classifiers.Contract;
using ObteTor.Classifiers.Bundle;
using ObteTor.Classifiers.Bundle.Client;
using ObteTor.Classifiers.GuiTools;

namespace ObteTor.Classifiers.ControlsСSR
{
    public class AddressControl : AddressControlMN
    {
        private AddressElementCombo PlanningStucture;

        private AddressElementCombo Street;

        private AddressHouseControl House;

        private AddressFlatControl Flat;

        private AddressFlatControl Room;

        private Panel pSoun;



        protected Infragistics.Win.Misc.UltraLabel ultraLabel2;

        protected Infragistics.Win.Misc.UltraLabel ultraLabel1;

        protected Infragistics.Win.Misc.UltraLabel lСaption;

        protected Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit Torm;

        protected Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit Soun;

        protected Infragistics.Win.Misc.UltraLabel lsoun;

        /// <summary>
        /// When true, the IfnsCodeFl/IfnsCodeTFl pair of AddressDetails is shown and edited; when
        /// false, the IfnsCodeUl/IfnsCodeTUl pair is.
        /// </summary>
        public bool Isfl = false;

        private bool         _ShowSounAdr = false;

        public AddressControl()
        {
            InitializeComponent();
        }

        public override void RefreshValue()
        {
            // InUpdate makes Soun_TextChanged ignore the text assignments below, so refreshing
            // never writes back into the item; the finally clears it, also after the early return.
            InUpdate = true;
            try
            {
                // The combo text is only replaced when the user is not editing it, so typing in
                // progress is kept.
                if (!Combo.IsInEditMode)
                   Combo.Text = Item.MakeMunAddress(true,true);
                LastSerchString = Combo.Text.ToUpper(); 
                
                AddressDetails ad = Item.AddressDetails;
                // With no details, or with the panel turned off, the three fields are blanked and
                // pSoun.Enabled is left as it was.
                if (ad == null || !ShowSounAdr)
                {
                    Soun.Text = "";
                    Torm.Text = "";
                    lsoun.Text = "";
                    return;
                }
                
                if (ShowSounAdr)
                {
                    AddressPart ap_soun = Item.GetAddressPartByLevel(AddressLevel.ADDRESS_PLAN);
                    // The codes are editable only when a planning-level part exists and its
                    // IdObject is 0; a missing part or any other IdObject disables the panel.
                    pSoun.Enabled = ap_soun != null && ap_soun.IdObject == 0;
                    if (Isfl)
                    {
                        Soun.Text = ad.IfnsCodeFl;
                        Torm.Text = ad.IfnsCodeTFl;

                        // The label shows the dictionary description for the entered SOUN code, or
                        // is emptied when the lookup returns null.
                        SounValue soun_dict = FiasProcessor.GetSOUNDictRecord(Soun.Text);
                        if (soun_dict != null)
                          lsoun.Text = soun_dict.Description;
                        else
                          lsoun.Text = "";
                    }
                    else
                    {
                        Soun.Text = ad.IfnsCodeUl;
                        Torm.Text = ad.IfnsCodeTUl;

                        SounValue soun_dict = FiasProcessor.GetSOUNDictRecord(Soun.Text);
                        if (soun_dict != null)
                          lsoun.Text = soun_dict.Description;
                        else
                          lsoun.Text = "";
  
                    }
                }
            }
            finally
            {
                InUpdate = false;
            }
        }

        public bool ShowSounAdr
        {
          // The setting is kept in its own field, as Visible reads false while any parent is hidden.
          get { return _ShowSounAdr; }
          // Besides storing the flag, the setter shows or hides the panel at once; its fields are
          // filled on the next RefreshValue.
          set { _ShowSounAdr = value; pSoun.Visible = value; }
        }

        public override void Initialize(IFiasProcessor2 fiasProcessor, AddressItem item)
        {
            // The base is initialized first, and each child then receives FiasProcessor rather
            // than the parameter, with the same item.
            base.Initialize(fiasProcessor, item);

            PlanningStucture.Initialize(FiasProcessor, RankAddressObjectMun.RANK_PLAN, item);
            Street.Initialize(FiasProcessor, RankAddressObjectMun.RANK_ROAD, item);

            House.Initialize(FiasProcessor, RankAddressObjectMun.RANK_HOUSE, item);

            Flat.Initialize(FiasProcessor, RankAddressObjectMun.RANK_FLAT, item);
            Room.Initialize(FiasProcessor, RankAddressObjectMun.RANK_ROOM, item);
        }

        private void Soun_TextChanged(object sender, EventArgs e)
        {
            // Changes caused by RefreshValue are skipped here, so only user edits reach the item.
            if (InUpdate)
                return;

            AddressDetails ad = Item.AddressDetails;
            // With no details yet, they are created on the planning-level part; without that part
            // the codes are not kept.
            if (ad == null)
            {
                AddressPart ap_soun = Item.GetAddressPartByLevel(AddressLevel.ADDRESS_PLAN);
                if (ap_soun == null)
                    return;
                if (ap_soun.AddressDetails == null)
                    ap_soun.AddressDetails = new AddressDetails();

                ad = ap_soun.AddressDetails;
            }

            // Both codes are written on every change, since Soun and Torm share this handler; an
            // edit to one field also stores the current text of the other.
            if (Isfl)
            {
                ad.IfnsCodeFl = Soun.Text;
                ad.IfnsCodeTFl = Torm.Text;
            }
            else
            {
                ad.IfnsCodeUl = Soun.Text;
                ad.IfnsCodeTUl = Torm.Text;
            }

            // Listeners are told of the change only after the details have been updated.
            OnValueChanged(null);
        }

        private System.ComponentModel.IContainer components = null;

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

        #region Код, автоматично згенерований за допомогою конструктора форм Windows

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            this.PlanningStucture = new AddressElementCombo();
            this.Street = new AddressElementCombo();
            this.House = new AddressHouseControl();
            this.Flat = new AddressFlatControl();
            this.Room = new AddressFlatControl();
            this.pSoun = new Panel();
            this.Torm = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.Soun = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.lСaption = new Infragistics.Win.Misc.UltraLabel();
            this.lsoun = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.Combo)).BeginInit();
            this.pSoun.SuspendLayout();
            this.SuspendLayout();
            // 
            // Combo
            // 
            this.Combo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);

            this.Combo.Size = new System.Drawing.Size(590, 24);
            // 
            // PlanningStucture
            // 
            this.PlanningStucture.CSRCaption = "Элемент планировочной структуры";
            this.PlanningStucture.Dock = System.Windows.Forms.DockStyle.Top;
            this.PlanningStucture.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.PlanningStucture.Location = new System.Drawing.Point(0, 135);
            this.PlanningStucture.Margin = new Padding(4, 3, 4, 3);
            this.PlanningStucture.Name = "PlanningStucture";
            this.PlanningStucture.Size = new System.Drawing.Size(686, 27);
            this.PlanningStucture.TabIndex = 5;
            // 
            // Street
            // 
            this.Street.CSRCaption = "Элемент улично-дорожной сети";
            this.Street.Dock = System.Windows.Forms.DockStyle.Top;
            this.Street.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.Street.Location = new System.Drawing.Point(0, 162);
            this.Street.Margin = new Padding(4, 3, 4, 3);
            this.Street.Name = "Street";
            this.Street.Size = new System.Drawing.Size(686, 27);
            this.Street.TabIndex = 6;
            // 
            // House
            // 
            this.House.CSRCaption = "Здание/сооружение";
            this.House.Dock = System.Windows.Forms.DockStyle.Top;
            this.House.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.House.Location = new System.Drawing.Point(0, 189);
            this.House.Margin = new Padding(4, 3, 4, 3);
            this.House.Name = "House";
            this.House.Size = new System.Drawing.Size(686, 46);
            this.House.TabIndex = 7;
            // 
            // Flat
            // 
            this.Flat.CSRCaption = "Помещение в пределах здания\r\n";
            this.Flat.Dock = System.Windows.Forms.DockStyle.Top;
            this.Flat.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.Flat.Location = new System.Drawing.Point(0, 235);
            this.Flat.Margin = new Padding(4, 3, 4, 3);
            this.Flat.Name = "Flat";
            this.Flat.Size = new System.Drawing.Size(686, 27);
            this.Flat.TabIndex = 8;
            // 
            // Room
            // 
            this.Room.CSRCaption = "Помещен. в пределах квартиры";
            this.Room.Dock = System.Windows.Forms.DockStyle.Top;
            this.Room.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.Room.Location = new System.Drawing.Point(0, 262);
            this.Room.Margin = new Padding(4, 3, 4, 3);
            this.Room.Name = "Room";
            this.Room.Size = new System.Drawing.Size(686, 27);
            this.Room.TabIndex = 9;
            // 
            // pSoun
            // 
            this.pSoun.Controls.Add(this.lsoun);
            this.pSoun.Controls.Add(this.Torm);
            this.pSoun.Controls.Add(this.Soun);
            this.pSoun.Controls.Add(this.ultraLabel2);
            this.pSoun.Controls.Add(this.ultraLabel1);
            this.pSoun.Controls.Add(this.lСaption);
            this.pSoun.Dock = System.Windows.Forms.DockStyle.Top;
            this.pSoun.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.pSoun.Location = new System.Drawing.Point(0, 289);
            this.pSoun.Name = "pSoun";
            this.pSoun.Size = new System.Drawing.Size(686, 33);
            this.pSoun.TabIndex = 10;
            this.pSoun.Visible = false;
            // 
            // Torm
            // 
            appearance16.FontData.BoldAsString = "True";
            appearance16.FontData.Name = "Microsoft Sans Serif";
            appearance16.FontData.SizeInPoints = 9.5F;
            appearance16.TextHAlignAsString = "Center";
            this.Torm.Appearance = appearance16;
            this.Torm.AutoSize = false;
            this.Torm.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.Torm.InputMask = "nnnn";
            this.Torm.Location = new System.Drawing.Point(395, 5);
            this.Torm.Margin = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.Torm.Name = "Torm";
            this.Torm.PromptChar = ' ';
            this.Torm.Size = new System.Drawing.Size(56, 24);
            this.Torm.TabIndex = 196;
            this.Torm.TextChanged += new EventHandler(Soun_TextChanged);
            // 
            // Soun
            // 
            appearance17.FontData.BoldAsString = "True";
            appearance17.FontData.Name = "Microsoft Sans Serif";
            appearance17.FontData.SizeInPoints = 9.5F;
            appearance17.TextHAlignAsString = "Center";
            this.Soun.Appearance = appearance17;
            this.Soun.AutoSize = false;
            this.Soun.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.Soun.InputMask = "nnnn";
            this.Soun.Location = new System.Drawing.Point(187, 5);
            this.Soun.Margin = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.Soun.Name = "Soun";
            this.Soun.PromptChar = ' ';
            this.Soun.Size = new System.Drawing.Size(56, 24);
            this.Soun.TabIndex = 195;
            this.Soun.TextChanged += new EventHandler(Soun_TextChanged);
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.AutoSize = true;
            this.ultraLabel2.Font = new System.Drawing.Font("Arial Narrow", 9F);
            this.ultraLabel2.Location = new System.Drawing.Point(358, 8);
            this.ultraLabel2.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
            this.ultraLabel2.MinimumSize = new System.Drawing.Size(0, 21);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(34, 21);
            this.ultraLabel2.TabIndex = 181;
            this.ultraLabel2.Text = "ТОРМ";
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.Font = new System.Drawing.Font("Arial Narrow", 9F);
            this.ultraLabel1.Location = new System.Drawing.Point(152, 8);
            this.ultraLabel1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
            this.ultraLabel1.MinimumSize = new System.Drawing.Size(0, 21);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(33, 21);
            this.ultraLabel1.TabIndex = 179;
            this.ultraLabel1.Text = "СОУН";
            // 
            // lСaption
            // 
            this.lСaption.AutoSize = true;
            this.lСaption.Font = new System.Drawing.Font("Arial Narrow", 9F);
            this.lСaption.Location = new System.Drawing.Point(4, 8);
            this.lСaption.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
            this.lСaption.MinimumSize = new System.Drawing.Size(0, 21);
            this.lСaption.Name = "lСaption";
            this.lСaption.Size = new System.Drawing.Size(113, 21);
            this.lСaption.TabIndex = 178;
            this.lСaption.Text = "ИФНС учета по адресу";
            // 
            // lsoun
            // 
            this.lsoun.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lsoun.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lsoun.Location = new System.Drawing.Point(459, 4);
            this.lsoun.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
            this.lsoun.MinimumSize = new System.Drawing.Size(0, 21);
            this.lsoun.Name = "lsoun";
            this.lsoun.Size = new System.Drawing.Size(223, 26);
            this.lsoun.TabIndex = 197;
            // 
            // AddressControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(250)))), ((int)(((byte)(253)))));
            this.Controls.Add(this.pSoun);
            this.Controls.Add(this.Room);
            this.Controls.Add(this.Flat);
            this.Controls.Add(this.House);
            this.Controls.Add(this.Street);
            this.Controls.Add(this.PlanningStucture);
            this.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "AddressControl";
            this.Size = new System.Drawing.Size(686, 325);
            this.Controls.SetChildIndex(this.PlanningStucture, 0);
            this.Controls.SetChildIndex(this.Street, 0);
            this.Controls.SetChildIndex(this.House, 0);
            this.Controls.SetChildIndex(this.Flat, 0);
            this.Controls.SetChildIndex(this.Room, 0);
            this.Controls.SetChildIndex(this.pSoun, 0);
            ((System.ComponentModel.ISupportInitialize)(this.Combo)).EndInit();
            this.pSoun.ResumeLayout(false);
            this.pSoun.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion



    }
}
