using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infragistics.Win.UltraWinDock;

namespace CE99
{
    public partial class mainScreen : System.Windows.Forms.Form
    {
        private string st_FilePash;                         // フォルダ (ヘルプページ)
        private NumberFormatInfo m_CurrentNFI;
        private float m_fZoom;                              // DPI / 96
        public channelSettingForm channelSettingForm;
        private CEIni m_ceINIObj;

        private UltraDockManager dockManager;
        private DockableControlPane dcp2ToneSystem, dcpDtmf, dcpDtmfAni, dcp5ToneSystem, dcp5ToneDecode;
        private ToolStripMenuItem fileToolStripMenuItem, commonToolStripMenuItem, hardwareToolStripMenuItem,
            fiveToneToolStripMenuItem;
        private Panel channelPanel, commonPanel, toneTablePanel, toneParameterPanel, toneEncodePanel, statusPanel;
        private Label statusBandValue, statusFarmVerValue, statusSerialValue;
        private TextBox toneTableTextBox1, toneTableTextBox2, toneTableTextBox3, toneTableTextBox4,
            toneTableTextBox5, toneTableTextBox6, toneTableTextBox7, toneTableTextBox8, toneTableTextBox9,
            toneTableTextBox10, toneTableTextBox11, toneTableTextBox12, toneTableTextBox13, toneTableTextBox14,
            toneTableTextBox15, toneTableTextBox16, toneTableTextBox17, toneTableTextBox18, toneTableTextBox19,
            toneTableTextBox20, dtmfAniText;
        private Button toneTableOKButton, toneTableCancelButton, toneTableApplyButton,
            toneSystemOKButton, toneSystemCancelButton, toneSystemApplyButton, dtmfApplyButton,
            dtmfAniOKButton, dtmfAniCancelButton, dtmfAniApplyButton,
            fiveToneSystemOKButton, fiveToneSystemCancelButton, fiveToneSystemApplyButton,
            fiveToneDecodeOKButton, fiveToneDecodeCancelButton, fiveToneDecodeApplyButton;
        private ComboBox toneParameterCombo1, toneParameterCombo2, toneParameterCombo3, toneParameterCombo4,
            toneParameterCombo5, toneParameterCombo6, toneParameterCombo8, toneParameterCombo9,
            toneParameterCombo10, toneParameterCombo11,
            toneEncodeCombo1, toneEncodeCombo2, toneEncodeCombo3, toneEncodeCombo4, dtmfCombo;
        private C1FlexGrid toneSystemGrid, fiveToneSystemFlexGrid, fiveToneDecodeFlexGrid;

        public mainScreen() : this(null)
        {
        }

