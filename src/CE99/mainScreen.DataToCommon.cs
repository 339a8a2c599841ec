/*
 * Loads the common, scanning, power-save, key, emergency and miscellaneous settings tabs of the
 * main form from the flash image held by channelSettingForm.m_ceRomDataObj, plus one split value
 * from m_ceINIObj. datatoCommon reads each field with GetFlashData or Get2byteFlashData and turns
 * the raw value into a combo index, a fixed display text or a formatted number. It also stores the
 * receive band limits in m_dbMinFreq and m_dbMaxFreq and calls TabDefault at the end, and it uses
 * GetStrSerialNum to build the serial text. The other handlers manage the DTMF and DTMF ANI
 * panels: the TextChanged handlers mark a panel as edited only while m_DTMFCreatFlg is set. The OK
 * and Apply handlers write edits back through DTMFANItoData or DTMFtoData, Cancel reloads the data
 * instead, and OK and Cancel clear the edited state and close the panel.
 */
using System;
using System.Windows.Forms;

namespace CE99
{
	public partial class mainScreen : System.Windows.Forms.Form
	{

		/// <summary>
		/// Загрузка данных в комбоБоксы
		/// </summary>
		public void datatoCommon()
		{
			// dataLine receives each raw field in turn. anisisArray is one scratch buffer shared
			// by the emblem, identifier, serial and password reads, which overwrite only the
			// elements they need. counter serves both as a computed combo index and as a loop
			// counter.
			byte dataLine = 0;
			byte[] anisisArray = new byte[8];
			string aniString = " ";
			int counter = 0;
			int counter0 = 0;
			ushort freqData=0;
			double freq=0;


			// Range Band
			hardwareCombo1.SelectedIndex = m_iBandNum;

			// Transmission Channel spacing
			freqData = channelSettingForm.m_ceRomDataObj.Get2byteFlashData((int)SETTINGADDRESS.STEPDit, 0, 16) ;

			// The stored spacing is in hundredths of a megahertz, so a raw 1250 becomes 12.50 and
			// is shown as "12.50 МГц". The format always gives two decimals and at least one
			// integer digit.
			freq = freqData;
			freq = freq / 100;
			hardwareText2.Text = String.Format( "{0:#0.00} МГц",freq );

			//Транзисторная выходная мощность
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.TXHIGHDit, 0, 1);
			// A single-bit field: only the TXHIGH value gives the default (high) text, and every
			// other value falls to the low text.
			if (dataLine == (int)Constant.TXHIGH)
			{
				hardwareCombo2.Text = HARDWARECOMBO2DEFAULTVALUE ;
			}
			else
			{
				hardwareCombo2.Text = "Нижн";
			}

			// Усилит.мощн.
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.AMPDit,
																	(int)SETTINGADDRESS.AMPBit,
																		2);
			// Here and in the other try blocks, the raw value is used directly as the combo index.
			// A value at or past the number of items makes SelectedIndex throw, and the catch then
			// falls back to the first item instead of aborting the rest of the load.
			try
			{
				hardwareCombo3.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
				hardwareCombo3.SelectedIndex = 0;
			}

