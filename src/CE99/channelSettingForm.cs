/*
 * Builds a window around one C1FlexGrid of 18 rows by 19 columns: two merged header rows, then
 * sixteen channel rows whose number (row minus one) sits in fixed column 0. The public arrays hold
 * the grid state, indexed by grid row and column. checkBoxReflection and enableDisableReflection
 * copy those arrays into the cells, and ToggleCell flips one entry and then calls the matching
 * reflection, so the arrays stay the source the cells are redrawn from. Mouse-down on column 0,
 * double-click and Space all reach ToggleCell. BeforeEdit keeps the editor away from column 0 and
 * the check columns, and AfterEdit checks typed frequencies in columns 3 and 4 against the numeric
 * buffers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace CE99
{
    /// <summary>
    /// channelSettingForm: channel grid (2 header rows + 16 channel rows) and the data image
    /// </summary>
    public class channelSettingForm : System.Windows.Forms.Form
    {
        // Rom Data
        public CERomData m_ceRomDataObj = new CERomData(511, 3, 256, 26, 323);

        public C1FlexGrid channelSettingGrid;
        public fileDataForm fileDataForm;
        public bool m_blFileDataOpen;

        // grid state (index = grid row / column)
        public bool[] m_blEnableDisableBuf = new bool[18];
        /// <summary>
        /// Indexed [grid row, grid column]; checkBoxReflection reads only rows 2..17 and the
        /// columns in st_CheckCols, so the header rows and the other columns carry no meaning here.
        /// </summary>
        public bool[,] m_blCheckBoxFlg = new bool[18, 19];
        /// <summary>
        /// Indexed by grid row, like the transmit buffer below; AfterEdit stores each parsed
        /// receive value here and writes it back into the cell when the text in column 3 does not
        /// parse.
        /// </summary>
        public double[] m_dblChnSetReceiveColBuf = new double[18];
        public double[] m_dblChnSetTransmitColBuf = new double[18];
        public int m_iBandNum;
        public bool theFifToneFlg;

        // column 16 lists: CTCSS mode / five-tone mode
        public string m_strChnSetSigNumBuf;
        public string m_strChnSetSigNumBuf2;

        // undo buffers (reset by fromDatatoGrid)
        public string[,] m_strUndoBuf;
        public bool[,] m_bUndoEnableBuf;
        public bool[,] m_bUndoColorbuf;
        public int m_iUndoCounter;
        public int m_iUndoExecutCounter;
        public bool m_UndoFlg;

        /// <summary>
        /// The nine columns that hold bool cells. IsCheckCol, ToggleCell, BeforeEdit and
        /// checkBoxReflection all read this one list, so a column added here becomes toggleable, is
        /// kept out of the editor and is redrawn, all at once.
        /// </summary>
        private static readonly int[] st_CheckCols = { 1, 7, 8, 10, 11, 12, 14, 17, 18 };
        /// <summary>
        /// One header per grid column, in column order; the constructor reads indexes 0..18, so the
        /// count must stay equal to Cols.Count.
        /// </summary>
        private static readonly string[] st_Headers = { "Кан", "Выбор", "Шаг/Сигн", "Прием МГц", "Передача МГц",
            "CTCSS/DCS Пер", "CTCSS/DCS Пр", "Инверс", "Эхо", "Скрем", "Скан", "Прескан", "Повтор", "Пауза",
            "Приор", "BCL", "Сигн №", "VOX", "APCO" };
        /// <summary>
        /// Fifty tones; the constructor turns each into "C-" plus the tone with one decimal, so
        /// 67.0 gives "C-67.0".
        /// </summary>
        private static readonly double[] st_Ctcss = { 67.0, 69.3, 71.9, 74.4, 77.0, 79.7, 82.5, 85.4, 88.5,
            91.5, 94.8, 97.4, 100.0, 103.5, 107.2, 110.9, 114.8, 118.8, 123.0, 127.3, 131.8, 136.5, 141.3,
            146.2, 151.4, 156.7, 159.8, 162.2, 165.5, 167.9, 171.3, 173.8, 177.3, 179.9, 183.5, 186.2,
            189.9, 192.8, 196.6, 199.5, 203.5, 206.5, 210.7, 218.1, 225.7, 229.1, 233.6, 241.8, 250.3, 254.1 };

        /// <summary>
        /// Named grid styles created once in the constructor; enableDisableReflection only swaps
        /// which of the two a channel row uses.
        /// </summary>
        private CellStyle m_csEnable;
        private CellStyle m_csDisable;

        public channelSettingForm()
        {
            int i = 0;
            string strList = "";

            channelSettingGrid = new C1FlexGrid();
            channelSettingGrid.Dock = DockStyle.Fill;
            // 18 rows = 2 fixed header rows + 16 channels; column 0 is the fixed channel-number
            // column.
            channelSettingGrid.Rows.Count = 18;
            channelSettingGrid.Rows.Fixed = 2;
            channelSettingGrid.Cols.Count = 19;
            channelSettingGrid.Cols.Fixed = 1;

            // headers: one text over both fixed rows
            channelSettingGrid.AllowMerging = AllowMergingEnum.Custom;
            // With Custom merging only the ranges in MergedRanges merge, so each header text is
            // written to both fixed rows and that two-row range is then added.
            for (i = 0; i < 19; i++)
            {
                channelSettingGrid[0, i] = st_Headers[i];
                channelSettingGrid[1, i] = st_Headers[i];
                channelSettingGrid.MergedRanges.Add(channelSettingGrid.GetCellRange(0, i, 1, i));
            }
            // channel numbers
            for (i = 2; i < 18; i++)
            {
                // Row 2 shows "1" and row 17 shows "16".
                channelSettingGrid[i, 0] = (i - 1).ToString();
            }

            // lists
            channelSettingGrid.Cols[2].ComboList = "Ш5|Ш4|У";
            channelSettingGrid.Cols[9].ComboList = "В|Н";
            channelSettingGrid.Cols[15].ComboList = "--|BCLO|BTLO";
            // Builds "0|1|...|15", sixteen pause choices for column 13.
            strList = "0";
            for (i = 1; i < 16; i++)
            {
                strList += "|" + i.ToString();
            }
            channelSettingGrid.Cols[13].ComboList = strList;
            // same text as fromDatatoGrid writes
            strList = "------";
            foreach (double dblTone in st_Ctcss)
            {
                strList += "|C-" + dblTone.ToString("f1");
            }
            // Both tone columns share this one list, whose first entry "------" comes before the
            // fifty tones.
            channelSettingGrid.Cols[5].ComboList = strList;
            channelSettingGrid.Cols[6].ComboList = strList;

            // After the loop the first list is "-|2-01|...|2-16", and the second starts with
            // "|5-01". Putting the first in front therefore gives "-|2-01|...|2-16|5-01|...|5-16"
            // with no doubled separator. Neither list is assigned to a column here.
            m_strChnSetSigNumBuf = "-";
            m_strChnSetSigNumBuf2 = "";
            for (i = 1; i <= 16; i++)
            {
                m_strChnSetSigNumBuf += "|2-" + i.ToString("00");
                m_strChnSetSigNumBuf2 += "|5-" + i.ToString("00");
            }
            m_strChnSetSigNumBuf2 = m_strChnSetSigNumBuf + m_strChnSetSigNumBuf2;

            m_csEnable = channelSettingGrid.Styles.Add("enable");
            m_csEnable.BackColor = SystemColors.Window;
            m_csDisable = channelSettingGrid.Styles.Add("disable");
            m_csDisable.BackColor = Color.LightGray;

            channelSettingGrid.MouseDown += channelSettingGrid_MouseDown;
            channelSettingGrid.DoubleClick += channelSettingGrid_DoubleClick;
            channelSettingGrid.KeyDown += channelSettingGrid_KeyDown;
            channelSettingGrid.BeforeEdit += channelSettingGrid_BeforeEdit;
            channelSettingGrid.AfterEdit += channelSettingGrid_AfterEdit;

            // The file-data window is created but not shown here.
            fileDataForm = new fileDataForm();

            Text = "Настройка каналов";
            Controls.Add(channelSettingGrid);
        }

        /// <summary>
        /// m_blCheckBoxFlg -> check cells
        /// </summary>
        public void checkBoxReflection()
        {
            // Rewrites every check cell of all sixteen channel rows, not only the one that
            // changed.
            for (int i = 2; i < 18; i++)
            {
                foreach (int iCol in st_CheckCols)
                {
                    channelSettingGrid[i, iCol] = m_blCheckBoxFlg[i, iCol];
                }
            }
        }

        /// <summary>
        /// m_blEnableDisableBuf -> disabled rows greyed
        /// </summary>
        public void enableDisableReflection()
        {
            for (int i = 2; i < 18; i++)
            {
                // The style covers columns 1..18 only, so the fixed channel-number cell keeps its
                // own look; a false entry greys the rest of the row.
                channelSettingGrid.GetCellRange(i, 1, i, 18).Style = m_blEnableDisableBuf[i] ? m_csEnable : m_csDisable;
            }
        }

        private bool IsCheckCol(int a_iCol)
        {
            return Array.IndexOf(st_CheckCols, a_iCol) >= 0;
        }

        // double-click / Space: toggles a check cell, or the channel's enable on column 0
        private void ToggleCell(int a_iRow, int a_iCol)
        {
            // Row -1 (no current cell) and the two header rows stop here.
            if (a_iRow < 2 || a_iRow > 17)
            {
                return;
            }
            if (a_iCol == 0)
            {
                // the first channel stays enabled
                if (a_iRow != 2)
                {
                    // Only the row's style changes; its check flags and values are kept as they
                    // were.
                    m_blEnableDisableBuf[a_iRow] = !m_blEnableDisableBuf[a_iRow];
                    enableDisableReflection();
                }
            }
            else if (IsCheckCol(a_iCol))
            {
                // The flag is flipped and the whole grid is redrawn from the array, so a check
                // cell set directly in the grid without updating the array is overwritten here.
                m_blCheckBoxFlg[a_iRow, a_iCol] = !m_blCheckBoxFlg[a_iRow, a_iCol];
                checkBoxReflection();
            }
        }

        // column 0 is fixed, so the grid does not select it by itself
        private void channelSettingGrid_MouseDown(object sender, MouseEventArgs e)
        {
            int iRow = 0;
            int iY = 0;

            // Clicks to the right of column 0 are left to the grid's own selection.
            if (e.X >= channelSettingGrid.Cols[0].Width)
            {
                return;
            }
            // Adds row heights from row 0 until the next row would pass e.Y. With every row 20
            // pixels high, a click at Y=45 passes rows 0 and 1 (iY 40) and stops at row 2, channel
            // 1.
            while (iRow < 18 && iY + channelSettingGrid.Rows[iRow].HeightDisplay <= e.Y)
            {
                iY += channelSettingGrid.Rows[iRow++].HeightDisplay;
            }
            // Clicks in the header rows or below the last row select nothing.
            if (iRow >= 2 && iRow < 18)
            {
                channelSettingGrid.Row = iRow;
                channelSettingGrid.Col = 0;
            }
        }

        private void channelSettingGrid_DoubleClick(object sender, EventArgs e)
        {
            // Uses the current cell; for column 0, MouseDown has just set it.
            ToggleCell(channelSettingGrid.Row, channelSettingGrid.Col);
        }

        private void channelSettingGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                ToggleCell(channelSettingGrid.Row, channelSettingGrid.Col);
                // Marks the key handled so the grid does not act on Space itself.
                e.Handled = true;
            }
        }

        // columns 3 and 4: a number becomes the last good value (m_dblChnSet…ColBuf, filled by
        // fromDatatoGrid), other text goes back to it; "---.-----" in column 4 stays
        private void channelSettingGrid_AfterEdit(object sender, RowColEventArgs e)
        {
            double dblValue = 0;
            // The buffer is picked before the column check; for columns other than 3 and 4 it is
            // not used.
            double[] dblBuf = (e.Col == 3) ? m_dblChnSetReceiveColBuf : m_dblChnSetTransmitColBuf;
            string strText = channelSettingGrid[e.Row, e.Col].ToString();

            // In column 4 the dashed placeholder is kept as typed and the buffer is left
            // untouched.
            if ((e.Col != 3 && e.Col != 4) || (e.Col == 4 && strText == "---.-----"))
            {
                return;
            }
            // Parsing follows the current culture, so the decimal separator typed must be that
            // culture's.
            if (double.TryParse(strText, out dblValue))
            {
                // Typing "146.0" stores 146.0 for the row; typing "abc" goes to the else branch
                // and puts the last stored number back into the cell.
                dblBuf[e.Row] = dblValue;
            }
            else
            {
                channelSettingGrid[e.Row, e.Col] = dblBuf[e.Row];
            }
        }

        // check columns and column 0 are not edited by the editor
        private void channelSettingGrid_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (e.Col == 0 || IsCheckCol(e.Col))
            {
                // Cancelling keeps the editor closed, so these cells change only through
                // ToggleCell.
                e.Cancel = true;
            }
        }
    }
}