        /// <param name="a_strFile">開くデータファイル (null = 空のデータ)</param>
        public mainScreen(string a_strFile)
        {
            InitializeComponent();

            // チャンネル設定フォームはメイン画面の中に表示する
            channelSettingForm = new channelSettingForm();
            channelSettingForm.TopLevel = false;
            channelSettingForm.FormBorderStyle = FormBorderStyle.None;
            channelSettingForm.Dock = DockStyle.Fill;
            channelPanel.Controls.Add(channelSettingForm);
            channelSettingForm.Show();

            m_ceINIObj = new CEIni(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CE99.ini"));
            st_FilePash = AppDomain.CurrentDomain.BaseDirectory;
            m_CurrentNFI = NumberFormatInfo.CurrentInfo;
            using (Graphics g = CreateGraphics())
            {
                m_fZoom = g.DpiX / 96f;
            }

            fiveToneSystem_FormInit();
            fiveToneDecode_FormInit();
            FitGrid(fiveToneDecodeFlexGrid);                    // FormInit widens columns 6 and 9
            m_5ToneScreenCreateFlg = true;

            if (a_strFile != null)
            {
                channelSettingForm.m_ceRomDataObj.ReadFile(a_strFile);
            }
            fromDatatoGrid();
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            MenuStrip menu = new MenuStrip();
            Panel navPanel = new Panel();
            Panel rightPanel = new Panel();
            Panel paneHost = new Panel();
            Splitter splitter = new Splitter();
            Panel p;
            this.SuspendLayout();

            // メニュー
            fileToolStripMenuItem = MakeMenu("&Файл", null,
                MakeMenu("&Открыть...", openToolStripMenuItem_Click),
                MakeMenu("&Сохранить...", saveToolStripMenuItem_Click),
                MakeMenu("&Данные файла", fileDataToolStripMenuItem_Click));
            hardwareToolStripMenuItem = MakeMenu("&Оборудование", hardwareToolStripMenuItem_Click);
            commonToolStripMenuItem = MakeMenu("&Общие", null, hardwareToolStripMenuItem);
            fiveToneToolStripMenuItem = MakeMenu("&5-тон", null,
                MakeMenu(FIVETONESYSTEM_TITLE, (s, e) => dcp5ToneSystem.Activate()),
                MakeMenu(FIVETONEDECODE_TITLE, (s, e) => dcp5ToneDecode.Activate()));
            menu.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, commonToolStripMenuItem,
                MakeMenu("&Сигнализация", null,
                    MakeMenu(TONESYSTEM_TITLE, (s, e) => dcp2ToneSystem.Activate()),
                    MakeMenu(DTMF_TITLE, (s, e) => dcpDtmf.Activate()),
                    MakeMenu(DTMFANI_TITLE, (s, e) => dcpDtmfAni.Activate()),
                    fiveToneToolStripMenuItem) });

            // ナビゲーション (左)
            navPanel.Dock = DockStyle.Left;
            navPanel.Width = 120;
            commonPanel = MakeNavPanel(navPanel, 0, "Общие", commonPanel_Click);
            toneTablePanel = MakeNavPanel(navPanel, 1, TONETABLE_TITLE, toneTablePanel_Click);
            toneParameterPanel = MakeNavPanel(navPanel, 2, TONEPARAMETER_TITLE, toneParameterPanel_Click);
            toneEncodePanel = MakeNavPanel(navPanel, 3, TONEENCODE_TITLE, toneEncodePanel_Click);

            // ステータス (下)
            statusPanel = new Panel();
            statusPanel.Dock = DockStyle.Bottom;
            statusPanel.Height = 24;
            statusPanel.BorderStyle = BorderStyle.FixedSingle;
            statusPanel.Paint += statusPanel_Paint;
            MakeLabel(statusPanel, "Диапазон:", 6, 4);
            statusBandValue = MakeLabel(statusPanel, "", 76, 4);
            MakeLabel(statusPanel, "Прошивка:", 260, 4);
            statusFarmVerValue = MakeLabel(statusPanel, "", 330, 4);
            MakeLabel(statusPanel, "Серийный №:", 420, 4);
            statusSerialValue = MakeLabel(statusPanel, "", 505, 4);

            // ヘルプと関連項目 (右)
            rightPanel.Dock = DockStyle.Right;
            rightPanel.Width = 280;
            topicsBrowser = new WebBrowser();
            topicsBrowser.Dock = DockStyle.Fill;
            topicsBrowser.DocumentCompleted += topicsBrowser_Compd;
            relatedItemPanel = new Panel();
            relatedItemPanel.Dock = DockStyle.Bottom;
            relatedItemPanel.Height = 150;
            relatedItemGrid = MakeGrid(relatedItemPanel, 1, 1, 2, 0, false, 135, 135);
            relatedItemGrid.Dock = DockStyle.Fill;
            relatedItemGrid[0, 0] = "Элемент";
            relatedItemGrid[0, 1] = "Значение";
            relatedItemPanel.Resize += relatedItemPanel_Resize;
            rightPanel.Controls.Add(topicsBrowser);
            rightPanel.Controls.Add(relatedItemPanel);

            // チャンネル設定 (上, 全幅) とペインのタブ (下)
            channelPanel = new Panel();
            channelPanel.Dock = DockStyle.Top;
            channelPanel.Height = 362;
            splitter.Dock = DockStyle.Top;
            paneHost.Dock = DockStyle.Fill;
            dockManager = new UltraDockManager(paneHost);

