using System;
using System.IO;

/// <summary>
/// CERomData: CE Eeprom, Flash Rom Data 처리
/// </summary>
public class CERomData
{
    // 구조 : ushort struct
    //      : byte構造体配列

    #region Rom Data
    public byte[] m_bEeprom;
    public byte[] m_bFlash;
    public byte[] m_bSGData;
    public byte[] m_bFiveTone;
    #endregion Rom Data

    #region 시스템파라메터
    private CEFileInfo m_clCEFile;
    private int m_iEepWord = 0;
    private int m_iFlashPage = 0;
    private int m_iPageSize = 0;
    private int m_iSGSize = 0;
    private int m_iFifeToneSize = 0;
    #endregion 시스템파라메터
    #region private

    /// <summary>
    /// MAIN
    /// </summary>
    /// <param name="a_iWord">Eeprom Byte数-1</param>
    /// <param name="a_iPage">Flash Rom Last Page</param>
    /// <param name="a_iPageSize">Flash Rom 1Page </param>
    /// <param name="a_iSGSize">SG Size</param>
    /// <param name="a_iFifToneSize">5 Tone Size</param>
    public CERomData(int a_iWord, int a_iPage, int a_iPageSize, int a_iSGSize, int a_iFifToneSize)
    {
        // Each EEPROM word is stored as two bytes, so the byte array is (a_iWord + 1) * 2 long.
        // For example, a_iWord = 511 gives 1024 bytes.
        int iEEp = 0;
        int iFlash = 0;
        m_iEepWord = a_iWord;
        m_iFlashPage = a_iPage;
        m_iPageSize = a_iPageSize;
        m_iSGSize = a_iSGSize;
        iEEp = (m_iEepWord + 1) * 2;
        m_bEeprom = new byte[iEEp];
        // The flash image covers every page from 0 through a_iPage inclusive. For example, last
        // page 3 with a 256-byte page gives (3 + 1) * 256 = 1024 bytes.
        iFlash = (m_iFlashPage + 1) * m_iPageSize;
        m_bFlash = new byte[iFlash];
        m_bSGData = new byte[m_iSGSize];
        m_iFifeToneSize = a_iFifToneSize;
        m_bFiveTone = new byte[a_iFifToneSize];

        //CE 파일
        m_clCEFile = new CEFileInfo(iEEp, iFlash, m_iSGSize, a_iFifToneSize);
    }

    /// <summary>
    /// 할당한 메모리 해제
    /// 현재 .net이므로 Dispose()처리를 하지않는다.
    /// </summary>
    public void Free()
    {
    }
    #endregion private

    #region Rom Eeprom 데이터 획득
    /// <summary>
    /// Eeprom 데이터(반Byte) Get
    /// </summary>
    /// <param name="a_iEepAddr"></param>
    /// <param name="a_iType">위 : 0 / 아래 : 1</param>
    /// <param name="a_iStartBit"></param>
    /// <param name="a_iBitCount"></param>
    /// <returns></returns>
    public byte GetEepDataHL(int a_iEepAddr, int a_iType, int a_iStartBit, int a_iBitCount)
    {
        // 可変 변수초기화.
        byte bData = 0xFF;
        byte bMask = 0x00;
        byte bTemp = 0x01;
        int iAddr = 0;

        // Address 范囲Out 始端 終端
        if (m_iEepWord < a_iEepAddr)
        {
            return bData; // 255
        }
        // Only 0 and 1 are accepted as byte selectors.
        if (a_iType < 0 || a_iType > 1)
        {
            return bData;
        }

        // Address 取 得
        iAddr = (a_iEepAddr * 2) + a_iType;

        // Eeprom 取得
        bData = m_bEeprom[iAddr];

        // 取 得 용 Mask 生 成
        for (int i = 0; i < a_iBitCount; ++i)
        {
            bMask |= bTemp;
            bTemp <<= 1;
        }

        // 取 得 用 Mask 用 処 理
        bMask <<= a_iStartBit;
        bData &= bMask;

        // 値 数 加 工 : 切 捨 처리
        bData >>= a_iStartBit;

        // 取 得 返 却
        return bData;
    }

