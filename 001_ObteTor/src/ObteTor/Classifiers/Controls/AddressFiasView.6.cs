/*
 * Lets the address control switch between picking a house from a list and typing house parts by
 * hand, lays out the lower rows for each mode, and turns typed house, flat and room parts into
 * address records. Each ValueChanged handler reuses a typed record (IdObject 0) or creates a new
 * one, fills it from the fields, stores it and calls its Refresh method. That method writes the
 * record back into the fields under InUpdate, clears the lower levels, rebuilds the address list
 * and redraws the address texts. A house refresh clears flat and room; a flat refresh clears room
 * only.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;



namespace ObteTor.Classifiers.Controls
{
	public partial class AddressFiasView : UserControl
	{
		/// <summary>
		/// Shows either the house list combo or the three type/number pairs, never both. OnResize
		/// runs last because the extra rows move every control below them. Toggling does not change
		/// HouseRecord.
		/// </summary>
		private void cbCastomHouse_CheckedChanged(object sender, System.EventArgs e)
		{
			 cbHouse.Visible = !cbCastomHouse.Checked;
			 lblcbHouse.Visible = !cbCastomHouse.Checked;
			 ComboT1.Visible = cbCastomHouse.Checked; 
			 ComboT2.Visible = cbCastomHouse.Checked;
			 ComboT3.Visible = cbCastomHouse.Checked;
			 textBox1.Visible = cbCastomHouse.Checked; 
			 textBox2.Visible = cbCastomHouse.Checked; 
			 textBox3.Visible = cbCastomHouse.Checked;
			 
			 ultraLabelT1.Visible = cbCastomHouse.Checked;
			 ultraLabelT2.Visible = cbCastomHouse.Checked;
			 ultraLabelT3.Visible = cbCastomHouse.Checked;
			 ultraLabelB1.Visible = cbCastomHouse.Checked;
			 ultraLabelB2.Visible = cbCastomHouse.Checked;
			 ultraLabelB3.Visible = cbCastomHouse.Checked;

			 OnResize();
		}

        /// <summary>
        /// The y offset lifts every row by 42 pixels when the land plot row is hidden. For example,
        /// in hand-entry mode without a land plot, Height is 542 - 42 = 500 and the flat row sits
        /// at 460 - 42 = 418.
        /// </summary>
        public virtual void OnResize()
        {
            int y;
            
			if(_ShowLandPlot)
                y = 0;
            else
                y = 42;
            
			lblLefthouse.Location = new Point(8, 334 - y);
			cbCastomHouse.Location = new Point(13, 376 - y);
			
			// ComboT1's visibility stands for hand-entry mode. Its three stacked type/number rows
			// (at 334, 376 and 418) push the flat and room rows down and make the control 62
			// pixels taller than list mode.
			if (ComboT1.Visible)
			{
				Height = 542 - y;
                      
                // cbHouse is hidden in this mode, but it is still narrowed to 335 and moved to the
                // right-hand column.
                lblcbHouse.Location = new Point(467, 318 - y);
                cbHouse.Location = new Point(467, 334 - y);
                cbHouse.Size = new System.Drawing.Size(335, 22);
                        
                ultraLabelT1.Location = new Point(307, 318 - y);
				ComboT1.Location = new Point(307, 334 - y);
                            
                ultraLabelB1.Location = new System.Drawing.Point(467, 318 - y);
                textBox1.Location = new System.Drawing.Point(468, 334 - y);
                            
                ultraLabelT2.Location = new System.Drawing.Point(307, 360 - y);
                ComboT2.Location = new System.Drawing.Point(307, 376 - y);

                ultraLabelB2.Location = new System.Drawing.Point(467, 360 - y);
                textBox2.Location = new System.Drawing.Point(467, 376 - y);

                ultraLabelT3.Location = new System.Drawing.Point(307, 402 - y);
                ComboT3.Location = new System.Drawing.Point(307, 418 - y);
                
				ultraLabelB3.Location = new System.Drawing.Point(467, 402 - y);
                textBox3.Location = new System.Drawing.Point(467, 418 - y);

                lblLeftFlat.Location = new System.Drawing.Point(8, 460 - y);
                lblTypeFlat.Location = new System.Drawing.Point(307, 444 - y);
                cbTypeFlat.Location = new System.Drawing.Point(307, 460 - y);

                lblFlat.Location = new System.Drawing.Point(467, 444 - y);
                txtFlat.Location = new System.Drawing.Point(467, 460 - y);

                lblLeftRoom.Location = new System.Drawing.Point(8, 502 - y);
                lblTypeRoom.Location = new System.Drawing.Point(307, 486 - y);
                cbTypeRoom.Location = new System.Drawing.Point(307, 502 - y);

				lblRoom.Location = new System.Drawing.Point(467, 486 - y);
                txtRoom.Location = new System.Drawing.Point(467, 502 - y);
            }
            else
            {
                Height = 480 - y;
                              
                // In list mode the hidden hand-entry controls all share the first house row. Their
                // old positions therefore do not hang below the flat and room rows.
                lblcbHouse.Location = new System.Drawing.Point(307, 318 - y);
                cbHouse.Location = new System.Drawing.Point(307, 334 - y);
                cbHouse.Size = new System.Drawing.Size(498, 22);

                ultraLabelT1.Location = new System.Drawing.Point(307, 318 - y);
                ComboT1.Location = new System.Drawing.Point(307, 334 - y);
                            
                ultraLabelB1.Location = new System.Drawing.Point(467, 318 - y);
                textBox1.Location = new System.Drawing.Point(468, 334 - y);
                            
                ultraLabelT2.Location = new System.Drawing.Point(307, 318 - y);
                ComboT2.Location = new System.Drawing.Point(307, 334 - y);
                            
                ultraLabelB2.Location = new System.Drawing.Point(467, 318 - y);
                textBox2.Location = new System.Drawing.Point(467, 334 - y);
                            
                ultraLabelT3.Location = new System.Drawing.Point(307, 318 - y);
                ComboT3.Location = new System.Drawing.Point(307, 334 - y);
                            
                ultraLabelB3.Location = new System.Drawing.Point(467, 318 - y);
                textBox3.Location = new System.Drawing.Point(467, 334 - y);

                lblLeftFlat.Location = new System.Drawing.Point(8, 402 - y);
                lblTypeFlat.Location = new System.Drawing.Point(307, 386 - y);
                cbTypeFlat.Location = new System.Drawing.Point(307, 402 - y);

                lblFlat.Location = new System.Drawing.Point(467, 386 - y);
                txtFlat.Location = new System.Drawing.Point(467, 402 - y);

                lblLeftRoom.Location = new System.Drawing.Point(8, 446 - y);
                lblTypeRoom.Location = new System.Drawing.Point(307, 430 - y);
                cbTypeRoom.Location = new System.Drawing.Point(307, 446 - y);

                lblRoom.Location = new System.Drawing.Point(467, 430 - y);
                txtRoom.Location = new System.Drawing.Point(467, 446 - y);
            }
		}

		private void ComboTx_ValueChanged(object sender, System.EventArgs e)
		{
			// The refresh writes these texts back, which would fire this handler again; InUpdate
			// stops that loop. The part fields only count in hand-entry mode. A field emptied while
			// no house is set is a validator clearing the fields, not an entry.
			if (InUpdate || !cbCastomHouse.Checked || (HouseRecord == null && ((Control)sender).Text == ""))
				return;

			// The cast assumes HouseRecord is a FIAS.HouseObject whenever it is set.
			FIAS.HouseObject house = (FIAS.HouseObject)HouseRecord;
			// A record with a nonzero IdObject came from the list, so typing replaces it with a
			// new record instead of editing it. A record with IdObject 0 was typed earlier and is
			// updated in place.
			if ((house != null)&&(house.IdObject!=0))
				house = null;

			if (house==null)
			{
				house = new FIAS.HouseObject();
				HouseRecord = house;
			}
			// All three pairs are copied on every change, whichever field fired.
			house.ShortType = ComboT1.Text;
			house.Number = textBox1.Text;
			
			house.ShortTypeDop1 = ComboT2.Text;
			house.NumberDop1 = textBox2.Text;
			
			house.ShortTypeDop2 = ComboT3.Text;
			house.NumberDop2 = textBox3.Text;

			RefreshHouseValue();
		}

        private void RefreshHouseValue()
        {
            // The mode follows the record: a listed house or no house unchecks the box, and that
            // fires cbCastomHouse_CheckedChanged. When HouseRecord is null the box ends up
            // unchecked, so the branch below never dereferences a null house.
            cbCastomHouse.Checked = HouseRecord != null && HouseRecord.IdObject == 0 ;

            // The text writes below fire ComboTx_ValueChanged, which returns at once while
            // InUpdate is true.
            InUpdate = true;
            var house = (FIAS.HouseObject)HouseRecord;
            if (cbCastomHouse.Checked)
            {
                ComboT1.Text = house.ShortType;
                textBox1.Text = house.Number;
                
                ComboT2.Text = house.ShortTypeDop1;
                textBox2.Text = house.NumberDop1;
                ComboT3.Text = house.ShortTypeDop2;
                textBox3.Text = house.NumberDop2;
            }

            // A new house makes the old flat and room invalid. Clearing their fields also fires
            // their handlers, which return because InUpdate is set.
            FlatRecord = RoomRecord = null;
            txtFlat.Text = "";
            txtRoom.Text = "";
            cbTypeFlat.Text = "";
            cbTypeRoom.Text = "";

            // The parts run from region down to room, and the cleared levels are passed as nulls.
            SetAddressList(new FIAS.AddressPart[] { RegionRecord, DistrictRecord,
                CitySettlementRecord, CityRecord, PlanningStructureRecord,
                StreetRecord, SteadRecord, HouseRecord,
                FlatRecord, RoomRecord });

            try
            {
                // The municipal and administrative strings are recomputed only when AddressDetails
                // exists; otherwise they keep their previous values.
                if (Address.AddressDetails != null)
                {
                    strAddressMun = GetMunAddress();
                    strAddressKLADR = GetAdmAddress();
                }
            }
            finally
            {
            }

            // The address texts are redrawn after both strings are updated.
            SetAddrsTexts();

            InUpdate = false;
        }

		/// <summary>
		/// The flat handler does not check the hand-entry mode, so any non-empty flat text creates
		/// a typed flat record.
		/// </summary>
		private void cbTypeFlat_ValueChanged(object sender, System.EventArgs e)
		{
			// A field emptied while no flat is set is a validator clearing the fields, not an entry.
			if (InUpdate || (FlatRecord == null && ((Control)sender).Text == ""))
				return;

			// As with the house, a listed flat (nonzero IdObject) is replaced and a typed flat is
			// edited in place.
			FIAS.FlatObject flat = (FIAS.FlatObject)FlatRecord;
			if ((flat != null)&&(flat.IdObject!=0))
				flat = null;

			if (flat == null)
			{
				flat = new FIAS.FlatObject();
				FlatRecord = flat;
			}

			flat.ShortType = cbTypeFlat.Text;
			flat.Number = txtFlat.Text;

		    RefreshFlatValue();
		}

        /// <summary>
        /// RefreshFlatValue dereferences FlatRecord without a null check. cbTypeFlat_ValueChanged
        /// has always stored a record before calling it.
        /// </summary>
        private void RefreshFlatValue()
        {
            InUpdate = true;
            var flat = (FIAS.FlatObject)FlatRecord;
            cbTypeFlat.Text = flat.ShortType;
            txtFlat.Text = flat.Number;

            // Only the room depends on the flat, so the house and the levels above it stay as they
            // are.
            RoomRecord = null;
            txtRoom.Text = "";
            cbTypeRoom.Text = "";

            SetAddressList(new FIAS.AddressPart[] { RegionRecord, DistrictRecord,
                CitySettlementRecord, CityRecord, PlanningStructureRecord,
                StreetRecord, SteadRecord, HouseRecord,
                FlatRecord, RoomRecord });

            try
            {
                if (Address.AddressDetails != null)
                {
                    strAddressMun = GetMunAddress();
                    strAddressKLADR = GetAdmAddress();
                }
            }
            finally
            {
            }

            SetAddrsTexts();

            InUpdate = false;
        }

		/// <summary>
		/// Same pattern one level lower: an emptied field with no room set is ignored.
		/// </summary>
		private void cbTypeRoom_ValueChanged(object sender, System.EventArgs e)
		{
			// A field emptied while no room is set is a validator clearing the fields, not an entry.
			if (InUpdate || (RoomRecord == null && ((Control)sender).Text == ""))
				return;

			// A listed room is replaced by a new typed room, and a typed room is edited in place.
			FIAS.RoomObject room = (FIAS.RoomObject)RoomRecord;
			if ((room != null)&&(room.IdObject!=0))
				room = null;

			if (room == null)
			{
				room = new FIAS.RoomObject();
				RoomRecord = room;
			}

			room.ShortType = cbTypeRoom.Text;
			room.Number = txtRoom.Text;

            RefreshRoomValue();
		}

        /// <summary>
        /// Room is the lowest level, so nothing below it is cleared before the list is rebuilt.
        /// </summary>
        private void RefreshRoomValue()
        {
            InUpdate = true;
            var room = (FIAS.RoomObject)RoomRecord;
            cbTypeRoom.Text = room.ShortType;
            txtRoom.Text = room.Number;

            SetAddressList(new FIAS.AddressPart[] { RegionRecord, DistrictRecord,
                CitySettlementRecord, CityRecord, PlanningStructureRecord,
                StreetRecord, SteadRecord, HouseRecord,
                FlatRecord, RoomRecord });

            try
            {
                if (Address.AddressDetails != null)
                {
                    strAddressMun = GetMunAddress();
                    strAddressKLADR = GetAdmAddress();
                }
            }
            finally
            {
            }

            SetAddrsTexts();

            InUpdate = false;
        }

		/// <summary>
		/// When disposing is true, the designer's component container is released before the base
		/// class disposes the control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}				
			}
			base.Dispose( disposing );
		}
	}
}
