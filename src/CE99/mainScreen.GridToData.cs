/*
 * Moves settings between the channel grid and the ROM image in channelSettingForm.m_ceRomDataObj,
 * and refreshes the status bar and hex dump from that image. UpdataViewStatus reads the band
 * limits, firmware version and serial bytes from the image. It sets m_iBandNum and FifeToneFlag,
 * and hands both to channelSettingForm. fromGridtoData reads the band and a step value from the
 * image, then packs grid rows 2–17 into 32-byte channel records and ends by calling
 * correctionCalculation. fromDatatoFileData sizes its dump by FifeToneFlag, so the flag should
 * come from UpdataViewStatus for the image shown.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using C1.Win.C1FlexGrid;

using Infragistics.Win.UltraWinDock;

using Microsoft.Win32;


namespace CE99 {
	public partial class mainScreen : Form {
		/// <summary>
		/// Fills the band, firmware and serial status labels from the ROM image, and picks the band
		/// index and five-tone mode that the channel form also uses.
		/// </summary>
		public void UpdataViewStatus() {
			// 機種名
			int iBand = 0;
			int iBandMin = 0;
			int iBandMax = 0;
			byte byName1 = 0;
			byte byName2 = 0;
			byte[] ar = new byte[4];
			string strBandMin="";

			// Stored values are divided by 10 before use. A result below 300 gets the default
			// label and band 0; anything else is labelled UHF with band 1.
			iBand = channelSettingForm.m_ceRomDataObj.Get2byteFlashData((int)SETTINGADDRESS.RXF1Dit, 0, 16);
			iBand = iBand / 10;

			if (iBand < 300)
			{
				strBandMin = HARDWARECOMBO1DEFAULTVALUE;
				m_iBandNum = 0;
			}
			else {
				strBandMin = "UHF";
				m_iBandNum = 1;
			}

			iBandMax = channelSettingForm.m_ceRomDataObj.Get2byteFlashData((int)SETTINGADDRESS.RXF2Dit, 0, 16);
			iBandMin = channelSettingForm.m_ceRomDataObj.Get2byteFlashData((int)SETTINGADDRESS.RXF1Dit, 0, 16);

			iBandMax = iBandMax / 10;
			iBandMin = iBandMin / 10;

			statusBandValue.Text = strBandMin + string.Format("({0:0}-{1:0})", iBandMin, iBandMax);

			// These ranges can override the first guess. For example, raw limits 4000 and 4700
			// become 400 and 470, and no range matches. The index then stays 1 from the UHF
			// branch, and the label reads "UHF(400-470)".
			if (iBandMin <= iBandMax && iBandMin >= 400 && iBandMax < 450)
			{
				m_iBandNum = 1;
			}
			else if (iBandMin <= iBandMax && iBandMin >= 450 && iBandMax <= 520)
			{
				m_iBandNum = 2;
			}
			else if (iBandMin <= iBandMax && iBandMin >= 350 && iBandMax <= 390)
			{
				m_iBandNum = 3;
			}


			// The channel form keeps its own copy, so it must be reassigned whenever the index
			// changes here.
			channelSettingForm.m_iBandNum = m_iBandNum;

			// ファームバージョン
			byte Upper = 0;
			byte Under = 0;
			Upper = channelSettingForm.m_ceRomDataObj.GetFlashData(0, 0, 8);
			Under = channelSettingForm.m_ceRomDataObj.GetFlashData(1, 0, 8);
			// Each byte holds two decimal digits, one per nibble. For example, 0x12 decodes to
			// 1*10+2 = 12, so bytes 0x02 and 0x05 display as "2.05".
			byName1 = (byte)(((Upper & 0xf0) >> 4) * 10 + (Upper & 0x0f));
			byName2 = (byte)(((Under & 0xf0) >> 4) * 10 + (Under & 0x0f));
			statusFarmVerValue.Text = string.Format("{0:#0}.{1:00}", byName1, byName2);

			int iName1 = 0;
			// This is integer division, and a decoded byte is at most 165. So the minor part adds
			// 0 or 1, and a version like 1.99 gives 1, which turns five-tone mode off.
			iName1 = byName1 + byName2 / 100;
			if (iName1 < 2) {
				FifeToneFlag = false;
			} else {
				FifeToneFlag = true;
			}
			channelSettingForm.theFifToneFlg = FifeToneFlag;
			// The choice of mode swaps the item list offered in grid column 16 and shows or hides
			// the five-tone menu item.
			if (FifeToneFlag == true) {
				// ５トーン表示を行う
				this.channelSettingForm.channelSettingGrid.Cols[16].ComboList = this.channelSettingForm.m_strChnSetSigNumBuf2;
				this.fiveToneToolStripMenuItem.Visible = true;
			} else {
				// ＣＴＣＳＳ表示を行う
				this.channelSettingForm.channelSettingGrid.Cols[16].ComboList = this.channelSettingForm.m_strChnSetSigNumBuf;
				this.fiveToneToolStripMenuItem.Visible = false;
			}

			// シリアル番号
			for (int i = 0; i < 4; i++) {
				// The serial number is read as the four bytes at addresses 770 to 773.
				ar[i] = channelSettingForm.m_ceRomDataObj.GetFlashData(770 + i, 0, 8);
			}
			statusSerialValue.Text = GetStrSerialNum(ar);
		}

		/// <summary>
		/// Writes every channel row of the grid into the ROM image. Grid row i (2–17) maps to
		/// channel k = i-2, whose fields sit at a fixed offset plus 32*k, for example 27+32k,
		/// 28+32k, 34+32k or 36+32k. Cell texts are matched exactly against the combo strings.
		/// </summary>
		public bool fromGridtoData() {
			char[] Clear2Dchr = { 'D', 'C', '-', ' ', 'N', 'I', 'B' };
			byte byData = 0;
			byte byTimeOut = 0;
			int i = 0;
			int rate = 0;
			double dtemp = 0;
			int iBand = 0;
			byte byData1 = 0;
			string sttemp = "";
			string sttemp2 = "";
			double dData = 0;
			ushort wData2 = 0;
			int iData = 0;
			int iData1 = 0;
			int iData2 = 0;
			double[] dblArrStepValue = { 6.25E-3, 5.0E-3, 3.125E-3, 2.5E-3, 6.25E-3 };

			// 帯域
			// ここだけ、Menu.BandMinを読む
			iBand = channelSettingForm.m_ceRomDataObj.Get2byteFlashData((int)SETTINGADDRESS.RXF1Dit, 0, 16);
			iBand = iBand / 10;

			// ハードウェア設定の４機種のパラメータ
			dData = channelSettingForm.m_ceRomDataObj.Get2byteFlashData((int)SETTINGADDRESS.STEPDit, 0, 16);
			dData = dData / 100;
			for (i = 2; i < 18; i++) {
				if (channelSettingForm.m_blEnableDisableBuf[i]){
					// Enable
					channelSettingForm.m_ceRomDataObj.SetFlashData((27 + (32 * (i - 2))), 7, 1, 1);
				} else {
					// Disable
					channelSettingForm.m_ceRomDataObj.SetFlashData((27 + (32 * (i - 2))), 7, 1, 0);
				}
			}
			bool bRevStat = false;
			// Only one row can be marked. If several rows are checked, each one overwrites address
			// 15, and the last checked row's channel number is kept.
			for (i = 2; i < 18; i++) {
				if (channelSettingForm.m_blCheckBoxFlg[i,1]) {
					// 反転
					channelSettingForm.m_ceRomDataObj.SetFlashData(15, 7, 1, 1);
					channelSettingForm.m_ceRomDataObj.SetFlashData(15, 0, 4, (byte)(i-2));
					bRevStat = true;
				}
			}
			// 反転ステータスが「チェックなし」のときの処理
			if(bRevStat == false) {
				channelSettingForm.m_ceRomDataObj.SetFlashData(15, 7, 1, 0);
				channelSettingForm.m_ceRomDataObj.SetFlashData(15, 0, 4, 0);
			}
			// Bits/Samples
			for (i = 2; i < 18; i++) {
				// Any text other than the two listed values is stored as 2.
				if (channelSettingForm.channelSettingGrid[i, 2].ToString() == "Ш5") {
					byData = 0;
				} else if (channelSettingForm.channelSettingGrid[i, 2].ToString() == "Ш4") {
					byData = 1;
				} else {
					byData = 2;
				}
				channelSettingForm.m_ceRomDataObj.SetFlashData((27 + (32 * (i - 2))), 5, 2, byData);
			}
			// Tx周波数
			for (i = 2; i < 18; i++) {
				rate = 0;
				dtemp = double.Parse(channelSettingForm.channelSettingGrid[i, 3].ToString());
				// This uses the same 300 threshold as UpdataViewStatus: the offset is added on the
				// lower band and subtracted otherwise.
				if (iBand < 300) {		// VHF帯
					dtemp += dData;
				} else {		// UHF帯
					dtemp -= dData;
				}
				int ia = 0;
				// 小数点
				int iBanJugde = 0;
				int iScJugde = 0;
				string[] stArray = new string[2] { "", "" };
				string stWk = "";
				// The frequency is turned into whole units by text rather than by multiplying,
				// which avoids floating-point rounding. For example 451.125 gives "451.125000",
				// then "451"+"125000" = 451125000 (1 Hz, so a 3125 Hz step is found too).
				stWk = string.Format("{0:000.000000}", dtemp);
				stWk = stWk.Replace(',', '.');
				stArray = stWk.Split('.');
				stWk = stArray[0] + stArray[1];
				iScJugde = int.Parse(stWk);
				// The steps are tried in order as 6250, 5000, 3125 and 2500 units, and the first
				// that divides the frequency sets rate. If none divides, ia ends at 4, the fifth
				// entry (again 6250) is used for the division, and rate stays 0.
				for (ia = 0; ia < 4; ia++) {
					// 計算
					iBanJugde = (int)(dblArrStepValue[ia] * 1000000);
					if ((iScJugde % (iBanJugde)) == 0) {
						rate = ia;
						break;
					}
				}
				// Worked example: 451125000 / 6250 = 72180 with rate 0. Since 72180 is at least
				// 65536, the overflow bit at 28+32k is set, and the low 16 bits, 6644, are stored
				// at 36+32k.
				iScJugde = (int)(iScJugde / (dblArrStepValue[ia] * 1000000));
				if (iScJugde >= 65536) {
					channelSettingForm.m_ceRomDataObj.SetFlashData((28 + (32 * (i - 2))), 1, 1, 1);
				} else {
					channelSettingForm.m_ceRomDataObj.SetFlashData((28 + (32 * (i - 2))), 1, 1, 0);
				}
				iScJugde = iScJugde & 0xffff;
				channelSettingForm.m_ceRomDataObj.SetFlashData((27 + (32 * (i - 2))), 3, 2, (byte)rate);
				channelSettingForm.m_ceRomDataObj.Set2byteFlashData((36 + (32 * (i - 2))), 0, 16, (ushort)iScJugde);
			}

			// Rx周波数
			for (i = 2; i < 18; i++) {
				rate = 0;
				// The dashed placeholder means no receive frequency. Only the flag at bit 5 of
				// 28+32k is set, and the old receive rate and value bytes are left as they were.
				if (channelSettingForm.channelSettingGrid[i, 4].ToString() != "---.-----"){
					channelSettingForm.m_ceRomDataObj.SetFlashData((28 + (32 * (i - 2))), 5, 1, 0);
					dtemp = double.Parse(channelSettingForm.channelSettingGrid[i, 4].ToString());
					int ia = 0;
					// 小数点
					int iBanJugde = 0;
					int iScJugde = 0;
					string[] stArray = new string[2] { "", "" };
					string stWk = "";
					stWk = string.Format("{0:000.000000}", dtemp);
					stWk = stWk.Replace(',', '.');
					stArray = stWk.Split('.');
					stWk = stArray[0] + stArray[1];
					iScJugde = int.Parse(stWk);
					for (ia = 0; ia < 4; ia++) {
						// 計算
						iBanJugde = (int)(dblArrStepValue[ia] * 1000000);
						if ((iScJugde % (iBanJugde)) == 0) {
							rate = ia;
							break;
						}
					}
					iScJugde = (int)(iScJugde / (dblArrStepValue[ia] * 1000000));
					if (iScJugde >= 65536) {
						channelSettingForm.m_ceRomDataObj.SetFlashData((28 + (32 * (i - 2))), 0, 1, 1);
					} else {
						channelSettingForm.m_ceRomDataObj.SetFlashData((28 + (32 * (i - 2))), 0, 1, 0);
					}
					iScJugde = iScJugde & 0xffff;

					channelSettingForm.m_ceRomDataObj.SetFlashData((27 + (32 * (i - 2))), 1, 2, (byte)rate);
					channelSettingForm.m_ceRomDataObj.Set2byteFlashData((38 + (32 * (i - 2))), 0, 16, (ushort)iScJugde);

				} else {
					channelSettingForm.m_ceRomDataObj.SetFlashData((28 + (32 * (i - 2))), 5, 1, 1);
				}

			}

			// Tx CTCSS or FiveTone
			for (i = 2; i < 18; i++) {
				// sttemp2 keeps the untrimmed text, because the five-tone suffix is read from it
				// after sttemp has been trimmed.
				sttemp=sttemp2= channelSettingForm.channelSettingGrid[i, 5].ToString();
				if (sttemp == "------") {
					// NONE
					channelSettingForm.m_ceRomDataObj.SetFlashData((34 + 32 * (i - 2)), 7, 1, 0);
					channelSettingForm.m_ceRomDataObj.SetFlashData((34 + 32 * (i - 2)), 6, 1, 0);

					channelSettingForm.m_ceRomDataObj.Set2byteFlashData((34 + 32 * (i - 2)), 0, 12, 0);
				} else {
					channelSettingForm.m_ceRomDataObj.SetFlashData((34 + 32 * (i - 2)), 7, 1, 1);
					if (sttemp[0] == 'C') { // CTCSS
						channelSettingForm.m_ceRomDataObj.SetFlashData((34 + 32 * (i - 2)), 6, 1, 0);
						// ＣＴＣＳＳ
						sttemp = sttemp.TrimStart(Clear2Dchr);
						sttemp = sttemp.TrimEnd(Clear2Dchr);
						dtemp = double.Parse(sttemp);
						dtemp *= 10;
						channelSettingForm.m_ceRomDataObj.Set2byteFlashData((34 + 32 * (i - 2)), 0, 12, (ushort)dtemp);
					}
					else { // 5 Tone
						channelSettingForm.m_ceRomDataObj.SetFlashData((34 + 32 * (i - 2)), 6, 1, 1);
						// ５トーン
						sttemp = sttemp.TrimStart(Clear2Dchr);
						sttemp = sttemp.TrimEnd(Clear2Dchr);
						// ３桁になるように調整する
						sttemp = sttemp.PadLeft(3, '0');

						iData = 0;
						iData2 = 1;
						wData2 = 0;
						for (iData = 0; iData < 3; iData++)
						{
							// Each digit takes 3 bits, with the rightmost digit lowest. For
							// example, "123" packs as 3 + 2*8 + 1*64 = 83, and digits 0–7 each fit
							// their field.
							wData2 += (ushort)(ushort.Parse(sttemp[2 - iData].ToString()) * iData2);
							iData2 <<= 3;
						}
						channelSettingForm.m_ceRomDataObj.Set2byteFlashData((34 + 32 * (i - 2)), 0, 12, wData2);

						// The suffix is taken from characters 5 and 6 of the original text. A
						// shorter string makes Substring throw ArgumentOutOfRangeException.
						sttemp = sttemp2.Substring(5, 2);
						if (sttemp == " I") {		// I
							channelSettingForm.m_ceRomDataObj.SetFlashData((34 + 32 * (i - 2)), 5, 1, 1);
							channelSettingForm.m_ceRomDataObj.SetFlashData((34 + 32 * (i - 2)), 4, 1, 0);
						} else if (sttemp == " N") { // N
							channelSettingForm.m_ceRomDataObj.SetFlashData((34 + 32 * (i - 2)), 5, 1, 0);
							channelSettingForm.m_ceRomDataObj.SetFlashData((34 + 32 * (i - 2)), 4, 1, 0);
						} else { // R or B
							channelSettingForm.m_ceRomDataObj.SetFlashData((34 + 32 * (i - 2)), 5, 1, 0);
							channelSettingForm.m_ceRomDataObj.SetFlashData((34 + 32 * (i - 2)), 4, 1, 1);
						}
					}
				}
			}

			// Rx CTCSS or FiveTone
			for (i = 2; i < 18; i++) {
				sttemp = sttemp2 = channelSettingForm.channelSettingGrid[i, 6].ToString();
				if (sttemp == "------") {
					// NONE
					channelSettingForm.m_ceRomDataObj.SetFlashData((32 + 32 * (i - 2)), 7, 1, 0);
					channelSettingForm.m_ceRomDataObj.SetFlashData((32 + 32 * (i - 2)), 6, 1, 0);

					channelSettingForm.m_ceRomDataObj.Set2byteFlashData((32 + 32 * (i - 2)), 0, 12, 0);
				} else {
					channelSettingForm.m_ceRomDataObj.SetFlashData((32 + 32 * (i - 2)), 7, 1, 1);
					if (sttemp[0] == 'C') { // CTCSS
						channelSettingForm.m_ceRomDataObj.SetFlashData((32 + 32 * (i - 2)), 6, 1, 0);
						// ＣＴＣＳＳ
						sttemp = sttemp.TrimStart(Clear2Dchr);
						sttemp = sttemp.TrimEnd(Clear2Dchr);
						dtemp = double.Parse(sttemp);
						dtemp *= 10;
						channelSettingForm.m_ceRomDataObj.Set2byteFlashData((32 + 32 * (i - 2)), 0, 12, (ushort)dtemp);
					} else { // 5 Tone
						channelSettingForm.m_ceRomDataObj.SetFlashData((32 + 32 * (i - 2)), 6, 1, 1);
						// ５トーン
						sttemp = sttemp.TrimStart(Clear2Dchr);
						sttemp = sttemp.TrimEnd(Clear2Dchr);
						// ３桁になるように調整する
						sttemp = sttemp.PadLeft(3, '0');

						iData = 0;
						iData2 = 1;
						wData2 = 0;
						for (iData = 0; iData < 3; iData++)
						{
							wData2 += (ushort)(ushort.Parse(sttemp[2 - iData].ToString()) * iData2);
							iData2 <<= 3;
						}
						channelSettingForm.m_ceRomDataObj.Set2byteFlashData((32 + 32 * (i - 2)), 0, 12, wData2);

						sttemp = sttemp2.Substring(5, 2);
						// For receive, only the " I" suffix is recorded, as bit 5. There is no
						// second bit as on the transmit side.
						if (sttemp == " I") {
							channelSettingForm.m_ceRomDataObj.SetFlashData((32 + 32 * (i - 2)), 5, 1, 1);
						} else {
							channelSettingForm.m_ceRomDataObj.SetFlashData((32 + 32 * (i - 2)), 5, 1, 0);
						}
					}
				}
			}

			// Voice Scrambler
			for (i = 2; i < 18; i++) {
				if (channelSettingForm.m_blCheckBoxFlg[i,7]) {
					// Invert
					channelSettingForm.m_ceRomDataObj.SetFlashData((28 + (32 * (i - 2))), 6, 1, 1);
				} else {
					// Rolling
					channelSettingForm.m_ceRomDataObj.SetFlashData((28 + (32 * (i - 2))), 6, 1, 0);
				}
			}
			for (i = 2; i < 18; i++) {
				if (channelSettingForm.m_blCheckBoxFlg[i,8]) {
					// Echo On
					channelSettingForm.m_ceRomDataObj.SetFlashData((28 + (32 * (i - 2))), 7, 1, 1);
				} else {
					// Echo Off
					channelSettingForm.m_ceRomDataObj.SetFlashData((28 + (32 * (i - 2))), 7, 1, 0);
				}
			}
			for (i = 2; i < 18; i++) {
				if (channelSettingForm.channelSettingGrid[i, 9].ToString() == "В") {
					// 一波
					channelSettingForm.m_ceRomDataObj.SetFlashData((28 + (32 * (i - 2))), 4, 1, 0);
				} else {
					// 毎回変更
					channelSettingForm.m_ceRomDataObj.SetFlashData((28 + (32 * (i - 2))), 4, 1, 1);
				}
			}
			ushort wDataTemp = 0;
			iData2 = 1;
			byte byData0 = 0;
			byte byData2 = 0;
			// Each row sets one bit, with row 2 as bit 0 and row 17 as bit 15. For example, rows 2
			// and 11 give 0x0201, which stores 0x01 at address 6 and 0x02 at address 7.
			for (i = 2; i < 18; i++,iData2 <<=1) {
				if (channelSettingForm.m_blCheckBoxFlg[i,10]) {
					wDataTemp |= (ushort)iData2;
				}
			}
			byData0 = (byte)((wDataTemp & 0xff00) >> 8);
			byData2 = (byte)(wDataTemp & 0xff);
			channelSettingForm.m_ceRomDataObj.SetFlashData(0x0006, 0, 8, byData2);
			channelSettingForm.m_ceRomDataObj.SetFlashData(0x0007, 0, 8, byData0);
			for (i = 2; i < 18; i++) {
				if (channelSettingForm.m_blCheckBoxFlg[i,11]) {
					// Ribbing
					channelSettingForm.m_ceRomDataObj.SetFlashData((29 + (32 * (i - 2))), 5, 1, 1);
				} else {
					// Jamming
					channelSettingForm.m_ceRomDataObj.SetFlashData((29 + (32 * (i - 2))), 5, 1, 0);
				}
			}
			for (i = 2; i < 18; i++) {
				if (channelSettingForm.m_blCheckBoxFlg[i,12]) {
					// 再送信
					channelSettingForm.m_ceRomDataObj.SetFlashData((28 + (32 * (i - 2))), 3, 1, 1);
				} else {
					// 一次送信
					channelSettingForm.m_ceRomDataObj.SetFlashData((28 + (32 * (i - 2))), 3, 1, 0);
				}
			}
			for (i = 2; i < 18; i++) {
				// The cell must parse as an integer; the value is then cast to a byte before it
				// goes into the 4-bit field at CHANNELPAUSEADDRESS+32k.
				iData = int.Parse(channelSettingForm.channelSettingGrid[i, 13].ToString());
				byData = (byte)iData;
				channelSettingForm.m_ceRomDataObj.SetFlashData((CHANNELPAUSEADDRESS + (i-2) * 32), 4, 4, byData);
			}
			for (i = 2; i < 18; i++) {
				if (channelSettingForm.m_blCheckBoxFlg[i,14] ) {
					// Priority
					channelSettingForm.m_ceRomDataObj.SetFlashData((CHANNELPAUSEADDRESS + (32 * (i - 2))), 0, 1, 1);
				} else {
					// Normal
					channelSettingForm.m_ceRomDataObj.SetFlashData((CHANNELPAUSEADDRESS + (32 * (i - 2))), 0, 1, 0);
				}
			}
			// BCLO/BTLO
			for (i = 2; i < 18; i++) {
				if (channelSettingForm.channelSettingGrid[i, 15].ToString() == "BCLO") {
					// BCLO
					byData = 1;
				} else if (channelSettingForm.channelSettingGrid[i, 15].ToString() == "BTLO") {
					// BTLO
					byData = 2;
				} else {
					byData = 0;
				}
				channelSettingForm.m_ceRomDataObj.SetFlashData(29 + (32 * (i - 2)), 6, 2, byData);
			}
			for (i = 2; i < 18; i++) {
				iData1 = 0;
				byData1 = 0;
				if (channelSettingForm.channelSettingGrid[i, 16].ToString() == "-") {
					// none
					byTimeOut = 0;
					byData = 0;
				} else {
					// timeout
					byTimeOut = 1;
					// The text is read by position: character 0 is a digit, and characters 2–3 are
					// a two-digit count. For example, a first digit of 5 and a count of "12" store
					// flag 1 and value 11.
					sttemp = channelSettingForm.channelSettingGrid[i, 16].ToString();
					sttemp2 = sttemp.Substring(2, 2);
					iData1 = int.Parse(sttemp.Substring(0, 1));
					if (iData1 == 5) {
						byData1 = 1;
					} else {
						byData1 = 0;
					}
					iData = int.Parse(sttemp2);
					byData = (byte)(iData - 1);
				}
				channelSettingForm.m_ceRomDataObj.SetFlashData(31 + (32 * (i - 2)), 7, 1, byTimeOut);
				channelSettingForm.m_ceRomDataObj.SetFlashData(31 + (32 * (i - 2)), 0, 4, byData);
				channelSettingForm.m_ceRomDataObj.SetFlashData(31 + (32 * (i - 2)), 6, 1, byData1);
			}

			// TOT  
			for (i = 2; i < 18; i++) {
				if (channelSettingForm.m_blCheckBoxFlg[i,17] ) {
					// Timeout Signal
					channelSettingForm.m_ceRomDataObj.SetFlashData((29 + (32 * (i - 2))), 3, 1, 1);
				} else {
					// Alert Tone Signal
					channelSettingForm.m_ceRomDataObj.SetFlashData((29 + (32 * (i - 2))), 3, 1, 0);
				}
			}
			// DP/DCODE
			for (i = 2; i < 18; i++) {
				if (channelSettingForm.m_blCheckBoxFlg[i,18] ) {
					// Digital Data
					channelSettingForm.m_ceRomDataObj.SetFlashData((27 + (32 * (i - 2))), 0, 1, 1);
				} else {
					// CTCSS or 5トーン
					channelSettingForm.m_ceRomDataObj.SetFlashData((27 + (32 * (i - 2))), 0, 1, 0);
				}
			}

			// 各種補正値計算
			correctionCalculation();

			// Returns true whenever it completes. A cell that fails to parse throws from
			// double.Parse, int.Parse or ushort.Parse instead, leaving the fields written so far
			// changed and skipping correctionCalculation.
			return true;
		}

		/// <summary>
		/// ROMデータをファイルデータ表示に反映する
		/// </summary>
		public void fromDatatoFileData() {
			// ilentemp runs on across rows, so cell (i, j) shows address (i-1)*16 + (j-1). Row 0
			// and column 0 of the grid are never written.
			int i = 0;
			int j = 0;
			byte bytemp = 0;
			int ilentemp = 0;
			int fileDataGridLen = 0;
			int nowlen = 0;

			// The dump length depends on the mode: 774 bytes (addresses 0 to 773) without five-tone
			// and 1123 bytes with it. Rows have 16 cells each, so 49 rows (784 cells) and 71 rows
			// (1136 cells) leave trailing cells shown as "--".
			if (FifeToneFlag == false) {
				fileDataGridLen = 50;
				nowlen = 774;
			} else {
				fileDataGridLen = 72;
				nowlen = 1123;
			}

			//以下行列の値
			for (i = 1; i < fileDataGridLen; i++) {
				for (j = 1; j < 17; j++) {
					if (j != 0) {
						if (ilentemp < nowlen) {
							bytemp = channelSettingForm.m_ceRomDataObj.GetFlashData(ilentemp, 0, 8);
							// The "X1" format gives a single digit below 16, so a zero is
							// prefixed; for example 0x0A shows as "0A", while 0xAB already has two
							// digits.
							if (bytemp < 16) {
								channelSettingForm.fileDataForm.fileDataGrid[i, j] = "0" + bytemp.ToString("X1");
							} else {
								channelSettingForm.fileDataForm.fileDataGrid[i, j] = bytemp.ToString("X1");
							}
						} else {
							channelSettingForm.fileDataForm.fileDataGrid[i, j] = "--";
						}
						ilentemp++;
					}
				}
			}
			//ファイルデータを編集していたフラグを解除する
			channelSettingForm.m_blFileDataOpen = false;
		}
	}
}