    /// <summary>
    /// Eeprom 데이터(Word) Get
    /// </summary>
    /// <param name="a_iEepAddr"></param>
    /// <param name="a_iStartBit"></param>
    /// <param name="a_iBitCount"></param>
    /// <returns></returns>
    public ushort GetEepDataWord(int a_iEepAddr, int a_iStartBit, int a_iBitCount)
    {
        // 可変 변수초기화.
        ushort shData = 0xFFFF;
        ushort shMask = 0x0000;
        ushort shTemp = 0x0001;
        int iAddr = 0;

        // Address 범 囲 Out 처 리(始 端,終 端)
        if (m_iEepWord < a_iEepAddr)
        {
            return shData; // FFFF
        }

        // Address 취 득
        iAddr = a_iEepAddr * 2;
        // The even byte at a_iEepAddr * 2 is the high byte of the word and the odd byte is the low
        // byte. For example, bytes 0x12 and 0x34 read as 0x1234.
        shData = (ushort)(m_bEeprom[iAddr] << 8);
        shData |= m_bEeprom[iAddr + 1];

        // 取 得 용 Mask 생 성
        for (int i = 0; i < a_iBitCount; ++i)
        {
            shMask |= shTemp;
            shTemp <<= 1;
        }

        // 取 得 용 Mask 처 리
        shMask <<= a_iStartBit;
        // 取 得 用 Mask 用 処 理
        shData &= shMask;

        // 値 数 가 工 처 리 : 切 捨 祖処理
        shData >>= a_iStartBit;

        return shData;
    }
    #endregion Rom Eeprom 데이터 획득

    #region Rom Eeprom 데이터 설정
    /// <summary>
    /// Rom Eeprom(반Byte 값) 설정
    /// </summary>
    /// <param name="a_iEepAddr"></param>
    /// <param name="a_iType">위 : 0 / 아래 : 1</param>
    /// <param name="a_iStartBit"></param>
    /// <param name="a_iBitCount"></param>
    /// <param name="a_bData"></param>
    public bool SetEepDataHL(int a_iEepAddr, int a_iType, int a_iStartBit, int a_iBitCount, byte a_bData)
    {
        // 可変 변수초기화.
        bool bRes = false;
        byte bEepByte = 0x00;
        byte bMask = 0x00;
        byte bInMask = 0x00;
        byte bTemp = 0x01;
        int iAddr = 0;

        // Address 范囲Out 始端 終端
        if (m_iEepWord < a_iEepAddr)
        {
            return bRes; // 255
        }
        if (a_iType < 0 || a_iType > 1)
        {
            return bRes;
        }

        // Address 取 得
        iAddr = (a_iEepAddr * 2) + a_iType;
        bEepByte = m_bEeprom[iAddr];

        // 取 得 용 Mask 生 成
        for (int i = 0; i < a_iBitCount; ++i)
        {
            bMask |= bTemp;
            bTemp <<= 1;
        }

        // 取 得 용 Mask 用 処 理(Mask를 입력한 Bit까지 Shift Left)
        bMask <<= a_iStartBit;

        // Mask Not-> 설정하기 위한 Byte값 Mask
        bInMask = (byte)(bMask ^ 0xFF);

        // Eeprom값 - 설정하기 위한 Byte값 Masking
        bEepByte &= bInMask;

        // a_bData 인대 설정하기 위한 Byte값 Masking =>Eep값 설정
        bEepByte |= (byte)(a_bData << a_iStartBit);

        // Copy
        m_bEeprom[iAddr] = bEepByte;
        // Reaching this point means the byte has been rewritten. False is returned only when a
        // range check fails.
        bRes = true;

        return bRes;
    }

    /// <summary>
    /// Rom Eeprom(1 Word単位) 設定
    /// </summary>
    /// <param name="a_iEepAddr"></param>
    /// <param name="a_iStartBit"></param>
    /// <param name="a_iBitCount"></param>
    /// <param name="a_shData"></param>
    public bool SetEepDataWord(int a_iEepAddr, int a_iStartBit, int a_iBitCount, ushort a_shData)
    {
        // 可変 변수초기화.
        bool bRes = false;
        ushort shEepByte = 0x0000;
        byte bHigh = 0x00;
        ushort shMask = 0x0000;
        ushort shInMask = 0x0000;
        ushort shTemp = 0x0001;
        int iAddr = 0;

        // Address 범囲Out 始端終端
        if (m_iEepWord < a_iEepAddr)
        {
            return bRes; // 255
        }
        // Address 취 득
        iAddr = (a_iEepAddr * 2);
        shEepByte = (ushort)(m_bEeprom[iAddr] << 8);
        shEepByte |= m_bEeprom[iAddr + 1];

        // 取 得 용 Mask 생 성
        for (int i = 0; i < a_iBitCount; ++i)
        {
            shMask |= shTemp;
            shTemp <<= 1;
        }

        // 取 得 용 Mask 용 処 리 (Mask를 입력한 Bit까지 Shift Left)
        shMask <<= a_iStartBit;

        // Mask Not-> 設定用 Byte값 Mask
        shInMask = (ushort)(shMask ^ 0xFFFF);

        // Eeprom값 - 設定用 Byte값 Masking
        shEepByte &= shInMask;

        // shData 를 字节단위
        shEepByte |= (ushort)(a_shData << a_iStartBit);

        //Low High 처리
        bHigh = (byte)((shEepByte & 0xFF00) >> 8);
        m_bEeprom[iAddr] = bHigh;
        m_bEeprom[iAddr + 1] = (byte)(shEepByte & 0x00FF);

        bRes = true;

        return bRes;
    }
    #endregion Rom Eeprom 데이터 설정

