/*
 * Fixed data for the main screen, with no code that runs. It holds the flash positions of the
 * common settings as byte, lowest bit and bit count, plus the stored code values, the pane titles
 * with their starred forms and the default item texts. It also holds the address, start-bit and
 * width tables for the five-tone rows, and the lists that turn stored codes into text. Many
 * members of the two enums share a value, so a number converted back to an enum name may give any
 * of the names that hold it. Each group of address, start-bit and width arrays is read by
 * position, so those arrays must keep the same length and order.
 */
namespace CE99
{
	/// <summary>
	/// Main screen: constants, enums and tables.
	/// </summary>
	public partial class mainScreen : System.Windows.Forms.Form {

		// Flash addresses of the common settings (…Dit = byte, …Bit = lowest bit, …MASK = bit count),
		// as commontoData writes them.
		public enum SETTINGADDRESS
		{
			/// <summary>
			/// Three adjacent words at 638..643; MICLIVEDit at 644 follows right after them.
			/// </summary>
			STEPDit = 642, RXF1Dit = 638, RXF2Dit = 640,			// 16-bit words
			/// <summary>
			/// Byte 629 is shared by TXHIGH at bit 0, FILTER at bit 4, FILTER_AM at bit 5 and AMP
			/// at bit 6, so writing one of them has to keep the other bits of that byte.
			/// </summary>
			TXHIGHDit = 629,										// bit 0
			AMPDit = 629, AMPBit = 6,
			FILTERDit = 629, FILTERBit = 4,
			FILTER_AMDit = 629, FILTER_AMBit = 5,
			MICLIVEDit = 644, MICLIVEBit = 0,
			/// <summary>
			/// No MASK is given for these; two fields at bits 0 and 4 of byte 645 leave four bits
			/// each, enough for the sixteen levels "0".."15".
			/// </summary>
			LMAXDit = 645, LMAXBit = 4,
			DTMFLIVDit = 645, DTMFLIVBit = 0,
			/// <summary>
			/// Byte 18 is shared by this field at bit 7, P16 at bits 5..6, and SCANALWAYS, LOCK and
			/// INDICATOR at bits 2, 1 and 0.
			/// </summary>
			WTDit = 18, WTDBit = 7,
			SCANWTDit = 16, SCANWTBit = 4,
			/// <summary>
			/// In byte 16 the scan time starts at bit 0, and its sixteen codes need bits 0..3;
			/// SCANWT starts at bit 4.
			/// </summary>
			SCANTIMEDit = 16, SCANTIMEBit = 0,
			SCANVFODit = 12, SCANVFOBit = 5,
			SCANSB2Dit = 12, SCANSB2Bit = 2,
			/// <summary>
			/// Byte 12: PRIORITY codes 0..2 need bits 0..1, SCANSB2 is bit 2, SCANVFO codes 0..2
			/// take bits 5..6, and RESUME is bit 7.
			/// </summary>
			PRIORITYDit = 12, PRIORITYBit = 0,
			RESUMEDit = 12, RESUMEBit = 7,
			/// <summary>
			/// Byte 13 also carries HALT at bit 2, PF1PTT at bit 3, RFDCD at bit 5, and SEMI from
			/// bit 6, whose codes 0..2 need bits 6..7.
			/// </summary>
			POWERDit = 13, POWERBit = 4,
			/// <summary>
			/// Byte 9: MANUALTX codes 0..7 take bits 4..6, MAXTIMER codes 0..3 take bits 2..3, and
			/// BEEPTIMER starts at bit 0.
			/// </summary>
			MANUALTXDit = 9, MANUALTXBit = 4,
			MAXTIMERDit = 9, MAXTIMERBit = 2,
			BEEPTIMERDit = 9, BEEPTIMERBit = 0,
			/// <summary>
			/// PTT codes 0..7 start at bit 0 of byte 10.
			/// </summary>
			PTTDit = 10, PTTBit = 0,
			ACKDit = 17, ACKBit = 7,
			DTMFDit = 17, DTMFBit = 6,
			/// <summary>
			/// FTONE codes 0..3 take bits 4..5 of byte 17, below DTMF at bit 6 and ACK at bit 7.
			/// </summary>
			FTONEDit = 17, FTONEBit = 4,
			SEMIDit = 13, SEMIBit = 6,
			SCANALWAYSDit = 18, SCANALWAYSBit = 2,
			LOCKDit = 18, LOCKBit = 1,
			INDICATORDit = 18, INDICATORBit = 0,
			/// <summary>
			/// The four key settings are whole bytes 19..22, each holding one PF_ code.
			/// </summary>
			PF1Dit = 19, PF1Bit = 0, PF1MASK = 8,
			PF2Dit = 20, PF2Bit = 0, PF2MASK = 8,
			PF3Dit = 21, PF3Bit = 0, PF3MASK = 8,
			FUNC1Dit = 22, FUNC1Bit = 0, FUNC1MASK = 8,
			/// <summary>
			/// With MASK as the bit count, the field is (byte &gt;&gt; Bit) &amp; ((1 &lt;&lt;
			/// MASK) - 1); a byte 23 of 0x80 gives (0x80 &gt;&gt; 6) &amp; 3 = 2, which is
			/// EMGTXSET.
			/// </summary>
			EMGTXDit = 23, EMGTXBit = 6, EMGTXMASK = 2,
			/// <summary>
			/// EON has no Dit member of its own; it shares byte 23, at bits 2..3.
			/// </summary>
			EONBit = 2, EONMASK = 2,								// byte EMGTXDit
			EMGTXSELDit = 23, EMGTXSELBit = 5, EMGTXSELMASK = 1,
			/// <summary>
			/// The whole of byte 24 holds the channel minus one: EMGTXCH1..EMGTXCH16 = 0..15.
			/// </summary>
			EMGTXCHDit = 24, EMGTXCHBit = 0, EMGTXCHMASK = 8,
			EMGTXIDDit = 621,										// 8 bytes
			/// <summary>
			/// Byte 25 splits into two nibbles, the PTT call in bits 4..7 and the receive interval
			/// in bits 0..3, each a code 0..15 for the sixteen emergency times.
			/// </summary>
			EMGPTTDit = 25, EMGPTTBit = 4, EMGPTTMASK = 4,
			EMGRXDit = 25, EMGRXBit = 0, EMGRXMASK = 4,
			RTNDit = 26, RTNBit = 0, RTNMASK = 4,
			VERSIONDit = 5, VERSIONBit = 0,
			/// <summary>
			/// APO takes bits 0..1 of byte 8.
			/// </summary>
			APODit = 8, APOBit = 0, APOMASK = 2,
			RFDCDDit = 13, RFDCDBit = 5, RFDCDMASK = 1,
			P16Dit = 18, P16Bit = 5, P16MASK = 2,
			/// <summary>
			/// Byte 11 holds SETMode at bit 4, SPEED at bit 6 and EPOWINH at bit 7.
			/// </summary>
			SPEEDDit = 11, SPEEDBit = 6, SPEEDMASK = 1,
			HALTDit = 13, HALTBit = 2, HALTMASK = 1,
			SETModeDit = 11, SETModeBit = 4, SETModeMASK = 1,
			EPOWINHDit = 11, EPOWINHBit = 7, EPOWINHMASK = 1,
			PF1PTTDit = 13, PF1PTTBit = 3, PF1PTTMASK = 1,
			/// <summary>
			/// The power-on password flag at 764 comes just before the three password bytes,
			/// 765..767.
			/// </summary>
			PWFAGDit = 764, PWFAGBit = 0, PWFAGMASK = 1,
			PASSWORDDt = 765										// 3 bytes
		}

