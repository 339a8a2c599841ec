using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace CE99
{
	/// <summary>
	/// Common, two-tone and DTMF/ANI logic of the main screen.
	/// </summary>
	public partial class mainScreen : System.Windows.Forms.Form
	{
		public int m_iBandNum;							// バンド番号
		private double m_dbMinFreq, m_dbMaxFreq;		// 周波数範囲 (MHz)
		private bool m_blChangeFlg;						// データ変更あり
		private bool FifeToneFlag;						// 5トーンデータあり
		private bool m_blToneTable_NoSaveChangeFlg;
		private bool m_blToneSystem_NoSaveChangeFlg;
		private bool m_blToneParam_NoSaveChangeFlg;
		private bool m_blToneEncode_NoSaveChangeFlg;
		private bool m_blDTMF_NoSaveChangeFlg;
		private bool m_blDTMFANI_NoSaveChangeFlg;
		private bool m_ToneCreatFlg;
		private bool m_DTMFCreatFlg;
		// Last accepted text of tone table boxes 1..20.
		private string m_strTextBox1_Default, m_strTextBox2_Default, m_strTextBox3_Default, m_strTextBox4_Default,
			m_strTextBox5_Default, m_strTextBox6_Default, m_strTextBox7_Default, m_strTextBox8_Default,
			m_strTextBox9_Default, m_strTextBox10_Default, m_strTextBox11_Default, m_strTextBox12_Default,
			m_strTextBox13_Default, m_strTextBox14_Default, m_strTextBox15_Default, m_strTextBox16_Default,
			m_strTextBox17_Default, m_strTextBox18_Default, m_strTextBox19_Default, m_strTextBox20_Default;
		// Check cells of toneSystemGrid, [row 1..16, col 2..4].
		private bool[,] m_blToneSystemCheckBuf = new bool[17, 5];

		// Common tab captions as commontoData writes them, in tab order 1..9.
		private static readonly string[] st_CommonTabText = {
			"Оборудование ", "Сканирование ", "Энергосбережение ", "Блокировка ", "Функции кнопок ",
			"Авария ", "Инфо ", "Разное ", "Пароль " };

		private TabPage[] CommonTabs
		{
			get { return new TabPage[] { hardwareTab, scanningTab, powerSavingTab, frontPanelTab, keyFunctionTab,
				emergencyTab, marketingTab, miscellaneousTab, PasswordTab }; }
		}

		private TextBox[] ToneTableBoxes
		{
			get { return new TextBox[] { toneTableTextBox1, toneTableTextBox2, toneTableTextBox3, toneTableTextBox4,
				toneTableTextBox5, toneTableTextBox6, toneTableTextBox7, toneTableTextBox8, toneTableTextBox9,
				toneTableTextBox10, toneTableTextBox11, toneTableTextBox12, toneTableTextBox13, toneTableTextBox14,
				toneTableTextBox15, toneTableTextBox16, toneTableTextBox17, toneTableTextBox18, toneTableTextBox19,
				toneTableTextBox20 }; }
		}

		/// <summary>
		/// 0.1Hz単位の値をHzに (15005 → 1500.5)
		/// </summary>
		private double ChangeDouble(ushort a_usData)
		{
			return a_usData / 10.0;
		}

		/// <summary>
		/// "1500.5 Гц" → 15005; unreadable text gives 0
		/// </summary>
		private ushort StrTrimData(string a_Str)
		{
			double dval;
			string str = a_Str.Replace("Гц", "").Replace("Hz", "").Replace(',', '.').Trim();

			if (!double.TryParse(str, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dval)
				|| dval * 10 > ushort.MaxValue)
			{
				return 0;
			}
			return (ushort)Math.Round(dval * 10, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// トーンテーブル → データ (entry 2k ← box k+1, entry 2k+1 ← box k+11)
		/// </summary>
		public void TwoToneTBLToData()
		{
			TextBox[] tb = ToneTableBoxes;

			for (int i = 0; i < 20; i++)
			{
				channelSettingForm.m_ceRomDataObj.Set2byteFlashData(mainScreen.TONETABLEADDRESS + i * 2, 0, 16,
					StrTrimData(tb[i / 2 + (i % 2) * 10].Text));
			}
		}

		/// <summary>
		/// トーンシステム → データ (one byte per row from 0x24A)
		/// </summary>
		public void TwoToneSysToData()
		{
			CERomData rom = channelSettingForm.m_ceRomDataObj;

			for (int j = 0; j < 16; j++)
			{
				// Bit 3 enables the row and bits 4-7 hold the PrimaryTBL index; "-" clears bit 3 only.
				int num = Array.IndexOf(PrimaryTBL, toneSystemGrid[j + 1, 1] as string);
				if (num >= 0)
				{
					rom.SetFlashData(0x24A + j, 3, 1, 1);
					rom.SetFlashData(0x24A + j, 4, 4, (byte)num);
				}
				else
				{
					rom.SetFlashData(0x24A + j, 3, 1, 0);
				}
				// Check columns 2, 3 and 4 are bits 2, 1 and 0.
				rom.SetFlashData(0x24A + j, 2, 1, (byte)(m_blToneSystemCheckBuf[j + 1, 2] ? 1 : 0));
				rom.SetFlashData(0x24A + j, 1, 1, (byte)(m_blToneSystemCheckBuf[j + 1, 3] ? 1 : 0));
				rom.SetFlashData(0x24A + j, 0, 1, (byte)(m_blToneSystemCheckBuf[j + 1, 4] ? 1 : 0));
			}
		}

		/// <summary>
		/// トーンパラメータ → データ (the fields DataToTwoTonePram reads)
		/// </summary>
		public void TwoTonePramToData()
		{
			CERomData rom = channelSettingForm.m_ceRomDataObj;

			rom.SetFlashData(0x221, 0, 4, (byte)toneParameterCombo1.SelectedIndex);
			rom.SetFlashData(0x221, 7, 1, (byte)toneParameterCombo2.SelectedIndex);
			rom.SetFlashData(0x21E, 6, 2, (byte)toneParameterCombo3.SelectedIndex);
			rom.SetFlashData(0x21E, 4, 2, (byte)toneParameterCombo4.SelectedIndex);
			rom.SetFlashData(0x21F, 4, 4, (byte)toneParameterCombo5.SelectedIndex);
			rom.SetFlashData(0x21F, 3, 1, (byte)toneParameterCombo6.SelectedIndex);
			rom.SetFlashData(0x21E, 1, 3, (byte)toneParameterCombo8.SelectedIndex);
			rom.SetFlashData(0x21E, 0, 1, (byte)toneParameterCombo9.SelectedIndex);
			rom.SetFlashData(0x220, 4, 4, (byte)toneParameterCombo10.SelectedIndex);
			rom.SetFlashData(0x220, 0, 3, (byte)toneParameterCombo11.SelectedIndex);
		}

		/// <summary>
		/// トーンエンコード → データ (the fields DataToTwoToneEnc reads)
		/// </summary>
		public void TwoToneEncToData()
		{
			CERomData rom = channelSettingForm.m_ceRomDataObj;

			rom.SetFlashData(0x21B, 6, 2, (byte)toneEncodeCombo1.SelectedIndex);
			rom.SetFlashData(0x21B, 0, 4, (byte)toneEncodeCombo2.SelectedIndex);
			rom.SetFlashData(0x21C, 0, 8, (byte)toneEncodeCombo3.SelectedIndex);
			rom.SetFlashData(0x21D, 0, 8, (byte)toneEncodeCombo4.SelectedIndex);
		}

		/// <summary>
		/// チェックバッファをトーンシステムグリッドに表示
		/// </summary>
		private void toneSystemCheckReflection()
		{
			for (int r = 1; r <= 16; r++)
			{
				for (int c = 2; c <= 4; c++)
				{
					toneSystemGrid[r, c] = m_blToneSystemCheckBuf[r, c];
				}
			}
		}

		/// <summary>
		/// 共通タブ n (1..9) に変更マークを付ける
		/// </summary>
		public void TabChange(int a_iTab)
		{
			CommonTabs[a_iTab - 1].Text = st_CommonTabText[a_iTab - 1] + "*";
		}

		/// <summary>
		/// 共通タブの表題を元に戻す
		/// </summary>
		public void TabDefault()
		{
			TabPage[] tabs = CommonTabs;
			for (int i = 0; i < tabs.Length; i++)
			{
				tabs[i].Text = st_CommonTabText[i];
			}
		}

		/// <summary>
		/// 文字列 → 8バイトコード (ASCII, upper case, unused 0x00 like a blank image, others 0xFF)
		/// </summary>
		public void StrToCode(string a_str, ref byte[] a_bCode)
		{
			string str = a_str.ToUpper();
			for (int i = 0; i < 8; i++)
			{
				a_bCode[i] = (i >= str.Length) ? (byte)0x00 : (str[i] >= ' ' && str[i] <= '~') ? (byte)str[i] : (byte)0xFF;
			}
		}

		/// <summary>
		/// 8バイトコード → 文字列 (blank gives " ")
		/// </summary>
		public void CodeToStr(ref string a_str, byte[] a_bCode)
		{
			string str = "";
			for (int i = 0; i < a_bCode.Length && a_bCode[i] >= 0x20 && a_bCode[i] <= 0x7E; i++)
			{
				str += (char)a_bCode[i];
			}
			str = str.TrimEnd();
			a_str = (str == "") ? " " : str;
		}

		/// <summary>
		/// ヘルプページのURI ("Ce99_Signaling\\X.htm" under the folder)
		/// </summary>
		private string getToipcUri(string a_strFolder, string a_strPage)
		{
			return new Uri(Path.Combine(a_strFolder, a_strPage.Replace('\\', Path.DirectorySeparatorChar))).AbsoluteUri;
		}

		/// <summary>
		/// 関連項目: the highlighted PrimaryTBL entry and, for "Пара k", the tones of pair k
		/// </summary>
		private void ShowRelateItem_ts(int a_iIndex)
		{
			TextBox[] tb = ToneTableBoxes;

			relatedItemGrid.Rows.Fixed = 1;
			relatedItemGrid.Rows.Count = (a_iIndex > 0) ? 4 : 2;
			relatedItemGrid[0, 0] = "Параметр";
			relatedItemGrid[0, 1] = "Значение";
			relatedItemGrid[1, 0] = "Система";
			relatedItemGrid[1, 1] = PrimaryTBL[a_iIndex];
			if (a_iIndex > 0)
			{
				relatedItemGrid[2, 0] = "Тон 1";
				relatedItemGrid[2, 1] = tb[a_iIndex - 1].Text;
				relatedItemGrid[3, 0] = "Тон 2";
				relatedItemGrid[3, 1] = tb[a_iIndex + 9].Text;
			}
		}

		/// <summary>
		/// データ → DTMF (byte 602, bits 0-3)
		/// </summary>
		public void datatoDTMF()
		{
			byte value = channelSettingForm.m_ceRomDataObj.GetFlashData(602, 0, 4);
			try
			{
				dtmfCombo.SelectedIndex = value;
			}
			catch
			{
				dtmfCombo.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// DTMF → データ
		/// </summary>
		public void DTMFtoData()
		{
			channelSettingForm.m_ceRomDataObj.SetFlashData(602, 0, 4, (byte)dtmfCombo.SelectedIndex);
		}

		/// <summary>
		/// データ → DTMF ANI (bytes 603..610)
		/// </summary>
		public void DatatoDTMFANI()
		{
			byte[] code = new byte[8];
			string str = " ";

			for (int i = 0; i < 8; i++)
			{
				code[i] = channelSettingForm.m_ceRomDataObj.GetFlashData(603 + i, 0, 8);
			}
			CodeToStr(ref str, code);
			dtmfAniText.Text = (str == " ") ? "" : str;
		}

		/// <summary>
		/// DTMF ANI → データ
		/// </summary>
		public void DTMFANItoData()
		{
			byte[] code = new byte[8];

			StrToCode(dtmfAniText.Text, ref code);
			for (int i = 0; i < 8; i++)
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData(603 + i, 0, 8, code[i]);
			}
		}

		// 共通Panel 適用
		private void commonApply_Click(object sender, EventArgs e)
		{
			commontoData();
			m_blChangeFlg = true;
		}

		// 共通Panel: marks the tab holding the sender
		private void commonCombo_TextChanged(object sender, EventArgs e)
		{
			if (m_CommonCreatFlg)
			{
				m_blCommon_NoSaveChangeFlg = true;
				commonApplyButton.Enabled = true;
				Control c = (Control)sender;
				while (!(c is TabPage))
				{
					c = c.Parent;
				}
				iComTabNum = Array.IndexOf(CommonTabs, c) + 1;
				TabChange(iComTabNum);
			}
		}

		// 2トーン基本編集 (an emptied box keeps its unit, as toneTable_FinelValueCheck expects)
		private void toneTableTextBox_TextChanged(object sender, EventArgs e)
		{
			if (((TextBox)sender).Text == "")
			{
				((TextBox)sender).Text = " Гц";
			}
			if (m_ToneCreatFlg)
			{
				m_blToneTable_NoSaveChangeFlg = true;
				toneTableApplyButton.Enabled = true;
				dcp2ToneTable.TextTab = TONETABLE_TITLE_CHECK;
			}
		}

		// 2トーン系統 適用
		private void toneSystemApply_Click(object sender, EventArgs e)
		{
			if (m_blToneSystem_NoSaveChangeFlg)
			{
				TwoToneSysToData();
				m_blChangeFlg = true;
			}
			m_blToneSystem_NoSaveChangeFlg = false;
			toneSystemApplyButton.Enabled = false;
			dcp2ToneSystem.TextTab = TONESYSTEM_TITLE;
		}

		// DTMF 適用
		private void dtmfApply_Click(object sender, EventArgs e)
		{
			if (m_blDTMF_NoSaveChangeFlg)
			{
				DTMFtoData();
				m_blChangeFlg = true;
			}
			m_blDTMF_NoSaveChangeFlg = false;
			dtmfApplyButton.Enabled = false;
			dcpDtmf.TextTab = DTMF_TITLE;
		}
	}
}
