using System;
using System.Globalization;
using System.IO;

namespace CE99
{
    /// <summary>
    /// CEIni: settings file beside the program ("[Setting]" / "DefSplit=5.0")
    /// </summary>
    public class CEIni
    {
        private const string KEY_DEFSPLIT = "DefSplit=";
        private string m_strPath;

        public CEIni(string a_strPath)
        {
            m_strPath = a_strPath;
        }

        // 0.0 when the file or the key is missing or unreadable
        public double GetIniDefSplit()
        {
            try
            {
                foreach (string strLine in File.ReadAllLines(m_strPath))
                {
                    if (strLine.Trim().StartsWith(KEY_DEFSPLIT))
                    {
                        return double.Parse(strLine.Trim().Substring(KEY_DEFSPLIT.Length), CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception)
            {
            }
            return 0.0;
        }

        // an unwritable file is left as it is
        public void SetIniDefSplit(double a_dblSplit)
        {
            try
            {
                File.WriteAllText(m_strPath, "[Setting]\r\n" + KEY_DEFSPLIT + a_dblSplit.ToString(CultureInfo.InvariantCulture) + "\r\n");
            }
            catch (Exception)
            {
            }
        }
    }
}