		// Stored codes, each the code commontoData writes for the same text.
		public enum Constant
		{
			/// <summary>
			/// Members repeat values across groups (TXHIGH and SCANSB2ON are both 1, and many are
			/// 0), so Constant is read by member name, not by number.
			/// </summary>
			TXHIGH = 1, FILTER25K = 0, FILTER_AM9K = 0, WT500 = 0,
			/// <summary>
			/// Members without a value count on from the last assigned one: SCANSTIME025 = 0
			/// through SCANSTIME014 = 15.
			/// </summary>
			SCANSTIME025 = 0, SCANSTIME050, SCANSTIME001, SCANSTIME002, SCANSTIME003, SCANSTIME004,
			SCANSTIME005, SCANSTIME006, SCANSTIME007, SCANSTIME008, SCANSTIME009, SCANSTIME010,
			SCANSTIME011, SCANSTIME012, SCANSTIME013, SCANSTIME014,
			SCANSTART = 0, SCANREJUME = 1, SCANSTOP = 2,
			SCANSB2ON = 1,
			NONE = 0, CHPRIORITY = 1, LOSTCHPRIORITY = 2,
			POWERON = 1, RESUMEON = 1,
			/// <summary>
			/// MANUALTXOFF..MANUALTX7 = 0..7 and TIMEROFF..TIMERX3 = 0..3.
			/// </summary>
			MANUALTXOFF = 0, MANUALTXON, MANUALTX2, MANUALTX3, MANUALTX4, MANUALTX5, MANUALTX6, MANUALTX7,
			TIMEROFF = 0, TIMERX1, TIMERX2, TIMERX3,
			/// <summary>
			/// PTT000..PTT200 = 0..7, filling the three bits from bit 0 of byte 10.
			/// </summary>
			PTT000 = 0, PTT050, PTT075, PTT100, PTT125, PTT150, PTT175, PTT200,
			ACKON = 1,
			FONE055 = 0, FONE200, FONE500, FONE1000,
			SEMINONE = 0, SEMIPOSITIVE, SEMINEGATIVE,
			SCANALWAYSON = 1, LOCKON = 1, INDICATORON = 1,
			/// <summary>
			/// EMGTXNON = 0, EMGTXPRIORITY = 1 and EMGTXSET = 2, in the order of emergencyCombo1's
			/// items.
			/// </summary>
			EMGTXNON = 0, EMGTXPRIORITY, EMGTXSET,
			// the channel is stored zero-based
			EMGTXCH1 = 0, EMGTXCH2, EMGTXCH3, EMGTXCH4, EMGTXCH5, EMGTXCH6, EMGTXCH7, EMGTXCH8,
			EMGTXCH9, EMGTXCH10, EMGTXCH11, EMGTXCH12, EMGTXCH13, EMGTXCH14, EMGTXCH15, EMGTXCH16,
			// key functions, in the order datatoCommon tests them
			PF_NON = 0, PF_LOW, PF_MONITOR, PF_SQLOFF, PF_TXPMIN, PF_SCANS, PF_SCANR, PF_SCANU,
			/// <summary>
			/// PF_NON = 0 through PF_1450 = 19: twenty codes, the same count as
			/// st_KeyFunctionPress, whose entry i carries code i.
			/// </summary>
			PF_TWINMONI, PF_VFOSCAN, PF_DCHSET, PF_ECOONOFF, PF_RESETPOWERONOFF, PF_1750, PF_2100,
			PF_2135, PF_2175, PF_2225, PF_1600, PF_1450
		}

