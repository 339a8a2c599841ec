/*
 * Converts two 5-tone settings pages between C1FlexGrid grids and flash data held in
 * channelSettingForm.m_ceRomDataObj. The system grid is saved as one packed record per data row, 6
 * address units apart. The decode grid is loaded and saved as five 19-field records, 7 address
 * units apart, plus one group record shown in grid row 7. Each field's position comes from
 * parallel tables of address, start bit and bit count indexed by field number. Mouse and key
 * handlers route edits through the cell-change methods, and a changed page is reported to the
 * apply button of section 2.
 */
using System;
using System.Drawing;

namespace CE99
{
    public partial class mainScreen : System.Windows.Forms.Form
    {
        #region 5-тон системная комбинация 규
        /// <summary>
        /// Walks every data row of the system grid, turns each cell's display text or check state
        /// into a numeric field value, and writes each value to flash through SetFlashData, field
        /// by field.
        /// </summary>
        private void fiveToneSystem_SaveData()
        {
            int cell_col = 0;
            int cell_row = 0;
            string str_txt;
            // One slot per field of a record, indexed by cell_col 0..20, and reused for every row.
            // The slot after index 20 is never written.
            double[] data = new double[5 * 4 + 1];

            // форма FlexGrid
            C1.Win.C1FlexGrid.C1FlexGrid fg = this.fiveToneSystemFlexGrid;
            // количество строк 
            int num_grid_row = fg.Rows.Count - fg.Rows.Fixed;

            // Data rows start at grid row 2, after the two header rows, so cell_row 0 is grid row
            // 2.
            for (cell_row = 0; cell_row < num_grid_row; cell_row++)
            {
                // строки для конвертирования в записанное данные 
                int garid_row = cell_row + 2;
                for (cell_col = 0; cell_col < 21; cell_col++)
                {
                    int conv_col = cell_col + 1;
                    // Only grid columns 1..18 are read as text. Fields for columns 19..21 start
                    // from empty text and compute their own input further down.
                    if (conv_col < 4 * 4 + 3)
                    {
                        try
                        {
                            // получить содержание
                            str_txt = fg[garid_row, conv_col].ToString();
                        }
                        catch
                        {
                            // A cell whose value is null makes ToString throw; such a cell is
                            // treated as empty text.
                            str_txt = "";
                        }
                    }
                    else
                    {
                        //5비트구성은 존재하지 않는다
                        str_txt = "";
                    }

                    //그리드의 index값을 변경시킨다
                    switch (conv_col)
                    {
                        case 1:
                            data[cell_col] = fiveTone_GetValue(FIVETONESYSTEM_STR_TONEFORMAT, str_txt);
                            break;
                        case 2:
                            data[cell_col] = fiveTone_GetValue(FIVETONESYSTEM_STR_MONISW, str_txt);
                            break;
                        case 3:
                            data[cell_col] = fiveTone_GetValue(FIVETONESYSTEM_STR_CHSW, str_txt);
                            break;
                        case 4:
                        case 5:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                        case 17:
                        case 18:
                            // Check-box columns are stored as a single 0 or 1 value.
                            if (fiveTone_GetChecked(fg, garid_row, conv_col) == false)
                            {
                                //비트 연결에서 0으로 리세트 시킨다
                                //Set bit connection to 0
                                data[cell_col] = 0;
                            }
                            else
                            {
                                data[cell_col] = 1;
                            }
                            break;
                        case 6:
                        case 7:
                        case 8:
                            data[cell_col] = fiveTone_GetValue(FIVETONESYSTEM_STR_COD, str_txt);
                            // The code index is shifted down by one, so 1..20 is stored as 0..19.
                            // Anything else, including 0, is stored as 21; for example 5 becomes 4
                            // and 0 becomes 21.
                            if ((data[cell_col] >= 1) && (data[cell_col] <= 20))
                            {
                                data[cell_col]--;
                            }
                            else
                            {
                                data[cell_col] = 21;
                            }
                            break;
                        case 9:
                            data[cell_col] = fiveTone_GetValue(FIVETONESYSTEM_STR_FLOW, str_txt);
                            break;
                        case 10:
                            data[cell_col] = fiveTone_GetValue(FIVETONESYSTEM_STR_ANI, str_txt);
                            break;
                        case 19:
                            // Fields 19..21 hold no column of their own. Each records whether code
                            // column 6, 7 or 8 holds a non-zero code: a code of 0 gives 0 and any
                            // other code gives 1.
                            str_txt = fg[garid_row, 6].ToString();
                            data[cell_col] = fiveTone_GetValue(FIVETONESYSTEM_STR_COD, str_txt);
                            if (data[cell_col] == 0)
                            {
                                data[cell_col] = 0;
                            }
                            else
                            {
                                data[cell_col] = 1;
                            }
                            break;
                        case 20:
                            str_txt = fg[garid_row, 7].ToString();
                            data[cell_col] = fiveTone_GetValue(FIVETONESYSTEM_STR_COD, str_txt);
                            if (data[cell_col] == 0)
                            {
                                data[cell_col] = 0;
                            }
                            else
                            {
                                data[cell_col] = 1;
                            }
                            break;
                        case 21:
                            str_txt = fg[garid_row, 8].ToString();
                            data[cell_col] = fiveTone_GetValue(FIVETONESYSTEM_STR_COD, str_txt);
                            if (data[cell_col] == 0)
                            {
                                data[cell_col] = 0;
                            }
                            else
                            {
                                data[cell_col] = 1;
                            }
                            break;
                        default:
                            // A column number outside the cases above skips the flash write for
                            // that field.
                            continue;
                    }
                    // The field's base address is offset by 6 for each row, so row 2 of the grid
                    // writes at base + 12. The double value is cast to byte before writing.
                    this.channelSettingForm.m_ceRomDataObj.SetFlashData(
                        t_name_5ToneSystem_Addr[cell_col] + 6 * cell_row,
                        t_name_5ToneSystem_StartBit[cell_col],
                        t_name_5ToneSystem_BitNum[cell_col],
                        (byte)data[cell_col]);
                }
            }
        }
        /// <summary>
        /// Изменяет значение ячейки грида 5-тон системы
        /// </summary>
        /// <param name="row">Вариант</param>
        /// <param name="col">Колонка</param>
        private void fiveToneSystem_CellChange(
            int row,
            int col)

