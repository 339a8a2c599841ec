/*
 * Checks, through the real main window and image object, how typed values become ROM bits and come
 * back. It covers channel frequencies and tones, band and firmware detection, the serial number,
 * the offset, the emergency channel, correction interpolation, number parsing, the tone table, the
 * five-tone panes, and CERomData's raw addressing and level texts. A window test writes a prepared
 * image to a temp file and opens the window on it. It then edits a grid cell or control, invokes
 * the private save or load method by name, inspects the bytes and reloads to check the round trip.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using CE99;
using Xunit;

namespace CE99.Tests
{
    // The conversion, range and address rules behind the panes, run through the program's own members.
    public class RulesTests
    {
        // Opens the main window on an image filled by fill, runs body, then closes and cleans up.
        static void WithScreen(Action<CERomData> fill, Action<mainScreen, CERomData> body)
        {
            // The window loads the prepared image from disk, so the fill must happen before the
            // window exists.
            string path = Ui.Image(fill);
            mainScreen m = Ui.Open(path);
            try
            {
                body(m, Ui.Rom(m));
            }
            finally
            {
                // Runs even when an assertion in body fails, so no window or temp file outlives
                // its test.
                m.Close();
                File.Delete(path);
            }
        }

        static double Num(string text)
        {
            // Invariant parsing keeps expected values independent of the machine culture.
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        // Column 3 (step bits 3-4, 17th bit at byte 28 bit 1, word 36) and column 4 (bits 1-2,
        // bit 0, word 38); the offset at 642 (hundredths) is added to column 3 below band 300,
        // subtracted above it, and taken back on reading.
        [Theory]
        [InlineData(3, "451.125", 0, 0, 0, 1, 6644)]
        [InlineData(4, "451.125", 0, 0, 0, 1, 6644)]
        [InlineData(3, "145.0025", 0, 0, 3, 0, 58001)]
        [InlineData(4, "145.005", 0, 0, 1, 0, 29001)]
        [InlineData(3, "140", 1360, 1000, 0, 0, 24000)]
        [InlineData(3, "451.125", 4000, 500, 0, 1, 5844)]
        [InlineData(3, "150.003125", 0, 0, 2, 0, 48001)]
        [InlineData(4, "150.009375", 0, 0, 2, 0, 48003)]
        public void FrequencySplitsIntoStepAnd17BitCountAndBack(int col, string text, int band, int offset,
            int rate, int bit16, int word)
        {
            // Traced: 451.125 MHz in 6.25 kHz steps is 72180 = 65536 + 6644, so the 17th bit is 1
            // and the word is 6644. With band 4000 the 5.00 MHz offset is subtracted first, giving
            // 446.125 / 0.00625 = 71380 = 65536 + 5844. With band 1360 the 10 MHz offset is added,
            // giving 150 / 0.00625 = 24000.
            WithScreen(r => { r.Set2byteFlashData(638, 0, 16, (ushort)band); r.Set2byteFlashData(642, 0, 16, (ushort)offset); },
                (m, rom) =>
                {
                    C1FlexGrid g = m.channelSettingForm.channelSettingGrid;
                    g[2, col] = text;
                    Ui.Call(m, "fromGridtoData");
                    Assert.Equal(rate, rom.GetFlashData(27, col == 3 ? 3 : 1, 2));
                    Assert.Equal(bit16, rom.GetFlashData(28, col == 3 ? 1 : 0, 1));
                    Assert.Equal(word, rom.Get2byteFlashData(col == 3 ? 36 : 38, 0, 16));
                    // Entering a real frequency leaves the no-transmit flag, byte 28 bit 5, clear.
                    Assert.Equal(0, rom.GetFlashData(28, 5, 1));

                    Ui.Call(m, "fromDatatoGrid");
                    // The typed frequency must come back to six places, so step choice and offset
                    // must invert exactly.
                    Assert.Equal(Num(text), Convert.ToDouble(g[2, col]), 6);
                });
        }

        [Fact]
        public void NoTransmitFrequencySetsBit5AndKeepsTheStoredCount()
        {
            // Seeds the transmit word so the test can see that the dash text leaves it untouched.
            WithScreen(r => r.Set2byteFlashData(38, 0, 16, 29001), (m, rom) =>
            {
                C1FlexGrid g = m.channelSettingForm.channelSettingGrid;
                g[2, 4] = "---.-----";
                Ui.Call(m, "fromGridtoData");
                Assert.Equal(1, rom.GetFlashData(28, 5, 1));
                Assert.Equal(29001, rom.Get2byteFlashData(38, 0, 16));

                Ui.Call(m, "fromDatatoGrid");
                Assert.Equal("---.-----", g[2, 4]);
                // The grid shows dashes, but the column buffer still holds the stored count in
                // MHz: 29001 × 0.00625 = 181.25625, with the rate bits still zero as in the blank
                // image.
                Assert.Equal(29001 * 0.00625, m.channelSettingForm.m_dblChnSetTransmitColBuf[2], 6);

                g[2, 4] = "145.005";
                Ui.Call(m, "fromGridtoData");
                // Typing a frequency again clears the flag.
                Assert.Equal(0, rom.GetFlashData(28, 5, 1));
            });
        }

        // Bytes 32..35 start as 0xFF, so bits a text does not own read back as 1.
        // flags = bits 7..4 of the high byte (7 on, 6 DCS, 5/4 the DCS mode), word = low 12 bits.
        [Theory]
        [InlineData(5, "C-88.5", 0xB, 885)]
        [InlineData(5, "D-023 N", 0xC, 19)]
        [InlineData(5, "D-023 I", 0xE, 19)]
        [InlineData(5, "D-023 B", 0xD, 19)]
        [InlineData(5, "------", 0x3, 0)]
        [InlineData(6, "C-88.5", 0xB, 885)]
        [InlineData(6, "D-023 N", 0xD, 19)]
        [InlineData(6, "D-023 I", 0xF, 19)]
        [InlineData(6, "------", 0x3, 0)]
        public void CtcssAndDcsTextMapsToFlagsAndCode(int col, string text, int flags, int word)
        {
            int addr = col == 5 ? 34 : 32;
            // All four tone bytes start as 0xFF, which exposes any bit the conversion leaves
            // alone.
            WithScreen(r => { for (int a = 32; a < 36; a++) r.SetFlashData(a, 0, 8, 0xFF); }, (m, rom) =>
            {
                C1FlexGrid g = m.channelSettingForm.channelSettingGrid;
                g[2, col] = text;
                Ui.Call(m, "fromGridtoData");
                // Traced: "C-88.5" gives 0xB = 1011, with the on bit set, the DCS bit clear, both
                // mode bits still 1 from the seed, and 885 tenths of a hertz. "D-023 N" gives 0xC
                // in column 5, with both mode bits cleared. Column 6 gives 0xD, because its texts
                // only change bit 5 and bit 4 keeps the seed. Octal 023 is the word 19.
                Assert.Equal(flags, rom.GetFlashData(addr, 4, 4));
                Assert.Equal(word, rom.Get2byteFlashData(addr, 0, 12));

                Ui.Call(m, "fromDatatoGrid");
                // Loading must rebuild the exact text, including the dash text for no tone.
                Assert.Equal(text, g[2, col]);
            });
        }

        // Band edges 638/640 in tenths; the first range that fits wins, else the first guess.
        [Theory]
        [InlineData(1360, 1740, "VHF(136-174)", 0)]
        [InlineData(4000, 4490, "UHF(400-449)", 1)]
        [InlineData(4000, 4500, "UHF(400-450)", 1)]
        [InlineData(4500, 5200, "UHF(450-520)", 2)]
        [InlineData(3500, 3900, "UHF(350-390)", 3)]
        [InlineData(3500, 3910, "UHF(350-391)", 1)]
        public void BandEdgesGiveBandTextAndNumber(int min, int max, string text, int band)
        {
            // Traced: 3500 and 3900 tenths match the 350-390 range, so the band is 3. Raising the
            // top edge to 3910 no longer fits it, and the number falls to 1 while the label still
            // shows the stored edges.
            WithScreen(r => { r.Set2byteFlashData(638, 0, 16, (ushort)min); r.Set2byteFlashData(640, 0, 16, (ushort)max); },
                (m, rom) =>
                {
                    Assert.Equal(text, Ui.Get<Label>(m, "statusBandValue").Text);
                    // The window and the channel form must hold the same band number.
                    Assert.Equal(band, m.m_iBandNum);
                    Assert.Equal(band, m.channelSettingForm.m_iBandNum);
                });
        }

        [Theory]
        [InlineData(0x02, 0x05, "2.05", true)]
        [InlineData(0x01, 0x99, "1.99", false)]
        [InlineData(0x12, 0x34, "12.34", true)]
        public void FirmwareVersionSwitchesFiveToneMode(byte hi, byte lo, string text, bool five)
        {
            // Byte 0 is shown without a leading zero and byte 1 as two hex digits. Versions 2.05
            // and 12.34 turn five-tone mode on, while 1.99 leaves it off.
            WithScreen(r => { r.SetFlashData(0, 0, 8, hi); r.SetFlashData(1, 0, 8, lo); }, (m, rom) =>
            {
                channelSettingForm f = m.channelSettingForm;
                Assert.Equal(text, Ui.Get<Label>(m, "statusFarmVerValue").Text);
                // Five-tone mode must agree in four places: both flags, the menu item's visibility
                // and which list column 16 offers.
                Assert.Equal(five, Ui.Get<bool>(m, "FifeToneFlag"));
                Assert.Equal(five, f.theFifToneFlg);
                Assert.Equal(five, Ui.Get<ToolStripMenuItem>(m, "fiveToneToolStripMenuItem").Available);
                Assert.Equal(five ? f.m_strChnSetSigNumBuf2 : f.m_strChnSetSigNumBuf, f.channelSettingGrid.Cols[16].ComboList);
            });
        }

        // "5L123456": '5' high nibble, 'L' (B..Q) low nibble 10, then 771, 773, 772.
        [Fact]
        public void SerialNumberRoundTripsThroughItsByteOrder()
        {
            WithScreen(r => { }, (m, rom) =>
            {
                Ui.Get<TextBox>(m, "marketingText2").Text = "5L123456";
                // Each later digit pair is written as its two decimal digits in one byte, so "12"
                // becomes 0x12.
                Ui.Call(m, "commontoData");
                Assert.Equal(new byte[] { 0x5A, 0x12, 0x56, 0x34 },
                    new[] { rom.m_bFlash[770], rom.m_bFlash[771], rom.m_bFlash[772], rom.m_bFlash[773] });

                // The status bar is rebuilt from the stored bytes, not from the text box.
                Ui.Call(m, "UpdataViewStatus");
                Assert.Equal("5L123456", Ui.Get<Label>(m, "statusSerialValue").Text);
                // Clearing the box first proves the reload writes the text from the stored bytes.
                Ui.Get<TextBox>(m, "marketingText2").Text = "";
                Ui.Call(m, "datatoCommon");
                Assert.Equal("5L123456", Ui.Get<TextBox>(m, "marketingText2").Text);
            });
        }

        // Offset typed in MHz, stored at 642 in hundredths; 4.6 * 100 falls just below 460.
        [Theory]
        [InlineData("4.6", 460)]
        [InlineData("0,29", 29)]
        public void OffsetIsStoredInRoundedHundredths(string text, int word)
        {
            WithScreen(r => { }, (m, rom) =>
            {
                Ui.Get<TextBox>(m, "hardwareText2").Text = text;
                Ui.Call(m, "commontoData");
                // 460 rather than 459 shows the product is rounded, and "0,29" shows a comma is
                // read as the decimal mark.
                Assert.Equal(word, rom.Get2byteFlashData(642, 0, 16));
            });
        }

        // The emergency channel is chosen only in mode "Выбрать канал".
        [Fact]
        public void EmergencyChannelFollowsTheModeAndIsStored()
        {
            WithScreen(r => { }, (m, rom) =>
            {
                ComboBox mode = Ui.Get<ComboBox>(m, "emergencyCombo1"), channel = Ui.Get<ComboBox>(m, "emergencyCombo2");
                // With the default mode the channel list is disabled.
                Assert.False(channel.Enabled);
                mode.Text = "Выбрать канал";
                Assert.True(channel.Enabled);
                channel.Text = " 7 Кан";
                // The apply button writes the choice, and " 7 Кан" is stored zero-based as 6 at
                // byte 24.
                Ui.Get<Button>(m, "commonApplyButton").PerformClick();
                Assert.Equal(6, rom.GetFlashData(24, 0, 8));
                // Changing the mode without applying only disables the list, as the reload below
                // shows.
                mode.Text = "Приоритетный канал";
                Assert.False(channel.Enabled);

                // Reloading restores the applied mode, which re-enables the list and shows the
                // stored channel.
                Ui.Call(m, "datatoCommon");
                Assert.True(channel.Enabled);
                Assert.Equal(" 7 Кан", channel.Text);
            });
        }

        // Down 400.0, up 420.0: clamped at or outside the edges, truncated in between.
        [Theory]
        [InlineData(395.0, 103, 100, 100)]
        [InlineData(400.0, 103, 100, 100)]
        [InlineData(405.0, 103, 100, 100)]
        [InlineData(410.0, 103, 100, 101)]
        [InlineData(419.9, 103, 100, 102)]
        [InlineData(420.0, 103, 100, 103)]
        [InlineData(430.0, 103, 100, 103)]
        [InlineData(405.0, 100, 103, 102)]
        public void CorrectionIsClampedAndInterpolatedWithTruncation(double main, int up, int down, int expected)
        {
            WithScreen(r => { }, (m, rom) =>
            {
                // The arguments are the main value, upper edge, lower edge, value at the upper
                // edge and value at the lower edge. Traced: 410 is halfway, so 100 + 3 × 0.5 =
                // 101.5 truncates to 101, and 419.9 gives 102.985, so 102. With the values
                // reversed, 405 gives 103 − 3 × 0.25 = 102.25, so 102.
                Assert.Equal((byte)expected, (byte)Ui.Call(m, "getAnswerbydbl", main, 420.0, 400.0, (byte)up, (byte)down));
            });
        }

        [Theory]
        [InlineData("12,5 МГц", 12.5)]
        [InlineData("12.5", 12.5)]
        [InlineData(" 30 мсек", 30.0)]
        [InlineData("1,234.5", 0.0)]
        [InlineData("abc", 0.0)]
        [InlineData("", 0.0)]
        public void TextToDoubleTakesEitherDecimalMarkAndDropsUnits(string text, double expected)
        {
            WithScreen(r => { }, (m, rom) =>
            {
                // The thread culture is restored in finally so later tests on this thread do not
                // inherit it.
                CultureInfo old = Thread.CurrentThread.CurrentCulture;
                try
                {
                    // Each text is parsed under the invariant culture and under ru-RU, whose
                    // decimal mark is a comma, with the window's stored number format switched to
                    // match.
                    foreach (string name in new[] { "", "ru-RU" })
                    {
                        CultureInfo c = new CultureInfo(name);
                        Thread.CurrentThread.CurrentCulture = c;
                        Ui.Set(m, "m_CurrentNFI", c.NumberFormat);
                        // Both cultures must give the same result, so either decimal mark works in
                        // either one, and a text with both marks gives 0.
                        Assert.Equal(expected, (double)Ui.Call(m, "StrTtoDoubleData", text), 9);
                    }
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = old;
                }
            });
        }

        // Box 1 holds 1500.0 Hz (word 546 = 15000); rejected text falls back to it on OK.
        [Theory]
        [InlineData("", "1500.0 Гц", 15000)]
        [InlineData(" Гц", "1500.0 Гц", 15000)]
        [InlineData(". Гц", "1500.0 Гц", 15000)]
        [InlineData(".5 Гц", "1500.0 Гц", 15000)]
        [InlineData("2000. Гц", "1500.0 Гц", 15000)]
        [InlineData("20.00.5 Гц", "1500.0 Гц", 15000)]
        [InlineData("288.4 Гц", "1500.0 Гц", 15000)]
        [InlineData("3000.1 Гц", "1500.0 Гц", 15000)]
        [InlineData("288.5 Гц", "288.5 Гц", 2885)]
        [InlineData("3000 Гц", "3000.0 Гц", 30000)]
        public void ToneTableOkRejectsBadTextToTheLastStoredValue(string typed, string shown, int word)
        {
            // Tone words are tenths of a hertz, so 15000 shows as "1500.0 Гц" and 2885 as "288.5
            // Гц".
            WithScreen(r => r.Set2byteFlashData(mainScreen.TONETABLEADDRESS, 0, 16, 15000), (m, rom) =>
            {
                TextBox box = Ui.Get<TextBox>(m, "toneTableTextBox1");
                Assert.Equal("1500.0 Гц", box.Text);
                box.Text = typed;
                // Any typing marks the table as changed and not saved.
                Assert.True(Ui.Get<bool>(m, "m_blToneTable_NoSaveChangeFlg"));
                // Refused texts are empty, unit only, a dot without digits on one side, two dots,
                // or outside 288.5..3000.0. Both edges are accepted, and an accepted value is
                // redisplayed with one decimal.
                Ui.Click(m, "toneTableOK_Click");
                Assert.Equal(shown, box.Text);
                Assert.Equal(word, rom.Get2byteFlashData(mainScreen.TONETABLEADDRESS, 0, 16));
            });
        }

        // Code column 6 of system row 1: value at 802 bits 0-4 (E01..E20 = 0..19, else 21), on flag 802 bit 5.
        [Theory]
        [InlineData("E01", 0, 1)]
        [InlineData("E05", 4, 1)]
        [InlineData("E20", 19, 1)]
        [InlineData("---", 21, 0)]
        public void FiveToneSystemCodeStoresIndexAndOnFlag(string text, int code, int on)
        {
            WithScreen(r => r.SetFlashData(0, 0, 8, 0x02), (m, rom) =>
            {
                C1FlexGrid g = Ui.Get<C1FlexGrid>(m, "fiveToneSystemFlexGrid");
                g[2, 6] = text;
                Ui.Call(m, "fiveToneSystem_SaveData");
                Assert.Equal(code, rom.GetFlashData(802, 0, 5));
                Assert.Equal(on, rom.GetFlashData(802, 5, 1));

                // The cell is blanked before reloading, so the check proves the text is rebuilt
                // from byte 802.
                g[2, 6] = "";
                Ui.Call(m, "fromDatatoGrid");
                Assert.Equal(text, g[2, 6]);
            });
        }

        // Transpond column 2 of decode row 1: on flag 900 bit 0 (data[8]), choice 902 bits 0-4 (data[18]).
        [Theory]
        [InlineData("ENC - 3", 1, 2)]
        [InlineData("Вызов код", 1, 20)]
        [InlineData("ID код", 1, 21)]
        [InlineData("Выкл", 0, 0)]
        public void FiveToneTranspondStoresFlagAndChoice(string text, int on, int choice)
        {
            // Bytes 900 and 902 start as 0xFF, so a cleared flag or small choice proves the save
            // wrote them.
            WithScreen(r => { r.SetFlashData(0, 0, 8, 0x02); r.SetFlashData(900, 0, 8, 0xFF); r.SetFlashData(902, 0, 8, 0xFF); },
                (m, rom) =>
                {
                    C1FlexGrid g = Ui.Get<C1FlexGrid>(m, "fiveToneDecodeFlexGrid");
                    g[2, 2] = text;
                    Ui.Call(m, "fiveToneDecode_SaveData");
                    Assert.Equal(on, rom.GetFlashData(900, 0, 1));
                    // Traced: "ENC - 3" stores 2, "Вызов код" 20 and "ID код" 21, while "Выкл"
                    // clears the flag and stores choice 0.
                    Assert.Equal(choice, rom.GetFlashData(902, 0, 5));

                    g[2, 2] = "";
                    Ui.Call(m, "fromDatatoGrid");
                    Assert.Equal(text, g[2, 2]);
                });
        }

        // Flash 10, SG 780 (index 6), five-tone 900 (index 100): bit fields and big-endian words.
        [Theory]
        [InlineData(10, 0, 10)]
        [InlineData(780, 1, 6)]
        [InlineData(900, 2, 100)]
        public void BitFieldsAndWordsLandInTheirAreaOnly(int addr, int area, int index)
        {
            CERomData rom = new CERomData(511, 3, 256, 26, 323);
            // The arrays are indexed relative to their area: address 780 is SG index 6, so SG
            // starts at 774, and 900 is five-tone index 100, so five-tone starts at 800.
            byte[][] areas = { rom.m_bFlash, rom.m_bSGData, rom.m_bFiveTone };
            byte[] a = areas[area];
            a[index] = 0xA5;
            a[index + 1] = 0x3C;

            // Traced: 0xA5 is 1010 0101, and writing 2 (010) into the 3 bits at position 2
            // replaces 001, giving 1010 1001 = 0xA9.
            Assert.True(rom.SetFlashData(addr, 2, 3, 2));
            Assert.Equal(0xA9, a[index]);
            Assert.Equal(2, rom.GetFlashData(addr, 2, 3));

            // Words are big-endian with the first byte high, so 0xA93C with bits 4-11 set to 0xCD
            // becomes 0xACDC and both bytes change.
            Assert.True(rom.Set2byteFlashData(addr, 4, 8, 0xCD));
            Assert.Equal(0xAC, a[index]);
            Assert.Equal(0xDC, a[index + 1]);
            Assert.Equal(0xACDC, rom.Get2byteFlashData(addr, 0, 16));
            Assert.Equal(0xCD, rom.Get2byteFlashData(addr, 4, 8));

            // Every area sums to zero except the target, which holds only the two written bytes,
            // so no neighbour byte or other area was touched.
            for (int k = 0; k < 3; k++)
            {
                int sum = 0;
                foreach (byte b in areas[k]) sum += b;
                Assert.Equal(k == area ? 0xAC + 0xDC : 0, sum);
            }
        }

        [Theory]
        [InlineData(1123)]
        [InlineData(int.MaxValue)]
        public void AddressesOutsideEveryAreaAreRefused(int addr)
        {
            // 1123 is one past the five-tone area (800 + 323), and int.MaxValue must be refused as
            // well.
            CERomData rom = new CERomData(511, 3, 256, 26, 323);
            // Reads outside every area give all ones, and writes return false and leave every area
            // zero.
            Assert.Equal(0xFF, rom.GetFlashData(addr, 0, 8));
            Assert.Equal(0xFFFF, rom.Get2byteFlashData(addr, 0, 16));
            Assert.False(rom.SetFlashData(addr, 0, 8, 1));
            Assert.False(rom.Set2byteFlashData(addr, 0, 16, 1));
            Assert.All(new[] { rom.m_bFlash, rom.m_bSGData, rom.m_bFiveTone }, a => Assert.All(a, b => Assert.Equal(0, b)));
        }

        // A byte or word addressed by page stays inside that page: page 0 would spill into page 1,
        // the last page past the image.
        [Fact]
        public void PageWritesPastThePageEndAreRefused()
        {
            // Pages are 256 bytes: offset 256 is past page 0, and a word at 255 would need the
            // next page's first byte.
            CERomData rom = new CERomData(511, 3, 256, 26, 323);
            Assert.False(rom.SetFlashDataPage(0, 256, 0, 8, 1));
            Assert.False(rom.SetFlashDataPage(3, 256, 0, 8, 1));
            Assert.False(rom.Set2byteFlashDataPage(0, 255, 0, 16, 0x0101));
            Assert.False(rom.Set2byteFlashDataPage(3, 255, 0, 16, 0x0101));
            Assert.All(rom.m_bFlash, b => Assert.Equal(0, b));
            // A word at 254 of the last page fits, and being big-endian its low byte 0x34 lands at
            // 3 × 256 + 255 = 1023.
            Assert.True(rom.Set2byteFlashDataPage(3, 254, 0, 16, 0x1234));
            Assert.Equal(0x34, rom.m_bFlash[1023]);
        }

        // Sign-magnitude byte; "+" only for results above zero.
        [Theory]
        [InlineData(40, 0, "+40 dBuV(EMF)")]
        [InlineData(0x85, 0, "-5 dBuV(EMF)")]
        [InlineData(0x80, 0, "0 dBuV(EMF)")]
        [InlineData(40, 1, "+34 dBuV(PD)")]
        [InlineData(6, 1, "0 dBuV(PD)")]
        [InlineData(40, 2, "+100.00 uV(EMF)")]
        [InlineData(0x94, 2, "+0.10 uV(EMF)")]
        [InlineData(46, 3, "+100.00 uV(PD)")]
        [InlineData(40, 4, "-73 dBm")]
        [InlineData(120, 4, "+7 dBm")]
        [InlineData(40, 5, " ")]
        public void SgLevelTextInEachUnit(int data, int unit, string text)
        {
            // Traced: 0x85 is minus 5, and 0x80 is minus zero, shown unsigned. PD is 6 dB below
            // EMF (40 → 34, 6 → 0). uV is 10^(dBuV/20), so 40 → 100.00 and −20 → 0.10, and unit 3
            // first takes 6 off 46. dBm is 113 below (40 → −73, 120 → +7), and unit 5 gives a
            // space.
            Assert.Equal(text, new CERomData(511, 3, 256, 26, 323).GetStrSGInfo((byte)data, unit));
        }
    }
}