		// Pane titles; …_TITLE_CHECK marks unsaved changes.
		public const string TONETABLE_TITLE			= "2-тон таблица";
		public const string TONESYSTEM_TITLE		= "2-тон система";
		public const string TONEPARAMETER_TITLE		= "2-тон параметры";
		public const string TONEENCODE_TITLE		= "2-тон кодирование";
		public const string DTMF_TITLE				= "DTMF";
		public const string DTMFANI_TITLE			= "DTMF ANI";
		public const string FIVETONESYSTEM_TITLE	= "5-тон система";
		public const string FIVETONEDECODE_TITLE	= "5-тон декодер";
		/// <summary>
		/// Each starred title is the plain one plus " *", for example "DTMF *".
		/// </summary>
		public const string TONETABLE_TITLE_CHECK		= TONETABLE_TITLE + " *";
		public const string TONESYSTEM_TITLE_CHECK		= TONESYSTEM_TITLE + " *";
		public const string TONEPARAMETER_TITLE_CHECK	= TONEPARAMETER_TITLE + " *";
		public const string TONEENCODE_TITLE_CHECK		= TONEENCODE_TITLE + " *";
		public const string DTMF_TITLE_CHECK			= DTMF_TITLE + " *";
		public const string DTMFANI_TITLE_CHECK			= DTMFANI_TITLE + " *";
		public const string FIVETONESYSTEM_TITLE_CHECK	= FIVETONESYSTEM_TITLE + " *";
		public const string FIVETONEDECODE_TITLE_CHECK	= FIVETONEDECODE_TITLE + " *";

