/*
 * Shows a fixed-size dialog, built in code, that lists st_PrimaryTBL and preselects the entry
 * given to the constructor. Each change of the highlighted entry, and the initial selection once
 * the form is shown, raises ts_ShowRelatedItem with its index. OK stores the chosen name and
 * clears the cancel flag, and a double-click acts as OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CE99
{
	/// <summary>
	/// 2トーン系統の選択ダイアログ
	/// </summary>
	public class toneSystemList : Form
	{
		public delegate void TonesystemlistEventHandler(int a_iIndex);
		// Raised with the PrimaryTBL index whenever the highlighted entry changes.
		public event TonesystemlistEventHandler ts_ShowRelatedItem;

		public bool m_blCancelFlg = true;		// true unless closed with OK
		public string m_strValBuf;				// the chosen name
		private ListBox m_lstSystem = new ListBox();

		/// <param name="primaryNo">1-based position of the current name in PrimaryTBL, 0 = none</param>
		public toneSystemList(int primaryNo)
		{
			Button okButton = new Button();
			Button cancelButton = new Button();

			Text = "Выбор системы";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(220, 250);

			m_lstSystem.SetBounds(10, 10, 200, 195);
			m_lstSystem.Items.AddRange(mainScreen.st_PrimaryTBL);
			// A primaryNo of 0 or beyond the list leaves nothing selected.
			if (primaryNo >= 1 && primaryNo <= m_lstSystem.Items.Count)
			{
				m_lstSystem.SelectedIndex = primaryNo - 1;
			}
			m_lstSystem.SelectedIndexChanged += delegate { ShowRelated(); };
			m_lstSystem.DoubleClick += delegate { if (m_lstSystem.SelectedIndex >= 0) okButton.PerformClick(); };

			okButton.Text = "OK";
			okButton.SetBounds(30, 215, 75, 25);
			okButton.DialogResult = DialogResult.OK;
			okButton.Click += delegate
			{
				// With no selection, OK keeps the cancel flag true and stores null.
				m_blCancelFlg = m_lstSystem.SelectedIndex < 0;
				m_strValBuf = (string)m_lstSystem.SelectedItem;
			};
			cancelButton.Text = "Отмена";
			cancelButton.SetBounds(115, 215, 75, 25);
			cancelButton.DialogResult = DialogResult.Cancel;

			Controls.AddRange(new Control[] { m_lstSystem, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
			// The preselection above happens before the SelectedIndexChanged subscription, so
			// Shown reports it once.
			Shown += delegate { ShowRelated(); };
		}

		private void ShowRelated()
		{
			if (m_lstSystem.SelectedIndex >= 0 && ts_ShowRelatedItem != null)
			{
				ts_ShowRelatedItem(m_lstSystem.SelectedIndex);
			}
		}
	}
}
