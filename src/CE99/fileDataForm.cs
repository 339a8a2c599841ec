using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace CE99
{
    /// <summary>
    /// fileDataForm: hex view of the data image (16 bytes a row)
    /// </summary>
    public class fileDataForm : Form
    {
        public C1FlexGrid fileDataGrid;

        public fileDataForm()
        {
            int i = 0;

            fileDataGrid = new C1FlexGrid();
            fileDataGrid.Rows.Count = 72;
            fileDataGrid.Rows.Fixed = 1;
            fileDataGrid.Cols.Count = 17;
            fileDataGrid.Cols.Fixed = 1;
            fileDataGrid.AllowEditing = false;

            // header row and address column
            fileDataGrid[0, 0] = "Адрес";
            fileDataGrid.Cols[0].Width = 50;
            for (i = 1; i < 17; i++)
            {
                fileDataGrid[0, i] = (i - 1).ToString("X");
                fileDataGrid.Cols[i].Width = 28;
            }
            SetRowCount(72);
            AutoScroll = true;
            Text = "Данные файла";
            ClientSize = new System.Drawing.Size(50 + 16 * 28 + 20, 500);
            Controls.Add(fileDataGrid);
            FormClosing += fileDataForm_FormClosing;
        }

        /// <summary>
        /// rows for the image shown (header + 16 bytes a row), with their addresses
        /// </summary>
        public void SetRowCount(int a_iCount)
        {
            fileDataGrid.Rows.Count = a_iCount;
            for (int i = 1; i < a_iCount; i++)
            {
                fileDataGrid[i, 0] = ((i - 1) * 16).ToString("X4");
            }
            // the grid holds every row and the form scrolls it
            fileDataGrid.Size = new System.Drawing.Size(50 + 16 * 28, a_iCount * fileDataGrid.Rows[0].HeightDisplay);
        }

        // closing only hides the form so it can be shown again
        private void fileDataForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
