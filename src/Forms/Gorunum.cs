using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace WelbeVan.Forms;

/// <summary>
/// Ekranların ortak görünüm yardımcıları: ikon etiketleri, ekrana sığdırma, şerit ve bölme
/// yerleşimi, seçim sütunu, renk tonları.
/// </summary>
internal static class Gorunum
{
    /// <summary>Ortak renkler (RaporlarForm "using static" ile açar; ekranlar kendi renklerini tutar).</summary>
    internal static class GorunumRenkleri
    {
    }

    private const string IkonOneki = "ikon:";
    private static readonly Dictionary<(string, int, Color), Image> _resimler = new();

    /// <summary>
    /// Denetim ağacını dolaşır; Tag'i "ikon:&lt;yol&gt;|&lt;px&gt;[|orijinal]" olan düğmelere ikonu koyar
    /// (orijinal değilse yazı renginde). Başka Tag'lere ve düğme yazılarına dokunmaz; tekrar
    /// çağrılabilir.
    /// </summary>
    public static void TasarimiUygula(Control kok)
    {
        if (kok is SimpleButton b && b.Tag is string etiket && etiket.StartsWith(IkonOneki, StringComparison.Ordinal))
        {
            var parca = etiket.Substring(IkonOneki.Length).Split('|');
            int px = parca.Length > 1 && int.TryParse(parca[1], out var p) ? p : 24;
            var orijinal = parca.Length > 2 && parca[2] == "orijinal";
            b.ImageOptions.Image = SvgResim(parca[0], px, orijinal ? Color.Empty : b.Appearance.ForeColor);
        }
        foreach (Control c in kok.Controls) TasarimiUygula(c);
    }

    /// <summary>
    /// DevExpress'in yerleşik SVG resmi. Resimler burada yok: istenen boyda boş (saydam) bir
    /// yer tutucu döner, düğme yerleşimi ikonlu hâliyle aynı kalır.
    /// </summary>
    public static Image SvgResim(string yol, int boyut, Color renk)
    {
        var anahtar = (Uri.UnescapeDataString(yol), boyut, renk);
        if (!_resimler.TryGetValue(anahtar, out var resim))
            _resimler[anahtar] = resim = new Bitmap(Math.Max(1, boyut), Math.Max(1, boyut));
        return resim;
    }

    /// <summary>Form açılırken çalışma alanından büyükse ekrana sığacak kadar küçültür.</summary>
    public static void EkranaSigdir(Form f)
    {
        f.Load += (_, _) =>
        {
            if (f.WindowState == FormWindowState.Maximized) return;
            var alan = Screen.FromControl(f).WorkingArea;
            f.Size = new Size(Math.Min(f.Width, alan.Width), Math.Min(f.Height, alan.Height));
            f.Location = new Point(
                Math.Max(alan.Left, Math.Min(f.Left, alan.Right - f.Width)),
                Math.Max(alan.Top, Math.Min(f.Top, alan.Bottom - f.Height)));
            if (f.StartPosition is FormStartPosition.CenterScreen or FormStartPosition.CenterParent)
                f.Location = new Point(alan.Left + (alan.Width - f.Width) / 2, alan.Top + (alan.Height - f.Height) / 2);
        };
    }

    /// <summary>İki paneli form boyu değiştikçe eşit böler.</summary>
    public static void EsitBol(Form f, SplitContainerControl split)
    {
        void Bol() => split.SplitterPosition = (split.Horizontal ? split.Width : split.Height) / 2;
        f.Load += (_, _) => Bol();
        f.Resize += (_, _) => Bol();
    }

