/*
 * Extends the FIAS address view with the tax-office codes (NO and TU) and the OKATO and OKTMO
 * codes and names for the chosen address level, plus the municipal and administrative address
 * strings. SetIndex and Bind read these codes from the selected part or the stored address, look
 * up each in its directory and fill the name boxes. SetIndex also stores the looked-up records in
 * four fields, which CheckAddressDetails then reads to colour the code boxes and attach tooltips
 * when a record's VID or validity period fails the checks. OnResize places the extra rows below
 * the base layout, shifting them by whether ComboT1 and the land plot are shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonComponents.Utils;
using ObteTor.Classifiers.FIAS;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;

namespace ObteTor.Classifiers.Controls
{
  public partial class AddressFiasExtendetView : AddressFiasView
  {
    /// <summary>
    /// Records from the last SetIndex lookup, read afterwards by CheckAddressDetails; Bind uses
    /// local records and leaves these unchanged.
    /// </summary>
    private SounValue sounNO;
    private SounValue sounTU;
    private DictionaryValue dictionaryOktmo;
    private DictionaryValue dictionaryOkato;

    /// <summary>
    /// The fields start as empty records, so CheckAddressDetails has non-null objects even before
    /// the first SetIndex.
    /// </summary>
    public AddressFiasExtendetView()
    {
      InitializeComponent();
      
      sounNO = new SounValue();
      sounTU = new SounValue();      
      dictionaryOktmo = new DictionaryValue();      
      dictionaryOkato = new DictionaryValue();
    }

    /// <summary>
    /// Refreshes the code boxes for the address level just chosen, then re-runs the highlight
    /// checks; all four lookup fields are rebuilt on every call.
    /// </summary>
    protected override void SetIndex(RankAddressObjectMun level)
    {
      string strNOIUL = string.Empty;
      string strTU = string.Empty;
      string okato = "";
      string oktmo = "";

      // Reset before any lookup, so a level without details or without a code keeps a fresh record
      // instead of the previous level's record.
      sounNO = new SounValue();
      sounTU = new SounValue();
      dictionaryOktmo = new DictionaryValue();
      dictionaryOkato = new DictionaryValue();

      // The base step runs first; the address strings copied at the end are taken as they stand
      // after it.
      base.SetIndex(level);
      try
      {
        // The selected item of the combo for this level; the null checks below cover both a
        // missing part and a part with no details.
        AddressPart currPart = GetTypedListObject<AddressPart>(ComboBoxes[level]);
        // With no part or no details at this level the codes and names are cleared, like the post index.
        if (currPart?.AddressDetails == null) txtNO.Text = txtNOName.Text = txtTU.Text = txtTUName.Text = txtOktmo.Text = txtOktmoName.Text = txtOkato.Text = txtOkatoName.Text = string.Empty;
        
        if (currPart != null)
        {
          if (currPart.AddressDetails != null)          
          {
            txtNO.Text = string.Empty;
            txtNOName.Text = string.Empty;
            txtTUName.Text = string.Empty;
            txtOktmoName.Text = string.Empty;
            txtOkatoName.Text = string.Empty;
            // Physical entities use the Fl pair of codes; every other entity type uses the Ul
            // pair; a null code leaves the empty string, so no lookup follows.
            if (EntityType == EntityTypeEnum.Physical)
            {
              if (currPart.AddressDetails.IfnsCodeFl != null)
              {
                strNOIUL = currPart.AddressDetails.IfnsCodeFl;
              }
              if (currPart.AddressDetails.IfnsCodeTFl != null)
              {
                strTU = currPart.AddressDetails.IfnsCodeTFl;
              }
            }
            else
            {
              if (currPart.AddressDetails.IfnsCodeUl != null)
              {
                strNOIUL = currPart.AddressDetails.IfnsCodeUl;
              }
              if (currPart.AddressDetails.IfnsCodeTUl != null)
              {
                strTU = currPart.AddressDetails.IfnsCodeTUl;
              }
            }
            txtNO.Text = strNOIUL;
            // Only a non-empty code is looked up; a null record or a null Description leaves the
            // name box empty as cleared above.
            if (strNOIUL != "")
            {
              sounNO = GetSOUNDictRecord(strNOIUL);
              if (sounNO != null)
                if (sounNO.Description != null)
                  txtNOName.Text = sounNO.Description;
            }
            txtTU.Text = strTU;
            if (strTU != "")
            {
              // The TU record replaces the fresh one only when a TU code exists, so an empty TU
              // code keeps the reset record for the period check.
              sounTU = GetSOUNDictRecord(strTU);
              if (sounTU != null)
                if (sounTU.Description != null)
                  txtTUName.Text = sounTU.Description;
            }
            
            // A null OKTMO clears both boxes and keeps the fresh record set at the start of the
            // method.
            if (currPart.AddressDetails.Oktmo != null)
            {
              oktmo = currPart.AddressDetails.Oktmo;
              txtOktmo.Text = oktmo;
              dictionaryOktmo = GetOKTMODictRecord(oktmo);
              if (dictionaryOktmo != null)
                if (dictionaryOktmo.Description != null)
                  txtOktmoName.Text = dictionaryOktmo.Description;
            }
            else
            {              
              txtOktmo.Text = string.Empty;
              txtOktmoName.Text = string.Empty;
            }
            if (currPart.AddressDetails.Okato != null)
            {
              okato = currPart.AddressDetails.Okato;
              txtOkato.Text = okato;
              dictionaryOkato = GetOKATODictRecord(okato);
              if (dictionaryOkato != null)
                if (dictionaryOkato.Description != null)
                  txtOkatoName.Text = dictionaryOkato.Description;
            }
            else
            {
              txtOkato.Text = string.Empty;
              txtOkatoName.Text = string.Empty;
            }
          }
        }
        // Copied on every path, including when no part is selected.
        txtAddressMun.Text = strAddressMun;
        txtAddressKLADR.Text = strAddressKLADR;
        // Must come after the lookups, since it reads the four record fields and txtNO.Text set
        // above.
        CheckAddressDetails();      
      }
      catch (Exception e)
      {
        // Any exception is reported here and not rethrown, so boxes and fields may be left partly
        // updated.
        ExceptionHandler.ProcessError(ServiceCollection, e, "Возникла непредвиденная ситуация.");
      }
      
    }   
        
    /// <summary>
    /// Places the extra rows by fixed coordinates after the base layout.
    /// </summary>
    public override void OnResize()
    {
      const int LandPlotHeight = 42;

      base.OnResize();
       
      // Hiding the land plot pulls every extra row up by 42 pixels.
      var iShiftY = _ShowLandPlot ? 0 : LandPlotHeight;
      // A visible ComboT1 puts every row 62 pixels lower than the other branch; e.g. ComboT1
      // visible and land plot hidden gives Height 754 - 42 = 712 and the NO row at y 624 - 42 =
      // 582.
      if (ComboT1.Visible)
      {
        this.Height = 754 - iShiftY;

        lblAddtMun.Location = new Point(10, 536 - iShiftY);
        txtAddressMun.Location = new Point(10, 552 - iShiftY);
        lblAddtAdm.Location = new Point(10, 577 - iShiftY);
        txtAddressKLADR.Location = new Point(10, 594 - iShiftY);
        
        lblNO.Location = new Point(19, 624 - iShiftY);
        txtNO.Location = new Point(119, 624 - iShiftY);
        txtNOName.Location = new Point(221, 624 - iShiftY);

        lblTU.Location = new Point(19, 654 - iShiftY);
        txtTU.Location = new Point(119, 654 - iShiftY);
        txtTUName.Location = new Point(221, 654 - iShiftY);

        lblOkato.Location = new Point(17, 684 - iShiftY);
        txtOkato.Location = new Point(119, 684 - iShiftY);
        txtOkatoName.Location = new Point(221, 684 - iShiftY);

        // In this branch the last row is 28 pixels below the one above, not 30.
        lblOktmo.Location = new Point(19, 712 - iShiftY);
        txtOktmo.Location = new Point(119, 712 - iShiftY);        
        txtOktmoName.Location = new Point(221, 712 - iShiftY);
      }
      else
      {
        this.Height = 692 - iShiftY;

        lblAddtMun.Location = new Point(10, 474 - iShiftY);
        txtAddressMun.Location = new Point(10, 490 - iShiftY);
        lblAddtAdm.Location = new Point(10, 515 - iShiftY);
        txtAddressKLADR.Location = new Point(10, 532 - iShiftY);

        lblNO.Location = new Point(19, 562 - iShiftY);
        txtNO.Location = new Point(119, 562 - iShiftY);
        txtNOName.Location = new Point(221, 562 - iShiftY);

        lblTU.Location = new Point(19, 592 - iShiftY);
        txtTU.Location = new Point(119, 592 - iShiftY);
        txtTUName.Location = new Point(221, 592 - iShiftY);

        lblOkato.Location = new Point(19, 622 - iShiftY);
        txtOkato.Location = new Point(119, 622 - iShiftY);
        txtOkatoName.Location = new Point(221, 622 - iShiftY);

        lblOktmo.Location = new Point(19, 652 - iShiftY);
        txtOktmo.Location = new Point(119, 652 - iShiftY);
        txtOktmoName.Location = new Point(221, 652 - iShiftY);
      }
    }

    /// <summary>
    /// After the base recomputes the address texts, mirrors the two strings into this view's boxes;
    /// errors are reported, not thrown.
    /// </summary>
    protected override void SetAddrsTexts()
    {
      base.SetAddrsTexts();
      try
      {
        txtAddressMun.Text = strAddressMun;
        txtAddressKLADR.Text = strAddressKLADR;
      }
      catch (Exception e)
      {
        ExceptionHandler.ProcessError(ServiceCollection, e, "Возникла непредвиденная ситуация.");
      }      
    }

    /// <summary>
    /// Colours txtNO, txtTU, txtOkato and txtOktmo and sets their tooltips from the stored records;
    /// nothing is changed at all when _CheckVID is false.
    /// </summary>
    private void CheckAddressDetails()
    {
      Infragistics.Win.Appearance appear_NO = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appear_TU = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appear_Okato = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appear_Oktmo = new Infragistics.Win.Appearance();

      string tooltip_StrNO = "";
      string tooltip_StrTU = "";
      string tooltip_Okato = "";
      string tooltip_Oktmo = "";

      // The period check is nested inside this block, so with _CheckVID off no period check runs
      // either.
      if (_CheckVID)
      {
      
        // Cleared before each run, so it reflects only this pass.
        InvalidVID = false;
 
        // Legal entities; BankWorkWithForeign has its own list below.
        if (EntityType == EntityTypeEnum.Legal)
        {
          // The VID check runs only when a NO code is shown.
          if (sounNO != null && txtNO.Text != "")
          { 
            if (sounNO.VID == null)
            {
              // Red marks a record with no VID; the message names the Ul or Fl code path that was
              // read.
              appear_NO.ForeColor = Color.Red;
              tooltip_StrNO = ".AddressDetails.IfnsCodeUl.VID is null";
            }
            else if (sounNO.VID != "21" && sounNO.VID != "30" && sounNO.VID != "31" && sounNO.VID != "38"
                    && sounNO.VID != "40" && sounNO.VID != "41" && sounNO.VID != "42" && sounNO.VID != "43"
                    && sounNO.VID != "50" && sounNO.VID != "52" && sounNO.VID != "58" && sounNO.VID != "60")
            {
              // Orange marks a VID outside the list allowed for this entity type; Legal allows
              // these 12 values.
              appear_NO.ForeColor = Color.FromArgb(255, 128, 0);
              tooltip_StrNO = "Неверное значение кода НО в ФИАС для адреса ЮЛ: вид кода НО в СОУН должен принимать одно из следующих значений: "
                              + "21, 30, 31, 38, 40, 41, 42, 43, 50, 52, 58, 60";
              InvalidVID = true;
            }
          }        
        }        
        else if (EntityType == EntityTypeEnum.Physical)
        {            
          // Physical allows 9 values: the Legal list without 38, 40 and 58.
          if (sounNO != null && txtNO.Text != "")
          {
            if (sounNO.VID == null)
            {
              appear_NO.ForeColor = Color.Red;
              tooltip_StrNO = ".AddressDetails.IfnsCodeFl.VID is null";
            }
            else if (sounNO.VID != "21" && sounNO.VID != "30" && sounNO.VID != "31" && sounNO.VID != "41"
                    && sounNO.VID != "42" && sounNO.VID != "43" && sounNO.VID != "50" && sounNO.VID != "52" && sounNO.VID != "60")
            {
              appear_NO.ForeColor = Color.FromArgb(255, 128, 0);
              tooltip_StrNO = "Неверное значение кода НО в ФИАС для адреса ФЛ: вид кода НО в СОУН должен принимать одно из следующих значений: "
                              + "21, 30, 31, 41, 42, 43, 50, 52, 60";
              InvalidVID = true;
            }
          }
        }        
        else if (EntityType == EntityTypeEnum.Foreign)
        {
          // Foreign allows 15 values: the Legal list plus 35, 39 and 55.
          if (sounNO != null  && txtNO.Text != "")
          {
            if (sounNO.VID == null)
            {
              appear_NO.ForeColor = Color.Red;
              tooltip_StrNO = ".AddressDetails.IfnsCodeUl.VID is null";
            }
            else if (sounNO.VID != "21" && sounNO.VID != "30" && sounNO.VID != "31" && sounNO.VID != "35" && sounNO.VID != "38"
                    && sounNO.VID != "39" && sounNO.VID != "40" && sounNO.VID != "41" && sounNO.VID != "42" && sounNO.VID != "43"
                    && sounNO.VID != "50" && sounNO.VID != "52" && sounNO.VID != "55" && sounNO.VID != "58" && sounNO.VID != "60")
            {
              appear_NO.ForeColor = Color.FromArgb(255, 128, 0);
              tooltip_StrNO = "Неверное значение кода НО в ФИАС для адреса ИО: вид кода НО в СОУН должен принимать одно из следующих значений: "
                              + "21, 30, 31, 35, 38, 39, 40, 41, 42, 43, 50, 52, 55, 58, 60";
              InvalidVID = true;
            }
          }
        }        
        else if (EntityType == EntityTypeEnum.BankWorkWithForeign)
        {
          // BankWorkWithForeign allows 13 values: the Legal list plus 39; an EntityType outside
          // these four gets no VID check.
          if (sounNO != null && txtNO.Text != "")
          {
            if (sounNO.VID == null)
            {
              appear_NO.ForeColor = Color.Red;
              tooltip_StrNO = ".AddressDetails.IfnsCodeUl.VID is null";
            }
            else if (sounNO.VID != "21" && sounNO.VID != "30" && sounNO.VID != "31" && sounNO.VID != "38" && sounNO.VID != "39"
                    && sounNO.VID != "40" && sounNO.VID != "41" && sounNO.VID != "42" && sounNO.VID != "43"
                    && sounNO.VID != "50" && sounNO.VID != "52" && sounNO.VID != "58" && sounNO.VID != "60")
            {
              appear_NO.ForeColor = Color.FromArgb(255, 128, 0);
              tooltip_StrNO = "Неверное значение кода НО в ФИАС для адреса ЮЛ: вид кода НО в СОУН должен принимать одно из следующих значений: "
                              + "21, 30, 31, 38, 39, 40, 41, 42, 43, 50, 52, 58, 60";
              InvalidVID = true;
            }
          }
        }        

        // Runs after the VID check and overwrites its colour and tooltip for NO when the period
        // fails, so a red null-VID mark turns orange with the period message.
        if (_CheckPeriod)
        {
          InvalidPeriod = false;

          // Both branches run the same NO and TU checks.
          if (EntityType == EntityTypeEnum.Physical)
          {
            if (sounNO != null)
            {           
              // A record with either date null is skipped; otherwise the current time must lie
              // within the start and end dates, both ends included.
              if (sounNO.StartDate != null && sounNO.EndDate != null)
                if ((!(sounNO.StartDate <= DateTime.Now) || !(DateTime.Now <= sounNO.EndDate)))
                {
                  appear_NO.ForeColor = Color.FromArgb(255, 128, 0);
                  // With start S and end E the tooltip reads the prefix, then " S <-> E]".
                  tooltip_StrNO = string.Format("{0} {1} <-> {2}{3}", "Неактуальный код НО в ФИАС. [", sounNO.StartDate.ToString(), sounNO.EndDate.ToString(), "]");
                  InvalidPeriod = true;
                }
            }

            if (sounTU != null)
            {            
              if (sounTU.StartDate != null && sounTU.EndDate != null)
                if ((!(sounTU.StartDate <= DateTime.Now) || !(DateTime.Now <= sounTU.EndDate)))
                {
                  appear_TU.ForeColor = Color.FromArgb(255, 128, 0);
                  tooltip_StrTU = string.Format("{0} {1} <-> {2}{3}", "Неактуальный код ТУ в ФИАС. [", sounTU.StartDate.ToString(), sounTU.EndDate.ToString(), "]");
                  InvalidPeriod = true;
                }
            }        
          }
          else
          {
            if (sounNO != null)
            {            
              if (sounNO.StartDate != null && sounNO.EndDate != null)
                if ((!(sounNO.StartDate <= DateTime.Now) || !(DateTime.Now <= sounNO.EndDate)))
                {
                  appear_NO.ForeColor = Color.FromArgb(255, 128, 0);
                  tooltip_StrNO = string.Format("{0} {1} <-> {2}{3}", "Неактуальный код НО в ФИАС. [", sounNO.StartDate.ToString(), sounNO.EndDate.ToString(), "]");
                  InvalidPeriod = true;
                }
            }

            if (sounTU != null)
            {            
              if (sounTU.StartDate != null && sounTU.EndDate != null)
                if ((!(sounTU.StartDate <= DateTime.Now) || !(DateTime.Now <= sounTU.EndDate)))
                {
                  appear_TU.ForeColor = Color.FromArgb(255, 128, 0);
                  tooltip_StrTU = string.Format("{0} {1} <-> {2}{3}", "Неактуальный код ТУ в ФИАС. [", sounTU.StartDate.ToString(), sounTU.EndDate.ToString(), "]");
                  InvalidPeriod = true;
                }
            }        
          }

          // OKATO and OKTMO are checked alike for every entity type.
          if (dictionaryOkato != null)
          {
            if (dictionaryOkato.StartDate != null && dictionaryOkato.EndDate != null)
              if ((!(dictionaryOkato.StartDate <= DateTime.Now) || !(DateTime.Now <= dictionaryOkato.EndDate)))
              {
                appear_Okato.ForeColor = Color.FromArgb(255, 128, 0);
                tooltip_Okato = string.Format("{0} {1} <-> {2}{3}", "Неактуальный OKATO в ФИАС. [", dictionaryOkato.StartDate.ToString(), dictionaryOkato.EndDate.ToString(), "]");
                InvalidPeriod = true;
              }
          }

          if (dictionaryOktmo != null)
          {          
            if (dictionaryOktmo.StartDate != null && dictionaryOktmo.EndDate != null)
              if ((!(dictionaryOktmo.StartDate <= DateTime.Now) || !(DateTime.Now <= dictionaryOktmo.EndDate)))
              {
                appear_Oktmo.ForeColor = Color.FromArgb(255, 128, 0);
                tooltip_Oktmo = string.Format("{0} {1} <-> {2}{3}", "Неактуальный OKTMO в ФИАС. [", dictionaryOktmo.StartDate.ToString(), dictionaryOktmo.EndDate.ToString(), "]");
                InvalidPeriod = true;
              }
          }        
        }      
      
        // A new appearance without ForeColor is assigned when a box passed, which drops any
        // earlier highlight.
        txtNO.Appearance = appear_NO;      
        // Turned off first and on again only when a message exists; an inactive tooltip shows
        // nothing, even if it keeps older text.
        toolTipNO.Active = false;
        if (tooltip_StrNO != "")
        {
          toolTipNO.Active = true;
          toolTipNO.SetToolTip(txtNO, tooltip_StrNO);
        }      

        txtTU.Appearance = appear_TU;      
        toolTipTU.Active = false;
        if (tooltip_StrTU != "")
        {        
          toolTipTU.Active = true;        
          toolTipTU.SetToolTip(txtTU, tooltip_StrTU);      
        }

        txtOkato.Appearance = appear_Okato;     
        toolTipOKATO.Active = false;
        if (tooltip_Okato != "")
        {        
          toolTipOKATO.Active = true;                
          toolTipOKATO.SetToolTip(txtOkato, tooltip_Okato);
        }
 
        txtOktmo.Appearance = appear_Oktmo;      
        toolTipOKTMO.Active = false;
        if (tooltip_Oktmo != "")
        {       
          toolTipOKTMO.Active = true;             
          toolTipOKTMO.SetToolTip(txtOktmo, tooltip_Oktmo);
        }      
      }
    }

    /// <summary>
    /// Fills the NO and TU codes and names from a stored address, then shows both address strings
    /// as base.Bind left them, even when details are null.
    /// </summary>
    protected override void Bind(AddressItem address, bool NullAddress = false)
    {
      // The base binds the main address first; the stored details then override the code boxes.
      base.Bind(address, NullAddress);      
      if (address.AddressDetails != null)
      {
        // Only a non-blank stored post index replaces the one already in the box.
        if (!string.IsNullOrWhiteSpace(address.AddressDetails.PostIndex)) txtPostIndex.Text = address.AddressDetails.PostIndex;        

        string StrNOIUL = string.Empty;
        string StrTU = string.Empty;
        // Same entity split as in SetIndex: Fl codes for Physical, Ul codes for all others.
        if (EntityType == EntityTypeEnum.Physical)
        {
          StrNOIUL = address.AddressDetails.IfnsCodeFl;                    
          StrTU = address.AddressDetails.IfnsCodeTFl;
        }
        else
        {
          StrNOIUL = address.AddressDetails.IfnsCodeUl;          
          StrTU = address.AddressDetails.IfnsCodeTUl;
        }

        txtNO.Text = StrNOIUL;
        txtTU.Text = StrTU;        

        // A null record leaves a null name, and the box shows no text.
        SounValue dictionaryNOIUL = GetSOUNDictRecord(StrNOIUL);
        txtNOName.Text = dictionaryNOIUL?.Description;

        SounValue dictionaryTU = GetSOUNDictRecord(StrTU);
        txtTUName.Text = dictionaryTU?.Description;
      }
      // Copied even when the stored details are null.
      txtAddressMun.Text = strAddressMun;
      txtAddressKLADR.Text = strAddressKLADR;
    }

    /// <summary>
    /// Replaces every typed character with the null character.
    /// </summary>
    private void TxtOktmoKeyPress(object sender, KeyPressEventArgs e)
    {
      e.KeyChar = (char)0;
    }

    #region Component Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // components owns the four tooltips, so disposing it disposes them too.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the extra controls: NO and TU take up to 4 digits, OKATO 11 and OKTMO 8, each name
    /// box is read-only and skipped by Tab, and every SetChildIndex call to 0 moves that control to
    /// the front, so the last ones moved sit on top.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      this.txtAddressKLADR = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.lblAddtAdm = new Infragistics.Win.Misc.UltraLabel();
      this.txtAddressMun = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.lblAddtMun = new Infragistics.Win.Misc.UltraLabel();
      this.txtOkatoName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.lblOkato = new Infragistics.Win.Misc.UltraLabel();
      this.txtOkato = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
      this.txtOktmoName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.lblOktmo = new Infragistics.Win.Misc.UltraLabel();
      this.txtOktmo = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
      this.lblTU = new Infragistics.Win.Misc.UltraLabel();
      this.txtTU = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
      this.lblNO = new Infragistics.Win.Misc.UltraLabel();
      this.txtNO = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
      this.txtNOName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.txtTUName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.toolTipNO = new System.Windows.Forms.ToolTip(this.components);
      this.toolTipTU = new System.Windows.Forms.ToolTip(this.components);
      this.toolTipOKATO = new System.Windows.Forms.ToolTip(this.components);
      this.toolTipOKTMO = new System.Windows.Forms.ToolTip(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.cbHouse)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbStead)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbRegion)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbCitySettlement)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbPlanningStructure)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbStreet)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbCity)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbDistrict)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textBox3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textBox2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ComboT3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ComboT2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ComboT1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbTypeFlat)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbTypeRoom)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtFlat)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtRoom)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtAddressKLADR)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtAddressMun)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtOkatoName)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtOktmoName)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtNOName)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtTUName)).BeginInit();
      this.SuspendLayout();
      // 
      // ultraLabel19
      // 
      this.ultraLabel19.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
      this.ultraLabel19.MinimumSize = new System.Drawing.Size(0, 21);
      this.ultraLabel19.Size = new System.Drawing.Size(29, 21);
      // 
      // lblDistrictTxt
      // 
      this.lblDistrictTxt.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
      this.lblDistrictTxt.MinimumSize = new System.Drawing.Size(0, 21);
      this.lblDistrictTxt.Size = new System.Drawing.Size(29, 21);
      // 
      // ultraLabel3
      // 
      this.ultraLabel3.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
      this.ultraLabel3.MinimumSize = new System.Drawing.Size(0, 21);
      this.ultraLabel3.Size = new System.Drawing.Size(29, 21);
      // 
      // lblTypeFlat
      // 
      this.lblTypeFlat.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
      this.lblTypeFlat.MinimumSize = new System.Drawing.Size(0, 21);
      this.lblTypeFlat.Size = new System.Drawing.Size(28, 21);
      // 
      // lblStead
      // 
      this.lblStead.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
      this.lblStead.MinimumSize = new System.Drawing.Size(0, 21);
      this.lblStead.Size = new System.Drawing.Size(129, 21);
      // 
      // ultraLabel14
      // 
      this.ultraLabel14.Margin = new System.Windows.Forms.Padding(4, 4, 4, 1);
      this.ultraLabel14.MinimumSize = new System.Drawing.Size(0, 21);
      this.ultraLabel14.Size = new System.Drawing.Size(114, 21);
      // 
      // lblLeftFlat
      // 
      this.lblLeftFlat.Location = new System.Drawing.Point(8, 402);
      this.lblLeftFlat.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
      this.lblLeftFlat.MinimumSize = new System.Drawing.Size(0, 21);
      // 
      // ultraLabel7
      // 
      this.ultraLabel7.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
      this.ultraLabel7.MinimumSize = new System.Drawing.Size(0, 21);
      this.ultraLabel7.Size = new System.Drawing.Size(168, 32);
      // 
      // ultraLabel6
      // 
      this.ultraLabel6.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
      this.ultraLabel6.MinimumSize = new System.Drawing.Size(0, 31);
      this.ultraLabel6.Size = new System.Drawing.Size(205, 31);
      // 
      // ultraLabel5
      // 
      this.ultraLabel5.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
      this.ultraLabel5.MinimumSize = new System.Drawing.Size(0, 21);
      this.ultraLabel5.Size = new System.Drawing.Size(227, 21);
      // 
      // ultraLabel4
      // 
      this.ultraLabel4.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
      this.ultraLabel4.MinimumSize = new System.Drawing.Size(0, 21);
      this.ultraLabel4.Size = new System.Drawing.Size(368, 42);
      // 
      // lbDistrict
      // 
      this.lbDistrict.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
      this.lbDistrict.MinimumSize = new System.Drawing.Size(0, 21);
      this.lbDistrict.Size = new System.Drawing.Size(366, 33);
      // 
      // ultraLabel1
      // 
      this.ultraLabel1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
      this.ultraLabel1.MinimumSize = new System.Drawing.Size(0, 21);
      this.ultraLabel1.Size = new System.Drawing.Size(81, 21);
      // 
      // lblcbHouse
      // 
      this.lblcbHouse.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
      this.lblcbHouse.MinimumSize = new System.Drawing.Size(0, 21);
      this.lblcbHouse.Size = new System.Drawing.Size(46, 21);
      // 
      // lblLeftRoom
      // 
      this.lblLeftRoom.Margin = new System.Windows.Forms.Padding(4, 6, 4, 1);
      this.lblLeftRoom.MinimumSize = new System.Drawing.Size(0, 16);
      // 
      // lblTypeRoom
      // 
      this.lblTypeRoom.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
      this.lblTypeRoom.MinimumSize = new System.Drawing.Size(0, 21);
      this.lblTypeRoom.Size = new System.Drawing.Size(28, 21);
      // 
      // lblRoom
      // 
      this.lblRoom.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
      this.lblRoom.MinimumSize = new System.Drawing.Size(0, 21);
      this.lblRoom.Size = new System.Drawing.Size(46, 21);
      // 
      // textBox3
      // 
      this.textBox3.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
      // 
      // textBox2
      // 
      this.textBox2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
      // 
      // textBox1
      // 
      this.textBox1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
      // 
      // ultraLabelT3
      // 
      this.ultraLabelT3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 1);
      this.ultraLabelT3.MinimumSize = new System.Drawing.Size(0, 17);
      this.ultraLabelT3.Size = new System.Drawing.Size(24, 17);
      // 
      // ultraLabelT2
      // 
      this.ultraLabelT2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 1);
      this.ultraLabelT2.MinimumSize = new System.Drawing.Size(0, 17);
      this.ultraLabelT2.Size = new System.Drawing.Size(24, 17);
      // 
      // ultraLabelT1
      // 
      this.ultraLabelT1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 1);
      this.ultraLabelT1.MinimumSize = new System.Drawing.Size(0, 17);
      this.ultraLabelT1.Size = new System.Drawing.Size(24, 17);
      // 
      // ultraLabelB3
      // 
      this.ultraLabelB3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 1);
      this.ultraLabelB3.MinimumSize = new System.Drawing.Size(0, 17);
      this.ultraLabelB3.Size = new System.Drawing.Size(39, 17);
      // 
      // ultraLabelB2
      // 
      this.ultraLabelB2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 1);
      this.ultraLabelB2.MinimumSize = new System.Drawing.Size(0, 17);
      this.ultraLabelB2.Size = new System.Drawing.Size(39, 17);
      // 
      // ultraLabelB1
      // 
      this.ultraLabelB1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 1);
      this.ultraLabelB1.MinimumSize = new System.Drawing.Size(0, 17);
      this.ultraLabelB1.Size = new System.Drawing.Size(39, 17);
      // 
      // txtAddressKLADR
      // 
      this.txtAddressKLADR.AutoSize = false;
      this.txtAddressKLADR.Location = new System.Drawing.Point(10, 532);
      this.txtAddressKLADR.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.txtAddressKLADR.MaxLength = 1000;
      this.txtAddressKLADR.Name = "txtAddressKLADR";
      this.txtAddressKLADR.Size = new System.Drawing.Size(792, 22);
      this.txtAddressKLADR.TabIndex = 203;
      // 
      // lblAddtAdm
      // 
      this.lblAddtAdm.AutoSize = true;
      this.lblAddtAdm.Location = new System.Drawing.Point(10, 515);
      this.lblAddtAdm.Margin = new System.Windows.Forms.Padding(6, 7, 3, 1);
      this.lblAddtAdm.MinimumSize = new System.Drawing.Size(0, 17);
      this.lblAddtAdm.Name = "lblAddtAdm";
      this.lblAddtAdm.Size = new System.Drawing.Size(290, 17);
      this.lblAddtAdm.TabIndex = 226;
      this.lblAddtAdm.Text = "Адрес в соответствии с административным делением";
      // 
      // txtAddressMun
      // 
      this.txtAddressMun.AutoSize = false;
      this.txtAddressMun.Location = new System.Drawing.Point(10, 490);
      this.txtAddressMun.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.txtAddressMun.MaxLength = 1000;
      this.txtAddressMun.Name = "txtAddressMun";
      this.txtAddressMun.Size = new System.Drawing.Size(792, 22);
      this.txtAddressMun.TabIndex = 202;
      // 
      // lblAddtMun
      // 
      this.lblAddtMun.AutoSize = true;
      this.lblAddtMun.Location = new System.Drawing.Point(10, 474);
      this.lblAddtMun.Margin = new System.Windows.Forms.Padding(6, 7, 3, 1);
      this.lblAddtMun.MinimumSize = new System.Drawing.Size(0, 17);
      this.lblAddtMun.Name = "lblAddtMun";
      this.lblAddtMun.Size = new System.Drawing.Size(273, 17);
      this.lblAddtMun.TabIndex = 222;
      this.lblAddtMun.Text = "Адрес в соответствии с муниципальным делением";
      // 
      // txtOkatoName
      // 
      this.txtOkatoName.AutoSize = false;
      this.txtOkatoName.Location = new System.Drawing.Point(221, 622);
      this.txtOkatoName.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.txtOkatoName.Name = "txtOkatoName";
      this.txtOkatoName.ReadOnly = true;
      this.txtOkatoName.Size = new System.Drawing.Size(581, 22);
      this.txtOkatoName.TabIndex = 209;
      this.txtOkatoName.TabStop = false;
      // 
      // lblOkato
      // 
      this.lblOkato.AutoSize = true;
      this.lblOkato.Location = new System.Drawing.Point(19, 622);
      this.lblOkato.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
      this.lblOkato.MinimumSize = new System.Drawing.Size(0, 16);
      this.lblOkato.Name = "lblOkato";
      this.lblOkato.Size = new System.Drawing.Size(44, 16);
      this.lblOkato.TabIndex = 219;
      this.lblOkato.Text = "ОКАТО";
      // 
      // txtOkato
      // 
      appearance1.TextHAlignAsString = "Center";
      this.txtOkato.Appearance = appearance1;
      this.txtOkato.AutoSize = false;
      this.txtOkato.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
      this.txtOkato.InputMask = "nnnnnnnnnnn";
      this.txtOkato.Location = new System.Drawing.Point(119, 622);
      this.txtOkato.MinimumSize = new System.Drawing.Size(0, 22);
      this.txtOkato.Name = "txtOkato";
      this.txtOkato.Size = new System.Drawing.Size(85, 22);
      this.txtOkato.TabIndex = 208;
      // 
      // txtOktmoName
      // 
      this.txtOktmoName.AutoSize = false;
      this.txtOktmoName.Location = new System.Drawing.Point(221, 652);
      this.txtOktmoName.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.txtOktmoName.Name = "txtOktmoName";
      this.txtOktmoName.ReadOnly = true;
      this.txtOktmoName.Size = new System.Drawing.Size(581, 22);
      this.txtOktmoName.TabIndex = 213;
      this.txtOktmoName.TabStop = false;
      // 
      // lblOktmo
      // 
      this.lblOktmo.AutoSize = true;
      this.lblOktmo.Location = new System.Drawing.Point(19, 652);
      this.lblOktmo.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
      this.lblOktmo.MinimumSize = new System.Drawing.Size(0, 16);
      this.lblOktmo.Name = "lblOktmo";
      this.lblOktmo.Size = new System.Drawing.Size(46, 16);
      this.lblOktmo.TabIndex = 210;
      this.lblOktmo.Text = "ОКТМО";
      // 
      // txtOktmo
      // 
      appearance2.TextHAlignAsString = "Center";
      this.txtOktmo.Appearance = appearance2;
      this.txtOktmo.AutoSize = false;
      this.txtOktmo.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
      this.txtOktmo.InputMask = "nnnnnnnn";
      this.txtOktmo.Location = new System.Drawing.Point(119, 652);
      this.txtOktmo.MinimumSize = new System.Drawing.Size(0, 22);
      this.txtOktmo.Name = "txtOktmo";
      this.txtOktmo.Size = new System.Drawing.Size(85, 22);
      this.txtOktmo.TabIndex = 212;
      // 
      // lblTU
      // 
      this.lblTU.AutoSize = true;
      this.lblTU.Location = new System.Drawing.Point(19, 592);
      this.lblTU.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
      this.lblTU.MinimumSize = new System.Drawing.Size(0, 16);
      this.lblTU.Name = "lblTU";
      this.lblTU.Size = new System.Drawing.Size(42, 16);
      this.lblTU.TabIndex = 209;
      this.lblTU.Text = "Код ТУ";
      // 
      // txtTU
      // 
      appearance3.TextHAlignAsString = "Center";
      this.txtTU.Appearance = appearance3;
      this.txtTU.AutoSize = false;
      this.txtTU.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
      this.txtTU.InputMask = "nnnn";
      this.txtTU.Location = new System.Drawing.Point(119, 592);
      this.txtTU.MinimumSize = new System.Drawing.Size(0, 22);
      this.txtTU.Name = "txtTU";
      this.txtTU.Size = new System.Drawing.Size(44, 22);
      this.txtTU.TabIndex = 206;
      // 
      // lblNO
      // 
      this.lblNO.AutoSize = true;
      this.lblNO.Location = new System.Drawing.Point(19, 562);
      this.lblNO.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
      this.lblNO.MinimumSize = new System.Drawing.Size(0, 16);
      this.lblNO.Name = "lblNO";
      this.lblNO.Size = new System.Drawing.Size(45, 16);
      this.lblNO.TabIndex = 208;
      this.lblNO.Text = "Код НО";
      // 
      // txtNO
      // 
      appearance4.TextHAlignAsString = "Center";
      this.txtNO.Appearance = appearance4;
      this.txtNO.AutoSize = false;
      this.txtNO.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
      this.txtNO.InputMask = "nnnn";
      this.txtNO.Location = new System.Drawing.Point(119, 562);
      this.txtNO.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
      this.txtNO.MinimumSize = new System.Drawing.Size(0, 22);
      this.txtNO.Name = "txtNO";
      this.txtNO.Size = new System.Drawing.Size(44, 22);
      this.txtNO.TabIndex = 204;
      // 
      // txtNOName
      // 
      this.txtNOName.AutoSize = false;
      this.txtNOName.Location = new System.Drawing.Point(221, 562);
      this.txtNOName.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.txtNOName.Name = "txtNOName";
      this.txtNOName.ReadOnly = true;
      this.txtNOName.Size = new System.Drawing.Size(581, 22);
      this.txtNOName.TabIndex = 232;
      this.txtNOName.TabStop = false;
      // 
      // txtTUName
      // 
      this.txtTUName.AutoSize = false;
      this.txtTUName.Location = new System.Drawing.Point(221, 592);
      this.txtTUName.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.txtTUName.Name = "txtTUName";
      this.txtTUName.ReadOnly = true;
      this.txtTUName.Size = new System.Drawing.Size(581, 22);
      this.txtTUName.TabIndex = 233;
      this.txtTUName.TabStop = false;
      // 
      // AddressFiasExtendetView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.txtTUName);
      this.Controls.Add(this.txtNOName);
      this.Controls.Add(this.txtAddressKLADR);
      this.Controls.Add(this.lblAddtAdm);
      this.Controls.Add(this.txtAddressMun);
      this.Controls.Add(this.lblAddtMun);
      this.Controls.Add(this.txtOkatoName);
      this.Controls.Add(this.lblOkato);
      this.Controls.Add(this.txtOkato);
      this.Controls.Add(this.txtOktmoName);
      this.Controls.Add(this.lblOktmo);
      this.Controls.Add(this.txtOktmo);
      this.Controls.Add(this.lblTU);
      this.Controls.Add(this.txtTU);
      this.Controls.Add(this.lblNO);
      this.Controls.Add(this.txtNO);
      this.MinimumSize = new System.Drawing.Size(776, 325);
      this.Name = "AddressFiasExtendetView";
      this.Size = new System.Drawing.Size(820, 690);
      this.Controls.SetChildIndex(this.cbTypeFlat, 0);
      this.Controls.SetChildIndex(this.cbTypeRoom, 0);
      this.Controls.SetChildIndex(this.txtFlat, 0);
      this.Controls.SetChildIndex(this.txtRoom, 0);
      this.Controls.SetChildIndex(this.ultraLabel9, 0);
      this.Controls.SetChildIndex(this.ultraLabelB1, 0);
      this.Controls.SetChildIndex(this.ultraLabelB2, 0);
      this.Controls.SetChildIndex(this.ultraLabelB3, 0);
      this.Controls.SetChildIndex(this.ultraLabelT1, 0);
      this.Controls.SetChildIndex(this.ultraLabelT2, 0);
      this.Controls.SetChildIndex(this.ultraLabelT3, 0);
      this.Controls.SetChildIndex(this.ComboT1, 0);
      this.Controls.SetChildIndex(this.ComboT2, 0);
      this.Controls.SetChildIndex(this.ComboT3, 0);
      this.Controls.SetChildIndex(this.textBox1, 0);
      this.Controls.SetChildIndex(this.textBox2, 0);
      this.Controls.SetChildIndex(this.textBox3, 0);
      this.Controls.SetChildIndex(this.lblLeftRoom, 0);
      this.Controls.SetChildIndex(this.lblTypeRoom, 0);
      this.Controls.SetChildIndex(this.lblRoom, 0);
      this.Controls.SetChildIndex(this.lblcbHouse, 0);
      this.Controls.SetChildIndex(this.lblLefthouse, 0);
      this.Controls.SetChildIndex(this.ultraLabel1, 0);
      this.Controls.SetChildIndex(this.lbDistrict, 0);
      this.Controls.SetChildIndex(this.ultraLabel4, 0);
      this.Controls.SetChildIndex(this.ultraLabel5, 0);
      this.Controls.SetChildIndex(this.ultraLabel6, 0);
      this.Controls.SetChildIndex(this.ultraLabel7, 0);
      this.Controls.SetChildIndex(this.lblLeftFlat, 0);
      this.Controls.SetChildIndex(this.txtPostIndex, 0);
      this.Controls.SetChildIndex(this.ultraLabel14, 0);
      this.Controls.SetChildIndex(this.lblSteadTxt, 0);
      this.Controls.SetChildIndex(this.lblStead, 0);
      this.Controls.SetChildIndex(this.lblTypeFlat, 0);
      this.Controls.SetChildIndex(this.lblFlat, 0);
      this.Controls.SetChildIndex(this.ultraLabel3, 0);
      this.Controls.SetChildIndex(this.txtRegion, 0);
      this.Controls.SetChildIndex(this.cbDistrict, 0);
      this.Controls.SetChildIndex(this.cbCity, 0);
      this.Controls.SetChildIndex(this.cbStreet, 0);
      this.Controls.SetChildIndex(this.cbPlanningStructure, 0);
      this.Controls.SetChildIndex(this.cbCitySettlement, 0);
      this.Controls.SetChildIndex(this.ultraLabel16, 0);
      this.Controls.SetChildIndex(this.lblDistrictTxt, 0);
      this.Controls.SetChildIndex(this.ultraLabel19, 0);
      this.Controls.SetChildIndex(this.ultraLabel20, 0);
      this.Controls.SetChildIndex(this.ultraLabel22, 0);
      this.Controls.SetChildIndex(this.ultraLabel24, 0);
      this.Controls.SetChildIndex(this.ultraLabel26, 0);
      this.Controls.SetChildIndex(this.txtDistrict, 0);
      this.Controls.SetChildIndex(this.txtCitySettlement, 0);
      this.Controls.SetChildIndex(this.cbRegion, 0);
      this.Controls.SetChildIndex(this.cbStead, 0);
      this.Controls.SetChildIndex(this.cbHouse, 0);
      this.Controls.SetChildIndex(this.txtNO, 0);
      this.Controls.SetChildIndex(this.lblNO, 0);
      this.Controls.SetChildIndex(this.txtTU, 0);
      this.Controls.SetChildIndex(this.lblTU, 0);
      this.Controls.SetChildIndex(this.txtOktmo, 0);
      this.Controls.SetChildIndex(this.lblOktmo, 0);
      this.Controls.SetChildIndex(this.txtOktmoName, 0);
      this.Controls.SetChildIndex(this.txtOkato, 0);
      this.Controls.SetChildIndex(this.lblOkato, 0);
      this.Controls.SetChildIndex(this.txtOkatoName, 0);
      this.Controls.SetChildIndex(this.lblAddtMun, 0);
      this.Controls.SetChildIndex(this.txtAddressMun, 0);
      this.Controls.SetChildIndex(this.lblAddtAdm, 0);
      this.Controls.SetChildIndex(this.txtAddressKLADR, 0);
      this.Controls.SetChildIndex(this.txtNOName, 0);
      this.Controls.SetChildIndex(this.txtTUName, 0);
      ((System.ComponentModel.ISupportInitialize)(this.cbHouse)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbStead)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbRegion)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbCitySettlement)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbPlanningStructure)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbStreet)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbCity)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbDistrict)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textBox3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textBox2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ComboT3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ComboT2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ComboT1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbTypeFlat)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbTypeRoom)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtFlat)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtRoom)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtAddressKLADR)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtAddressMun)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtOkatoName)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtOktmoName)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtNOName)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtTUName)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtAddressKLADR;
    private Infragistics.Win.Misc.UltraLabel lblAddtAdm;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtAddressMun;
    private Infragistics.Win.Misc.UltraLabel lblAddtMun;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtOkatoName;
    private Infragistics.Win.Misc.UltraLabel lblOkato;
    /// <summary>
    /// Masked integer editors, so only digits up to the mask length are accepted.
    /// </summary>
    private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtOkato;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtOktmoName;
    private Infragistics.Win.Misc.UltraLabel lblOktmo;
    private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtOktmo;
    private Infragistics.Win.Misc.UltraLabel lblTU;
    private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtTU;
    private Infragistics.Win.Misc.UltraLabel lblNO;
    private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtNO;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtNOName;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtTUName;
    /// <summary>
    /// Created with components as their container; activated and texted by CheckAddressDetails.
    /// </summary>
    private System.Windows.Forms.ToolTip toolTipNO;
    private System.Windows.Forms.ToolTip toolTipTU;
    private System.Windows.Forms.ToolTip toolTipOKATO;
    private System.Windows.Forms.ToolTip toolTipOKTMO;

    /// <summary>
    /// Holds the components created with it, which Dispose releases.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
  }
}