            // 共通ペイン (高さを保ってスクロール)
            p = MakePane();
            Control common = InitializeCommonPane();
            common.Dock = DockStyle.Top;
            p.Controls.Add(common);
            dcpCommon = AddPane("Общие", p);

            // 2トーン テーブル: 行 = ペア 1..10, 列 = トーン 1 / トーン 2
            p = MakePane();
            TextBox[] tt = {
                toneTableTextBox1 = new TextBox(), toneTableTextBox2 = new TextBox(), toneTableTextBox3 = new TextBox(),
                toneTableTextBox4 = new TextBox(), toneTableTextBox5 = new TextBox(), toneTableTextBox6 = new TextBox(),
                toneTableTextBox7 = new TextBox(), toneTableTextBox8 = new TextBox(), toneTableTextBox9 = new TextBox(),
                toneTableTextBox10 = new TextBox(), toneTableTextBox11 = new TextBox(), toneTableTextBox12 = new TextBox(),
                toneTableTextBox13 = new TextBox(), toneTableTextBox14 = new TextBox(), toneTableTextBox15 = new TextBox(),
                toneTableTextBox16 = new TextBox(), toneTableTextBox17 = new TextBox(), toneTableTextBox18 = new TextBox(),
                toneTableTextBox19 = new TextBox(), toneTableTextBox20 = new TextBox() };
            MakeLabel(p, "Тон 1", 80, 8);
            MakeLabel(p, "Тон 2", 180, 8);
            for (int k = 0; k < 10; k++)
            {
                MakeLabel(p, "Пара " + (k + 1), 10, 31 + k * 25);
                for (int c = 0; c < 2; c++)
                {
                    TextBox t = tt[k + c * 10];
                    t.SetBounds(80 + c * 100, 28 + k * 25, 90, 20);
                    t.TextChanged += toneTableTextBox_TextChanged;
                    p.Controls.Add(t);
                }
            }
            MakeButtons(p, 10, 282, false, out toneTableOKButton, out toneTableCancelButton, out toneTableApplyButton,
                toneTableOK_Click, toneTableCancel_Click, toneTableApply_Click);
            dcp2ToneTable = AddPane(TONETABLE_TITLE, p);

            // 2トーン システム
            p = MakePane();
            toneSystemGrid = MakeGrid(p, 17, 1, 5, 1, false, 30, 70, 18);
            toneSystemGrid.Cols[1].Width = 110;
            FitGrid(toneSystemGrid);
            string[] head = { "№", "Система", "Прием", "Передача", "Авто" };
            for (int c = 0; c < 5; c++)
            {
                toneSystemGrid[0, c] = head[c];
            }
            for (int r = 1; r < 17; r++)
            {
                toneSystemGrid[r, 0] = r;
            }
            toneSystemGrid.DoubleClick += toneSystemGrid_DoubleClick;
            toneSystemGrid.KeyDown += toneSystemGrid_KeyDown;
            toneSystemGrid.CellChanged += toneSystemGrid_CellChanged;
            MakeButtons(p, toneSystemGrid.Right + 10, 4, true, out toneSystemOKButton, out toneSystemCancelButton,
                out toneSystemApplyButton, toneSystemOK_Click, toneSystemCancel_Click, toneSystemApply_Click);
            dcp2ToneSystem = AddPane(TONESYSTEM_TITLE, p);

