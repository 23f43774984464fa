// Stand-in for DevExpress printing of a control (PrintableComponentLink, PrintingSystem, PageHeaderFooter,
// PrintTool): the link draws a grid's visible columns and shown rows (their display texts) onto A4 page images
// with the page header and footer; the preview window shows the pages, and its "Yazdır" prints them on a
// printer of Printers (page PNG files in the printer's folder).
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting.Preview;

namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// Builds page bitmaps in CreateDocument: earlier pages are disposed, each visible column gets
    /// the page width less both margins in proportion to its Width (columns 100 and 300 on portrait
    /// A4 get 186.75 and 560.25), each row is as tall as its tallest wrapped cell, and a row that
    /// would pass the footer line starts a new page that repeats the bold caption row. Header and
    /// footer are drawn last, once the page count is known. PrintTool's preview form reads the
    /// pages when it is constructed, so CreateDocument must run first.
    /// </summary>
    public enum BrickAlignment { None, Near, Center, Far }

    /// <summary>Sol, orta ve sağ metin; "[Page #]", "[Pages #]" ve "[Page # of Pages #]" sayfa numarasıyla dolar.</summary>
    public partial class PageArea
    {
        public PageArea(string[] content, DXFont font, BrickAlignment lineAlignment) { Content = content; Font = font; LineAlignment = lineAlignment; }
        public string[] Content { get; }
        public DXFont Font { get; }
        public BrickAlignment LineAlignment { get; }
    }
    public partial class PageHeaderArea : PageArea { public PageHeaderArea(string[] content, DXFont font, BrickAlignment lineAlignment) : base(content, font, lineAlignment) { } }
    public partial class PageFooterArea : PageArea { public PageFooterArea(string[] content, DXFont font, BrickAlignment lineAlignment) : base(content, font, lineAlignment) { } }

    public partial class PageHeaderFooter
    {
        public PageHeaderFooter(PageHeaderArea header, PageFooterArea footer) { Header = header; Footer = footer; }
        public PageHeaderArea Header { get; }
        public PageFooterArea Footer { get; }
    }

    /// <summary>Oluşturulan belgenin sayfa resimleri.</summary>
    public partial class PrintingSystem : IDisposable
    {
        public List<Image> Pages { get; } = new();
        public void Dispose() { foreach (var p in Pages) p.Dispose(); Pages.Clear(); }
    }

    public partial class PrintableComponentLink : IDisposable
    {
        private const int Dpi = 100, Kenar = 40;
        public PrintableComponentLink(PrintingSystem ps) { PrintingSystem = ps; }
        public PrintingSystem PrintingSystem { get; }
        public object? Component { get; set; }
        public bool Landscape { get; set; }
        public DXPaperKind PaperKind { get; set; } = DXPaperKind.A4;
        public object? PageHeaderFooter { get; set; }

        /// <summary>Izgarayı sayfalara çizer: başlık satırı her sayfada, satır yüksekliği en uzun hücreye göre.</summary>
        public void CreateDocument()
        {
            PrintingSystem.Dispose();
            // Only a GridControl whose main view is a GridView can be printed in this stub;
            // DevExpress prints any IPrintable component.
            var gv = (Component as GridControl)?.MainView as GridView ?? throw new InvalidOperationException("Yazdırılacak ızgara yok.");
            var (w, h) = PaperKind == DXPaperKind.A5 ? (583, 827) : PaperKind == DXPaperKind.Letter ? (850, 1100) : (827, 1169);
            if (Landscape) (w, h) = (h, w);
            var hf = PageHeaderFooter as PageHeaderFooter;
            var kolonlar = gv.VisibleColumns;
            int toplam = Math.Max(1, kolonlar.Sum(k => k.Width));
            var genislik = kolonlar.Select(k => (float)k.Width * (w - 2 * Kenar) / toplam).ToList();
            using var yazi = new Font("Segoe UI", 8f);
            using var kalin = new Font("Segoe UI", 8f, FontStyle.Bold);
            using var olcu = Graphics.FromImage(new Bitmap(1, 1));
            var satirlar = new List<string[]> { kolonlar.Select(k => k.GetCaption()).ToArray() };
            for (int r = 0; r < gv.RowCount; r++)
                satirlar.Add(kolonlar.Select(k => gv.GorunenMetin(r, k, gv.GetRowCellValue(r, k))).ToArray());
            float Yukseklik(string[] s, Font f) => s.Select((m, i) => olcu.MeasureString(m, f, (int)genislik[i] - 4).Height).DefaultIfEmpty(10).Max() + 6;

            Graphics g = null!;
            float y = 0, alt = h - Kenar - 30;
            void YeniSayfa()
            {
                g?.Dispose();
                var sayfa = new Bitmap(w, h);
                sayfa.SetResolution(Dpi, Dpi);
                PrintingSystem.Pages.Add(sayfa);
                g = Graphics.FromImage(sayfa);
                g.Clear(Color.White);
                y = Satir(g, satirlar[0], kalin, Kenar + 40);
            }
            YeniSayfa();
            foreach (var s in satirlar.Skip(1))
            {
                if (y + Yukseklik(s, yazi) > alt) YeniSayfa();
                y = Satir(g, s, yazi, y);
            }
            g.Dispose();
            int n = PrintingSystem.Pages.Count;
            for (int i = 0; i < n; i++)
            {
                using var pg = Graphics.FromImage(PrintingSystem.Pages[i]);
                if (hf != null) { Alan(pg, hf.Header, Kenar, i + 1, n); Alan(pg, hf.Footer, h - Kenar - 20, i + 1, n); }
            }

            float Satir(Graphics gr, string[] hucreler, Font f, float ust)
            {
                float yuk = Yukseklik(hucreler, f), x = Kenar;
                for (int i = 0; i < hucreler.Length; i++)
                {
                    var kutu = new RectangleF(x, ust, genislik[i], yuk);
                    if (f == kalin) gr.FillRectangle(Brushes.Gainsboro, kutu);
                    gr.DrawRectangle(Pens.Gray, kutu.X, kutu.Y, kutu.Width, kutu.Height);
                    gr.DrawString(hucreler[i], f, Brushes.Black, new RectangleF(x + 2, ust + 3, genislik[i] - 4, yuk - 4));
                    x += genislik[i];
                }
                return ust + yuk;
            }

            void Alan(Graphics gr, PageArea a, float ust, int no, int adet)
            {
                var hizalar = new[] { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
                for (int i = 0; i < a.Content.Length && i < 3; i++)
                {
                    var metin = a.Content[i].Replace("[Page # of Pages #]", $"{no} / {adet}").Replace("[Page #]", no.ToString()).Replace("[Pages #]", adet.ToString());
                    using var bicim = new StringFormat { Alignment = hizalar[i] };
                    gr.DrawString(metin, a.Font.Font, Brushes.Black, new RectangleF(Kenar, ust, w - 2 * Kenar, 30), bicim);
                }
            }
        }

        /// <summary>
        /// Does nothing in this stub, unlike DevExpress, where disposing a link releases its
        /// resources.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>Belgenin önizleme penceresi; yazıcı orada seçilir.</summary>
    public partial class PrintTool : IDisposable
    {
        public PrintTool(PrintingSystem ps) { PreviewForm = new PrintPreviewFormEx(ps); }
        public PrintPreviewFormEx PreviewForm { get; }
        public void ShowPreviewDialog() => PreviewForm.ShowDialog();
        public void Dispose() => PreviewForm.Dispose();
    }
}

namespace DevExpress.XtraPrinting.Preview
{
    public partial class PrintPreviewFormEx : DevExpress.XtraEditors.XtraForm
    {
        public PrintPreviewFormEx(PrintingSystem ps)
        {
            Text = "Baskı Önizleme";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(1100, 800);
            var sayfalar = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.FromArgb(160, 160, 160) };
            foreach (var p in ps.Pages)
                sayfalar.Controls.Add(new PictureBox { Image = p, Size = new Size(1000, 1000 * p.Height / p.Width), SizeMode = PictureBoxSizeMode.Zoom, Margin = new Padding(20) });
            var yazici = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            yazici.Items.AddRange(Printers.Installed);
            yazici.SelectedItem = Printers.Default;
            var durum = new ToolStripLabel($"{ps.Pages.Count} sayfa");
            var yazdir = new ToolStripButton("Yazdır");
            yazdir.Click += (_, _) => durum.Text = $"{Printers.Print(ps.Pages, (string)yazici.SelectedItem)} sayfa yazıcıya gönderildi: {yazici.SelectedItem}";
            var kapat = new ToolStripButton("Kapat");
            kapat.Click += (_, _) => Close();
            MainMenu = new MenuStrip { Dock = DockStyle.Top };
            MainMenu.Items.AddRange(new ToolStripItem[] { yazici, yazdir, kapat, durum });
            Controls.Add(sayfalar);
            Controls.Add(MainMenu);
        }

        public bool SaveState { get; set; } = true;
        public MenuStrip MainMenu { get; }
    }
}
