// Stand-in for a DockPanelSuite theme package (ThemeVS2005 and the like), which no registry serves:
// DockPanelSuite 3.1.1 holds only its internal DefaultTheme, whose document tabs and tool-window
// captions have no height. This theme keeps DefaultTheme's parts and draws plain tabs and captions.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            DockPanelExtender defaults = new DockPanel().Theme.Extender;
            Extender.DockPaneFactory = defaults.DockPaneFactory;
            Extender.DockPaneSplitterControlFactory = defaults.DockPaneSplitterControlFactory;
            Extender.WindowSplitterControlFactory = defaults.WindowSplitterControlFactory;
            Extender.FloatWindowFactory = defaults.FloatWindowFactory;
            Extender.DockWindowFactory = defaults.DockWindowFactory;
            Extender.AutoHideWindowFactory = defaults.AutoHideWindowFactory;
            Extender.PaneIndicatorFactory = defaults.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = defaults.PanelIndicatorFactory;
            Extender.DockOutlineFactory = defaults.DockOutlineFactory;
            Extender.DockIndicatorFactory = defaults.DockIndicatorFactory;
            Extender.DockPaneStripFactory = new Factory();
            Extender.DockPaneCaptionFactory = new Factory();
            Extender.AutoHideStripFactory = new Factory();
        }

        class Factory : DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IAutoHideStripFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new HiddenStrip(panel); }
        }

        /// <summary>
        /// Tabs with the content's text and a close mark; tool windows show them only when they share a pane.
        /// </summary>
        class Strip : DockPaneStripBase
        {
            const int TabHeight = 22, CloseWidth = 16;

            public Strip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            }

            bool IsDocument { get { return Appearance == DockPane.AppearanceStyle.Document; } }

            protected override int MeasureHeight()
            {
                return IsDocument || Tabs.Count > 1 ? TabHeight : 0;
            }

            /// <summary>
            /// This does nothing here, so a tab beyond the strip's right edge stays out of view.
            /// DockPanelSuite's themes scroll the strip to bring that tab in.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { }

            protected override void OnRefreshChanges()
            {
                base.OnRefreshChanges();
                Invalidate();
            }

            Rectangle Bounds(int index)
            {
                int x = 0;
                using (Graphics g = CreateGraphics())
                    for (int i = 0; i <= index; i++)
                    {
                        int width = TextRenderer.MeasureText(g, Tabs[i].Content.DockHandler.TabText, Font).Width + 12 + (IsDocument ? CloseWidth : 0);
                        if (i == index) return new Rectangle(x, 0, width, Height);
                        x += width;
                    }
                return Rectangle.Empty;
            }

            protected override Rectangle GetTabBounds(Tab tab) { return Bounds(Tabs.IndexOf(tab)); }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                    if (Bounds(i).Contains(point)) return i;
                return -1;
            }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                Rectangle r = RectangleToScreen(Bounds(index));
                path.AddRectangle(DockPane.RectangleToClient(r));
                return path;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.Control);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    Rectangle r = Bounds(i);
                    bool active = Tabs[i].Content == DockPane.ActiveContent;
                    e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.Control, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, Tabs[i].Content.DockHandler.TabText, Font, new Rectangle(r.X + 6, r.Y, r.Width, r.Height), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                    if (IsDocument)
                        TextRenderer.DrawText(e.Graphics, "x", Font, new Rectangle(r.Right - CloseWidth, r.Y, CloseWidth, r.Height), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                int index = HitTest(e.Location);
                if (IsDocument && index >= 0 && e.Button == MouseButtons.Left && e.X >= Bounds(index).Right - CloseWidth)
                    TryCloseTab(index);
            }
        }

        /// <summary>
        /// A tool window's caption: its text and a close mark.
        /// </summary>
        class Caption : DockPaneCaptionBase
        {
            const int CloseWidth = 18;

            public Caption(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            }

            protected override int MeasureHeight() { return 20; }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(DockPane.IsActivated ? SystemColors.ActiveCaption : SystemColors.InactiveCaption);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, new Rectangle(4, 0, Width - CloseWidth - 4, Height), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                // Only a close mark is drawn. DockPanelSuite's tool-window captions also carry an
                // auto-hide button.
                TextRenderer.DrawText(e.Graphics, "x", Font, new Rectangle(Width - CloseWidth, 0, CloseWidth, Height), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
            }

            /// <summary>
            /// A press on the close mark closes the content; elsewhere the caption acts as usual.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && e.X >= Width - CloseWidth)
                    DockPane.CloseActiveContent();
                else
                    base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Mono ignores Control.Region, so a visible auto-hide strip would cover the whole panel.
        /// </summary>
        class HiddenStrip : AutoHideStripBase
        {
            /// <summary>
            /// This strip is always hidden, has no height and no tab to hit, so an auto-hidden
            /// window gets no tab to bring it back. DockPanelSuite's themes show such tabs along
            /// the panel's edges.
            /// </summary>
            public HiddenStrip(DockPanel panel) : base(panel) { Visible = false; }
            protected override int MeasureHeight() { return 0; }
            protected override IDockContent HitTest(Point point) { return null; }
            protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }
            protected override void OnVisibleChanged(System.EventArgs e)
            {
                if (Visible) Visible = false;
                base.OnVisibleChanged(e);
            }
        }
    }
}
