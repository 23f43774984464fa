/*
 * Shows a read-only, full-screen production-line dashboard for a single location or for all
 * locations. When the form is shown, YenileAsync fetches five data sets in parallel: the summary,
 * today's plan, the latest slips, raw materials and orders. It fills four number cards and four
 * grids, then starts a one-second timer. The timer redraws the clock and counts _kalanSaniye down
 * to the next reload. _yukleniyor stops reloads from overlapping, and _hata keeps an error on the
 * status line until a load succeeds. Row colours come from style handlers that are bound once and
 * read each row object at draw time.
 */
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms;

/// <summary>
/// Üretim bandının başındaki ekran: kocaman yazılarla sadece bugünün planı,
/// bugünkü toplamlar, az kalan hammadde ve tarihi yaklaşan siparişler. Veriler
/// yalnızca okunur. Kenarlıksız ve tam ekran açılır; üstünde sadece saat ve Geri
/// vardır. Dakikada bir kendini yeniler.
/// </summary>
public class BantPanosuForm : XtraForm
{
    /// <summary>Otomatik yenileme aralığı (saniye).</summary>
    private const int YenilemeSaniye = 60;

    /// <summary>Ekranda kaç son fiş gösterilir.</summary>
    private const int SonUretimSayisi = 15;

    /// <summary>Önümüzdeki kaç gün içindeki siparişler pankart alanına alınır.</summary>
    private const int SiparisGunu = 3;

    private readonly RaporService _servis;
    private readonly HammaddeService _hammadde;
    /// <summary>
    /// Null means all locations; the value is passed unchanged to every service call and also picks
    /// the status-line wording in DurumuYaz.
    /// </summary>
    private readonly long? _lokasyon;
    private readonly string _lokasyonAdi;
    /// <summary>
    /// Each one-second tick drives both the clock text and the reload countdown; the timer is
    /// stopped and disposed in FormClosed.
    /// </summary>
    private readonly System.Windows.Forms.Timer _saat = new() { Interval = 1000 };
    /// <summary>
    /// Seconds until the next automatic reload; YenileAsync sets it back to YenilemeSaniye at the
    /// start of every call, including calls skipped because a load is running.
    /// </summary>
    private int _kalanSaniye;
    /// <summary>
    /// True while a load is in flight, so a timer tick or F5 arriving meanwhile returns at once
    /// instead of starting a second parallel load.
    /// </summary>
    private bool _yukleniyor;
    /// <summary>
    /// Stays null until the first successful load; while null, DurumuYaz leaves out the "updated
    /// at" part.
    /// </summary>
    private DateTime? _sonGuncelleme;
    /// <summary>
    /// Set after a failed load so the tick does not overwrite the error text with the normal status
    /// line; cleared by the next successful load.
    /// </summary>
    private bool _hata;

    private System.ComponentModel.IContainer components;
    private PanelControl pnlUst;
    private LabelControl lblBaslik;
    private LabelControl lblAltBaslik;
    private LabelControl lblSaat;
    private SimpleButton btnGeri;
    private System.Windows.Forms.TableLayoutPanel tblKartlar;
    private PanelControl pnlKartKg;
    private PanelControl pnlKartKgSerit;
    private LabelControl lblKartKgBaslik;
    private LabelControl lblKartKgDeger;
    private LabelControl lblKartKgAlt;
    private PanelControl pnlKartAdet;
    private PanelControl pnlKartAdetSerit;
    private LabelControl lblKartAdetBaslik;
    private LabelControl lblKartAdetDeger;
    private LabelControl lblKartAdetAlt;
    private PanelControl pnlKartFis;
    private PanelControl pnlKartFisSerit;
    private LabelControl lblKartFisBaslik;
    private LabelControl lblKartFisDeger;
    private LabelControl lblKartFisAlt;
    private PanelControl pnlKartPlan;
    private PanelControl pnlKartPlanSerit;
    private LabelControl lblKartPlanBaslik;
    private LabelControl lblKartPlanDeger;
    private LabelControl lblKartPlanAlt;
    private System.Windows.Forms.TableLayoutPanel tblGovde;
    private GroupControl grpPlan;
    private DevExpress.XtraGrid.GridControl gridPlan;
    private GridView gvPlan;
    private GridColumn colPlanUrun;
    private GridColumn colPlanPlanlanan;
    private GridColumn colPlanUretilen;
    private GridColumn colPlanKalan;
    private RepositoryItemProgressBar repPlanPay;
    private GridColumn colPlanPay;
    private GroupControl grpSon;
    private DevExpress.XtraGrid.GridControl gridSon;
    private GridView gvSon;
    private GridColumn colSonSaat;
    private GridColumn colSonUrun;
    private GridColumn colSonMiktar;
    private GridColumn colSonBirim;
    private GridColumn colSonPersonel;
    private GroupControl grpHammadde;
    private DevExpress.XtraGrid.GridControl gridHammadde;
    private GridView gvHammadde;
    private GridColumn colHamAd;
    private GridColumn colHamStok;
    private GridColumn colHamBirim;
    private GridColumn colHamKacGun;
    private GroupControl grpSiparis;
    private DevExpress.XtraGrid.GridControl gridSiparis;
    private GridView gvSiparis;
    private GridColumn colSipDurum;
    private GridColumn colSipMusteri;
    private GridColumn colSipUrun;
    private GridColumn colSipKalan;
    private GridColumn colSipStok;

    // Satır zeminleri: stoku biten / geciken kırmızı, az kalan / yaklaşan turuncu,
    // planı tamamlanan yeşil.
    private static readonly Color KirmiziZemin = ColorTranslator.FromHtml("#FDECEA");
    private static readonly Color TuruncuZemin = ColorTranslator.FromHtml("#FFF4E5");
    private static readonly Color YesilZemin = ColorTranslator.FromHtml("#EAF6EC");

    /// <summary>
    /// With no location and an empty name, the status line reads "Tüm lokasyonlar".
    /// </summary>
    public BantPanosuForm() : this(null)
    {
    }

    /// <param name="lokasyon">Hareket lokasyonu; null = tüm lokasyonlar.</param>
    /// <param name="lokasyonAdi">Üst satırda gösterilen ad (açıldıktan sonra değişmez).</param>
    public BantPanosuForm(long? lokasyon, string lokasyonAdi = "")
        : this(new RaporService(AppState.BaglantiFabrikasi),
               new HammaddeService(AppState.BaglantiFabrikasi), lokasyon, lokasyonAdi)
    {
    }

