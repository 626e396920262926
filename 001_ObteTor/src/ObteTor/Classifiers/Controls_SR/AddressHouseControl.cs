/*
 * Edits one building/structure address element in two modes, chosen by the checkbox: pick an item
 * in the inherited Combo, or type up to three type-and-number pairs by hand. In manual mode every
 * keystroke in the six editors rebuilds a HouseObject whose IdObject is 0, stores it in AdrPart
 * and tells the parent AddressControlMN to refresh. RefreshValue works the other way: it sets the
 * checkbox from AdrPart and then copies the stored fields back into the editors. The shared
 * InUpdate flag stops these two paths from feeding each other.
 */
using System;
using ObteTor.Classifiers.FIAS;


namespace ObteTor.Classifiers.ControlsСSR
{
    /// <summary>
    /// Элемент ЗДАНИЕ/СООРУЖЕНИЕ
    /// </summary>
    public partial class AddressHouseControl : AddressElementCombo
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public AddressHouseControl() : base()
        {
            BlockResizeCombo = true;          
            InitializeComponent();
        }

        /// <summary>
        /// Инициализация контрола
        /// </summary>
        public override void Initialize(IFiasProcessor2 fiasProcessor, RankAddressObjectMun rank, AddressItem item)
        {
            // Only ComboT1 is tested because all three lists are filled together, so calling
            // Initialize again does not add duplicate entries.
            if (ComboT1.Items.Count == 0)
            {
                // The empty first entry lets the user leave a type blank.
                ComboT1.Items.Add("");
                ComboT1.Items.Add("д.");
                ComboT1.Items.Add("двлд.");
                ComboT1.Items.Add("влд.");
                ComboT1.Items.Add("г - ж");
                ComboT1.Items.Add("шахта");
                ComboT1.Items.Add("стр.");
                ComboT1.Items.Add("соор.");
                ComboT1.Items.Add("литер");
                ComboT1.Items.Add("к.");
                ComboT1.Items.Add("подв.");
                ComboT1.Items.Add("кот.");
                ComboT1.Items.Add("п - б");

                ComboT2.Items.Add("");
                ComboT2.Items.Add("к.");
                ComboT2.Items.Add("стр.");
                ComboT2.Items.Add("соор.");
                ComboT2.Items.Add("литер");

                ComboT3.Items.Add("");
                ComboT3.Items.Add("к.");
                ComboT3.Items.Add("стр.");
                ComboT3.Items.Add("соор.");
                ComboT3.Items.Add("литер");
            }

            base.Initialize(fiasProcessor, rank, item);
        }

        /// <summary>
        /// Изменился тип
        /// </summary>
        private void ComboT1_TextChanged(object sender, EventArgs e)
        {
            // All six manual editors share this handler. While RefreshValue is writing into them,
            // or when manual entry is off, nothing is written back.
            if (InUpdate || !(cbCastomHouse.Checked)) return;

            HouseObject hObj = (HouseObject)AdrPart;
			// A part with a nonzero IdObject came from the picker. It is replaced by a new object
			// rather than changed, so typed text never edits a picked record.
			if (hObj != null && hObj.IdObject != 0)
				hObj = null;
            if (hObj == null)
            {
                hObj = new HouseObject();
                AdrPart = hObj;
            }
            // All six fields are copied on each change, whichever editor fired the event.
            hObj.ShortType = ComboT1.Text;
            hObj.Number = textBox1.Text;
            hObj.ShortTypeDop1 = ComboT2.Text;
            hObj.NumberDop1 = textBox2.Text;
            hObj.ShortTypeDop2 = ComboT3.Text;
            hObj.NumberDop2 = textBox3.Text;

            ((AddressControlMN)Parent).RefreshValue();
            ((AddressControlMN)Parent).OnValueChanged(null);
        }


        /// <summary>
        /// Обновить значение
        /// </summary>
        public override void RefreshValue()
        {
            // An IdObject of 0 marks a hand-entered house. If this assignment changes Checked,
            // checkBox1_CheckedChanged runs and switches which controls are visible.
            cbCastomHouse.Checked = (AdrPart != null) && (AdrPart.IdObject == 0);

            base.RefreshValue();
            // InUpdate is raised only after base.RefreshValue, so the editor writes below do not
            // fire ComboT1_TextChanged.
            InUpdate = true;
            
            HouseObject hObj = (HouseObject)AdrPart;

            if (cbCastomHouse.Checked)
            {
                ComboT1.Text = hObj.ShortType;
                textBox1.Text = hObj.Number;

                ComboT2.Text = hObj.ShortTypeDop1;
                textBox2.Text = hObj.NumberDop1;

                ComboT3.Text = hObj.ShortTypeDop2;
                textBox3.Text = hObj.NumberDop2;
            }

            InUpdate = false;
        }

        /// <summary>
        /// Изменился размер
        /// </summary>
        public override void OnResize()
        {
            base.OnResize();
            // The base resize can change the width, so it is set back to the 363 used in the
            // designer.
            Combo.Width = 363;

        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            Combo.Visible = !(cbCastomHouse.Checked);

            ComboT1.Visible = cbCastomHouse.Checked;
            ComboT2.Visible = cbCastomHouse.Checked;
            ComboT3.Visible = cbCastomHouse.Checked;

            textBox1.Visible = cbCastomHouse.Checked;
            textBox2.Visible = cbCastomHouse.Checked;
            textBox3.Visible = cbCastomHouse.Checked;

            ultraLabel2.Visible = cbCastomHouse.Checked;
            ultraLabel3.Visible = cbCastomHouse.Checked;

            ultraLabel4.Visible = cbCastomHouse.Checked;
            ultraLabel5.Visible = cbCastomHouse.Checked;

            ultraLabel6.Visible = cbCastomHouse.Checked;
            ultraLabel7.Visible = cbCastomHouse.Checked;

            OnResize();
            ((AddressControlMN) Parent).ChildResize();
            // Switching to manual entry clears the item's AddressDetails.
            if (cbCastomHouse.Checked) Item.AddressDetails = null;
        }
    }
}
