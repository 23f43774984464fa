// Stand-in for the DevExpress report designer (DevExpress.XtraReports.UserDesigner): a plain window with
// the report's layout in a property grid beside its rendered pages. Its Save and Save As buttons run the
// ReportCommand through the command handlers added to the design panel, the last added asked first.
using DevExpress.LookAndFeel;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.UserDesigner
{
    public enum ReportCommand { SaveFile, SaveFileAs }

    public enum ReportState { None, Changed, Saved }

    public interface ICommandHandler
    {
        void HandleCommand(ReportCommand command, object[] args);
        bool CanHandleCommand(ReportCommand command, ref bool useNextHandler);
    }

    public partial class XRDesignPanel : SplitContainer
    {
        private readonly List<ICommandHandler> _handlers = new();
        private readonly DocumentViewer _viewer = new() { Dock = DockStyle.Fill };

        public XRDesignPanel(XtraReport report)
        {
            Report = report;
            Dock = DockStyle.Fill;
            Size = new Size(1000, 600);
            SplitterDistance = 320;
            var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = report };
            grid.PropertyValueChanged += (_, _) => { ReportState = ReportState.Changed; Render(); };
            Panel1.Controls.Add(grid);
            Panel2.Controls.Add(_viewer);
            Render();
        }

        public XtraReport Report { get; }
        public ReportState ReportState { get; set; }

        public void AddCommandHandler(ICommandHandler handler) => _handlers.Add(handler);

        /// <summary>
        /// A command that no handler takes does nothing here, whereas the DevExpress designer then
        /// runs its own default save. Handlers are asked from the last added back, and one that
        /// clears useNextHandler ends the walk.
        /// </summary>
        public void ExecCommand(ReportCommand command)
        {
            for (int i = _handlers.Count - 1; i >= 0; i--)
            {
                bool next = true;
                if (_handlers[i].CanHandleCommand(command, ref next)) _handlers[i].HandleCommand(command, []);
                if (!next) return;
            }
        }

        private void Render()
        {
            Report.CreateDocument();
            _viewer.DocumentSource = Report;
        }
    }

    public partial class XRDesignMdiController
    {
        public event EventHandler? DesignPanelLoaded;
        public XRDesignPanel? ActiveDesignPanel { get; private set; }

        internal void Load(XRDesignPanel panel)
        {
            ActiveDesignPanel = panel;
            DesignPanelLoaded?.Invoke(panel, EventArgs.Empty);
        }
    }

    public partial class XRDesignRibbonForm : Form
    {
        private readonly Label _state = new() { AutoSize = true, Padding = new Padding(8) };

        public XRDesignRibbonForm()
        {
            Size = new Size(1100, 750);
            StartPosition = FormStartPosition.CenterParent;
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 44 };
            foreach (var (text, command) in new[] { ("Kaydet", ReportCommand.SaveFile), ("Farklı Kaydet", ReportCommand.SaveFileAs) })
            {
                var button = new Button { Text = text, AutoSize = true, Height = 34 };
                button.Click += (_, _) => { DesignMdiController.ActiveDesignPanel?.ExecCommand(command); ShowState(); };
                bar.Controls.Add(button);
            }
            var close = new Button { Text = "Kapat", AutoSize = true, Height = 34 };
            close.Click += (_, _) => Close();
            bar.Controls.AddRange([close, _state]);
            Controls.Add(bar);
        }

        public XRDesignMdiController DesignMdiController { get; } = new();

        internal void Open(XtraReport report)
        {
            var panel = new XRDesignPanel(report);
            Controls.Add(panel);
            panel.BringToFront();
            DesignMdiController.Load(panel);
            ShowState();
        }

        private void ShowState()
        {
            var panel = DesignMdiController.ActiveDesignPanel!;
            Text = "Rapor Tasarımcısı — " + panel.Report.DisplayName;
            _state.Text = panel.ReportState == ReportState.Saved ? "Kaydedildi." : "";
        }
    }

    public partial class ReportDesignTool : IDisposable
    {
        private readonly XtraReport _report;

        public ReportDesignTool(XtraReport report) => _report = report;

        public XRDesignRibbonForm DesignRibbonForm { get; } = new();

        /// <summary>
        /// The lookAndFeel argument is ignored in this stub, while DevExpress applies it to the
        /// designer's skin.
        /// </summary>
        public void ShowRibbonDesignerDialog(UserLookAndFeel lookAndFeel)
        {
            DesignRibbonForm.Open(_report);
            DesignRibbonForm.ShowDialog();
        }

        public void Dispose() => DesignRibbonForm.Dispose();
    }
}