    /// <summary>
    /// Both public constructors build their services from AppState.BaglantiFabrikasi and end here,
    /// so this one is the single place the services are chosen.
    /// </summary>
    internal BantPanosuForm(RaporService servis, HammaddeService hammadde,
        long? lokasyon, string lokasyonAdi)
    {
        _servis = servis;
        _hammadde = hammadde;
        _lokasyon = lokasyon;
        _lokasyonAdi = lokasyonAdi;
        InitializeComponent();

        var ikon = Program.UygulamaIkonu;
        if (ikon != null)
            IconOptions.Icon = ikon;

        Gorunum.TasarimiUygula(this);

        // Başlık ve alt başlık sağdaki saate kadar uzanır
        pnlUst.Layout += (_, _) =>
        {
            // Both labels get the same width, stretching up to 8 px short of the clock; e.g.
            // lblSaat.Left 930 and lblBaslik.Left 24 give 898 px, and the 50 px floor keeps them
            // visible on a narrow window.
            lblBaslik.Width = lblAltBaslik.Width =
                Math.Max(50, lblSaat.Left - lblBaslik.Left - 8);
        };

        // Odak ve seçim vurgusu kapalı
        foreach (var g in new[] { gvPlan, gvSon, gvHammadde, gvSiparis })
        {
            // Runs after InitializeComponent, so it overrides the CellFocus style set there.
            g.OptionsSelection.EnableAppearanceFocusedRow = false;
            g.OptionsSelection.EnableAppearanceHideSelection = false;
            g.FocusRectStyle = DrawFocusRectStyle.None;
        }

        RenkleriBagla();
        // Written once before the timer starts so the designer text "00:00" is not shown for the
        // first second.
        SaatiYaz();
        _saat.Tick += async (_, _) =>
        {
            SaatiYaz();
            // Runs every second. When the countdown reaches zero the data is reloaded; otherwise,
            // unless the last load failed, only the seconds left in the status line are redrawn.
            if (--_kalanSaniye <= 0) await YenileAsync(); else if (!_hata) DurumuYaz();
        };
        // The first load runs only once the form is visible, and the timer starts only after that
        // load completes.
        Shown += async (_, _) => { await YenileAsync(); _saat.Start(); };
        FormClosed += (_, _) => { _saat.Stop(); _saat.Dispose(); };
        btnGeri.Click += (_, _) => Close();
        // KeyPreview is set in InitializeComponent, so Esc and F5 reach the form even while a grid
        // has focus; F5 reloads at once and restarts the countdown.
        KeyDown += async (_, e) =>
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                Close();
            else if (e.KeyCode == System.Windows.Forms.Keys.F5)
                await YenileAsync();
        };
    }

    private async Task YenileAsync()
    {
        // Reset before the busy check, so during a slow load the tick does not call again every
        // second once the countdown reaches zero.
        _kalanSaniye = YenilemeSaniye;
        if (_yukleniyor)
            return;
        _yukleniyor = true;
        try
        {
            var bugun = DateTime.Today;
            // Beş pano verisi paralel
            var panoTask = _servis.PanoAsync(_lokasyon);
            var planTask = _servis.PlanAsync(bugun, bugun, _lokasyon);
            var sonTask = _servis.FislerAsync(bugun, bugun, _lokasyon, null, SonUretimSayisi);
            var hamTask = _hammadde.ListeAsync(_lokasyon);
            // The upper date is today plus SiparisGunu + 1 days, i.e. four days ahead with the
            // constant at 3.
            var sipTask = _servis.SiparislerAsync(_lokasyon, bugun.AddDays(SiparisGunu + 1));
            // If any of the five calls fails, the await throws, no grid or card is updated, and
            // control goes to the catch block.
            await Task.WhenAll(panoTask, planTask, sonTask, hamTask, sipTask);
            if (IsDisposed)
                return; // form kapandıysa kontrollere dokunma

            KartlariYaz(panoTask.Result, planTask.Result);

            gridPlan.DataSource = planTask.Result;
            // Counts items whose output has reached the plan, e.g. "(3 / 5 tamam)".
            grpPlan.Text = $"Bugünün Planı " +
                $"({planTask.Result.Count(p => p.Uretilen >= p.Planlanan)} / {planTask.Result.Count} tamam)";

            gridSon.DataSource = sonTask.Result;
            // En son üretilen ekranın altında: liste sonuna kaydırılır
            Gorunum.SonaGit(gvSon);
            grpSon.Text = sonTask.Result.Count == 0
                ? "Son Üretimler (bugün henüz yok)" : "Son Üretimler";

            // Az kalan en üstte: önce stoku bitenler, sonra bitiş tarihine en yakın
            var hammaddeler = hamTask.Result.Where(Kritik)
                .OrderBy(h => h.Stok > 0 ? 1 : 0)
                .ThenBy(h => h.KacGun ?? -1)
                .ThenBy(h => h.Ad)
                .ToList();
            // In the ordering above, out-of-stock items map to 0 and sort first; a null KacGun
            // counts as -1, so items without an estimate come before those with one, and the name
            // breaks ties.
            gridHammadde.DataSource = hammaddeler;
            grpHammadde.Text = hammaddeler.Count == 0
                ? "Az Kalan Hammaddeler (yok ✔)"
                : $"Az Kalan Hammaddeler ({hammaddeler.Count})";

            gridSiparis.DataSource = sipTask.Result;
            // The warning suffix appears only when at least one order is late.
            var gecen = sipTask.Result.Count(s => s.Gecikti);
            grpSiparis.Text = $"Yaklaşan Siparişler ({SiparisGunu} gün)"
                + (gecen > 0 ? $"  ·  ⚠ {gecen} gecikti" : "");

            _sonGuncelleme = DateTime.Now;
            // Clearing the flag lets the tick resume redrawing the countdown.
            _hata = false;
            DurumuYaz();
        }
        catch (Exception ex)
        {
            // Logged before the disposal check, so a failure that arrives after the form closed is
            // still recorded.
            Log.Hata("Pano", "Bant panosu yenilenemedi", ex, new { Lokasyon = _lokasyon });
            if (IsDisposed)
                return;
            _hata = true;
            // DurumuYaz sets the colour back to DimGray after the next success.
            lblAltBaslik.Appearance.ForeColor = System.Drawing.Color.Firebrick;
            // Shows the countdown as it stands when the failure is caught; line breaks in the
            // message become spaces to keep the label on one line.
            lblAltBaslik.Text = "✖ Yenilenemedi: " + ex.Message.Replace("\r\n", " ")
                + $"  ·  {_kalanSaniye} sn sonra tekrar denenecek";
        }
        finally
        {
            // Cleared on success, failure and the early disposal return alike, so later reloads
            // are never blocked.
            _yukleniyor = false;
        }
    }

    /// <summary>Dört büyük kartı (kg / adet / fiş / plan) doldurur.</summary>
    private void KartlariYaz(PanoOzet o, List<RaporPlan> plan)
    {
        lblKartKgDeger.Text = Sayi.Kg(o.BugunKg);
        lblKartKgAlt.Text = Kiyas(o.BugunKg, o.DunKg, Sayi.Kg(o.DunKg));

        lblKartAdetDeger.Text = o.BugunAdet.ToString("#,0.###");
        lblKartAdetAlt.Text = Kiyas(o.BugunAdet, o.DunAdet,
            o.DunAdet.ToString("#,0.###"));

        lblKartFisDeger.Text = o.BugunFis.ToString("#,0");
        lblKartFisAlt.Text = Kiyas(o.BugunFis, o.DunFis, o.DunFis.ToString("#,0"));

        if (plan.Count == 0)
        {
            lblKartPlanDeger.Text = "-";
            lblKartPlanAlt.Text = "Bugün plan yok";
        }
        else
        {
            // Each item is capped at 100 before averaging, so overproduction cannot push the
            // average past 100; e.g. Pay 150 and 50 become 100 and 50, shown as "%75".
            var ortalama = plan.Average(p => Math.Min(100m, p.Pay));
            lblKartPlanDeger.Text = $"%{ortalama:0}";
            lblKartPlanAlt.Text = $"{plan.Count(p => p.Uretilen >= p.Planlanan)} / " +
                $"{plan.Count} kalem tamam";
        }
    }

    /// <summary>
    /// Compares today with yesterday as a whole-number percentage. If yesterday is zero, only the
    /// text is returned, which avoids dividing by zero. Example: today 120 and yesterday 100 give
    /// "▲ %20"; today 80 gives "▼ %20".
    /// </summary>
    private static string Kiyas(decimal bugun, decimal dun, string dunMetni)
    {
        string metin = "Dün bu saate " + dunMetni;
        if (dun == 0)
            return metin;
        var fark = (bugun - dun) * 100m / dun;
        return metin + (fark >= 0 ? $"  ▲ %{fark:0}" : $"  ▼ %{-fark:0}");
    }

    /// <summary>Pankart alanındaki az kalan listesine girer mi: stoku biten,
    /// minimumun altındaki veya üç günden az yetecek olan her hammadde.</summary>
    private static bool Kritik(HammaddeOzet h) =>
        h.Stok <= 0 || h.MinAltinda || h.KacGun is < 3;

    private void RenkleriBagla()
    {
        gvPlan.RowStyle += (_, e) =>
        {
            // Requiring Planlanan > 0 keeps a zero-plan row with zero output from being painted
            // green.
            if (e.RowHandle >= 0 && gvPlan.GetRow(e.RowHandle) is RaporPlan p
                && p.Uretilen >= p.Planlanan && p.Planlanan > 0)
                Boya(e, YesilZemin, Color.DarkGreen);
        };
        gvHammadde.RowStyle += (_, e) =>
        {
            // Every row here has already passed Kritik, so each one is painted: red when out of
            // stock, orange otherwise.
            if (e.RowHandle >= 0 && gvHammadde.GetRow(e.RowHandle) is HammaddeOzet h)
                Boya(e, h.Stok <= 0 ? KirmiziZemin : TuruncuZemin,
                    h.Stok <= 0 ? Color.Firebrick : Color.DarkOrange);
        };
        gvSiparis.RowStyle += (_, e) =>
        {
            if (e.RowHandle >= 0 && gvSiparis.GetRow(e.RowHandle) is RaporSiparis s)
            {
                // Late orders take red first; among the rest, orders due within a day turn orange
                // and all others keep the default look.
                if (s.Gecikti)
                    Boya(e, KirmiziZemin, Color.Firebrick);
                else if (s.KalanGun <= 1) // bugün/yarın teslim
                    Boya(e, TuruncuZemin, Color.DarkOrange);
            }
        };
        // Stok siparişe yetmiyorsa Stok hücresinin yazısı kırmızı
        gvSiparis.RowCellStyle += (_, e) =>
        {
            if (e.Column == colSipStok
                && gvSiparis.GetRow(e.RowHandle) is RaporSiparis s && s.StokYetmez)
                e.Appearance.ForeColor = Color.Firebrick;
        };
    }

    /// <summary>
    /// Sets both colours together so a coloured background always gets its matching text colour.
    /// </summary>
    internal static void Boya(RowStyleEventArgs e, Color zemin, Color yazi)
    {
        e.Appearance.BackColor = zemin;
        e.Appearance.ForeColor = yazi;
    }

    private void SaatiYaz() => lblSaat.Text = DateTime.Now.ToString("HH:mm");

    private void DurumuYaz()
    {
        // The given name wins; otherwise a null location shows "Tüm lokasyonlar", and an unnamed
        // specific location gives an empty string that the Where below drops.
        var lok = !string.IsNullOrEmpty(_lokasyonAdi) ? _lokasyonAdi
            : _lokasyon == null ? "Tüm lokasyonlar" : "";
        // The tr-TR culture keeps month and day names in Turkish whatever the machine culture is.
        var tarih = DateTime.Today.ToString("d MMMM yyyy, dddd",
            new System.Globalization.CultureInfo("tr-TR"));
        // Example suffix: "  ·  14:05:30 güncellendi, 42 sn sonra yenilenir".
        var son = _sonGuncelleme is { } t
            ? $"  ·  {t:HH:mm:ss} güncellendi, {_kalanSaniye} sn sonra yenilenir" : "";
        lblAltBaslik.Appearance.ForeColor = Color.DimGray;
        // Uzun yazıyı AutoEllipsis "..." ile keser; genişlik saate göre ayarlanır
        lblAltBaslik.Text = string.Join("  ·  ", new[] { lok, tarih }
            .Where(s => s.Length > 0)) + son;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. The top bar is 90 px, the card table below it has four 25 % columns, and
    /// a 2×2 body table holds the read-only grids with 44 px rows. The body is added first and the
    /// top bar last, so the top bar docks at the top edge first, the cards go below it, and the
    /// body fills the rest. The form is borderless, maximized and uses KeyPreview.
    /// </summary>
    private void InitializeComponent()
    {
        pnlUst = new PanelControl();
        lblBaslik = new LabelControl();
        lblAltBaslik = new LabelControl();
        lblSaat = new LabelControl();
        btnGeri = new SimpleButton();
        tblKartlar = new System.Windows.Forms.TableLayoutPanel();
        pnlKartKg = new PanelControl();
        pnlKartKgSerit = new PanelControl();
        lblKartKgBaslik = new LabelControl();
        lblKartKgDeger = new LabelControl();
        lblKartKgAlt = new LabelControl();
        pnlKartAdet = new PanelControl();
        pnlKartAdetSerit = new PanelControl();
        lblKartAdetBaslik = new LabelControl();
        lblKartAdetDeger = new LabelControl();
        lblKartAdetAlt = new LabelControl();
        pnlKartFis = new PanelControl();
        pnlKartFisSerit = new PanelControl();
        lblKartFisBaslik = new LabelControl();
        lblKartFisDeger = new LabelControl();
        lblKartFisAlt = new LabelControl();
        pnlKartPlan = new PanelControl();
        pnlKartPlanSerit = new PanelControl();
        lblKartPlanBaslik = new LabelControl();
        lblKartPlanDeger = new LabelControl();
        lblKartPlanAlt = new LabelControl();
        tblGovde = new System.Windows.Forms.TableLayoutPanel();
        grpPlan = new GroupControl();
        gridPlan = new DevExpress.XtraGrid.GridControl();
        gvPlan = new GridView();
        colPlanUrun = new GridColumn();
        colPlanPlanlanan = new GridColumn();
        colPlanUretilen = new GridColumn();
        colPlanKalan = new GridColumn();
        repPlanPay = new RepositoryItemProgressBar();
        colPlanPay = new GridColumn();
        grpSon = new GroupControl();
        gridSon = new DevExpress.XtraGrid.GridControl();
        gvSon = new GridView();
        colSonSaat = new GridColumn();
        colSonUrun = new GridColumn();
        colSonMiktar = new GridColumn();
        colSonBirim = new GridColumn();
        colSonPersonel = new GridColumn();
        grpHammadde = new GroupControl();
        gridHammadde = new DevExpress.XtraGrid.GridControl();
        gvHammadde = new GridView();
        colHamAd = new GridColumn();
        colHamStok = new GridColumn();
        colHamBirim = new GridColumn();
        colHamKacGun = new GridColumn();
        grpSiparis = new GroupControl();
        gridSiparis = new DevExpress.XtraGrid.GridControl();
        gvSiparis = new GridView();
        colSipDurum = new GridColumn();
        colSipMusteri = new GridColumn();
        colSipUrun = new GridColumn();
        colSipKalan = new GridColumn();
        colSipStok = new GridColumn();
        ((System.ComponentModel.ISupportInitialize)pnlUst).BeginInit();
        pnlUst.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pnlKartKg).BeginInit();
        pnlKartKg.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pnlKartKgSerit).BeginInit();
        pnlKartKgSerit.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pnlKartAdet).BeginInit();
        pnlKartAdet.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pnlKartAdetSerit).BeginInit();
        pnlKartAdetSerit.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pnlKartFis).BeginInit();
        pnlKartFis.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pnlKartFisSerit).BeginInit();
        pnlKartFisSerit.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pnlKartPlan).BeginInit();
        pnlKartPlan.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pnlKartPlanSerit).BeginInit();
        pnlKartPlanSerit.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)grpPlan).BeginInit();
        grpPlan.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridPlan).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gvPlan).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repPlanPay).BeginInit();
        ((System.ComponentModel.ISupportInitialize)grpSon).BeginInit();
        grpSon.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridSon).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gvSon).BeginInit();
        ((System.ComponentModel.ISupportInitialize)grpHammadde).BeginInit();
        grpHammadde.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridHammadde).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gvHammadde).BeginInit();
        ((System.ComponentModel.ISupportInitialize)grpSiparis).BeginInit();
        grpSiparis.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridSiparis).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gvSiparis).BeginInit();
        tblKartlar.SuspendLayout();
        tblGovde.SuspendLayout();
        SuspendLayout();
        //
        // pnlUst
        //
        pnlUst.BorderStyle = BorderStyles.NoBorder;
        pnlUst.Dock = System.Windows.Forms.DockStyle.Top;
        pnlUst.Name = "pnlUst";
        pnlUst.Size = new Size(1350, 90);
        pnlUst.Location = new Point(0, 0);
        pnlUst.TabIndex = 2;
        pnlUst.Controls.Add(btnGeri);
        pnlUst.Controls.Add(lblSaat);
        pnlUst.Controls.Add(lblAltBaslik);
        pnlUst.Controls.Add(lblBaslik);
        //
        // lblBaslik
        //
        lblBaslik.Appearance.Font = new Font("Segoe UI Semibold", 24f, FontStyle.Bold);
        lblBaslik.Appearance.Options.UseFont = true;
        lblBaslik.AutoSizeMode = LabelAutoSizeMode.None;
        lblBaslik.Location = new Point(24, 10);
        lblBaslik.Name = "lblBaslik";
        lblBaslik.Size = new Size(600, 44);
        lblBaslik.Text = "BANT PANOSU";
        lblBaslik.AutoEllipsis = true;
        lblBaslik.TabIndex = 0;
        //
        // lblAltBaslik
        //
        lblAltBaslik.Appearance.Font = new Font("Segoe UI", 12f);
        lblAltBaslik.Appearance.ForeColor = Color.DimGray;
        lblAltBaslik.Appearance.Options.UseFont = true;
        lblAltBaslik.Appearance.Options.UseForeColor = true;
        lblAltBaslik.AutoSizeMode = LabelAutoSizeMode.None;
        lblAltBaslik.Location = new Point(26, 56);
        lblAltBaslik.Name = "lblAltBaslik";
        lblAltBaslik.Size = new Size(900, 26);
        lblAltBaslik.AutoEllipsis = true;
        lblAltBaslik.TabIndex = 1;
        //
        // lblSaat
        //
        lblSaat.Appearance.Font = new Font("Segoe UI Semibold", 34f, FontStyle.Bold);
        lblSaat.Appearance.ForeColor = Color.FromArgb(31, 38, 51);
        lblSaat.Appearance.Options.UseFont = true;
        lblSaat.Appearance.Options.UseForeColor = true;
        lblSaat.Appearance.Options.UseTextOptions = true;
        lblSaat.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        lblSaat.AutoSizeMode = LabelAutoSizeMode.None;
        lblSaat.Location = new Point(930, 10);
        lblSaat.Name = "lblSaat";
        lblSaat.Size = new Size(250, 70);
        lblSaat.Text = "00:00";
        lblSaat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        lblSaat.TabIndex = 2;
        //
        // btnGeri
        //
        btnGeri.Appearance.BackColor = Color.FromArgb(128, 128, 128);
        btnGeri.Appearance.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
        btnGeri.Appearance.ForeColor = Color.White;
        btnGeri.Appearance.Options.UseBackColor = true;
        btnGeri.Appearance.Options.UseFont = true;
        btnGeri.Appearance.Options.UseForeColor = true;
        btnGeri.Location = new Point(1196, 13);
        btnGeri.Name = "btnGeri";
        btnGeri.Size = new Size(140, 64);
        btnGeri.Text = "Geri";
        btnGeri.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnGeri.TabIndex = 3;
        //
        // tblKartlar
        //
        tblKartlar.ColumnCount = 4;
        tblKartlar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25f));
        tblKartlar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25f));
        tblKartlar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25f));
        tblKartlar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25f));
        tblKartlar.Controls.Add(pnlKartKg, 0, 0);
        tblKartlar.Controls.Add(pnlKartAdet, 1, 0);
        tblKartlar.Controls.Add(pnlKartFis, 2, 0);
        tblKartlar.Controls.Add(pnlKartPlan, 3, 0);
        tblKartlar.Dock = System.Windows.Forms.DockStyle.Top;
        tblKartlar.Location = new Point(0, 90);
        tblKartlar.Name = "tblKartlar";
        tblKartlar.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
        tblKartlar.RowCount = 1;
        tblKartlar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
        tblKartlar.Size = new Size(1350, 170);
        tblKartlar.TabIndex = 1;
        //
        // pnlKartKg
        //
        pnlKartKg.BorderStyle = BorderStyles.NoBorder;
        pnlKartKg.Name = "pnlKartKg";
        pnlKartKg.Appearance.BackColor = Color.White;
        pnlKartKg.Appearance.Options.UseBackColor = true;
        pnlKartKg.Dock = System.Windows.Forms.DockStyle.Fill;
        pnlKartKg.Margin = new System.Windows.Forms.Padding(8);
        pnlKartKg.Controls.Add(lblKartKgDeger);
        pnlKartKg.Controls.Add(lblKartKgAlt);
        pnlKartKg.Controls.Add(lblKartKgBaslik);
        pnlKartKg.Controls.Add(pnlKartKgSerit);
        pnlKartKg.Location = new Point(16, 8);
        pnlKartKg.Size = new Size(318, 154);
        pnlKartKg.TabIndex = 0;
        //
        // pnlKartKgSerit
        //
        pnlKartKgSerit.BorderStyle = BorderStyles.NoBorder;
        pnlKartKgSerit.Dock = System.Windows.Forms.DockStyle.Top;
        pnlKartKgSerit.Name = "pnlKartKgSerit";
        pnlKartKgSerit.Size = new Size(300, 6);
        pnlKartKgSerit.Appearance.BackColor = Color.FromArgb(46, 139, 87);
        pnlKartKgSerit.Appearance.Options.UseBackColor = true;
        pnlKartKgSerit.Location = new Point(0, 0);
        pnlKartKgSerit.TabIndex = 3;
        //
        // lblKartKgBaslik
        //
        lblKartKgBaslik.Appearance.Font = new Font("Segoe UI Semibold", 13f, FontStyle.Bold);
        lblKartKgBaslik.Appearance.ForeColor = Color.DimGray;
        lblKartKgBaslik.Appearance.Options.UseFont = true;
        lblKartKgBaslik.Appearance.Options.UseForeColor = true;
        lblKartKgBaslik.Appearance.Options.UseTextOptions = true;
        lblKartKgBaslik.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        lblKartKgBaslik.AutoSizeMode = LabelAutoSizeMode.None;
        lblKartKgBaslik.Location = new Point(0, 6);
        lblKartKgBaslik.Name = "lblKartKgBaslik";
        lblKartKgBaslik.Size = new Size(300, 38);
        lblKartKgBaslik.Text = "BUGÜN ÜRETİLEN (kg)";
        lblKartKgBaslik.Dock = System.Windows.Forms.DockStyle.Top;
        lblKartKgBaslik.Padding = new System.Windows.Forms.Padding(16, 8, 0, 0);
        lblKartKgBaslik.TabIndex = 2;
        //
        // lblKartKgDeger
        //
        lblKartKgDeger.Appearance.Font = new Font("Segoe UI Semibold", 30f, FontStyle.Bold);
        lblKartKgDeger.Appearance.ForeColor = Color.FromArgb(46, 139, 87);
        lblKartKgDeger.Appearance.Options.UseFont = true;
        lblKartKgDeger.Appearance.Options.UseForeColor = true;
        lblKartKgDeger.Appearance.Options.UseTextOptions = true;
        lblKartKgDeger.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        lblKartKgDeger.AutoSizeMode = LabelAutoSizeMode.None;
        lblKartKgDeger.Location = new Point(0, 44);
        lblKartKgDeger.Name = "lblKartKgDeger";
        lblKartKgDeger.Size = new Size(300, 66);
        lblKartKgDeger.Text = "0.000";
        lblKartKgDeger.Dock = System.Windows.Forms.DockStyle.Fill;
        lblKartKgDeger.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
        lblKartKgDeger.TabIndex = 0;
        //
        // lblKartKgAlt
        //
        lblKartKgAlt.Appearance.Font = new Font("Segoe UI", 12f);
        lblKartKgAlt.Appearance.ForeColor = Color.DimGray;
        lblKartKgAlt.Appearance.Options.UseFont = true;
        lblKartKgAlt.Appearance.Options.UseForeColor = true;
        lblKartKgAlt.Appearance.Options.UseTextOptions = true;
        lblKartKgAlt.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        lblKartKgAlt.AutoSizeMode = LabelAutoSizeMode.None;
        lblKartKgAlt.Location = new Point(0, 110);
        lblKartKgAlt.Name = "lblKartKgAlt";
        lblKartKgAlt.Size = new Size(300, 44);
        lblKartKgAlt.Text = "Dün bu saate: -";
        lblKartKgAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
        lblKartKgAlt.Padding = new System.Windows.Forms.Padding(16, 0, 0, 10);
        lblKartKgAlt.TabIndex = 1;
        //
        // pnlKartAdet
        //
        pnlKartAdet.BorderStyle = BorderStyles.NoBorder;
        pnlKartAdet.Name = "pnlKartAdet";
        pnlKartAdet.Appearance.BackColor = Color.White;
        pnlKartAdet.Appearance.Options.UseBackColor = true;
        pnlKartAdet.Dock = System.Windows.Forms.DockStyle.Fill;
        pnlKartAdet.Margin = new System.Windows.Forms.Padding(8);
        pnlKartAdet.Controls.Add(lblKartAdetDeger);
        pnlKartAdet.Controls.Add(lblKartAdetAlt);
        pnlKartAdet.Controls.Add(lblKartAdetBaslik);
        pnlKartAdet.Controls.Add(pnlKartAdetSerit);
        pnlKartAdet.Location = new Point(16, 8);
        pnlKartAdet.Size = new Size(318, 154);
        pnlKartAdet.TabIndex = 1;
        //
        // pnlKartAdetSerit
        //
        pnlKartAdetSerit.BorderStyle = BorderStyles.NoBorder;
        pnlKartAdetSerit.Dock = System.Windows.Forms.DockStyle.Top;
        pnlKartAdetSerit.Name = "pnlKartAdetSerit";
        pnlKartAdetSerit.Size = new Size(300, 6);
        pnlKartAdetSerit.Appearance.BackColor = Color.FromArgb(100, 149, 237);
        pnlKartAdetSerit.Appearance.Options.UseBackColor = true;
        pnlKartAdetSerit.Location = new Point(0, 0);
        pnlKartAdetSerit.TabIndex = 3;
        //
        // lblKartAdetBaslik
        //
        lblKartAdetBaslik.Appearance.Font = new Font("Segoe UI Semibold", 13f, FontStyle.Bold);
        lblKartAdetBaslik.Appearance.ForeColor = Color.DimGray;
        lblKartAdetBaslik.Appearance.Options.UseFont = true;
        lblKartAdetBaslik.Appearance.Options.UseForeColor = true;
        lblKartAdetBaslik.Appearance.Options.UseTextOptions = true;
        lblKartAdetBaslik.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        lblKartAdetBaslik.AutoSizeMode = LabelAutoSizeMode.None;
        lblKartAdetBaslik.Location = new Point(0, 6);
        lblKartAdetBaslik.Name = "lblKartAdetBaslik";
        lblKartAdetBaslik.Size = new Size(300, 38);
        lblKartAdetBaslik.Text = "BUGÜN ÜRETİLEN (adet)";
        lblKartAdetBaslik.Dock = System.Windows.Forms.DockStyle.Top;
        lblKartAdetBaslik.Padding = new System.Windows.Forms.Padding(16, 8, 0, 0);
        lblKartAdetBaslik.TabIndex = 2;
        //
        // lblKartAdetDeger
        //
        lblKartAdetDeger.Appearance.Font = new Font("Segoe UI Semibold", 30f, FontStyle.Bold);
        lblKartAdetDeger.Appearance.ForeColor = Color.FromArgb(100, 149, 237);
        lblKartAdetDeger.Appearance.Options.UseFont = true;
        lblKartAdetDeger.Appearance.Options.UseForeColor = true;
        lblKartAdetDeger.Appearance.Options.UseTextOptions = true;
        lblKartAdetDeger.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        lblKartAdetDeger.AutoSizeMode = LabelAutoSizeMode.None;
        lblKartAdetDeger.Location = new Point(0, 44);
        lblKartAdetDeger.Name = "lblKartAdetDeger";
        lblKartAdetDeger.Size = new Size(300, 66);
        lblKartAdetDeger.Text = "0";
        lblKartAdetDeger.Dock = System.Windows.Forms.DockStyle.Fill;
        lblKartAdetDeger.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
        lblKartAdetDeger.TabIndex = 0;
        //
        // lblKartAdetAlt
        //
        lblKartAdetAlt.Appearance.Font = new Font("Segoe UI", 12f);
        lblKartAdetAlt.Appearance.ForeColor = Color.DimGray;
        lblKartAdetAlt.Appearance.Options.UseFont = true;
        lblKartAdetAlt.Appearance.Options.UseForeColor = true;
        lblKartAdetAlt.Appearance.Options.UseTextOptions = true;
        lblKartAdetAlt.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        lblKartAdetAlt.AutoSizeMode = LabelAutoSizeMode.None;
        lblKartAdetAlt.Location = new Point(0, 110);
        lblKartAdetAlt.Name = "lblKartAdetAlt";
        lblKartAdetAlt.Size = new Size(300, 44);
        lblKartAdetAlt.Text = "Dün bu saate: -";
        lblKartAdetAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
        lblKartAdetAlt.Padding = new System.Windows.Forms.Padding(16, 0, 0, 10);
        lblKartAdetAlt.TabIndex = 1;
        //
        // pnlKartFis
        //
        pnlKartFis.BorderStyle = BorderStyles.NoBorder;
        pnlKartFis.Name = "pnlKartFis";
        pnlKartFis.Appearance.BackColor = Color.White;
        pnlKartFis.Appearance.Options.UseBackColor = true;
        pnlKartFis.Dock = System.Windows.Forms.DockStyle.Fill;
        pnlKartFis.Margin = new System.Windows.Forms.Padding(8);
        pnlKartFis.Controls.Add(lblKartFisDeger);
        pnlKartFis.Controls.Add(lblKartFisAlt);
        pnlKartFis.Controls.Add(lblKartFisBaslik);
        pnlKartFis.Controls.Add(pnlKartFisSerit);
        pnlKartFis.Location = new Point(16, 8);
        pnlKartFis.Size = new Size(318, 154);
        pnlKartFis.TabIndex = 2;
        //
        // pnlKartFisSerit
        //
        pnlKartFisSerit.BorderStyle = BorderStyles.NoBorder;
        pnlKartFisSerit.Dock = System.Windows.Forms.DockStyle.Top;
        pnlKartFisSerit.Name = "pnlKartFisSerit";
        pnlKartFisSerit.Size = new Size(300, 6);
        pnlKartFisSerit.Appearance.BackColor = Color.FromArgb(218, 165, 32);
        pnlKartFisSerit.Appearance.Options.UseBackColor = true;
        pnlKartFisSerit.Location = new Point(0, 0);
        pnlKartFisSerit.TabIndex = 3;
        //
        // lblKartFisBaslik
        //
        lblKartFisBaslik.Appearance.Font = new Font("Segoe UI Semibold", 13f, FontStyle.Bold);
        lblKartFisBaslik.Appearance.ForeColor = Color.DimGray;
        lblKartFisBaslik.Appearance.Options.UseFont = true;
        lblKartFisBaslik.Appearance.Options.UseForeColor = true;
        lblKartFisBaslik.Appearance.Options.UseTextOptions = true;
        lblKartFisBaslik.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        lblKartFisBaslik.AutoSizeMode = LabelAutoSizeMode.None;
        lblKartFisBaslik.Location = new Point(0, 6);
        lblKartFisBaslik.Name = "lblKartFisBaslik";
        lblKartFisBaslik.Size = new Size(300, 38);
        lblKartFisBaslik.Text = "BUGÜN FİŞ SAYISI";
        lblKartFisBaslik.Dock = System.Windows.Forms.DockStyle.Top;
        lblKartFisBaslik.Padding = new System.Windows.Forms.Padding(16, 8, 0, 0);
        lblKartFisBaslik.TabIndex = 2;
        //
        // lblKartFisDeger
        //
        lblKartFisDeger.Appearance.Font = new Font("Segoe UI Semibold", 30f, FontStyle.Bold);
        lblKartFisDeger.Appearance.ForeColor = Color.FromArgb(218, 165, 32);
        lblKartFisDeger.Appearance.Options.UseFont = true;
        lblKartFisDeger.Appearance.Options.UseForeColor = true;
        lblKartFisDeger.Appearance.Options.UseTextOptions = true;
        lblKartFisDeger.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        lblKartFisDeger.AutoSizeMode = LabelAutoSizeMode.None;
        lblKartFisDeger.Location = new Point(0, 44);
        lblKartFisDeger.Name = "lblKartFisDeger";
        lblKartFisDeger.Size = new Size(300, 66);
        lblKartFisDeger.Text = "0";
        lblKartFisDeger.Dock = System.Windows.Forms.DockStyle.Fill;
        lblKartFisDeger.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
        lblKartFisDeger.TabIndex = 0;
        //
        // lblKartFisAlt
        //
        lblKartFisAlt.Appearance.Font = new Font("Segoe UI", 12f);
        lblKartFisAlt.Appearance.ForeColor = Color.DimGray;
        lblKartFisAlt.Appearance.Options.UseFont = true;
        lblKartFisAlt.Appearance.Options.UseForeColor = true;
        lblKartFisAlt.Appearance.Options.UseTextOptions = true;
        lblKartFisAlt.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        lblKartFisAlt.AutoSizeMode = LabelAutoSizeMode.None;
        lblKartFisAlt.Location = new Point(0, 110);
        lblKartFisAlt.Name = "lblKartFisAlt";
        lblKartFisAlt.Size = new Size(300, 44);
        lblKartFisAlt.Text = "Dün bu saate: -";
        lblKartFisAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
        lblKartFisAlt.Padding = new System.Windows.Forms.Padding(16, 0, 0, 10);
        lblKartFisAlt.TabIndex = 1;
        //
        // pnlKartPlan
        //
        pnlKartPlan.BorderStyle = BorderStyles.NoBorder;
        pnlKartPlan.Name = "pnlKartPlan";
        pnlKartPlan.Appearance.BackColor = Color.White;
        pnlKartPlan.Appearance.Options.UseBackColor = true;
        pnlKartPlan.Dock = System.Windows.Forms.DockStyle.Fill;
        pnlKartPlan.Margin = new System.Windows.Forms.Padding(8);
        pnlKartPlan.Controls.Add(lblKartPlanDeger);
        pnlKartPlan.Controls.Add(lblKartPlanAlt);
        pnlKartPlan.Controls.Add(lblKartPlanBaslik);
        pnlKartPlan.Controls.Add(pnlKartPlanSerit);
        pnlKartPlan.Location = new Point(16, 8);
        pnlKartPlan.Size = new Size(318, 154);
        pnlKartPlan.TabIndex = 3;
        //
        // pnlKartPlanSerit
        //
        pnlKartPlanSerit.BorderStyle = BorderStyles.NoBorder;
        pnlKartPlanSerit.Dock = System.Windows.Forms.DockStyle.Top;
        pnlKartPlanSerit.Name = "pnlKartPlanSerit";
        pnlKartPlanSerit.Size = new Size(300, 6);
        pnlKartPlanSerit.Appearance.BackColor = Color.FromArgb(230, 126, 34);
        pnlKartPlanSerit.Appearance.Options.UseBackColor = true;
        pnlKartPlanSerit.Location = new Point(0, 0);
        pnlKartPlanSerit.TabIndex = 3;
        //
        // lblKartPlanBaslik
        //
        lblKartPlanBaslik.Appearance.Font = new Font("Segoe UI Semibold", 13f, FontStyle.Bold);
        lblKartPlanBaslik.Appearance.ForeColor = Color.DimGray;
        lblKartPlanBaslik.Appearance.Options.UseFont = true;
        lblKartPlanBaslik.Appearance.Options.UseForeColor = true;
        lblKartPlanBaslik.Appearance.Options.UseTextOptions = true;
        lblKartPlanBaslik.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        lblKartPlanBaslik.AutoSizeMode = LabelAutoSizeMode.None;
        lblKartPlanBaslik.Location = new Point(0, 6);
        lblKartPlanBaslik.Name = "lblKartPlanBaslik";
        lblKartPlanBaslik.Size = new Size(300, 38);
        lblKartPlanBaslik.Text = "PLAN GERÇEKLEŞME";
        lblKartPlanBaslik.Dock = System.Windows.Forms.DockStyle.Top;
        lblKartPlanBaslik.Padding = new System.Windows.Forms.Padding(16, 8, 0, 0);
        lblKartPlanBaslik.TabIndex = 2;
        //
        // lblKartPlanDeger
        //
        lblKartPlanDeger.Appearance.Font = new Font("Segoe UI Semibold", 30f, FontStyle.Bold);
        lblKartPlanDeger.Appearance.ForeColor = Color.FromArgb(230, 126, 34);
        lblKartPlanDeger.Appearance.Options.UseFont = true;
        lblKartPlanDeger.Appearance.Options.UseForeColor = true;
        lblKartPlanDeger.Appearance.Options.UseTextOptions = true;
        lblKartPlanDeger.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        lblKartPlanDeger.AutoSizeMode = LabelAutoSizeMode.None;
        lblKartPlanDeger.Location = new Point(0, 44);
        lblKartPlanDeger.Name = "lblKartPlanDeger";
        lblKartPlanDeger.Size = new Size(300, 66);
        lblKartPlanDeger.Text = "-";
        lblKartPlanDeger.Dock = System.Windows.Forms.DockStyle.Fill;
        lblKartPlanDeger.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
        lblKartPlanDeger.TabIndex = 0;
        //
        // lblKartPlanAlt
        //
        lblKartPlanAlt.Appearance.Font = new Font("Segoe UI", 12f);
        lblKartPlanAlt.Appearance.ForeColor = Color.DimGray;
        lblKartPlanAlt.Appearance.Options.UseFont = true;
        lblKartPlanAlt.Appearance.Options.UseForeColor = true;
        lblKartPlanAlt.Appearance.Options.UseTextOptions = true;
        lblKartPlanAlt.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        lblKartPlanAlt.AutoSizeMode = LabelAutoSizeMode.None;
        lblKartPlanAlt.Location = new Point(0, 110);
        lblKartPlanAlt.Name = "lblKartPlanAlt";
        lblKartPlanAlt.Size = new Size(300, 44);
        lblKartPlanAlt.Text = "Bugün plan yok";
        lblKartPlanAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
        lblKartPlanAlt.Padding = new System.Windows.Forms.Padding(16, 0, 0, 10);
        lblKartPlanAlt.TabIndex = 1;
        //
        // tblGovde
        //
        tblGovde.ColumnCount = 2;
        tblGovde.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
        tblGovde.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
        tblGovde.Controls.Add(grpPlan, 0, 0);
        tblGovde.Controls.Add(grpSon, 1, 0);
        tblGovde.Controls.Add(grpHammadde, 0, 1);
        tblGovde.Controls.Add(grpSiparis, 1, 1);
        tblGovde.Dock = System.Windows.Forms.DockStyle.Fill;
        tblGovde.Location = new Point(0, 260);
        tblGovde.Name = "tblGovde";
        tblGovde.Padding = new System.Windows.Forms.Padding(8, 0, 8, 8);
        tblGovde.RowCount = 2;
        tblGovde.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
        tblGovde.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
        tblGovde.Size = new Size(1350, 469);
        tblGovde.TabIndex = 0;
        //
        // grpPlan
        //
        grpPlan.AppearanceCaption.Font = new Font("Segoe UI Semibold", 15f, FontStyle.Bold);
        grpPlan.AppearanceCaption.Options.UseFont = true;
        grpPlan.Dock = System.Windows.Forms.DockStyle.Fill;
        grpPlan.Name = "grpPlan";
        grpPlan.Text = "Bugünün Planı";
        grpPlan.Location = new Point(16, 0);
        grpPlan.Margin = new System.Windows.Forms.Padding(8);
        grpPlan.Size = new Size(651, 218);
        grpPlan.TabIndex = 0;
        grpPlan.Controls.Add(gridPlan);
        //
        // gridPlan
        //
        gridPlan.MainView = gvPlan;
        gridPlan.Name = "gridPlan";
        gridPlan.ViewCollection.AddRange(new BaseView[] { gvPlan });
        gridPlan.Dock = System.Windows.Forms.DockStyle.Fill;
        gridPlan.Location = new Point(2, 32);
        gridPlan.Size = new Size(647, 184);
        gridPlan.TabIndex = 0;
        gridPlan.RepositoryItems.AddRange(new RepositoryItem[] { repPlanPay });
        //
        // gvPlan
        //
        gvPlan.Columns.AddRange(new GridColumn[] { colPlanUrun, colPlanPlanlanan, colPlanUretilen, colPlanKalan, colPlanPay });
        gvPlan.GridControl = gridPlan;
        gvPlan.Name = "gvPlan";
        gvPlan.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        gvPlan.Appearance.HeaderPanel.Options.UseFont = true;
        gvPlan.Appearance.Row.Font = new Font("Segoe UI", 15f);
        gvPlan.Appearance.Row.Options.UseFont = true;
        gvPlan.FocusRectStyle = DrawFocusRectStyle.CellFocus;
        gvPlan.OptionsBehavior.Editable = false;
        gvPlan.OptionsBehavior.ReadOnly = true;
        gvPlan.OptionsCustomization.AllowGroup = false;
        gvPlan.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvPlan.OptionsView.ShowGroupPanel = false;
        gvPlan.OptionsView.ShowIndicator = false;
        gvPlan.RowHeight = 44;
        //
        // colPlanUrun
        //
        colPlanUrun.Caption = "Ürün";
        colPlanUrun.FieldName = "Urun";
        colPlanUrun.Name = "colPlanUrun";
        colPlanUrun.Visible = true;
        colPlanUrun.VisibleIndex = 0;
        colPlanUrun.Width = 220;
        //
        // colPlanPlanlanan
        //
        colPlanPlanlanan.Caption = "Plan";
        colPlanPlanlanan.DisplayFormat.FormatString = "#,0.###";
        colPlanPlanlanan.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colPlanPlanlanan.FieldName = "Planlanan";
        colPlanPlanlanan.Name = "colPlanPlanlanan";
        colPlanPlanlanan.Visible = true;
        colPlanPlanlanan.VisibleIndex = 1;
        colPlanPlanlanan.Width = 100;
        //
        // colPlanUretilen
        //
        colPlanUretilen.Caption = "Üretilen";
        colPlanUretilen.DisplayFormat.FormatString = "#,0.###";
        colPlanUretilen.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colPlanUretilen.FieldName = "Uretilen";
        colPlanUretilen.Name = "colPlanUretilen";
        colPlanUretilen.Visible = true;
        colPlanUretilen.VisibleIndex = 2;
        colPlanUretilen.Width = 100;
        //
        // colPlanKalan
        //
        colPlanKalan.Caption = "Kalan";
        colPlanKalan.DisplayFormat.FormatString = "#,0.###";
        colPlanKalan.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colPlanKalan.FieldName = "Kalan";
        colPlanKalan.Name = "colPlanKalan";
        colPlanKalan.Visible = true;
        colPlanKalan.VisibleIndex = 3;
        colPlanKalan.Width = 100;
        //
        // repPlanPay
        //
        repPlanPay.Name = "repPlanPay";
        repPlanPay.PercentView = true;
        repPlanPay.ShowTitle = true;
        repPlanPay.Appearance.ForeColor = Color.FromArgb(31, 38, 51);
        repPlanPay.Appearance.Options.UseForeColor = true;
        repPlanPay.ProgressViewStyle = ProgressViewStyle.Broken;
        repPlanPay.StartColor = Color.FromArgb(46, 139, 87);
        repPlanPay.EndColor = Color.FromArgb(46, 139, 87);
        repPlanPay.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
        repPlanPay.LookAndFeel.UseDefaultLookAndFeel = false;
        //
        // colPlanPay
        //
        colPlanPay.Caption = "%";
        colPlanPay.FieldName = "Pay";
        colPlanPay.Name = "colPlanPay";
        colPlanPay.Visible = true;
        colPlanPay.VisibleIndex = 4;
        colPlanPay.Width = 150;
        colPlanPay.ColumnEdit = repPlanPay;
        //
        // grpSon
        //
        grpSon.AppearanceCaption.Font = new Font("Segoe UI Semibold", 15f, FontStyle.Bold);
        grpSon.AppearanceCaption.Options.UseFont = true;
        grpSon.Dock = System.Windows.Forms.DockStyle.Fill;
        grpSon.Name = "grpSon";
        grpSon.Text = "Son Üretimler";
        grpSon.Location = new Point(16, 0);
        grpSon.Margin = new System.Windows.Forms.Padding(8);
        grpSon.Size = new Size(651, 218);
        grpSon.TabIndex = 1;
        grpSon.Controls.Add(gridSon);
        //
        // gridSon
        //
        gridSon.MainView = gvSon;
        gridSon.Name = "gridSon";
        gridSon.ViewCollection.AddRange(new BaseView[] { gvSon });
        gridSon.Dock = System.Windows.Forms.DockStyle.Fill;
        gridSon.Location = new Point(2, 32);
        gridSon.Size = new Size(647, 184);
        gridSon.TabIndex = 0;
        //
        // gvSon
        //
        gvSon.Columns.AddRange(new GridColumn[] { colSonSaat, colSonUrun, colSonMiktar, colSonBirim, colSonPersonel });
        gvSon.GridControl = gridSon;
        gvSon.Name = "gvSon";
        gvSon.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        gvSon.Appearance.HeaderPanel.Options.UseFont = true;
        gvSon.Appearance.Row.Font = new Font("Segoe UI", 15f);
        gvSon.Appearance.Row.Options.UseFont = true;
        gvSon.FocusRectStyle = DrawFocusRectStyle.CellFocus;
        gvSon.OptionsBehavior.Editable = false;
        gvSon.OptionsBehavior.ReadOnly = true;
        gvSon.OptionsCustomization.AllowGroup = false;
        gvSon.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvSon.OptionsView.ShowGroupPanel = false;
        gvSon.OptionsView.ShowIndicator = false;
        gvSon.RowHeight = 44;
        //
        // colSonSaat
        //
        colSonSaat.Caption = "Saat";
        colSonSaat.DisplayFormat.FormatString = "HH:mm";
        colSonSaat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        colSonSaat.FieldName = "Tarih";
        colSonSaat.Name = "colSonSaat";
        colSonSaat.Visible = true;
        colSonSaat.VisibleIndex = 0;
        colSonSaat.Width = 80;
        //
        // colSonUrun
        //
        colSonUrun.Caption = "Ürün";
        colSonUrun.FieldName = "Urun";
        colSonUrun.Name = "colSonUrun";
        colSonUrun.Visible = true;
        colSonUrun.VisibleIndex = 1;
        colSonUrun.Width = 230;
        //
        // colSonMiktar
        //
        colSonMiktar.Caption = "Miktar";
        colSonMiktar.DisplayFormat.FormatString = "#,0.000";
        colSonMiktar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colSonMiktar.FieldName = "Miktar";
        colSonMiktar.Name = "colSonMiktar";
        colSonMiktar.Visible = true;
        colSonMiktar.VisibleIndex = 2;
        colSonMiktar.Width = 110;
        //
        // colSonBirim
        //
        colSonBirim.Caption = "Birim";
        colSonBirim.FieldName = "Birim";
        colSonBirim.Name = "colSonBirim";
        colSonBirim.Visible = true;
        colSonBirim.VisibleIndex = 3;
        colSonBirim.Width = 70;
        //
        // colSonPersonel
        //
        colSonPersonel.Caption = "Personel";
        colSonPersonel.FieldName = "Personel";
        colSonPersonel.Name = "colSonPersonel";
        colSonPersonel.Visible = true;
        colSonPersonel.VisibleIndex = 4;
        colSonPersonel.Width = 160;
        //
        // grpHammadde
        //
        grpHammadde.AppearanceCaption.Font = new Font("Segoe UI Semibold", 15f, FontStyle.Bold);
        grpHammadde.AppearanceCaption.Options.UseFont = true;
        grpHammadde.Dock = System.Windows.Forms.DockStyle.Fill;
        grpHammadde.Name = "grpHammadde";
        grpHammadde.Text = "Az Kalan Hammaddeler";
        grpHammadde.Location = new Point(16, 0);
        grpHammadde.Margin = new System.Windows.Forms.Padding(8);
        grpHammadde.Size = new Size(651, 218);
        grpHammadde.TabIndex = 2;
        grpHammadde.Controls.Add(gridHammadde);
        //
        // gridHammadde
        //
        gridHammadde.MainView = gvHammadde;
        gridHammadde.Name = "gridHammadde";
        gridHammadde.ViewCollection.AddRange(new BaseView[] { gvHammadde });
        gridHammadde.Dock = System.Windows.Forms.DockStyle.Fill;
        gridHammadde.Location = new Point(2, 32);
        gridHammadde.Size = new Size(647, 184);
        gridHammadde.TabIndex = 0;
        //
        // gvHammadde
        //
        gvHammadde.Columns.AddRange(new GridColumn[] { colHamAd, colHamStok, colHamBirim, colHamKacGun });
        gvHammadde.GridControl = gridHammadde;
        gvHammadde.Name = "gvHammadde";
        gvHammadde.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        gvHammadde.Appearance.HeaderPanel.Options.UseFont = true;
        gvHammadde.Appearance.Row.Font = new Font("Segoe UI", 15f);
        gvHammadde.Appearance.Row.Options.UseFont = true;
        gvHammadde.FocusRectStyle = DrawFocusRectStyle.CellFocus;
        gvHammadde.OptionsBehavior.Editable = false;
        gvHammadde.OptionsBehavior.ReadOnly = true;
        gvHammadde.OptionsCustomization.AllowGroup = false;
        gvHammadde.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvHammadde.OptionsView.ShowGroupPanel = false;
        gvHammadde.OptionsView.ShowIndicator = false;
        gvHammadde.RowHeight = 44;
        //
        // colHamAd
        //
        colHamAd.Caption = "Hammadde";
        colHamAd.FieldName = "Ad";
        colHamAd.Name = "colHamAd";
        colHamAd.Visible = true;
        colHamAd.VisibleIndex = 0;
        colHamAd.Width = 240;
        //
        // colHamStok
        //
        colHamStok.Caption = "Stok";
        colHamStok.DisplayFormat.FormatString = "#,0.000";
        colHamStok.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colHamStok.FieldName = "Stok";
        colHamStok.Name = "colHamStok";
        colHamStok.Visible = true;
        colHamStok.VisibleIndex = 1;
        colHamStok.Width = 120;
        //
        // colHamBirim
        //
        colHamBirim.Caption = "Birim";
        colHamBirim.FieldName = "Birim";
        colHamBirim.Name = "colHamBirim";
        colHamBirim.Visible = true;
        colHamBirim.VisibleIndex = 2;
        colHamBirim.Width = 70;
        //
        // colHamKacGun
        //
        colHamKacGun.Caption = "Yeter";
        colHamKacGun.FieldName = "KacGunMetin";
        colHamKacGun.Name = "colHamKacGun";
        colHamKacGun.Visible = true;
        colHamKacGun.VisibleIndex = 3;
        colHamKacGun.Width = 130;
        //
        // grpSiparis
        //
        grpSiparis.AppearanceCaption.Font = new Font("Segoe UI Semibold", 15f, FontStyle.Bold);
        grpSiparis.AppearanceCaption.Options.UseFont = true;
        grpSiparis.Dock = System.Windows.Forms.DockStyle.Fill;
        grpSiparis.Name = "grpSiparis";
        grpSiparis.Text = "Yaklaşan Siparişler (3 gün)";
        grpSiparis.Location = new Point(16, 0);
        grpSiparis.Margin = new System.Windows.Forms.Padding(8);
        grpSiparis.Size = new Size(651, 218);
        grpSiparis.TabIndex = 3;
        grpSiparis.Controls.Add(gridSiparis);
        //
        // gridSiparis
        //
        gridSiparis.MainView = gvSiparis;
        gridSiparis.Name = "gridSiparis";
        gridSiparis.ViewCollection.AddRange(new BaseView[] { gvSiparis });
        gridSiparis.Dock = System.Windows.Forms.DockStyle.Fill;
        gridSiparis.Location = new Point(2, 32);
        gridSiparis.Size = new Size(647, 184);
        gridSiparis.TabIndex = 0;
        //
        // gvSiparis
        //
        gvSiparis.Columns.AddRange(new GridColumn[] { colSipDurum, colSipMusteri, colSipUrun, colSipKalan, colSipStok });
        gvSiparis.GridControl = gridSiparis;
        gvSiparis.Name = "gvSiparis";
        gvSiparis.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        gvSiparis.Appearance.HeaderPanel.Options.UseFont = true;
        gvSiparis.Appearance.Row.Font = new Font("Segoe UI", 15f);
        gvSiparis.Appearance.Row.Options.UseFont = true;
        gvSiparis.FocusRectStyle = DrawFocusRectStyle.CellFocus;
        gvSiparis.OptionsBehavior.Editable = false;
        gvSiparis.OptionsBehavior.ReadOnly = true;
        gvSiparis.OptionsCustomization.AllowGroup = false;
        gvSiparis.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvSiparis.OptionsView.ShowGroupPanel = false;
        gvSiparis.OptionsView.ShowIndicator = false;
        gvSiparis.RowHeight = 44;
        //
        // colSipDurum
        //
        colSipDurum.Caption = "Termin";
        colSipDurum.FieldName = "TerminDurumu";
        colSipDurum.Name = "colSipDurum";
        colSipDurum.Visible = true;
        colSipDurum.VisibleIndex = 0;
        colSipDurum.Width = 130;
        //
        // colSipMusteri
        //
        colSipMusteri.Caption = "Müşteri";
        colSipMusteri.FieldName = "Musteri";
        colSipMusteri.Name = "colSipMusteri";
        colSipMusteri.Visible = true;
        colSipMusteri.VisibleIndex = 1;
        colSipMusteri.Width = 190;
        //
        // colSipUrun
        //
        colSipUrun.Caption = "Ürün";
        colSipUrun.FieldName = "Urun";
        colSipUrun.Name = "colSipUrun";
        colSipUrun.Visible = true;
        colSipUrun.VisibleIndex = 2;
        colSipUrun.Width = 190;
        //
        // colSipKalan
        //
        colSipKalan.Caption = "Kalan";
        colSipKalan.DisplayFormat.FormatString = "#,0.###";
        colSipKalan.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colSipKalan.FieldName = "Kalan";
        colSipKalan.Name = "colSipKalan";
        colSipKalan.Visible = true;
        colSipKalan.VisibleIndex = 3;
        colSipKalan.Width = 90;
        //
        // colSipStok
        //
        colSipStok.Caption = "Stok";
        colSipStok.DisplayFormat.FormatString = "#,0.###";
        colSipStok.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colSipStok.FieldName = "Stok";
        colSipStok.Name = "colSipStok";
        colSipStok.Visible = true;
        colSipStok.VisibleIndex = 4;
        colSipStok.Width = 90;
        //
        // BantPanosuForm
        //
        Controls.Add(tblGovde);
        Controls.Add(tblKartlar);
        Controls.Add(pnlUst);
        Appearance.BackColor = Color.FromArgb(240, 242, 245);
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new Size(1350, 729);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        KeyPreview = true;
        Name = "BantPanosuForm";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "Bant Panosu";
        WindowState = System.Windows.Forms.FormWindowState.Maximized;
        ((System.ComponentModel.ISupportInitialize)pnlUst).EndInit();
        pnlUst.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)pnlKartKg).EndInit();
        pnlKartKg.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)pnlKartKgSerit).EndInit();
        pnlKartKgSerit.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)pnlKartAdet).EndInit();
        pnlKartAdet.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)pnlKartAdetSerit).EndInit();
        pnlKartAdetSerit.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)pnlKartFis).EndInit();
        pnlKartFis.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)pnlKartFisSerit).EndInit();
        pnlKartFisSerit.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)pnlKartPlan).EndInit();
        pnlKartPlan.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)pnlKartPlanSerit).EndInit();
        pnlKartPlanSerit.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)grpPlan).EndInit();
        grpPlan.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridPlan).EndInit();
        ((System.ComponentModel.ISupportInitialize)gvPlan).EndInit();
        ((System.ComponentModel.ISupportInitialize)repPlanPay).EndInit();
        ((System.ComponentModel.ISupportInitialize)grpSon).EndInit();
        grpSon.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridSon).EndInit();
        ((System.ComponentModel.ISupportInitialize)gvSon).EndInit();
        ((System.ComponentModel.ISupportInitialize)grpHammadde).EndInit();
        grpHammadde.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridHammadde).EndInit();
        ((System.ComponentModel.ISupportInitialize)gvHammadde).EndInit();
        ((System.ComponentModel.ISupportInitialize)grpSiparis).EndInit();
        grpSiparis.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridSiparis).EndInit();
        ((System.ComponentModel.ISupportInitialize)gvSiparis).EndInit();
        tblKartlar.ResumeLayout(false);
        tblGovde.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