            // 2トーン パラメータ (項目数 = ビット幅)
            p = MakePane();
            toneParameterCombo1 = MakeCombo(p, 0, 0, "Параметр 1", NumberItems(16));
            toneParameterCombo2 = MakeCombo(p, 0, 1, "Параметр 2", NumberItems(2));
            toneParameterCombo3 = MakeCombo(p, 0, 2, "Параметр 3", NumberItems(4));
            toneParameterCombo4 = MakeCombo(p, 0, 3, "Параметр 4", NumberItems(4));
            toneParameterCombo5 = MakeCombo(p, 0, 4, "Параметр 5", NumberItems(16));
            toneParameterCombo6 = MakeCombo(p, 1, 0, "Параметр 6", NumberItems(2));
            toneParameterCombo8 = MakeCombo(p, 1, 1, "Параметр 8", NumberItems(8));
            toneParameterCombo9 = MakeCombo(p, 1, 2, "Параметр 9", NumberItems(2));
            toneParameterCombo10 = MakeCombo(p, 1, 3, "Параметр 10", NumberItems(16));
            toneParameterCombo11 = MakeCombo(p, 1, 4, "Параметр 11", NumberItems(8));
            dcp2ToneParameter = AddPane(TONEPARAMETER_TITLE, p);

            // 2トーン エンコード (3, 4 = トーンテーブルの番号)
            p = MakePane();
            string[] tones = new string[20];
            for (int i = 0; i < 20; i++)
            {
                tones[i] = "Тон " + (i + 1);
            }
            toneEncodeCombo1 = MakeCombo(p, 0, 0, "Параметр 1", NumberItems(4));
            toneEncodeCombo2 = MakeCombo(p, 0, 1, "Параметр 2", NumberItems(16));
            toneEncodeCombo3 = MakeCombo(p, 0, 2, "Тон A", tones);
            toneEncodeCombo4 = MakeCombo(p, 0, 3, "Тон B", tones);
            dcp2ToneEncode = AddPane(TONEENCODE_TITLE, p);

            // DTMF (Mono は DropDownList の TextChanged を出さない)
            p = MakePane();
            dtmfCombo = MakeCombo(p, 0, 0, "Длительность тона", "  50 мсек", " 100 мсек", " 150 мсек", " 200 мсек");
            dtmfCombo.SelectedIndexChanged += dtmfCombo_TextChanged;
            dtmfApplyButton = MakeButton(p, "Применить", 10, 45, dtmfApply_Click);
            dtmfApplyButton.Enabled = false;
            dcpDtmf = AddPane(DTMF_TITLE, p);

            // DTMF ANI
            p = MakePane();
            MakeLabel(p, "Код ANI", 10, 13);
            dtmfAniText = new TextBox();
            dtmfAniText.SetBounds(150, 10, 120, 20);
            dtmfAniText.MaxLength = 8;
            dtmfAniText.TextChanged += dtmfAniCombo_TextChanged;
            p.Controls.Add(dtmfAniText);
            MakeButtons(p, 10, 45, false, out dtmfAniOKButton, out dtmfAniCancelButton, out dtmfAniApplyButton,
                dtmfAniOK_Click, dtmfAniCancel_Click, dtmfAniApply_Click);
            dcpDtmfAni = AddPane(DTMFANI_TITLE, p);

            // 5トーン システム
            p = MakePane();
            fiveToneSystemFlexGrid = MakeGrid(p, 18, 2, 19, 1, false, 30, 50, 17);
            for (int c = 11; c < 19; c++)
            {
                fiveToneSystemFlexGrid.Cols[c].Width = 26;      // オプション 1..8 (チェック)
            }
            FitGrid(fiveToneSystemFlexGrid);
            fiveToneSystemFlexGrid.CellChanged += fiveToneSystemFlexGrid_CellChanged;
            fiveToneSystemFlexGrid.DoubleClick += fiveToneSystemFlexGrid_DoubleClick;
            fiveToneSystemFlexGrid.KeyPress += fiveToneSystemFlexGrid_KeyPress;
            fiveToneSystemFlexGrid.PreviewKeyDown += fiveToneSystem_PreviewKeyDown;
            fiveToneSystemFlexGrid.Enter += fiveToneSystem_Enter;
            MakeButtons(p, fiveToneSystemFlexGrid.Right + 10, 4, true, out fiveToneSystemOKButton,
                out fiveToneSystemCancelButton, out fiveToneSystemApplyButton,
                fiveToneOKButton_Click, fiveToneCancelButton_Click, fiveToneApplyButton_Click);
            fiveToneSystemOKButton.Enter += fiveToneSystem_Enter;
            fiveToneSystemCancelButton.Enter += fiveToneSystem_Enter;
            fiveToneSystemApplyButton.Enter += fiveToneSystem_Enter;
            dcp5ToneSystem = AddPane(FIVETONESYSTEM_TITLE, p);

