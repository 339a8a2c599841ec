/*
 * Manages the two five-tone pages of the main screen, page 2 for the system grid and page 3 for
 * the decode grid, and moves their values between the grids and the flash data of
 * channelSettingForm. Loading fills the grids while m_5ToneSystemRefresh is set, so the decode
 * grid's CellChanged handler does not treat the fill as an edit. A user edit sets the page's
 * change flag, shows the edited title and enables that page's Apply button. Apply saves only a
 * changed page and sets m_blChangeFlg, OK applies and then closes the page's panel, and Cancel
 * reloads the page; all three end in fiveTone_ClearChanged. fiveTone_GetPage maps a button sender
 * to its page.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace CE99
{
    public partial class mainScreen : System.Windows.Forms.Form
    {
        /// <summary>
        /// fiveToneSystem_FormInit scales column widths, row heights and the grid height by m_fZoom
        /// only while this is false.
        /// </summary>
        private bool m_5ToneScreenCreateFlg;    // гриды 5-тон уже масштабированы
        /// <summary>
        /// While true, fiveToneDecodeFlexGrid_CellChanged ignores cell changes; code that fills
        /// either grid sets it around the fill.
        /// </summary>
        private bool m_5ToneSystemRefresh;      // идёт заполнение гридов из памяти
        private bool m_5ToneSystemChangeFlg;    // стр. 2 изменена
        private bool m_5ToneDecodeChangeFlg;    // стр. 3 изменена

        #region 5-тон общие
        /// <summary>
        /// Text that is not in the list gives 0, so unknown cell text counts as the first entry.
        /// </summary>
        private int fiveTone_GetValue(string[] list, string text)
        {
            int i = Array.IndexOf(list, text);
            return i < 0 ? 0 : i;
        }

        // за концом списка - снова строка 0
        private string fiveTone_GetString(string[] list, int index)
        {
            // Callers that cycle pass the current index + 1: with a three-entry list, index 3
            // returns entry 0.
            return index < list.Length ? list[index] : list[0];
        }

        /// <summary>
        /// A cell holding anything but a bool, such as null or text, reads as unchecked.
        /// </summary>
        private bool fiveTone_GetChecked(C1FlexGrid fg, int row, int col)
        {
            return fg[row, col] is bool && (bool)fg[row, col];
        }

        private void fiveTone_SetChecked(C1FlexGrid fg, int row, int col, bool value)
        {
            fg[row, col] = value;
        }

        /// <summary>
        /// Any page other than 2 is treated as the decode page; the Apply button is left as it is,
        /// and callers enable it themselves.
        /// </summary>
        private void fiveTone_SetChanged(int page, string title)
        {
            if (page == 2)
            {
                m_5ToneSystemChangeFlg = true;
                dcp5ToneSystem.TextTab = title;
            }
            else
            {
                m_5ToneDecodeChangeFlg = true;
                dcp5ToneDecode.TextTab = title;
            }
        }

        // снять отметку изменения страницы
        private void fiveTone_ClearChanged(int page)
        {
            if (page == 2)
            {
                m_5ToneSystemChangeFlg = false;
                dcp5ToneSystem.TextTab = FIVETONESYSTEM_TITLE;
            }
            else
            {
                m_5ToneDecodeChangeFlg = false;
                dcp5ToneDecode.TextTab = FIVETONEDECODE_TITLE;
            }
            // Apply is disabled as well, so after a load, Apply or Cancel the page shows no
            // pending edit.
            FiveTone_ApplyEnable(page, false);
        }

        private void FiveTone_ApplyEnable(int page, bool enable)
        {
            (page == 2 ? fiveToneSystemApplyButton : fiveToneDecodeApplyButton).Enabled = enable;
        }

        /// <summary>
        /// Returning the page's own Cancel button lets a caller invoke fiveToneCancelButton_Click
        /// with a sender that fiveTone_GetPage maps back to this page.
        /// </summary>
        private Control FiveTone_GetCancelButtonControl(int page)
        {
            return page == 2 ? fiveToneSystemCancelButton : fiveToneDecodeCancelButton;
        }

        /// <summary>
        /// Copies the top-left block of texts, rows by cols, into the grid; texts must be at least
        /// that large in both dimensions, or the indexing throws.
        /// </summary>
        private void FiveTone_SetCellString(C1FlexGrid fg, string[,] texts, int rows, int cols)
        {
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    fg[r, c] = texts[r, c];
                }
            }
        }

        private string fiveToneSystem_GetKeyWord(object sender)
        {
            return "Ce99_Signaling\\HLP_5TONE_SYSTEM.htm";
        }

        private string fiveToneDecode_GetKeyWord(object sender)
        {
            return "Ce99_Signaling\\HLP_5TONE_DECODE.htm";
        }

        /// <summary>
        /// getToipcUri builds a file URI for keyWord under st_FilePash, and topicsBrowser navigates
        /// to it.
        /// </summary>
        private void fiveTone_TopicKeyWord(string keyWord)
        {
            topicsBrowser.Url = new Uri(getToipcUri(st_FilePash, keyWord));
        }

        private void fiveTone_HelpKeyWord(string keyWord)
        {
            fiveTone_TopicKeyWord(keyWord);
        }

        private void fiveToneSystem_HelpKeyWord(object sender)
        {
            fiveTone_HelpKeyWord(fiveToneSystem_GetKeyWord(sender));
        }

        private void fiveTone_LoadData()
        {
            fiveToneSystem_LoadData();
            // fiveToneSystem_LoadData sets the refresh flag itself, so only the decode load is
            // wrapped here; both change marks are cleared after both grids are filled.
            m_5ToneSystemRefresh = true;
            fiveToneDecode_LoadData();
            m_5ToneSystemRefresh = false;
            fiveTone_ClearChanged(2);
            fiveTone_ClearChanged(3);
        }

        private void fiveTone_SaveData()
        {
            fiveToneSystem_SaveData();
            fiveToneDecode_SaveData();
        }

        // ENC-запись, названная выделенной строкой, в relatedItemGrid
        private void showfivetoneEncodeItem(object sender, int index)
        {
            string name = ((fiveToneList)sender).fiveToneList_GetItem(index);
            string code = "";
            int n;
            // Only names of the form "ENC - n" with a numeric n are read; Substring(6) skips the
            // six-character prefix, and any other name shows an empty value.
            if (name.StartsWith("ENC - ") && int.TryParse(name.Substring(6), out n))
            {
                // байт 0: число цифр (младшая тетрада), далее цифры по тетрадам (старшая первой)
                int addr = 1003 + 6 * (n - 1);
                // Record n starts at 1003 + 6 * (n - 1), so ENC - 2 starts at 1009; the loop also
                // stops after 10 digits.
                int count = this.channelSettingForm.m_ceRomDataObj.GetFlashData(addr, 0, 4);
                for (int i = 0; i < count && i < 10; i++)
                {
                    // Digit i comes from byte addr + 1 + i / 2, from the high nibble for even i
                    // and the low nibble for odd i, so digits 0 and 1 share addr + 1. Each nibble
                    // is printed in hex, so values 10 to 15 show as A to F.
                    code += string.Format("{0:X}", this.channelSettingForm.m_ceRomDataObj.GetFlashData(
                        addr + 1 + i / 2, (i % 2 == 0) ? 4 : 0, 4));
                }
            }
            relatedItemGrid.Rows.Count = 2;
            relatedItemGrid[0, 0] = "Параметр";
            relatedItemGrid[0, 1] = "Значение";
            relatedItemGrid[1, 0] = name;
            relatedItemGrid[1, 1] = code;
        }

        // 2 = стр. системы (по кнопке), иначе 3
        private int fiveTone_GetPage(object sender)
        {
            // Only the three system buttons give page 2; any other sender, including the decode
            // buttons and the control passed by the decode key handler, gives page 3.
            return (sender == fiveToneSystemOKButton || sender == fiveToneSystemCancelButton
                || sender == fiveToneSystemApplyButton) ? 2 : 3;
        }

        private void fiveToneApplyButton_Click(object sender, EventArgs e)
        {
            int page = fiveTone_GetPage(sender);
            // An unchanged page is not written and does not set m_blChangeFlg, but its marks are
            // still cleared below.
            if (page == 2 ? m_5ToneSystemChangeFlg : m_5ToneDecodeChangeFlg)
            {
                if (page == 2)
                {
                    fiveToneSystem_SaveData();
                }
                else
                {
                    fiveToneDecode_SaveData();
                }
                m_blChangeFlg = true;
            }
            fiveTone_ClearChanged(page);
        }

        private void fiveToneOKButton_Click(object sender, EventArgs e)
        {
            // The page is saved first; then its docked panel is closed if it has one, and that
            // page's help topic is shown.
            fiveToneApplyButton_Click(sender, e);
            if (fiveTone_GetPage(sender) == 2)
            {
                dcp5ToneSystem.ParentDocked?.Close();
                fiveTone_TopicKeyWord(fiveToneSystem_GetKeyWord(sender));
            }
            else
            {
                dcp5ToneDecode.ParentDocked?.Close();
                fiveTone_TopicKeyWord(fiveToneDecode_GetKeyWord(sender));
            }
        }

        // страница заново читается из памяти, панель остаётся открытой
        private void fiveToneCancelButton_Click(object sender, EventArgs e)
        {
            int page = fiveTone_GetPage(sender);
            if (page == 2)
            {
                fiveToneSystem_LoadData();
            }
            else
            {
                // Only the decode load needs the flag set here, because fiveToneSystem_LoadData
                // sets it itself.
                m_5ToneSystemRefresh = true;
                fiveToneDecode_LoadData();
                m_5ToneSystemRefresh = false;
            }
            fiveTone_ClearChanged(page);
        }
        #endregion

        #region 5-тон система
        private void fiveToneSystem_FormInit()
        {
            C1FlexGrid fg = this.fiveToneSystemFlexGrid;
            int i, j;
            // Redraw stays off and the refresh flag stays on until the layout is finished, so the
            // header and row-number writes neither repaint cell by cell nor count as edits.
            fg.Redraw = false;
            m_5ToneSystemRefresh = true;

            // заголовок: 2 строки
            string[,] _str = new string[,]
            {
                { "№", "Формат", "Монитор", "Кан SW", "Авто\nсброс", "Бип",
                    "Код 1", "Код 2", "Код 3", "Поток", "ANI",
                    "Опции", "", "", "", "", "", "", "" },
                { "", "", "", "", "", "", "", "", "", "", "",
                    "1", "2", "3", "4", "5", "6", "7", "8" }
            };
            // Header texts fill only the fixed rows; the array has 2 rows and 19 columns, so the
            // grid must not have more.
            FiveTone_SetCellString(fg, _str, fg.Rows.Fixed, fg.Cols.Count);

            // Если экран write first
            if (this.m_5ToneScreenCreateFlg == false)
            {
                for (j = 0; j < fg.Cols.Count; j++)
                {
                    fg.Cols[j].Width = (int)Math.Floor((fg.Cols[j].Width * m_fZoom));
                }
                for (i = 0; i < fg.Rows.Count; i++)
                {
                    // A height of -1 means the row uses the default height, so its displayed
                    // height is scaled instead: at m_fZoom 1.25, a displayed height of 20 becomes
                    // 25.
                    if (fg.Rows[i].Height == -1)
                    {
                        fg.Rows[i].Height = (int)Math.Floor((fg.Rows[i].HeightDisplay * m_fZoom));
                    }
                    else
                    {
                        fg.Rows[i].Height = (int)Math.Floor((fg.Rows[i].Height * m_fZoom));
                    }
                }
                fg.Size = new System.Drawing.Size(fg.Width,
                    (int)Math.Floor((float)(fg.Height * m_fZoom)));
            }

            // объединение ячеек заголовка
            fg.AllowMerging = AllowMergingEnum.Custom;
            // Columns 0 to 10 each merge down through the fixed rows into one header cell; row 0
            // across columns 11 to 18 becomes one caption above the option numbers in row 1.
            for (j = 0; j <= 10; j++)
            {
                fg.MergedRanges.Add(fg.GetCellRange(0, j, fg.Rows.Fixed - 1, j));
            }
            fg.MergedRanges.Add(fg.GetCellRange(0, 11, 0, 18));

            // номера строк 1..16
            for (i = 2; i < fg.Rows.Count; i++)
            {
                // Data rows start at grid row 2, after the two header rows, so row 2 shows 1.
                fg[i, 0] = (i - 2 + 1);
            }
            m_5ToneSystemRefresh = false;
            fg.Redraw = true;
        }

        // двойник fiveToneSystem_SaveData
        private void fiveToneSystem_LoadData()
        {
            C1FlexGrid fg = this.fiveToneSystemFlexGrid;
            // Holds the 21 fields of one row. Field i is read at t_name_5ToneSystem_Addr[i] plus 6
            // per row, with the table's start bit and bit count.
            byte[] data = new byte[21];
            int num_grid_row = fg.Rows.Count - fg.Rows.Fixed;

            m_5ToneSystemRefresh = true;
            for (int cell_row = 0; cell_row < num_grid_row; cell_row++)
            {
                for (int i = 0; i < 21; i++)
                {
                    data[i] = this.channelSettingForm.m_ceRomDataObj.GetFlashData(
                        t_name_5ToneSystem_Addr[i] + 6 * cell_row,
                        t_name_5ToneSystem_StartBit[i],
                        t_name_5ToneSystem_BitNum[i]);
                }
                int r = cell_row + 2;
                // A field value past the end of its list shows the list's first string.
                fg[r, 1] = fiveTone_GetString(FIVETONESYSTEM_STR_TONEFORMAT, data[0]);
                fg[r, 2] = fiveTone_GetString(FIVETONESYSTEM_STR_MONISW, data[1]);
                fg[r, 3] = fiveTone_GetString(FIVETONESYSTEM_STR_CHSW, data[2]);
                fg[r, 9] = fiveTone_GetString(FIVETONESYSTEM_STR_FLOW, data[8]);
                fg[r, 10] = fiveTone_GetString(FIVETONESYSTEM_STR_ANI, data[9]);
                // коды: флаг в полях 18..20, значение 0..19 = E01..E20
                for (int c = 6; c <= 8; c++)
                {
                    int v = data[c - 1];
                    // Code column c takes its value from field c - 1 (fields 5 to 7) and its flag
                    // from field c + 12 (fields 18 to 20). A zero flag or a value over 19 shows
                    // entry 0; otherwise the cell shows entry v + 1, so flag 1 with v 0 shows
                    // entry 1.
                    fg[r, c] = FIVETONESYSTEM_STR_COD[(data[c + 12] == 0 || v > 19) ? 0 : v + 1];
                }
                foreach (int c in new int[] { 4, 5, 11, 12, 13, 14, 15, 16, 17, 18 })
                {
                    // Check columns 4, 5 and 11 to 18 take fields 3, 4 and 10 to 17; any nonzero
                    // value shows as checked.
                    fiveTone_SetChecked(fg, r, c, data[c - 1] != 0);
                }
            }
            m_5ToneSystemRefresh = false;
        }
        #endregion

        #region 5-тон декодер
        /// <summary>
        /// Acts on decode cell (row, col) only when fiveToneDecode_BeforeCellChange allows it. It
        /// toggles check columns 3, 10 and 11, steps list columns 4 to 9 to their next entry, and
        /// asks for a choice in column 2.
        /// </summary>
        private void fiveToneDecode_CellChange(int row, int col)
        {
            C1FlexGrid fg = this.fiveToneDecodeFlexGrid;
            // lists[col - 4] gives the list for columns 4 to 9 in this order.
            string[][] lists = { FIVETONEDECODE_STR_CALLDISP, FIVETONEDECODE_STR_MUTEMODE,
                FIVETONEDECODE_STR_SCAN, FIVETONEDECODE_STR_BEEPTONE,
                FIVETONEDECODE_STR_BEEPMODE, FIVETONEDECODE_STR_STUN };

            if (fiveToneDecode_BeforeCellChange(row, col) == false)
            {
                return;
            }
            // A non-text cell is looked up as "", which fiveTone_GetValue maps to entry 0.
            string p_index = fg[row, col] is string ? fg[row, col].ToString() : "";
            int m;

            switch (col)
            {
                case 3:
                case 10:
                case 11:
                    fiveTone_SetChecked(fg, row, col, !fiveTone_GetChecked(fg, row, col));
                    break;
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    // On the last entry, m + 1 equals the list length, and fiveTone_GetString
                    // wraps it to entry 0.
                    m = fiveTone_GetValue(lists[col - 4], p_index);
                    fg[row, col] = fiveTone_GetString(lists[col - 4], m + 1);
                    break;
                case 2:
                    // место в списке ChoiceTranspond: Выкл, Вызов код, ID код, затем ENC в работе
                    m = fiveTone_GetValue(FIVETONEDECODE_STR_TRANSPOND, p_index);
                    // Entries 21 and 22 map to places 1 and 2; every other entry starts at place
                    // 0.
                    int pos = (m == 21) ? 1 : (m == 22) ? 2 : 0;
                    // An ENC entry m counts only if ENC m is in use. Its place is 3 plus the
                    // number of used ENC entries below it: m = 5 with ENC 2 and 4 in use gives
                    // place 5.
                    if (m >= 1 && m <= 20 && fiveTone_EncUsed(m))
                    {
                        pos = 3;
                        for (int i = 1; i < m; i++)
                        {
                            if (fiveTone_EncUsed(i))
                            {
                                pos++;
                            }
                        }
                    }
                    // fiveToneDecode_ChoiceTranspond takes the place and returns an index into
                    // FIVETONEDECODE_STR_TRANSPOND; the cell is rewritten only when that index
                    // differs from the current one.
                    int no = fiveToneDecode_ChoiceTranspond(pos);
                    if (no != m)
                    {
                        fg[row, col] = FIVETONEDECODE_STR_TRANSPOND[no];
                    }
                    break;
            }
        }

        // ENC-n занята (число цифр не 0)
        private bool fiveTone_EncUsed(int n)
        {
            // n = 1 reads byte 1003, and each later ENC record is 6 bytes further, as in
            // showfivetoneEncodeItem.
            return this.channelSettingForm.m_ceRomDataObj.GetFlashData(1003 + 6 * (n - 1), 0, 4) != 0;
        }

        private void fiveToneDecodeFlexGrid_CellChanged(object sender, RowColEventArgs e)
        {
            C1FlexGrid fg = this.fiveToneDecodeFlexGrid;
            // заполнение и ячейки заголовка не считаются изменением
            if (this.m_5ToneSystemRefresh == false && e.Row >= fg.Rows.Fixed && e.Col >= fg.Cols.Fixed)
            {
                fiveTone_SetChanged(3, mainScreen.FIVETONEDECODE_TITLE_CHECK);
                this.FiveTone_ApplyEnable(3, true);
            }
        }

        private void fiveToneDecodeFlexGrid_DoubleClick(object sender, EventArgs e)
        {
            C1FlexGrid fg = this.fiveToneDecodeFlexGrid;
            // Double-click and Space act on the cell under the cursor through the same
            // fiveToneDecode_CellChange path.
            fiveToneDecode_CellChange(fg.Row, fg.Col);
        }

        private void fiveToneDecodeFlexGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            C1FlexGrid fg = this.fiveToneDecodeFlexGrid;
            if (e.KeyChar == ' ')
            {
                fiveToneDecode_CellChange(fg.Row, fg.Col);
            }
        }

        // вводится только код (колонка 1)
        private void fiveToneDecodeFlexGrid_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Every other cell changes only through fiveToneDecode_CellChange, never by in-place
            // editing.
            e.Cancel = !(e.Col == 1 && fiveToneDecode_BeforeCellChange(e.Row, e.Col));
        }

        private void fiveToneDecodeFlexGrid_AfterEdit(object sender, RowColEventArgs e)
        {
            C1FlexGrid fg = this.fiveToneDecodeFlexGrid;
            if (fg[e.Row, e.Col] is string)
            {
                // A typed code is stored upper-case before fiveToneDecode_CodeCheck sees it.
                fg[e.Row, e.Col] = fg[e.Row, e.Col].ToString().ToUpper();
            }
            fiveToneDecode_CodeCheck(e.Row, e.Col);
        }

        private void fiveToneDecode_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Passing the decode Cancel button makes fiveTone_GetPage return 3, so Escape
                // reloads the decode page.
                this.fiveToneCancelButton_Click(FiveTone_GetCancelButtonControl(3), null);
            }
            else if (e.KeyCode == Keys.F1)
            {
                this.fiveToneDecode_HelpKeyWord(sender);
            }
        }

        private void fiveToneDecode_Enter(object sender, EventArgs e)
        {
            // Moving focus onto a button keeps the current help topic; any other control shows the
            // decode topic.
            if (!(sender is Button))
            {
                fiveTone_TopicKeyWord(fiveToneDecode_GetKeyWord(sender));
            }
        }
        #endregion
    }
}