    /// <summary>
    /// Üst şeritteki denetimleri sağdaki düğmelerin soluna sığdırır: sağdakilere taşan denetim
    /// daraltılır.
    /// </summary>
    public static void SeridiSigdir(Control serit, params Control[] sagdakiler)
    {
        var genislikler = new Dictionary<Control, int>();
        void Sigdir()
        {
            if (sagdakiler.Length == 0) return;
            int sinir = sagdakiler.Min(s => s.Left) - 8;
            foreach (Control c in serit.Controls)
            {
                if (sagdakiler.Contains(c) || c.Dock != DockStyle.None) continue;
                if (!genislikler.TryGetValue(c, out var tam)) genislikler[c] = tam = c.Width;
                if (c is Label { AutoSize: true }) continue;
                c.Width = Math.Max(40, Math.Min(tam, sinir - c.Left));
            }
        }
        serit.Resize += (_, _) => Sigdir();
        serit.HandleCreated += (_, _) => Sigdir();
    }

    /// <summary>En son (en yeni) satıra gider ve görünür yapar.</summary>
    public static void SonaGit(GridView gv)
    {
        if (gv.RowCount == 0) return;
        gv.FocusedRowHandle = gv.RowCount - 1;
        gv.MakeRowVisible(gv.FocusedRowHandle);
    }

    /// <summary>
    /// Onay kutusu sütunu: görünüm düzenlenemez olsa da hücreye dokununca işaret değişir;
    /// her değişimde <paramref name="degisti"/> çağrılır.
    /// </summary>
    public static void SecimSutunuKur(GridView gv, GridColumn kolon, Action? degisti = null)
    {
        kolon.OptionsColumn.AllowEdit = false;
        gv.RowCellClick += (_, e) =>
        {
            if (e.Column != kolon || e.RowHandle < 0) return;
            gv.SetRowCellValue(e.RowHandle, kolon, gv.GetRowCellValue(e.RowHandle, kolon) is not true);
            degisti?.Invoke();
        };
    }

    /// <summary>Düğmeyi zemin rengi, yazı tipi ve yazı rengiyle (verilmezse beyaz) boyar.</summary>
    public static void Boya(SimpleButton b, Color zemin, Font font, Color? yazi = null)
    {
        b.Appearance.BackColor = zemin;
        b.Appearance.Font = font;
        b.Appearance.ForeColor = yazi ?? Color.White;
        b.Appearance.Options.UseBackColor = b.Appearance.Options.UseFont = b.Appearance.Options.UseForeColor = true;
    }

    /// <summary>Rengi siyaha doğru <paramref name="oran"/> kadar karartır.</summary>
    public static Color Koyulastir(Color c, float oran) =>
        Color.FromArgb(c.A, (int)(c.R * (1 - oran)), (int)(c.G * (1 - oran)), (int)(c.B * (1 - oran)));

    /// <summary>Rengi beyaza doğru <paramref name="oran"/> kadar açar.</summary>
    public static Color Acilastir(Color c, float oran) =>
        Color.FromArgb(c.A, c.R + (int)((255 - c.R) * oran), c.G + (int)((255 - c.G) * oran), c.B + (int)((255 - c.B) * oran));

    /// <summary>Bu ayın ilk günü ile bugün.</summary>
    public static (DateTime Baslangic, DateTime Bitis) BuAy()
    {
        var bugun = DateTime.Today;
        return (new DateTime(bugun.Year, bugun.Month, 1), bugun);
    }

    /// <summary>Paneldeki düğmeleri yan yana, eşit genişlikte paneli dolduracak biçimde dizer.</summary>
    public static void TuslariYay(Control panel)
    {
        void Yay()
        {
            var dugmeler = panel.Controls.OfType<Button>().Where(d => d.Visible).OrderBy(d => d.Left).ToList();
            if (dugmeler.Count == 0) return;
            const int bosluk = 6;
            int w = (panel.ClientSize.Width - bosluk * (dugmeler.Count + 1)) / dugmeler.Count;
            for (int i = 0; i < dugmeler.Count; i++)
                dugmeler[i].SetBounds(bosluk + i * (w + bosluk), dugmeler[i].Top, Math.Max(20, w), dugmeler[i].Height);
        }
        panel.Resize += (_, _) => Yay();
        Yay();
    }
}