            // 5トーン デコード
            p = MakePane();
            fiveToneDecodeFlexGrid = MakeGrid(p, 8, 2, 12, 1, true, 30, 60);
            fiveToneDecodeFlexGrid.Cols[1].Width = 80;
            fiveToneDecodeFlexGrid.CellChanged += fiveToneDecodeFlexGrid_CellChanged;
            fiveToneDecodeFlexGrid.DoubleClick += fiveToneDecodeFlexGrid_DoubleClick;
            fiveToneDecodeFlexGrid.KeyPress += fiveToneDecodeFlexGrid_KeyPress;
            fiveToneDecodeFlexGrid.PreviewKeyDown += fiveToneDecode_PreviewKeyDown;
            fiveToneDecodeFlexGrid.Enter += fiveToneDecode_Enter;
            fiveToneDecodeFlexGrid.BeforeEdit += fiveToneDecodeFlexGrid_BeforeEdit;
            fiveToneDecodeFlexGrid.AfterEdit += fiveToneDecodeFlexGrid_AfterEdit;
            MakeButtons(p, 4, fiveToneDecodeFlexGrid.Bottom + 10, false, out fiveToneDecodeOKButton,
                out fiveToneDecodeCancelButton, out fiveToneDecodeApplyButton,
                fiveToneOKButton_Click, fiveToneCancelButton_Click, fiveToneApplyButton_Click);
            fiveToneDecodeOKButton.Enter += fiveToneDecode_Enter;
            fiveToneDecodeCancelButton.Enter += fiveToneDecode_Enter;
            fiveToneDecodeApplyButton.Enter += fiveToneDecode_Enter;
            dcp5ToneDecode = AddPane(FIVETONEDECODE_TITLE, p);

            dcpCommon.Activate();

            // mainScreen
            this.ClientSize = new Size(1264, 761);
            this.Controls.Add(paneHost);
            this.Controls.Add(rightPanel);
            this.Controls.Add(navPanel);
            this.Controls.Add(splitter);
            this.Controls.Add(channelPanel);
            this.Controls.Add(statusPanel);
            this.Controls.Add(menu);
            this.MainMenuStrip = menu;
            this.Name = "mainScreen";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CE99";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private static ToolStripMenuItem MakeMenu(string text, EventHandler h, params ToolStripItem[] items)
        {
            ToolStripMenuItem m = new ToolStripMenuItem(text);
            if (h != null)
            {
                m.Click += h;
            }
            m.DropDownItems.AddRange(items);
            return m;
        }

        // 枠付きのクリックできるパネル (ラベルのクリックも同じ)
        private static Panel MakeNavPanel(Control parent, int i, string text, EventHandler h)
        {
            Panel p = new Panel();
            p.BorderStyle = BorderStyle.FixedSingle;
            p.Cursor = Cursors.Hand;
            p.SetBounds(5, 5 + i * 50, 110, 44);
            p.Click += h;
            Label l = new Label();
            l.Dock = DockStyle.Fill;
            l.TextAlign = ContentAlignment.MiddleCenter;
            l.Text = text;
            l.Click += h;
            p.Controls.Add(l);
            parent.Controls.Add(p);
            return p;
        }

        private static Panel MakePane()
        {
            Panel p = new Panel();
            p.AutoScroll = true;
            return p;
        }

        private DockableControlPane AddPane(string text, Control c)
        {
            DockableControlPane d = new DockableControlPane(text, c);
            dockManager.Add(d);
            return d;
        }

        private static Label MakeLabel(Control parent, string text, int x, int y)
        {
            Label l = new Label();
            l.AutoSize = true;
            l.Location = new Point(x, y);
            l.Text = text;
            parent.Controls.Add(l);
            return l;
        }

