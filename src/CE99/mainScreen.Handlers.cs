/*
 * Event handlers for the main form. Clicking one of the four panels brings its matching dock pane
 * to the front. Typing in the common panel forces the text to upper case and, once
 * m_CommonCreatFlg is set, marks the common settings as unsaved. The related-item grid's two
 * columns are kept at half the panel width. The serial-write checkbox sets FIF10SPOK, and a loaded
 * topics page is shown again without its image lines and one script tag.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace CE99
{
    /// <summary>
    /// mainScreen の概要の説明です
    /// </summary>
    public partial class mainScreen : System.Windows.Forms.Form
    {
        private Infragistics.Win.UltraWinDock.DockableControlPane dcpCommon;
        private Infragistics.Win.UltraWinDock.DockableControlPane dcp2ToneTable;
        private Infragistics.Win.UltraWinDock.DockableControlPane dcp2ToneParameter;
        private System.Windows.Forms.TextBox marketingText2;
        private Infragistics.Win.UltraWinDock.DockableControlPane dcp2ToneEncode;
        private System.Windows.Forms.Panel relatedItemPanel;
        private C1.Win.C1FlexGrid.C1FlexGrid relatedItemGrid;
        private System.Windows.Forms.Button commonApplyButton;
        private System.Windows.Forms.WebBrowser topicsBrowser;
        private System.Windows.Forms.CheckBox SerialWritecheck;

        public int iComTabNum;        //共通Panelタブのインデックス
        private bool m_CommonCreatFlg;                      // (ファイル読込名作成フラグ)
        private bool m_blCommon_NoSaveChangeFlg; //共通変更チェック用

        public bool FIF10SPOK;                              //FIF10S対応1:可、0:否

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private void toneEncodePanel_Click(System.Object sender, System.EventArgs e)
        {
            dcp2ToneEncode.Activate();
        }

        private void toneParameterPanel_Click(System.Object sender, System.EventArgs e)
        {
            dcp2ToneParameter.Activate();
        }

        private void toneTablePanel_Click(System.Object sender, System.EventArgs e)
        {
            dcp2ToneTable.Activate();
        }

        private void commonPanel_Click(System.Object sender, System.EventArgs e)
        {
            dcpCommon.Activate();
        }

        // 共通Panel
        private void emergencyText1_TextChanged(object sender, EventArgs e)
        {
            // ===================================
            // 読込読出
            if (m_CommonCreatFlg)
            {
                // Only counted as a change once m_CommonCreatFlg is true, so that filling the
                // fields while it is false does not enable the apply button or move to tab 6.
                m_blCommon_NoSaveChangeFlg = true;
                commonApplyButton.Enabled = true;
                iComTabNum = 6;
                TabChange(iComTabNum);
            }

            // ===================================
            // SelectionStart
            try
            {
                // Setting Text moves the caret to the start, so its position is saved and
                // restored. Errors are ignored, for example when the sender is not a TextBox.
                int iPoint = ((TextBox)sender).SelectionStart;
                ((TextBox)sender).Text = ((TextBox)sender).Text.ToUpper();
                ((TextBox)sender).SelectionStart = iPoint;
            }
            catch (Exception) { }
        }

        // 関連商品
        private void relatedItemPanel_Resize(object sender, EventArgs e)
        {
            int width = relatedItemPanel.Width;

            // Integer halving less 5 pixels each: a 300-pixel panel gives 145 + 145, leaving 10
            // pixels spare; 301 gives the same.
            relatedItemGrid.Cols[0].Width = (width / 2) - 5;
            relatedItemGrid.Cols[1].Width = (width / 2) - 5;
        }

        /// <summary>
        /// 使用機種
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radiotoolstripmenuitem_click(object sender, EventArgs e)
        {
        }

        private void SerialWritecheck_Click(object sender, EventArgs e)
        {
            // FIF10SPOK is a bool that follows the checkbox, and marketingText2 can be edited only
            // while it is checked.
            if (SerialWritecheck.Checked)
            {
                marketingText2.Enabled = true;
                FIF10SPOK = true;
            }
            else
            {
                marketingText2.Enabled = false;
                FIF10SPOK = false;
            }
        }

        private void topicsBrowser_Compd(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            string str = "";
            string str2 = "";
            string[] str3;

            // Only URLs ending in "/" are rewritten. The rewritten page is set through
            // DocumentText, and its URL does not end in "/", so this handler does not rewrite it
            // again.
            if (e.Url.ToString().EndsWith("/"))
            {
                // The DNS error page is left as it is.
                if (e.Url.ToString().IndexOf("dnserror.htm") != -1)
                {
                    return;
                }
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("utf-8");
                StreamReader sr = new StreamReader(topicsBrowser.DocumentStream, enc);
                // Reads all but the last byte of the stream as UTF-8.
                byte[] bb = new byte[sr.BaseStream.Length - 1];
                sr.BaseStream.Read(bb, 0, (int)(sr.BaseStream.Length - 1));
                str = enc.GetString(bb);
                // Splits on '\n' and joins the kept lines with no separator. Any line containing
                // "img src" is dropped, and the ehlpdhtm.js script tag is removed from the rest.
                str3 = str.Split('\n');
                for (int i = 0; i < str3.Length; i++)
                {
                    if (str3[i].IndexOf("img src") == -1)
                    {
                        str2 += str3[i].Replace("<script language=\"javascript\" src=\"../ehlpdhtm.js\"></script>", "");
                    }
                }
                // Url is cleared before the filtered HTML is loaded in its place.
                topicsBrowser.Url = null;
                topicsBrowser.DocumentText = str2;
            }
        }

        private void statusPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true; the base form is disposed in
            // either case.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
