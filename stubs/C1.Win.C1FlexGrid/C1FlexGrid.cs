// Stands in for the commercial C1.Win.C1FlexGrid grid control: a small working replacement,
// written from what CE99 calls. It holds the cells, draws them with GDI+, moves the current
// cell by mouse and arrow keys, and edits the current cell in a text box or a drop-down.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    /// <summary>
    /// Only None and Custom exist in this stub, while C1FlexGrid's AllowMergingEnum also has other
    /// modes such as Free and RestrictRows.
    /// </summary>
    public enum AllowMergingEnum { None, Custom }

    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
        public bool Cancel { get; set; }
    }

    public class CellStyle
    {
        internal CellStyle() { }
        public Color BackColor { get; set; }
    }

    public class CellStyleCollection
    {
        internal CellStyleCollection() { }
        /// <summary>
        /// This returns a new style on every call and keeps nothing, so the name is ignored and
        /// can't find the style later. In C1FlexGrid, Styles.Add stores the named style in the
        /// collection.
        /// </summary>
        public CellStyle Add(string name) { return new CellStyle(); }
    }

    public class CellRange
    {
        private readonly C1FlexGrid m_grid;

        internal CellRange(C1FlexGrid grid, int r1, int c1, int r2, int c2)
        {
            m_grid = grid;
            TopRow = r1; LeftCol = c1; BottomRow = r2; RightCol = c2;
        }

        public int TopRow { get; }
        public int LeftCol { get; }
        internal int BottomRow { get; }
        internal int RightCol { get; }

        internal bool Contains(int r, int c)
        {
            return r >= TopRow && r <= BottomRow && c >= LeftCol && c <= RightCol;
        }

        // set gives every cell of the range that style
        public CellStyle Style
        {
            get { return m_grid.m_styles[TopRow, LeftCol]; }
            set
            {
                for (int r = TopRow; r <= BottomRow; r++)
                    for (int c = LeftCol; c <= RightCol; c++)
                        m_grid.m_styles[r, c] = value;
                m_grid.Changed();
            }
        }
    }

    public class Row
    {
        private readonly C1FlexGrid m_grid;
        private int m_height = -1;

        internal Row(C1FlexGrid grid) { m_grid = grid; }

        // -1 = default height
        public int Height
        {
            get { return m_height; }
            set { m_height = value; m_grid.Changed(); }
        }

        public int HeightDisplay { get { return m_height < 0 ? 20 : m_height; } }
    }

    public class Column
    {
        private readonly C1FlexGrid m_grid;
        private int m_width = 64;

        internal Column(C1FlexGrid grid) { m_grid = grid; }

        public int Width
        {
            get { return m_width; }
            set { m_width = value; m_grid.Changed(); }
        }

        public string ComboList { get; set; }      // "a|b|c" picked from a list, "|a|b" typed or picked
    }

    public class RowCollection
    {
        private readonly C1FlexGrid m_grid;
        private readonly List<Row> m_list = new List<Row>();
        private int m_fixed = 1;

        internal RowCollection(C1FlexGrid grid) { m_grid = grid; }

        public int Count
        {
            get { return m_list.Count; }
            set
            {
                while (m_list.Count < value) m_list.Add(new Row(m_grid));
                if (m_list.Count > value) m_list.RemoveRange(value, m_list.Count - value);
                m_grid.Resized();
            }
        }

        public int Fixed
        {
            get { return m_fixed; }
            set { m_fixed = value; m_grid.Resized(); }
        }

        public Row this[int i] { get { return m_list[i]; } }
    }

    public class ColumnCollection
    {
        private readonly C1FlexGrid m_grid;
        private readonly List<Column> m_list = new List<Column>();
        private int m_fixed = 1;

        internal ColumnCollection(C1FlexGrid grid) { m_grid = grid; }

        public int Count
        {
            get { return m_list.Count; }
            set
            {
                while (m_list.Count < value) m_list.Add(new Column(m_grid));
                if (m_list.Count > value) m_list.RemoveRange(value, m_list.Count - value);
                m_grid.Resized();
            }
        }

        public int Fixed
        {
            get { return m_fixed; }
            set { m_fixed = value; m_grid.Resized(); }
        }

        public Column this[int i] { get { return m_list[i]; } }
    }

    // type of MergedRanges
    public class CellRangeCollection
    {
        private readonly C1FlexGrid m_grid;
        internal readonly List<CellRange> m_list = new List<CellRange>();

        internal CellRangeCollection(C1FlexGrid grid) { m_grid = grid; }

        public void Add(CellRange r) { m_list.Add(r); m_grid.Changed(); }
    }

    public class C1FlexGrid : Control
    {
        internal object[,] m_cells = new object[0, 0];
        internal CellStyle[,] m_styles = new CellStyle[0, 0];
        private bool m_redraw = true;
        private int m_row = -1, m_col = -1;
        private Control m_editor;       // open editor, null when none

        public C1FlexGrid()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable
                | ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true);
            BackColor = SystemColors.Window;
            Rows = new RowCollection(this);
            Cols = new ColumnCollection(this);
            MergedRanges = new CellRangeCollection(this);
            Styles = new CellStyleCollection();
        }

        public event RowColEventHandler CellChanged;  // after a cell is set (code or editor)
        public event RowColEventHandler BeforeEdit;   // Cancel=true keeps the editor closed
        public event RowColEventHandler AfterEdit;    // after the editor wrote the cell

        public RowCollection Rows { get; }
        public ColumnCollection Cols { get; }
        public CellRangeCollection MergedRanges { get; }
        public CellStyleCollection Styles { get; }
        public AllowMergingEnum AllowMerging { get; set; }
        public bool AllowEditing { get; set; } = true;

        public object this[int row, int col]
        {
            get { return m_cells[row, col]; }
            set
            {
                m_cells[row, col] = value;
                CellChanged?.Invoke(this, new RowColEventArgs(row, col));
                Changed();
            }
        }

        public bool Redraw
        {
            get { return m_redraw; }
            set { m_redraw = value; Changed(); }
        }

        public int Row
        {
            get { return m_row; }
            set { m_row = value; Changed(); }
        }

        public int Col
        {
            get { return m_col; }
            set { m_col = value; Changed(); }
        }

        /// <summary>
        /// This is always the single current cell. In C1FlexGrid, Selection is the whole selected
        /// range, which can span several rows and columns.
        /// </summary>
        public CellRange Selection { get { return new CellRange(this, m_row, m_col, m_row, m_col); } }

        public CellRange GetCellRange(int r1, int c1, int r2, int c2)
        {
            return new CellRange(this, r1, c1, r2, c2);
        }

        internal void Changed()
        {
            if (m_redraw) Invalidate();
        }

        // keeps the cells that still fit, and the current cell inside the scrollable part
        internal void Resized()
        {
            m_cells = Grow(m_cells);
            m_styles = Grow(m_styles);
            m_row = Rows.Count > Rows.Fixed ? Math.Min(Math.Max(m_row, Rows.Fixed), Rows.Count - 1) : -1;
            m_col = Cols.Count > Cols.Fixed ? Math.Min(Math.Max(m_col, Cols.Fixed), Cols.Count - 1) : -1;
            Changed();
        }

        private T[,] Grow<T>(T[,] a)
        {
            T[,] b = new T[Rows.Count, Cols.Count];
            for (int r = 0; r < Math.Min(a.GetLength(0), Rows.Count); r++)
                for (int c = 0; c < Math.Min(a.GetLength(1), Cols.Count); c++)
                    b[r, c] = a[r, c];
            return b;
        }

        private Rectangle CellRect(int row, int col)
        {
            int x = 0, y = 0;
            for (int c = 0; c < col; c++) x += Cols[c].Width;
            for (int r = 0; r < row; r++) y += Rows[r].HeightDisplay;
            return new Rectangle(x, y, Cols[col].Width, Rows[row].HeightDisplay);
        }

        private CellRange MergeAt(int r, int c)
        {
            if (AllowMerging != AllowMergingEnum.Custom) return null;
            return MergedRanges.m_list.Find(m => m.Contains(r, c));
        }

        private bool IsFixed(int r, int c) { return r < Rows.Fixed || c < Cols.Fixed; }

        /// <summary>
        /// Painting starts at row 0 and column 0 with no scroll offset and no scroll bars. Cells
        /// past the control's right or bottom edge can't be seen or clicked, unlike in C1FlexGrid,
        /// which scrolls.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int y = 0;
            for (int r = 0; r < Rows.Count && y < Height; y += Rows[r++].HeightDisplay)
            {
                int x = 0;
                for (int c = 0; c < Cols.Count && x < Width; x += Cols[c++].Width)
                {
                    Rectangle rc = new Rectangle(x, y, Cols[c].Width, Rows[r].HeightDisplay);
                    CellRange m = MergeAt(r, c);
                    if (m != null)
                    {
                        if (m.TopRow != r || m.LeftCol != c) continue;
                        rc = Rectangle.Union(rc, CellRect(m.BottomRow, m.RightCol));
                    }
                    DrawCell(g, r, c, rc);
                }
            }
        }

        private void DrawCell(Graphics g, int r, int c, Rectangle rc)
        {
            bool fix = IsFixed(r, c);
            bool cur = !fix && r == m_row && c == m_col;
            Color back = fix ? SystemColors.Control : m_styles[r, c] != null ? m_styles[r, c].BackColor : BackColor;
            if (cur) back = SystemColors.Highlight;
            using (SolidBrush b = new SolidBrush(back))
                g.FillRectangle(b, rc);
            Pen line = fix ? SystemPens.ControlDark : Pens.Silver;
            g.DrawLine(line, rc.Right - 1, rc.Top, rc.Right - 1, rc.Bottom - 1);
            g.DrawLine(line, rc.Left, rc.Bottom - 1, rc.Right - 1, rc.Bottom - 1);
            object v = m_cells[r, c];
            if (v is bool)
            {
                Rectangle box = new Rectangle(rc.X + (rc.Width - 13) / 2, rc.Y + (rc.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(g, box, (bool)v ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
            }
            else if (v != null)
            {
                using (StringFormat sf = new StringFormat())
                using (SolidBrush b = new SolidBrush(cur ? SystemColors.HighlightText : ForeColor))
                {
                    sf.Alignment = fix ? StringAlignment.Center : StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Center;
                    g.DrawString(v.ToString(), Font, b, new RectangleF(rc.X + 2, rc.Y, rc.Width - 4, rc.Height), sf);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            int y = 0, x = 0, r = 0, c = 0;
            while (r < Rows.Count && y + Rows[r].HeightDisplay <= e.Y) y += Rows[r++].HeightDisplay;
            while (c < Cols.Count && x + Cols[c].Width <= e.X) x += Cols[c++].Width;
            if (r < Rows.Count && c < Cols.Count && !IsFixed(r, c))
            {
                m_row = r;
                m_col = c;
                Changed();
            }
            base.OnMouseDown(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Enter:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            switch (e.KeyCode)
            {
                case Keys.Up: if (m_row - 1 >= Rows.Fixed) Row = m_row - 1; break;
                case Keys.Down: if (m_row + 1 < Rows.Count) Row = m_row + 1; break;
                case Keys.Left: if (m_col - 1 >= Cols.Fixed) Col = m_col - 1; break;
                case Keys.Right: if (m_col + 1 < Cols.Count) Col = m_col + 1; break;
                case Keys.F2: case Keys.Enter: StartEdit(null); break;
                default: return;
            }
            e.Handled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && !char.IsControl(e.KeyChar) && e.KeyChar != ' ')
            {
                e.Handled = true;
                StartEdit(e.KeyChar.ToString());
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            StartEdit(null);
        }

        // opens the editor over the current cell; text null = the cell's own text
        private void StartEdit(string text)
        {
            int r = m_row, c = m_col;
            if (m_editor != null || !AllowEditing || r < 0 || c < 0 || r >= Rows.Count || c >= Cols.Count
                || IsFixed(r, c))
                return;
            RowColEventArgs a = new RowColEventArgs(r, c);
            BeforeEdit?.Invoke(this, a);
            if (a.Cancel) return;

            string list = Cols[c].ComboList;
            if (!string.IsNullOrEmpty(list))
            {
                ComboBox cb = new ComboBox();
                if (!list.StartsWith("|")) cb.DropDownStyle = ComboBoxStyle.DropDownList;
                cb.Items.AddRange(list.TrimStart('|').Split('|'));
                m_editor = cb;
            }
            else
                m_editor = new TextBox { BorderStyle = BorderStyle.None };
            m_editor.Font = Font;
            m_editor.Bounds = CellRect(r, c);
            m_editor.Text = text ?? (m_cells[r, c] == null ? "" : m_cells[r, c].ToString());
            m_editor.PreviewKeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) e.IsInputKey = true;
            };
            m_editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                {
                    e.SuppressKeyPress = e.Handled = true;
                    EndEdit(e.KeyCode == Keys.Enter, r, c, true);
                }
            };
            m_editor.Leave += (s, e) => EndEdit(true, r, c, false);
            Controls.Add(m_editor);
            m_editor.Focus();
            if (m_editor is TextBox) ((TextBox)m_editor).SelectionStart = m_editor.Text.Length;
            else if (((ComboBox)m_editor).DropDownStyle != ComboBoxStyle.DropDownList)
                ((ComboBox)m_editor).SelectionStart = m_editor.Text.Length;
        }

        private void EndEdit(bool commit, int r, int c, bool byKey)
        {
            Control ed = m_editor;
            if (ed == null) return;
            m_editor = null;
            string text = ed.Text;
            // a drop-down list left without an entry keeps the cell's value
            ComboBox cb = ed as ComboBox;
            if (cb != null && cb.DropDownStyle == ComboBoxStyle.DropDownList && cb.SelectedIndex < 0) commit = false;
            if (byKey) Focus();
            Controls.Remove(ed);
            ed.Dispose();
            if (!commit) return;
            this[r, c] = text;
            AfterEdit?.Invoke(this, new RowColEventArgs(r, c));
        }
    }
}
