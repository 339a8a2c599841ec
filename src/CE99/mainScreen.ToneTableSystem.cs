/*
 * Runs the OK, Cancel and Apply buttons and input handling of two docked 2-tone editing panes on
 * the main form: a tone table of twenty frequency text boxes and a tone-system grid. OK and Apply
 * copy a pane's controls into the stored data through the ...ToData methods, and Cancel reloads
 * the controls from that data through the DataTo... methods. Before OK or Cancel closes a pane,
 * each sibling pane that is not visible is also stored or reloaded. State is shared through
 * per-pane dirty flags, the form-wide m_blChangeFlg, m_ToneCreatFlg (which stops reloads from
 * marking a pane dirty) and the m_strTextBoxN_Default fallback texts used by the table check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Common;
using System.Xml.XPath;
using System.Resources;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics;
using Infragistics.Designers;
using System.Data.SqlClient;
using System.Threading;
using C1.Win.C1FlexGrid;

namespace CE99
{
    public partial class mainScreen : System.Windows.Forms.Form
    {
        //2トーン基本編集
        private void toneTableOK_Click(object sender, EventArgs e)
        {
            // Only a pane with unsaved edits is checked and stored. An untouched pane leaves the
            // stored data and m_blChangeFlg as they are.
            if (m_blToneTable_NoSaveChangeFlg)
            {
                // The check has to run before TwoToneTBLToData. It rewrites every box either to a
                // formatted value inside the range or to that box's default text, so what gets
                // stored never holds text that failed the check.
                toneTable_FinelValueCheck();
                TwoToneTBLToData();
                // Each checked text becomes that box's new fallback. A later failed check restores
                // the last value accepted by OK or Apply, not the value that was loaded first.
                m_strTextBox1_Default = toneTableTextBox1.Text;
                m_strTextBox2_Default = toneTableTextBox2.Text;
                m_strTextBox3_Default = toneTableTextBox3.Text;
                m_strTextBox4_Default = toneTableTextBox4.Text;
                m_strTextBox5_Default = toneTableTextBox5.Text;
                m_strTextBox6_Default = toneTableTextBox6.Text;
                m_strTextBox7_Default = toneTableTextBox7.Text;
                m_strTextBox8_Default = toneTableTextBox8.Text;
                m_strTextBox9_Default = toneTableTextBox9.Text;
                m_strTextBox10_Default = toneTableTextBox10.Text;
                m_strTextBox11_Default = toneTableTextBox11.Text;
                m_strTextBox12_Default = toneTableTextBox12.Text;
                m_strTextBox13_Default = toneTableTextBox13.Text;
                m_strTextBox14_Default = toneTableTextBox14.Text;
                m_strTextBox15_Default = toneTableTextBox15.Text;
                m_strTextBox16_Default = toneTableTextBox16.Text;
                m_strTextBox17_Default = toneTableTextBox17.Text;
                m_strTextBox18_Default = toneTableTextBox18.Text;
                m_strTextBox19_Default = toneTableTextBox19.Text;
                m_strTextBox20_Default = toneTableTextBox20.Text;

                // Marks the whole document as modified. Only this branch sets it, so pressing OK
                // with no edits leaves the flag unchanged.
                m_blChangeFlg = true;
            }

            // The dirty flag, the tab title and the Apply button are reset on both paths, so the
            // pane shows as saved even when nothing was stored.
            m_blToneTable_NoSaveChangeFlg = false;
            dcp2ToneTable.TextTab = TONETABLE_TITLE;
            this.toneTableApplyButton.Enabled = false;
            
            // A floating pane is closed here. A docked pane is closed only at the end, after the
            // hidden sibling panes have been flushed to data.
            if (dcp2ToneTable.ParentFloating != null)
            {
                dcp2ToneTable.ParentFloating.Close();
            }

            //コントロール解放前にデータ退避
            if (!dcp2ToneSystem.IsVisible)
            {
                // A sibling pane that is not visible is written back now. Its unsaved edits would
                // otherwise be lost when its controls go away. The tab title is reset, but its
                // dirty flag is left as it is.
                TwoToneSysToData();
                dcp2ToneSystem.TextTab = TONESYSTEM_TITLE;
            }
            if (!dcp2ToneParameter.IsVisible)
            {
                TwoTonePramToData();
                dcp2ToneParameter.TextTab = TONEPARAMETER_TITLE;
            }
            if (!dcp2ToneEncode.IsVisible)
            {
                TwoToneEncToData();
                dcp2ToneEncode.TextTab = TONEENCODE_TITLE;
            }

            // A docked pane is closed last, so the flushes above still read live controls.
            if (dcp2ToneTable.ParentDocked != null)
            {
                dcp2ToneTable.ParentDocked.Close();
            }

            // Points the help browser at the topic page for this pane once the pane is closed.
            topicsBrowser.Url = new Uri(getToipcUri(st_FilePash, "Ce99_Signaling\\HLP_MNU_2TONC.htm"));
        }

        //2トーン基本編集
        private void toneTableCancel_Click(object sender, EventArgs e)
        {
            // When focus is outside this pane, the keystroke or click is passed to Alt_CDorp and
            // nothing is discarded or closed.
            if (!dcp2ToneTable.Control.ContainsFocus)
            {
                Alt_CDorp();
                return;
            }

            // Turns off change tracking while controls are refilled. Handlers such as
            // toneSystemCombo_TextChanged check this flag, so without it the reload would mark the
            // panes dirty again.
            m_ToneCreatFlg = false;

            // Refills the twenty text boxes from the stored data, which throws away every edit
            // made since the last OK or Apply.
            DataToTwoToneTBL();

            m_blToneTable_NoSaveChangeFlg = false;
            dcp2ToneTable.TextTab = TONETABLE_TITLE;
            this.toneTableApplyButton.Enabled = false;
            // As in OK, a floating pane closes first and a docked one closes after the sibling
            // panes are handled.
            if (dcp2ToneTable.ParentFloating != null)
            {
                dcp2ToneTable.ParentFloating.Close();
            }

            if (!dcp2ToneSystem.IsVisible)
            {
                // A hidden sibling pane is reloaded from data rather than stored, and its dirty
                // flag is cleared. Cancel therefore discards unsaved edits in every hidden pane,
                // not only in this one.
                DataToTwoToneSys();
                dcp2ToneSystem.TextTab = TONESYSTEM_TITLE;
                m_blToneSystem_NoSaveChangeFlg = false;
            }
            if (!dcp2ToneParameter.IsVisible)
            {
                DataToTwoTonePram();
                dcp2ToneParameter.TextTab = TONEPARAMETER_TITLE;
                m_blToneParam_NoSaveChangeFlg = false;
            }
            if (!dcp2ToneEncode.IsVisible)
            {
                DataToTwoToneEnc();
                dcp2ToneEncode.TextTab = TONEENCODE_TITLE;
                m_blToneEncode_NoSaveChangeFlg = false;
            }

            // Closes the docked pane only after all reloads are finished.
            if (dcp2ToneTable.ParentDocked != null)
            {
                dcp2ToneTable.ParentDocked.Close();
            }

            // Change tracking is switched back on only after every reload, so edits the user makes
            // from now on mark panes dirty again.
            m_ToneCreatFlg = true;

            // Shows the same help topic as the OK path.
            topicsBrowser.Url = new Uri(getToipcUri(st_FilePash, "Ce99_Signaling\\HLP_MNU_2TONC.htm"));
        }

        //2トーン基本編集
        private void toneTableApply_Click(object sender, EventArgs e)
        {
            if (m_blToneTable_NoSaveChangeFlg)
            {
                // Apply checks, stores and updates the fallback values as OK does, so only
                // range-checked text is stored and becomes the new default.
                toneTable_FinelValueCheck();
                TwoToneTBLToData();
                m_strTextBox1_Default = toneTableTextBox1.Text;
                m_strTextBox2_Default = toneTableTextBox2.Text;
                m_strTextBox3_Default = toneTableTextBox3.Text;
                m_strTextBox4_Default = toneTableTextBox4.Text;
                m_strTextBox5_Default = toneTableTextBox5.Text;
                m_strTextBox6_Default = toneTableTextBox6.Text;
                m_strTextBox7_Default = toneTableTextBox7.Text;
                m_strTextBox8_Default = toneTableTextBox8.Text;
                m_strTextBox9_Default = toneTableTextBox9.Text;
                m_strTextBox10_Default = toneTableTextBox10.Text;
                m_strTextBox11_Default = toneTableTextBox11.Text;
                m_strTextBox12_Default = toneTableTextBox12.Text;
                m_strTextBox13_Default = toneTableTextBox13.Text;
                m_strTextBox14_Default = toneTableTextBox14.Text;
                m_strTextBox15_Default = toneTableTextBox15.Text;
                m_strTextBox16_Default = toneTableTextBox16.Text;
                m_strTextBox17_Default = toneTableTextBox17.Text;
                m_strTextBox18_Default = toneTableTextBox18.Text;
                m_strTextBox19_Default = toneTableTextBox19.Text;
                m_strTextBox20_Default = toneTableTextBox20.Text;
                m_blChangeFlg = true;
            }

            // Unlike OK, Apply leaves the pane open and does not touch the sibling panes. It only
            // clears the dirty state so the Apply button stays disabled until the next edit.
            m_blToneTable_NoSaveChangeFlg = false;
            toneTableApplyButton.Enabled = false;
            dcp2ToneTable.TextTab = TONETABLE_TITLE;
        }

        /// <summary>
        /// 最大最小値チェック
        /// Max 30000 Min 2885
        /// </summary>
        /// <param name="a_Str"></param>
        /// <returns></returns>
        private bool MaxMinValueCheck(string a_Str)
        {
            // Returns true only when the number read from the text falls inside the inclusive
            // range from 2885 to 30000. For example 2885 and 30000 pass, while 2884 and 30001
            // fail.
            bool ret = false;
            ushort ust = 0;

            // The text is turned into a ushort by StrTrimData. The comparison works on that
            // result, so any text it reduces to a value outside the range is rejected.
            ust = StrTrimData(a_Str);
            if (2885 <= ust && ust <= 30000)
            {
                ret = true;
            }

            return ret;
        }
        
        /// <summary>
        /// 表示文字列を作成
        /// </summary>
        /// <param name="a_Str"></param>
        /// <returns></returns>
        private string ViewData(string a_Str)
        {
            // Builds the display text for a box that passed MaxMinValueCheck. It goes through the
            // same StrTrimData conversion and then ChangeDouble, so the shown value matches what
            // was range-checked.
            string ret;
            ushort ust = 0;
            double dval = 0;

            ust = StrTrimData(a_Str);
            dval = ChangeDouble(ust);

            // The format always shows at least one integer digit and exactly one decimal, rounded,
            // followed by " Гц". For example 1234.56 becomes "1234.6 Гц" and 5 becomes "5.0 Гц".
            // The decimal separator comes from the current culture, so a comma can come out here.
            ret = string.Format("{0:###0.0} Гц", dval);

            return ret;
        }

        /// <summary>
        /// 編集ウィンド画面の2トーン基本編集の値チェック
        /// </summary>
        private void toneTable_FinelValueCheck()
        {
            // Collects the twenty boxes in order so that the separator rewrite below can run as
            // one loop. The later checks still address each box by name.
            List<TextBox> txtEdit = new List<TextBox>();
            txtEdit.Add(toneTableTextBox1);
            txtEdit.Add(toneTableTextBox2);
            txtEdit.Add(toneTableTextBox3);
            txtEdit.Add(toneTableTextBox4);
            txtEdit.Add(toneTableTextBox5);
            txtEdit.Add(toneTableTextBox6);
            txtEdit.Add(toneTableTextBox7);
            txtEdit.Add(toneTableTextBox8);
            txtEdit.Add(toneTableTextBox9);
            txtEdit.Add(toneTableTextBox10);
            txtEdit.Add(toneTableTextBox11);
            txtEdit.Add(toneTableTextBox12);
            txtEdit.Add(toneTableTextBox13);
            txtEdit.Add(toneTableTextBox14);
            txtEdit.Add(toneTableTextBox15);
            txtEdit.Add(toneTableTextBox16);
            txtEdit.Add(toneTableTextBox17);
            txtEdit.Add(toneTableTextBox18);
            txtEdit.Add(toneTableTextBox19);
            txtEdit.Add(toneTableTextBox20);

            //カンマをピリオドに置き換える
            for (int counter = 0; counter < txtEdit.Count; counter++)
            {
                // Commas become periods, so text typed with either separator, or display text
                // formatted with a comma, can be split on '.' below.
                txtEdit[counter].Text = txtEdit[counter].Text.Replace(',', '.');
            }

            //指定の文字以外が含まれていたら元に戻す
            bool ret = false;
            // The splits are taken once, after the comma rewrite and before any box is restored. A
            // part count above 2 means the text holds two or more periods. For example "1.2.3 Гц"
            // splits into three parts.
            string[] sp1 = toneTableTextBox1.Text.Split('.');
            string[] sp2 = toneTableTextBox2.Text.Split('.');
            string[] sp3 = toneTableTextBox3.Text.Split('.');
            string[] sp4 = toneTableTextBox4.Text.Split('.');
            string[] sp5 = toneTableTextBox5.Text.Split('.');
            string[] sp6 = toneTableTextBox6.Text.Split('.');
            string[] sp7 = toneTableTextBox7.Text.Split('.');
            string[] sp8 = toneTableTextBox8.Text.Split('.');
            string[] sp9 = toneTableTextBox9.Text.Split('.');
            string[] sp10 = toneTableTextBox10.Text.Split('.');
            string[] sp11 = toneTableTextBox11.Text.Split('.');
            string[] sp12 = toneTableTextBox12.Text.Split('.');
            string[] sp13 = toneTableTextBox13.Text.Split('.');
            string[] sp14 = toneTableTextBox14.Text.Split('.');
            string[] sp15 = toneTableTextBox15.Text.Split('.');
            string[] sp16 = toneTableTextBox16.Text.Split('.');
            string[] sp17 = toneTableTextBox17.Text.Split('.');
            string[] sp18 = toneTableTextBox18.Text.Split('.');
            string[] sp19 = toneTableTextBox19.Text.Split('.');
            string[] sp20 = toneTableTextBox20.Text.Split('.');

            // Rejects text that is only the unit, is only a period with the unit, starts with a
            // period, has more than one period, or ends in a period just before the unit. Such
            // text is first replaced by the box's default.
            if (toneTableTextBox1.Text == " Гц" || toneTableTextBox1.Text == ". Гц" || toneTableTextBox1.Text[0] == '.' ||
                sp1.Length > 2 || toneTableTextBox1.Text.EndsWith(". Гц"))
            {
                toneTableTextBox1.Text = m_strTextBox1_Default;
            }
            // The range check then runs on whatever the box now holds. A restored default is
            // itself checked and reformatted, so every box that passes ends in the uniform "#.#
            // Гц" display form.
            ret = MaxMinValueCheck(toneTableTextBox1.Text);
            if (ret == true)
            {
                // An accepted value is rewritten in the display format. For example a box whose
                // text reads in range is normalised to one decimal and the " Гц" suffix.
                toneTableTextBox1.Text = ViewData(toneTableTextBox1.Text);
            }
            else
            {
                // A value outside the range falls back to the default text as it is, without
                // reformatting. This also happens when the default came from the restore step
                // above.
                toneTableTextBox1.Text = m_strTextBox1_Default;
            }

            // Boxes 2 to 20 repeat the same two stages with their own split array and default
            // field. An edit to the rule has to be made in all twenty blocks.
            if (toneTableTextBox2.Text == " Гц" || toneTableTextBox2.Text == ". Гц" || toneTableTextBox2.Text[0] == '.' ||
                sp2.Length > 2 || toneTableTextBox2.Text.EndsWith(". Гц"))
            {
                toneTableTextBox2.Text = m_strTextBox2_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox2.Text);
            if (ret == true)
            {
                toneTableTextBox2.Text = ViewData(toneTableTextBox2.Text);
            }
            else
            {
                toneTableTextBox2.Text = m_strTextBox2_Default;
            }

            // Box 3: the format test uses sp3, and a fallback uses m_strTextBox3_Default.
            if (toneTableTextBox3.Text == " Гц" || toneTableTextBox3.Text == ". Гц" || toneTableTextBox3.Text[0] == '.' ||
                sp3.Length > 2 || toneTableTextBox3.Text.EndsWith(". Гц"))
            {
                toneTableTextBox3.Text = m_strTextBox3_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox3.Text);
            if (ret == true)
            {
                toneTableTextBox3.Text = ViewData(toneTableTextBox3.Text);
            }
            else
            {
                toneTableTextBox3.Text = m_strTextBox3_Default;
            }


            if (toneTableTextBox4.Text == " Гц" || toneTableTextBox4.Text == ". Гц" || toneTableTextBox4.Text[0] == '.' ||
                sp4.Length > 2 || toneTableTextBox4.Text.EndsWith(". Гц"))
            {
                toneTableTextBox4.Text = m_strTextBox4_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox4.Text);
            if (ret == true)
            {
                toneTableTextBox4.Text = ViewData(toneTableTextBox4.Text);
            }
            else
            {
                toneTableTextBox4.Text = m_strTextBox4_Default;
            }


            if (toneTableTextBox5.Text == " Гц" || toneTableTextBox5.Text == ". Гц" || toneTableTextBox5.Text[0] == '.' ||
                sp5.Length > 2 || toneTableTextBox5.Text.EndsWith(". Гц"))
            {
                toneTableTextBox5.Text = m_strTextBox5_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox5.Text);
            if (ret == true)
            {
                toneTableTextBox5.Text = ViewData(toneTableTextBox5.Text);
            }
            else
            {
                toneTableTextBox5.Text = m_strTextBox5_Default;
            }


            // Box 6 follows the same pattern: format test, restore, range check, then either
            // reformat or fall back.
            if (toneTableTextBox6.Text == " Гц" || toneTableTextBox6.Text == ". Гц" || toneTableTextBox6.Text[0] == '.' ||
                sp6.Length > 2 || toneTableTextBox6.Text.EndsWith(". Гц"))
            {
                toneTableTextBox6.Text = m_strTextBox6_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox6.Text);
            if (ret == true)
            {
                toneTableTextBox6.Text = ViewData(toneTableTextBox6.Text);
            }
            else
            {
                toneTableTextBox6.Text = m_strTextBox6_Default;
            }


            if (toneTableTextBox7.Text == " Гц" || toneTableTextBox7.Text == ". Гц" || toneTableTextBox7.Text[0] == '.' ||
                sp7.Length > 2 || toneTableTextBox7.Text.EndsWith(". Гц"))
            {
                toneTableTextBox7.Text = m_strTextBox7_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox7.Text);
            if (ret == true)
            {
                toneTableTextBox7.Text = ViewData(toneTableTextBox7.Text);
            }
            else
            {
                toneTableTextBox7.Text = m_strTextBox7_Default;
            }


            if (toneTableTextBox8.Text == " Гц" || toneTableTextBox8.Text == ". Гц" || toneTableTextBox8.Text[0] == '.' ||
                sp8.Length > 2 || toneTableTextBox8.Text.EndsWith(". Гц"))
            {
                toneTableTextBox8.Text = m_strTextBox8_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox8.Text);
            if (ret == true)
            {
                toneTableTextBox8.Text = ViewData(toneTableTextBox8.Text);
            }
            else
            {
                toneTableTextBox8.Text = m_strTextBox8_Default;
            }


            if (toneTableTextBox9.Text == " Гц" || toneTableTextBox9.Text == ". Гц" || toneTableTextBox9.Text[0] == '.' ||
                sp9.Length > 2 || toneTableTextBox9.Text.EndsWith(". Гц"))
            {
                toneTableTextBox9.Text = m_strTextBox9_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox9.Text);
            if (ret == true)
            {
                toneTableTextBox9.Text = ViewData(toneTableTextBox9.Text);
            }
            else
            {
                toneTableTextBox9.Text = m_strTextBox9_Default;
            }


            // Box 10: each block reads only its own box, so a failure in one box never changes any
            // other box.
            if (toneTableTextBox10.Text == " Гц" || toneTableTextBox10.Text == ". Гц" || toneTableTextBox10.Text[0] == '.' ||
                sp10.Length > 2 || toneTableTextBox10.Text.EndsWith(". Гц"))
            {
                toneTableTextBox10.Text = m_strTextBox10_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox10.Text);
            if (ret == true)
            {
                toneTableTextBox10.Text = ViewData(toneTableTextBox10.Text);
            }
            else
            {
                toneTableTextBox10.Text = m_strTextBox10_Default;
            }


            if (toneTableTextBox11.Text == " Гц" || toneTableTextBox11.Text == ". Гц" || toneTableTextBox11.Text[0] == '.' ||
                sp11.Length > 2 || toneTableTextBox11.Text.EndsWith(". Гц"))
            {
                toneTableTextBox11.Text = m_strTextBox11_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox11.Text);
            if (ret == true)
            {
                toneTableTextBox11.Text = ViewData(toneTableTextBox11.Text);
            }
            else
            {
                toneTableTextBox11.Text = m_strTextBox11_Default;
            }


            if (toneTableTextBox12.Text == " Гц" || toneTableTextBox12.Text == ". Гц" || toneTableTextBox12.Text[0] == '.' ||
                sp12.Length > 2 || toneTableTextBox12.Text.EndsWith(". Гц"))
            {
                toneTableTextBox12.Text = m_strTextBox12_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox12.Text);
            if (ret == true)
            {
                toneTableTextBox12.Text = ViewData(toneTableTextBox12.Text);
            }
            else
            {
                toneTableTextBox12.Text = m_strTextBox12_Default;
            }


            if (toneTableTextBox13.Text == " Гц" || toneTableTextBox13.Text == ". Гц" || toneTableTextBox13.Text[0] == '.' ||
                sp13.Length > 2 || toneTableTextBox13.Text.EndsWith(". Гц"))
            {
                toneTableTextBox13.Text = m_strTextBox13_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox13.Text);
            if (ret == true)
            {
                toneTableTextBox13.Text = ViewData(toneTableTextBox13.Text);
            }
            else
            {
                toneTableTextBox13.Text = m_strTextBox13_Default;
            }


            // Box 14: the checks use the text after the comma rewrite, which ran for all boxes
            // before the first block.
            if (toneTableTextBox14.Text == " Гц" || toneTableTextBox14.Text == ". Гц" || toneTableTextBox14.Text[0] == '.' ||
               sp14.Length > 2 || toneTableTextBox14.Text.EndsWith(". Гц"))
            {
                toneTableTextBox14.Text = m_strTextBox14_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox14.Text);
            if (ret == true)
            {
                toneTableTextBox14.Text = ViewData(toneTableTextBox14.Text);
            }
            else
            {
                toneTableTextBox14.Text = m_strTextBox14_Default;
            }

            if (toneTableTextBox15.Text == " Гц" || toneTableTextBox15.Text == ". Гц" || toneTableTextBox15.Text[0] == '.' ||
                sp15.Length > 2 || toneTableTextBox15.Text.EndsWith(". Гц"))
            {
                toneTableTextBox15.Text = m_strTextBox15_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox15.Text);
            if (ret == true)
            {
                toneTableTextBox15.Text = ViewData(toneTableTextBox15.Text);
            }
            else
            {
                toneTableTextBox15.Text = m_strTextBox15_Default;
            }


            if (toneTableTextBox16.Text == " Гц" || toneTableTextBox16.Text == ". Гц" || toneTableTextBox16.Text[0] == '.' ||
                sp16.Length > 2 || toneTableTextBox16.Text.EndsWith(". Гц"))
            {
                toneTableTextBox16.Text = m_strTextBox16_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox16.Text);
            if (ret == true)
            {
                toneTableTextBox16.Text = ViewData(toneTableTextBox16.Text);
            }
            else
            {
                toneTableTextBox16.Text = m_strTextBox16_Default;
            }


            if (toneTableTextBox17.Text == " Гц" || toneTableTextBox17.Text == ". Гц" || toneTableTextBox17.Text[0] == '.' ||
                sp17.Length > 2 || toneTableTextBox17.Text.EndsWith(". Гц"))
            {
                toneTableTextBox17.Text = m_strTextBox17_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox17.Text);
            if (ret == true)
            {
                toneTableTextBox17.Text = ViewData(toneTableTextBox17.Text);
            }
            else
            {
                toneTableTextBox17.Text = m_strTextBox17_Default;
            }


            // Box 18: a default that itself fails the range check is written back unformatted, as
            // in the other blocks.
            if (toneTableTextBox18.Text == " Гц" || toneTableTextBox18.Text == ". Гц" || toneTableTextBox18.Text[0] == '.' ||
                sp18.Length > 2 || toneTableTextBox18.Text.EndsWith(". Гц"))
            {
                toneTableTextBox18.Text = m_strTextBox18_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox18.Text);
            if (ret == true)
            {
                toneTableTextBox18.Text = ViewData(toneTableTextBox18.Text);
            }
            else
            {
                toneTableTextBox18.Text = m_strTextBox18_Default;
            }


            if (toneTableTextBox19.Text == " Гц" || toneTableTextBox19.Text == ". Гц" || toneTableTextBox19.Text[0] == '.' ||
                sp19.Length > 2 || toneTableTextBox19.Text.EndsWith(". Гц"))
            {
                toneTableTextBox19.Text = m_strTextBox19_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox19.Text);
            if (ret == true)
            {
                toneTableTextBox19.Text = ViewData(toneTableTextBox19.Text);
            }
            else
            {
                toneTableTextBox19.Text = m_strTextBox19_Default;
            }


            // Last box. After this block every box holds either formatted text that passed the
            // range check or its default text.
            if (toneTableTextBox20.Text == " Гц" || toneTableTextBox20.Text == ". Гц" || toneTableTextBox20.Text[0] == '.' ||
                sp20.Length > 2 || toneTableTextBox20.Text.EndsWith(". Гц"))
            {
                toneTableTextBox20.Text = m_strTextBox20_Default;
            }
            ret = MaxMinValueCheck(toneTableTextBox20.Text);
            if (ret == true)
            {
                toneTableTextBox20.Text = ViewData(toneTableTextBox20.Text);
            }
            else
            {
                toneTableTextBox20.Text = m_strTextBox20_Default;
            }

            // There is no return value. Callers read the corrected text straight from the boxes,
            // as TwoToneTBLToData does right after this call in OK and Apply.
            return;
        }


        //2トーン系統
        private void toneSystemCombo_TextChanged(object sender, EventArgs e)
        {
            // Only edits made while change tracking is on count. Programmatic refills during
            // Cancel run with m_ToneCreatFlg false, so they do not mark the pane dirty.
            if (m_ToneCreatFlg)
            {
                m_blToneSystem_NoSaveChangeFlg = true;
                toneSystemApplyButton.Enabled = true;
                dcp2ToneSystem.TextTab = TONESYSTEM_TITLE_CHECK;
            }
        }

        //2トーン系統
        private void toneSystemGrid_DoubleClick(object sender, EventArgs e)
        {
            toneSystemList TSWnd = null;
            string ChildName;
            int PrimaryNo = 0;
            bool blCansel = false;

            CellRange aRange;

            // Only the top-left cell of the current selection is acted on. Any other selected
            // cells are ignored.
            aRange = toneSystemGrid.Selection;

            // Column 1 holds names chosen from a dialog. Every other column is a check mark backed
            // by m_blToneSystemCheckBuf, indexed by the same grid row and column.
            if (aRange.LeftCol == 1)
            {
                // The cell value is cast to string. An empty cell gives null, which skips the
                // table search and leaves PrimaryNo at 0.
                ChildName = (string)toneSystemGrid[aRange.TopRow, aRange.LeftCol];

                if ((ChildName != null) && (ChildName != "-"))
                {
                    // PrimaryNo is the one-based position of the name in PrimaryTBL, which has
                    // eleven entries. If the name is missing, the loop ends one past the table. If
                    // the cell is empty or "-", PrimaryNo stays 0. Either out-of-table value goes
                    // to toneSystemList unchanged.
                    for (PrimaryNo = 1; PrimaryNo <= PrimaryTBL.Length; PrimaryNo++)
                    {
                        if (ChildName == PrimaryTBL[PrimaryNo - 1])
                        {
                            break;
                        }
                    }
                }
                // The dialog opens on the entry given by PrimaryNo. Its ts_ShowRelatedItem event
                // is routed to ShowRelateItem_ts while it is open.
                TSWnd = new toneSystemList(PrimaryNo);
                TSWnd.ts_ShowRelatedItem += new toneSystemList.TonesystemlistEventHandler(ShowRelateItem_ts);
                TSWnd.ShowDialog();
                while (TSWnd.Visible == true)
                {
                    if (TSWnd.Visible == false)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }
                // When the dialog reports a cancel, neither the cell nor the pane's dirty state
                // changes. Otherwise the chosen text from m_strValBuf replaces the cell.
                blCansel = TSWnd.m_blCancelFlg;
                if (TSWnd.m_blCancelFlg == false)
                {
                    toneSystemGrid[aRange.TopRow, aRange.LeftCol] = TSWnd.m_strValBuf;
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is released
                // here explicitly after its result fields have been read.
                TSWnd.Dispose();
            }
            else
            {
                // Toggles the stored check state for that cell. toneSystemCheckReflection then
                // brings the grid display in line with the buffer, so the buffer is the value that
                // counts.
                if (m_blToneSystemCheckBuf[aRange.TopRow, aRange.LeftCol] == true)
                {
                    m_blToneSystemCheckBuf[aRange.TopRow, aRange.LeftCol] = false;
                }
                else
                {
                    m_blToneSystemCheckBuf[aRange.TopRow, aRange.LeftCol] = true;
                }
                toneSystemCheckReflection();
            }

            // blCansel stays false on the toggle path, so a toggle always marks the pane dirty. On
            // the name path only a confirmed dialog does.
            if (blCansel == false)
            {
                m_blToneSystem_NoSaveChangeFlg = true;
                toneSystemApplyButton.Enabled = true;
                dcp2ToneSystem.TextTab = TONESYSTEM_TITLE_CHECK;
            }
        }

        //2トーン系統
        private void toneSystemGrid_KeyDown(object sender, KeyEventArgs e)
        {
            toneSystemList TSWnd = null;
            string ChildName;
            int PrimaryNo = 0;
            bool blCansel = false;

            CellRange aRange;

            // The Space key does the same as a double-click on the selected cell. All other keys
            // pass through without any effect here.
            if (e.KeyCode == Keys.Space)
            {
                aRange = toneSystemGrid.Selection;

                // The body matches toneSystemGrid_DoubleClick step for step: column 1 opens the
                // name dialog and any other column toggles the check buffer.
                if (aRange.LeftCol == 1)
                {
                    ChildName = (string)toneSystemGrid[aRange.TopRow, aRange.LeftCol];

                    if ((ChildName != null) && (ChildName != "-"))
                    {
                        for (PrimaryNo = 1; PrimaryNo <= PrimaryTBL.Length; PrimaryNo++)
                        {
                            if (ChildName == PrimaryTBL[PrimaryNo - 1])
                            {
                                break;
                            }
                        }
                    }
                    // A PrimaryNo of 0, or one past the table, is passed to the dialog unchanged,
                    // just as in the double-click handler.
                    TSWnd = new toneSystemList(PrimaryNo);
                    TSWnd.ts_ShowRelatedItem += new toneSystemList.TonesystemlistEventHandler(ShowRelateItem_ts);
                    TSWnd.ShowDialog();
                    while (TSWnd.Visible == true)
                    {
                        if (TSWnd.Visible == false)
                        {
                            break;
                        }
                        Thread.Sleep(100);
                    }
                    blCansel = TSWnd.m_blCancelFlg;
                    if (TSWnd.m_blCancelFlg == false)
                    {
                        toneSystemGrid[aRange.TopRow, aRange.LeftCol] = TSWnd.m_strValBuf;
                    }
                    TSWnd.Dispose();
                }
                else
                {
                    // Flips the check state of the selected cell. The grid is redrawn from the
                    // buffer by toneSystemCheckReflection.
                    if (m_blToneSystemCheckBuf[aRange.TopRow, aRange.LeftCol] == true)
                    {
                        m_blToneSystemCheckBuf[aRange.TopRow, aRange.LeftCol] = false;
                    }
                    else
                    {
                        m_blToneSystemCheckBuf[aRange.TopRow, aRange.LeftCol] = true;
                    }
                    toneSystemCheckReflection();
                }

                // Marks the pane dirty unless the name dialog was cancelled. This enables Apply
                // and switches the tab to its changed title.
                if (blCansel == false)
                {
                    m_blToneSystem_NoSaveChangeFlg = true;
                    toneSystemApplyButton.Enabled = true;
                    dcp2ToneSystem.TextTab = TONESYSTEM_TITLE_CHECK;
                }
            }
        }

        //2トーン系統
        private void toneSystemOK_Click(object sender, EventArgs e)
        {
            // Stores the grid only when it has unsaved edits. Unlike the table OK, no value check
            // or default snapshot comes first.
            if (m_blToneSystem_NoSaveChangeFlg)
            {
                TwoToneSysToData();
                m_blChangeFlg = true;
            }
            // The saved state is reset whether or not anything was stored, and a floating pane is
            // closed before the sibling panes are flushed.
            m_blToneSystem_NoSaveChangeFlg = false;
            dcp2ToneSystem.TextTab = TONESYSTEM_TITLE;
            this.toneSystemApplyButton.Enabled = false;
            if (dcp2ToneSystem.ParentFloating != null)
            {
                dcp2ToneSystem.ParentFloating.Close();
            }
            // Each hidden sibling pane, the tone table included, is written from its controls to
            // the data before this pane closes. Its tab title is reset and its dirty flag is left
            // as it is.
            if (!dcp2ToneTable.IsVisible)
            {
                TwoToneTBLToData();
                dcp2ToneTable.TextTab = TONETABLE_TITLE;
            }
            if (!dcp2ToneParameter.IsVisible)
            {
                TwoTonePramToData();
                dcp2ToneParameter.TextTab = TONEPARAMETER_TITLE;
            }
            if (!dcp2ToneEncode.IsVisible)
            {
                TwoToneEncToData();
                dcp2ToneEncode.TextTab = TONEENCODE_TITLE;
            }

            // The docked pane is closed only after the hidden siblings are stored, and then the
            // help topic for this pane is shown.
            if (dcp2ToneSystem.ParentDocked != null)
            {
                dcp2ToneSystem.ParentDocked.Close();
            }

            topicsBrowser.Url = new Uri(getToipcUri(st_FilePash, "Ce99_Signaling\\HLP_2TONE_SYSTEM.htm"));
        }

        //2トーン系統
        private void toneSystemCancel_Click(object sender, EventArgs e)
        {
            // If focus is not inside this pane, control goes to Alt_CDorp and the grid keeps its
            // edits.
            if (!dcp2ToneSystem.Control.ContainsFocus)
            {
                Alt_CDorp();
                return;
            }
            // Stops change tracking while the grid is refilled from data, so the refill cannot
            // mark the pane dirty through its change handlers.
            m_ToneCreatFlg = false;

            // Reloads the grid from stored data, which discards every edit made since the last OK
            // or Apply.
            DataToTwoToneSys();

            m_blToneSystem_NoSaveChangeFlg = false;
            dcp2ToneSystem.TextTab = TONESYSTEM_TITLE;
            this.toneSystemApplyButton.Enabled = false;
            if (dcp2ToneSystem.ParentFloating != null)
            {
                dcp2ToneSystem.ParentFloating.Close();
            }
            // Each hidden sibling pane is reloaded from data and its dirty flag is cleared, the
            // same way the table Cancel does it.
            if (!dcp2ToneTable.IsVisible)
            {
                DataToTwoToneTBL();
                dcp2ToneTable.TextTab = TONETABLE_TITLE;
                m_blToneTable_NoSaveChangeFlg = false;
            }
            if (!dcp2ToneParameter.IsVisible)
            {
                DataToTwoTonePram();
                dcp2ToneParameter.TextTab = TONEPARAMETER_TITLE;
                m_blToneParam_NoSaveChangeFlg = false;
            }
            if (!dcp2ToneEncode.IsVisible)
            {
                DataToTwoToneEnc();
                dcp2ToneEncode.TextTab = TONEENCODE_TITLE;
                m_blToneEncode_NoSaveChangeFlg = false;
            }

            // Closes the docked pane after all reloads, while tracking is still off.
            if (dcp2ToneSystem.ParentDocked != null)
            {
                dcp2ToneSystem.ParentDocked.Close();
            }

            // Turns change tracking back on only after the pane and its siblings are reloaded and
            // closed.
            m_ToneCreatFlg = true;

            // Shows the help topic for the system pane, the same page that OK uses.
            topicsBrowser.Url = new Uri(getToipcUri(st_FilePash, "Ce99_Signaling\\HLP_2TONE_SYSTEM.htm"));
        }
    }
}