    #region Rom Eeprom 데이터 획득(Flash Page)
    /// <summary>
    /// Rom Eeprom(반Byte값) 획득
    /// </summary>
    /// <param name="a_iFlashAddr">取 得 対 象 Address</param>
    /// <returns></returns>
    public byte GetFlashData(int a_iFlashAddr, int a_iStartBit, int a_iBitCount)
    {
        // 可変 변수초기화.
        byte bData = 0xFF;
        byte bMask = 0x00;
        byte bTemp = 0x01;

        // Address 취 득
        if (a_iFlashAddr <= 773)
        {
            // 범囲 Out 처 리 : サイズ 終端
            if ((m_iFlashPage + 1) * m_iPageSize <= a_iFlashAddr)
            {
                return bData; // 255
            }
            bData = m_bFlash[a_iFlashAddr];
        }
        else if (a_iFlashAddr < 800 && a_iFlashAddr > 773)
        {
            if (m_iSGSize <= (a_iFlashAddr - 774))
            {
                return bData; // 255
            }
            bData = m_bSGData[a_iFlashAddr - 774];
        }
        else if (a_iFlashAddr >= 800 && a_iFlashAddr <= 1122)
        {
            if (m_iFifeToneSize <= (a_iFlashAddr - 800))
            {
                return bData; // 255
            }
            bData = m_bFiveTone[a_iFlashAddr - 800];
        }
        else
        {
            return bData; // 255
        }

        // 取 득 용 Mask 생 성
        for (int i = 0; i < a_iBitCount; ++i)
        {
            bMask |= bTemp;
            bTemp <<= 1;
        }

        // 取 득 용 Mask 起 처 리
        bMask <<= a_iStartBit;
        bData &= bMask;

        // 値 数 가 工 처 리 : 切 捨 처리
        bData >>= a_iStartBit;

        return bData;
    }

    /// <summary>
    /// Rom Eeprom(Page, Word数 指 定 반Byte 値 取 得)
    /// </summary>
    /// <param name="a_iPage"></param>
    /// <param name="a_iStartAddr"></param>
    /// <param name="a_iStartBit"></param>
    /// <param name="a_iBitCount"></param>
    /// <returns></returns>
    public byte GetFlashDataPage(int a_iPage, int a_iStartAddr, int a_iStartBit, int a_iBitCount)
    {
        // 可変 변수초기화.
        byte bData = 0xFF;
        byte bMask = 0x00;
        byte bTemp = 0x01;
        int iAddr = 0;

        // 범囲 いOut 처 理: PAGE 終 端
        if (m_iFlashPage < a_iPage)
        {
            return bData; // 255
        }

        // 범囲 いOut 처 理: サイズ 終端
        if (m_iPageSize <= a_iStartAddr)
        {
            return bData; // 255
        }

        // Address 취득
        iAddr = a_iPage * m_iPageSize;
        iAddr += a_iStartAddr;
        bData = m_bFlash[iAddr];

        // 取득용 Mask생성
        for (int i = 0; i < a_iBitCount; ++i)
        {
            bMask |= bTemp;
            bTemp <<= 1;
        }

        // 取득용 Mask處理
        bMask <<= a_iStartBit;
        bData &= bMask;

        // 値數加工 해리 : 切 捨 處理
        bData >>= a_iStartBit;

        return bData;
    }
    #endregion Rom Eeprom 데이터 획득(Flash Page)