        {
            // форма FlexGrid
            C1.Win.C1FlexGrid.C1FlexGrid fg = this.fiveToneSystemFlexGrid;

            string p_index;

            // A cell that is empty or holds a non-string value is looked up as empty text.
            if (fg[row, col] is string)
            {
                p_index = fg[row, col].ToString();
            }
            else
            {
                p_index = "";
            }

            switch (col)
            {
                // Check-box columns invert their current state. This branch marks the page changed
                // and enables apply itself.
                case 4:
                case 5:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                    // чекбокс转换
                    bool p_checked = fiveTone_GetChecked(fg, row, col);
                    fiveTone_SetChecked(fg, row, col, !p_checked);
                    fiveTone_SetChanged(2, mainScreen.FIVETONESYSTEM_TITLE_CHECK);
                    this.FiveTone_ApplyEnable(2, true);
                    break;
                case 2:
                    // Steps the cell to the entry after its current value in the list. The text
                    // written back is whatever fiveTone_GetString returns for that next index.
                    int m = fiveTone_GetValue(FIVETONESYSTEM_STR_MONISW, p_index);
                    fg[row, col] = fiveTone_GetString(FIVETONESYSTEM_STR_MONISW, m + 1);
                    break;
                case 3:
                    m = fiveTone_GetValue(FIVETONESYSTEM_STR_CHSW, p_index);
                    fg[row, col] = fiveTone_GetString(FIVETONESYSTEM_STR_CHSW, m + 1);
                    break;
                case 9:
                    m = fiveTone_GetValue(FIVETONESYSTEM_STR_FLOW, p_index);
                    fg[row, col] = fiveTone_GetString(FIVETONESYSTEM_STR_FLOW, m + 1);
                    break;
                case 10:
                    m = fiveTone_GetValue(FIVETONESYSTEM_STR_ANI, p_index);
                    fg[row, col] = fiveTone_GetString(FIVETONESYSTEM_STR_ANI, m + 1);
                    break;
                case 1:
                    m = fiveTone_GetValue(FIVETONESYSTEM_STR_TONEFORMAT, p_index);
                    fiveToneList f = new fiveToneList();
                    // Grid row 2 is choice №1, so the title number is the data row counted from 1.
                    string p_title = string.Format("тон таблица №(№={0:d})",
                        row - 2 + 1);
                    f.fiveToneList_SetList(
                       p_title,
                        FIVETONESYSTEM_STR_TONEFORMAT, m);
                    // The dialog is modal, so the selection is read only after it closes, and the
                    // form is disposed straight after.
                    f.ShowDialog();
                    int p_no = f.fiveToneList_GetList();
                    f.Dispose();
                    // The cell is rewritten only when the user picked a different entry than the
                    // one shown.
                    if (m != p_no)
                    {
                        fg[row, col] = fiveTone_GetString(FIVETONESYSTEM_STR_TONEFORMAT, p_no);
                    }
                    break;
                case 6:
                case 7:
                case 8:
                    m = fiveTone_GetValue(FIVETONESYSTEM_STR_COD, p_index);
                    f = new fiveToneList();
                    p_title = string.Format("тон таблица №(№={0:d})",
                        row - 2 + 1);
                    // обработка события для fiveTone
                    f.showfivetoneEncodeItem += new CE99.fiveToneList.fiveToneListEventHandler(showfivetoneEncodeItem);
                    // The dialog lists the popup variant of the code strings, but the chosen index
                    // is written back as text from FIVETONESYSTEM_STR_COD. Both lists must
                    // therefore share the same index order.
                    f.fiveToneList_SetList(
                         p_title,
                        FIVETONESYSTEM_STR_COD_POPUP, m);
                    f.ShowDialog();
                    p_no = f.fiveToneList_GetList();
                    f.Dispose();
                    if (m != p_no)
                    {
                        fg[row, col] = fiveTone_GetString(FIVETONESYSTEM_STR_COD, p_no);
                    }
                    break;
            }
        }
        /// <summary>
        /// Чтобы 5톤 설정스타일 변형이 있을때, 적용 버튼을 열는다
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fiveToneSystemFlexGrid_CellChanged(
            object sender,
            C1.Win.C1FlexGrid.RowColEventArgs e)