			// Входной уровень микрофона
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.MICLIVEDit,
																	(int)SETTINGADDRESS.MICLIVEBit,
																	   3);
			try
			{
				hardwareCombo4.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
				hardwareCombo4.SelectedIndex = 0;
			}

			// Сигнал на УЗЧ (не в ФРЧ)
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.LMAXDit,
																	(int)SETTINGADDRESS.LMAXBit,
																		4);
			try
			{
				hardwareCombo5.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
				hardwareCombo5.SelectedIndex = 0;
			}

			// Сигнал UHF DTMF 
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.DTMFLIVDit,
																	(int)SETTINGADDRESS.DTMFLIVBit,
																		4);
			try
			{
				hardwareCombo6.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
				hardwareCombo6.SelectedIndex = 0;
			}
			// Полоса АЧХ (FM)
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.FILTERDit, 
																	(int)SETTINGADDRESS.FILTERBit, 
																		1);
			// The FM and AM bandwidth fields share the same two display constants. Only the value
			// that matches the named constant selects the first text, and any other value selects
			// the second.
			if (dataLine == (int)Constant.FILTER25K )
			{
				hardwareCombo7.Text = HARDWARECOMBO7DEFAULTVALUE ;
			}
			else
			{
				hardwareCombo7.Text = HARDWARECOMBO8DEFAULTVALUE ;
			}

			// Полоса АЧХ (AM)
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.FILTER_AMDit, 
																	(int)SETTINGADDRESS.FILTER_AMBit, 
																		1);
			if (dataLine == (int)Constant.FILTER_AM9K )
			{
				hardwareCombo8.Text = HARDWARECOMBO7DEFAULTVALUE ;
			}
			else
			{
				hardwareCombo8.Text = HARDWARECOMBO8DEFAULTVALUE ;
			}

			// Задержка запуска
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.WTDit,
																		(int)SETTINGADDRESS.WTDBit, 
																		1);

			// Start delay has only two display choices. Any value other than WT500 is shown as 200
			// ms.
			if (dataLine == (int)Constant.WT500)
			{
				hardwareCombo9.Text = "500 мсек";
			}
			else
			{
				hardwareCombo9.Text = "200 мсек";
			}


			//Диапазон частот MIN
			freqData = channelSettingForm.m_ceRomDataObj.Get2byteFlashData((int)SETTINGADDRESS.RXF1Dit,0,16)  ;
			// The band limits are stored in tenths of a megahertz, so a raw 4000 becomes 400.0.
			// The value is also kept in m_dbMinFreq for use outside this method.
			freq = freqData;
			freq = freq / 10 ;
			m_dbMinFreq=freq;
			// The custom format forces five decimals, so 400.0 is shown as "400.00000 МГц".
			hardwareText4.Text = String.Format( "{0:###.#0000} МГц",freq );

			//Диапазон частот MAX
			freqData = channelSettingForm.m_ceRomDataObj.Get2byteFlashData((int)SETTINGADDRESS.RXF2Dit,0,16) ;
			// The upper band limit uses the same tenths scaling as the lower one, and the result
			// is kept in m_dbMaxFreq.
			freq = freqData;
			freq = freq / 10;
			m_dbMaxFreq=freq;
			hardwareText5.Text = String.Format( "{0:###.#0000} МГц",freq );

			//Таймер сканирования
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.SCANWTDit,
																	(int)SETTINGADDRESS.SCANWTBit, 
																		4);
			// There is no final else in this chain. A value that matches none of the SCANSTIME
			// constants leaves scanningCombo1 with whatever text it already had, and the same
			// holds for the other if/else-if chains below that lack a final else.
			if(dataLine == (int)Constant.SCANSTIME025)
			{
				scanningCombo1.Text = "0.25 сек";
			}
			else if(dataLine == (int)Constant.SCANSTIME050)
			{
				// The leading spaces are part of each assigned text, and they are kept exactly as
				// written.
				scanningCombo1.Text =  " 0.5 сек";
			}
			else if(dataLine == (int)Constant.SCANSTIME001)
			{
				scanningCombo1.Text = "   1 сек";
			}
			else if(dataLine == (int)Constant.SCANSTIME002)
			{
				scanningCombo1.Text = "   2 сек";
			}
			else if(dataLine == (int)Constant.SCANSTIME003)
			{
				scanningCombo1.Text = "   3 сек";
			}
			else if(dataLine == (int)Constant.SCANSTIME004)
			{
				scanningCombo1.Text = "   4 сек";
			}
			else if(dataLine == (int)Constant.SCANSTIME005)
			{
				scanningCombo1.Text = "   5 сек";
			}
			else if(dataLine == (int)Constant.SCANSTIME006)
			{
				scanningCombo1.Text = "   6 сек";
			}
			else if(dataLine == (int)Constant.SCANSTIME007)
			{
				scanningCombo1.Text = "   7 сек";
			}
			else if(dataLine == (int)Constant.SCANSTIME008)
			{
				scanningCombo1.Text = "   8 сек";
			}
			else if(dataLine == (int)Constant.SCANSTIME009)
			{
				scanningCombo1.Text = "   9 сек";
			}
			else if(dataLine == (int)Constant.SCANSTIME010)
			{
				scanningCombo1.Text = "  10 сек";
			}
			else if(dataLine == (int)Constant.SCANSTIME011)
			{
				scanningCombo1.Text = "  11 сек";
			}
			else if(dataLine == (int)Constant.SCANSTIME012)
			{
				scanningCombo1.Text = "  12 сек";
			}
			else if(dataLine == (int)Constant.SCANSTIME013)
			{
				scanningCombo1.Text = "  13 сек";
			}
			else if(dataLine == (int)Constant.SCANSTIME014)
			{
				scanningCombo1.Text = "  14 сек";
			}

			// Scan Hold Time
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.SCANTIMEDit,
																	(int)SETTINGADDRESS.SCANTIMEBit, 
																		4);

			try
			{
				scanningCombo2.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
				scanningCombo2.SelectedIndex = 0;
			}

			//Начать сканирование с каналами VFO.
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.SCANVFODit, 
																	(int)SETTINGADDRESS.SCANVFOBit, 
																	   2);
			// The three named scan modes map to combo indexes 0 to 2. Any other raw value maps to
			// index 0, the same as SCANSTART.
			switch (dataLine)
			{
				case (int)Constant.SCANSTART:
					counter = 0;
					break;
				case (int)Constant.SCANREJUME:
					counter = 1;
					break;
				case (int)Constant.SCANSTOP:
					counter = 2;
					break;

				default:
					counter = 0;
					break;
			}
			scanningCombo3.SelectedIndex = counter;

			// сканирование в работе. (интервал)
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.SCANSB2Dit, 
																	(int)SETTINGADDRESS.SCANSB2Bit, 
																	   1);

			if (dataLine == (int)Constant.SCANSB2ON)
			{
				scanningCombo4.Text = "Вкл";
			}
			else
			{
				scanningCombo4.Text = "Выкл";
			}
			
			//Приоритет.режим.
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.PRIORITYDit, 
																	(int)SETTINGADDRESS.PRIORITYBit, 
																	   2);

			// Priority mode has three possible texts. The NONE value is displayed as "Приор", and
			// an unmatched value leaves the previous text in place.
			if (dataLine == (int)Constant.NONE)
			{
				scanningCombo5.Text = "Приор";
			}
			else if (dataLine == (int)Constant.CHPRIORITY)
			{
				scanningCombo5.Text = "Кан позиц";
			}
			else if (dataLine == (int)Constant.LOSTCHPRIORITY)
			{
				scanningCombo5.Text = "Посл занят";
			}

			//Power电源 限制操作检验
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.POWERDit, 
																	(int)SETTINGADDRESS.POWERBit, 
																	   1);

			if (dataLine == (int)Constant.POWERON)
			{
				scanningCombo6.Text = "Вкл";
			}
			else 
			{
				scanningCombo6.Text = "Выкл";
			}

			//Возобнов перед возобновлением.
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.RESUMEDit, 
																	(int)SETTINGADDRESS.RESUMEBit, 
																	   1);

			if (dataLine == (int)Constant.RESUMEON)
			{
				scanningCombo7.Text = "Вкл";
			}
			else
			{
				scanningCombo7.Text = "Выкл";
			}

			// ручное расключение оператора
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.MANUALTXDit, 
																		(int)SETTINGADDRESS.MANUALTXBit, 
																	   3);

			// The manual TX field has eight named values, and MANUALTXON shows the combo's default
			// text. An unmatched value keeps the old text.
			if (dataLine == (int)Constant.MANUALTXOFF)
			{
				powerSaveCombo1.Text = "0.5 мин";
			}
			else if (dataLine == (int)Constant.MANUALTXON)
			{
				powerSaveCombo1.Text = POWERSAVINGCOMBO1DEFAULTVALUE;
			}
			else if (dataLine == (int)Constant.MANUALTX2)
			{
				powerSaveCombo1.Text = "  2 мин";
			}
			else if (dataLine == (int)Constant.MANUALTX3)
			{
				powerSaveCombo1.Text = "  3 мин";
			}
			else if (dataLine == (int)Constant.MANUALTX4)
			{
				powerSaveCombo1.Text = "  4 мин";
			}
			else if (dataLine == (int)Constant.MANUALTX5)
			{
				powerSaveCombo1.Text = "  5 мин";
			}
			else if (dataLine == (int)Constant.MANUALTX6)
			{
				powerSaveCombo1.Text = "  6 мин";
			}
			else if (dataLine == (int)Constant.MANUALTX7)
			{
				powerSaveCombo1.Text = "  7 мин";
			}


			//Таймер на максимальное время
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.MAXTIMERDit, 
																	(int)SETTINGADDRESS.MAXTIMERBit, 
																	   2);

			// Raw 0 and 1 are matched through the TIMER constants, while raw 2 and 3 are compared
			// as plain numbers. Together they give four display choices.
			if(dataLine == (int)Constant.TIMEROFF)
			{
				powerSaveCombo2.Text = POWERSAVINGCOMBO2DEFAULTVALUE;
			}
			else if(dataLine == (int)Constant.TIMERX1)
			{
				powerSaveCombo2.Text = "  6 сек";
			}
			else if(dataLine == 2)
			{
				powerSaveCombo2.Text = " 20 сек";
			}
			else if(dataLine == 3)
			{
				powerSaveCombo2.Text = " 60 сек";
			}

			// таймер ответного сигнала
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.BEEPTIMERDit, 
																	(int)SETTINGADDRESS.BEEPTIMERBit, 
																	   2);

			// The off state of the beep timer reuses the max-timer default text. The next three
			// states show 2, 3 and 5 seconds.
			if(dataLine == (int)Constant.TIMEROFF)
			{
				powerSaveCombo3.Text = POWERSAVINGCOMBO2DEFAULTVALUE;
			}
			else if(dataLine == (int)Constant.TIMERX1)
			{
				powerSaveCombo3.Text = "  2 сек";
			}
			else if(dataLine == (int)Constant.TIMERX2)
			{
				powerSaveCombo3.Text = "  3 сек";
			}
			else if(dataLine == (int)Constant.TIMERX3)
			{
				powerSaveCombo3.Text = "  5 сек";
			}

			//Время задержки запуска
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.PTTDit, 
																	(int)SETTINGADDRESS.PTTBit, 
																	   3);

			// The eight PTT constants each map to one ratio text, with PTT000 shown as "ABS".
			if (dataLine == (int)Constant.PTT000)
			{
				powerSaveCombo4.Text = "ABS";
			}
			else if(dataLine == (int)Constant.PTT050)
			{
				powerSaveCombo4.Text = "1 : 1";
			}
			else if(dataLine == (int)Constant.PTT075)
			{
				powerSaveCombo4.Text = "1 : 1.5";
			}
			else if(dataLine == (int)Constant.PTT100)
			{
				powerSaveCombo4.Text = "1 : 2";
			}
			else if(dataLine == (int)Constant.PTT125)
			{
				powerSaveCombo4.Text = "1 : 2.5";
			}
			else if(dataLine == (int)Constant.PTT150)
			{
				powerSaveCombo4.Text = "1 : 3";
			}
			else if(dataLine == (int)Constant.PTT175)
			{
				powerSaveCombo4.Text = "1 : 3.5";
			}
			else if(dataLine == (int)Constant.PTT200)
			{
				powerSaveCombo4.Text = "1 : 4";
			}

			//Подтвержд тональный сигнал?
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.ACKDit, (int)SETTINGADDRESS.ACKBit, 1);

			if(dataLine == (int)Constant.ACKON)
			{
				powerSaveCombo5.Text = "Вкл";
			}
			else 
			{
				powerSaveCombo5.Text = "Выкл";
			}

			//Тональный сигнал при передаче
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.DTMFDit, (int)SETTINGADDRESS.DTMFBit, 1);

			// The DTMF tone field is tested against the same ACKON constant as the acknowledge
			// field above, so both use one on value.
			if(dataLine == (int)Constant.ACKON)
			{
				powerSaveCombo6.Text = "Вкл";
			}
			else 
			{
				powerSaveCombo6.Text = "Выкл";
			}

			//Тон. реле задержки
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.FTONEDit, (int)SETTINGADDRESS.FTONEBit, 2);

			if (dataLine == (int)Constant.FONE055)
			{
				powerSaveCombo7.Text = "0.5 сек";
			}
			else if (dataLine == (int)Constant.FONE200)
			{
				powerSaveCombo7.Text = "  2 сек";
			}
			else if (dataLine == (int)Constant.FONE500)
			{
				powerSaveCombo7.Text = "  5 сек";
			}
			else if (dataLine == (int)Constant.FONE1000)
			{
				powerSaveCombo7.Text = " 10 сек";
			}

			//Выход полуавтоматического декодирования DTMF
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.SEMIDit, (int)SETTINGADDRESS.SEMIBit, 2);

			if (dataLine == (int)Constant.SEMINONE)
			{
				powerSaveCombo8.Text = POWERSAVINGCOMBO8DEFAULTVALUE;
			}
			else if (dataLine == (int)Constant.SEMIPOSITIVE)
			{
				powerSaveCombo8.Text = "+6 dB";
			}
			else if (dataLine == (int)Constant.SEMINEGATIVE)
			{
				powerSaveCombo8.Text = "-6 dB";
			}


			//Всегда сканировать;
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.SCANALWAYSDit, (int)SETTINGADDRESS.SCANALWAYSBit, 1);

			if (dataLine == (int)Constant.SCANALWAYSON)
			{
				frontPanelCombo1.Text = "Вкл";
			}
			else
			{
					frontPanelCombo1.Text = "Выкл";
			}

			// Заблокировать клавиш 
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.LOCKDit, (int)SETTINGADDRESS.LOCKBit, 1);

			if (dataLine == (int)Constant.LOCKON)
			{
					frontPanelCombo2.Text = "Вкл";
			}
			else
			{
					frontPanelCombo2.Text = "Выкл";
			}

			// видимый индикатор сканирования
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.INDICATORDit, (int)SETTINGADDRESS.INDICATORBit, 1);

			if (dataLine == (int)Constant.INDICATORON)
			{
					frontPanelCombo3.Text = "Вкл";
			}
			else
			{
					frontPanelCombo3.Text = "Выкл";
			}


			// delabo program -длинное нажатие
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.PF1Dit, (int)SETTINGADDRESS.PF1Bit, (int)SETTINGADDRESS.PF1MASK);

			// The PF code is translated through a 19-entry table, and the same table is repeated
			// for the short-press, PF3 and FUNC1 fields below. Any change to the list must be
			// copied to all four blocks, or the combos will show different texts for the same
			// code.
			if (dataLine == (int)Constant.PF_NON)
			{
				keyfunctionCombo1.Text = "Нет"; 
			}
			else if (dataLine == (int)Constant.PF_LOW )
			{
				keyfunctionCombo1.Text = KEYFUNCTIONCOMBO1DEFAULTVALUE ; 
			}
			else if (dataLine == (int)Constant.PF_MONITOR)
			{
				keyfunctionCombo1.Text = KEYFUNCTIONCOMBO3DEFAULTVALUE; 
			}
			else if (dataLine == (int)Constant.PF_SQLOFF)
			{
				keyfunctionCombo1.Text = "Уст ШП"; 
			}
			else if (dataLine == (int)Constant.PF_TXPMIN)
			{
				keyfunctionCombo1.Text = "Низк мощн"; 
			}
			else if (dataLine == (int)Constant.PF_SCANS)
			{
				keyfunctionCombo1.Text = "Скан"; 
			}
			else if (dataLine == (int)Constant.PF_SCANR)
			{
				keyfunctionCombo1.Text = "Сопр скан"; 
			}
			else if (dataLine == (int)Constant.PF_SCANU)
			{
				keyfunctionCombo1.Text = "Уст скан"; 
			}
			else if (dataLine == (int)Constant.PF_TWINMONI)
			{
				keyfunctionCombo1.Text = "Двойное прослушивание"; 
			}
			else if (dataLine == (int)Constant.PF_VFOSCAN)
			{
				keyfunctionCombo1.Text = "Внутркан скан"; 
			}
			else if (dataLine == (int)Constant.PF_DCHSET)
			{
				keyfunctionCombo1.Text = "Прямой канал"; 
			}
			else if (dataLine == (int)Constant.PF_ECOONOFF)
			{
				keyfunctionCombo1.Text = "Экон пер выкл"; 
			}
			else if (dataLine == (int)Constant.PF_RESETPOWERONOFF)
			{
				keyfunctionCombo1.Text = "Сброс"; 
			}
			else if (dataLine == (int)Constant.PF_1750)
			{
				keyfunctionCombo1.Text = "Вызов"; 
			}
			else if (dataLine == (int)Constant.PF_2100)
			{
				keyfunctionCombo1.Text = "Быстрый набор"; 
			}
			else if (dataLine == (int)Constant.PF_2135)
			{
				keyfunctionCombo1.Text = "Блок"; 
			}
			else if (dataLine == (int)Constant.PF_2175)
			{
				keyfunctionCombo1.Text = "Авария"; 
			}
			else if (dataLine == (int)Constant.PF_2225)
			{
				keyfunctionCombo1.Text = "Одиночн оператор"; 
			}
			else if (dataLine == (int)Constant.PF_1600)
			{
				keyfunctionCombo1.Text = "Вызов 2"; 
			}
			else if (dataLine == (int)Constant.PF_1450)
			{
				keyfunctionCombo1.Text = "Вызов 3"; 
			}

			// delabo program -короткое нажатие
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.PF2Dit, (int)SETTINGADDRESS.PF2Bit, (int)SETTINGADDRESS.PF2MASK);

			// The short-press key uses the same PF table, with its own address, bit and mask.
			if (dataLine == (int)Constant.PF_NON)
			{
				keyfunctionCombo2.Text = "Нет"; 
			}
			else if (dataLine == (int)Constant.PF_LOW )
			{
				keyfunctionCombo2.Text = KEYFUNCTIONCOMBO1DEFAULTVALUE ;
			}
			else if (dataLine == (int)Constant.PF_MONITOR)
			{
				keyfunctionCombo2.Text = KEYFUNCTIONCOMBO3DEFAULTVALUE;
			}
			else if (dataLine == (int)Constant.PF_SQLOFF)
			{
				keyfunctionCombo2.Text = "Уст ШП"; 
			}
			else if (dataLine == (int)Constant.PF_TXPMIN)
			{
				keyfunctionCombo2.Text = "Низк мощн"; 
			}
			else if (dataLine == (int)Constant.PF_SCANS)
			{
				keyfunctionCombo2.Text = "Скан"; 
			}
			else if (dataLine == (int)Constant.PF_SCANR)
			{
				keyfunctionCombo2.Text = "Сопр скан"; 
			}
			else if (dataLine == (int)Constant.PF_SCANU)
			{
				keyfunctionCombo2.Text = "Уст скан"; 
			}
			else if (dataLine == (int)Constant.PF_TWINMONI)
			{
				keyfunctionCombo2.Text = "Двойное прослушивание"; 
			}
			else if (dataLine == (int)Constant.PF_VFOSCAN)
			{
				keyfunctionCombo2.Text = "Внутркан скан"; 
			}
			else if (dataLine == (int)Constant.PF_DCHSET)
			{
				keyfunctionCombo2.Text = "Прямой канал"; 
			}
			else if (dataLine == (int)Constant.PF_ECOONOFF)
			{
				keyfunctionCombo2.Text = "Экон пер выкл"; 
			}
			else if (dataLine == (int)Constant.PF_RESETPOWERONOFF)
			{
				keyfunctionCombo2.Text = "Сброс"; 
			}
			else if (dataLine == (int)Constant.PF_1750)
			{
				keyfunctionCombo2.Text = "Вызов"; 
			}
			else if (dataLine == (int)Constant.PF_2100)
			{
				keyfunctionCombo2.Text = "Быстрый набор"; 
			}
			else if (dataLine == (int)Constant.PF_2135)
			{
				keyfunctionCombo2.Text = "Блок"; 
			}
			else if (dataLine == (int)Constant.PF_2175)
			{
				keyfunctionCombo2.Text = "Авария"; 
			}
			else if (dataLine == (int)Constant.PF_2225)
			{
				keyfunctionCombo2.Text = "Одиночн оператор"; 
			}
			else if (dataLine == (int)Constant.PF_1600)
			{
				keyfunctionCombo2.Text = "Вызов 2"; 
			}
			else if (dataLine == (int)Constant.PF_1450)
			{
				keyfunctionCombo2.Text = "Вызов 3"; 
			}

			// Пользоват кл 1 (PF3,доп.аксес)
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.PF3Dit, (int)SETTINGADDRESS.PF3Bit, (int)SETTINGADDRESS.PF3MASK);
	
			// The PF3 key uses the same PF table once more.
			if (dataLine == (int)Constant.PF_NON)
			{
				keyfunctionCombo3.Text = "Нет"; 
			}
			else if (dataLine == (int)Constant.PF_LOW )
			{
				keyfunctionCombo3.Text = KEYFUNCTIONCOMBO1DEFAULTVALUE ;
			}
			else if (dataLine == (int)Constant.PF_MONITOR)
			{
				keyfunctionCombo3.Text = KEYFUNCTIONCOMBO3DEFAULTVALUE;
			}
			else if (dataLine == (int)Constant.PF_SQLOFF)
			{
				keyfunctionCombo3.Text = "Уст ШП"; 
			}
			else if (dataLine == (int)Constant.PF_TXPMIN)
			{
				keyfunctionCombo3.Text = "Низк мощн"; 
			}
			else if (dataLine == (int)Constant.PF_SCANS)
			{
				keyfunctionCombo3.Text = "Скан"; 
			}
			else if (dataLine == (int)Constant.PF_SCANR)
			{
				keyfunctionCombo3.Text = "Сопр скан"; 
			}
			else if (dataLine == (int)Constant.PF_SCANU)
			{
				keyfunctionCombo3.Text = "Уст скан"; 
			}
			else if (dataLine == (int)Constant.PF_TWINMONI)
			{
				keyfunctionCombo3.Text = "Двойное прослушивание"; 
			}
			else if (dataLine == (int)Constant.PF_VFOSCAN)
			{
				keyfunctionCombo3.Text = "Внутркан скан"; 
			}
			else if (dataLine == (int)Constant.PF_DCHSET)
			{
				keyfunctionCombo3.Text = "Прямой канал"; 
			}
			else if (dataLine == (int)Constant.PF_ECOONOFF)
			{
				keyfunctionCombo3.Text = "Экон пер выкл"; 
			}
			else if (dataLine == (int)Constant.PF_RESETPOWERONOFF)
			{
				keyfunctionCombo3.Text = "Сброс"; 
			}
			else if (dataLine == (int)Constant.PF_1750)
			{
				keyfunctionCombo3.Text = "Вызов"; 
			}
			else if (dataLine == (int)Constant.PF_2100)
			{
				keyfunctionCombo3.Text = "Быстрый набор"; 
			}
			else if (dataLine == (int)Constant.PF_2135)
			{
				keyfunctionCombo3.Text = "Блок"; 
			}
			else if (dataLine == (int)Constant.PF_2175)
			{
				keyfunctionCombo3.Text = "Авария"; 
			}
			else if (dataLine == (int)Constant.PF_2225)
			{
				keyfunctionCombo3.Text = "Одиночн оператор"; 
			}
			else if (dataLine == (int)Constant.PF_1600)
			{
				keyfunctionCombo3.Text = "Вызов 2"; 
			}
			else if (dataLine == (int)Constant.PF_1450)
			{
				keyfunctionCombo3.Text = "Вызов 3"; 
			}
			


			// FUNC1
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.FUNC1Dit, (int)SETTINGADDRESS.FUNC1Bit, (int)SETTINGADDRESS.FUNC1MASK);
	
			// The FUNC1 field is decoded through the same PF table as the three keys above.
			if (dataLine == (int)Constant.PF_NON)
			{
				keyfunctionCombo4.Text = "Нет"; 
			}
			else if (dataLine == (int)Constant.PF_LOW )
			{
				keyfunctionCombo4.Text = KEYFUNCTIONCOMBO1DEFAULTVALUE ;
			}
			else if (dataLine == (int)Constant.PF_MONITOR)
			{
				keyfunctionCombo4.Text = KEYFUNCTIONCOMBO3DEFAULTVALUE;
			}
			else if (dataLine == (int)Constant.PF_SQLOFF)
			{
				keyfunctionCombo4.Text = "Уст ШП"; 
			}
			else if (dataLine == (int)Constant.PF_TXPMIN)
			{
				keyfunctionCombo4.Text = "Низк мощн"; 
			}
			else if (dataLine == (int)Constant.PF_SCANS)
			{
				keyfunctionCombo4.Text = "Скан"; 
			}
			else if (dataLine == (int)Constant.PF_SCANR)
			{
				keyfunctionCombo4.Text = "Сопр скан"; 
			}
			else if (dataLine == (int)Constant.PF_SCANU)
			{
				keyfunctionCombo4.Text = "Уст скан"; 
			}
			else if (dataLine == (int)Constant.PF_TWINMONI)
			{
				keyfunctionCombo4.Text = "Двойное прослушивание"; 
			}
			else if (dataLine == (int)Constant.PF_VFOSCAN)
			{
				keyfunctionCombo4.Text = "Внутркан скан"; 
			}
			else if (dataLine == (int)Constant.PF_DCHSET)
			{
				keyfunctionCombo4.Text = "Прямой канал"; 
			}
			else if (dataLine == (int)Constant.PF_ECOONOFF)
			{
				keyfunctionCombo4.Text = "Экон пер выкл"; 
			}
			else if (dataLine == (int)Constant.PF_RESETPOWERONOFF)
			{
				keyfunctionCombo4.Text = "Сброс"; 
			}
			else if (dataLine == (int)Constant.PF_1750)
			{
				keyfunctionCombo4.Text = "Вызов"; 
			}
			else if (dataLine == (int)Constant.PF_2100)
			{
				keyfunctionCombo4.Text = "Быстрый набор"; 
			}
			else if (dataLine == (int)Constant.PF_2135)
			{
				keyfunctionCombo4.Text = "Блок"; 
			}
			else if (dataLine == (int)Constant.PF_2175)
			{
				keyfunctionCombo4.Text = "Авария"; 
			}
			else if (dataLine == (int)Constant.PF_2225)
			{
				keyfunctionCombo4.Text = "Одиночн оператор"; 
			}
			else if (dataLine == (int)Constant.PF_1600)
			{
				keyfunctionCombo4.Text = "Вызов 2"; 
			}
			else if (dataLine == (int)Constant.PF_1450)
			{
				keyfunctionCombo4.Text = "Вызов 3"; 
			}
			


			// напоминать команду
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.EMGTXDit, (int)SETTINGADDRESS.EMGTXBit, (int)SETTINGADDRESS.EMGTXMASK);

			// The emergency TX mode selects one of three texts. Its raw value then also decides,
			// below, whether the channel combo can be edited.
			if (dataLine == (int)Constant.EMGTXNON)
			{
				emergencyCombo1.Text = EMERGENCYCOMBO1DEFAULTVALUE;
			}
			else if (dataLine == (int)Constant.EMGTXPRIORITY)
			{
				emergencyCombo1.Text = "Приоритетный канал";
			}
			else if (dataLine == (int)Constant.EMGTXSET)
			{
				emergencyCombo1.Text = "Выбрать канал";
			}

			// P7dit 
			if (dataLine == (int)Constant.EMGTXSET)
			{
				// The channel combo is enabled only when the mode is EMGTXSET, that is when a
				// specific channel has been chosen.
				emergencyCombo2.Enabled = true;
			}
			else
			{
				emergencyCombo2.Enabled = false;
			}

			// канал 
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.EMGTXCHDit, (int)SETTINGADDRESS.EMGTXCHBit, (int)SETTINGADDRESS.EMGTXCHMASK);
			// emergencyCombo2flg records whether the combo was disabled by the step above. If it
			// was, the combo is enabled just for the text assignment.
			bool emergencyCombo2flg = false;
			if ( !emergencyCombo2.Enabled )
			{
				emergencyCombo2flg = true;
				emergencyCombo2.Enabled =true;
			}
			// The sixteen channel constants each map to one channel text, and the first one uses
			// the combo's default text. An unmatched value keeps the old text.
			if (dataLine == (int)Constant.EMGTXCH1)
			{
				emergencyCombo2.Text = EMERGENCYCOMBO2DEFAULTVALUE;
			}
			else if (dataLine == (int)Constant.EMGTXCH2)
			{
				emergencyCombo2.Text =" 2 Кан";
			}
			else if (dataLine == (int)Constant.EMGTXCH3)
			{
				emergencyCombo2.Text = " 3 Кан";
			}
			else if (dataLine == (int)Constant.EMGTXCH4)
			{
				emergencyCombo2.Text = " 4 Кан";
			}
			else if (dataLine == (int)Constant.EMGTXCH5)
			{
				emergencyCombo2.Text = " 5 Кан";
			}
			else if (dataLine == (int)Constant.EMGTXCH6)
			{
				emergencyCombo2.Text = " 6 Кан";
			}
			else if (dataLine == (int)Constant.EMGTXCH7)
			{
				emergencyCombo2.Text = " 7 Кан";
			}
			else if (dataLine == (int)Constant.EMGTXCH8)
			{
				emergencyCombo2.Text = " 8 Кан";
			}
			else if (dataLine == (int)Constant.EMGTXCH9)
			{
				emergencyCombo2.Text = " 9 Кан";
			}
			else if (dataLine == (int)Constant.EMGTXCH10)
			{
				emergencyCombo2.Text = "10 Кан";
			}
			else if (dataLine == (int)Constant.EMGTXCH11)
			{
				emergencyCombo2.Text = "11 Кан";
			}
			else if (dataLine == (int)Constant.EMGTXCH12)
			{
				emergencyCombo2.Text = "12 Кан";
			}
			else if (dataLine == (int)Constant.EMGTXCH13)
			{
				emergencyCombo2.Text = "13 Кан";
			}
			else if (dataLine == (int)Constant.EMGTXCH14)
			{
				emergencyCombo2.Text = "14 Кан";
			}
			else if (dataLine == (int)Constant.EMGTXCH15)
			{
				emergencyCombo2.Text = "15 Кан";
			}
			else if (dataLine == (int)Constant.EMGTXCH16)
			{
				emergencyCombo2.Text = "16 Кан";
			}
			// The combo is disabled again after the assignment, so on exit its Enabled state
			// matches the EMGTX mode decision.
			if ( emergencyCombo2flg )
			{
				emergencyCombo2flg = false;
				emergencyCombo2.Enabled =false;
			}


			// Select
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.EMGTXSELDit, (int)SETTINGADDRESS.EMGTXSELBit, (int)SETTINGADDRESS.EMGTXSELMASK);

			// The Select field uses the same index-with-fallback pattern as the other combo
			// fields.
			try
			{
				emergencyCombo3.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
				emergencyCombo3.SelectedIndex = 0;
			}

			//эммблема
			for (counter0 = 0; counter0 < 8; counter0++)
			{
				// The eight emblem bytes come from consecutive addresses starting at EMGTXIDDit.
				// Each byte is read whole, with bit offset 0 and width 8.
				anisisArray[counter0] = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.EMGTXIDDit + counter0, 0, 8);
			}

			// CodeToStr turns the eight codes into aniString, which is passed by reference.
			CodeToStr(ref aniString, anisisArray);
			// If aniString still equals the single space it was initialized with, the text box is
			// cleared instead of showing a space.
			if (aniString == " ")
			{
				emergencyText1.Text = "";
			}
			else
			{
				emergencyText1.Text = aniString;
			}

			// PTT вызов
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.EMGPTTDit, (int)SETTINGADDRESS.EMGPTTBit, (int)SETTINGADDRESS.EMGPTTMASK);
			// The PTT call field uses the same index-with-fallback pattern.
			try
			{
				emergencyCombo4.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
				emergencyCombo4.SelectedIndex = 0;
			}

			// EMGRXPRI
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.EMGRXDit, (int)SETTINGADDRESS.EMGRXBit, (int)SETTINGADDRESS.EMGRXMASK);
			try
			{
				emergencyCombo5.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
		    	emergencyCombo5.SelectedIndex = 0;
			}

			// EON 
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.EMGTXDit, (int)SETTINGADDRESS.EONBit, (int)SETTINGADDRESS.EONMASK);
			// The EON value is read from the same EMGTXDit location as the emergency TX mode, but
			// it uses its own bit offset and mask.
			try
			{
				emergencyCombo6.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
				emergencyCombo6.SelectedIndex = 0;
			}

			// RTN 
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.RTNDit, (int)SETTINGADDRESS.RTNBit, (int)SETTINGADDRESS.RTNMASK);
			try
			{
				emergencyCombo7.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
				emergencyCombo7.SelectedIndex = 0;
			}

			// идентиф номер
			anisisArray[0] = channelSettingForm.m_ceRomDataObj.GetFlashData(0x300, 0, 8);
			// The second identifier byte comes from the address right after the first one.
			anisisArray[1] = channelSettingForm.m_ceRomDataObj.GetFlashData(0x301, 0, 8);
			// The two identifier bytes are shown as four hex digits, with the first byte first.
			// For example, 0x01 and 0x2A give "012A".
			aniString = String.Format( "{0:X2}{1:X2}", anisisArray[0], anisisArray[1] );
			marketingText1.Text = aniString;
			// The serial number takes four bytes from the addresses that follow the identifier.
			// They overwrite elements 0 to 3 of the scratch buffer.
			for (counter = 0; counter < 4; counter++)
			{
				anisisArray[counter] = channelSettingForm.m_ceRomDataObj.GetFlashData(0x302+counter, 0, 8);
			}			marketingText2.Text = GetStrSerialNum(anisisArray);

			// Версия
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.VERSIONDit,
																(int)SETTINGADDRESS.VERSIONBit, 8 );
			// The version byte is shown in decimal. Parsing the text back and calling ToString
			// again gives the same digits, so a raw 12 is displayed as "12".
			marketingText3.Text = Convert.ToString(dataLine, 10);

			int iDatabuffer = 0 ; 
			iDatabuffer = Convert.ToInt32(marketingText3.Text, 10);
			marketingText3.Text = iDatabuffer.ToString();

			//Разделен частот приема и передачи
			freq =  m_ceINIObj.GetIniDefSplit();
			// The transmit/receive split comes from the INI object, not from flash, and is shown
			// with one decimal, for example "5.0 МГц".
			miscellaneousText1.Text = String.Format( "{0:#0.0} МГц",freq );

			// работа вспомогательного подключения
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.APODit, (int)SETTINGADDRESS.APOBit, (int)SETTINGADDRESS.APOMASK);

			// Raw values 0, 2 and 3 map to combo indexes 0, 1 and 2. Raw 1 and any other value
			// also fall back to index 0.
			if (dataLine == 0)
			{
				counter = 0;
			}
			else if (dataLine == 2)
			{
				counter = 1;
			}
			else if (dataLine == 3)
			{
				counter = 2;
			}
			else 
			{
				counter = 0;
			}
			miscellaneousCombo1.SelectedIndex = counter;


			// DC приходящий только в режиме PTT
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.RFDCDDit, (int)SETTINGADDRESS.RFDCDBit, (int)SETTINGADDRESS.RFDCDMASK);
			try
			{
				miscellaneousCombo2.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
				miscellaneousCombo2.SelectedIndex = 0;
			}

			// PH16конт. с логикой операции эммблемы 
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.P16Dit, (int)SETTINGADDRESS.P16Bit, (int)SETTINGADDRESS.P16MASK);
			try
			{
				miscellaneousCombo3.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
				miscellaneousCombo3.SelectedIndex = 0;
			}

			// DTMF Speed Sel
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.SPEEDDit, (int)SETTINGADDRESS.SPEEDBit, (int)SETTINGADDRESS.SPEEDMASK);
			try
			{
				miscellaneousCombo4.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
				miscellaneousCombo4.SelectedIndex = 0;
			}

			// EmgBeep 
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.HALTDit, (int)SETTINGADDRESS.HALTBit, (int)SETTINGADDRESS.HALTMASK);
			try
			{
				miscellaneousCombo6.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
				miscellaneousCombo6.SelectedIndex = 0;
			}

			// set Mode
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.SETModeDit, (int)SETTINGADDRESS.SETModeBit, (int)SETTINGADDRESS.SETModeMASK);
			try
			{
				miscellaneousCombo8.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
				miscellaneousCombo8.SelectedIndex = 0;
			}

			// Emg Pow
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.EPOWINHDit, (int)SETTINGADDRESS.EPOWINHBit, (int)SETTINGADDRESS.EPOWINHMASK) ;
			try
			{
				  miscellaneousCombo10.SelectedIndex = dataLine ;
			}
			catch(Exception )
			{
				miscellaneousCombo10.SelectedIndex = 0 ;
			}

			// PF1Ptt
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.PF1PTTDit, (int)SETTINGADDRESS.PF1PTTBit, (int)SETTINGADDRESS.PF1PTTMASK);
			try
			{
				miscellaneousCombo11.SelectedIndex = dataLine;
			}
			catch(Exception )
			{
				miscellaneousCombo11.SelectedIndex = 0;
			}

			// PassWordFlag
			dataLine = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.PWFAGDit, (int)SETTINGADDRESS.PWFAGBit, (int)SETTINGADDRESS.PWFAGMASK);
			// The password flag value is used directly as the combo index.
			passwordCombo1.SelectedIndex = dataLine;

			// PassWord
			for (counter = 0; counter < 3; counter++)
			{
				// The password takes three bytes from consecutive addresses starting at
				// PASSWORDDt, and they overwrite elements 0 to 2 of the buffer.
				anisisArray[counter] = channelSettingForm.m_ceRomDataObj.GetFlashData((int)SETTINGADDRESS.PASSWORDDt + counter, 0, 8);
			}
			// The three password bytes are shown as six hex digits, in address order. For example,
			// 0x12, 0x34 and 0x56 give "123456".
			passwordText1.Text = String.Format( "{0:X2}{1:X2}{2:X2}", anisisArray[0], anisisArray[1], anisisArray[2] );
			// TabDefault runs only after every field has been filled in.
			TabDefault();
		}


		/// <summary>
		/// Получение серийного номера
		/// </summary>
		public string GetStrSerialNum(byte[] a_Data)
		{
			string bString, aString, nString ;
			byte cData;
			int kData = 0 ;

		      // The high nibble of the first byte becomes a single hex digit. For 0x5A this is 5,
		      // and the low nibble (10) is passed on to SerialNumGetData.
		      cData = (byte)((a_Data[0] & 0xF0) >> 4 );
		      kData = a_Data[0] & 0x0F;
		      nString = SerialNumGetData( kData );
		      // The text returned for the low nibble is appended to the format string itself,
		      // after the hex digit. So "5" is followed by whatever SerialNumGetData(10) returned.
		      aString = String.Format( "{0:X1}"+nString, cData ); 
		      // The remaining bytes are emitted in the order 1, 3, 2, not 1, 2, 3. With bytes
		      // 0x12, 0x34 and 0x56 at indexes 1 to 3, this gives "125634".
		      nString = String.Format( "{0:X2}{1:X2}{2:X2}", a_Data[1],  a_Data[3],a_Data[2] );
		      bString = aString+nString ;
			// The result is the hex digit, then the nibble text, then six hex digits. The array
			// must hold at least four bytes.
			return bString ;
		}

		/// <summary>
		/// Фокус но первой закладке общей схемы и меню
		/// </summary>
		public void Alt_CDorp( )
		{
			// Opens the common menu's drop-down list and selects its hardware item, which moves
			// keyboard focus to the menu.
			commonToolStripMenuItem.ShowDropDown() ;
			hardwareToolStripMenuItem.Select();
		}

		/// <summary>
		/// Колонка видима и ( загрузка данных в комбобокс = 1; 点 落 = 0; 
		/// </summary>
		public void DTMFCreatControl()
		{
			// Turns on edit tracking. From now on, text changes in the DTMF and DTMF ANI controls
			// mark their panels as edited.
			m_DTMFCreatFlg = true ;
		}	

		/// <summary>
		/// сигнал(DTMFANI)
		/// тайтлы и управление кнопок
		/// </summary>
		private void dtmfAniCombo_TextChanged(object sender, System.EventArgs e)
		{
			// The panel is marked as edited only while tracking is on. This way, text set while
			// data is being loaded, with the flag off, does not enable Apply or change the tab
			// title.
			if ( m_DTMFCreatFlg ) {
				this.dcpDtmfAni.Text = DTMFANI_TITLE;
				this.dcpDtmfAni.TextTab = DTMFANI_TITLE_CHECK;

				m_blDTMFANI_NoSaveChangeFlg = true;
				this.dtmfAniApplyButton.Enabled = true;
			}
			try
			{
				// Converts the text to upper case and puts the caret back at its old position, so
				// typing continues in the same place. If the sender is not a TextBox, the cast
				// throws and the handler stops quietly. Assigning Text can raise this event again,
				// but on that pass the text is already in upper case.
				int ss = ((TextBox)sender).SelectionStart;
				((TextBox)sender).Text = ((TextBox)sender).Text.ToUpper();
				((TextBox)sender).SelectionStart = ss;
			}
			catch(Exception )
			{
			}
		}

		/// <summary>
		///  сигнал(DTMFANI)
		/// сохранить данные,закрыть и открыть др колоночку
		/// </summary>
		private void dtmfAniOK_Click(object sender, System.EventArgs e)
		{
			// Edits are written back only if the panel was changed. In that case m_blChangeFlg is
			// also set, which marks the overall data as modified.
			if ( m_blDTMFANI_NoSaveChangeFlg ) {
				DTMFANItoData();
				
				m_blChangeFlg = true;
			}
			// The edited flag, the Apply button and the tab title are reset whether or not
			// anything was saved.
			m_blDTMFANI_NoSaveChangeFlg = false;
			this.dtmfAniApplyButton.Enabled = false;
			this.dcpDtmfAni.TextTab = DTMFANI_TITLE;

			// The panel may be floating or docked, so both parents are checked and each one found
			// is closed.
			if ( dcpDtmfAni.ParentFloating != null ) {
				this.dcpDtmfAni.ParentFloating.Close();
			}

			// When the DTMF panel is not visible, its contents are also committed through
			// DTMFtoData and its title is reset.
			if ( this.dcpDtmf.IsVisible == false ) {		//DTMF 
				DTMFtoData();

				this.dcpDtmf.TextTab = DTMF_TITLE;
			}

			if ( this.dcpDtmfAni.ParentDocked != null ) {
				this.dcpDtmfAni.ParentDocked.Close();
			}
			// After the panel closes, the help browser is pointed at the ANI topic.
			topicsBrowser.Url = new System.Uri(getToipcUri(st_FilePash, "Ce99_Signaling\\HLP_MNU_ANI.htm"));
		}


		/// <summary>
		/// сигнал(DTMFANI)
		/// сохранение данных сообразно отмене если сигнал 窗口 фокус か
		/// </summary>
		private void dtmfAniCancel_Click(object sender, System.EventArgs e)
		{
			// If focus is outside the DTMF ANI panel, Cancel only sends focus to the common menu
			// and leaves the panel's data as it is.
			if ( this.dcpDtmfAni.Control.ContainsFocus == false ) {
				Alt_CDorp();
			} else {
				// Tracking is switched off while the saved data is reloaded, so that any
				// TextChanged events during the reload do not mark the panel as edited again. It
				// is switched back on at the end of this branch.
				m_DTMFCreatFlg = false;
				DatatoDTMFANI();
				m_blDTMFANI_NoSaveChangeFlg = false;
				this.dtmfAniApplyButton.Enabled = false;
				this.dcpDtmfAni.TextTab = DTMFANI_TITLE;

				if ( this.dcpDtmfAni.ParentFloating != null ) {
					this.dcpDtmfAni.ParentFloating.Close();
				}

				// A hidden DTMF panel is reloaded from data, not saved, which mirrors the save
				// that the OK handler performs.
				if ( this.dcpDtmf.IsVisible == false ) {		// DTMF
					datatoDTMF();
					this.dcpDtmf.TextTab = DTMF_TITLE;
				}

				if ( this.dcpDtmfAni.ParentDocked != null ) {
					this.dcpDtmfAni.ParentDocked.Close();
				}

				// Tracking must be turned back on here. Otherwise later user edits would not
				// enable Apply.
				m_DTMFCreatFlg = true ;
				topicsBrowser.Url = new System.Uri(getToipcUri(st_FilePash, "Ce99_Signaling\\HLP_MNU_ANI.htm"));
			}
		}


		/// <summary>
		/// сигнал(DTMFANI)기기화 및 데이터 보내기
		/// </summary>
		private void dtmfAniApply_Click(object sender, System.EventArgs e)
		{
			// Apply saves in the same way as OK, but it keeps the panel open and does not touch
			// the DTMF panel.
			if ( m_blDTMFANI_NoSaveChangeFlg) {
				DTMFANItoData();

				m_blChangeFlg = true;
			}
			m_blDTMFANI_NoSaveChangeFlg = false;
			this.dtmfAniApplyButton.Enabled = false;
			this.dcpDtmfAni.TextTab = DTMFANI_TITLE;
		}

		/// <summary>
		/// 시그날량(DTMF)
		/// 타이틀 및 컨트롤 버튼
		/// </summary>
		private void dtmfCombo_TextChanged(object sender, System.EventArgs e)
		{
			// While tracking is on, any text change in the DTMF panel changes its tab title, sets
			// its edited flag and enables its Apply button.
			if ( m_DTMFCreatFlg ) {
				this.dcpDtmf.TextTab = DTMF_TITLE_CHECK;
				m_blDTMF_NoSaveChangeFlg = true;
				this.dtmfApplyButton.Enabled = true;
			}
		}
	}

}