    #region Rom Eeprom 데이터 설정(Flash Page)
    /// <summary>
    /// Rom Eeprom(반Byte 値) 설정
    /// </summary>
    /// <param name="a_iFlashAddr">설정 대상 Address</param>
    /// <param name="a_iStartBit"></param>
    /// <param name="a_iBitCount"></param>
    /// <param name="a_bData"></param>
    public bool SetFlashData(int a_iFlashAddr, int a_iStartBit, int a_iBitCount, byte a_bData)
    {
        bool bRes = false;
        // 可変변수초기화.
        byte bFlashByte = 0x00;
        byte bMask = 0x00;
        byte bInMask = 0x00;
        byte bTemp = 0x01;

        // This uses the same 0..773 / 774..799 / 800..1122 address map as GetFlashData, and both
        // the read step and the write-back step must keep to it.
        if (a_iFlashAddr <= 773)
        {
            if ((m_iFlashPage + 1) * m_iPageSize <= a_iFlashAddr)
            {
                // Only the plain flash region is size-checked against the allocated image. The SG
                // and five-tone regions are limited by the fixed address ranges below.
                return bRes; // false
            }
        }

        if (a_iFlashAddr <= 773)
        {
            bFlashByte = m_bFlash[a_iFlashAddr];
        }
        else if (a_iFlashAddr >= 774 && a_iFlashAddr <= 799)
        {
            bFlashByte = m_bSGData[a_iFlashAddr - 774];
        }
        else if (a_iFlashAddr >= 800 && a_iFlashAddr <= 1122)
        {
            bFlashByte = m_bFiveTone[a_iFlashAddr - 800];
        }
        else
        {
            // Addresses above 1122, or negative ones, fail here without changing any area.
            return bRes;
        }

        // 取 得 용 Mask 생 성
        for (int i = 0; i < a_iBitCount; ++i)
        {
            bMask |= bTemp;
            bTemp <<= 1;
        }

        // 取 得 용Mask 起 처 리
        bMask <<= a_iStartBit;

        // Mask Not-> 設定用 Byte 値 Mask
        bInMask = (byte)(bMask ^ 0xFF);

        // Eeprom値 - 設定用 Byte 値 Masking
        bFlashByte &= bInMask;

        // a_bData를 Byte済境
        bFlashByte |= (byte)(a_bData << a_iStartBit);

        // At this point the address has already passed the range chain above, so anything beyond
        // 799 is a five-tone address.
        if (a_iFlashAddr <= 773)
        {
            m_bFlash[a_iFlashAddr] = bFlashByte;
        }
        else if (a_iFlashAddr > 773 && a_iFlashAddr < 800)
        {
            m_bSGData[a_iFlashAddr - 774] = bFlashByte;
        }
        else
        {
            m_bFiveTone[a_iFlashAddr - 800] = bFlashByte;
        }

        bRes = true;
        return bRes;
    }

    /// <summary>
    /// Rom Eeprom(반Byte 値) 설정
    /// </summary>
    /// <param name="a_iPage">설정 대상 Page Number</param>
    /// <param name="a_iStartAddr">始 端 Address</param>
    /// <param name="a_iStartBit"></param>
    /// <param name="a_iBitCount"></param>
    /// <param name="a_bData"></param>
    /// <returns></returns>
    public bool SetFlashDataPage(int a_iPage, int a_iStartAddr, int a_iStartBit, int a_iBitCount, byte a_bData)
    {
        bool bRes = false;
        // 可変변수초기 .
        byte bFlashByte = 0x00;
        byte bMask = 0x00;
        byte bInMask = 0x00;
        byte bTemp = 0x01;
        int iAddr = 0;

        // 범囲Out처 : PAGE 終端
        if (m_iFlashPage < a_iPage)
        {
            // Page numbers above the last page given at construction are rejected, and no byte
            // changes.
            return bRes; // 255
        }

        // 범囲 Out처 : サイズ 終端
        if (m_iPageSize <= a_iStartAddr)
        {
            return bRes; // 255
        }

        // Address 取 得
        iAddr = a_iPage * m_iPageSize;
        iAddr += a_iStartAddr;
        bFlashByte = m_bFlash[iAddr];

        // 取 득 용 Mask 생 성
        for (int i = 0; i < a_iBitCount; ++i)
        {
            bMask |= bTemp;
            bTemp <<= 1;
        }
        // 取 득 용 Mask 處 理
        bMask <<= a_iStartBit;

        // Mask Not-> 設定用 Byte 値 Mask
        bInMask = (byte)(bMask ^ 0xFF);

        // Eeprom値 - 設定用 Byte 値 Masking
        bFlashByte &= bInMask;

        // a_bData를 Byte 済材
        bFlashByte |= (byte)(a_bData << a_iStartBit);
        // Copy
        m_bFlash[iAddr] = bFlashByte;

        bRes = true;

        return bRes;
    }
    #endregion Rom Eeprom 데이터 설정(Flash Page)

