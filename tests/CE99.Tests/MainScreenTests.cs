/*
 * Drives the main window through its named controls and panes, checking what they show against
 * known flash contents and what Apply, OK, Cancel and saving leave in memory or in the file.
 * Sample writes a fixed set of values into a CERomData, and the tests compare the window with
 * values traced from those bytes. The grid helpers work the stubbed C1FlexGrid as a user would:
 * they set Row and Col, then raise a double-click, which opens the stub's editor, and Enter, which
 * writes the cell and raises AfterEdit. Flash addresses in the asserts count from the start of
 * flash, which a saved file places after 1024 EEPROM bytes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace CE99.Tests
{
    // What a user does in the main window (open, edit each pane, save), run as Program builds it.
    public class MainScreenTests
    {
        // Firmware 2.00, VHF 136-174; channel 1 enabled, RX 145.500 (step 6.25 kHz), CTCSS TX 88.5;
        // channel 2 DCS 023 N on RX; tune level 0x20 and high power 0x30 tables; common bytes; tone table entry 0 = 1500.5 Hz; DTMF and ANI;
        // five-tone system row 1 code 1 = ENC-5, ENC-2 and ENC-5 in use.
        static void Sample(CERomData rom)
        {
            // Byte 0 = 0x02 is what the status label shows as firmware "2.00". The five-tone menu
            // item is available for it, unlike the firmware 1 image in a later test.
            rom.SetFlashData(0, 0, 8, 0x02);
            // These two words come back as the band label "VHF(136-174)", so 1360 reads as 136 and
            // 1740 as 174.
            rom.Set2byteFlashData(638, 0, 16, 1360);
            rom.Set2byteFlashData(640, 0, 16, 1740);
            rom.SetFlashData(27, 7, 1, 1);
            // 23280 steps of 6.25 kHz make 145 500 kHz, the 145.5 the channel grid shows in row 2,
            // column 3.
            rom.Set2byteFlashData(36, 0, 16, 23280);
            // The low bits 885 appear as "C-88.5" in row 2, column 5.
            rom.Set2byteFlashData(34, 0, 16, 0x8000 | 885);
            // 19 is 23 in octal, which is why channel 2 (grid row 3, column 6) shows "D-023 N".
            rom.Set2byteFlashData(64, 0, 16, 0xC000 | 19);
            // Five bytes of each table; the save test expects these values copied into every
            // channel's bytes 43 and 44.
            for (int i = 0; i < 5; i++)
            {
                rom.SetFlashData(683 + i, 0, 8, 0x20);
                rom.SetFlashData(688 + i, 0, 8, 0x30);
            }
            rom.SetFlashData(629, 0, 8, 0x41);
            rom.SetFlashData(16, 0, 8, 0x23);
            rom.SetFlashData(25, 0, 8, 0x37);
            for (int i = 0; i < 20; i++)
            {
                rom.Set2byteFlashData(mainScreen.TONETABLEADDRESS + 2 * i, 0, 16, (ushort)(10000 + i));
            }
            // This overwrites entry 0 of the table filled just above with 15005, read in tenths of
            // a hertz as "1500.5 Гц" in toneTableTextBox1.
            rom.Set2byteFlashData(mainScreen.TONETABLEADDRESS, 0, 16, 15005);
            // 602 = 2 is the dtmfCombo index that the first test expects, and 603 = '7' is the ANI
            // text it shows.
            rom.SetFlashData(602, 0, 8, 2);
            rom.SetFlashData(603, 0, 8, (byte)'7');
            // The five-tone test changes this byte from 0x24 to 0x21 by choosing another code in
            // the system grid.
            rom.SetFlashData(802, 0, 8, 0x24);
            rom.SetFlashData(1003 + 6, 0, 8, 0x03);
            rom.SetFlashData(1003 + 7, 0, 8, 0x1A);
            rom.SetFlashData(1003 + 8, 0, 8, 0xE0);
            rom.SetFlashData(1003 + 24, 0, 8, 0x01);
        }

        /// <summary>
        /// Addresses count from the start of flash. In a saved file, flash follows the 1024 EEPROM
        /// bytes, so Flash(m, 629) matches file byte 1024 + 629.
        /// </summary>
        static byte Flash(mainScreen m, int addr)
        {
            return Ui.Rom(m).GetFlashData(addr, 0, 8);
        }

        static C1FlexGrid Grid(mainScreen m, string name)
        {
            return Ui.Get<C1FlexGrid>(m, name);
        }

        static ComboBox Combo(mainScreen m, string name)
        {
            return Ui.Get<ComboBox>(m, name);
        }

        static TextBox Text(mainScreen m, string name)
        {
            return Ui.Get<TextBox>(m, name);
        }

        /// <summary>
        /// The pane is activated before it is returned, so its tab is present and selected. Tests
        /// call this again after OK, because OK leaves the pane hidden.
        /// </summary>
        static DockableControlPane Pane(mainScreen m, string name)
        {
            DockableControlPane p = Ui.Get<DockableControlPane>(m, name);
            p.Activate();
            return p;
        }

        // What the grid does on a double-click: select the cell, then raise DoubleClick.
        static void DoubleClick(C1FlexGrid g, int row, int col)
        {
            g.Row = row;
            g.Col = col;
            Ui.Call(g, "OnDoubleClick", EventArgs.Empty);
        }

        // What the grid's editor does with text typed into a cell and Enter.
        static void TypeInto(C1FlexGrid g, int row, int col, string text)
        {
            // Single() throws unless exactly one TextBox editor is open. That happens if
            // BeforeEdit cancels, or if the column has a ComboList, for which the stub opens a
            // ComboBox instead.
            DoubleClick(g, row, col);
            TextBox editor = g.Controls.OfType<TextBox>().Single();
            editor.Text = text;
            Ui.Call(editor, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        [Fact]
        public void OpeningADataFileFillsEveryPane()
        {
            string file = Ui.Image(Sample);
            mainScreen m = Ui.Open(file);
            C1FlexGrid g = m.channelSettingForm.channelSettingGrid;
            // Row 2 of the channel grid is channel 1 and row 3 is channel 2. So the RX word 23280
            // (see Sample) times 6.25 kHz gives 145 500 kHz, shown here as 145.5.
            Assert.Equal(145.5, (double)g[2, 3], 6);
            Assert.Equal("C-88.5", g[2, 5]);
            Assert.Equal("D-023 N", g[3, 6]);
            // The enable buffer is indexed by grid row: row 2 is set from flash 27 bit 7 in
            // Sample, and row 3 was left clear.
            Assert.True(m.channelSettingForm.m_blEnableDisableBuf[2]);
            Assert.False(m.channelSettingForm.m_blEnableDisableBuf[3]);
            Assert.Equal(1, Combo(m, "hardwareCombo3").SelectedIndex);
            Assert.Equal("1500.5 Гц", Text(m, "toneTableTextBox1").Text);
            Assert.Equal(2, Combo(m, "dtmfCombo").SelectedIndex);
            Assert.Equal("7", Text(m, "dtmfAniText").Text);
            // Row 2, column 6 of the five-tone system grid comes from the bytes Sample writes at
            // 1003 onward.
            Assert.Equal("E05", Grid(m, "fiveToneSystemFlexGrid")[2, 6]);
            Assert.Equal("2.00", Ui.Get<Label>(m, "statusFarmVerValue").Text);
            Assert.Equal("VHF(136-174)", Ui.Get<Label>(m, "statusBandValue").Text);
            Assert.True(Ui.Get<ToolStripMenuItem>(m, "fiveToneToolStripMenuItem").Available);
            m.Close();
            File.Delete(file);
        }

        [Fact]
        public void OpeningAFileOfTheWrongSizeSaysSoAndChangesNothing()
        {
            string file = Ui.Image(Sample), bad = Path.GetTempFileName();
            // A 100-byte file, far shorter than the 2048 bytes of EEPROM and flash that the save
            // test compares.
            File.WriteAllBytes(bad, new byte[100]);
            mainScreen m = Ui.Open(file);
            string said = null;
            Ui.WithDialog<Form>(() => Ui.Call(m, "OpenData", bad), dlg =>
            {
                said = dlg.Text;
                dlg.Close();
            });
            Assert.Equal("Ошибка", said);
            // Nothing is taken from the bad file: both the common byte and the channel frequency
            // still hold Sample's values.
            Assert.Equal(0x41, Flash(m, 629));
            Assert.Equal(145.5, (double)m.channelSettingForm.channelSettingGrid[2, 3], 6);
            m.Close();
            File.Delete(file);
            File.Delete(bad);
        }

        [Fact]
        public void SavingTheChannelGridWritesOnlyTheEditedBytes()
        {
            string file = Ui.Image(Sample);
            byte[] before = File.ReadAllBytes(file);
            mainScreen m = Ui.Open(file);
            C1FlexGrid g = m.channelSettingForm.channelSettingGrid;
            // 146.000 MHz / 6.25 kHz = 23360 = 0x5B40, against 23280 = 0x5AF0 before. Both bytes
            // of the RX word at 36-37 therefore change.
            g[2, 3] = "146.000";
            // Toggling column 10 of channel 1 is what the expected list below ties to flash byte
            // 6.
            DoubleClick(g, 2, 10);
            Assert.Equal(true, g[2, 10]);
            Ui.Call(m, "SaveData", file);
            m.Close();

            byte[] after = File.ReadAllBytes(file);
            // EEPROM and flash (the five-tone area stores its blank codes in its own form).
            int[] changed = Enumerable.Range(0, 1024 + 1024).Where(i => before[i] != after[i]).ToArray();
            // Flash starts after the 1024 EEPROM bytes: scan-list bit of channel 1 at 6, RX word at 36-37,
            // and the corrections of every channel from the tune level and high power tables.
            int[] expected = new[] { 6, 36, 37 }.Concat(Enumerable.Range(0, 16).SelectMany(n => new[] { 43 + 32 * n, 44 + 32 * n }))
                .Select(a => 1024 + a).OrderBy(a => a).ToArray();
            Assert.Equal(expected, changed);
            // These equal the tune level (0x20) and high power (0x30) bytes that Sample put in the
            // tables.
            Assert.Equal(0x20, after[1024 + 43]);
            Assert.Equal(0x30, after[1024 + 44 + 32 * 15]);
            mainScreen back = Ui.Open(file);
            Assert.Equal(146.0, (double)back.channelSettingForm.channelSettingGrid[2, 3], 6);
            Assert.True(back.channelSettingForm.m_blCheckBoxFlg[2, 10]);
            back.Close();
            File.Delete(file);
        }

        [Fact]
        public void MalformedFrequencyTypedInTheGridGoesBackAndSaveSucceeds()
        {
            string file = Ui.Image(Sample);
            mainScreen m = Ui.Open(file);
            C1FlexGrid g = m.channelSettingForm.channelSettingGrid;
            // "14x.5" does not parse, so the cell goes back to the value it held, 145.5.
            TypeInto(g, 2, 3, "14x.5");
            Assert.Equal(145.5, (double)g[2, 3], 6);
            TypeInto(g, 2, 3, "146.5");
            // A later bad entry falls back to the last accepted value, 146.5, not to the value
            // read from the file.
            TypeInto(g, 2, 3, "abc");
            Assert.Equal(146.5, (double)g[2, 3], 6);
            // Saving must succeed after the rejected entries, and the reopened file must carry
            // 146.5.
            Ui.Call(m, "SaveData", file);
            m.Close();
            mainScreen back = Ui.Open(file);
            Assert.Equal(146.5, (double)back.channelSettingForm.channelSettingGrid[2, 3], 6);
            back.Close();
            File.Delete(file);
        }

        [Fact]
        public void FileDataShowsTheImageInHex()
        {
            string file = Ui.Image(Sample);
            mainScreen m = Ui.Open(file);
            Ui.Click(m, "fileDataToolStripMenuItem_Click");
            C1FlexGrid hex = m.channelSettingForm.fileDataForm.fileDataGrid;
            Assert.True(m.channelSettingForm.fileDataForm.Visible);
            // Each hex row holds 16 bytes from column 1, so flash address a sits at row 1 + a/16,
            // column 1 + a%16. Address 629 is at row 40, column 6.
            Assert.Equal("02", hex[1, 1]);
            Assert.Equal("41", hex[1 + 629 / 16, 1 + 629 % 16]);
            // Row 71, column 4 is address 70 * 16 + 3 = 1123, which shows "--".
            Assert.Equal("--", hex[71, 4]);

            // then an image without the five-tone area: only its rows, every byte its own
            string small = Ui.Image(rom => { Sample(rom); rom.SetFlashData(0, 0, 8, 0x01); rom.SetFlashData(800, 0, 8, 0x55); });
            Ui.Call(m, "OpenData", small);
            Ui.Click(m, "fileDataToolStripMenuItem_Click");
            byte[] bytes = File.ReadAllBytes(small);
            // 50 rows are the header plus 49 rows of 16, that is addresses 0-783. Bytes 0-773 come
            // from the file and 774-783 show "--". Address 800 lies outside the grid, so its 0x55
            // never appears.
            Assert.Equal(50, hex.Rows.Count);
            for (int a = 0; a < 49 * 16; a++)
            {
                // The file offset is 1024 + a, because flash follows the 1024 EEPROM bytes.
                Assert.Equal(a < 774 ? bytes[1024 + a].ToString("X2") : "--", hex[1 + a / 16, 1 + a % 16]);
            }
            m.Close();
            File.Delete(file);
            File.Delete(small);
        }

        [Fact]
        public void CommonApplyShowsAndWritesBackTheSettingBytes()
        {
            string file = Ui.Image(Sample);
            mainScreen m = Ui.Open(file);
            Assert.Equal(mainScreen.HARDWARECOMBO2DEFAULTVALUE, Combo(m, "hardwareCombo2").Text);
            Assert.Equal("   1 сек", Combo(m, "scanningCombo1").Text);
            Assert.Equal("   5 сек", Combo(m, "scanningCombo2").Text);
            Assert.Equal(mainScreen.EMERGENCYCOMBO5DEFAULTVALUE, Combo(m, "emergencyCombo4").Text);
            Assert.Equal(mainScreen.EMERGENCYCOMBO4DEFAULTVALUE, Combo(m, "emergencyCombo5").Text);

            // Changing a combo appends " *" to its tab's title and enables Apply.
            Combo(m, "emergencyCombo2").Text = "12 Кан";
            Combo(m, "powerSaveCombo8").Text = "+6 dB";
            Assert.Equal("Авария *", Ui.Get<TabPage>(m, "emergencyTab").Text);
            Assert.Equal("Энергосбережение *", Ui.Get<TabPage>(m, "powerSavingTab").Text);
            Button apply = Ui.Get<Button>(m, "commonApplyButton");
            Assert.True(apply.Enabled);
            apply.PerformClick();

            // Apply disables itself again and drops the mark. The title keeps its trailing space.
            Assert.False(apply.Enabled);
            Assert.Equal("Авария ", Ui.Get<TabPage>(m, "emergencyTab").Text);
            // Apply writes back the bytes it shows, so these untouched common bytes keep Sample's
            // values.
            Assert.Equal(0x41, Flash(m, 629));
            Assert.Equal(0x23, Flash(m, 16));
            Assert.Equal(0x37, Flash(m, 25));
            // "12 Кан" is stored as 11, one less than the channel number shown.
            Assert.Equal(11, Flash(m, 24));
            Assert.Equal(1, Ui.Rom(m).GetFlashData(13, 6, 2));

            // text that does not parse keeps its stored bytes, is shown again and stops nothing after it
            Text(m, "marketingText1").Text = "1Z";
            Text(m, "marketingText2").Text = "5B1";
            Text(m, "marketingText3").Text = "v2";
            Text(m, "passwordText1").Text = "123456";
            apply.PerformClick();
            // Each bad text is shown again in its stored form. For example, "5B1" comes back as
            // the eight-digit "5B000000".
            Assert.Equal("0000", Text(m, "marketingText1").Text);
            Assert.Equal("5B000000", Text(m, "marketingText2").Text);
            Assert.Equal("0", Text(m, "marketingText3").Text);
            // Two password digits go into each byte, "123456" giving 0x12 0x34 0x56. This is
            // stored even though the marketing fields before it failed.
            Assert.Equal(new byte[] { 0x12, 0x34, 0x56 }, new[] { Flash(m, 765), Flash(m, 766), Flash(m, 767) });
            m.Close();
            File.Delete(file);
        }

        [Fact]
        public void ToneTableOkStoresCheckedValuesAndCancelRestores()
        {
            mainScreen m = Ui.Open();
            Pane(m, "dcp2ToneTable");
            TextBox box1 = Text(m, "toneTableTextBox1"), box2 = Text(m, "toneTableTextBox2");
            // A decimal comma is accepted: "1500,5" is stored as 15005 tenths of a hertz.
            box1.Text = "1500,5";
            // Text with no number is not stored. After OK the box shows the entry's stored value
            // again.
            box2.Text = " Гц";
            // The first edit switches the pane's tab caption to the "check" title.
            Assert.Equal(mainScreen.TONETABLE_TITLE_CHECK, Ui.Get<DockableControlPane>(m, "dcp2ToneTable").TextTab);
            Ui.Get<Button>(m, "toneTableOKButton").PerformClick();
            Assert.Equal(15005, Ui.Rom(m).Get2byteFlashData(mainScreen.TONETABLEADDRESS, 0, 16));
            Assert.Equal("1500.5 Гц", box1.Text);
            Assert.Equal("288.5 Гц", box2.Text);
            Assert.False(Ui.Get<DockableControlPane>(m, "dcp2ToneTable").IsVisible);

            Pane(m, "dcp2ToneTable");
            box1.Text = "2000";
            box1.Focus();
            // Cancel shows the last stored text again and writes nothing.
            Ui.Get<Button>(m, "toneTableCancelButton").PerformClick();
            Assert.Equal("1500.5 Гц", box1.Text);
            Assert.Equal(15005, Ui.Rom(m).Get2byteFlashData(mainScreen.TONETABLEADDRESS, 0, 16));

            // Apply checks as OK does: bad text goes back and the stored value stays
            Pane(m, "dcp2ToneTable");
            box1.Text = "abc";
            Ui.Get<Button>(m, "toneTableApplyButton").PerformClick();
            Assert.Equal("1500.5 Гц", box1.Text);
            Assert.Equal(15005, Ui.Rom(m).Get2byteFlashData(mainScreen.TONETABLEADDRESS, 0, 16));
            m.Close();
        }

        [Fact]
        public void ToneSystemTogglesChecksAndStoresTheChosenEntry()
        {
            mainScreen m = Ui.Open();
            Pane(m, "dcp2ToneSystem");
            C1FlexGrid g = Grid(m, "toneSystemGrid");
            // Column 2 toggles a check on double-click rather than opening an editor.
            DoubleClick(g, 1, 2);
            Assert.Equal(true, g[1, 2]);
            C1FlexGrid related = Ui.Get<C1FlexGrid>(m, "relatedItemGrid");
            string shown = null;
            Ui.WithDialog<toneSystemList>(() => DoubleClick(g, 1, 1), dlg =>
            {
                // Picking an entry in the open list already updates relatedItemGrid before OK is
                // pressed.
                Ui.List(dlg).SelectedIndex = 3;
                shown = (string)related[1, 1];
                Ui.Press(dlg, "OK");
            });
            Assert.Equal("Пара 3", shown);
            Assert.Equal("Пара 3", g[1, 1]);
            Ui.Get<Button>(m, "toneSystemOKButton").PerformClick();
            // Pair 3 goes into the upper four bits, together with 0x08 and 0x04: 0x30 | 0x0C =
            // 0x3C.
            Assert.Equal((3 << 4) | 0x08 | 0x04, Flash(m, 0x24A));
            m.Close();
        }

        [Fact]
        public void ToneSystemPair10OpensItsListOnPair10()
        {
            // (10 << 4) | 0x08 = 0xA8, so the stored pair is 10, one above the single-digit pairs.
            string file = Ui.Image(rom => rom.SetFlashData(0x24A, 0, 8, (10 << 4) | 0x08));
            mainScreen m = Ui.Open(file);
            Pane(m, "dcp2ToneSystem");
            C1FlexGrid g = Grid(m, "toneSystemGrid");
            C1FlexGrid related = Ui.Get<C1FlexGrid>(m, "relatedItemGrid");
            // Both ways of opening the list, a double-click and the Space key, must select the
            // stored pair.
            Action[] opens = { () => DoubleClick(g, 1, 1), () => Ui.Call(g, "OnKeyDown", new KeyEventArgs(Keys.Space)) };
            foreach (Action open in opens)
            {
                int index = -1;
                Ui.WithDialog<toneSystemList>(open, dlg =>
                {
                    index = Ui.List(dlg).SelectedIndex;
                    Assert.Equal("Пара 10", related[1, 1]);
                    Ui.Press(dlg, "OK");
                });
                // The list index equals the pair number, as index 3 gave "Пара 3" above.
                Assert.Equal(10, index);
                Assert.Equal("Пара 10", g[1, 1]);
            }
            m.Close();
            File.Delete(file);
        }

        [Fact]
        public void ToneParameterAndEncodeAreKeptThroughSave()
        {
            string file = Path.GetTempFileName();
            mainScreen m = Ui.Open();
            // These combos are set on the default window with no file, then saved to an empty
            // temporary file and reopened.
            Combo(m, "toneParameterCombo1").SelectedIndex = 5;
            Combo(m, "toneParameterCombo8").SelectedIndex = 6;
            Combo(m, "toneEncodeCombo3").SelectedIndex = 7;
            Ui.Call(m, "SaveData", file);
            m.Close();
            mainScreen back = Ui.Open(file);
            Assert.Equal(5, Flash(back, 0x221) & 0x0F);
            Assert.Equal(6, Ui.Rom(back).GetFlashData(0x21E, 1, 3));
            Assert.Equal(7, Flash(back, 0x21C));
            Assert.Equal(6, Combo(back, "toneParameterCombo8").SelectedIndex);
            back.Close();
            File.Delete(file);
        }

        [Fact]
        public void DtmfAndAniOkCancelAndApply()
        {
            mainScreen m = Ui.Open();
            DockableControlPane ani = Pane(m, "dcpDtmfAni");
            TextBox code = Text(m, "dtmfAniText");
            code.Text = "12ab*";
            // Lower-case letters are upper-cased as soon as the text is assigned.
            Assert.Equal("12AB*", code.Text);
            Assert.Equal(mainScreen.DTMFANI_TITLE_CHECK, ani.TextTab);
            Ui.Get<Button>(m, "dtmfAniOKButton").PerformClick();
            // The five characters go to 603-607, followed by a 0 byte at 608.
            Assert.Equal((byte)'1', Flash(m, 603));
            Assert.Equal((byte)'*', Flash(m, 607));
            Assert.Equal(0, Flash(m, 608));

            Pane(m, "dcpDtmfAni");
            code.Text = "9";
            code.Focus();
            // Cancel brings back the text last stored by OK, not the unstored "9".
            Ui.Get<Button>(m, "dtmfAniCancelButton").PerformClick();
            Assert.Equal("12AB*", code.Text);

            Pane(m, "dcpDtmf");
            Button apply = Ui.Get<Button>(m, "dtmfApplyButton");
            Combo(m, "dtmfCombo").SelectedIndex = 3;
            Assert.True(apply.Enabled);
            apply.PerformClick();
            Assert.Equal(3, Flash(m, 602));
            Assert.False(apply.Enabled);
            m.Close();
        }

        [Fact]
        public void FiveToneEditsAreStoredAndReopened()
        {
            string file = Ui.Image(Sample);
            mainScreen m = Ui.Open(file);
            Pane(m, "dcp5ToneSystem");
            C1FlexGrid sys = Grid(m, "fiveToneSystemFlexGrid");
            // The value this double-click leaves in column 2 is recorded here and compared after
            // reopening.
            DoubleClick(sys, 2, 2);
            string moni = (string)sys[2, 2];
            DoubleClick(sys, 2, 4);
            C1FlexGrid related = Ui.Get<C1FlexGrid>(m, "relatedItemGrid");
            string digits = null;
            // Entry 2 of the list shows digits "1AE" and puts "E02" in the cell.
            Ui.WithDialog<fiveToneList>(() => DoubleClick(sys, 2, 6), dlg =>
            {
                Ui.List(dlg).SelectedIndex = 2;
                digits = (string)related[1, 1];
                Ui.Press(dlg, "OK");
            });
            Assert.Equal("1AE", digits);
            Assert.Equal("E02", sys[2, 6]);
            Ui.Get<Button>(m, "fiveToneSystemApplyButton").PerformClick();
            Assert.Equal(0x21, Flash(m, 802));

            Pane(m, "dcp5ToneDecode");
            C1FlexGrid dec = Grid(m, "fiveToneDecodeFlexGrid");
            // Setting a cell through the indexer raises only CellChanged in the stub, so AfterEdit
            // is called here directly. Only "12a" survives, read back later as "12A".
            foreach (string typed in new[] { "12G", "12a" })
            {
                dec[2, 1] = typed;
                Ui.Call(m, "fiveToneDecodeFlexGrid_AfterEdit", dec, new RowColEventArgs(2, 1));
            }
            RowColEventArgs groupCode = new RowColEventArgs(7, 1);
            // Row 7 of the decode grid refuses to open an editor.
            Ui.Call(m, "fiveToneDecodeFlexGrid_BeforeEdit", dec, groupCode);
            Assert.True(groupCode.Cancel);
            string[] offered = null;
            Ui.WithDialog<fiveToneList>(() => DoubleClick(dec, 2, 2), dlg =>
            {
                offered = Ui.List(dlg).Items.Cast<string>().ToArray();
                Ui.List(dlg).SelectedIndex = 4;
                Ui.Press(dlg, "OK");
            });
            Assert.Equal(new[] { "Выкл", "Вызов код", "ID код", "ENC - 2", "ENC - 5" }, offered);
            Ui.Get<Button>(m, "fiveToneDecodeOKButton").PerformClick();
            Assert.Equal(0x12, Flash(m, 899));
            Ui.Call(m, "SaveData", file);
            m.Close();

            mainScreen back = Ui.Open(file);
            sys = Grid(back, "fiveToneSystemFlexGrid");
            dec = Grid(back, "fiveToneDecodeFlexGrid");
            Assert.Equal(moni, sys[2, 2]);
            Assert.Equal(true, sys[2, 4]);
            Assert.Equal("E02", sys[2, 6]);
            Assert.Equal("12A", dec[2, 1]);
            Assert.Equal("ENC - 5", dec[2, 2]);

            Pane(back, "dcp5ToneSystem");
            DoubleClick(sys, 2, 4);
            // Escape after a toggle puts the check back, so column 4 stays true.
            Ui.Call(back, "fiveToneSystem_PreviewKeyDown", sys, new PreviewKeyDownEventArgs(Keys.Escape));
            Assert.Equal(true, sys[2, 4]);
            back.Close();
            File.Delete(file);
        }

        // The panes' Enter handlers point the help browser at their page.
        [Fact]
        public void FiveToneMenuItemsMoveTheFocusIntoTheirPane()
        {
            string file = Ui.Image(Sample);
            mainScreen m = Ui.Open(file);
            ToolStripMenuItem menu = Ui.Get<ToolStripMenuItem>(m, "fiveToneToolStripMenuItem");
            string[] grids = { "fiveToneSystemFlexGrid", "fiveToneDecodeFlexGrid" };
            for (int i = 0; i < 2; i++)
            {
                bool entered = false;
                Grid(m, grids[i]).Enter += delegate { entered = true; };
                // Drop-down item i must move the focus into grid i, which raises that grid's
                // Enter.
                menu.DropDownItems[i].PerformClick();
                Assert.True(entered, grids[i]);
            }
            m.Close();
            File.Delete(file);
        }

        [Fact]
        public void FirmwareOneHidesFiveToneAndSavesItAsZeros()
        {
            string file = Ui.Image(rom => { Sample(rom); rom.SetFlashData(0, 0, 8, 0x01); rom.SetFlashData(900, 0, 8, 0x55); });
            mainScreen m = Ui.Open(file);
            Assert.False(Ui.Get<ToolStripMenuItem>(m, "fiveToneToolStripMenuItem").Available);
            Ui.Call(m, "SaveData", file);
            m.Close();
            byte[] saved = File.ReadAllBytes(file);
            // Every file byte from 1024 + 1024 + 26 = 2074 onward must be zero for a firmware 1
            // image.
            Assert.All(saved.Skip(1024 + 1024 + 26), b => Assert.Equal(0, b));
            File.Delete(file);
        }

        [Theory]
        [InlineData("Ce99_Signaling\\HLP_MNU_2TONC.htm")]
        [InlineData("Ce99_Signaling\\HLP_2TONE_SYSTEM.htm")]
        [InlineData("Ce99_Signaling\\HLP_MNU_ANI.htm")]
        [InlineData("Ce99_Signaling\\HLP_5TONE_SYSTEM.htm")]
        [InlineData("Ce99_Signaling\\HLP_5TONE_DECODE.htm")]
        public void HelpPagesThePanesNameShipWithTheProgram(string page)
        {
            mainScreen m = Ui.Open();
            // The returned URI must name a file that exists on disk.
            string uri = (string)Ui.Call(m, "getToipcUri", Ui.Get<string>(m, "st_FilePash"), page);
            Assert.True(File.Exists(new Uri(uri).LocalPath), uri);
            m.Close();
        }
    }
}
