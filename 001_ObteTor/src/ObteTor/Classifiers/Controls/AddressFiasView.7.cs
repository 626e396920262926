#region

using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using CommonComponents.Utils;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;

#endregion

namespace ObteTor.Classifiers.Controls
{
    public partial class AddressFiasView : UserControl
    {
        /// <summary>
        ///     Требуется для работы конструктора WinForm
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var appearance1 = new Infragistics.Win.Appearance();
            var appearance2 = new Infragistics.Win.Appearance();
            var appearance3 = new Infragistics.Win.Appearance();
            var appearance4 = new Infragistics.Win.Appearance();
            cbHouse = new UltraComboEditor();
            cbStead = new UltraComboEditor();
            cbRegion = new UltraComboEditor();
            txtCitySettlement = new UltraMaskedEdit();
            txtDistrict = new UltraMaskedEdit();
            ultraLabel26 = new UltraLabel();
            ultraLabel24 = new UltraLabel();
            ultraLabel22 = new UltraLabel();
            ultraLabel20 = new UltraLabel();
            ultraLabel19 = new UltraLabel();
            lblDistrictTxt = new UltraLabel();
            ultraLabel16 = new UltraLabel();
            cbCitySettlement = new UltraComboEditor();
            cbPlanningStructure = new UltraComboEditor();
            cbStreet = new UltraComboEditor();
            cbCity = new UltraComboEditor();
            cbDistrict = new UltraComboEditor();
            txtRegion = new UltraMaskedEdit();
            ultraLabel3 = new UltraLabel();
            lblFlat = new UltraLabel();
            lblTypeFlat = new UltraLabel();
            lblStead = new UltraLabel();
            lblSteadTxt = new UltraLabel();
            ultraLabel14 = new UltraLabel();
            txtPostIndex = new UltraMaskedEdit();
            lblLeftFlat = new UltraLabel();
            ultraLabel7 = new UltraLabel();
            ultraLabel6 = new UltraLabel();
            ultraLabel5 = new UltraLabel();
            ultraLabel4 = new UltraLabel();
            lbDistrict = new UltraLabel();
            ultraLabel1 = new UltraLabel();
            lblLefthouse = new UltraLabel();
            lblcbHouse = new UltraLabel();
            lblLeftRoom = new UltraLabel();
            lblTypeRoom = new UltraLabel();
            lblRoom = new UltraLabel();
            cbCastomHouse = new CheckBox();
            textBox3 = new UltraTextEditor();
            textBox2 = new UltraTextEditor();
            textBox1 = new UltraTextEditor();
            ComboT3 = new UltraComboEditor();
            ComboT2 = new UltraComboEditor();
            ComboT1 = new UltraComboEditor();
            ultraLabelT3 = new UltraLabel();
            ultraLabelT2 = new UltraLabel();
            ultraLabelT1 = new UltraLabel();
            ultraLabelB3 = new UltraLabel();
            ultraLabelB2 = new UltraLabel();
            ultraLabelB1 = new UltraLabel();
            cbTypeFlat = new UltraComboEditor();
            cbTypeRoom = new UltraComboEditor();
            txtFlat = new UltraTextEditor();
            txtRoom = new UltraTextEditor();
            toolTipDistrict = new System.Windows.Forms.ToolTip(components);
            ultraLabel9 = new UltraLabel();
            ((System.ComponentModel.ISupportInitialize)cbHouse).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbStead).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbRegion).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbCitySettlement).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbPlanningStructure).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbStreet).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbCity).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbDistrict).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textBox3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ComboT3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ComboT2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ComboT1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbTypeFlat).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbTypeRoom).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtFlat).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtRoom).BeginInit();
            SuspendLayout();
            // 
            // cbHouse
            // 
            cbHouse.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            cbHouse.AutoSize = false;
            cbHouse.Location = new System.Drawing.Point(307, 334);
            cbHouse.Margin = new Padding(3, 0, 3, 3);
            cbHouse.Name = "cbHouse";
            cbHouse.Size = new System.Drawing.Size(498, 22);
            cbHouse.TabIndex = 9;
            cbHouse.BeforeDropDown += cbHouse_BeforeDropDown;
            cbHouse.ValueChanged += cbHouse_ValueChanged;
            // 
            // cbStead
            // 
            cbStead.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            cbStead.AutoSize = false;
            cbStead.Location = new System.Drawing.Point(307, 292);
            cbStead.Margin = new Padding(3, 0, 3, 3);
            cbStead.Name = "cbStead";
            cbStead.Size = new System.Drawing.Size(498, 22);
            cbStead.TabIndex = 8;
            cbStead.BeforeDropDown += cbStead_BeforeDropDown;
            cbStead.ValueChanged += cbStead_ValueChanged;
            // 
            // cbRegion
            // 
            cbRegion.AutoSize = false;
            cbRegion.Location = new System.Drawing.Point(343, 40);
            cbRegion.Name = "cbRegion";
            cbRegion.Size = new System.Drawing.Size(461, 22);
            cbRegion.TabIndex = 2;
            cbRegion.ValueChanged += cbRegion_ValueChanged;
            // 
            // txtCitySettlement
            // 
            appearance1.TextHAlignAsString = "Center";
            txtCitySettlement.Appearance = appearance1;
            txtCitySettlement.AutoSize = false;
            txtCitySettlement.EditAs = EditAsType.Integer;
            txtCitySettlement.Enabled = false;
            txtCitySettlement.InputMask = "n";
            txtCitySettlement.Location = new System.Drawing.Point(307, 124);
            txtCitySettlement.Margin = new Padding(3, 0, 3, 3);
            txtCitySettlement.Name = "txtCitySettlement";
            txtCitySettlement.Size = new System.Drawing.Size(30, 22);
            txtCitySettlement.TabIndex = 152;
            // 
            // txtDistrict
            // 
            appearance2.TextHAlignAsString = "Center";
            txtDistrict.Appearance = appearance2;
            txtDistrict.AutoSize = false;
            txtDistrict.EditAs = EditAsType.Integer;
            txtDistrict.Enabled = false;
            txtDistrict.InputMask = "n";
            txtDistrict.Location = new System.Drawing.Point(307, 82);
            txtDistrict.Margin = new Padding(3, 0, 3, 3);
            txtDistrict.Name = "txtDistrict";
            txtDistrict.Size = new System.Drawing.Size(30, 22);
            txtDistrict.TabIndex = 150;
            // 
            // ultraLabel26
            // 
            ultraLabel26.Location = new System.Drawing.Point(307, 234);
            ultraLabel26.Margin = new Padding(3, 5, 3, 0);
            ultraLabel26.MinimumSize = new System.Drawing.Size(0, 16);
            ultraLabel26.Name = "ultraLabel26";
            ultraLabel26.Size = new System.Drawing.Size(173, 16);
            ultraLabel26.TabIndex = 201;
            ultraLabel26.Text = "Наименование";
            // 
            // ultraLabel24
            // 
            ultraLabel24.Location = new System.Drawing.Point(307, 192);
            ultraLabel24.Margin = new Padding(3, 5, 3, 0);
            ultraLabel24.MinimumSize = new System.Drawing.Size(0, 16);
            ultraLabel24.Name = "ultraLabel24";
            ultraLabel24.Size = new System.Drawing.Size(173, 16);
            ultraLabel24.TabIndex = 200;
            ultraLabel24.Text = "Наименование";
            // 
            // ultraLabel22
            // 
            ultraLabel22.Location = new System.Drawing.Point(307, 150);
            ultraLabel22.Margin = new Padding(3, 5, 3, 0);
            ultraLabel22.MinimumSize = new System.Drawing.Size(0, 16);
            ultraLabel22.Name = "ultraLabel22";
            ultraLabel22.Size = new System.Drawing.Size(173, 16);
            ultraLabel22.TabIndex = 199;
            ultraLabel22.Text = "Наименование";
            // 
            // ultraLabel20
            // 
            ultraLabel20.Location = new System.Drawing.Point(343, 108);
            ultraLabel20.Margin = new Padding(3, 5, 3, 0);
            ultraLabel20.MinimumSize = new System.Drawing.Size(0, 16);
            ultraLabel20.Name = "ultraLabel20";
            ultraLabel20.Size = new System.Drawing.Size(99, 16);
            ultraLabel20.TabIndex = 198;
            ultraLabel20.Text = "Наименование";
            // 
            // ultraLabel19
            // 
            ultraLabel19.AutoSize = true;
            ultraLabel19.Location = new System.Drawing.Point(307, 108);
            ultraLabel19.Margin = new Padding(3, 5, 3, 0);
            ultraLabel19.MinimumSize = new System.Drawing.Size(0, 17);
            ultraLabel19.Name = "ultraLabel19";
            ultraLabel19.Size = new System.Drawing.Size(25, 17);
            ultraLabel19.TabIndex = 197;
            ultraLabel19.Text = "Вид";
            // 
            // lblDistrictTxt
            // 
            lblDistrictTxt.AutoSize = true;
            lblDistrictTxt.Location = new System.Drawing.Point(307, 66);
            lblDistrictTxt.Margin = new Padding(3, 5, 3, 0);
            lblDistrictTxt.MinimumSize = new System.Drawing.Size(0, 17);
            lblDistrictTxt.Name = "lblDistrictTxt";
            lblDistrictTxt.Size = new System.Drawing.Size(25, 17);
            lblDistrictTxt.TabIndex = 195;
            lblDistrictTxt.Text = "Вид";
            // 
            // ultraLabel16
            // 
            ultraLabel16.Location = new System.Drawing.Point(343, 24);
            ultraLabel16.Margin = new Padding(3, 5, 3, 0);
            ultraLabel16.MinimumSize = new System.Drawing.Size(0, 16);
            ultraLabel16.Name = "ultraLabel16";
            ultraLabel16.Size = new System.Drawing.Size(99, 16);
            ultraLabel16.TabIndex = 194;
            ultraLabel16.Text = "Наименование";
            // 
            // cbCitySettlement
            // 
            cbCitySettlement.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            cbCitySettlement.AutoSize = false;
            cbCitySettlement.Location = new System.Drawing.Point(343, 124);
            cbCitySettlement.Margin = new Padding(3, 0, 3, 3);
            cbCitySettlement.Name = "cbCitySettlement";
            cbCitySettlement.Size = new System.Drawing.Size(461, 22);
            cbCitySettlement.TabIndex = 4;
            cbCitySettlement.BeforeDropDown += cbCitySettlement_BeforeDropDown;
            cbCitySettlement.ValueChanged += cbCitySettlement_ValueChanged;
            // 
            // cbPlanningStructure
            // 
            cbPlanningStructure.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            cbPlanningStructure.AutoSize = false;
            cbPlanningStructure.Location = new System.Drawing.Point(307, 208);
            cbPlanningStructure.Margin = new Padding(3, 0, 3, 3);
            cbPlanningStructure.Name = "cbPlanningStructure";
            cbPlanningStructure.Size = new System.Drawing.Size(498, 22);
            cbPlanningStructure.TabIndex = 6;
            cbPlanningStructure.BeforeDropDown += cbPlanningStructure_BeforeDropDown;
            cbPlanningStructure.ValueChanged += cbPlanningStructure_ValueChanged;
            // 
            // cbStreet
            // 
            cbStreet.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            cbStreet.AutoSize = false;
            cbStreet.Location = new System.Drawing.Point(307, 250);
            cbStreet.Margin = new Padding(3, 0, 3, 3);
            cbStreet.Name = "cbStreet";
            cbStreet.Size = new System.Drawing.Size(498, 22);
            cbStreet.TabIndex = 7;
            cbStreet.BeforeDropDown += cbStreet_BeforeDropDown;
            cbStreet.ValueChanged += cbStreet_ValueChanged;
            // 
            // cbCity
            // 
            cbCity.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            cbCity.AutoSize = false;
            cbCity.Location = new System.Drawing.Point(307, 166);
            cbCity.Margin = new Padding(3, 0, 3, 3);
            cbCity.Name = "cbCity";
            cbCity.Size = new System.Drawing.Size(498, 22);
            cbCity.TabIndex = 5;
            cbCity.BeforeDropDown += cbCity_BeforeDropDown;
            cbCity.ValueChanged += cbCity_ValueChanged;
            // 
            // cbDistrict
            // 
            cbDistrict.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            cbDistrict.AutoSize = false;
            cbDistrict.Location = new System.Drawing.Point(343, 82);
            cbDistrict.Name = "cbDistrict";
            cbDistrict.Size = new System.Drawing.Size(461, 22);
            cbDistrict.TabIndex = 3;
            cbDistrict.BeforeDropDown += cbDistrict_BeforeDropDown;
            cbDistrict.ValueChanged += cbDistrict_ValueChanged;
            // 
            // txtRegion
            // 
            appearance3.TextHAlignAsString = "Center";
            txtRegion.Appearance = appearance3;
            txtRegion.AutoSize = false;
            txtRegion.EditAs = EditAsType.Integer;
            txtRegion.InputMask = "CC";
            txtRegion.Location = new System.Drawing.Point(307, 40);
            txtRegion.Margin = new Padding(3, 0, 3, 3);
            txtRegion.Name = "txtRegion";
            txtRegion.Size = new System.Drawing.Size(30, 22);
            txtRegion.TabIndex = 1;
            // 
            // ultraLabel3
            // 
            ultraLabel3.AutoSize = true;
            ultraLabel3.Location = new System.Drawing.Point(307, 24);
            ultraLabel3.Margin = new Padding(3, 5, 3, 0);
            ultraLabel3.MinimumSize = new System.Drawing.Size(0, 17);
            ultraLabel3.Name = "ultraLabel3";
            ultraLabel3.Size = new System.Drawing.Size(25, 17);
            ultraLabel3.TabIndex = 193;
            ultraLabel3.Text = "Код";
            // 
            // lblFlat
            // 
            lblFlat.Location = new System.Drawing.Point(467, 386);
            lblFlat.Margin = new Padding(3, 5, 3, 0);
            lblFlat.MinimumSize = new System.Drawing.Size(0, 16);
            lblFlat.Name = "lblFlat";
            lblFlat.Size = new System.Drawing.Size(60, 16);
            lblFlat.TabIndex = 190;
            lblFlat.Text = "Номер";
            // 
            // lblTypeFlat
            // 
            lblTypeFlat.AutoSize = true;
            lblTypeFlat.Location = new System.Drawing.Point(307, 386);
            lblTypeFlat.Margin = new Padding(3, 5, 3, 0);
            lblTypeFlat.MinimumSize = new System.Drawing.Size(0, 16);
            lblTypeFlat.Name = "lblTypeFlat";
            lblTypeFlat.Size = new System.Drawing.Size(24, 16);
            lblTypeFlat.TabIndex = 188;
            lblTypeFlat.Text = "Тип";
            // 
            // lblStead
            // 
            lblStead.AutoSize = true;
            lblStead.Location = new System.Drawing.Point(8, 292);
            lblStead.Margin = new Padding(3, 5, 3, 1);
            lblStead.MinimumSize = new System.Drawing.Size(0, 17);
            lblStead.Name = "lblStead";
            lblStead.Size = new System.Drawing.Size(109, 17);
            lblStead.TabIndex = 178;
            lblStead.Text = "Земельный участок";
            // 
            // lblSteadTxt
            // 
            lblSteadTxt.Location = new System.Drawing.Point(307, 276);
            lblSteadTxt.Margin = new Padding(3, 5, 3, 0);
            lblSteadTxt.MinimumSize = new System.Drawing.Size(0, 16);
            lblSteadTxt.Name = "lblSteadTxt";
            lblSteadTxt.Size = new System.Drawing.Size(60, 16);
            lblSteadTxt.TabIndex = 177;
            lblSteadTxt.Text = "Номер";
            // 
            // ultraLabel14
            // 
            ultraLabel14.AutoSize = true;
            ultraLabel14.Location = new System.Drawing.Point(8, 1);
            ultraLabel14.Margin = new Padding(3, 3, 3, 1);
            ultraLabel14.MinimumSize = new System.Drawing.Size(0, 17);
            ultraLabel14.Name = "ultraLabel14";
            ultraLabel14.Size = new System.Drawing.Size(97, 17);
            ultraLabel14.TabIndex = 176;
            ultraLabel14.Text = "Почтовый индекс";
            // 
            // txtPostIndex
            // 
            appearance4.TextHAlignAsString = "Center";
            txtPostIndex.Appearance = appearance4;
            txtPostIndex.AutoSize = false;
            txtPostIndex.EditAs = EditAsType.Integer;
            txtPostIndex.InputMask = "nnnnnn";
            txtPostIndex.Location = new System.Drawing.Point(307, 1);
            txtPostIndex.Margin = new Padding(3, 0, 3, 3);
            txtPostIndex.Name = "txtPostIndex";
            txtPostIndex.Size = new System.Drawing.Size(60, 22);
            txtPostIndex.TabIndex = 147;
            // 
            // lblLeftFlat
            // 
            lblLeftFlat.AutoSize = true;
            lblLeftFlat.Location = new System.Drawing.Point(8, 400);
            lblLeftFlat.Margin = new Padding(3, 5, 3, 1);
            lblLeftFlat.MinimumSize = new System.Drawing.Size(0, 17);
            lblLeftFlat.Name = "lblLeftFlat";
            lblLeftFlat.Size = new System.Drawing.Size(246, 27);
            lblLeftFlat.TabIndex = 174;
            lblLeftFlat.Text = "Помещение в пределах здания, сооружения / \r\nмашино-место ,";
            // 
            // ultraLabel7
            // 
            ultraLabel7.AutoSize = true;
            ultraLabel7.Location = new System.Drawing.Point(8, 166);
            ultraLabel7.Margin = new Padding(3, 5, 3, 1);
            ultraLabel7.MinimumSize = new System.Drawing.Size(0, 17);
            ultraLabel7.Name = "ultraLabel7";
            ultraLabel7.Size = new System.Drawing.Size(142, 27);
            ultraLabel7.TabIndex = 173;
            ultraLabel7.Text = "Населенный пункт (город,\r\n деревня, село и прочее)";
            // 
            // ultraLabel6
            // 
            ultraLabel6.AutoSize = true;
            ultraLabel6.Location = new System.Drawing.Point(8, 250);
            ultraLabel6.Margin = new Padding(3, 5, 3, 1);
            ultraLabel6.MinimumSize = new System.Drawing.Size(0, 25);
            ultraLabel6.Name = "ultraLabel6";
            ultraLabel6.Size = new System.Drawing.Size(174, 25);
            ultraLabel6.TabIndex = 172;
            ultraLabel6.Text = "Элемент улично-дорожной сети";
            // 
            // ultraLabel5
            // 
            ultraLabel5.AutoSize = true;
            ultraLabel5.Location = new System.Drawing.Point(8, 208);
            ultraLabel5.Margin = new Padding(3, 5, 3, 1);
            ultraLabel5.MinimumSize = new System.Drawing.Size(0, 17);
            ultraLabel5.Name = "ultraLabel5";
            ultraLabel5.Size = new System.Drawing.Size(192, 17);
            ultraLabel5.TabIndex = 171;
            ultraLabel5.Text = "Элемент планировочной структуры";
            // 
            // ultraLabel4
            // 
            ultraLabel4.AutoSize = true;
            ultraLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            ultraLabel4.Location = new System.Drawing.Point(8, 124);
            ultraLabel4.Margin = new Padding(3, 5, 3, 1);
            ultraLabel4.MinimumSize = new System.Drawing.Size(0, 17);
            ultraLabel4.Name = "ultraLabel4";
            ultraLabel4.Size = new System.Drawing.Size(295, 33);
            ultraLabel4.TabIndex = 170;
            ultraLabel4.Text =
                "Городское поселение - 1 / сельское поселение - 2 /\r\nмежселенная территория в составе муниципального района - 3 /\r\nвнутригородской " +
                "район городского округа - 4";
            // 
            // lbDistrict
            // 
            lbDistrict.AutoSize = true;
            lbDistrict.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            lbDistrict.Location = new System.Drawing.Point(8, 82);
            lbDistrict.Margin = new Padding(3, 5, 3, 1);
            lbDistrict.MinimumSize = new System.Drawing.Size(0, 17);
            lbDistrict.Name = "lbDistrict";
            lbDistrict.Size = new System.Drawing.Size(298, 33);
            lbDistrict.TabIndex = 169;
            lbDistrict.Text =
                "Муниципальный район - 1 / городской округ - 2 /\r\nвнутригородская территория города федерального значения - 3" +
                " /\r\nмуниципальный округ - 4";
            // 
            // ultraLabel1
            // 
            ultraLabel1.AutoSize = true;
            ultraLabel1.Location = new System.Drawing.Point(8, 40);
            ultraLabel1.Margin = new Padding(3, 5, 3, 1);
            ultraLabel1.MinimumSize = new System.Drawing.Size(0, 17);
            ultraLabel1.Name = "ultraLabel1";
            ultraLabel1.Size = new System.Drawing.Size(69, 17);
            ultraLabel1.TabIndex = 168;
            ultraLabel1.Text = "Субъект РФ";
            // 
            // lblLefthouse
            // 
            lblLefthouse.Location = new System.Drawing.Point(8, 334);
            lblLefthouse.Margin = new Padding(3, 5, 3, 1);
            lblLefthouse.MinimumSize = new System.Drawing.Size(0, 17);
            lblLefthouse.Name = "lblLefthouse";
            lblLefthouse.Size = new System.Drawing.Size(180, 27);
            lblLefthouse.TabIndex = 205;
            lblLefthouse.Text = "Здание , Сооружение , Объект незавершенного строительства";
            // 
            // lblcbHouse
            // 
            lblcbHouse.AutoSize = true;
            lblcbHouse.Location = new System.Drawing.Point(307, 318);
            lblcbHouse.Margin = new Padding(3, 5, 3, 0);
            lblcbHouse.MinimumSize = new System.Drawing.Size(0, 17);
            lblcbHouse.Name = "lblcbHouse";
            lblcbHouse.Size = new System.Drawing.Size(39, 17);
            lblcbHouse.TabIndex = 226;
            lblcbHouse.Text = "Номер";
            // 
            // lblLeftRoom
            // 
            lblLeftRoom.AutoSize = true;
            lblLeftRoom.Location = new System.Drawing.Point(8, 446);
            lblLeftRoom.Margin = new Padding(3, 5, 3, 1);
            lblLeftRoom.MinimumSize = new System.Drawing.Size(0, 17);
            lblLeftRoom.Name = "lblLeftRoom";
            lblLeftRoom.Size = new System.Drawing.Size(183, 17);
            lblLeftRoom.TabIndex = 233;
            lblLeftRoom.Text = "Помещение в пределах квартиры";
            // 
            // lblTypeRoom
            // 
            lblTypeRoom.AutoSize = true;
            lblTypeRoom.Location = new System.Drawing.Point(307, 430);
            lblTypeRoom.Margin = new Padding(3, 5, 3, 0);
            lblTypeRoom.MinimumSize = new System.Drawing.Size(0, 16);
            lblTypeRoom.Name = "lblTypeRoom";
            lblTypeRoom.Size = new System.Drawing.Size(24, 16);
            lblTypeRoom.TabIndex = 234;
            lblTypeRoom.Text = "Тип";
            // 
            // lblRoom
            // 
            lblRoom.AutoSize = true;
            lblRoom.Location = new System.Drawing.Point(467, 430);
            lblRoom.Margin = new Padding(3, 5, 3, 0);
            lblRoom.MinimumSize = new System.Drawing.Size(0, 16);
            lblRoom.Name = "lblRoom";
            lblRoom.Size = new System.Drawing.Size(39, 16);
            lblRoom.TabIndex = 236;
            lblRoom.Text = "Номер";
            // 
            // cbCastomHouse
            // 
            cbCastomHouse.AutoSize = true;
            cbCastomHouse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            cbCastomHouse.Location = new System.Drawing.Point(13, 376);
            cbCastomHouse.Name = "cbCastomHouse";
            cbCastomHouse.Size = new System.Drawing.Size(95, 17);
            cbCastomHouse.TabIndex = 10;
            cbCastomHouse.Text = "Ввод вручную";
            cbCastomHouse.UseVisualStyleBackColor = true;
            cbCastomHouse.CheckedChanged += cbCastomHouse_CheckedChanged;
            // 
            // textBox3
            // 
            textBox3.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.StraightAlphaBlend;
            textBox3.CharacterCasing = CharacterCasing.Upper;
            textBox3.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            textBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            textBox3.Location = new System.Drawing.Point(467, 334);
            textBox3.Margin = new Padding(4, 4, 4, 7);
            textBox3.Name = "textBox3";
            textBox3.Size = new System.Drawing.Size(335, 21);
            textBox3.TabIndex = 16;
            textBox3.Visible = false;
            textBox3.ValueChanged += ComboTx_ValueChanged;
            // 
            // textBox2
            // 
            textBox2.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.StraightAlphaBlend;
            textBox2.CharacterCasing = CharacterCasing.Upper;
            textBox2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            textBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            textBox2.Location = new System.Drawing.Point(468, 334);
            textBox2.Margin = new Padding(4, 4, 4, 7);
            textBox2.Name = "textBox2";
            textBox2.Size = new System.Drawing.Size(335, 21);
            textBox2.TabIndex = 14;
            textBox2.Visible = false;
            textBox2.ValueChanged += ComboTx_ValueChanged;
            // 
            // textBox1
            // 
            textBox1.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.StraightAlphaBlend;
            textBox1.CharacterCasing = CharacterCasing.Upper;
            textBox1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            textBox1.Location = new System.Drawing.Point(468, 334);
            textBox1.Margin = new Padding(4, 4, 4, 7);
            textBox1.Name = "textBox1";
            textBox1.Size = new System.Drawing.Size(335, 21);
            textBox1.TabIndex = 12;
            textBox1.Visible = false;
            textBox1.ValueChanged += ComboTx_ValueChanged;
            // 
            // ComboT3
            // 
            ComboT3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            ComboT3.AutoSize = false;
            ComboT3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ComboT3.Location = new System.Drawing.Point(307, 334);
            ComboT3.Margin = new Padding(4);
            ComboT3.Name = "ComboT3";
            ComboT3.Size = new System.Drawing.Size(143, 24);
            ComboT3.TabIndex = 15;
            ComboT3.Visible = false;
            ComboT3.ValueChanged += ComboTx_ValueChanged;
            // 
            // ComboT2
            // 
            ComboT2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            ComboT2.AutoSize = false;
            ComboT2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ComboT2.Location = new System.Drawing.Point(307, 334);
            ComboT2.Margin = new Padding(4);
            ComboT2.Name = "ComboT2";
            ComboT2.Size = new System.Drawing.Size(143, 24);
            ComboT2.TabIndex = 13;
            ComboT2.Visible = false;
            ComboT2.ValueChanged += ComboTx_ValueChanged;
            // 
            // ComboT1
            // 
            ComboT1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            ComboT1.AutoSize = false;
            ComboT1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ComboT1.Location = new System.Drawing.Point(307, 334);
            ComboT1.Margin = new Padding(4);
            ComboT1.Name = "ComboT1";
            ComboT1.Size = new System.Drawing.Size(142, 24);
            ComboT1.TabIndex = 11;
            ComboT1.Visible = false;
            ComboT1.ValueChanged += ComboTx_ValueChanged;
            // 
            // ultraLabelT3
            // 
            ultraLabelT3.AutoSize = true;
            ultraLabelT3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ultraLabelT3.Location = new System.Drawing.Point(307, 318);
            ultraLabelT3.Margin = new Padding(4, 6, 4, 1);
            ultraLabelT3.MinimumSize = new System.Drawing.Size(0, 16);
            ultraLabelT3.Name = "ultraLabelT3";
            ultraLabelT3.Size = new System.Drawing.Size(24, 16);
            ultraLabelT3.TabIndex = 246;
            ultraLabelT3.Text = "Тип";
            ultraLabelT3.Visible = false;
            // 
            // ultraLabelT2
            // 
            ultraLabelT2.AutoSize = true;
            ultraLabelT2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ultraLabelT2.Location = new System.Drawing.Point(307, 318);
            ultraLabelT2.Margin = new Padding(4, 6, 4, 1);
            ultraLabelT2.MinimumSize = new System.Drawing.Size(0, 16);
            ultraLabelT2.Name = "ultraLabelT2";
            ultraLabelT2.Size = new System.Drawing.Size(24, 16);
            ultraLabelT2.TabIndex = 243;
            ultraLabelT2.Text = "Тип";
            ultraLabelT2.Visible = false;
            // 
            // ultraLabelT1
            // 
            ultraLabelT1.AutoSize = true;
            ultraLabelT1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ultraLabelT1.Location = new System.Drawing.Point(307, 318);
            ultraLabelT1.Margin = new Padding(4, 6, 4, 1);
            ultraLabelT1.MinimumSize = new System.Drawing.Size(0, 16);
            ultraLabelT1.Name = "ultraLabelT1";
            ultraLabelT1.Size = new System.Drawing.Size(24, 16);
            ultraLabelT1.TabIndex = 240;
            ultraLabelT1.Text = "Тип";
            ultraLabelT1.Visible = false;
            // 
            // ultraLabelB3
            // 
            ultraLabelB3.AutoSize = true;
            ultraLabelB3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ultraLabelB3.Location = new System.Drawing.Point(467, 318);
            ultraLabelB3.Margin = new Padding(4, 6, 4, 1);
            ultraLabelB3.MinimumSize = new System.Drawing.Size(0, 16);
            ultraLabelB3.Name = "ultraLabelB3";
            ultraLabelB3.Size = new System.Drawing.Size(39, 16);
            ultraLabelB3.TabIndex = 247;
            ultraLabelB3.Text = "Номер";
            ultraLabelB3.Visible = false;
            // 
            // ultraLabelB2
            // 
            ultraLabelB2.AutoSize = true;
            ultraLabelB2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ultraLabelB2.Location = new System.Drawing.Point(467, 318);
            ultraLabelB2.Margin = new Padding(4, 6, 4, 1);
            ultraLabelB2.MinimumSize = new System.Drawing.Size(0, 16);
            ultraLabelB2.Name = "ultraLabelB2";
            ultraLabelB2.Size = new System.Drawing.Size(39, 16);
            ultraLabelB2.TabIndex = 244;
            ultraLabelB2.Text = "Номер";
            ultraLabelB2.Visible = false;
            // 
            // ultraLabelB1
            // 
            ultraLabelB1.AutoSize = true;
            ultraLabelB1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ultraLabelB1.Location = new System.Drawing.Point(467, 318);
            ultraLabelB1.Margin = new Padding(4, 6, 4, 1);
            ultraLabelB1.MinimumSize = new System.Drawing.Size(0, 16);
            ultraLabelB1.Name = "ultraLabelB1";
            ultraLabelB1.Size = new System.Drawing.Size(39, 16);
            ultraLabelB1.TabIndex = 241;
            ultraLabelB1.Text = "Номер";
            ultraLabelB1.Visible = false;
            // 
            // cbTypeFlat
            // 
            cbTypeFlat.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            cbTypeFlat.AutoSize = false;
            cbTypeFlat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            cbTypeFlat.Location = new System.Drawing.Point(307, 402);
            cbTypeFlat.Margin = new Padding(4);
            cbTypeFlat.Name = "cbTypeFlat";
            cbTypeFlat.Size = new System.Drawing.Size(143, 24);
            cbTypeFlat.TabIndex = 17;
            cbTypeFlat.ValueChanged += cbTypeFlat_ValueChanged;
            // 
            // cbTypeRoom
            // 
            cbTypeRoom.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            cbTypeRoom.AutoSize = false;
            cbTypeRoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            cbTypeRoom.Location = new System.Drawing.Point(307, 446);
            cbTypeRoom.Margin = new Padding(4);
            cbTypeRoom.Name = "cbTypeRoom";
            cbTypeRoom.Size = new System.Drawing.Size(143, 24);
            cbTypeRoom.TabIndex = 19;
            cbTypeRoom.ValueChanged += cbTypeRoom_ValueChanged;
            // 
            // txtFlat
            // 
            txtFlat.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.StraightAlphaBlend;
            txtFlat.CharacterCasing = CharacterCasing.Upper;
            txtFlat.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            txtFlat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            txtFlat.Location = new System.Drawing.Point(467, 402);
            txtFlat.Margin = new Padding(4, 4, 4, 7);
            txtFlat.Name = "txtFlat";
            txtFlat.Size = new System.Drawing.Size(335, 21);
            txtFlat.TabIndex = 18;
            txtFlat.ValueChanged += cbTypeFlat_ValueChanged;
            // 
            // txtRoom
            // 
            txtRoom.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.StraightAlphaBlend;
            txtRoom.CharacterCasing = CharacterCasing.Upper;
            txtRoom.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            txtRoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            txtRoom.Location = new System.Drawing.Point(467, 446);
            txtRoom.Margin = new Padding(4, 4, 4, 7);
            txtRoom.Name = "txtRoom";
            txtRoom.Size = new System.Drawing.Size(335, 21);
            txtRoom.TabIndex = 20;
            txtRoom.ValueChanged += cbTypeRoom_ValueChanged;
            // 
            // ultraLabel9
            // 
            ultraLabel9.Location = new System.Drawing.Point(343, 66);
            ultraLabel9.Margin = new Padding(3, 5, 3, 0);
            ultraLabel9.MinimumSize = new System.Drawing.Size(0, 16);
            ultraLabel9.Name = "ultraLabel9";
            ultraLabel9.Size = new System.Drawing.Size(99, 16);
            ultraLabel9.TabIndex = 255;
            ultraLabel9.Text = "Наименование";
            // 
            // AddressFiasView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ultraLabel9);
            Controls.Add(txtRoom);
            Controls.Add(txtFlat);
            Controls.Add(cbTypeRoom);
            Controls.Add(cbTypeFlat);
            Controls.Add(textBox3);
            Controls.Add(textBox2);
            Controls.Add(textBox1);
            Controls.Add(ComboT3);
            Controls.Add(ComboT2);
            Controls.Add(ComboT1);
            Controls.Add(ultraLabelT3);
            Controls.Add(ultraLabelT2);
            Controls.Add(ultraLabelT1);
            Controls.Add(ultraLabelB3);
            Controls.Add(ultraLabelB2);
            Controls.Add(ultraLabelB1);
            Controls.Add(cbCastomHouse);
            Controls.Add(lblRoom);
            Controls.Add(lblTypeRoom);
            Controls.Add(lblLeftRoom);
            Controls.Add(lblLefthouse);
            Controls.Add(cbHouse);
            Controls.Add(cbStead);
            Controls.Add(cbRegion);
            Controls.Add(txtCitySettlement);
            Controls.Add(txtDistrict);
            Controls.Add(ultraLabel26);
            Controls.Add(ultraLabel24);
            Controls.Add(ultraLabel22);
            Controls.Add(ultraLabel20);
            Controls.Add(ultraLabel19);
            Controls.Add(lblDistrictTxt);
            Controls.Add(ultraLabel16);
            Controls.Add(cbCitySettlement);
            Controls.Add(cbPlanningStructure);
            Controls.Add(cbStreet);
            Controls.Add(cbCity);
            Controls.Add(cbDistrict);
            Controls.Add(txtRegion);
            Controls.Add(ultraLabel3);
            Controls.Add(lblFlat);
            Controls.Add(lblTypeFlat);
            Controls.Add(lblStead);
            Controls.Add(lblSteadTxt);
            Controls.Add(ultraLabel14);
            Controls.Add(txtPostIndex);
            Controls.Add(lblLeftFlat);
            Controls.Add(ultraLabel7);
            Controls.Add(ultraLabel6);
            Controls.Add(ultraLabel5);
            Controls.Add(ultraLabel4);
            Controls.Add(lbDistrict);
            Controls.Add(ultraLabel1);
            Controls.Add(lblcbHouse);
            Margin = new System.Windows.Forms.Padding(4);
            MinimumSize = new System.Drawing.Size(788, 470);
            Name = "AddressFiasView";
            Size = new System.Drawing.Size(818, 480);
            ((System.ComponentModel.ISupportInitialize)cbHouse).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbStead).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbRegion).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbCitySettlement).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbPlanningStructure).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbStreet).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbCity).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbDistrict).EndInit();
            ((System.ComponentModel.ISupportInitialize)textBox3).EndInit();
            ((System.ComponentModel.ISupportInitialize)textBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)textBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)ComboT3).EndInit();
            ((System.ComponentModel.ISupportInitialize)ComboT2).EndInit();
            ((System.ComponentModel.ISupportInitialize)ComboT1).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbTypeFlat).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbTypeRoom).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtFlat).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtRoom).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