    #region 2Byte Get/Set (Flash Rom) : 2011.09.05 추가
    /// <summary>
    /// Rom Eeprom(2Byte 値) 取득
    /// </summary>
    /// <param name="a_iFlashAddr">取 得 対 象 Address</param>
    /// <returns></returns>
    public ushort Get2byteFlashData(int a_iFlashAddr, int a_iStartBit, int a_iBitCount)
    {
        // 可変 변수초기화.
        ushort shData = 0xFFFF;
        ushort shMask = 0x0000;
        ushort shTemp = 0x0001;
        byte bLow = 0x00, bHigh = 0x00;

        // Address 劉 得
        if (a_iFlashAddr <= 773)
        {
            // 범囲Out 사양 : サイズ 終端
            if ((m_iFlashPage + 1) * m_iPageSize <= a_iFlashAddr + 1)
            {
                return shData; // FFFF
            }
        }

        // Each word is big-endian: the byte at the given address is the high byte and the next
        // address is the low byte. In the SG and five-tone areas the next byte sits at offset -773
        // or -799, which is one past the -774 or -800 used for the high byte, so a word starting
        // at the last byte of an area (799, 1122) is refused.
        if (a_iFlashAddr <= 773)
        {
            bHigh = m_bFlash[a_iFlashAddr];
            bLow = m_bFlash[a_iFlashAddr + 1];
        }
        else if (a_iFlashAddr >= 774 && a_iFlashAddr < 799)
        {
            bHigh = m_bSGData[a_iFlashAddr - 774];
            bLow = m_bSGData[a_iFlashAddr - 773];
        }
        else if (a_iFlashAddr >= 800 && a_iFlashAddr < 1122)
        {
            bHigh = m_bFiveTone[a_iFlashAddr - 800];
            bLow = m_bFiveTone[a_iFlashAddr - 799];
        }
        else
        {
            return shData;
        }

        shData = (ushort)(bHigh << 8);
        shData |= bLow;

        // 取 得 용 Mask 생 성
        for (int i = 0; i < a_iBitCount; ++i)
        {
            shMask |= shTemp;
            shTemp <<= 1;
        }

        // 取 득 용Mask기 처 理
        shMask <<= a_iStartBit;

        // 取 得 용 Mask 適 用 처 理
        shData &= shMask;

        // 値 数加工 처 리 : 切 捨 처리
        shData >>= a_iStartBit;

        return shData;
    }

    /// <summary>
    /// Rom Eeprom(Page, Word数指定 2반Byte 値 取 得)
    /// </summary>
    /// <param name="a_iPage"></param>
    /// <param name="a_iStartAddr"></param>
    /// <param name="a_iStartBit"></param>
    /// <param name="a_iBitCount"></param>
    /// <returns></returns>
    public ushort Get2byteFlashDataPage(int a_iPage, int a_iStartAddr, int a_iStartBit, int a_iBitCount)
    {
        // 可変 변수초기화.
        ushort shData = 0x00FF;
        ushort shMask = 0x0000;
        ushort shTemp = 0x0001;
        byte bLow = 0x00, bHigh = 0x00;
        int iAddr = 0;

        // 범囲Out 사리 : PAGE 終端
        if (m_iFlashPage < a_iPage)
        {
            return shData; // FF
        }

        // 범囲 Out 小理 : サイズ 終端
        if (m_iPageSize <= a_iStartAddr + 1)
        {
            return shData; // FF
        }

        // Address 取 得
        iAddr = a_iPage * m_iPageSize;
        iAddr += a_iStartAddr;
        bHigh = m_bFlash[iAddr];
        bLow = m_bFlash[iAddr + 1];
        shData = (ushort)(bHigh << 8);
        shData |= bLow;

        // 取 득 용 Mask 생 성
        for (int i = 0; i < a_iBitCount; ++i)
        {
            shMask |= shTemp;
            shTemp <<= 1;
        }

        // 取 得 용 Mask 처 리
        shMask <<= a_iStartBit;

        // 取 得 用 Mask 適 用 처 理
        shData &= shMask;

        // 値 数 小工 小理 : 切 捨 처리
        shData >>= a_iStartBit;

        return shData;
    }

