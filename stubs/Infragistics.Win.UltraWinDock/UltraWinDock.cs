// Stands in for the commercial Infragistics docking library: a small working replacement,
// written from what CE99 calls. Each pane is shown as a tab of one TabControl in the host.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    public class DockablePaneBase
    {
        private string m_text, m_textTab;

        public string Text
        {
            get { return m_text; }
            set { m_text = value; Caption(); }
        }

        // tab caption (Text when null)
        public string TextTab
        {
            get { return m_textTab; }
            set { m_textTab = value; Caption(); }
        }

        internal virtual void Caption() { }
    }

    public class DockAreaPane
    {
        private readonly DockableControlPane m_pane;

        internal DockAreaPane(DockableControlPane pane) { m_pane = pane; }

        // closes (hides) the pane's tab
        public void Close() { m_pane.Hide(); }
    }

    public class DockableControlPane : DockablePaneBase
    {
        internal TabControl m_tabs;
        private readonly TabPage m_page = new TabPage();

        public DockableControlPane(string text, Control control)
        {
            Control = control;
            control.Dock = DockStyle.Fill;
            m_page.Controls.Add(control);
            Text = text;
        }

        public Control Control { get; }
        public bool IsVisible { get { return m_page.Parent != null; } }
        public DockAreaPane ParentDocked { get { return IsVisible ? new DockAreaPane(this) : null; } }
        public DockAreaPane ParentFloating { get { return null; } }

        // shows (adds) its tab, selects it and moves the focus into its control
        public void Activate()
        {
            if (!IsVisible) m_tabs.TabPages.Add(m_page);
            m_tabs.SelectedTab = m_page;
            Control.SelectNextControl(null, true, true, true, true);
        }

        internal void Hide()
        {
            // select a neighbour first: Mono's TabControl keeps a stale index while the selected page goes
            int i = m_tabs.TabPages.IndexOf(m_page);
            if (i >= 0 && m_tabs.SelectedIndex == i && m_tabs.TabPages.Count > 1)
                m_tabs.SelectedIndex = (i > 0) ? i - 1 : 1;
            m_tabs.TabPages.Remove(m_page);
        }

        internal override void Caption() { m_page.Text = TextTab ?? Text; }
    }

    public class UltraDockManager
    {
        private readonly TabControl m_tabs = new TabControl { Dock = DockStyle.Fill };

        // puts a TabControl (Dock=Fill) into host
        public UltraDockManager(Control host) { host.Controls.Add(m_tabs); }

        // registers a pane (not shown yet)
        public void Add(DockableControlPane pane) { pane.m_tabs = m_tabs; }
    }
}

// named only in using lines of the program
namespace Infragistics { internal class NamespaceAnchor { } }
namespace Infragistics.Win { internal class NamespaceAnchor { } }
namespace Infragistics.Win.UltraWinEditors { internal class NamespaceAnchor { } }
namespace Infragistics.Designers { internal class NamespaceAnchor { } }
