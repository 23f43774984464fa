// Stand-in for DevExpress reports (DevExpress.XtraReports.UI): a report is a page size in millimetres and
// bands of text labels. Label text takes the data's fields as [Field] or [Field:format]. CreateDocument
// renders the data to page images (8 pixels a millimetre, as a 203 dpi label printer): the report header
// once, the detail band once per data row, the report footer once. A page height of 0 is roll paper, one
// page as long as its content. The layout is saved and loaded as XML.
using System.Collections;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace DevExpress.XtraReports.UI
{
    public enum BandKind { ReportHeader, Detail, ReportFooter }

    public partial class XRLabel
    {
        public string Text { get; set; } = "";
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; } = 20;
        public float Height { get; set; } = 5;
        public float FontSize { get; set; } = 9;
        public bool Bold { get; set; }
        public StringAlignment Alignment { get; set; }
        public override string ToString() => Text;
    }

    public partial class Band
    {
        public BandKind Kind { get; set; }
        public float Height { get; set; } = 10;
        public List<XRLabel> Controls { get; set; } = new();
        public override string ToString() => Kind.ToString();
    }

    public partial class XtraReport : IDisposable
    {
        private const float PikselMm = 8;
        private static readonly XmlSerializer Xml = new(typeof(XtraReport));

        public string DisplayName { get; set; } = "";
        public float PageWidth { get; set; } = 80;
        public float PageHeight { get; set; }
        /// <summary>When the data source is one object, the name of its list property that gives the detail rows.</summary>
        public string DataMember { get; set; } = "";
        public List<Band> Bands { get; set; } = new();

        [XmlIgnore, Browsable(false)] public object? DataSource { get; set; }
        [XmlIgnore, Browsable(false)] public List<Image> Pages { get; } = new();

        public void SaveLayoutToXml(string path)
        {
            using var s = File.Create(path);
            Xml.Serialize(s, this);
        }

        public void LoadLayoutFromXml(string path)
        {
            using var s = File.OpenRead(path);
            var r = (XtraReport)Xml.Deserialize(s);
            (DisplayName, PageWidth, PageHeight, DataMember, Bands) = (r.DisplayName, r.PageWidth, r.PageHeight, r.DataMember, r.Bands);
        }

        public void CreateDocument()
        {
            DisposePages();
            // With one object the header and footer read it; with a list they read its first row.
            object? head = DataSource is IEnumerable l and not string ? l.Cast<object>().FirstOrDefault() : DataSource;
            IEnumerable rows = DataSource is IEnumerable list and not string ? list
                : DataSource is null ? new object?[] { null }
                : DataMember == "" ? new[] { DataSource }
                : (IEnumerable)DataSource.GetType().GetProperty(DataMember)!.GetValue(DataSource)!;
            var parts = Bands.Where(b => b.Kind == BandKind.ReportHeader).Select(b => (b, head))
                .Concat(rows.Cast<object?>().SelectMany(r => Bands.Where(b => b.Kind == BandKind.Detail).Select(b => (b, r ?? head))))
                .Concat(Bands.Where(b => b.Kind == BandKind.ReportFooter).Select(b => (b, head))).ToList();

            float height = PageHeight > 0 ? PageHeight : Math.Max(10, parts.Sum(p => p.b.Height));
            Graphics? g = null;
            float y = 0;
            foreach (var (band, row) in parts)
            {
                if (g is null || y + band.Height > height && y > 0)
                {
                    g?.Dispose();
                    var page = new Bitmap((int)(PageWidth * PikselMm), (int)(height * PikselMm));
                    page.SetResolution(PikselMm * 25.4f, PikselMm * 25.4f);
                    Pages.Add(page);
                    g = Graphics.FromImage(page);
                    g.Clear(Color.White);
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    y = 0;
                }
                foreach (var label in band.Controls)
                {
                    using var font = new Font(FontFamily.GenericSansSerif, label.FontSize, label.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Point);
                    using var format = new StringFormat { Alignment = label.Alignment, Trimming = StringTrimming.EllipsisWord };
                    var box = new RectangleF(label.Left * PikselMm, (y + label.Top) * PikselMm, label.Width * PikselMm, label.Height * PikselMm);
                    g.DrawString(Fill(label.Text, row, head), font, Brushes.Black, box, format);
                }
                y += band.Height;
            }
            g?.Dispose();
        }

        private static string Fill(string text, object? row, object? head) =>
            Regex.Replace(text, @"\[(\w+)(?::([^\]]+))?\]", m =>
            {
                var field = m.Groups[1].Value;
                var value = (row?.GetType().GetProperty(field) is { } p ? p.GetValue(row)
                    : head?.GetType().GetProperty(field)?.GetValue(head));
                return m.Groups[2].Success && value is IFormattable f ? f.ToString(m.Groups[2].Value, null) : value?.ToString() ?? "";
            });

        private void DisposePages()
        {
            foreach (var page in Pages) page.Dispose();
            Pages.Clear();
        }

        public void Dispose() => DisposePages();
    }

    /// <summary>Prints a created report on a printer of <see cref="DevExpress.XtraPrinting.Printers"/>.</summary>
    public partial class ReportPrintTool : IDisposable
    {
        private readonly XtraReport _report;
        public ReportPrintTool(XtraReport report) => _report = report;
        public int Print(string printerName) => DevExpress.XtraPrinting.Printers.Print(_report.Pages, printerName);
        public void Dispose() { }
    }
}