    /// <summary>
    /// Rom Eeprom(2Byte 値) 設定
    /// </summary>
    /// <param name="a_iFlashAddr"></param>
    /// <param name="a_iStartBit"></param>
    /// <param name="a_iBitCount"></param>
    /// <param name="a_ushData"></param>
    public bool Set2byteFlashData(int a_iFlashAddr, int a_iStartBit, int a_iBitCount, ushort a_ushData)
    {
        bool bRes = false;
        // 可変 변수초기화.
        byte bFlashByte = 0x00;
        ushort shFlashByte = 0x0000;
        ushort shMask = 0x0000;
        ushort shInMask = 0x0000;
        ushort shTemp = 0x0001;
        byte bHigh = 0x00;

        // Address 취 득
        if (a_iFlashAddr <= 773)
        {
            // 범囲 Out 처 ヨ : サイズ 終 端
            if ((m_iFlashPage + 1) * m_iPageSize <= a_iFlashAddr + 1)
            {
                return bRes; // -1
            }
        }

        if (a_iFlashAddr <= 773)
        {
            bFlashByte = m_bFlash[a_iFlashAddr];
        }
        else if (a_iFlashAddr >= 774 && a_iFlashAddr < 799)
        {
            bFlashByte = m_bSGData[a_iFlashAddr - 774];
        }
        else if (a_iFlashAddr >= 800 && a_iFlashAddr < 1122)
        {
            bFlashByte = m_bFiveTone[a_iFlashAddr - 800];
        }
        else
        {
            // Addresses outside every region, or at the last byte of the SG or five-tone area,
            // return false before any byte is read or written.
            return bRes;
        }

        // The word is assembled high byte first. For example, bytes 0x12 then 0x34 give 0x1234.
        shFlashByte = (ushort)(bFlashByte << 8);

        if (a_iFlashAddr <= 773)
        {
            shFlashByte |= m_bFlash[a_iFlashAddr + 1];
        }
        else if (a_iFlashAddr >= 774 && a_iFlashAddr <= 799)
        {
            shFlashByte |= m_bSGData[a_iFlashAddr - 773];
        }
        else if (a_iFlashAddr >= 800 && a_iFlashAddr <= 1122)
        {
            shFlashByte |= m_bFiveTone[a_iFlashAddr - 799];
        }
        else
        {
            return bRes;
        }

        // 取 得 용 Mask 생 성
        for (int i = 0; i < a_iBitCount; ++i)
        {
            shMask |= shTemp;
            shTemp <<= 1;
        }
        // 取 득 용 Mask 起 처 gh
        shMask <<= a_iStartBit;

        // Mask Not-> 設定用 Byte 値 Mask
        shInMask = (ushort)(shMask ^ 0xFFFF);

        // Eeprom値 - 設定用 Byte値 Masking
        shFlashByte &= shInMask;

        // a_bData를 Byte 단위로 의사
        shFlashByte |= (ushort)(a_ushData << a_iStartBit);

        //HighLow 처리
        bHigh = (byte)((shFlashByte & 0xFF00) >> 8);

        // The two halves are written back through the same three-way address map used to read
        // them.
        if (a_iFlashAddr <= 773)
        {
            m_bFlash[a_iFlashAddr] = bHigh;
        }
        else if (a_iFlashAddr >= 774 && a_iFlashAddr <= 799)
        {
            m_bSGData[a_iFlashAddr - 774] = bHigh;
        }
        else if (a_iFlashAddr >= 800 && a_iFlashAddr <= 1122)
        {
            m_bFiveTone[a_iFlashAddr - 800] = bHigh;
        }

        if (a_iFlashAddr <= 773)
        {
            m_bFlash[a_iFlashAddr + 1] = (byte)(shFlashByte & 0x00FF);
        }
        else if (a_iFlashAddr >= 774 && a_iFlashAddr <= 799)
        {
            m_bSGData[a_iFlashAddr - 773] = (byte)(shFlashByte & 0x00FF);
        }
        else if (a_iFlashAddr >= 800 && a_iFlashAddr <= 1122)
        {
            m_bFiveTone[a_iFlashAddr - 799] = (byte)(shFlashByte & 0x00FF);
        }

        bRes = true;

        return bRes;
    }

    /// <summary>
    /// Rom Eeprom(2Byte 値) 設定
    /// </summary>
    /// <param name="a_iPage"></param>
    /// <param name="a_iStartAddr"></param>
    /// <param name="a_iStartBit"></param>
    /// <param name="a_iBitCount"></param>
    /// <param name="a_ushData"></param>
    public bool Set2byteFlashDataPage(int a_iPage, int a_iStartAddr, int a_iStartBit, int a_iBitCount, ushort a_ushData)
    {
        bool bRes = false;
        // 可変 변수초기 .
        byte bFlashByte = 0x00;
        ushort shFlashByte = 0x0000;
        ushort shMask = 0x0000;
        ushort shInMask = 0x0000;
        ushort shTemp = 0x0001;
        byte bHigh = 0x00;
        int iAddr = 0;

        // 범 囲 Out 寺 : PAGE 終端
        if (m_iFlashPage < a_iPage)
        {
            return bRes; // -1
        }

        // 범 囲 Out 小理 : サ イ ズ 終端
        if (m_iPageSize <= a_iStartAddr + 1)
        {
            return bRes; // -1
        }

        // Address 取 得
        iAddr = a_iPage * m_iPageSize;
        iAddr += a_iStartAddr;
        bFlashByte = m_bFlash[iAddr];
        shFlashByte = (ushort)(bFlashByte << 8);
        shFlashByte |= m_bFlash[iAddr + 1];

        // 取 득 용 Mask 생 성
        for (int i = 0; i < a_iBitCount; ++i)
        {
            shMask |= shTemp;
            shTemp <<= 1;
        }
        // 取 득 용 Mask 起 처 gh
        shMask <<= a_iStartBit;

        // Mask Not-> 設定用 Byte 値 Mask
        shInMask = (ushort)(shMask ^ 0xFFFF);

        // Eeprom値 - 設定用 Byte値 Masking
        shFlashByte &= shInMask;

        // a_bData를 Byte 단位로 소사
        shFlashByte |= (ushort)(a_ushData << a_iStartBit);

        //HighLow 처理
        bHigh = (byte)((shFlashByte & 0xFF00) >> 8);
        m_bFlash[iAddr] = bHigh;
        m_bFlash[iAddr + 1] = (byte)(shFlashByte & 0x00FF);

        bRes = true;

        return bRes;
    }
    #endregion 2Byte Get/Set (Flash Rom) : 2011.09.05 추가

