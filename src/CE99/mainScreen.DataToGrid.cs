/*
 * Loads the stored radio configuration from the ROM data object held by channelSettingForm into
 * the main screen and the channel grid. fromDatatoGrid is the entry point. It works out a band
 * number and a receive offset, then fills sixteen channel rows (grid rows 2 to 17, one 32-byte
 * record per row) one column at a time. After that it calls the Common, ANI, DTMF, tone and
 * five-tone loaders in turn, resets the undo buffers and repaints the grid. The four DataToTwoTone
 * methods each read fixed flash offsets, unpack bit fields and put them into text boxes, the tone
 * system grid and combo boxes. All reads go through GetFlashData and Get2byteFlashData; as the
 * inline bit comments show, their last two arguments act as start bit and bit width.
 */
using System;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using C1.Win.C1FlexGrid;

using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;

namespace CE99
{
    // ------------------------------------------------------------------
    /// <summary>
    /// CE99 メイン画面クラス
    /// </summary>
    /// <history>
    /// <para date="2008/09/12">
    /// CE99機種対応	レポート0000396
    /// </para>
    /// </history>
    public partial class mainScreen : System.Windows.Forms.Form
    {
        #region メソッド

        /// <summary>
        /// トーンテーブルデータセット
        /// </summary>
        /// <history>
        /// <para date="2008/09/12">
        /// CE99機種対応	レポート0000396
        /// </para>
        /// </history>
        public void DataToTwoToneTBL()
        {
            // Fills the twenty tone table text boxes from flash and records each shown text as
            // that box's default. Entries are interleaved: even entries 0, 2, ..., 18 go to boxes
            // 1 to 10 and odd entries go to boxes 11 to 20, so entry 2 lands in box 2 and entry 3
            // lands in box 12.
            int i = 0;
            double dblText;
            ushort[] sData = new ushort[20];

            /////////// 未データの表示切替え＆初期値表示＆範囲外エラー
            i = 0;
            // The tone table is twenty 16-bit entries, two bytes apart, starting at
            // TONETABLEADDRESS.
            while (i < 20)
            {
                // The address grows by two per entry, so entry 5 is read from TONETABLEADDRESS +
                // 10.
                sData[i] = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(mainScreen.TONETABLEADDRESS + i * 2, 0, 16);
                i++;
            }

            // The "###0.0" format keeps one decimal and no group separator, so a ChangeDouble
            // result of 88.5 shows as "88.5 Гц" and 1000 shows as "1000.0 Гц".
            dblText = ChangeDouble(sData[0]);
            this.toneTableTextBox1.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[1]);
            this.toneTableTextBox11.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[2]);
            this.toneTableTextBox2.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[3]);
            this.toneTableTextBox12.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[4]);
            this.toneTableTextBox3.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[5]);
            this.toneTableTextBox13.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[6]);
            this.toneTableTextBox4.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[7]);
            this.toneTableTextBox14.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[8]);
            this.toneTableTextBox5.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[9]);
            this.toneTableTextBox15.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[10]);
            this.toneTableTextBox6.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[11]);
            this.toneTableTextBox16.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[12]);
            this.toneTableTextBox7.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[13]);
            this.toneTableTextBox17.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[14]);
            this.toneTableTextBox8.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[15]);
            this.toneTableTextBox18.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[16]);
            this.toneTableTextBox9.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[17]);
            this.toneTableTextBox19.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[18]);
            this.toneTableTextBox10.Text = string.Format("{0:###0.0} Гц", dblText);
            dblText = ChangeDouble(sData[19]);
            this.toneTableTextBox20.Text = string.Format("{0:###0.0} Гц", dblText);

            ///// 未データの場合
            if (!MaxMinValueCheck(this.toneTableTextBox1.Text))
            { this.toneTableTextBox1.Text = "288.5 Hz"; }
            // The default is captured after the fallback. A box whose text MaxMinValueCheck
            // rejected therefore keeps "288.5 Hz" as its default rather than the flash value. The
            // same check-then-capture pair repeats for every box, 1 through 20.
            m_strTextBox1_Default = this.toneTableTextBox1.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox2.Text))
            { this.toneTableTextBox2.Text = "288.5 Hz"; }
            m_strTextBox2_Default = this.toneTableTextBox2.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox3.Text))
            { this.toneTableTextBox3.Text = "288.5 Hz"; }
            m_strTextBox3_Default = toneTableTextBox3.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox4.Text))
            { this.toneTableTextBox4.Text = "288.5 Hz"; }
            m_strTextBox4_Default = toneTableTextBox4.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox5.Text))
            { this.toneTableTextBox5.Text = "288.5 Hz"; }
            m_strTextBox5_Default = toneTableTextBox5.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox6.Text))
            { this.toneTableTextBox6.Text = "288.5 Hz"; }
            m_strTextBox6_Default = toneTableTextBox6.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox7.Text))
            { this.toneTableTextBox7.Text = "288.5 Hz"; }
            m_strTextBox7_Default = toneTableTextBox7.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox8.Text))
            { this.toneTableTextBox8.Text = "288.5 Hz"; }
            m_strTextBox8_Default = toneTableTextBox8.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox9.Text))
            { this.toneTableTextBox9.Text = "288.5 Hz"; }
            m_strTextBox9_Default = toneTableTextBox9.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox10.Text))
            { this.toneTableTextBox10.Text = "288.5 Hz"; }
            m_strTextBox10_Default = toneTableTextBox10.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox11.Text))
            { this.toneTableTextBox11.Text = "288.5 Hz"; }
            m_strTextBox11_Default = toneTableTextBox11.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox12.Text))
            { this.toneTableTextBox12.Text = "288.5 Hz"; }
            m_strTextBox12_Default = toneTableTextBox12.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox13.Text))
            { this.toneTableTextBox13.Text = "288.5 Hz"; }
            m_strTextBox13_Default = toneTableTextBox13.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox14.Text))
            { this.toneTableTextBox14.Text = "288.5 Hz"; }
            m_strTextBox14_Default = toneTableTextBox14.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox15.Text))
            { this.toneTableTextBox15.Text = "288.5 Hz"; }
            m_strTextBox15_Default = toneTableTextBox15.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox16.Text))
            { this.toneTableTextBox16.Text = "288.5 Hz"; }
            m_strTextBox16_Default = toneTableTextBox16.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox17.Text))
            { this.toneTableTextBox17.Text = "288.5 Hz"; }
            m_strTextBox17_Default = toneTableTextBox17.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox18.Text))
            { this.toneTableTextBox18.Text = "288.5 Hz"; }
            m_strTextBox18_Default = toneTableTextBox18.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox19.Text))
            { this.toneTableTextBox19.Text = "288.5 Hz"; }
            m_strTextBox19_Default = toneTableTextBox19.Text;

            if (!MaxMinValueCheck(this.toneTableTextBox20.Text))
            { this.toneTableTextBox20.Text = "288.5 Hz"; }
            m_strTextBox20_Default = toneTableTextBox20.Text;
        }

        /// <summary>
        /// トーンシステムデータセット
        /// </summary>
        /// <history>
        /// <para date="2008/09/12">
        /// CE99機種対応	レポート0000396
        /// </para>
        /// </history>
        public void DataToTwoToneSys()
        {
            // Reads sixteen tone system bytes at 0x24A to 0x259; byte j fills grid row j + 1. Bit
            // 3 controls only column 1, while bits 2, 1 and 0 set check buffer columns 2, 3 and 4
            // whatever bit 3 holds.
            int j = 0;
            int iBit;
            int num;
            byte value;

            j = 0;
            while (j < 16)
            {
                // The whole byte is read once and every field below is masked out of it.
                value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x24A + j, 0, 8);

                iBit = (value & 0x08) >> 3;
                if (iBit == 1)
                {
                    // The upper nibble indexes PrimaryTBL, and values 11 to 15 are forced to 0, so
                    // only 0 to 10 select their own entry. Example: byte 0xA8 has bit 3 set and
                    // nibble 10, giving PrimaryTBL[10], while 0xC8 has nibble 12 and shows
                    // PrimaryTBL[0].
                    num = (value & 0xf0) >> 4;
                    if (num > 10)
                    {
                        num = 0;
                    }
                    this.toneSystemGrid[j + 1, 1] = this.PrimaryTBL[num];
                }
                else
                {
                    // With bit 3 clear the column shows "-" whatever the upper nibble holds.
                    this.toneSystemGrid[j + 1, 1] = "-";
                }

                iBit = (value & 0x04) >> 2;
                if (iBit == 1)
                {
                    this.m_blToneSystemCheckBuf[j + 1, 2] = true;
                }
                else
                {
                    this.m_blToneSystemCheckBuf[j + 1, 2] = false;
                }

                iBit = (value & 0x02) >> 1;
                if (iBit == 1)
                {
                    this.m_blToneSystemCheckBuf[j + 1, 3] = true;
                }
                else
                {
                    this.m_blToneSystemCheckBuf[j + 1, 3] = false;
                }

                iBit = (value & 0x01);
                if (iBit == 1)
                {
                    this.m_blToneSystemCheckBuf[j + 1, 4] = true;
                }
                else
                {
                    this.m_blToneSystemCheckBuf[j + 1, 4] = false;
                }
                j++;
            }
            // toneSystemCheckReflection is called once, after all sixteen rows of
            // m_blToneSystemCheckBuf have been written.
            toneSystemCheckReflection();
        }

        /// <summary>
        /// トーンパラメータデータセット
        /// </summary>
        /// <history>
        /// <para date="2008/09/12">
        /// CE99機種対応	レポート0000396
        /// </para>
        /// </history>
        public void DataToTwoTonePram()
        {
            // Each parameter is a bit field used directly as a combo SelectedIndex. Setting
            // SelectedIndex past the item count throws in WinForms. The catch turns any such
            // failure into index 0, so an out-of-range stored value shows the first item instead
            // of stopping the load.
            byte value;

            // Bits 0-3 of byte 0x221 give 0 to 15; combo 2 takes bit 7 of the same byte.
            value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x221, 0, 4);
            try
            {
                this.toneParameterCombo1.SelectedIndex = value;
            }
            catch
            {
                this.toneParameterCombo1.SelectedIndex = 0;
            }

            value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x221, 7, 1);
            try
            {
                this.toneParameterCombo2.SelectedIndex = value;
            }
            catch
            {
                this.toneParameterCombo2.SelectedIndex = 0;
            }

            // Byte 0x21E is split four ways: bits 6-7 for combo 3, bits 4-5 for combo 4, bits 1-3
            // for combo 8 and bit 0 for combo 9.
            value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x21E, 6, 2);
            try
            {
                this.toneParameterCombo3.SelectedIndex = value;
            }
            catch
            {
                this.toneParameterCombo3.SelectedIndex = 0;
            }

            value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x21E, 4, 2);
            try
            {
                this.toneParameterCombo4.SelectedIndex = value;
            }
            catch
            {
                this.toneParameterCombo4.SelectedIndex = 0;
            }

            // Byte 0x21F gives its upper nibble to combo 5 and bit 3 to combo 6.
            value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x21F, 4, 4);
            try
            {
                this.toneParameterCombo5.SelectedIndex = value;
            }
            catch
            {
                this.toneParameterCombo5.SelectedIndex = 0;
            }

            value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x21F, 3, 1);
            try
            {
                this.toneParameterCombo6.SelectedIndex = value;
            }
            catch
            {
                this.toneParameterCombo6.SelectedIndex = 0;
            }

            value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x21E, 1, 3);
            try
            {
                this.toneParameterCombo8.SelectedIndex = value;
            }
            catch
            {
                this.toneParameterCombo8.SelectedIndex = 0;
            }

            value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x21E, 0, 1);
            try
            {
                this.toneParameterCombo9.SelectedIndex = value;
            }
            catch
            {
                this.toneParameterCombo9.SelectedIndex = 0;
            }

            // Byte 0x220 gives its upper nibble to combo 10 and bits 0-2 to combo 11.
            value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x220, 4, 4);
            try
            {
                this.toneParameterCombo10.SelectedIndex = value;
            }
            catch
            {
                this.toneParameterCombo10.SelectedIndex = 0;
            }

            value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x220, 0, 3);
            try
            {
                this.toneParameterCombo11.SelectedIndex = value;
            }
            catch
            {
                this.toneParameterCombo11.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// トーンエンコードデータセット
        /// </summary>
        /// <history>
        /// <para date="2008/09/12">
        /// CE99機種対応	レポート0000396
        /// </para>
        /// </history>
        public void DataToTwoToneEnc()
        {
            // Uses the same try-and-fall-back-to-0 pattern as the tone parameters. Byte 0x21B
            // supplies two fields (bits 6-7 and bits 0-3). Bytes 0x21C and 0x21D are used whole,
            // so any stored value from 0 to 255 is tried as an index, and only values past the
            // combo's item count fall back to 0.
            byte value;

            value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x21B, 6, 2);	// 0 0001 1011 
            try
            {
                this.toneEncodeCombo1.SelectedIndex = value;
            }
            catch
            {
                this.toneEncodeCombo1.SelectedIndex = 0;
            }

            value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x21B, 0, 4);
            try
            {
                this.toneEncodeCombo2.SelectedIndex = value;
            }
            catch
            {
                this.toneEncodeCombo2.SelectedIndex = 0;
            }

            value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x21C, 0, 8);
            try
            {
                this.toneEncodeCombo3.SelectedIndex = value;
            }
            catch
            {
                this.toneEncodeCombo3.SelectedIndex = 0;
            }

            value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x21D, 0, 8);
            try
            {
                this.toneEncodeCombo4.SelectedIndex = value;
            }
            catch
            {
                this.toneEncodeCombo4.SelectedIndex = 0;
            }
        }
        
        /// <summary>
        /// ROMからグリッドにデータを表示する
        /// </summary>
        /// <history>
        /// <para date="2008/09/12">
        /// CE99機種対応	レポート0000396
        /// </para>
        /// </history>
        public void fromDatatoGrid()
        {
            // Loads all sixteen channels into channelSettingForm.channelSettingGrid and its flag
            // buffers, then refreshes every other tab. Grid rows 2 to 17 map to channels 0 to 15.
            // Each channel's fields sit at a base offset plus 32 times the channel index, so row 5
            // reads its first flag byte from 0x1B + 96 = 0x7B.
            byte value;
            int bcndwk;
            byte bWork;
            int temp;
            ushort wValue;
            double dblValue;
            String strValue;
            byte dValue;
            double dblowerValue;
            ushort wBand;
            // These step sizes are indexed by the 2-bit selector at bit 4 of 0x292. The RX and TX
            // loops below hard-code the same four values again rather than using this array.
            double[] dblArrStepValue = {0.00625, 0.005, 0.003125, 0.0025, 0.00625};
            ushort TXLowerVol;
            byte TXLowerSig;
            byte TXLowerPara;
            double TXLowerRef;

            TXLowerVol = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(0x295, 0, 16);
            TXLowerSig = channelSettingForm.m_ceRomDataObj.GetFlashData(0x292, 0, 1);
            TXLowerPara = channelSettingForm.m_ceRomDataObj.GetFlashData(0x292, 4, 2);
            // TXLowerRef is a 17-bit step count times the selected step: bit 0 of 0x292 is the top
            // bit and the 16-bit word at 0x295 is the rest. With selector 0, 21440 × 0.00625 =
            // 134.0 gives band 0 and 64000 × 0.00625 = 400.0 gives band 1. Band 2 needs the top
            // bit: (65536 + 6464) × 0.00625 = 450.0. Each band accepts a 0.1 window above its
            // base, and any other result, zero included, falls back to band 0.
            TXLowerRef = ((TXLowerSig * 65536) + TXLowerVol) * dblArrStepValue[TXLowerPara];
            
            //CE99の仕様では送信はチャンネル毎には指定出来ず、LOWERがTX、UPPERがRXの下限出力に割り当てられている。
            if (134 <= TXLowerRef && TXLowerRef <= 134.1)
                m_iBandNum = 0;
            else if (400 <= TXLowerRef && TXLowerRef <= 400.1)
                m_iBandNum = 1;
            else if (450 <= TXLowerRef && TXLowerRef <= 450.1)
                m_iBandNum = 2;
            else if (350 <= TXLowerRef && TXLowerRef <= 350.1)
                m_iBandNum = 3;
            else
                m_iBandNum = 0;


            //偏差幅の読み込み
            temp = channelSettingForm.m_ceRomDataObj.Get2byteFlashData((int)SETTINGADDRESS.RXF1Dit, 0, 16) / 10;
            // wBand is the RXF1Dit word divided by 10 with integer division, so 4500 becomes 450.
            // It only decides whether the receive offset is subtracted (below 300) or added.
            wBand = (ushort)temp;
            temp = channelSettingForm.m_ceRomDataObj.Get2byteFlashData((int)SETTINGADDRESS.STEPDit, 0, 16);
            // The STEPDit word is taken as hundredths, so 4500 becomes an offset of 45.0.
            dblowerValue = Double.Parse(temp.ToString());
            dblowerValue /= 100;

            // Redraw stays off until the end of this method, so the grid is not repainted for each
            // cell written below.
            this.channelSettingForm.channelSettingGrid.Redraw = false;

            /////////////////////////////////////////////// CH有効/無効
            int i = 2;
            while (i < 18)
            {
                // Bit 7 of each channel's first byte marks the channel enabled. Row 2 is forced
                // enabled even when its bit is clear, so the first channel is always enabled after
                // a load.
                bWork = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1B + 32 * (i - 2), 7, 1);
                if (bWork == 1)  //有効
                    channelSettingForm.m_blEnableDisableBuf[i] = true;
                else
                {
                    if (i == 2)
                        channelSettingForm.m_blEnableDisableBuf[i] = true;
                    else
                        channelSettingForm.m_blEnableDisableBuf[i] = false;
                }
                i++;
            }

            /////////////////////////////////////////////// CH SELECT
            i = 2;
            while (i < 18)
            {
                // Column 1 is cleared for every row first, so at most one row ends up selected.
                channelSettingForm.m_blCheckBoxFlg[i, 1] = false;
                i++;
            }

            if (channelSettingForm.m_ceRomDataObj.GetFlashData(0x0F, 7, 1) == 1)
            {
                // When bit 7 of 0x0F is set, its low nibble (0 to 15) names the selected channel.
                // Adding 2 turns that into a grid row, which always falls within rows 2 to 17.
                // Example: 0x85 selects row 7.
                channelSettingForm.m_blCheckBoxFlg[channelSettingForm.m_ceRomDataObj.GetFlashData(0x0F, 0, 4) + 2, 1] = true;
            }

            /////////////////////////////////////////////// SIGNALLING番号表示
            i = 2;
            while (i < 18)
            {
                // The 2-bit field at bits 5-6 is read twice. Value 0 shows "Ш5", value 1 shows
                // "Ш4", and both 2 and 3 show "У".
                if (channelSettingForm.m_ceRomDataObj.GetFlashData(0x1B + 32 * (i - 2), 5, 2) == 0)                  //閉鎖	bit5-6 0 0 
                    channelSettingForm.channelSettingGrid[i, 2] = "Ш5";
                else if (channelSettingForm.m_ceRomDataObj.GetFlashData(0x1B + 32 * (i - 2), 5, 2) == 1)                   //300bps	bit5-6 0 1 
                    channelSettingForm.channelSettingGrid[i, 2] = "Ш4";
                else
                    channelSettingForm.channelSettingGrid[i, 2] = "У";      //1200bps	bit5-6 1 0
                i++;
            }
            ///////////////////////////////////////////////  RX-TX

            i = 2;
            while (i < 18)
            {
                // The receive frequency is a 17-bit step count: the 16-bit word at 0x24, plus
                // 0x10000 when bit 1 of 0x1C is set. Bits 3-4 of 0x1B pick the step size.
                wValue = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(0x24 + 32 * (i - 2), 0, 16);
                bWork = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1c + 32 * (i - 2), 1, 1);
                bcndwk = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1b + 32 * (i - 2), 3, 2);
                // With the bit set, a word of 0x1000 becomes 0x11000 (69632) steps, which at
                // 0.00625 is 435.2 before the offset.
                if (bWork == 1)
                    temp = wValue + 0x10000;
                else
                    temp = wValue;

                // The receive cell is the step count times the channel's step size. The offset is
                // subtracted when the band value is under 300 and added otherwise. Step
                // selector 3 and anything above it use 0.0025.
                if (wBand < 300)
                {
                    // Example: word 0x5000 (20480) with the extension bit clear and selector 0
                    // gives 128.0. With an offset of 45.0 the cell becomes 83.0 when wBand is
                    // below 300 and 173.0 when it is 300 or above.
                    if (bcndwk == 0)
                        channelSettingForm.channelSettingGrid[i, 3] = temp * 0.00625 - dblowerValue;
                    else if (bcndwk == 1)
                        channelSettingForm.channelSettingGrid[i, 3] = temp * 0.005 - dblowerValue;
                    else if (bcndwk == 2)
                        channelSettingForm.channelSettingGrid[i, 3] = temp * 0.003125 - dblowerValue;
                    else
                        channelSettingForm.channelSettingGrid[i, 3] = temp * 0.0025 - dblowerValue;
                }
                else
                {
                    if (bcndwk == 0)
                        channelSettingForm.channelSettingGrid[i, 3] = temp * 0.00625 + dblowerValue;
                    else if (bcndwk == 1)
                        channelSettingForm.channelSettingGrid[i, 3] = temp * 0.005 + dblowerValue;
                    else if (bcndwk == 2)
                        channelSettingForm.channelSettingGrid[i, 3] = temp * 0.003125 + dblowerValue;
                    else
                        channelSettingForm.channelSettingGrid[i, 3] = temp * 0.0025 + dblowerValue;
                }
                // The receive buffer is filled by parsing the cell back from its text, so it holds
                // the value the grid stored, offset included.
                channelSettingForm.m_dblChnSetReceiveColBuf[i] = Double.Parse(channelSettingForm.channelSettingGrid[i, 3].ToString());
                i++;
            }
            byte bPlLck;

            ////////////////////////////////////////// TX周波数 //
            i = 2;
            while (i < 18)
            {
                // Transmit uses its own fields: the word at 0x26, extension bit 0 of 0x1C and step
                // selector bits 1-2 of 0x1B. No offset is applied, and bit 5 of 0x1C only changes
                // what the cell shows.
                bPlLck = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1c + 32 * (i - 2), 5, 1);
                wValue = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(0x26 + 32 * (i - 2), 0, 16);
                bcndwk = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1b + 32 * (i - 2), 1, 2);	// bit1-2
                bWork = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1c + 32 * (i - 2), 0, 1);	// bit0

                if (bWork == 1)
                    temp = wValue + 0x10000;
                else
                    temp = wValue;

                if (bcndwk == 0)
                    channelSettingForm.channelSettingGrid[i, 4] = temp * 0.00625;
                else if (bcndwk == 1)
                    channelSettingForm.channelSettingGrid[i, 4] = temp * 0.005;
                else if (bcndwk == 2)
                    channelSettingForm.channelSettingGrid[i, 4] = temp * 0.003125;
                else
                    channelSettingForm.channelSettingGrid[i, 4] = temp * 0.0025;

                ///////// TX Not Setting
                channelSettingForm.m_dblChnSetTransmitColBuf[i] = Double.Parse(channelSettingForm.channelSettingGrid[i, 4].ToString());
                // The transmit buffer is written before the "---.-----" overwrite. A channel
                // marked not set therefore still keeps its decoded frequency in
                // m_dblChnSetTransmitColBuf while the cell shows dashes.
                if (bPlLck != 0)										// bit5=1 Not Setting
                {
                    channelSettingForm.channelSettingGrid[i, 4] = "---.-----";
                }
                i++;
            }
            /////////////////////////////////////////////  CTCSS TX
            i = 2;
            while (i < 18)
            {
                // Bit 7 of byte 0x22 enables the transmit tone. Bit 6 chooses between the "C-" and
                // "D-" display, and the 12-bit field read from the same address holds the code.
                value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x22 + 32 * (i - 2), 7, 1);
                if (value == 1)     //有効
                {
                    dValue = channelSettingForm.m_ceRomDataObj.GetFlashData(0x22 + 32 * (i - 2), 6, 1);
                    wValue = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(0x22 + 32 * (i - 2), 0, 12);
                    if (dValue == 0)
                    {
                        // The "C-" form shows the code in tenths, so 885 becomes "C-88.5".
                        dblValue = (double)wValue / 10;
                        strValue = "C-" + dblValue.ToString("f1");
                        channelSettingForm.channelSettingGrid[i, 5] = strValue;
                    }
                    else
                    {
                        strValue = "";
                        // The "D-" form shows the code in octal padded to three digits, so 19
                        // becomes "023". Codes from 512 up give four octal digits, up to "7777"
                        // for the largest 12-bit value.
                        strValue = System.Convert.ToString(wValue, 8);
                        strValue = strValue.PadLeft(3, '0');

                        value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x22 + 32 * (i - 2), 5, 1);
                        bWork = channelSettingForm.m_ceRomDataObj.GetFlashData(0x22 + 32 * (i - 2), 4, 1);
                        // The suffix comes from bits 5 and 4. Both clear gives "N", bit 5 alone
                        // gives "I", and any case with bit 4 set gives "B".
                        if (value == 0 && bWork == 0)
                        {
                            channelSettingForm.channelSettingGrid[i, 5] = "D-" + strValue + " N";
                        }
                        else if (value == 1 && bWork == 0)
                        {
                            channelSettingForm.channelSettingGrid[i, 5] = "D-" + strValue + " I";
                        }
                        else
                        {
                            channelSettingForm.channelSettingGrid[i, 5] = "D-" + strValue + " B";
                        }
                    }
                }
                else
                {
                    // A disabled tone shows "------" in column 5 whatever the other bits hold.
                    channelSettingForm.channelSettingGrid[i, 5] = "------";
                }
                i++;
            }
            /////////////////////////////////////////////  CTCSS RX
            i = 2;
            while (i < 18)
            {
                // The receive tone at 0x20 uses the same layout as transmit, but only bit 5 sets
                // its suffix, so it shows "N" or "I" and never "B".
                value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x20 + 32 * (i - 2), 7, 1);
                if (value == 1)     //有効
                {
                    dValue = channelSettingForm.m_ceRomDataObj.GetFlashData(0x20 + 32 * (i - 2), 6, 1);
                    wValue = channelSettingForm.m_ceRomDataObj.Get2byteFlashData(0x20 + 32 * (i - 2), 0, 12);
                    if (dValue == 0)
                    {
                        dblValue = (double)wValue / 10;
                        strValue = "C-" + dblValue.ToString("f1");
                        channelSettingForm.channelSettingGrid[i, 6] = strValue;
                    }
                    else
                    {
                        strValue = "";
                        strValue = System.Convert.ToString(wValue, 8);
                        strValue = strValue.PadLeft(3, '0');

                        value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x20 + 32 * (i - 2), 5, 1);
                        if (value == 0)
                        {
                            channelSettingForm.channelSettingGrid[i, 6] = "D-" + strValue + " N";
                        }
                        else
                        {
                            channelSettingForm.channelSettingGrid[i, 6] = "D-" + strValue + " I";
                        }
                    }
                }
                else
                {
                    channelSettingForm.channelSettingGrid[i, 6] = "------";
                }
                i++;
            }

            /////////////////////////////////////////////  ポラリティ
            i = 2;
            while (i < 18)
            {
                // Bits 6 and 7 of the channel's 0x1C byte set check columns 7 and 8 in the two
                // loops that follow.
                value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1C + 32 * (i - 2), 6, 1);
                if (value == 1)
                {
                    channelSettingForm.m_blCheckBoxFlg[i, 7] = true;
                }
                else
                {
                    channelSettingForm.m_blCheckBoxFlg[i, 7] = false;
                }
                i++;
            }
            /////////////////////////////////////////////

            i = 2;
            while (i < 18)
            {
                value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1C + 32 * (i - 2), 7, 1);
                if (value == 1)
                {
                    channelSettingForm.m_blCheckBoxFlg[i, 8] = true;
                }
                else
                {
                    channelSettingForm.m_blCheckBoxFlg[i, 8] = false;
                }
                i++;
            }

            /////////////////////////////////////////////  Scram  
            i = 2;
            while (i < 18)
            {
                // Bit 4 of 0x1C shows "В" when clear and "Н" when set.
                value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1C + 32 * (i - 2), 4, 1);
                if (value == 0)
                {
                    channelSettingForm.channelSettingGrid[i, 9] = "В";
                }
                else
                {
                    channelSettingForm.channelSettingGrid[i, 9] = "Н";
                }
                i++;
            }


            /////////////////////////////////////////////  有効チャンネル
            ushort bit = 1;
            ushort wkw;
            ushort wkPCHCHECK;

            // Bytes 0x06 (low) and 0x07 (high) form one 16-bit mask, and bit k marks row k + 2 in
            // column 10. Example: 0x06 = 0x03 and 0x07 = 0x01 give 0x0103, which ticks rows 2, 3
            // and 10.
            wkw = channelSettingForm.m_ceRomDataObj.GetFlashData(0x6, 0, 8);
            wkPCHCHECK = channelSettingForm.m_ceRomDataObj.GetFlashData(0x7, 0, 8);
            wkPCHCHECK = (ushort)((wkPCHCHECK & 0xFF) << 8);
            wkPCHCHECK = (ushort)(wkPCHCHECK | (wkw & 0xFF));
            i = 2;
            while (i < 18)
            {
                if ((wkPCHCHECK & bit) == bit)
                {
                    channelSettingForm.m_blCheckBoxFlg[i, 10] = true;
                }
                else
                {
                    channelSettingForm.m_blCheckBoxFlg[i, 10] = false;
                }
                // The test bit moves up one place per row. After row 17 it would pass 0x8000 and
                // wrap to 0 in the ushort cast, but the loop has already ended by then.
                i++; bit = (ushort)(bit << 1);
            }

            /////////////////////////////////////////////  プリスキャン
            i = 2;
            while (i < 18)
            {
                // Bit 5 of 0x1D sets column 11 here, and bit 3 of 0x1C sets column 12 in the next
                // loop.
                value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1D + 32 * (i - 2), 5, 1);
                if (value == 1)  //プリスキャンに設定
                {
                    channelSettingForm.m_blCheckBoxFlg[i, 11] = true;
                }
                else
                {
                    channelSettingForm.m_blCheckBoxFlg[i, 11] = false;
                }
                i++;
            }

            /////////////////////////////////////////////  ログトーク
            i = 2;
            while (i < 18)
            {
                value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1C + 32 * (i - 2), 3, 1);
                if (value == 1)  //ログトークに設定
                {
                    this.channelSettingForm.m_blCheckBoxFlg[i, 12] = true;
                }
                else
                {
                    this.channelSettingForm.m_blCheckBoxFlg[i, 12] = false;
                }
                i++;
            }

            //////////////////////////////////////////	　ポーズ・TALK・LOW
            i = 2;
            while (i < 18)
            {
                // Column 13 shows the upper nibble of the channel's pause byte as plain digits
                // from 0 to 15. Bit 0 of the same byte sets column 14 in the next loop.
                value = channelSettingForm.m_ceRomDataObj.GetFlashData(CHANNELPAUSEADDRESS + 32 * (i - 2), 4, 4);
                channelSettingForm.channelSettingGrid[i, 13] = value.ToString();
                i++;
            }
            ////////////////////////////////////////// ポーズ  

            i = 2;
            while (i < 18)
            {
                value = channelSettingForm.m_ceRomDataObj.GetFlashData(CHANNELPAUSEADDRESS + 32 * (i - 2), 0, 1);
                if (value == 1)		// bit0=1 SET
                {
                    channelSettingForm.m_blCheckBoxFlg[i, 14] = true;
                }
                else
                {
                    channelSettingForm.m_blCheckBoxFlg[i, 14] = false;
                }
                i++;
            }

            /////////////////////////////////////////////  バンド幅
            i = 2;
            while (i < 18)
            {
                // Bits 6-7 of 0x1D map 1 to "BCLO" and 2 to "BTLO", while 0 and 3 both show "--".
                value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1D + 32 * (i - 2), 6, 2);	// bit6-7
                if (value == 1)
                {
                    channelSettingForm.channelSettingGrid[i, 15] = "BCLO";
                }
                else if (value == 2)
                {
                    channelSettingForm.channelSettingGrid[i, 15] = "BTLO";
                }
                else
                {
                    channelSettingForm.channelSettingGrid[i, 15] = "--";
                }
                i++;
            }

            ////////////////////////////////////////////   Auto Squelch
            i = 2;
            while (i < 18)
            {
                // Bit 7 of 0x1F turns the column 16 entry on. Bit 6 picks the "2-" or "5-" prefix,
                // and the low nibble plus one is printed as two digits, so a nibble of 4 reads
                // "2-05" or "5-05".
                bWork = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1F + 32 * (i - 2), 7, 1);	// bit7
                if (bWork == 0)
                {
                    channelSettingForm.channelSettingGrid[i, 16] = "-";
                }
                else
                {
                    value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1F + 32 * (i - 2), 6, 1);	// bit6
                    bcndwk = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1F + 32 * (i - 2), 0, 4);	// bit0-3
                    bcndwk++;
                    if (value == 0)
                    {
                        channelSettingForm.channelSettingGrid[i, 16] = "2-" + String.Format("{0:00}", bcndwk);
                    }
                    else
                    {
                        // A "5-" entry clears that row's column 14 flag and calls
                        // checkBoxReflection at once. This loop must stay after the pause loop,
                        // which would otherwise set the flag again from bit 0.
                        channelSettingForm.channelSettingGrid[i, 16] = "5-" + String.Format("{0:00}", bcndwk);
                        channelSettingForm.m_blCheckBoxFlg[i, 14] = false;
                        channelSettingForm.checkBoxReflection();
                    }
                }
                i++;
            }

            /////////////////////////////////////////////  VOX
            i = 2;
            while (i < 18)
            {
                // Bit 3 of 0x1D sets column 17, and bit 0 of 0x1B sets column 18 in the loop after
                // it.
                value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1D + 32 * (i - 2), 3, 1);	// bit3
                if (value == 1)
                {
                    channelSettingForm.m_blCheckBoxFlg[i, 17] = true;
                }
                else
                {
                    channelSettingForm.m_blCheckBoxFlg[i, 17] = false;
                }
                i++;
            }

            /////////////////////////////////////////////	APCO
            i = 2;
            while (i < 18)
            {
                value = channelSettingForm.m_ceRomDataObj.GetFlashData(0x1b + 32 * (i - 2), 0, 1);			// bit0
                if (value == 1)
                {
                    channelSettingForm.m_blCheckBoxFlg[i, 18] = true;
                }
                else
                {
                    channelSettingForm.m_blCheckBoxFlg[i, 18] = false;
                }
                i++;
            }
            //////////////////////////////////////////////
            this.channelSettingForm.channelSettingGrid.Col = 0;
            this.channelSettingForm.channelSettingGrid.Row = 2;

            // m_blChangeFlg is cleared only after all grid cells are written and before the other
            // tabs are loaded.
            m_blChangeFlg = false;

            // 表示切替え ( && 列非表示 許可電力保持)
            UpdataViewStatus();


            // The three creation flags stay false while the Common, ANI, DTMF, tone and five-tone
            // loaders run, and become true only after fiveTone_LoadData returns.
            m_CommonCreatFlg = false;
            m_ToneCreatFlg = false;
            m_DTMFCreatFlg = false;

            datatoCommon();				/****** Set dates to Common ******/
            DatatoDTMFANI();			/****** Set dates to ANI ******/
            datatoDTMF();				/****** Set dates to DTMF ******/

            // トーン関連のデータセット
            DataToTwoToneTBL();			/****** Set dates to Tone Table ******/
            // Each tone loader reads flash directly and writes its own controls, so none of them
            // depends on the grid cells filled above.
            DataToTwoToneSys();			/****** Set dates to Tone System ******/
            DataToTwoTonePram();		/****** Set dates to Tone Parameter ******/
            DataToTwoToneEnc();			/****** Set dates to Tone Encode ******/

            // 5 トーンデータセット
            if (false == FifeToneFlag)
            {
                // When FifeToneFlag is false, all 323 bytes of m_bFiveTone are zeroed before
                // fiveTone_LoadData runs. When it is true, the buffer is loaded as it stands.
                for (int j = 0; j < 323; j++)
                {
                    channelSettingForm.m_ceRomDataObj.m_bFiveTone[j] = 0x00;
                }
            }
            fiveTone_LoadData();
            m_CommonCreatFlg = true;
            m_ToneCreatFlg = true;
            m_DTMFCreatFlg = true;

            // アンドゥＳ用バッファクリア
            channelSettingForm.m_strUndoBuf = new string[5, 18];
            channelSettingForm.m_bUndoEnableBuf = new bool[5, 18];
            channelSettingForm.m_bUndoColorbuf = new bool[5, 18];
            channelSettingForm.m_iUndoCounter = 0;
            channelSettingForm.m_iUndoExecutCounter = 1;
            channelSettingForm.m_UndoFlg = false;
            // checkBoxReflection and enableDisableReflection run only after every flag buffer
            // above has been filled.
            channelSettingForm.checkBoxReflection();
            channelSettingForm.enableDisableReflection();

            // Columns 10, 13 and 16 are set to width 52, and every other column keeps its current
            // width.
            for (i = 0; i < this.channelSettingForm.channelSettingGrid.Cols.Count; i++)
            {
                if (i == 10 || i == 13)
                {
                    this.channelSettingForm.channelSettingGrid.Cols[i].Width = 52;
                }
                else if (i == 16)
                {
                    this.channelSettingForm.channelSettingGrid.Cols[i].Width = 52;
                }
                else
                {
                }
            }
            
            // datatoCommon runs a second time, now with m_CommonCreatFlg set to true.
            datatoCommon();

            //////////////////////////////////////////
            this.channelSettingForm.channelSettingGrid.Redraw = true;
            // Redraw comes back on only after every write. Focus and the cursor then go to column
            // 0, row 2, the first channel.
            this.channelSettingForm.channelSettingGrid.Focus();
            this.channelSettingForm.channelSettingGrid.Col = 0;
            this.channelSettingForm.channelSettingGrid.Row = 2;
        }
        #endregion
    }
}
