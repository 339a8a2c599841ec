/*
 * Packs four byte areas into one file and unpacks them again, in the order EEPROM, flash, SG and
 * five-tone, with sizes fixed by the constructor. Offsets are running sums of the sizes: sizes 4,
 * 8, 2 and 1 put flash at offset 4, SG at 12 and five-tone at 14, in a 15-byte file. Read and
 * ReadSilent differ only in whether a refused file is reported in a message box.
 */
using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// CEFileInfo: one data file holding EEPROM, flash, SG and five-tone areas in that order
/// </summary>
public class CEFileInfo
{
    private int m_iEepBytes = 0;
    private int m_iFlashBytes = 0;
    private int m_iSGBytes = 0;
    private int m_iFiveToneBytes = 0;

    /// <summary>
    /// Sizes are in bytes; every later read and write copies exactly that many bytes per area.
    /// </summary>
    public CEFileInfo(int a_iEepBytes, int a_iFlashBytes, int a_iSGBytes, int a_iFiveToneBytes)
    {
        m_iEepBytes = a_iEepBytes;
        m_iFlashBytes = a_iFlashBytes;
        m_iSGBytes = a_iSGBytes;
        m_iFiveToneBytes = a_iFiveToneBytes;
    }

    /// <summary>
    /// FILE Read (tells the user when the file is refused)
    /// </summary>
    public bool Read(string a_strPath, ref byte[] a_bEeprom, ref byte[] a_bFlash, ref byte[] a_bSG, ref byte[] a_bFiveTone)
    {
        return ReadFile(a_strPath, ref a_bEeprom, ref a_bFlash, ref a_bSG, ref a_bFiveTone, true);
    }

    /// <summary>
    /// FILE Read (no message)
    /// </summary>
    public bool ReadSilent(string a_strPath, ref byte[] a_bEeprom, ref byte[] a_bFlash, ref byte[] a_bSG, ref byte[] a_bFiveTone)
    {
        return ReadFile(a_strPath, ref a_bEeprom, ref a_bFlash, ref a_bSG, ref a_bFiveTone, false);
    }

    /// <summary>
    /// FILE Write
    /// </summary>
    public bool Write(string a_strPath, byte[] a_bEeprom, byte[] a_bFlash, byte[] a_bSG, byte[] a_bFiveTone)
    {
        // The written file takes its size from the four configured sizes, not from the lengths of
        // the arrays passed in.
        byte[] bData = new byte[m_iEepBytes + m_iFlashBytes + m_iSGBytes + m_iFiveToneBytes];
        int iPos = 0;

        try
        {
            // A source array shorter than its area makes BlockCopy throw, and the catch returns
            // false. The file is written only after all four copies succeed.
            Buffer.BlockCopy(a_bEeprom, 0, bData, iPos, m_iEepBytes);
            iPos += m_iEepBytes;
            Buffer.BlockCopy(a_bFlash, 0, bData, iPos, m_iFlashBytes);
            iPos += m_iFlashBytes;
            Buffer.BlockCopy(a_bSG, 0, bData, iPos, m_iSGBytes);
            iPos += m_iSGBytes;
            Buffer.BlockCopy(a_bFiveTone, 0, bData, iPos, m_iFiveToneBytes);
            File.WriteAllBytes(a_strPath, bData);
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

    private bool ReadFile(string a_strPath, ref byte[] a_bEeprom, ref byte[] a_bFlash, ref byte[] a_bSG, ref byte[] a_bFiveTone, bool a_blMessage)
    {
        byte[] bData = null;
        int iPos = 0;

        try
        {
            // Any read failure, such as a missing file or denied access, returns false and leaves
            // the caller's arrays unchanged.
            bData = File.ReadAllBytes(a_strPath);
        }
        catch (Exception)
        {
            if (a_blMessage)
            {
                MessageBox.Show("Не удалось прочитать файл.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        // the length must match exactly; nothing is changed otherwise
        if (bData.Length != m_iEepBytes + m_iFlashBytes + m_iSGBytes + m_iFiveToneBytes)
        {
            if (a_blMessage)
            {
                MessageBox.Show("Неверный размер файла.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        // These copies run outside a try, so each target array must be at least its area's size. A
        // shorter one throws to the caller after the earlier areas have been filled.
        Buffer.BlockCopy(bData, iPos, a_bEeprom, 0, m_iEepBytes);
        iPos += m_iEepBytes;
        Buffer.BlockCopy(bData, iPos, a_bFlash, 0, m_iFlashBytes);
        iPos += m_iFlashBytes;
        Buffer.BlockCopy(bData, iPos, a_bSG, 0, m_iSGBytes);
        iPos += m_iSGBytes;
        Buffer.BlockCopy(bData, iPos, a_bFiveTone, 0, m_iFiveToneBytes);
        return true;
    }
}