    #region Rom SG 데이터 획득
    /// <summary>
    /// Rom SG(Byte 値) 획득
    /// </summary>
    /// <param name="a_iSGAddr"></param>
    /// <param name="a_iStartBit"></param>
    /// <param name="a_iBitCount"></param>
    /// <returns></returns>
    public byte GetSGData(int a_iSGAddr, int a_iStartBit, int a_iBitCount)
    {
        // 可変 변수초기화.
        byte bData = 0xFF;
        byte bMask = 0x00;
        byte bTemp = 0x01;

        // Address 取 得
        // 범 囲 Out 처 : サイズ 終端
        if (m_iSGSize <= a_iSGAddr)
        {
            return bData; // 255
        }
        bData = m_bSGData[a_iSGAddr];

        // 取 得 용 Mask 생성
        for (int i = 0; i < a_iBitCount; ++i)
        {
            bMask |= bTemp;
            bTemp <<= 1;
        }

        // 取 得 용 Mask 適 処 リ
        bMask <<= a_iStartBit;
        bData &= bMask;

        // 値〜 加 工 処 Ü : 切 捨 処 理
        bData >>= a_iStartBit;

        // 値返 却
        return bData;
    }

    /// <summary>
    /// Formats an SG level byte as text. a_iIndex selects the unit: 0 dBuV(EMF), 1 dBuV(PD), 2
    /// uV(EMF), 3 uV(PD), 4 dBm. Any other index returns a single space.
    /// </summary>
    public string GetStrSGInfo(byte a_bData, int a_iIndex)
    {
        string szData = " ";
        int iData = a_bData;
        double dData = 0.0;
        double dRes = 0.0;

        // Bit 7 is a sign flag and the low 7 bits are the magnitude (sign-magnitude, not two's
        // complement). For example, 0x85 is -5 and 0x05 is +5.
        if ((a_bData & 0x80) > 0)
        {
            iData &= 0x7F;
            iData *= -1;
        }

        switch (a_iIndex)
        {
            case 0:
                dRes = iData;
                szData = String.Format("{0:0} dBuV(EMF)", dRes);
                break;
            case 1:
                // The PD reading is 6 dB below the EMF reading. For example, 40 becomes 34
                // dBuV(PD).
                dRes = iData - 6;
                szData = String.Format("{0:0} dBuV(PD)", dRes);
                break;
            case 2:
                dRes = iData;
                // This converts dB to a voltage ratio with 10^(dB/20). For example, 40 dBuV gives
                // 10^2 = 100.00 uV.
                dData = dRes / 20.0;
                dRes = Math.Pow(10, dData);
                szData = String.Format("{0:#0.00} uV(EMF)", dRes);
                break;
            case 3:
                dRes = iData - 6;
                dData = dRes / 20.0;
                dRes = Math.Pow(10, dData);
                szData = String.Format("{0:#0.00} uV(PD)", dRes);
                break;
            case 4:
                // The dBm value is the stored value offset by -113. For example, 40 gives -73 dBm.
                dRes = iData - 113;
                szData = String.Format("{0:0} dBm", dRes);
                break;
            default:
                break;
        }

        // A "+" is added only to strictly positive results. Zero gets no sign, and negative values
        // already carry "-" from the format. For the uV units, dRes holds the computed voltage,
        // which is never negative, so those results get "+" whenever the voltage is above zero.
        if (dRes > 0)
        {
            szData = "+" + szData;
        }

        return szData;
    }
    #endregion Rom SG 데이터 획득