		// Default texts, each in its place of the lists of commontoData/datatoCommon.
		public const string HARDWARECOMBO1DEFAULTVALUE		= "VHF";			// band below 300 (other "UHF")
		public const string HARDWARECOMBO2DEFAULTVALUE		= "Высок";			// code 1 (0 "Нижн")
		public const string HARDWARECOMBO7DEFAULTVALUE		= "Широк";			// code 0 of combos 7 and 8
		public const string HARDWARECOMBO8DEFAULTVALUE		= "Узк";			// code 1 of combos 7 and 8
		public const string POWERSAVINGCOMBO1DEFAULTVALUE	= "  1 мин";		// code 1
		public const string POWERSAVINGCOMBO2DEFAULTVALUE	= "Выкл";			// code 0 of combos 2 and 3
		public const string POWERSAVINGCOMBO8DEFAULTVALUE	= " 0 dB";			// code 0
		public const string EMERGENCYCOMBO1DEFAULTVALUE		= "Текущий канал";	// code 0
		/// <summary>
		/// Item 0 of emergencyCombo2, matching EMGTXCH1 = 0.
		/// </summary>
		public const string EMERGENCYCOMBO2DEFAULTVALUE		= " 1 Кан";
		public const string EMERGENCYCOMBO4DEFAULTVALUE		= "40 сек";			// code 7
		public const string EMERGENCYCOMBO5DEFAULTVALUE		= "20 сек";			// code 3
		public const string ARTSTXTIMEVALUE					= "25 сек";			// code 4
		public const string EMERGENCYCOMBO6DEFAULTVALUE		= " 2 сек";			// code 1
		public const string EMERGENCYCOMBO7DEFAULTVALUE		= "10 мин";			// code 1
		/// <summary>
		/// This and KEYFUNCTIONCOMBO3DEFAULTVALUE are entries 1 and 2 of st_KeyFunctionPress, so
		/// both key tables show them in those places.
		/// </summary>
		public const string KEYFUNCTIONCOMBO1DEFAULTVALUE	= "Мощн";			// PF_LOW
		public const string KEYFUNCTIONCOMBO3DEFAULTVALUE	= "Монитор";		// PF_MONITOR
		public const string MISCELLANEOUSCOMBO8DEFAULTVALUE	= "Внутренний микр";	// code 0 (1 "Внешний микр")

		// Tone table words from here (0x222); the pause/priority byte (columns 13/14) of channel row i
		// at CHANNELPAUSEADDRESS + 32*(i-2).
		public const int TONETABLEADDRESS = 0x222;
		/// <summary>
		/// Channel row 2 (channel 1) uses byte 30, and row 17 (channel 16) uses byte 30 + 32*15 =
		/// 510.
		/// </summary>
		public const int CHANNELPAUSEADDRESS = 30;

		// Two-tone primary names, indexed by the stored code 0..10.
		public static readonly string[] st_PrimaryTBL = {
			"Общий вызов", "Пара 1", "Пара 2", "Пара 3", "Пара 4", "Пара 5",
			"Пара 6", "Пара 7", "Пара 8", "Пара 9", "Пара 10" };
		/// <summary>
		/// Returns the shared static array itself, not a copy, so an entry set through it is seen
		/// by every instance.
		/// </summary>
		public string[] PrimaryTBL { get { return st_PrimaryTBL; } }

		/// <summary>
		/// Pairs a shown function name with the byte code stored for it.
		/// </summary>
		public struct KeyFunctionMap
		{
			public string strFunctionName;
			public byte bytFunctionMapValue;
		}

