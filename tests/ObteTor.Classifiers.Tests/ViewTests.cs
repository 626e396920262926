/*
 * Drives the address control through the Window helper and checks what each user action produces:
 * the list each combo offers at each level, the item the view builds with the object ids of its
 * parts, typed house, flat and room parts, the municipal and administrative address texts, and the
 * code fields with their validity flags. It also checks how a failing service call is shown and
 * logged. Each test body runs through Window.Run on the shared UI thread, so an assertion failure
 * there is rethrown to xUnit on the test thread.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using ObteTor.Classifiers.Controls;
using ObteTor.Classifiers.FIAS;
using SpasStub;
using Xunit;

namespace ObteTor.Classifiers.Tests
{
    /// <summary>The address controls (001) in a window, with the services the strategies registered.</summary>
    public class ViewTests
    {
        /// <summary>
        /// The seven address combos from region down to house, in the order the view fills them;
        /// used to read all their texts or selection states at once.
        /// </summary>
        private static readonly string[] Combos = { "cbRegion", "cbDistrict", "cbCitySettlement", "cbCity", "cbPlanningStructure", "cbStreet", "cbHouse" };

        /// <summary>
        /// Selects region, district, city and the given street in turn; each Choose loads the
        /// combo's list if needed and then leaves the combo so the view reacts before the next
        /// level is chosen.
        /// </summary>
        private static void ChooseOdintsovo(Window w, string street)
        {
            w.Choose("cbRegion", "Московская обл");
            w.Choose("cbDistrict", "г.о. Одинцовский");
            w.Choose("cbCity", "г Одинцово");
            w.Choose("cbStreet", street);
        }

        [Fact]
        public void ChoosingEachLevelFillsTheNextDownToTheHouse() => Window.Run(w =>
        {
            w.Start(null);
            Assert.Equal(new[] { "г Москва", "Московская обл", "г Санкт-Петербург" }, w.List("cbRegion"));
            // Typing a region code into the code editor selects the matching region: "07" matches
            // none of the three regions, so nothing is selected, while "50" selects Московская
            // обл.
            w.Press(w.Find<UltraMaskedEdit>("txtRegion"), "07");
            Assert.Equal(-1, w.Combo("cbRegion").SelectedIndex);
            w.Press(w.Find<UltraMaskedEdit>("txtRegion"), "50");
            Assert.Equal("Московская обл", w.Combo("cbRegion").Text);
            // Opening the district combo after the region was set by its code shows that the list
            // is loaded for that region.
            w.Open("cbDistrict");
            Assert.Equal(new[] { "г.о. Одинцовский", "м.р-н Рузский" }, w.List("cbDistrict"));
            w.Choose("cbDistrict", "м.р-н Рузский");
            // Choosing a district also fills its code editor.
            Assert.Equal("1", w.Find<UltraMaskedEdit>("txtDistrict").Text);
            w.Choose("cbCitySettlement", "г.п. Тучково");
            w.Choose("cbCity", "рп Тучково");
            w.Choose("cbStreet", "ул Партизанская");
            w.Choose("cbHouse", "д. 10,,");

            var item = w.View.GetAddressItem();
            // The item holds one part per chosen level; the planning structure is not chosen here
            // and adds no part, so six ids come back for six choices.
            Assert.Equal(new ulong[] { 1000050, 1001010, 1001011, 1001012, 1001014, 1001023 }, item.AddressParts.Select(p => p.IdObject));
            // Choosing the house also brings its details, here a cadastral number, and fills the
            // post index editor.
            Assert.Equal("50:19:0040101:210", item.AddressDetails.CadastrlNumber);
            Assert.Equal("143130", w.Find<UltraMaskedEdit>("txtPostIndex").Text);
        });

        [Fact]
        public void AHouseFlatAndRoomTypedByHandAreKeptInTheItem() => Window.Run(w =>
        {
            w.Start(null);
            ChooseOdintsovo(w, "ул Ленина");
            // Ticking this box switches to typed house fields, so house, second house part, flat
            // and room come from the type combos and text boxes rather than from a list.
            w.Find<CheckBox>("cbCastomHouse").Checked = true;
            w.Type(w.Combo("ComboT1"), "д.");
            w.Type(w.Find<UltraTextEditor>("textBox1"), "3");
            w.Type(w.Combo("ComboT2"), "к.");
            w.Type(w.Find<UltraTextEditor>("textBox2"), "1");
            w.Type(w.Combo("cbTypeFlat"), "кв");
            w.Type(w.Find<UltraTextEditor>("txtFlat"), "12");
            w.Type(w.Combo("cbTypeRoom"), "ком.");
            w.Type(w.Find<UltraTextEditor>("txtRoom"), "2");
            // Leaving the last editor lets the view take the typed room before the item is read.
            w.Leave();

            var parts = w.View.GetAddressItem().AddressParts;
            // The typed house, flat and room parts carry id 0, while the chosen levels keep their
            // ids.
            Assert.Equal(new ulong[] { 1000050, 1001002, 1001004, 1001006, 0, 0, 0 }, parts.Select(p => p.IdObject));
            var house = Assert.IsType<HouseObject>(parts[4]);
            Assert.Equal(("д.", "3", "к.", "1"), (house.ShortType, house.Number, house.ShortTypeDop1, house.NumberDop1));
            Assert.Equal(("кв", "12"), (((FlatObject)parts[5]).ShortType, ((FlatObject)parts[5]).Number));
            Assert.Equal(("ком.", "2"), (((RoomObject)parts[6]).ShortType, ((RoomObject)parts[6]).Number));
            // The municipal address text ends with the typed parts in the order house, flat, room.
            Assert.EndsWith("улица Ленина, д. 3 к. 1, кв 12, ком. 2", w.Find<UltraTextEditor>("txtAddressMun").Text);
        });

        [Fact]
        public void AnExistingItemShowsInTheCombosAndANullOneStartsEmpty()
        {
            // The item is loaded before any window exists and passed to Start, so the view has to
            // show an existing item rather than build one.
            var item = Platform.Processor.GetAddresItemById(1001021, AddressViewType.Municipal, true);
            Window.Run(w =>
            {
                w.Start(item);
                // Waits until the house combo shows the house text; the levels the item does not
                // use show empty text.
                Window.Wait(() => w.Combo("cbHouse").Text == "д. 7,к. 2,");
                Assert.Equal(new[] { "Московская обл", "г.о. Одинцовский", "", "г Одинцово", "", "ул Ленина", "д. 7,к. 2," }, Combos.Select(c => w.Combo(c).Text));
                // Reading the item back yields the very instance that was passed in.
                Assert.Same(item, w.View.GetAddressItem());
                Assert.Equal(new ulong[] { 1000050, 1001002, 1001004, 1001006, 1001021 }, item.AddressParts.Select(p => p.IdObject));
            });
            Window.Run(w =>
            {
                w.Start(null);
                Assert.All(Combos, c => Assert.Equal(-1, w.Combo(c).SelectedIndex));
                // With no item, every combo is unselected, and the view still returns an item
                // holding one part at the Russia level.
                Assert.Equal(AddressLevel.Russia, w.View.GetAddressItem().AddressParts.Single().AddressLevel);
            });
        }

        [Fact]
        public void TheExtendedViewShowsTheMunicipalAndAdministrativeAddresses() => Window.Run(w =>
        {
            w.Start(null);
            ChooseOdintsovo(w, "ул Ленина");
            w.Choose("cbHouse", "д. 7,к. 2,");
            // The two texts differ only at the district level; the next assert checks that the two
            // text editors show the same strings that these methods return.
            Assert.Equal("Московская область, городской округ Одинцовский, город Одинцово, улица Ленина, дом 7 корпус 2", w.View.GetMunAddress());
            Assert.Equal("Московская область, район Одинцовский, город Одинцово, улица Ленина, дом 7 корпус 2", w.View.GetAdmAddress());
            Assert.Equal((w.View.GetMunAddress(), w.View.GetAdmAddress()),
                (w.Find<UltraTextEditor>("txtAddressMun").Text, w.Find<UltraTextEditor>("txtAddressKLADR").Text));
        });

        [Fact]
        public void TheExtendedViewShowsTheCodesWithTheirNamesAndChecksThem()
        {
            // The same item is shown for a legal and for a foreign entity type, and the assert at
            // the end expects only the SOUN kind check to differ between them.
            foreach (var entityType in new[] { AddressFiasView.EntityTypeEnum.Legal, AddressFiasView.EntityTypeEnum.Foreign })
                Window.Run(w =>
                {
                    w.Start(Platform.Processor.GetAddresItemById(1077003, AddressViewType.Municipal, true), entityType);
                    // Waits until the house combo has text, so the item is shown before the code
                    // fields are read.
                    Window.Wait(() => w.Combo("cbHouse").Text != "");
                    var fields = new[] { "txtNO", "txtNOName", "txtTU", "txtOktmo", "txtOktmoName", "txtOkato", "txtOkatoName" }.Select(n => w.Find<Control>(n).Text);
                    Assert.Equal(new[] { "7704", "Инспекция ФНС России № 4 по г. Москве", "7704", "45374000", "Муниципальный округ Арбат", "45286552000", "Арбат" }, fields);
                    // The SOUN kind 35 is allowed for foreign organisations only; the OKTMO record starts in 2030.
                    Assert.Equal((entityType == AddressFiasView.EntityTypeEnum.Legal, true), (w.View.InvalidVID, w.View.InvalidPeriod));
                });
        }

        [Fact]
        public void AFailingCallIsShownAndLoggedAndTheControlStaysUsable()
        {
            SpasServer server = null;
            // Serves the stub data from data.json on a prefix from the platform and keeps the
            // server, so the test can stop it to make calls fail and then start it again on the
            // same prefix.
            var prefix = Platform.Serve(p => server = SpasServer.Start(p, Path.Combine(System.AppContext.BaseDirectory, "data.json"), Platform.Token));
            var log = new StringWriter();
            var listener = new TextWriterTraceListener(log);
            // The listener captures what the view writes to trace when a call fails.
            Trace.Listeners.Add(listener);
            Window.Run(w =>
            {
                w.Start(null);
                w.Choose("cbRegion", "Московская обл");
                // Stopping the server after the region is chosen makes the district list load
                // fail.
                server.Stop();
                w.Combo("cbDistrict").DroppedDown = true;
                Window.Wait(() => !w.Messages.IsEmpty);
                Assert.Contains("Ошибка Вызова сервиса ФИАС", w.Messages.Single());
                // After the failure the message service got exactly one error, the district combo
                // has no list, and the cursor returns to default, so the control is not left busy.
                Assert.Null(w.Combo("cbDistrict").DataSource);
                Window.Wait(() => w.View.Cursor == Cursors.Default);

                // Restarting on the same prefix lets the district choice succeed, which shows the
                // failure left the control usable.
                server = SpasServer.Start(prefix, Path.Combine(System.AppContext.BaseDirectory, "data.json"), Platform.Token);
                w.Choose("cbDistrict", "г.о. Одинцовский");
                Assert.Equal(1001002UL, w.View.GetAddressItem().AddressParts.Last().IdObject);
            }, Platform.Services(prefix + "api/spas/", Platform.Token));
            server.Stop();
            // The listener is removed before the asserts, so later tests do not write into this
            // log.
            Trace.Listeners.Remove(listener);
            // The failure is also written to trace under the source name TpAccounting.
            Assert.Contains("source=TpAccounting", log.ToString());
            Assert.Contains("Ошибка Вызова сервиса ФИАС", log.ToString());
        }

        [Fact]
        public void EachLevelIsSearchedUnderTheNearestChosenLevel() => Window.Run(w =>
        {
            w.Start(null);
            w.Choose("cbRegion", "Московская обл");
            // With only the region chosen, the city list holds cities from the whole region.
            w.Open("cbCity");
            Assert.Equal(new[] { "г Одинцово", "рп Тучково" }, w.List("cbCity"));
            w.Choose("cbCity", "г Одинцово");
            w.Open("cbStreet");
            Assert.Equal(new[] { "ул Вокзальная", "ул Ленина" }, w.List("cbStreet"));
            // Choosing a planning structure makes it the nearest chosen level above the street, so
            // the street list shrinks to the streets under it.
            w.Choose("cbPlanningStructure", "мкр Центральный");
            w.Open("cbStreet");
            Assert.Equal(new[] { "ул Вокзальная" }, w.List("cbStreet"));
        });

        [Fact]
        public void TypedTextNarrowsTheListAndAClearedLevelLeavesTheItem() => Window.Run(w =>
        {
            w.Start(null);
            var region = w.Combo("cbRegion");
            // The characters arrive as WM_CHAR messages; the combo keeps the text, opens its
            // drop-down and lists only the regions that match it.
            w.Press(region, "Моск");
            Assert.Equal(("Моск", true), (region.Text, region.DroppedDown));
            Assert.Equal(new[] { "г Москва", "Московская обл" }, w.List("cbRegion"));
            // Two Down presses move to Московская обл and Enter takes it; leaving the combo
            // commits the choice, so the item then holds just the region part.
            w.Press(region, Keys.Down, Keys.Down, Keys.Enter);
            w.Leave();
            Assert.Equal(new ulong[] { 1000050 }, w.View.GetAddressItem().AddressParts.Select(p => p.IdObject));
            ChooseOdintsovo(w, "ул Вокзальная");
            // Region, district, city and street give four parts.
            Assert.Equal(4, w.View.GetAddressItem().AddressParts.Count);
            w.Press(w.Combo("cbDistrict"), Keys.End);
            // End followed by one Back per character of the district name clears the district
            // text; after leaving, the item drops the district and every level below it, keeping
            // only the region.
            w.Press(w.Combo("cbDistrict"), Enumerable.Repeat((object)Keys.Back, "г.о. Одинцовский".Length).ToArray());
            w.Leave();
            Assert.Equal(new ulong[] { 1000050 }, w.View.GetAddressItem().AddressParts.Select(p => p.IdObject));
        });
    }
}
