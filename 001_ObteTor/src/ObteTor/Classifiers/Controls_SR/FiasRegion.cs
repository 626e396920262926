/*
 * Shows the subject-level region of an address as a two-digit code box beside a name combo, with
 * the regions read lazily from FiasProcessor. Typing a code selects the matching region as
 * AdrPart, trims the dependent parts from Item and asks the parent AddressControlMN to
 * re-initialize. RefreshValue writes the current region back into both boxes. While it does so it
 * raises InUpdate, so the code box's TextChanged handler ignores that write. LoadAddressParts
 * fills the combo from the same cached region list.
 */
using ObteTor.Classifiers.FIAS;
using ObteTor.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObteTor.Classifiers.ControlsСSR
{
    public class FiasRegion : AddressElementCombo
    {
        protected Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtRegion;
        protected Infragistics.Win.Misc.UltraLabel ultraLabel3;
        protected Infragistics.Win.Misc.UltraLabel ultraLabel2;

        public FiasRegion() : base()
        {
            // Rank marks this control as the subject level, and txtRegion_TextChanged uses it as
            // the lower bound of the parts it removes.
            Rank = RankAddressObjectMun.RankSubject;
            InitializeComponent();
        }

        private List<AddressRegionObject> Regions
        {
            get
            {
                // An empty list counts as not loaded, so with no processor or no regions the load
                // runs again on every access.
                if (_Regions == null || !_Regions.Any())
                {
                    if(FiasProcessor == null)
                        _Regions = new List<AddressRegionObject>();
                    else
                        _Regions = FiasProcessor.GetRegions().ToList();
                    LastSerchString  = "*";
                    NeedUpdate = false;
                    AdrParts = _Regions;
                }
                return _Regions;
            }
        }
        private List<AddressRegionObject> _Regions = null;

        public override void RefreshValue()
        {
            InUpdate = true;
            if (AdrObject == null)
            {
                this.Combo.Text = "";
                this.txtRegion.Text = "";
            }
            else
            {
                this.Combo.Text = AdrObject.ToString();
                this.txtRegion.Text = ((AddressRegionObject) AdrPart).RegionCode;
                // One-digit codes are padded to fill the two-character mask, so "7" becomes "07".
                if(this.txtRegion.Text.Length ==1)
                    this.txtRegion.Text = "0" + this.txtRegion.Text;
            }
            InUpdate = false;
        }

        private void txtRegion_TextChanged(object sender, EventArgs e)
        {
            if(InUpdate)
                return;
            // Codes are compared as integers, so a typed "07" matches a stored "7", and an empty
            // box clears the selection.
            AddressPart AP = String.IsNullOrEmpty(this.txtRegion.Text)
                ? null
                : Regions.FirstOrDefault(r => !String.IsNullOrEmpty(r.RegionCode) && int.Parse(r.RegionCode) == int.Parse(this.txtRegion.Text));
            if(AP != AdrPart)
            {
                AdrPart = AP;
                // Drops the parts whose rank is greater than Rank and at most RankRegion, since
                // they belonged to the previous region.
                Item.AddressParts.RemoveAll(r => r.AddressRankMun > Rank && r.AddressRankMun <= RankAddressObjectMun.RankRegion);
                ((AddressControlMN) Parent).Initialize(null, Item);                
            }
        }

        public override void LoadAddressParts()
        {
            // The combo is filled only once, while it is empty. Sorting stays off while items are
            // added and is switched to ascending afterwards.
            if (this.Combo.Items.Count == 0)
            {
                LastSerchString= "*";
                this.Combo.SortStyle = Infragistics.Win.ValueListSortStyle.None;
                for (int i = 0; i < this.Regions.Count; i++)
                    this.Combo.Items.Add(this.Regions[i], this.Regions[i].ToString());
                this.Combo.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.txtRegion = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.Combo)).BeginInit();
            this.SuspendLayout();

            this.Combo.Location = new System.Drawing.Point(269, 1);
            this.Combo.Margin = new System.Windows.Forms.Padding(5);
            this.Combo.Size = new System.Drawing.Size(672, 24);

            this.lСaption.AutoSize = false;
            this.lСaption.Location = new System.Drawing.Point(4, 2);
            this.lСaption.Margin = new System.Windows.Forms.Padding(5, 7, 5, 1);
            this.lСaption.MinimumSize = new System.Drawing.Size(0, 20);
            this.lСaption.Size = new System.Drawing.Size(111, 20);
            this.lСaption.Text = "Регион";

            appearance1.FontData.BoldAsString = "True";
            appearance1.FontData.Name = "Microsoft Sans Serif";
            appearance1.FontData.SizeInPoints = 9.5F;
            appearance1.TextHAlignAsString = "Center";
            this.txtRegion.Appearance = appearance1;
            this.txtRegion.AutoSize = false;
            this.txtRegion.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.txtRegion.InputMask = "nn";
            this.txtRegion.Location = new System.Drawing.Point(187, 1);
            this.txtRegion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.txtRegion.Name = "txtRegion";
            this.txtRegion.PromptChar = ' ';
            this.txtRegion.Size = new System.Drawing.Size(27, 24);
            this.txtRegion.TabIndex = 194;
            this.txtRegion.TextChanged += new System.EventHandler(this.txtRegion_TextChanged);

            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Font = new System.Drawing.Font("Arial Narrow", 9F);
            this.ultraLabel3.Location = new System.Drawing.Point(163, 2);
            this.ultraLabel3.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(20, 16);
            this.ultraLabel3.TabIndex = 195;
            this.ultraLabel3.Text = "код";

            this.ultraLabel2.AutoSize = true;
            this.ultraLabel2.Font = new System.Drawing.Font("Arial Narrow", 9F);
            this.ultraLabel2.Location = new System.Drawing.Point(233, 2);
            this.ultraLabel2.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
            this.ultraLabel2.MinimumSize = new System.Drawing.Size(0, 20);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(31, 20);
            this.ultraLabel2.TabIndex = 196;
            this.ultraLabel2.Text = "наим.";

            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.txtRegion);
            this.Controls.Add(this.ultraLabel3);
            this.CSRCaption = "Регион";
            this.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.Name = "FiasRegion";
            this.Size = new System.Drawing.Size(943, 27);
            this.Controls.SetChildIndex(this.lСaption, 0);
            this.Controls.SetChildIndex(this.ultraLabel3, 0);
            this.Controls.SetChildIndex(this.txtRegion, 0);
            this.Controls.SetChildIndex(this.Combo, 0);
            this.Controls.SetChildIndex(this.ultraLabel2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.Combo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