		// The twenty key-function names of datatoCommon with their codes.
		private static readonly KeyFunctionMap[] st_KeyFunctionPress = {
			new KeyFunctionMap { strFunctionName = "Нет",							bytFunctionMapValue = (byte)Constant.PF_NON },
			new KeyFunctionMap { strFunctionName = KEYFUNCTIONCOMBO1DEFAULTVALUE,	bytFunctionMapValue = (byte)Constant.PF_LOW },
			new KeyFunctionMap { strFunctionName = KEYFUNCTIONCOMBO3DEFAULTVALUE,	bytFunctionMapValue = (byte)Constant.PF_MONITOR },
			new KeyFunctionMap { strFunctionName = "Уст ШП",						bytFunctionMapValue = (byte)Constant.PF_SQLOFF },
			new KeyFunctionMap { strFunctionName = "Низк мощн",						bytFunctionMapValue = (byte)Constant.PF_TXPMIN },
			new KeyFunctionMap { strFunctionName = "Скан",							bytFunctionMapValue = (byte)Constant.PF_SCANS },
			new KeyFunctionMap { strFunctionName = "Сопр скан",						bytFunctionMapValue = (byte)Constant.PF_SCANR },
			new KeyFunctionMap { strFunctionName = "Уст скан",						bytFunctionMapValue = (byte)Constant.PF_SCANU },
			new KeyFunctionMap { strFunctionName = "Двойное прослушивание",			bytFunctionMapValue = (byte)Constant.PF_TWINMONI },
			new KeyFunctionMap { strFunctionName = "Внутркан скан",					bytFunctionMapValue = (byte)Constant.PF_VFOSCAN },
			new KeyFunctionMap { strFunctionName = "Прямой канал",					bytFunctionMapValue = (byte)Constant.PF_DCHSET },
			new KeyFunctionMap { strFunctionName = "Экон пер выкл",					bytFunctionMapValue = (byte)Constant.PF_ECOONOFF },
			new KeyFunctionMap { strFunctionName = "Сброс",							bytFunctionMapValue = (byte)Constant.PF_RESETPOWERONOFF },
			new KeyFunctionMap { strFunctionName = "Вызов",							bytFunctionMapValue = (byte)Constant.PF_1750 },
			new KeyFunctionMap { strFunctionName = "Быстрый набор",					bytFunctionMapValue = (byte)Constant.PF_2100 },
			new KeyFunctionMap { strFunctionName = "Блок",							bytFunctionMapValue = (byte)Constant.PF_2135 },
			new KeyFunctionMap { strFunctionName = "Авария",						bytFunctionMapValue = (byte)Constant.PF_2175 },
			new KeyFunctionMap { strFunctionName = "Одиночн оператор",				bytFunctionMapValue = (byte)Constant.PF_2225 },
			new KeyFunctionMap { strFunctionName = "Вызов 2",						bytFunctionMapValue = (byte)Constant.PF_1600 },
			new KeyFunctionMap { strFunctionName = "Вызов 3",						bytFunctionMapValue = (byte)Constant.PF_1450 } };
		// Press-and-hold keys (3 and 4) offer the same functions.
		private static readonly KeyFunctionMap[] st_KeyFunctionPsAndHd = (KeyFunctionMap[])st_KeyFunctionPress.Clone();

		// A list entry with the code it stands for.
		public class ObjectDefault
		{
			/// <summary>
			/// obj holds the entry as shown, and def the code it stands for.
			/// </summary>
			public ObjectDefault(string o, int d) { obj = o; def = d; }
			public object obj;
			public int def;
		}

		// Five-tone system: field n (= grid column n+1; 18..20 the on flags of columns 6..8) of a
		// 6-byte row; row r adds 6*r.
		private static readonly int[] t_name_5ToneSystem_Addr		= { 800, 800, 800, 801, 801, 802, 803, 804, 801, 801, 805, 805, 805, 805, 805, 805, 805, 805, 802, 803, 804 };
		/// <summary>
		/// These three arrays run in parallel, 21 entries each: field n of row r sits in byte
		/// Addr[n] + 6*r, in bits StartBit[n] up to StartBit[n] + BitNum[n] - 1. For example, field
		/// 5 of row 2 is byte 802 + 12 = 814, bits 0..4. Byte 800 is filled by fields 0..2, at bits
		/// 0..3, 4..5 and 6..7.
		/// </summary>
		private static readonly int[] t_name_5ToneSystem_StartBit	= {   0,   4,   6,   0,   1,   0,   0,   0,   2,   4,   0,   1,   2,   3,   4,   5,   6,   7,   5,   5,   5 };
		private static readonly int[] t_name_5ToneSystem_BitNum		= {   4,   2,   2,   1,   1,   5,   5,   5,   2,   2,   1,   1,   1,   1,   1,   1,   1,   1,   1,   1,   1 };
		// Five-tone decode: data[0..7] code digits, data[8..18] columns 2..12 of a 7-byte row; row r adds 7*r.
		private static readonly int[] t_name_5ToneDecode_Addr		= { 896, 896, 897, 897, 898, 898, 899, 899, 900, 900, 900, 900, 900, 901, 901, 901, 901, 901, 902 };
		/// <summary>
		/// Nineteen parallel entries. Bytes 896..899 hold the eight 4-bit digits, two to a byte,
		/// with the first of each pair in the low nibble. Field 18 is five bits at 902, so in row 1
		/// it is byte 909, bits 0..4.
		/// </summary>
		private static readonly int[] t_name_5ToneDecode_StartBit	= {   0,   4,   0,   4,   0,   4,   0,   4,   0,   1,   2,   4,   6,   0,   2,   4,   6,   7,   0 };
		private static readonly int[] t_name_5ToneDecode_BitNum		= {   4,   4,   4,   4,   4,   4,   4,   4,   1,   1,   2,   2,   2,   2,   2,   2,   1,   1,   5 };
		// Five-tone decode group row (columns 3..9 and 11).
		private static readonly int[] t_name_5ToneDecodeGroup_Addr		= { 931, 931, 931, 931, 932, 932, 932, 932 };
		/// <summary>
		/// Eight parallel entries in bytes 931 and 932; each two-bit field holds 0..3, which picks
		/// one of four texts.
		/// </summary>
		private static readonly int[] t_name_5ToneDecodeGroup_StartBit	= {   0,   1,   3,   5,   0,   2,   4,   6 };
		private static readonly int[] t_name_5ToneDecodeGroup_BitNum	= {   1,   2,   2,   2,   2,   2,   2,   1 };

