// Stand-in for DevExpress printing (DevExpress.XtraPrinting): there is no printer here. A "printer" is a
// folder named after it under the temp folder, and printing writes each page image there as a PNG file.
// DocumentViewer shows the page images of a document (an XtraReport after CreateDocument).
using System.Drawing.Imaging;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraPrinting
{
    public static partial class Printers
    {
        /// <summary>The printers this machine offers; the first is the default.</summary>
        public static string[] Installed => ["Fiş Yazıcısı", "Etiket Yazıcısı"];

        public static string Default => Installed[0];

        public static string Folder(string printer) => Path.Combine(Path.GetTempPath(), printer);

        /// <summary>Writes the pages as page-00001.png, page-00002.png … after what the folder already holds.</summary>
        public static int Print(IEnumerable<Image> pages, string printer)
        {
            var folder = Directory.CreateDirectory(Folder(printer)).FullName;
            int n = Directory.GetFiles(folder, "page-*.png").Length, sent = 0;
            foreach (var page in pages)
            {
                page.Save(Path.Combine(folder, $"page-{++n:00000}.png"), ImageFormat.Png);
                sent++;
            }
            return sent;
        }
    }
}

namespace DevExpress.XtraPrinting.Preview
{
    /// <summary>Shows the document's pages one under another, each scaled down to the viewer's width.</summary>
    public partial class DocumentViewer : Panel
    {
        private object? _source;

        public DocumentViewer()
        {
            AutoScroll = true;
            BackColor = Color.FromArgb(160, 160, 160);
            Resize += (_, _) => Layout_();
        }

        public bool IsMetric { get; set; }

        public object? DocumentSource
        {
            get => _source;
            set
            {
                _source = value;
                foreach (Control c in Controls.Cast<Control>().ToList()) c.Dispose();
                if (value is XtraReport report)
                    foreach (var page in report.Pages)
                        Controls.Add(new PictureBox { Image = page, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White, BorderStyle = BorderStyle.FixedSingle });
                Layout_();
            }
        }

        private void Layout_()
        {
            int y = 12 + AutoScrollPosition.Y;
            foreach (PictureBox box in Controls)
            {
                var page = box.Image.Size;
                int w = Math.Min(page.Width, Math.Max(50, ClientSize.Width - 40));
                box.Bounds = new Rectangle((ClientSize.Width - w) / 2, y, w, page.Height * w / page.Width);
                y += box.Height + 12;
            }
        }
    }
}