    #region Rom SG 데이터 설정
    /// <summary>
    /// Rom SG(Byte 値) 設定
    /// </summary>
    /// <param name="a_iSGAddr"></param>
    /// <param name="a_iStartBit"></param>
    /// <param name="a_iBitCount"></param>
    /// <param name="a_bData"></param>
    public bool SetSGData(int a_iSGAddr, int a_iStartBit, int a_iBitCount, byte a_bData)
    {
        bool bRes = false;
        // 可変 변수초기화.
        byte bSGByte = 0x00;
        byte bMask = 0x00;
        byte bInMask = 0x00;
        byte bTemp = 0x01;

        // Address 取 得
        // 범 囲 Out 처 理 : サイズ 終端
        if (m_iSGSize <= a_iSGAddr)
        {
            return bRes; // false
        }
        bSGByte = m_bSGData[a_iSGAddr];

        // 取 득 용 Mask 생 성
        for (int i = 0; i < a_iBitCount; ++i)
        {
            bMask |= bTemp;
            bTemp <<= 1;
        }
        // 取 득 용 Mask 起 処 理
        bMask <<= a_iStartBit;

        // Mask Not-> 設定用 Byte 値 Mask
        bInMask = (byte)(bMask ^ 0xFF);

        // Eeprom値 - 設定用 Byte 値 Masking
        bSGByte &= bInMask;

        // a_bData를 Byte 단位로 処理 Ü
        bSGByte |= (byte)(a_bData << a_iStartBit);

        // Only the selected bits of this SG byte change. The rest of the byte is kept from the
        // value read above.
        m_bSGData[a_iSGAddr] = bSGByte;

        bRes = true;

        return bRes;
    }
    #endregion Rom SG 데이터 설정

    #region File Read/Write
    /// <summary>
    /// FILE Read
    /// </summary>
    /// <param name="a_strFilePath"></param>
    /// <returns></returns>
    public bool ReadFile(string a_strFilePath)
    {
        bool bRes = false;
        // The arrays are passed by ref, so the reader may replace these fields with new array
        // instances.
        bRes = m_clCEFile.Read(a_strFilePath, ref m_bEeprom, ref m_bFlash, ref m_bSGData, ref m_bFiveTone);
        return bRes;
    }

    /// <summary>
    /// FILE Read
    /// </summary>
    /// <param name="a_strFilePath"></param>
    /// <returns></returns>
    public bool ReadFileSilent(string a_strFilePath)
    {
        bool bRes = false;
        // This is the same as ReadFile but calls the file helper's silent read, passing the same
        // four arrays by ref.
        bRes = m_clCEFile.ReadSilent(a_strFilePath, ref m_bEeprom, ref m_bFlash, ref m_bSGData, ref m_bFiveTone);
        return bRes;
    }

    /// <summary>
    /// FILE Write
    /// </summary>
    /// <param name="a_strFilePath"></param>
    /// <returns></returns>
    public bool WriteFile(string a_strFilePath)
    {
        bool bRes = false;
        // All four areas go to one file through the helper, in the order EEPROM, flash, SG,
        // five-tone.
        bRes = m_clCEFile.Write(a_strFilePath, m_bEeprom, m_bFlash, m_bSGData, m_bFiveTone);
        return bRes;
    }
    #endregion File Read/Write

    #region DataCopy()
    /// <summary>
    /// DataCopy
    /// </summary>
    /// <param name="a_bEeprom"></param>
    /// <param name="a_bFlash"></param>
    /// <param name="a_bSG"></param>
    /// <param name="a_bFiveTone"></param>
    /// <returns></returns>
    public bool DataCopy(byte[] a_bEeprom, byte[] a_bFlash, byte[] a_bSG, byte[] a_bFiveTone)
    {
        // This starts true and becomes false only in the catch block.
        bool blnRet = true;
        int iEEp = 0;
        int iFlash = 0;

        // Copy lengths come from the sizes given at construction, not from the source arrays. Each
        // source must be at least this long.
        iEEp = (m_iEepWord + 1) * 2;
        iFlash = (m_iFlashPage + 1) * m_iPageSize;

        try
        {
            // The copies run in order, so if a later source is too short, the earlier areas have
            // already been overwritten when false is returned.
            Buffer.BlockCopy(a_bEeprom, 0, m_bEeprom, 0, iEEp);
            Buffer.BlockCopy(a_bFlash, 0, m_bFlash, 0, iFlash);
            Buffer.BlockCopy(a_bSG, 0, m_bSGData, 0, m_iSGSize);
            Buffer.BlockCopy(a_bFiveTone, 0, m_bFiveTone, 0, m_iFifeToneSize);
        }
        catch (Exception)
        {
            // A false result does not roll back areas that were copied before the failure.
            blnRet = false;
        }

        return blnRet;
    }
    #endregion DataCopy()
}