		// Five-tone lists, indexed by the stored code.
		private static readonly string[] FIVETONESYSTEM_STR_TONEFORMAT = { "ZVEI1", "ZVEI2", "ZVEI3", "PZVEI", "DZVEI", "EEA", "CCIR1", "CCIR2" };
		/// <summary>
		/// Four entries, one for each code 0..3 of a two-bit field.
		/// </summary>
		private static readonly string[] FIVETONESYSTEM_STR_MONISW	= { "Выкл", "Вкл", "Авто", "Ручн" };
		private static readonly string[] FIVETONESYSTEM_STR_CHSW	= { "Выкл", "Вкл", "Авто", "Ручн" };
		private static readonly string[] FIVETONESYSTEM_STR_FLOW	= { "Выкл", "Вход", "Выход", "Оба" };
		private static readonly string[] FIVETONESYSTEM_STR_ANI		= { "Выкл", "Начало", "Конец", "Оба" };
		private static readonly string[] FIVETONESYSTEM_STR_COD = {
			"---", "E01", "E02", "E03", "E04", "E05", "E06", "E07", "E08", "E09", "E10",
			"E11", "E12", "E13", "E14", "E15", "E16", "E17", "E18", "E19", "E20" };
		// Parallel to FIVETONESYSTEM_STR_COD (the dialog's index is read back against it).
		private static readonly string[] FIVETONESYSTEM_STR_COD_POPUP = {
			"Выкл", "ENC - 1", "ENC - 2", "ENC - 3", "ENC - 4", "ENC - 5", "ENC - 6", "ENC - 7",
			"ENC - 8", "ENC - 9", "ENC - 10", "ENC - 11", "ENC - 12", "ENC - 13", "ENC - 14",
			"ENC - 15", "ENC - 16", "ENC - 17", "ENC - 18", "ENC - 19", "ENC - 20" };
		// Indexed by the values fiveToneDecode_ChoiceTranspond returns.
		private static readonly string[] FIVETONEDECODE_STR_TRANSPOND = {
			"Выкл", "ENC - 1", "ENC - 2", "ENC - 3", "ENC - 4", "ENC - 5", "ENC - 6", "ENC - 7",
			"ENC - 8", "ENC - 9", "ENC - 10", "ENC - 11", "ENC - 12", "ENC - 13", "ENC - 14",
			"ENC - 15", "ENC - 16", "ENC - 17", "ENC - 18", "ENC - 19", "ENC - 20",
			"Вызов код", "ID код" };
		// Two-bit fields: exactly four entries each (the group row indexes them unchecked).
		private static readonly string[] FIVETONEDECODE_STR_CALLDISP	= { "Выкл", "Вкл", "Мигание", "Постоянно" };
		/// <summary>
		/// Each four-entry list covers codes 0..3 of a two-bit field of the decode rows.
		/// </summary>
		private static readonly string[] FIVETONEDECODE_STR_MUTEMODE	= { "Выкл", "Откр", "Закр", "Авто" };
		private static readonly string[] FIVETONEDECODE_STR_SCAN		= { "Выкл", "Стоп", "Пауза", "Продолж" };
		private static readonly string[] FIVETONEDECODE_STR_BEEPTONE	= { "Выкл", "Тон 1", "Тон 2", "Тон 3" };
		private static readonly string[] FIVETONEDECODE_STR_BEEPMODE	= { "Выкл", "1 раз", "Повтор", "Непрерыв" };
		private static readonly string[] FIVETONEDECODE_STR_STUN		= { "Выкл", "Блок TX", "Блок TX/RX", "Сброс" };
	}
}