        {
            // While m_5ToneSystemRefresh is true, cell changes are not reported. This keeps the
            // page from being marked changed while it is being filled.
            if (this.m_5ToneSystemRefresh == false)
            {
                fiveTone_SetChanged(2, mainScreen.FIVETONESYSTEM_TITLE_CHECK);
                this.FiveTone_ApplyEnable(2, true);
            }
        }

        private void fiveToneSystemFlexGrid_DoubleClick(
            object sender,
            EventArgs e)

        {
            // форма FlexGrid
            C1.Win.C1FlexGrid.C1FlexGrid fg = this.fiveToneSystemFlexGrid;
            // A double click edits the cell under the grid cursor, the same way a space key press
            // does.
            fiveToneSystem_CellChange(fg.Row, fg.Col);
        }

        private void fiveToneSystem_Enter(
            object sender,
            EventArgs e)

        {
            string p_KeyWord = "";
            p_KeyWord = fiveToneSystem_GetKeyWord(sender);

            // Buttons get no topic keyword update when they receive focus; every other control
            // passes its keyword to fiveTone_TopicKeyWord.
            if (sender is System.Windows.Forms.Button)
            {
            }
            else
            {
                fiveTone_TopicKeyWord(p_KeyWord);
            }
        }

        private void fiveToneSystemFlexGrid_KeyPress(
            object sender,
            System.Windows.Forms.KeyPressEventArgs e)

        {
            // форма FlexGrid
            C1.Win.C1FlexGrid.C1FlexGrid fg = this.fiveToneSystemFlexGrid;
            if (e.KeyChar == ' ')
            {
                fiveToneSystem_CellChange(fg.Row, fg.Col);
            }
        }

        private void fiveToneSystem_PreviewKeyDown(
            object sender,
            System.Windows.Forms.PreviewKeyDownEventArgs e)

        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                // Escape behaves like clicking the section 2 cancel button, with null event
                // arguments.
                this.fiveToneCancelButton_Click(FiveTone_GetCancelButtonControl(2), null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F1)
            {
                // F1 opens help for the keyword of the control that raised the key.
                this.fiveToneSystem_HelpKeyWord(sender);
            }
        }

        #endregion

        #region 5-тон ENC номер 규 程
        /// <summary>
        /// 5톤 엔코드 코드의 체크를 실시한다
        /// Делает проверку 5-тон encode номер
        /// </summary>
        /// <param name="code">Код 문자열</param>
        /// <returns>true, если код состоит только из 0-9, A-E, иначе false</returns>
        private bool fiveTone_CodeCheck(string code)
        {
            // Returns true only when every character is 0-9 or an uppercase A-E.
            string val;

            //0-9, A-E이외는 무시한다
            char[] trimChar = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E' };
            //선행하는 문자가 규정 외이면 제야한다
            val = code.TrimStart(trimChar);
            // TrimStart strips the whole leading run of allowed characters, so an empty remainder
            // means no other character was present. For example "12A" gives "" and true, while
            // "12F" leaves "F" and gives false. An empty code also returns true, and lowercase
            // letters fail.
            return val == "";
        }
        /// <summary>
        /// Очищает ячейку, если код не состоит из 0-9, A-E
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        private void fiveToneDecode_CodeCheck(
            int row,
            int col)

