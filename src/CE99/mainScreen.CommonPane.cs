/*
 * Builds the common-settings pane: a tab control of nine pages laid out row by row through AddRow,
 * plus an Apply button that starts disabled. AddCombo and AddText hook every control they create
 * to commonCombo_TextChanged. The emblem box, the serial checkbox and the Apply button get their
 * own handlers instead. Combo items stay in the order they are passed, and several default texts
 * from the constants are placed at fixed positions in those lists. The finished panel is returned
 * to the caller to place.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CE99
{
    public partial class mainScreen : System.Windows.Forms.Form
    {
        private TabControl commonTabControl;
        private TabPage hardwareTab, scanningTab, powerSavingTab, frontPanelTab, keyFunctionTab,
            emergencyTab, marketingTab, miscellaneousTab, PasswordTab;
        private ComboBox hardwareCombo1, hardwareCombo2, hardwareCombo3, hardwareCombo4, hardwareCombo5,
            hardwareCombo6, hardwareCombo7, hardwareCombo8, hardwareCombo9;
        private TextBox hardwareText2, hardwareText4, hardwareText5;
        private ComboBox scanningCombo1, scanningCombo2, scanningCombo3, scanningCombo4, scanningCombo5,
            scanningCombo6, scanningCombo7;
        private ComboBox powerSaveCombo1, powerSaveCombo2, powerSaveCombo3, powerSaveCombo4, powerSaveCombo5,
            powerSaveCombo6, powerSaveCombo7, powerSaveCombo8;
        private ComboBox frontPanelCombo1, frontPanelCombo2, frontPanelCombo3;
        private ComboBox keyfunctionCombo1, keyfunctionCombo2, keyfunctionCombo3, keyfunctionCombo4;
        private ComboBox emergencyCombo1, emergencyCombo2, emergencyCombo3, emergencyCombo4, emergencyCombo5,
            emergencyCombo6, emergencyCombo7;
        private TextBox emergencyText1, marketingText1, marketingText3, miscellaneousText1, passwordText1;
        private ComboBox miscellaneousCombo1, miscellaneousCombo2, miscellaneousCombo3, miscellaneousCombo4,
            miscellaneousCombo6, miscellaneousCombo8, miscellaneousCombo10, miscellaneousCombo11;
        private ComboBox passwordCombo1;

        // Code 0 = "Выкл", code 1 = "Вкл"
        private static readonly string[] st_OffOn = { "Выкл", "Вкл" };

        /// <summary>
        /// Панель общих настроек (вкладки и кнопка "Применить")
        /// </summary>
        private Control InitializeCommonPane()
        {
            // The panel is 420 high and the tab control 382, which leaves a strip at the bottom
            // for Apply; both are anchored, so that strip keeps its place when the pane is
            // resized.
            Panel pane = new Panel();
            pane.Size = new Size(440, 420);
            commonTabControl = new TabControl();
            commonTabControl.Location = new Point(0, 0);
            commonTabControl.Size = new Size(440, 382);
            commonTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            hardwareTab = new TabPage();
            scanningTab = new TabPage();
            powerSavingTab = new TabPage();
            frontPanelTab = new TabPage();
            keyFunctionTab = new TabPage();
            emergencyTab = new TabPage();
            marketingTab = new TabPage();
            miscellaneousTab = new TabPage();
            PasswordTab = new TabPage();
            // The tabs appear on screen in the order of this array.
            commonTabControl.TabPages.AddRange(new TabPage[] { hardwareTab, scanningTab, powerSavingTab,
                frontPanelTab, keyFunctionTab, emergencyTab, marketingTab, miscellaneousTab, PasswordTab });
            TabDefault();                                       // captions as commontoData writes them

            // Оборудование (combo 1: band m_iBandNum 0..3)
            TabPage p = hardwareTab;
            // Row 0 puts this combo at y 12, and each later row adds 27, so row 11 on this page
            // starts at y 309.
            hardwareCombo1 = AddCombo(p, 0, "Диапазон", HARDWARECOMBO1DEFAULTVALUE, "UHF 400-450", "UHF 450-520", "UHF 350-390");
            hardwareText2 = AddText(p, 1, "Шаг каналов");
            // Two items: low first, then the default text.
            hardwareCombo2 = AddCombo(p, 2, "Выходная мощность", "Нижн", HARDWARECOMBO2DEFAULTVALUE);
            hardwareCombo3 = AddCombo(p, 3, "Усилит. мощности", "Уровень 1", "Уровень 2", "Уровень 3", "Уровень 4");
            hardwareCombo4 = AddCombo(p, 4, "Уровень микрофона", "0 мсек", "40 мсек", "80 мсек", "120 мсек",
                "160 мсек", "200 мсек", "240 мсек", "280 мсек");
            // Sixteen items, "0".."15", from Levels.
            hardwareCombo5 = AddCombo(p, 5, "Сигнал на УЗЧ", Levels());
            hardwareCombo6 = AddCombo(p, 6, "Уровень DTMF", Levels());
            // Both bandwidth combos use the same two texts, wide first.
            hardwareCombo7 = AddCombo(p, 7, "Полоса (FM)", HARDWARECOMBO7DEFAULTVALUE, HARDWARECOMBO8DEFAULTVALUE);
            hardwareCombo8 = AddCombo(p, 8, "Полоса (AM)", HARDWARECOMBO7DEFAULTVALUE, HARDWARECOMBO8DEFAULTVALUE);
            hardwareCombo9 = AddCombo(p, 9, "Задержка запуска", "500 мсек", "200 мсек");
            hardwareText4 = AddText(p, 10, "Частота мин.");
            hardwareText5 = AddText(p, 11, "Частота макс.");

            // Сканирование
            p = scanningTab;
            // Sixteen entries, the same count as SCANSTIME025..SCANSTIME014 in Constant; leading
            // spaces pad the numbers to one width.
            scanningCombo1 = AddCombo(p, 0, "Таймер сканирования", "0.25 сек", " 0.5 сек", "   1 сек", "   2 сек",
                "   3 сек", "   4 сек", "   5 сек", "   6 сек", "   7 сек", "   8 сек", "   9 сек", "  10 сек",
                "  11 сек", "  12 сек", "  13 сек", "  14 сек");
            scanningCombo2 = AddCombo(p, 1, "Время удержания", "   2 сек", "   3 сек", "   4 сек", "   5 сек",
                "   6 сек", "   7 сек", "   8 сек", "   9 сек", "  10 сек", "  15 сек", "  20 сек", "  25 сек",
                "  30 сек", "  40 сек", "  50 сек", "  60 сек");
            scanningCombo3 = AddCombo(p, 2, "Сканирование VFO", "Старт", "Возобновить", "Стоп");
            // A string[] passes through params object[] as the whole array, by array covariance,
            // so the combo gets the two entries rather than one item holding the array.
            scanningCombo4 = AddCombo(p, 3, "Интервал сканирования", st_OffOn);
            scanningCombo5 = AddCombo(p, 4, "Приоритет. режим", "Приор", "Кан позиц", "Посл занят");
            scanningCombo6 = AddCombo(p, 5, "Ограничение питания", st_OffOn);
            scanningCombo7 = AddCombo(p, 6, "Возобновление", st_OffOn);

            // Энергосбережение
            p = powerSavingTab;
            // Eight entries, with the default text second.
            powerSaveCombo1 = AddCombo(p, 0, "Ручное отключение", "0.5 мин", POWERSAVINGCOMBO1DEFAULTVALUE, "  2 мин",
                "  3 мин", "  4 мин", "  5 мин", "  6 мин", "  7 мин");
            // Combos 2 and 3 both start with the same "off" text.
            powerSaveCombo2 = AddCombo(p, 1, "Макс. время", POWERSAVINGCOMBO2DEFAULTVALUE, "  6 сек", " 20 сек", " 60 сек");
            powerSaveCombo3 = AddCombo(p, 2, "Таймер ответа", POWERSAVINGCOMBO2DEFAULTVALUE, "  2 сек", "  3 сек", "  5 сек");
            powerSaveCombo4 = AddCombo(p, 3, "Задержка запуска", "ABS", "1 : 1", "1 : 1.5", "1 : 2", "1 : 2.5",
                "1 : 3", "1 : 3.5", "1 : 4");
            powerSaveCombo5 = AddCombo(p, 4, "Подтвержд. тон", st_OffOn);
            powerSaveCombo6 = AddCombo(p, 5, "Тон при передаче", st_OffOn);
            powerSaveCombo7 = AddCombo(p, 6, "Тон. реле задержки", "0.5 сек", "  2 сек", "  5 сек", " 10 сек");
            powerSaveCombo8 = AddCombo(p, 7, "Выход DTMF полуавт.", POWERSAVINGCOMBO8DEFAULTVALUE, "+6 dB", "-6 dB");

            // Блокировка
            p = frontPanelTab;
            frontPanelCombo1 = AddCombo(p, 0, "Всегда сканировать", st_OffOn);
            frontPanelCombo2 = AddCombo(p, 1, "Блокировка клавиш", st_OffOn);
            frontPanelCombo3 = AddCombo(p, 2, "Индикатор сканир.", st_OffOn);

            // Функции кнопок (keys 1, 2: press table; 3, 4: press-and-hold table)
            p = keyFunctionTab;
            // FunctionNames gives the twenty names in table order, so item i of this combo is
            // entry i of st_KeyFunctionPress. Keys 3 and 4 read the cloned table, which holds the
            // same entries.
            keyfunctionCombo1 = AddCombo(p, 0, "PF1 (долгое нажатие)", FunctionNames(st_KeyFunctionPress));
            keyfunctionCombo2 = AddCombo(p, 1, "PF2 (короткое нажатие)", FunctionNames(st_KeyFunctionPress));
            keyfunctionCombo3 = AddCombo(p, 2, "PF3 (доп. аксесс.)", FunctionNames(st_KeyFunctionPsAndHd));
            keyfunctionCombo4 = AddCombo(p, 3, "FUNC1", FunctionNames(st_KeyFunctionPsAndHd));

            // Авария (combos 4, 5: codes 0..15 in steps of 5 s)
            p = emergencyTab;
            // Sixteen times in 5-second steps from 5 to 80, with the named constants at indexes 3,
            // 4 and 7; combos 4 and 5 both take this array.
            string[] emgTime = { " 5 сек", "10 сек", "15 сек", EMERGENCYCOMBO5DEFAULTVALUE, ARTSTXTIMEVALUE,
                "30 сек", "35 сек", EMERGENCYCOMBO4DEFAULTVALUE, "45 сек", "50 сек", "55 сек", "60 сек",
                "65 сек", "70 сек", "75 сек", "80 сек" };
            // Item 2, "Выбрать канал", is at index (int)Constant.EMGTXSET, the value the handler
            // below compares with.
            emergencyCombo1 = AddCombo(p, 0, "Режим аварии", EMERGENCYCOMBO1DEFAULTVALUE, "Приоритетный канал", "Выбрать канал");
            // the channel is chosen only in mode "Выбрать канал" (Constant.EMGTXSET), as datatoCommon sets it
            emergencyCombo1.SelectedIndexChanged += (s, e) =>
                emergencyCombo2.Enabled = emergencyCombo1.SelectedIndex == (int)Constant.EMGTXSET;
            // Created after the handler above is attached. The handler reads this field only when
            // it fires, so emergencyCombo1's selection must not change before this line. Until
            // that selection first changes, this combo stays enabled whatever the mode.
            emergencyCombo2 = AddCombo(p, 1, "Канал", EMERGENCYCOMBO2DEFAULTVALUE, " 2 Кан", " 3 Кан", " 4 Кан",
                " 5 Кан", " 6 Кан", " 7 Кан", " 8 Кан", " 9 Кан", "10 Кан", "11 Кан", "12 Кан", "13 Кан",
                "14 Кан", "15 Кан", "16 Кан");
            emergencyCombo3 = AddCombo(p, 2, "Выбор", st_OffOn);
            // Built with AddRow rather than AddText, so it is not hooked to
            // commonCombo_TextChanged and its own handler runs instead. MaxLength 8 limits typing
            // to eight characters, the size of the 8-byte EMGTXIDDit area.
            emergencyText1 = AddRow(p, 3, "Эмблема", new TextBox());
            emergencyText1.MaxLength = 8;
            emergencyText1.TextChanged += emergencyText1_TextChanged;
            // Both combos take their entries from the same emgTime array.
            emergencyCombo4 = AddCombo(p, 4, "PTT вызов", emgTime);
            emergencyCombo5 = AddCombo(p, 5, "Интервал приёма", emgTime);
            emergencyCombo6 = AddCombo(p, 6, "Задержка передачи", " 1 сек", EMERGENCYCOMBO6DEFAULTVALUE, " 3 сек", " 4 сек");
            emergencyCombo7 = AddCombo(p, 7, "Интервал передачи", " 5 мин", EMERGENCYCOMBO7DEFAULTVALUE, "15 мин",
                "20 мин", "25 мин", "30 мин", "35 мин", "40 мин", "45 мин", "50 мин", "55 мин", "60 мин");

            // Инфо
            p = marketingTab;
            marketingText1 = AddText(p, 0, "Идентиф. номер");
            // Greyed out but still hooked through AddText, so text set in code raises the common
            // handler.
            marketingText2 = AddText(p, 1, "Серийный №");
            marketingText2.Enabled = false;
            // The caption label stays empty; the checkbox shows its own text.
            SerialWritecheck = AddRow(p, 2, "", new CheckBox());
            SerialWritecheck.Text = "Запись серийного №";
            SerialWritecheck.Click += SerialWritecheck_Click;
            marketingText3 = AddText(p, 3, "Версия");

            // Разное (combo 1: items 0, 1, 2 = codes 0, 2, 3)
            p = miscellaneousTab;
            miscellaneousText1 = AddText(p, 0, "Разнос частот");
            miscellaneousCombo1 = AddCombo(p, 1, "Вспомог. подключение", "Выкл", "Режим 1", "Режим 2");
            miscellaneousCombo2 = AddCombo(p, 2, "DC только в PTT", st_OffOn);
            miscellaneousCombo3 = AddCombo(p, 3, "PH16 конт. эмблемы", "Выкл", "Без тона", "120 град", "180 град");
            miscellaneousCombo4 = AddCombo(p, 4, "Скорость DTMF", st_OffOn);
            // Rows run 0..8 without gaps, even though the combo numbers skip.
            miscellaneousCombo6 = AddCombo(p, 5, "Сигнал аварии", st_OffOn);
            miscellaneousCombo8 = AddCombo(p, 6, "Режим установки", MISCELLANEOUSCOMBO8DEFAULTVALUE, "Внешний микр");
            miscellaneousCombo10 = AddCombo(p, 7, "Мощность аварии", st_OffOn);
            miscellaneousCombo11 = AddCombo(p, 8, "PF1 PTT", st_OffOn);

            // Пароль
            passwordCombo1 = AddCombo(PasswordTab, 0, "Пароль при включении", st_OffOn);
            passwordText1 = AddText(PasswordTab, 1, "Пароль");

            commonApplyButton = new Button();
            commonApplyButton.Text = "Применить";
            // Starts disabled; nothing in this method enables it.
            commonApplyButton.Enabled = false;
            commonApplyButton.Size = new Size(90, 26);
            commonApplyButton.Location = new Point(340, 388);
            commonApplyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            commonApplyButton.Click += commonApply_Click;

            pane.Controls.Add(commonTabControl);
            pane.Controls.Add(commonApplyButton);
            // The fixed 440 by 420 size of the pane is what the positions above are laid out for.
            return pane;
        }

        // Caption label at the left, the control beside it
        private T AddRow<T>(TabPage page, int row, string caption, T c) where T : Control
        {
            // Label and control share the row step of 27, with the control 3 pixels above its
            // label: for row 3 the label is at y 96 and the control at y 93. Labels span x 8..173,
            // and controls start at x 175 and are 220 wide.
            Label l = new Label();
            l.Text = caption;
            l.Location = new Point(8, 15 + row * 27);
            l.Size = new Size(165, 20);
            c.Location = new Point(175, 12 + row * 27);
            c.Width = 220;
            page.Controls.Add(l);
            page.Controls.Add(c);
            return c;
        }

        // Mono raises no TextChanged for a DropDownList combo; SelectedIndexChanged fires on both runtimes.
        private ComboBox AddCombo(TabPage page, int row, string caption, params object[] items)
        {
            // DropDownList allows only listed items, and a new combo has no selection until one is
            // set.
            ComboBox c = AddRow(page, row, caption, new ComboBox());
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            c.Items.AddRange(items);
            // SelectedIndexChanged also fires when code sets SelectedIndex, so filling the combos
            // from data reaches the same handler as a user's choice.
            c.SelectedIndexChanged += commonCombo_TextChanged;
            return c;
        }

        private TextBox AddText(TabPage page, int row, string caption)
        {
            TextBox t = AddRow(page, row, caption, new TextBox());
            // TextChanged fires for typed text and for text set in code alike.
            t.TextChanged += commonCombo_TextChanged;
            return t;
        }

        // "0".."15" for a 4-bit level
        private static object[] Levels()
        {
            // A new array on each call, so no two combos share one.
            object[] a = new object[16];
            for (int i = 0; i < 16; i++)
            {
                a[i] = i.ToString();
            }
            return a;
        }

        /// <summary>
        /// Only the names go into the combo; the byte codes stay in the table, paired with the
        /// names by index.
        /// </summary>
        private static object[] FunctionNames(KeyFunctionMap[] map)
        {
            object[] a = new object[map.Length];
            for (int i = 0; i < map.Length; i++)
            {
                a[i] = map[i].strFunctionName;
            }
            return a;
        }
    }
}
