/*
 * Copies the settings shown on the common tabs (hardware, scanning, power saving, front panel, key
 * functions, emergency, info, miscellaneous and password) into the ROM data image held by
 * channelSettingForm.m_ceRomDataObj. One value goes to m_ceINIObj instead. Most fields come from a
 * combo: its upper-cased, trimmed text is compared with literal labels or constants, turned into a
 * small code, and written with SetFlashData at a location given by SETTINGADDRESS members. A few
 * fields take the selected index directly, and numeric or hex text boxes are parsed, scaled or
 * split into bytes. commontoData first resets the tab captions, the change flag and the Apply
 * button, then writes the fields tab by tab. Where an ID, serial, version or password cannot be
 * parsed, the box is rewritten from the image or, for the password, set to "000000".
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using C1.Win.C1FlexGrid;

namespace CE99
{
	/// <summary>
	/// Main screen.
	/// </summary>
	public partial class mainScreen : System.Windows.Forms.Form {

		// データをコモンに処理
		public void commontoData()
		{
			// dblData receives each number parsed by StrTtoDoubleData from a text box. It is
			// reused for the three scaled words and for the split value passed to m_ceINIObj.
			double dblData;
			UInt16 wRetData;
			String strTmp1;
			String strTmp2;
			String strData;
			// bRet is shared scratch space. StrToCode fills it for the alert message, and later
			// the serial fallback overwrites its first four bytes with the stored serial. The
			// alert bytes are written out before that reuse, so the emergency section must stay
			// ahead of the serial section.
			Byte[] bRet = new Byte[8];
			Byte bRetData=0;
			// i, j and r are scratch values reused across sections. i holds selected indexes, item
			// counts and the parsed version. j drives the loops. r carries the low serial nibble
			// returned by SerialNumSetData.
			Int32 i=0, j=0, r=0;

			// The captions, the change flag and the Apply button are reset before any field is
			// written, so afterwards the form shows no pending changes. Because this happens
			// first, an exception raised by a later step would leave them reset with only part of
			// the data written.
			hardwareTab.Text		= "Оборудование ";
			scanningTab.Text		= "Сканирование ";
			powerSavingTab.Text		= "Энергосбережение ";
			frontPanelTab.Text		= "Блокировка ";
			keyFunctionTab.Text		= "Функции кнопок ";
			emergencyTab.Text		= "Авария ";
			marketingTab.Text		= "Инфо ";
			miscellaneousTab.Text	= "Разное ";
			PasswordTab.Text		= "Пароль ";
			m_blCommon_NoSaveChangeFlg = false;
			commonApplyButton.Enabled = false;

			// "トランスポート"[タブ]
			m_iBandNum					= hardwareCombo1.SelectedIndex;
			
			// ラストプリセット memory[642]
			dblData = StrTtoDoubleData(hardwareText2.Text);
			// The text is scaled by 100 into a 16-bit word at 642. For example, 1.25 becomes 125.
			// The product is rounded, so 4.6 gives 460 and 1.257 gives 126, and a value above
			// 655.35 does not fit in the word.
			wRetData = (UInt16)Math.Round(dblData*100);
			channelSettingForm.m_ceRomDataObj.Set2byteFlashData((int)SETTINGADDRESS.STEPDit, 0, 16, wRetData);

			// ローカル制御[629][0]*memory[629]:b0 
			if( hardwareCombo2.Text == HARDWARECOMBO2DEFAULTVALUE ) 
			{
				// Only text exactly equal to HARDWARECOMBO2DEFAULTVALUE stores 1, and every other
				// text, including empty, stores 0. This comparison is neither upper-cased nor
				// trimmed, unlike most checks here, so the combo text must match the constant
				// character for character.
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.TXHIGHDit, 0, 1, 1);
			}
			else
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.TXHIGHDit, 0, 1, 0);
			}

			// アイコントラスト[629][7:6]*memory[629]:b7:6
			i = hardwareCombo3.SelectedIndex;
			// The selected index is written as the 2-bit code, so the combo's item order must
			// follow the stored code order: the third item stores 2.
			channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.AMPDit, (int)SETTINGADDRESS.AMPBit, 2, (Byte)i);
			
			// 起動時間[644][2:0]*memory[644]:b2:0 
			strTmp1 = "";
			// Both the combo text and each literal are upper-cased and trimmed, so case and outer
			// spaces do not matter. The labels map to codes 0 to 7 in 40 ms steps, so "120 мсек"
			// gives 3. Unmatched text falls to the final else and stores 0, the same code as "0
			// мсек".
			strTmp1 = hardwareCombo4.Text.ToUpper().Trim();
			if( strTmp1 == ("0 мсек".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MICLIVEDit, (int)SETTINGADDRESS.MICLIVEBit, 3, 0);
			}
			else if( strTmp1 == ("40 мсек".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MICLIVEDit, (int)SETTINGADDRESS.MICLIVEBit, 3, 1);
			}
			else if( strTmp1 == ("80 мсек".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MICLIVEDit, (int)SETTINGADDRESS.MICLIVEBit, 3, 2);
			}
			else if( strTmp1 == ("120 мсек".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MICLIVEDit, (int)SETTINGADDRESS.MICLIVEBit, 3, 3);
			}
			else if( strTmp1 == ("160 мсек".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MICLIVEDit, (int)SETTINGADDRESS.MICLIVEBit, 3, 4);
			}
			else if( strTmp1 == ("200 мсек".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MICLIVEDit, (int)SETTINGADDRESS.MICLIVEBit, 3, 5);
			}
			else if( strTmp1 == ("240 мсек".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MICLIVEDit, (int)SETTINGADDRESS.MICLIVEBit, 3, 6);
			}
			else if( strTmp1 == ("280 мсек".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MICLIVEDit, (int)SETTINGADDRESS.MICLIVEBit, 3, 7);
			}
			else
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MICLIVEDit, (int)SETTINGADDRESS.MICLIVEBit, 3, 0);
			}
			
			// 設定読出し[645][7:4]*memory[645]:b7:4
			i = hardwareCombo5.SelectedIndex;
			// As with the 2-bit field above, the index is the code, so the first sixteen items
			// (indexes 0 to 15) fill this 4-bit field. The combo on the next field follows the
			// same rule for its own 4 bits.
			channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.LMAXDit, (int)SETTINGADDRESS.LMAXBit, 4, (Byte)i);

			// 調整用[645][3:0]*memory[645]:b3:0
			i = hardwareCombo6.SelectedIndex;
			channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.DTMFLIVDit, (int)SETTINGADDRESS.DTMFLIVBit, 4, (Byte)i);
			
			// キーロック[629][4]*memory[629]:b4
			if( hardwareCombo7.Text.ToUpper().Trim() == HARDWARECOMBO7DEFAULTVALUE.ToUpper().Trim() )
			{
				// Text equal to HARDWARECOMBO7DEFAULTVALUE, ignoring case and outer spaces, clears
				// the bit, and any other text sets it.
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.FILTERDit, (int)SETTINGADDRESS.FILTERBit, 1, 0);
			}
			else
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.FILTERDit, (int)SETTINGADDRESS.FILTERBit, 1, 1);
			}
			
			// IC-BUSY自動解除[629][5]*memory[629]:b5
			if( hardwareCombo8.Text.ToUpper().Trim() == HARDWARECOMBO7DEFAULTVALUE.ToUpper().Trim() )
			{
				// This combo is also compared with HARDWARECOMBO7DEFAULTVALUE, so both combos must
				// offer that constant's text for their cleared state.
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.FILTER_AMDit, (int)SETTINGADDRESS.FILTER_AMBit, 1, 0);
			}
			else
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.FILTER_AMDit, (int)SETTINGADDRESS.FILTER_AMBit, 1, 1);
			}
			
			// IC-BUSY応答時間[18][7]*memory[18]:b7
			if( hardwareCombo9.Text.ToUpper().Trim() == ("500 мсек".ToUpper().Trim()) )
			{
				// Only "500 мсек" clears this bit; every other label, including empty text, sets
				// it.
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.WTDit, (int)SETTINGADDRESS.WTDBit, 1, 0);
			}
			else
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.WTDit, (int)SETTINGADDRESS.WTDBit, 1, 1);
			}
			
			// PLLリファレンスオフセット[638]:384Hz
			dblData = StrTtoDoubleData(hardwareText4.Text);
			// Unlike the word at 642, this scaling by 10 truncates instead of rounding, so 38.4
			// stores 384 and 12.35 stores 123. Values past 6553.5 do not fit in the 16-bit word.
			wRetData = (UInt16)(dblData*10);
			channelSettingForm.m_ceRomDataObj.Set2byteFlashData((int)SETTINGADDRESS.RXF1Dit, 0, 16, wRetData);

			// 送信C4F[640]:HIGH 0.1kHz単位
			dblData = StrTtoDoubleData(hardwareText5.Text);
			// The second word uses the same truncating scaling by 10, so 1.27 stores 12 rather
			// than 13.
			wRetData = (UInt16)(dblData*10);
			channelSettingForm.m_ceRomDataObj.Set2byteFlashData((int)SETTINGADDRESS.RXF2Dit, 0, 16, wRetData);


			// "サーチ"[タブ]
			// サーチSKIP解除[16][7:4]*memory[16]:b7:4
			strTmp1 = "";
			// Sixteen labels map to codes 0 to 15. Trim removes the leading spaces of literals
			// such as "   1 сек", so they match "1 сек". Because 0.25 s and 0.5 s take codes 0 and
			// 1, "7 сек" gives 8. There is no else branch, so text that matches no label leaves
			// the stored field as it was.
			strTmp1 = scanningCombo1.Text.ToUpper().Trim();
			if( strTmp1 == ("0.25 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 0);
			}
			else if( strTmp1 == (" 0.5 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 1);
			}
			else if( strTmp1 == ("   1 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 2);
			}
			else if( strTmp1 == ("   2 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 3);
			}
			else if( strTmp1 == ("   3 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 4);
			}
			else if( strTmp1 == ("   4 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 5);
			}
			else if( strTmp1 == ("   5 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 6);
			}
			else if( strTmp1 == ("   6 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 7);
			}
			else if( strTmp1 == ("   7 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 8);
			}
			else if( strTmp1 == ("   8 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 9);
			}
			else if( strTmp1 == ("   9 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 10);
			}
			else if( strTmp1 == ("  10 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 11);
			}
			else if( strTmp1 == ("  11 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 12);
			}
			else if( strTmp1 == ("  12 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 13);
			}
			else if( strTmp1 == ("  13 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 14);
			}
			else if( strTmp1 == ("  14 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANWTDit, (int)SETTINGADDRESS.SCANWTBit, 4, 15);
			}

			// サーチ再開[16][3:0]*memory[16]:b3:0
			strTmp1 = "";
			// Labels from 2 to 10 seconds in 1-second steps take codes 0 to 8, and 15 to 60
			// seconds take codes 9 to 15, so "20 сек" gives 10. Unmatched text writes nothing and
			// leaves the field unchanged.
			strTmp1 = scanningCombo2.Text.ToUpper().Trim();
			if( strTmp1 == ("   2 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 0);
			}
			else if( strTmp1 == ("   3 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 1);
			}
			else if( strTmp1 == ("   4 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 2);
			}
			else if( strTmp1 == ("   5 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 3);
			}
			else if( strTmp1 == ("   6 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 4);
			}
			else if( strTmp1 == ("   7 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 5);
			}
			else if( strTmp1 == ("   8 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 6);
			}
			else if( strTmp1 == ("   9 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 7);
			}
			else if( strTmp1 == ("  10 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 8);
			}
			else if( strTmp1 == ("  15 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 9);
			}
			else if( strTmp1 == ("  20 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 10);
			}
			else if( strTmp1 == ("  25 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 11);
			}
			else if( strTmp1 == ("  30 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 12);
			}
			else if( strTmp1 == ("  40 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 13);
			}
			else if( strTmp1 == ("  50 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 14);
			}
			else if( strTmp1 == ("  60 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANTIMEDit, (int)SETTINGADDRESS.SCANTIMEBit, 4, 15);
			}

			// バンドエッジサーチ[12][5:6]*memory[12]:b5:6
			i = scanningCombo3.SelectedIndex;
			// The switch passes indexes 0 to 2 through unchanged. No selection (-1) or any higher
			// index stores 0, the same code as the first item.
			switch(i) 
			{
			 case(0):
				bRetData = 0;
				break;
			 case(1):
				bRetData = 1;
				break;
			 case(2):
				bRetData = 2;
				break;
			 default:
				bRetData = 0;
				break;
			}
			channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANVFODit, (int)SETTINGADDRESS.SCANVFOBit, 2, bRetData);

			// ACC[12][2]*memory[12]:b2
			if( scanningCombo4.Text.ToUpper().Trim() == ("Вкл".ToUpper().Trim()) )
			{
				// This on/off pattern repeats through this tab: only "Вкл" sets the bit, and any
				// other text, including an empty combo, clears it.
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANSB2Dit, (int)SETTINGADDRESS.SCANSB2Bit, 1, 1);
			}
			else
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANSB2Dit, (int)SETTINGADDRESS.SCANSB2Bit, 1, 0);
			}
			 
			// CH表示[12][1:0]*memory[12]:b1:0
			strTmp1 = "";
			// Each of the three labels writes its own code: "Приор" 0, "Кан позиц" 1 and "Посл
			// занят" 2. Code 3 is never written, and unmatched text leaves the 2-bit field
			// untouched.
			strTmp1 = scanningCombo5.Text.ToUpper().Trim();
			if( strTmp1 == ("Приор".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PRIORITYDit, (int)SETTINGADDRESS.PRIORITYBit, 2, 0);
			}
			else if( strTmp1 == ("Кан позиц".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PRIORITYDit, (int)SETTINGADDRESS.PRIORITYBit, 2, 1);
			}
			else if( strTmp1 == ("Посл занят".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PRIORITYDit, (int)SETTINGADDRESS.PRIORITYBit, 2, 2);
			}

			// ピーク待機[13][4]*memory[13]:b4
			if( scanningCombo6.Text.ToUpper().Trim() == ("Вкл".ToUpper().Trim())  )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.POWERDit, (int)SETTINGADDRESS.POWERBit, 1, 1);
			}
			else
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.POWERDit, (int)SETTINGADDRESS.POWERBit, 1, 0);
			}
			
			// サーチ方向[12][7]*memory[12]:b7
			if( scanningCombo7.Text.ToUpper().Trim() == ("Вкл".ToUpper().Trim())  )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RESUMEDit, (int)SETTINGADDRESS.RESUMEBit, 1, 1);
			}
			else
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RESUMEDit, (int)SETTINGADDRESS.RESUMEBit, 1, 0);
			}
			

			// "省エネ"[タブ]
			// 節電[9][6:4]*memory[9]:b6:4
			strTmp1 = "";
			// Upper-casing and trimming happen in two statements here but give the same string as
			// elsewhere. "0.5 мин" gives 0, POWERSAVINGCOMBO1DEFAULTVALUE gives 1, and 2 to 7
			// minutes give 2 to 7. Anything else reaches the else branch and stores 0.
			strTmp1 = powerSaveCombo1.Text.ToUpper();
			strTmp1 = strTmp1.Trim();
			if( strTmp1 == ("0.5 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MANUALTXDit, (int)SETTINGADDRESS.MANUALTXBit, 3, 0);
			}
			else if( strTmp1 == (POWERSAVINGCOMBO1DEFAULTVALUE.ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MANUALTXDit, (int)SETTINGADDRESS.MANUALTXBit, 3, 1);
			}
			else if( strTmp1 == ("  2 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MANUALTXDit, (int)SETTINGADDRESS.MANUALTXBit, 3, 2);
			}
			else if( strTmp1 == ("  3 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MANUALTXDit, (int)SETTINGADDRESS.MANUALTXBit, 3, 3);
			}
			else if( strTmp1 == ("  4 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MANUALTXDit, (int)SETTINGADDRESS.MANUALTXBit, 3, 4);
			}
			else if( strTmp1 == ("  5 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MANUALTXDit, (int)SETTINGADDRESS.MANUALTXBit, 3, 5);
			}
			else if( strTmp1 == ("  6 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MANUALTXDit, (int)SETTINGADDRESS.MANUALTXBit, 3, 6);
			}
			else if( strTmp1 == ("  7 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MANUALTXDit, (int)SETTINGADDRESS.MANUALTXBit, 3, 7);
			}
			else
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MANUALTXDit, (int)SETTINGADDRESS.MANUALTXBit, 3, 0);
			}
			
			// デュアル追従[9][3:2]*memory[9]:b3:2
			strTmp1 = "";
			// POWERSAVINGCOMBO2DEFAULTVALUE gives 0, and 6, 20 and 60 seconds give 1 to 3. With no
			// else branch, other text leaves the field unchanged.
			strTmp1 = powerSaveCombo2.Text.ToUpper().Trim();
			if( strTmp1 == (POWERSAVINGCOMBO2DEFAULTVALUE.ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MAXTIMERDit, (int)SETTINGADDRESS.MAXTIMERBit, 2, 0);
			}
			else if( strTmp1 == ("  6 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MAXTIMERDit, (int)SETTINGADDRESS.MAXTIMERBit, 2, 1);
			}
			else if( strTmp1 == (" 20 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MAXTIMERDit, (int)SETTINGADDRESS.MAXTIMERBit, 2, 2);
			}
			else if( strTmp1 == (" 60 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.MAXTIMERDit, (int)SETTINGADDRESS.MAXTIMERBit, 2, 3);
			}
			
			// タイムアウトタイマ[9][1:0]*memory[9]:b1:0
			strTmp1 = "";
			// This combo also uses POWERSAVINGCOMBO2DEFAULTVALUE for code 0, so that constant's
			// text must be an item in both combos. The 2, 3 and 5 second labels give 1 to 3.
			strTmp1 = powerSaveCombo3.Text.ToUpper().Trim();
			if( strTmp1 == (POWERSAVINGCOMBO2DEFAULTVALUE.ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.BEEPTIMERDit, (int)SETTINGADDRESS.BEEPTIMERBit, 2, 0);
			}
			else if( strTmp1 == ("  2 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.BEEPTIMERDit, (int)SETTINGADDRESS.BEEPTIMERBit, 2, 1);
			}
			else if( strTmp1 == ("  3 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.BEEPTIMERDit, (int)SETTINGADDRESS.BEEPTIMERBit, 2, 2);
			}
			else if( strTmp1 == ("  5 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.BEEPTIMERDit, (int)SETTINGADDRESS.BEEPTIMERBit, 2, 3);
			}
			
			// EX追従[10][2:0]*memory[10]:b2:0
			strTmp1 = "";
			// These literals are compared as written, without upper-casing. That works because
			// they hold only digits, spaces, colons, points and the already capital "ABS". Trim
			// removes only outer spaces, so "1:2" without the inner spaces matches nothing and
			// leaves the field unchanged. Ratios step by 0.5 after "1 : 1", so "1 : 2.5" gives 4.
			strTmp1 = powerSaveCombo4.Text.ToUpper().Trim();
			if( strTmp1 == ("ABS") )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PTTDit, (int)SETTINGADDRESS.PTTBit, 3, 0);
			}
			else if( strTmp1 == ("1 : 1") )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PTTDit, (int)SETTINGADDRESS.PTTBit, 3, 1);
			}
			else if( strTmp1 == ("1 : 1.5") )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PTTDit, (int)SETTINGADDRESS.PTTBit, 3, 2);
			}
			else if( strTmp1 == ("1 : 2") )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PTTDit, (int)SETTINGADDRESS.PTTBit, 3, 3);
			}
			else if( strTmp1 == ("1 : 2.5") )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PTTDit, (int)SETTINGADDRESS.PTTBit, 3, 4);
			}
			else if( strTmp1 == ("1 : 3") )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PTTDit, (int)SETTINGADDRESS.PTTBit, 3, 5);
			}
			else if( strTmp1 == ("1 : 3.5") )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PTTDit, (int)SETTINGADDRESS.PTTBit, 3, 6);
			}
			else if( strTmp1 == ("1 : 4") )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PTTDit, (int)SETTINGADDRESS.PTTBit, 3, 7);
			}
			
			// ステップ[17][7]*memory[17]:b7
			strTmp1 = "";
			// Only "Вкл" and "Выкл" write anything. Any other text, including empty, leaves the
			// bit as it was, unlike the on/off combos above that clear it. The next combo follows
			// the same two-label rule.
			strTmp1 = powerSaveCombo5.Text.ToUpper().Trim();
			if( strTmp1 == ("Вкл".ToUpper().Trim())  )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.ACKDit, (int)SETTINGADDRESS.ACKBit, 1, 1);
			}
			else if( strTmp1 == ("Выкл".ToUpper().Trim())  )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.ACKDit, (int)SETTINGADDRESS.ACKBit, 1, 0);
			}
			
			// PW制御[17][6]*memory[17]:b6
			strTmp1 = "";
			strTmp1 = powerSaveCombo6.Text.ToUpper().Trim();
			if( strTmp1 == ("Вкл".ToUpper().Trim())  )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.DTMFDit, (int)SETTINGADDRESS.DTMFBit, 1, 1);
			}
			else if( strTmp1 == ("Выкл".ToUpper().Trim())  )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.DTMFDit, (int)SETTINGADDRESS.DTMFBit, 1, 0);
			}

			// PW停止[17][5:4]*memory[17]:b5:4
			strTmp1 = "";
			// Four labels give codes 0 to 3. The last literal is upper-cased inside the
			// parentheses rather than after them, which produces the same string. Other text
			// leaves the field unchanged.
			strTmp1 = powerSaveCombo7.Text.ToUpper().Trim();
			if( strTmp1 == ("0.5 сек").ToUpper().Trim())
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.FTONEDit, (int)SETTINGADDRESS.FTONEBit, 2, 0);
			}
			else if( strTmp1 == ("  2 сек").ToUpper().Trim())
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.FTONEDit, (int)SETTINGADDRESS.FTONEBit, 2, 1);
			}
			else if( strTmp1 == ("  5 сек").ToUpper().Trim())
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.FTONEDit, (int)SETTINGADDRESS.FTONEBit, 2, 2);
			}
			else if( strTmp1 == (" 10 сек".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.FTONEDit, (int)SETTINGADDRESS.FTONEBit, 2, 3);
			}
			
			// 音声/24dB[13][7:6]*memory[13]:b7:6
			strTmp1 = "";
			// POWERSAVINGCOMBO8DEFAULTVALUE gives 0, "+6 dB" gives 1 and "-6 dB" gives 2. Code 3
			// is never written, and unmatched text writes nothing.
			strTmp1 = powerSaveCombo8.Text.ToUpper().Trim();
			// The "+6 dB" and "-6 dB" labels are upper-cased like the combo text before they are
			// compared, so both match as "+6 DB" and "-6 DB".
			if( strTmp1 == (POWERSAVINGCOMBO8DEFAULTVALUE.ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SEMIDit, (int)SETTINGADDRESS.SEMIBit, 2, 0);
			}
			else if( strTmp1 == ("+6 dB").ToUpper() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SEMIDit, (int)SETTINGADDRESS.SEMIBit, 2, 1);
			}
			else if( strTmp1 == ("-6 dB").ToUpper() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SEMIDit, (int)SETTINGADDRESS.SEMIBit, 2, 2);
			}			


			// "フロントパネル"[タブ]
			// LOW BATT BEEP[18][2]*memory[18]:b2
			strTmp1 = frontPanelCombo1.Text;
			// The label is held in strTmp2 and normalised like the combo text. The outcome is the
			// usual on/off rule: an exact "Вкл" sets the bit and anything else clears it. The two
			// front-panel combos that follow repeat this with their own bits.
			strTmp2 = "Вкл";
			strTmp1 = strTmp1.ToUpper().Trim();
			strTmp2 = strTmp2.ToUpper().Trim();
			if( strTmp1 == (strTmp2) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANALWAYSDit, (int)SETTINGADDRESS.SCANALWAYSBit, 1, 1);
			}
			else
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SCANALWAYSDit, (int)SETTINGADDRESS.SCANALWAYSBit, 1, 0);
			}
			
			// FUNC BEEP[18][1]*memory[18]:b1
			strTmp1 = frontPanelCombo2.Text;
			strTmp2 = "Вкл";
			strTmp1 = strTmp1.ToUpper().Trim();
			strTmp2 = strTmp2.ToUpper().Trim();
			if( strTmp1 == (strTmp2) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.LOCKDit, (int)SETTINGADDRESS.LOCKBit, 1, 1);
			}
			else
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.LOCKDit, (int)SETTINGADDRESS.LOCKBit, 1, 0);
			}
			
			// KEY BEEP[18][0]*memory[18]:b0
			strTmp1 = frontPanelCombo3.Text;
			strTmp2 = "Вкл";
			strTmp1 = strTmp1.ToUpper().Trim();
			strTmp2 = strTmp2.ToUpper().Trim();
			if( strTmp1 == (strTmp2) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.INDICATORDit, (int)SETTINGADDRESS.INDICATORBit, 1, 1);
			}
			else
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.INDICATORDit, (int)SETTINGADDRESS.INDICATORBit, 1, 0);
			}
			

			// "ファンクション"[タブ]
			// キー割り当て-FM1[19]*memory[19]:b7:0
			r = 0;
			strTmp1 = keyfunctionCombo1.Text;
			i = keyfunctionCombo1.Items.Count;
			// Entry 0 of st_KeyFunctionPress is written first as a fallback. The loop then
			// overwrites it with the first entry whose name equals the combo text, ignoring case
			// but not spaces. Text matching no entry keeps entry 0's value. The loop runs up to
			// the combo's item count, so the table must hold at least that many entries.
			channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PF1Dit, (int)SETTINGADDRESS.PF1Bit, (int)SETTINGADDRESS.PF1MASK, st_KeyFunctionPress[0].bytFunctionMapValue);
			for(j=0; j<i; j++)
			{
				if( strTmp1.ToUpper() == st_KeyFunctionPress[j].strFunctionName.ToUpper() )
				{
					channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PF1Dit, (int)SETTINGADDRESS.PF1Bit, (int)SETTINGADDRESS.PF1MASK, st_KeyFunctionPress[j].bytFunctionMapValue);
					break;
				}
			}

			// キー割り当て-FM2[20]*memory[20]:b7:0
			strTmp1 = keyfunctionCombo2.Text;
			i = keyfunctionCombo2.Items.Count;
			// The second key uses the same table and the same fallback-then-search steps, with its
			// own address, bit and mask.
			channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PF2Dit, (int)SETTINGADDRESS.PF2Bit, (int)SETTINGADDRESS.PF2MASK, st_KeyFunctionPress[0].bytFunctionMapValue);
			for(j=0; j<i; j++)
			{
				if( strTmp1.ToUpper() == st_KeyFunctionPress[j].strFunctionName.ToUpper() )
				{
					channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PF2Dit, (int)SETTINGADDRESS.PF2Bit, (int)SETTINGADDRESS.PF2MASK, st_KeyFunctionPress[j].bytFunctionMapValue);
					break;
				}
			}

			// キー割り当て-FM3[21]*memory[21]:b7:0
			strTmp1 = keyfunctionCombo3.Text;
			i = keyfunctionCombo3.Items.Count;
			// The third and fourth keys look up st_KeyFunctionPsAndHd instead, again writing entry
			// 0 first and replacing it on the first name match.
			channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PF3Dit, (int)SETTINGADDRESS.PF3Bit, (int)SETTINGADDRESS.PF3MASK, st_KeyFunctionPsAndHd[0].bytFunctionMapValue);
			for(j=0; j<i; j++)
			{
				if( strTmp1.ToUpper() == st_KeyFunctionPsAndHd[j].strFunctionName.ToUpper() )
				{
					channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PF3Dit, (int)SETTINGADDRESS.PF3Bit, (int)SETTINGADDRESS.PF3MASK, st_KeyFunctionPsAndHd[j].bytFunctionMapValue);
					break;
				}
			}

			// キー割り当て-FM4[22]*memory[22]:b7:0
			strTmp1 = keyfunctionCombo4.Text;
			i = keyfunctionCombo4.Items.Count;
			channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.FUNC1Dit, (int)SETTINGADDRESS.FUNC1Bit, (int)SETTINGADDRESS.FUNC1MASK, st_KeyFunctionPsAndHd[0].bytFunctionMapValue);
			for(j=0; j<i; j++)
			{
				if( strTmp1.ToUpper() == st_KeyFunctionPsAndHd[j].strFunctionName.ToUpper() )
				{
					channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.FUNC1Dit, (int)SETTINGADDRESS.FUNC1Bit, (int)SETTINGADDRESS.FUNC1MASK, st_KeyFunctionPsAndHd[j].bytFunctionMapValue);
					break;
				}
			}
			

			// "エマージェンシ"[タブ]
			// エマージェンシー方式[23][7:6]*memory[23]:b7:6
			strTmp1 = "";
			// EMERGENCYCOMBO1DEFAULTVALUE gives 0, "Приоритетный канал" 1 and "Выбрать канал" 2.
			// With no else branch, other text keeps the stored value.
			strTmp1 = emergencyCombo1.Text.ToUpper().Trim();
			if( strTmp1 == (EMERGENCYCOMBO1DEFAULTVALUE.ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGTXDit, (int)SETTINGADDRESS.EMGTXBit, (int)SETTINGADDRESS.EMGTXMASK, 0);
			}
			else if( strTmp1 == ("Приоритетный канал".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGTXDit, (int)SETTINGADDRESS.EMGTXBit, (int)SETTINGADDRESS.EMGTXMASK, 1);
			}
			else if( strTmp1 == ("Выбрать канал".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGTXDit, (int)SETTINGADDRESS.EMGTXBit, (int)SETTINGADDRESS.EMGTXMASK, 2);
			}
			
			// エマージェンシーCH[24]*memory[24]:b7:0
			strTmp1 = "";
			bRetData = 1;
			// The characters c, h, C, H, the Cyrillic К, А, Н and space are stripped from the end
			// of the text. Upper-casing happens first, so "12 CH" and "12 Кан" both give 12.
			char[] cTmp31 = {'c','h','C','H','К','А','Н',' '};
			strTmp1 = emergencyCombo2.Text;
			strTmp1 = strTmp1.ToUpper();
			strTmp1 = strTmp1.TrimEnd(cTmp31);
			strTmp1 = strTmp1.Trim();
			try
			{
				// Byte.Parse accepts 0 to 255. Text that is not a number, or is too large, throws;
				// the exception is caught and replaced by 1.
				bRetData = Byte.Parse(strTmp1);
			}
			catch(System.Exception)
			{
				bRetData = 1;
			}
			// The decrement turns the 1-based number shown into the stored 0-based value: "12 CH"
			// stores 11, and unparseable text, which falls back to 1, stores 0.
			bRetData --;
			channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGTXCHDit, (int)SETTINGADDRESS.EMGTXCHBit, (int)SETTINGADDRESS.EMGTXCHMASK, bRetData);
			
			// SQL優先[23][5]*memory[23]:b5
			if( emergencyCombo3.Text.ToUpper().Trim() == ("Вкл".ToUpper().Trim())  )
			{
				// Only "Вкл" and "Выкл" write this bit; other text leaves it unchanged.
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGTXSELDit, (int)SETTINGADDRESS.EMGTXSELBit, (int)SETTINGADDRESS.EMGTXSELMASK, 1);
			}
			else if( emergencyCombo3.Text.ToUpper().Trim() == ("Выкл".ToUpper().Trim())  )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGTXSELDit, (int)SETTINGADDRESS.EMGTXSELBit, (int)SETTINGADDRESS.EMGTXSELMASK, 0);
			}
			
			// アラート音メッセージ[621-628]
			strData = emergencyText1.Text;
			// The text is trimmed before it is encoded. Only the first 8 bytes of bRet are written,
			// to 621 through 628.
			strData = strData.Trim();
			// StrToCode fills bRet through the ref parameter. The loop then writes each byte
			// whole, at bit 0 with width 8, to consecutive addresses starting at EMGTXIDDit, so j
			// = 3 goes to EMGTXIDDit + 3.
			StrToCode(strData, ref bRet);
			for(j=0; j<8; j++)
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGTXIDDit + j, 0, 8, bRet[j]);
			}
			
			// エマージェンスィー[25][7:4]*memory[25]:b7:4
			strTmp1 = "";
			// Sixteen labels give codes 0 to 15 in 5-second steps from 5 to 80 seconds. Three of
			// the codes come from constants: EMERGENCYCOMBO5DEFAULTVALUE at 3, ARTSTXTIMEVALUE at
			// 4 and EMERGENCYCOMBO4DEFAULTVALUE at 7. So "45 сек" gives 8. Unmatched text leaves
			// the field unchanged.
			strTmp1 = emergencyCombo4.Text.ToUpper().Trim();
			if( strTmp1 == (" 5 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 0);
			}
			else if( strTmp1 == ("10 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 1);
			}
			else if( strTmp1 == ("15 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 2);
			}
			else if( strTmp1 == (EMERGENCYCOMBO5DEFAULTVALUE.ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 3);
			}
			else if( strTmp1 == (ARTSTXTIMEVALUE.ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 4);
			}
			else if( strTmp1 == ("30 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 5);
			}
			else if( strTmp1 == ("35 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 6);
			}
			else if( strTmp1 == (EMERGENCYCOMBO4DEFAULTVALUE.ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 7);
			}
			else if( strTmp1 == ("45 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 8);
			}
			else if( strTmp1 == ("50 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 9);
			}
			else if( strTmp1 == ("55 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 10);
			}
			else if( strTmp1 == ("60 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 11);
			}
			else if( strTmp1 == ("65 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 12);
			}
			else if( strTmp1 == ("70 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 13);
			}
			else if( strTmp1 == ("75 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 14);
			}
			else if( strTmp1 == ("80 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK, 15);
			}

			// 監視間隔[25][3:0]*memory[25]:b3:0
			strTmp1 = "";
			// This field uses the same labels, constants and codes as the one above, so the same
			// text stores the same code in both. Unmatched text leaves it unchanged.
			strTmp1 = emergencyCombo5.Text.ToUpper().Trim();
			if( strTmp1 == (" 5 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 0);
			}
			else if( strTmp1 == ("10 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 1);
			}
			else if( strTmp1 == ("15 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 2);
			}
			else if( strTmp1 == (EMERGENCYCOMBO5DEFAULTVALUE.ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 3);
			}
			else if( strTmp1 == (ARTSTXTIMEVALUE.ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 4);
			}
			else if( strTmp1 == ("30 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 5);
			}
			else if( strTmp1 == ("35 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 6);
			}
			else if( strTmp1 == (EMERGENCYCOMBO4DEFAULTVALUE.ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 7);
			}
			else if( strTmp1 == ("45 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 8);
			}
			else if( strTmp1 == ("50 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 9);
			}
			else if( strTmp1 == ("55 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 10);
			}
			else if( strTmp1 == ("60 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 11);
			}
			else if( strTmp1 == ("65 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 12);
			}
			else if( strTmp1 == ("70 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 13);
			}
			else if( strTmp1 == ("75 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 14);
			}
			else if( strTmp1 == ("80 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK, 15);
			}

			// アラート転送開始時間[23][2:3]*memory[23]:b2:3
			strTmp1 = emergencyCombo6.Text.ToUpper().Trim();
			// Four labels give codes 0 to 3, with EMERGENCYCOMBO6DEFAULTVALUE at 1. The field is
			// written in the EMGTXDit byte at the position and size given by EONBit and EONMASK.
			// Other text writes nothing.
			if( strTmp1 == (" 1 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGTXDit, (int)SETTINGADDRESS.EONBit, (int)SETTINGADDRESS.EONMASK, 0);
			}
			else if( strTmp1 == (EMERGENCYCOMBO6DEFAULTVALUE.ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGTXDit, (int)SETTINGADDRESS.EONBit, (int)SETTINGADDRESS.EONMASK, 1);
			}
			else if( strTmp1 == (" 3 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGTXDit, (int)SETTINGADDRESS.EONBit, (int)SETTINGADDRESS.EONMASK, 2);
			}
			else if( strTmp1 == (" 4 сек").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EMGTXDit, (int)SETTINGADDRESS.EONBit, (int)SETTINGADDRESS.EONMASK, 3);
			}

			// アラート送信間隔[26][3:0]*memory[26]:b3:0
			strTmp1 = emergencyCombo7.Text.ToUpper().Trim();
			// Twelve labels from 5 to 60 minutes in 5-minute steps give codes 0 to 11, with
			// EMERGENCYCOMBO7DEFAULTVALUE taking code 1. Codes 12 to 15 are never written, and
			// unmatched text leaves the field unchanged.
			if( strTmp1 == (" 5 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RTNDit, (int)SETTINGADDRESS.RTNBit, (int)SETTINGADDRESS.RTNMASK, 0);
			}
			else if( strTmp1 == (EMERGENCYCOMBO7DEFAULTVALUE.ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RTNDit, (int)SETTINGADDRESS.RTNBit, (int)SETTINGADDRESS.RTNMASK, 1);
			}
			else if( strTmp1 == ("15 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RTNDit, (int)SETTINGADDRESS.RTNBit, (int)SETTINGADDRESS.RTNMASK, 2);
			}
			else if( strTmp1 == ("20 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RTNDit, (int)SETTINGADDRESS.RTNBit, (int)SETTINGADDRESS.RTNMASK, 3);
			}
			else if( strTmp1 == ("25 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RTNDit, (int)SETTINGADDRESS.RTNBit, (int)SETTINGADDRESS.RTNMASK, 4);
			}
			else if( strTmp1 == ("30 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RTNDit, (int)SETTINGADDRESS.RTNBit, (int)SETTINGADDRESS.RTNMASK, 5);
			}
			else if( strTmp1 == ("35 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RTNDit, (int)SETTINGADDRESS.RTNBit, (int)SETTINGADDRESS.RTNMASK, 6);
			}
			else if( strTmp1 == ("40 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RTNDit, (int)SETTINGADDRESS.RTNBit, (int)SETTINGADDRESS.RTNMASK, 7);
			}
			else if( strTmp1 == ("45 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RTNDit, (int)SETTINGADDRESS.RTNBit, (int)SETTINGADDRESS.RTNMASK, 8);
			}
			else if( strTmp1 == ("50 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RTNDit, (int)SETTINGADDRESS.RTNBit, (int)SETTINGADDRESS.RTNMASK, 9);
			}
			else if( strTmp1 == ("55 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RTNDit, (int)SETTINGADDRESS.RTNBit, (int)SETTINGADDRESS.RTNMASK, 10);
			}
			else if( strTmp1 == ("60 мин").ToUpper().Trim() )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RTNDit, (int)SETTINGADDRESS.RTNBit, (int)SETTINGADDRESS.RTNMASK, 11);
			}


			// "インフォ"[タブ]
			// ID[memory768:769]
			strData = marketingText1.Text;
			// The ID text is read as two hex bytes, so "1A2B" stores 0x1A at 768 and 0x2B at 769.
			// Text shorter than 4 characters or not hex stops at the first bad pair (a good first
			// pair is still stored), and the box then shows the stored ID.
			try
			{
				strTmp1 = strData.Substring(0, 2);
				bRetData = (Byte)System.Convert.ToInt32(strTmp1, 16);
				channelSettingForm.m_ceRomDataObj.SetFlashData(768, 0, 8, bRetData);
				
				strTmp1 = strData.Substring(2, 2);
				bRetData = (Byte)System.Convert.ToInt32(strTmp1, 16);
				channelSettingForm.m_ceRomDataObj.SetFlashData(769, 0, 8, bRetData);
			}
			catch (System.SystemException)
			{
				// X2 formats each stored byte as two upper-case hex digits, so bytes 0x1A and 0x2B
				// show as "1A2B".
				marketingText1.Text = String.Format( "{0:X2}{1:X2}", channelSettingForm.m_ceRomDataObj.GetFlashData(768, 0, 8),
					channelSettingForm.m_ceRomDataObj.GetFlashData(769, 0, 8) );
			}

			// シリアル[memory770:773]
			strData = marketingText2.Text;
			// The first character becomes the high nibble. SerialNumSetData supplies the low
			// nibble from the second character, and the result is stored at 770. Text too short
			// or not hex stops at the first bad part, and the box shows the stored serial, like
			// the ID above.
			try
			{
				strTmp1 = strData.Substring(0, 1);
				bRetData = (Byte)System.Convert.ToInt32(strTmp1, 16);
				bRetData <<= 4;
				strTmp1 = strData.Substring(1, 1);
				r = SerialNumSetData(strTmp1);
				bRetData  = (Byte)(bRetData | r);
				channelSettingForm.m_ceRomDataObj.SetFlashData(770, 0, 8, bRetData);
				
				// The three remaining pairs are not stored in address order. Pair 0 (characters
				// 2-3) goes to 771, pair 1 (characters 4-5) to 773, and pair 2 (characters 6-7) to
				// 772. For "12345678", 770 gets 0x10 combined with r from "2", 771 gets 0x34, 773
				// gets 0x56 and 772 gets 0x78. Eight characters are needed; shorter text throws at
				// the missing pair.
				for(j=0; j<3; j++)
				{
					strTmp1 = strData.Substring(j*2+2, 2);
					bRetData = (Byte)System.Convert.ToInt32(strTmp1, 16);
					switch(j)
					{
					  case(0):
						channelSettingForm.m_ceRomDataObj.SetFlashData(770+(j+1), 0, 8, bRetData);
						break;
					  case(1):
						channelSettingForm.m_ceRomDataObj.SetFlashData(773, 0, 8, bRetData);
						break;
					  case(2):
						channelSettingForm.m_ceRomDataObj.SetFlashData(772, 0, 8, bRetData);
						break;
					}
				}
			}
			catch (System.SystemException)
			{
				// The fallback reads the four stored bytes 770 to 773 in address order into
				// bRet[0..3], including any bytes written before the failure. GetStrSerialNum then
				// turns them back into the text shown in the box.
				for(j=0; j<4; j++)
				{
					bRet[j] = channelSettingForm.m_ceRomDataObj.GetFlashData(770+j, 0, 8);
				}
				marketingText2.Text = GetStrSerialNum(bRet);
			}
			
			// MKT[memory5]-バージョン-D
			strTmp1 = marketingText3.Text;
			// Non-numeric text keeps the stored version, which the box shows again. The value is
			// truncated to its low byte, so 300 stores 44.
			try
			{
				i = int.Parse(marketingText3.Text);
			}
			catch(System.Exception)
			{
				i = channelSettingForm.m_ceRomDataObj.GetFlashData(5, 0, 8);
				marketingText3.Text = i.ToString();
			}
			// The Byte cast keeps only the low byte of the parsed number.
			bRetData = (Byte)i;
			channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.VERSIONDit, (int)SETTINGADDRESS.VERSIONBit, 8, bRetData);
			
			// "その他"[タブ]
			// 周波数差[30]
			dblData = StrTtoDoubleData(miscellaneousText1.Text);
			// The split value is handed to m_ceINIObj through SetIniDefSplit rather than written
			// through m_ceRomDataObj like the other fields.
			m_ceINIObj.SetIniDefSplit(dblData);

			// mainscan機能[8]*memory[8]:b1:0
			i = miscellaneousCombo1.SelectedIndex;
			// Index 1 stores 2 and index 2 stores 3, so code 1 is never written here. Index 0, no
			// selection (-1) or any higher index stores 0.
			switch(i) 
			{
			 case(0):
				bRetData = 0;
				break;
			 case(1):
				bRetData = 2;
				break;
			 case(2):
				bRetData = 3;
				break;
			 default:
				bRetData = 0;
				break;
			}
			channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.APODit, (int)SETTINGADDRESS.APOBit, (int)SETTINGADDRESS.APOMASK, bRetData);
			
			// SCAN機能[13]*memory[13]:b5
			if( miscellaneousCombo2.Text.ToUpper().Trim() == ("Вкл".ToUpper().Trim())  )
			{
				// From here on, the miscellaneous on/off combos write only for "Вкл" (1) or "Выкл"
				// (0). Other text leaves the bit as it was.
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RFDCDDit, (int)SETTINGADDRESS.RFDCDBit, (int)SETTINGADDRESS.RFDCDMASK, 1);
			}
			else if( miscellaneousCombo2.Text.ToUpper().Trim() == ("Выкл".ToUpper().Trim())  )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.RFDCDDit, (int)SETTINGADDRESS.RFDCDBit, (int)SETTINGADDRESS.RFDCDMASK, 0);
			}

			// チーム送出[18][6:5]*memory[18]:b6:5
			strTmp1 = "";
			// "Выкл", "Без тона", "120 град" and "180 град" give codes 0 to 3. Unmatched text
			// writes nothing.
			strTmp1 = miscellaneousCombo3.Text.ToUpper().Trim();
			if( strTmp1 == ("Выкл".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.P16Dit, (int)SETTINGADDRESS.P16Bit, (int)SETTINGADDRESS.P16MASK, 0);
			}
			else if( strTmp1 == ("Без тона".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.P16Dit, (int)SETTINGADDRESS.P16Bit, (int)SETTINGADDRESS.P16MASK, 1);
			}
			else if( strTmp1 == ("120 град".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.P16Dit, (int)SETTINGADDRESS.P16Bit, (int)SETTINGADDRESS.P16MASK, 2);
			}
			else if( strTmp1 == ("180 град".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.P16Dit, (int)SETTINGADDRESS.P16Bit, (int)SETTINGADDRESS.P16MASK, 3);
			}

			// DCH[11][6]*memory[11]:b6
			if( miscellaneousCombo4.Text.ToUpper().Trim() == ("Вкл".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SPEEDDit, (int)SETTINGADDRESS.SPEEDBit, (int)SETTINGADDRESS.SPEEDMASK, 1);
			}
			else if( miscellaneousCombo4.Text.ToUpper().Trim() == ("Выкл".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SPEEDDit, (int)SETTINGADDRESS.SPEEDBit, (int)SETTINGADDRESS.SPEEDMASK, 0);
			}
			
			// DTMF復音優先送出[13][2]*memory[13]:b2
			if( miscellaneousCombo6.Text.ToUpper().Trim() == ("Вкл".ToUpper().Trim())  )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.HALTDit, (int)SETTINGADDRESS.HALTBit, (int)SETTINGADDRESS.HALTMASK, 1);
			}
			else if( miscellaneousCombo6.Text.ToUpper().Trim() == ("Выкл".ToUpper().Trim())  )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.HALTDit, (int)SETTINGADDRESS.HALTBit, (int)SETTINGADDRESS.HALTMASK, 0);
			}
			
			// マイクゲイン[11][4]*memory[11]:b4
			if( miscellaneousCombo8.Text.ToUpper().Trim() == (MISCELLANEOUSCOMBO8DEFAULTVALUE.ToUpper().Trim()) )
			{
				// MISCELLANEOUSCOMBO8DEFAULTVALUE clears the bit and "Внешний микр" sets it. Other
				// text leaves the bit unchanged.
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SETModeDit, (int)SETTINGADDRESS.SETModeBit, (int)SETTINGADDRESS.SETModeMASK, 0);
			}
			else if( miscellaneousCombo8.Text.ToUpper().Trim() == ("Внешний микр".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.SETModeDit, (int)SETTINGADDRESS.SETModeBit, (int)SETTINGADDRESS.SETModeMASK, 1);
			}
			
			// mic:EX[11][7]*memory[11]:b7
			if( miscellaneousCombo10.Text.ToUpper().Trim() == ("Вкл".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EPOWINHDit, (int)SETTINGADDRESS.EPOWINHBit, (int)SETTINGADDRESS.EPOWINHMASK, 1);
			}
			else if( miscellaneousCombo10.Text.ToUpper().Trim() == ("Выкл".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.EPOWINHDit, (int)SETTINGADDRESS.EPOWINHBit, (int)SETTINGADDRESS.EPOWINHMASK, 0);
			}
			

			// COMP[13][3]*memory[13]:b3
			if( miscellaneousCombo11.Text.ToUpper().Trim() == ("Вкл".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PF1PTTDit, (int)SETTINGADDRESS.PF1PTTBit, (int)SETTINGADDRESS.PF1PTTMASK, 1);
			}
			else if( miscellaneousCombo11.Text.ToUpper().Trim() == ("Выкл".ToUpper().Trim()) )
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PF1PTTDit, (int)SETTINGADDRESS.PF1PTTBit, (int)SETTINGADDRESS.PF1PTTMASK, 0);
			}
			

			// "パスコード"[タブ]
			// 起動昨日[764]
			if( passwordCombo1.SelectedIndex == 0 )
			{
				// Only the first item clears the flag. Any other index, including -1 for no
				// selection, sets it.
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PWFAGDit, (int)SETTINGADDRESS.PWFAGBit, (int)SETTINGADDRESS.PWFAGMASK, 0);
			}
			else
			{
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PWFAGDit, (int)SETTINGADDRESS.PWFAGBit, (int)SETTINGADDRESS.PWFAGMASK, 1);
			}
			
			// パスワード[765-767]
			if( passwordText1.Text == "" )
			{
				// An empty box is replaced by "000000", so the write loop below has six hex
				// characters to read and stores three zero bytes.
				passwordText1.Text = "000000";
			}
			else
			{
				try 
				{
					// This loop only checks the text: it parses all three pairs and stores
					// nothing. Fewer than six characters make Substring throw
					// ArgumentOutOfRangeException, and a non-hex pair makes Convert throw
					// FormatException. Both are SystemException, so either replaces the whole text
					// with "000000". Characters after the sixth are ignored.
					for(i=0; i<3; i++)
					{
						strData = passwordText1.Text.Substring(i*2, 2);
						bRetData = (Byte)System.Convert.ToInt32(strData, 16);
					}
				}
				catch (System.SystemException) 
				{
					passwordText1.Text = "000000";
				}
			}
			// By this point the box holds at least six valid hex characters, so these parses
			// succeed. For example, "A1B2C3" stores 0xA1 at PASSWORDDt, 0xB2 at PASSWORDDt + 1 and
			// 0xC3 at PASSWORDDt + 2.
			for(i=0; i<3; i++)
			{
				strData = passwordText1.Text.Substring(i*2, 2);
				bRetData = (Byte)System.Convert.ToInt32(strData, 16);
				channelSettingForm.m_ceRomDataObj.SetFlashData((int)SETTINGADDRESS.PASSWORDDt + i, 0, 8, bRetData);
			}

			//通信側
			UpdataViewStatus();
		}
	} // end of class mainScreen
} // end of namespace CE99
