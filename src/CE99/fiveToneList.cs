/*
 * A modal pick-from-a-list dialog: the caller fills it with fiveToneList_SetList, shows it, then
 * reads fiveToneList_GetList, which returns the chosen index only after OK. While the dialog is
 * visible, each selection change raises showfivetoneEncodeItem, and OnShown raises it once for the
 * preset selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CE99
{
    /// <summary>
    /// Диалог выбора из списка (5-тон)
    /// </summary>
    public class fiveToneList : Form
    {
        // index = выделенная строка списка
        public delegate void fiveToneListEventHandler(object sender, int index);
        /// <summary>
        /// Raised with listBox.SelectedIndex; no handler is attached in this class.
        /// </summary>
        public event fiveToneListEventHandler showfivetoneEncodeItem;

        private ListBox listBox;
        private int m_iOldIndex;

        public fiveToneList()
        {
            listBox = new ListBox();
            listBox.IntegralHeight = false;
            listBox.SetBounds(8, 8, 204, 212);
            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(56, 228, 75, 23);
            Button cancelButton = new Button();
            cancelButton.Text = "Отмена";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(137, 228, 75, 23);

            // до показа событие не посылается (см. OnShown)
            listBox.SelectedIndexChanged += (s, e) => { if (Visible) ShowItem(); };
            // Setting DialogResult on a modal form closes it, so a double-click acts like OK.
            listBox.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; };

            ClientSize = new Size(220, 259);
            Controls.AddRange(new Control[] { listBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public void fiveToneList_SetList(string title, string[] items, int index)
        {
            Text = title;
            listBox.Items.Clear();
            listBox.Items.AddRange(items);
            // Clamps the start index into the list: index 30 with 21 items gives 20, and -1 gives
            // 0.
            m_iOldIndex = Math.Max(0, Math.Min(index, items.Length - 1));
            listBox.SelectedIndex = m_iOldIndex;
        }

        // выбранная строка; при отмене - прежняя
        public int fiveToneList_GetList()
        {
            // Cancel, or closing the window, returns the index remembered by SetList.
            return DialogResult == DialogResult.OK ? listBox.SelectedIndex : m_iOldIndex;
        }

        public string fiveToneList_GetItem(int index)
        {
            // The items come from the string[] given to SetList, so the cast holds.
            return (string)listBox.Items[index];
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs after base.OnShown, so handlers see the form already visible.
            ShowItem();
        }

        private void ShowItem()
        {
            showfivetoneEncodeItem?.Invoke(this, listBox.SelectedIndex);
        }
    }
}