        {
            // форма FlexGrid
            C1.Win.C1FlexGrid.C1FlexGrid fg = this.fiveToneDecodeFlexGrid;
            // Only string cells are checked. A cell with any other value type keeps its content.
            if (fg[row, col] is string)
            {
                string tmp_str = fg[row, col].ToString();
                bool isConvert = fiveTone_CodeCheck(tmp_str);
                if (isConvert == false)
                {
                    fg[row, col] = "";
                }
            }
        }
        /// <summary>
        /// Shows a list of transpond choices and returns the code behind the user's pick. The fixed
        /// entries use codes 0, 21 and 22; ENC 1..20 appear only when their encode record exists in
        /// flash.
        /// </summary>
        private int fiveToneDecode_ChoiceTranspond(int index)
        {
            int no, i;
            string title = "Transpond ENC код";

            //케이스로 표시할 데어터를 변경시킨다
            mainScreen.ObjectDefault[] str_TransCode = {
                new mainScreen.ObjectDefault("Выкл", 0),
                new mainScreen.ObjectDefault("Вызов код", 21),
                new mainScreen.ObjectDefault("ID код", 22),
                new mainScreen.ObjectDefault("ENC - 1", 1),
                new mainScreen.ObjectDefault("ENC - 2", 2),
                new mainScreen.ObjectDefault("ENC - 3", 3),
                new mainScreen.ObjectDefault("ENC - 4", 4),
                new mainScreen.ObjectDefault("ENC - 5", 5),
                new mainScreen.ObjectDefault("ENC - 6", 6),
                new mainScreen.ObjectDefault("ENC - 7", 7),
                new mainScreen.ObjectDefault("ENC - 8", 8),
                new mainScreen.ObjectDefault("ENC - 9", 9),
                new mainScreen.ObjectDefault("ENC - 10", 10),
                new mainScreen.ObjectDefault("ENC - 11", 11),
                new mainScreen.ObjectDefault("ENC - 12", 12),
                new mainScreen.ObjectDefault("ENC - 13", 13),
                new mainScreen.ObjectDefault("ENC - 14", 14),
                new mainScreen.ObjectDefault("ENC - 15", 15),
                new mainScreen.ObjectDefault("ENC - 16", 16),
                new mainScreen.ObjectDefault("ENC - 17", 17),
                new mainScreen.ObjectDefault("ENC - 18", 18),
                new mainScreen.ObjectDefault("ENC - 19", 19),
                new mainScreen.ObjectDefault("ENC - 20", 20)};


            //エンコード番号の存在を確認
            //Check the encode number exists
            System.Collections.Generic.List<mainScreen.ObjectDefault> listView = new System.Collections.Generic.List<mainScreen.ObjectDefault>();
            //透信OFF、コール番号、IDコードは常に表示
            //Always show the transmit off, call number, ID code.
            listView.Add(str_TransCode[0]);
            // Call code (21) and ID code (22) are always offered, after "Off" (0).
            listView.Add(str_TransCode[1]);
            listView.Add(str_TransCode[2]);

            for (i = 0; i < 20; i++)
            {
                // ENC number i+1 is offered only when the 4-bit field at bit 0 of its record is
                // non-zero. The record for i lies at 1003 + 6 * i, so ENC-3 is read at 1015.
                int hasItem = this.channelSettingForm.m_ceRomDataObj.GetFlashData(1003 + 6 * i, 0, 4);
                if (hasItem != 0)
                {
                    listView.Add(str_TransCode[3 + i]);
                }
            }
            //データエンコード番号表示数分作成
            string[] fiveToneDecode_STR_TRANSPOND = new string[listView.Count];
            // The dialog gets only the display text, in the same order as listView, so a selected
            // position maps straight back to listView.
            for (i = 0; i < listView.Count; i++)
            {
                fiveToneDecode_STR_TRANSPOND[i] = (string)listView[i].obj;
            }
            //Show the FiveToneList selection dialog
            fiveToneList f = new fiveToneList();
            // обработка события для fiveTone
            f.showfivetoneEncodeItem += new CE99.fiveToneList.fiveToneListEventHandler(showfivetoneEncodeItem);
            // The index is the preselected position in this filtered list, not a code value.
            f.fiveToneList_SetList(title, fiveToneDecode_STR_TRANSPOND, index);

            f.ShowDialog();
            no = f.fiveToneList_GetList();
            f.Dispose();
            // Converts the picked position back to its code. For example, if only ENC-1 and ENC-3
            // exist, the list is Off, Call, ID, ENC-1, ENC-3, and position 4 returns 3.
            return (listView[no].def);
        }
        private void fiveToneDecode_HelpKeyWord(object sender)
        {
            string p_KeyWord = "";
            // Resolves the keyword for the control that raised the request and passes it to the
            // shared help lookup.
            p_KeyWord = this.fiveToneDecode_GetKeyWord(sender);
            this.fiveTone_HelpKeyWord(p_KeyWord);
        }
        /// <summary>
        /// 5-тон реут의 항목과 grid의 초기화를 실시한다
        /// </summary>
        private void fiveToneDecode_FormInit()
        {
            // форма FlexGrid
            C1.Win.C1FlexGrid.C1FlexGrid fg = this.fiveToneDecodeFlexGrid;
            //텍스트 영역의 설정_3
            fg.Redraw = false;
            // заголовок (Header)
            string[,] grid;
            string[,] _str;
            int i, j;

            // Two header rows, one string per column. In the second row only the entries under the
            // beep header carry text: "Тон" and "Реж" at columns 7 and 8.
            _str = new string[,]
            {
                { "№", "Код", "Подтв", "ID\nДекодер",
                    "вызова\nЗначок", "Отклпр\nзвук", "Скан",
                    "Бип", "    ", "Пора\nжение", "Авто\nпер", "Авар\nвых" },
                {"   ", "    ", "         ","          ",
                    "               ","          ","    ",
                    "Тон","Реж","    ","        ",""} 
            };
            grid = _str;
            // Header text fills every column of the fixed rows.
            FiveTone_SetCellString(fg,
                grid,
                fg.Rows.Fixed,
                fg.Cols.Count);

            //리드 폭의 수정
            fg.Cols[6].Width = (int)(Math.Floor(fg.Cols[6].Width * m_fZoom) + 12);
            // Columns 6 and 9 are scaled by the zoom and widened by 12 and 15 pixels each time
            // this method runs, whatever the value of m_5ToneScreenCreateFlg.
            fg.Cols[9].Width = (int)(Math.Floor(fg.Cols[9].Width * m_fZoom) + 15);

            // Если экран write first
            if (this.m_5ToneScreenCreateFlg == false)
            {
                // Zoom scaling of all columns, rows and grid height runs only while
                // m_5ToneScreenCreateFlg is false.
                for (j = 0; j < fg.Cols.Count; j++)
                {
                    fg.Cols[j].Width = (int)Math.Floor((fg.Cols[j].Width * m_fZoom));
                }
                // номер строки 높이의 조정
                for (i = 0; i < fg.Rows.Count; i++)
                {
                    // A height of -1 means the row uses the default height, so the displayed
                    // height is scaled instead.
                    if (fg.Rows[i].Height == -1)
                    {
                        //Zoom 率의 읽는다
                        fg.Rows[i].Height = (int)Math.Floor((fg.Rows[i].HeightDisplay * m_fZoom));
                    }
                    else
                    {
                        fg.Rows[i].Height = (int)Math.Floor((fg.Rows[i].Height * m_fZoom));
                    }
                }
                // высота грида по Zoom
                fg.Size = new System.Drawing.Size(fg.Width,
                    (int)Math.Floor((float)(fg.Height * m_fZoom)));
            }

            //Cell individual 셀 Merge
            fg.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            //01번째부터 06번째(옆으로)
            for (j = 0; j <= 6; j++)
            {
                //1번째부터 6번째(아래의 위치)
                C1.Win.C1FlexGrid.CellRange crg = fg.GetCellRange(0,
                                    j,
                                    fg.Rows.Fixed - 1,
                                    j);
                // Columns 0..6 each merge their two header cells vertically into one caption.
                fg.MergedRanges.Add(crg);
            }
            //07번째
            C1.Win.C1FlexGrid.CellRange crgr = fg.GetCellRange(0, 7, 0, 8);
            // Header row 0 spans columns 7 and 8, so one caption sits above the two sub-captions
            // in row 1.
            fg.MergedRanges.Add(crgr);
            //09번째부터 11번째(옆으로)
            for (j = 9; j < fg.Cols.Count; j++)
            {
                C1.Win.C1FlexGrid.CellRange crg = fg.GetCellRange(0,
                                    j,
                                    fg.Rows.Fixed - 1,
                                    j);
                fg.MergedRanges.Add(crg);
            }

            // Numbers rows 2..7 as 1..6. Row 7 is then relabelled "Grp", leaving five numbered
            // records and one group row.
            for (i = 2; i < 8; i++)
            {
                fg[i, 0] = (i - 2 + 1);
            }
            // запись Grp
            fg[7, 0] = "Grp";
            // стиль skyblue
            C1.Win.C1FlexGrid.CellStyle cs_skyblue = fg.Styles.Add("skyblue");
            // A light cyan background marks the group-row cells that have no setting.
            cs_skyblue.BackColor = System.Drawing.Color.FromArgb(210, 255, 255);// 하늘색
            //Group 옵션 텍스트 지정
            crgr = fg.GetCellRange(7, 1, 7, 2);
            // Group row code and transpond cells, columns 1..2. fiveToneDecode_BeforeCellChange
            // refuses edits to these.
            crgr.Style = cs_skyblue;
            //Group 옵션 체크 지정
            crgr = fg.GetCellRange(7, 10, 7, 10);
            // Group row column 10, also refused by fiveToneDecode_BeforeCellChange.
            crgr.Style = cs_skyblue;
            //텍스트 영역의 설정_4
            fg.Redraw = true;
        }