        private static Button MakeButton(Control parent, string text, int x, int y, EventHandler h)
        {
            Button b = new Button();
            b.SetBounds(x, y, 80, 25);
            b.Text = text;
            b.Click += h;
            parent.Controls.Add(b);
            return b;
        }

        // OK / Отмена / Применить (Применить は変更があるまで無効)
        private static void MakeButtons(Control parent, int x, int y, bool vertical,
            out Button ok, out Button cancel, out Button apply, EventHandler hOk, EventHandler hCancel, EventHandler hApply)
        {
            int dx = vertical ? 0 : 90, dy = vertical ? 32 : 0;
            ok = MakeButton(parent, "OK", x, y, hOk);
            cancel = MakeButton(parent, "Отмена", x + dx, y + dy, hCancel);
            apply = MakeButton(parent, "Применить", x + 2 * dx, y + 2 * dy, hApply);
            apply.Enabled = false;
        }

        // ラベル + DropDownList (col 0/1, row 0..)
        private static ComboBox MakeCombo(Control parent, int col, int row, string caption, params string[] items)
        {
            MakeLabel(parent, caption, 10 + col * 270, 13 + row * 30);
            ComboBox c = new ComboBox();
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            c.SetBounds(150 + col * 270, 10 + row * 30, 110, 21);
            c.Items.AddRange(items);
            parent.Controls.Add(c);
            return c;
        }

        // 1 ビット = Выкл/Вкл, それ以外 "0".."n-1"
        private static string[] NumberItems(int n)
        {
            if (n == 2)
            {
                return new string[] { "Выкл", "Вкл" };
            }
            string[] a = new string[n];
            for (int i = 0; i < n; i++)
            {
                a[i] = i.ToString();
            }
            return a;
        }

        private static C1FlexGrid MakeGrid(Control parent, int rows, int rowsFixed, int cols, int colsFixed,
            bool edit, int width0, int width, int height = -1)
        {
            C1FlexGrid g = new C1FlexGrid();
            g.Rows.Count = rows;
            g.Rows.Fixed = rowsFixed;
            g.Cols.Count = cols;
            g.Cols.Fixed = colsFixed;
            g.AllowEditing = edit;
            for (int c = 0; c < cols; c++)
            {
                g.Cols[c].Width = (c == 0) ? width0 : width;
            }
            for (int r = 0; r < rows; r++)
            {
                g.Rows[r].Height = height;
            }
            g.Location = new Point(4, 4);
            FitGrid(g);
            parent.Controls.Add(g);
            return g;
        }

        // グリッドの大きさ = 全セル
        private static void FitGrid(C1FlexGrid g)
        {
            int w = 0, h = 0;
            for (int c = 0; c < g.Cols.Count; c++)
            {
                w += g.Cols[c].Width;
            }
            for (int r = 0; r < g.Rows.Count; r++)
            {
                h += g.Rows[r].HeightDisplay;
            }
            g.Size = new Size(w, h);
        }

        private void toneSystemGrid_CellChanged(object sender, RowColEventArgs e)
        {
            toneSystemCombo_TextChanged(sender, e);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    OpenData(dlg.FileName);
                }
            }
        }

        // 読込: ファイル → イメージ → 全ペイン (サイズ違いは何も変えない)
        private void OpenData(string a_strFile)
        {
            if (channelSettingForm.m_ceRomDataObj.ReadFile(a_strFile))
            {
                fromDatatoGrid();
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    SaveData(dlg.FileName);
                }
            }
        }

        // 保存: 全ペイン → イメージ → ファイル
        private void SaveData(string a_strFile)
        {
            AllSetData();
            fromGridtoData();
            channelSettingForm.m_ceRomDataObj.WriteFile(a_strFile);
        }

        private void fileDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // the rows fromDatatoFileData fills: without or with the five-tone area
            channelSettingForm.fileDataForm.SetRowCount(FifeToneFlag ? 72 : 50);
            fromDatatoFileData();
            channelSettingForm.fileDataForm.Show();
        }

        private void hardwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dcpCommon.Activate();
            commonTabControl.SelectedTab = hardwareTab;
        }
    }
}