        /// <summary>
        /// Reads five decode records and the group record from flash and fills the decode grid.
        /// Fields 0..7 of a record are code digits, and fields 8..18 map to grid columns 2..12.
        /// </summary>
        private void fiveToneDecode_LoadData()
        {
            //0-9, A-E만 사용해서 int형으로 계산
            //use 0-9, A-E only, the calcuation of  int form
            int i = 0;
            int j = 0;
            string disp_str;
            // One slot per record field, reused for each of the five records.
            byte[] val_Code = new byte[19];
            byte[] val_Group = new byte[8];

            // форма FlexGrid
            C1.Win.C1FlexGrid.C1FlexGrid fg = this.fiveToneDecodeFlexGrid;


            int count = 5; //Всего 5

            for (j = 0; j < count; j++)
            {
                #region #화면 갱신 - #Code
                for (i = 0; i < 19; i++)
                {
                    // Record j's fields sit 7 address units after record j-1's.
                    val_Code[i] = this.channelSettingForm.m_ceRomDataObj.GetFlashData(t_name_5ToneDecode_Addr[i] + 7 * j,
                        t_name_5ToneDecode_StartBit[i],
                        t_name_5ToneDecode_BitNum[i]);
                }
                disp_str = "";
                // Digit fields are read from index 7 down to 0, so field 7 becomes the first
                // character shown.
                for (i = 7; i >= 0; i--)
                {
                    // Only values 0x0..0xE become hex digits; any other value, such as 0xF, adds
                    // nothing. For example, digits 7..0 = 1,2,A,F,F,F,F,F show "12A".
                    if ((0x00 <= val_Code[i]) && (val_Code[i] <= 0x0E))
                    {
                        disp_str += string.Format(
                            "{0:X}", val_Code[i]);
                    }
                    else
                    {
                        disp_str += "";
                    }

                }
                fg[2 + j, 1] = disp_str;
                #endregion
                // Field i appears in grid column i - 6, so field 8 goes to column 2 and field 18
                // to column 12.
                for (i = 8; i < 19; i++)
                {
                    int line_num = i - 8 + 2;
                    switch (line_num)
                    {
                        case 2:
                            // Field 8 is an on/off flag. When it is set, the list position shown
                            // is field 18 plus one, which mirrors how fiveToneDecode_SaveData
                            // splits the choice; for example a stored 2 shows entry 3.
                            if (val_Code[i] == 0)
                            {
                                disp_str = FIVETONEDECODE_STR_TRANSPOND[0];
                            }
                            else
                            {
                                try
                                {
                                    int p = val_Code[18] + 1;
                                    disp_str = FIVETONEDECODE_STR_TRANSPOND[p];
                                }
                                catch (Exception)
                                {
                                    // A stored index past the end of the list falls back to its
                                    // first entry.
                                    disp_str = FIVETONEDECODE_STR_TRANSPOND[0];
                                }
                            }
                            break;
                        case 4:
                            try
                            {
                                // An index that is out of range falls back to entry 0, here and in
                                // the lookups below.
                                disp_str = FIVETONEDECODE_STR_CALLDISP[val_Code[i]];
                            }
                            catch (Exception)
                            {
                                disp_str = FIVETONEDECODE_STR_CALLDISP[0];
                            }
                            break;
                        case 5:
                            try
                            {
                                disp_str = FIVETONEDECODE_STR_MUTEMODE[val_Code[i]];
                            }
                            catch (Exception)
                            {
                                disp_str = FIVETONEDECODE_STR_MUTEMODE[0];
                            }
                            break;
                        case 6:
                            try
                            {
                                disp_str = FIVETONEDECODE_STR_SCAN[val_Code[i]];
                            }
                            catch (Exception)
                            {
                                disp_str = FIVETONEDECODE_STR_SCAN[0];
                            }
                            break;
                        case 7:
                            try
                            {
                                disp_str = FIVETONEDECODE_STR_BEEPTONE[val_Code[i]];
                            }
                            catch (Exception)
                            {
                                disp_str = FIVETONEDECODE_STR_BEEPTONE[0];
                            }
                            break;
                        case 8:
                            try
                            {
                                disp_str = FIVETONEDECODE_STR_BEEPMODE[val_Code[i]];
                            }
                            catch (Exception)
                            {
                                disp_str = FIVETONEDECODE_STR_BEEPMODE[0];
                            }
                            break;
                        case 9:
                            try
                            {
                                disp_str = FIVETONEDECODE_STR_STUN[val_Code[i]];
                            }
                            catch (Exception)
                            {
                                disp_str = FIVETONEDECODE_STR_STUN[0];
                            }
                            break;
                        case 3:
                        case 10:
                        case 11:
                            // Columns 3, 10 and 11 are check boxes: 0 leaves them unchecked,
                            // anything else checks them.
                            if (val_Code[i] == 0)
                            {
                                fiveTone_SetChecked(fg, 2 + j, line_num, false);
                            }
                            else
                            {
                                fiveTone_SetChecked(fg, 2 + j, line_num, true);
                            }
                            // Check boxes are set directly, so the text assignment after the
                            // switch is skipped.
                            continue;
                        case 12:
                        // Field 18 has no column of its own; it is shown only through column 2.
                        default:
                            continue;
                    }
                    fg[2 + j, line_num] = disp_str;
                }

            }
            //읽어 들이기(Group)Cell
            for (i = 0; i < 8; i++)
            {
                // The group record has fixed addresses with no per-record offset. Its 8 fields
                // fill row 7 in this order: check box at column 3, list text at columns 4..9,
                // check box at column 11.
                val_Group[i] = this.channelSettingForm.m_ceRomDataObj.GetFlashData(t_name_5ToneDecodeGroup_Addr[i],
                    t_name_5ToneDecodeGroup_StartBit[i],
                    t_name_5ToneDecodeGroup_BitNum[i]);
            }
            //표시된체크 넣기
            if (val_Group[0] == 0)
            {
                fiveTone_SetChecked(fg, 7, 3, false);
            }
            else
            {
                fiveTone_SetChecked(fg, 7, 3, true);
            }
            //이하데이터 리드
            fg[7, 4] = FIVETONEDECODE_STR_CALLDISP[val_Group[1]];
            fg[7, 5] = FIVETONEDECODE_STR_MUTEMODE[val_Group[2]];
            fg[7, 6] = FIVETONEDECODE_STR_SCAN[val_Group[3]];
            fg[7, 7] = FIVETONEDECODE_STR_BEEPTONE[val_Group[4]];
            fg[7, 8] = FIVETONEDECODE_STR_BEEPMODE[val_Group[5]];
            fg[7, 9] = FIVETONEDECODE_STR_STUN[val_Group[6]];

            if (val_Group[7] == 0)
            {
                fiveTone_SetChecked(fg, 7, 11, false);
            }
            else
            {
                fiveTone_SetChecked(fg, 7, 11, true);
            }
        }
        /// <summary>
        /// 5-тон 디코드 데이터를 레지스터에 저장
        /// </summary>
        private void fiveToneDecode_SaveData()
        {
            int cell_col = 0;
            int cell_row = 0;
            string str_txt;
            // Only the first 19 slots are used. They are reused for every record and then for the
            // group record.
            byte[] data = new byte[5 * 20 + 4 + 1];

            // форма FlexGrid
            C1.Win.C1FlexGrid.C1FlexGrid fg = this.fiveToneDecodeFlexGrid;

            #region код ENC №
            int p_count = 5;//Всего 5
            for (cell_row = 0; cell_row < p_count; cell_row++)
            {
                //строка грида (после двух строк заголовка)
                int grid_row = cell_row + 2;

                //Код 
                str_txt = "";
                // A code cell that is not a string is saved as an empty code.
                if (fg[grid_row, 1] is string)
                {
                    str_txt = fg[grid_row, 1].ToString();
                }
                // The first character of the code goes to field 7 and later ones go to lower
                // fields. Unused positions get 0x0F. For example, "12A" stores 1, 2, 0xA in fields
                // 7..5 and 0xF in fields 4..0. Characters beyond the eighth are not stored.
                for (cell_col = 7; cell_col >= 0; cell_col--)
                {
                    data[cell_col] = 0x0F;
                    if (str_txt.Length != 0)
                    {
                        string p_str = str_txt.Substring(0, 1);
                        // byte.Parse with AllowHexSpecifier throws FormatException for a character
                        // that is not a hex digit.
                        data[cell_col] = byte.Parse(p_str, System.Globalization.NumberStyles.AllowHexSpecifier);
                        str_txt = str_txt.Remove(0, 1);
                    }
                }
                for (cell_col = 8; cell_col < 19; cell_col++)
                {
                    int conv_col = cell_col - 8 + 2;
                    str_txt = "";
                    // Column 12 is never read as text here; field 18 is derived from column 2
                    // below.
                    if (conv_col < 12 && fg[grid_row, conv_col] is string)
                    {
                        // 그리드 값 취득
                        str_txt = fg[grid_row, conv_col].ToString();
                    }

                    //그리드의 index값을 변경시킨다
                    switch (conv_col)
                    {
                        case 2:
                            data[cell_col] = (byte)fiveTone_GetValue(FIVETONEDECODE_STR_TRANSPOND, str_txt);
                            // Field 8 keeps only whether the transpond choice is non-zero.
                            data[cell_col] = (byte)((data[cell_col] == 0) ? 0 : 1);
                            break;
                        case 4:
                            data[cell_col] = (byte)fiveTone_GetValue(FIVETONEDECODE_STR_CALLDISP, str_txt);
                            break;
                        case 5:
                            data[cell_col] = (byte)fiveTone_GetValue(FIVETONEDECODE_STR_MUTEMODE, str_txt);
                            break;
                        case 6:
                            data[cell_col] = (byte)fiveTone_GetValue(FIVETONEDECODE_STR_SCAN, str_txt);
                            break;
                        case 7:
                            data[cell_col] = (byte)fiveTone_GetValue(FIVETONEDECODE_STR_BEEPTONE, str_txt);
                            break;
                        case 8:
                            data[cell_col] = (byte)fiveTone_GetValue(FIVETONEDECODE_STR_BEEPMODE, str_txt);
                            break;
                        case 9:
                            data[cell_col] = (byte)fiveTone_GetValue(FIVETONEDECODE_STR_STUN, str_txt);
                            break;
                        case 3:
                        case 10:
                        case 11:
                            if (fiveTone_GetChecked(fg, grid_row, conv_col) == false)
                            {
                                //비트 연결에서 0으로 리세트 시킨다
                                //Set bit connection to 0
                                data[cell_col] = 0;
                            }
                            else
                            {
                                data[cell_col] = 1;
                            }
                            break;
                        case 12:
                            // Field 18 stores the transpond list position minus one, so position 3
                            // saves a flag of 1 and a value of 2. fiveToneDecode_LoadData adds the
                            // one back.
                            data[cell_col] = (byte)fiveTone_GetValue(FIVETONEDECODE_STR_TRANSPOND, fg[grid_row, 2].ToString());
                            if (data[cell_col] != 0)
                            {
                                data[cell_col]--;
                            }
                            break;
                        default:
                            break;
                    }
                }
                // Every field of the record goes out with the record's 7-unit address offset.
                for (cell_col = 0; cell_col < 19; cell_col++)
                {
                    this.channelSettingForm.m_ceRomDataObj.SetFlashData(
                        t_name_5ToneDecode_Addr[cell_col] + 7 * cell_row,
                        t_name_5ToneDecode_StartBit[cell_col],
                        t_name_5ToneDecode_BitNum[cell_col],
                        data[cell_col]);
                }
            }
            #endregion

            #region 5-тон группо인식 4 データ保存
            //체크가 있으면 체크한다
            if (fiveTone_GetChecked(fg, 7, 3) == false)
            {
                data[0] = 0;
            }
            else
            {
                data[0] = 1;
            }

            // These cells are converted with ToString without a type check, so a null cell here
            // would throw.
            str_txt = fg[7, 4].ToString();
            data[1] = (byte)fiveTone_GetValue(FIVETONEDECODE_STR_CALLDISP, str_txt);
            str_txt = fg[7, 5].ToString();
            data[2] = (byte)fiveTone_GetValue(FIVETONEDECODE_STR_MUTEMODE, str_txt);
            str_txt = fg[7, 6].ToString();
            data[3] = (byte)fiveTone_GetValue(FIVETONEDECODE_STR_SCAN, str_txt);
            str_txt = fg[7, 7].ToString();
            data[4] = (byte)this.fiveTone_GetValue(FIVETONEDECODE_STR_BEEPTONE, str_txt);
            str_txt = fg[7, 8].ToString();
            data[5] = (byte)this.fiveTone_GetValue(FIVETONEDECODE_STR_BEEPMODE, str_txt);
            str_txt = fg[7, 9].ToString();
            data[6] = (byte)this.fiveTone_GetValue(FIVETONEDECODE_STR_STUN, str_txt);

            //체크 있음 마치, 체크 합니다
            if (fiveTone_GetChecked(fg, 7, 11) == false)
            {
                data[7] = 0;
            }
            else
            {
                data[7] = 1;
            }
            //Save Cell
            for (cell_col = 0; cell_col < 8; cell_col++)
            {
                // Group fields use their fixed addresses with no offset.
                this.channelSettingForm.m_ceRomDataObj.SetFlashData(
                t_name_5ToneDecodeGroup_Addr[cell_col],
                t_name_5ToneDecodeGroup_StartBit[cell_col],
                t_name_5ToneDecodeGroup_BitNum[cell_col],
                data[cell_col]);
            }
            #endregion
        }
        /// <summary>
        /// Returns false for the group row's code, transpond and column 10 cells, which hold no
        /// setting. Every other cell may change.
        /// </summary>
        private bool fiveToneDecode_BeforeCellChange(int row, int col)
        {
            if (row == 7)
            {
                switch (col)
                {
                    case 1:
                    case 2:
                    case 10:
                        return false;
                    default:
                        break;
                }
            }
            return true;
        }
        #endregion
    }
}
