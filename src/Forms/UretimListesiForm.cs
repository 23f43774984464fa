/*
 * Lists production slips for a chosen date range and an optional location, and shows the stock
 * lines of the focused slip in a lower grid. The constructor wires the handlers. On Shown,
 * LokasyonlariYukleAsync fills the location list, then _hazir is set and FisleriYukleAsync runs.
 * Every date or location change goes to FisleriYukleAsync, which binds the slips and then calls
 * SatirlariGosterAsync. That method fetches a slip's lines once and caches them in _satirlar.
 * _hazir blocks reloads while the code sets editor values itself, and _istekNo drops slip
 * responses that arrive after a newer request.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms;

/// <summary>
/// Üretim listesi: seçilen tarih aralığındaki ve seçilen lokasyondaki üretim
/// fişleri; bir fiş seçilince o fişin stok satırları (giren/çıkan miktarlarıyla).
/// </summary>
public class UretimListesiForm : XtraForm
{
    // Lokasyon listesindeki sahte "Tüm lokasyonlar" kaydının kimliği (gerçek id'ler
    // pozitif; böyle bir lokasyon zaten yok).
    private const long TumLokasyonlar = 0;
    // Vurgu renkleri.
    private static readonly Color SupheliZemin = ColorTranslator.FromHtml("#FDECEA");
    private static readonly Color UretilenZemin = ColorTranslator.FromHtml("#EAF6EE");

    /// <summary>
    /// Used for all date and number text, so "#,0.00" groups with dots and uses a comma for
    /// decimals, e.g. 1234.5 becomes "1.234,50".
    /// </summary>
    private static readonly CultureInfo Turkce = new("tr-TR");

    private readonly IUretimFisiService _servis;
    private readonly IIstasyonService _istasyon;
    /// <summary>
    /// Read once here; it hides the cost columns and the cost text in the status and summary lines.
    /// </summary>
    private readonly bool _maliyetGoster;

    /// <summary>
    /// Only ever added to, never cleared, so lines fetched for a slip id are reused even after the
    /// slip list is reloaded for another range.
    /// </summary>
    private readonly Dictionary<long, List<UretimFisiSatir>> _satirlar = new();
    /// <summary>
    /// False until the location list is placed after Shown, and briefly false while dates are set
    /// by code, so the change handlers skip loading.
    /// </summary>
    private bool _hazir;
    /// <summary>
    /// Bumped by each slip load; a result whose stamp no longer matches the counter is dropped, so
    /// only the latest request updates the grid.
    /// </summary>
    private int _istekNo;

    /// <summary>
    /// Builds real services from AppState's connection factory; the other constructor takes them as
    /// parameters.
    /// </summary>
    public UretimListesiForm()
        : this(new UretimFisiService(AppState.BaglantiFabrikasi),
               new IstasyonService(AppState.BaglantiFabrikasi))
    {
    }

    public UretimListesiForm(IUretimFisiService servis, IIstasyonService istasyon)
    {
        _servis = servis;
        _istasyon = istasyon;
        _maliyetGoster = AppState.Config.ReceteMaliyetGoster;
        InitializeComponent();
        if (Program.UygulamaIkonu is { } ikon) IconOptions.Icon = ikon;
        Gorunum.TasarimiUygula(this);
        Gorunum.EsitBol(this, split);
        Gorunum.SeridiSigdir(pnlUst, btnGeri);
        // Set before the change handlers below are attached, so no load starts from these
        // assignments.
        dtBaslangic.EditValue = DateTime.Today;
        dtBitis.EditValue = DateTime.Today;

        LokasyonListesiniHazirla();
        colFisMaliyet.Visible = _maliyetGoster;
        colSatirFiyat.Visible = _maliyetGoster;
        colSatirTutar.Visible = _maliyetGoster;
        SatirRenkleriniKur();

        Shown += async (_, _) =>
        {
            // Lokasyon listesi yerleşirken seçilen değerler için veri yüklemesi ertelenir;
            // yerleşimden sonra tek seferde yüklenir.
            await LokasyonlariYukleAsync();
            _hazir = true;
            await FisleriYukleAsync();
        };
        dtBaslangic.EditValueChanged += async (_, _) => await TarihDegistiAsync(baslangicDegisti: true);
        dtBitis.EditValueChanged += async (_, _) => await TarihDegistiAsync(baslangicDegisti: false);
        // Location changes reload only once _hazir is true, which skips the value set during
        // LokasyonlariYukleAsync.
        lkpLokasyon.EditValueChanged += async (_, _) => { if (_hazir) await FisleriYukleAsync(); };
        btnBugun.Click += async (_, _) => await TarihAraligiAtaAsync(DateTime.Today, DateTime.Today);
        btnDun.Click += async (_, _) => await TarihAraligiAtaAsync(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(-1));
        // Six days back through today gives seven days inclusive, e.g. day 4 through day 10.
        btnSon7Gun.Click += async (_, _) => await TarihAraligiAtaAsync(DateTime.Today.AddDays(-6), DateTime.Today);
        btnBuAy.Click += async (_, _) =>
        {
            var (baslangic, bitis) = Gorunum.BuAy();
            await TarihAraligiAtaAsync(baslangic, bitis);
        };
        // FisleriYukleAsync also calls SatirlariGosterAsync after binding, so the detail refreshes
        // even without this event.
        gvFis.FocusedRowChanged += async (_, _) => await SatirlariGosterAsync();
        btnGeri.Click += (_, _) => Close();
        // Works while child editors have focus because KeyPreview is enabled in the designer code.
        KeyDown += (_, e) => { if (e.KeyCode == Keys.Escape) Close(); };
    }

    /// <summary>
    /// Shows only the name column, while EditValue becomes the long Id that FisleriYukleAsync tests
    /// with `is long`.
    /// </summary>
    private void LokasyonListesiniHazirla()
    {
        var lookUp = lkpLokasyon.Properties;
        lookUp.DisplayMember = "Ad";
        lookUp.ValueMember = "Id";
        lookUp.Columns.Clear();
        lookUp.Columns.Add(new LookUpColumnInfo("Ad", "Lokasyon"));
    }

    private void SatirRenkleriniKur()
    {
        GridView view = gvSatir;
        view.RowStyle += (_, e) =>
        {
            // Negative handles (non-data rows) and non-line rows keep the default look.
            if (e.RowHandle < 0 || view.GetRow(e.RowHandle) is not UretimFisiSatir satir) return;
            // Checked first, so a line that is both suspicious and produced gets the warning
            // colors.
            if (satir.SupheliGiris)
            {
                e.Appearance.BackColor = SupheliZemin;
                e.Appearance.ForeColor = Color.Firebrick;
            }
            else if (satir.Uretilen)
            {
                // Bu fişte üretilen ana mamul: açık yeşil + büyük-kalın satır,
                // "bu fişten ne çıktı"yı hemen görmek için.
                e.Appearance.BackColor = UretilenZemin;
                e.Appearance.Font = new Font("Segoe UI", 13F, FontStyle.Bold);
            }
            else
            {
                // Plain rows leave the event without setting HighPriority.
                return;
            }

            // Lets these colors win over the focused-row appearance, so a highlighted line stays
            // visible when selected.
            e.HighPriority = true;
        };
    }

    #region Veri

    private async Task LokasyonlariYukleAsync()
    {
        var liste = new List<Lokasyon>
        {
            new() { Id = TumLokasyonlar, Ad = "(Tüm lokasyonlar)" }
        };

        try
        {
            // On failure the list keeps only the "all locations" entry.
            liste.AddRange(await _istasyon.LokasyonListesiAsync());
        }
        catch (Exception ex)
        {
            Logging.Log.Uyari("UretimListesi", "Lokasyon listesi yüklenemedi", ex);
            if (IsDisposed) return;
            Durum("⚠ Lokasyon listesi alınamadı; tüm lokasyonlar gösteriliyor.", Color.DarkOrange);
        }

        if (IsDisposed) return; // form kapandıysa UI'a dokunma

        lkpLokasyon.Properties.DataSource = liste;
        // İstasyonun lokasyonu önceden seçilir; yoksa tüm lokasyonlar.
        long istasyonLokasyonu = AppState.Config.VarsayilanLokasyon;
        // If the configured location is not in the list (e.g. after a load failure), the
        // all-locations entry is selected.
        lkpLokasyon.EditValue = liste.Any(l => l.Id == istasyonLokasyonu)
            ? istasyonLokasyonu
            : TumLokasyonlar;
    }

    /// <summary>Tarih aralığını tek seferde atar ve tek yükleme yapar.</summary>
    private async Task TarihAraligiAtaAsync(DateTime baslangic, DateTime bitis)
    {
        // Clearing _hazir makes both date handlers return at once, so a midway state (new start,
        // old end) is neither corrected nor loaded; one load follows.
        _hazir = false;
        dtBaslangic.EditValue = baslangic;
        dtBitis.EditValue = bitis;
        _hazir = true;
        await FisleriYukleAsync();
    }

    /// <summary>Tarih kutularından biri değişince: hatalı aralığı (başlangıç > bitiş)
    /// hemen düzeltir — değiştirilenin ucu diğerine çekilir — ve yükleme yapar.</summary>
    private async Task TarihDegistiAsync(bool baslangicDegisti)
    {
        if (!_hazir) return;

        // Pulls the other end to the edited one: start set to 15 with end 10 makes end 15; end set
        // to 5 with start 10 makes start 5.
        if (dtBaslangic.EditValue is DateTime baslangic
            && dtBitis.EditValue is DateTime bitis
            && baslangic > bitis)
        {
            // Keeps the corrective assignment from re-entering this method and loading twice.
            _hazir = false;
            if (baslangicDegisti) dtBitis.EditValue = baslangic;
            else dtBaslangic.EditValue = bitis;
            _hazir = true;
        }

        await FisleriYukleAsync();
    }

    private async Task FisleriYukleAsync()
    {
        if (dtBaslangic.EditValue is not DateTime baslangic
            || dtBitis.EditValue is not DateTime bitis)
        {
            Durum("Tarih aralığı seçin.", Color.DimGray);
            return;
        }

        // The all-locations id (0), null or a non-long value all mean no location filter.
        long? lokasyon = lkpLokasyon.EditValue is long id && id != TumLokasyonlar ? id : null;

        int istek = ++_istekNo;
        Durum("Üretim fişleri yükleniyor...", Color.DimGray);

        List<UretimFisiOzet> fisler;
        try
        {
            fisler = await _servis.FislerAsync(baslangic, bitis, lokasyon);
        }
        catch (Exception ex)
        {
            Logging.Log.Hata("UretimListesi", "Üretim fişleri yüklenemedi", ex, new { baslangic, bitis, lokasyon });
            // An error is shown only if no newer request has started and the form is still open.
            if (IsDisposed || istek != _istekNo) return;
            Durum("✖ Üretim fişleri yüklenemedi: " + ex.Message.Replace("\r\n", " "), Color.Firebrick);
            return;
        }

        if (IsDisposed || istek != _istekNo) return;

        gridFis.DataSource = fisler;
        Gorunum.SonaGit(gvFis);

        // A single day shows one date; otherwise both ends are joined by a dash.
        var tarihMetni = baslangic.Date == bitis.Date
            ? baslangic.ToString("dd.MM.yyyy", Turkce)
            : $"{baslangic.ToString("dd.MM.yyyy", Turkce)} – {bitis.ToString("dd.MM.yyyy", Turkce)}";
        // Counts slips whose ErpdenMi is false, reported as the ones done with Üretim12.
        int disKaynakSayisi = fisler.Count(f => !f.ErpdenMi);
        Durum(fisler.Count == 0
            ? $"{tarihMetni} için üretim fişi yok."
            : $"{tarihMetni}: {fisler.Count} üretim fişi ({disKaynakSayisi} tanesi Üretim12 ile)" +
              (_maliyetGoster
                  ? $"  ·  toplam maliyet {fisler.Sum(f => f.Maliyet).ToString("#,0.00", Turkce)} ₺"
                  : ""),
            Color.DimGray);

        await SatirlariGosterAsync();
    }

    private async Task SatirlariGosterAsync()
    {
        // With no focused slip the detail area is cleared.
        if (gvFis.GetFocusedRow() is not UretimFisiOzet fis)
        {
            gridSatir.DataSource = null;
            lblFis.Text = "Fiş seçin";
            lblToplam.Text = "";
            return;
        }

        lblFis.Text = $"{fis.BelgeNo} — {fis.MamulAd} {fis.Miktar.ToString("#,0.###", Turkce)} {fis.Birim}" +
                      $"   ·   {fis.Tarih.ToString("dd.MM.yyyy HH:mm", Turkce)}";

        // Only a cache miss calls the service; cached slips show at once.
        if (!_satirlar.TryGetValue(fis.Id, out var satirlar))
        {
            gridSatir.DataSource = null;
            lblToplam.Text = "Satırlar yükleniyor...";

            try
            {
                satirlar = await _servis.SatirlarAsync(fis.Id);
            }
            catch (Exception ex)
            {
                Logging.Log.Hata("UretimListesi", "Fiş satırları yüklenemedi", ex, new { fisId = fis.Id });
                // Nothing is cached on failure, so focusing the slip again retries the fetch.
                if (IsDisposed) return;
                // lblToplam renders HTML, so the exception text is escaped before it is wrapped in
                // color tags.
                lblToplam.Text = "<color=firebrick>✖ Satırlar yüklenemedi: " + Html(ex.Message.Replace("\r\n", " ")) + "</color>";
                return;
            }

            if (IsDisposed) return;
            // Cached even if focus has moved, so coming back to this slip needs no fetch.
            _satirlar[fis.Id] = satirlar;

            // await sırasında odak başka fişe geçtiyse, az önce gelen satırları gösterme.
            if (gvFis.GetFocusedRow() is not UretimFisiOzet odaktaki || odaktaki.Id != fis.Id)
                return;
        }

        gridSatir.DataSource = satirlar;
        lblToplam.Text = OzetMetni(fis, satirlar);
    }

    private string OzetMetni(UretimFisiOzet fis, List<UretimFisiSatir> satirlar)
    {
        var parcalar = new List<string>();

        if (_maliyetGoster)
        {
            // Guards against division by zero: Miktar 0 gives 0; Maliyet 250 with Miktar 4 gives
            // 62,50.
            decimal birim = fis.Miktar == 0 ? 0 : fis.Maliyet / fis.Miktar;
            parcalar.Add($"<b>Toplam maliyet: {fis.Maliyet.ToString("#,0.00", Turkce)} ₺</b>" +
                         $"   ·   Birim maliyet: {birim.ToString("#,0.00", Turkce)} ₺ / {Html(fis.Birim)}");
        }

        int supheli = satirlar.Count(s => s.SupheliGiris);
        if (supheli > 0)
            parcalar.Add($"<color=firebrick><b>⚠ {supheli} hammadde stoğa GİRMİŞ</b> — reçetede \"Çıktı\" " +
                         $"tanımlı; bu fiş stoğu yanlış etkilemiş olabilir.</color>");

        parcalar.Add($"<color=gray>Kaynak: {fis.Kaynak} (fiş açıklamasındaki Üretim12 işaretine göre)</color>");

        // The parts are shown on one line in the HTML label: cost (if enabled), the
        // suspicious-entry warning (if any), then the source.
        return string.Join("   ·   ", parcalar);
    }

    private void Durum(string metin, Color renk)
    {
        lblDurum.Appearance.ForeColor = renk;
        lblDurum.Text = metin;
    }

    /// <summary>Kullanıcı metninde html işaretlerini (&amp; &lt; &gt;) etkisiz kılar.</summary>
    private static string Html(string s) => s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");

    #endregion Veri

    #region Tasarım

    private System.ComponentModel.IContainer components;
    private PanelControl pnlUst;
    private LabelControl lblBaslik;
    private DateEdit dtBaslangic;
    private LabelControl lblTire;
    private DateEdit dtBitis;
    private SimpleButton btnBugun;
    private SimpleButton btnDun;
    private SimpleButton btnSon7Gun;
    private SimpleButton btnBuAy;
    private LookUpEdit lkpLokasyon;
    private LabelControl lblDurum;
    private SimpleButton btnGeri;
    /// <summary>
    /// Holds the slip grid in the top panel and the line detail in the bottom panel, since
    /// Horizontal is false.
    /// </summary>
    private SplitContainerControl split;
    private GridControl gridFis;
    private GridView gvFis;
    private GridColumn colFisTarih;
    private GridColumn colFisBelgeNo;
    private GridColumn colFisMamulKod;
    private GridColumn colFisMamulAd;
    private GridColumn colFisMiktar;
    private GridColumn colFisBirim;
    private GridColumn colFisLokasyon;
    private GridColumn colFisPersonel;
    private GridColumn colFisKaynak;
    private GridColumn colFisMaliyet;
    private GridColumn colFisAciklama;
    private PanelControl pnlDetayUst;
    private LabelControl lblFis;
    private GridControl gridSatir;
    private GridView gvSatir;
    private GridColumn colSatirTur;
    private GridColumn colSatirStokKod;
    private GridColumn colSatirStokAd;
    /// <summary>
    /// Its format's third section is empty, so a zero quantity shows as a blank cell and only the
    /// used side of each line has a number.
    /// </summary>
    private GridColumn colSatirGiris;
    private GridColumn colSatirCikis;
    private GridColumn colSatirBirim;
    private GridColumn colSatirFiyat;
    private GridColumn colSatirTutar;
    private LabelControl lblToplam;

    /// <summary>
    /// Releases the designer container before the base form disposes.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout inside BeginInit/EndInit and Suspend/ResumeLayout pairs, so controls are
    /// configured in one batch before the form first lays out.
    /// </summary>
    private void InitializeComponent()
    {
        pnlUst = new PanelControl();
        lblBaslik = new LabelControl();
        dtBaslangic = new DateEdit();
        lblTire = new LabelControl();
        dtBitis = new DateEdit();
        btnBugun = new SimpleButton();
        btnDun = new SimpleButton();
        btnSon7Gun = new SimpleButton();
        btnBuAy = new SimpleButton();
        lkpLokasyon = new LookUpEdit();
        lblDurum = new LabelControl();
        btnGeri = new SimpleButton();
        split = new SplitContainerControl();
        gridFis = new GridControl();
        gvFis = new GridView();
        colFisTarih = new GridColumn();
        colFisBelgeNo = new GridColumn();
        colFisMamulKod = new GridColumn();
        colFisMamulAd = new GridColumn();
        colFisMiktar = new GridColumn();
        colFisBirim = new GridColumn();
        colFisLokasyon = new GridColumn();
        colFisPersonel = new GridColumn();
        colFisKaynak = new GridColumn();
        colFisMaliyet = new GridColumn();
        colFisAciklama = new GridColumn();
        pnlDetayUst = new PanelControl();
        lblFis = new LabelControl();
        gridSatir = new GridControl();
        gvSatir = new GridView();
        colSatirTur = new GridColumn();
        colSatirStokKod = new GridColumn();
        colSatirStokAd = new GridColumn();
        colSatirGiris = new GridColumn();
        colSatirCikis = new GridColumn();
        colSatirBirim = new GridColumn();
        colSatirFiyat = new GridColumn();
        colSatirTutar = new GridColumn();
        lblToplam = new LabelControl();
        ((System.ComponentModel.ISupportInitialize)pnlUst).BeginInit();
        pnlUst.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dtBaslangic.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dtBaslangic.Properties.CalendarTimeProperties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dtBitis.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dtBitis.Properties.CalendarTimeProperties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)lkpLokasyon.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)split).BeginInit();
        ((System.ComponentModel.ISupportInitialize)split.Panel1).BeginInit();
        split.Panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)split.Panel2).BeginInit();
        split.Panel2.SuspendLayout();
        split.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridFis).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gvFis).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pnlDetayUst).BeginInit();
        pnlDetayUst.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridSatir).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gvSatir).BeginInit();
        SuspendLayout();
        //
        // pnlUst
        //
        pnlUst.Controls.Add(lblBaslik);
        pnlUst.Controls.Add(dtBaslangic);
        pnlUst.Controls.Add(lblTire);
        pnlUst.Controls.Add(dtBitis);
        pnlUst.Controls.Add(btnBugun);
        pnlUst.Controls.Add(btnDun);
        pnlUst.Controls.Add(btnSon7Gun);
        pnlUst.Controls.Add(btnBuAy);
        pnlUst.Controls.Add(lkpLokasyon);
        pnlUst.Controls.Add(lblDurum);
        pnlUst.Controls.Add(btnGeri);
        pnlUst.Dock = DockStyle.Top;
        pnlUst.Location = new Point(0, 0);
        pnlUst.Name = "pnlUst";
        pnlUst.Size = new Size(1350, 128);
        pnlUst.TabIndex = 0;
        //
        // lblBaslik
        //
        lblBaslik.Appearance.Font = new Font("Segoe UI Semibold", 22F, FontStyle.Bold);
        lblBaslik.Appearance.Options.UseFont = true;
        lblBaslik.Location = new Point(24, 22);
        lblBaslik.Name = "lblBaslik";
        lblBaslik.Size = new Size(330, 40);
        lblBaslik.TabIndex = 0;
        lblBaslik.Text = "ÜRETİM LİSTESİ";
        //
        // dtBaslangic
        //
        dtBaslangic.EditValue = null;
        dtBaslangic.Location = new Point(384, 18);
        dtBaslangic.Name = "dtBaslangic";
        dtBaslangic.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        dtBaslangic.Properties.Appearance.Options.UseFont = true;
        dtBaslangic.Properties.AutoHeight = false;
        dtBaslangic.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        dtBaslangic.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        dtBaslangic.Size = new Size(170, 48);
        dtBaslangic.TabIndex = 1;
        //
        // lblTire
        //
        lblTire.Appearance.Font = new Font("Segoe UI", 16F);
        lblTire.Appearance.Options.UseFont = true;
        lblTire.Location = new Point(560, 26);
        lblTire.Name = "lblTire";
        lblTire.Size = new Size(10, 30);
        lblTire.TabIndex = 2;
        lblTire.Text = "–";
        //
        // dtBitis
        //
        dtBitis.EditValue = null;
        dtBitis.Location = new Point(576, 18);
        dtBitis.Name = "dtBitis";
        dtBitis.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        dtBitis.Properties.Appearance.Options.UseFont = true;
        dtBitis.Properties.AutoHeight = false;
        dtBitis.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        dtBitis.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        dtBitis.Size = new Size(170, 48);
        dtBitis.TabIndex = 3;
        //
        // btnBugun
        //
        btnBugun.Appearance.BackColor = Color.FromArgb(100, 149, 237);
        btnBugun.Appearance.Font = new Font("Segoe UI", 13F, FontStyle.Bold);
        btnBugun.Appearance.ForeColor = Color.White;
        btnBugun.Appearance.Options.UseBackColor = true;
        btnBugun.Appearance.Options.UseFont = true;
        btnBugun.Appearance.Options.UseForeColor = true;
        btnBugun.Location = new Point(756, 18);
        btnBugun.Name = "btnBugun";
        btnBugun.Size = new Size(90, 48);
        btnBugun.TabIndex = 4;
        btnBugun.Text = "Bugün";
        //
        // btnDun
        //
        btnDun.Appearance.BackColor = Color.FromArgb(100, 149, 237);
        btnDun.Appearance.Font = new Font("Segoe UI", 13F, FontStyle.Bold);
        btnDun.Appearance.ForeColor = Color.White;
        btnDun.Appearance.Options.UseBackColor = true;
        btnDun.Appearance.Options.UseFont = true;
        btnDun.Appearance.Options.UseForeColor = true;
        btnDun.Location = new Point(852, 18);
        btnDun.Name = "btnDun";
        btnDun.Size = new Size(80, 48);
        btnDun.TabIndex = 5;
        btnDun.Text = "Dün";
        //
        // btnSon7Gun
        //
        btnSon7Gun.Appearance.BackColor = Color.FromArgb(100, 149, 237);
        btnSon7Gun.Appearance.Font = new Font("Segoe UI", 13F, FontStyle.Bold);
        btnSon7Gun.Appearance.ForeColor = Color.White;
        btnSon7Gun.Appearance.Options.UseBackColor = true;
        btnSon7Gun.Appearance.Options.UseFont = true;
        btnSon7Gun.Appearance.Options.UseForeColor = true;
        btnSon7Gun.Location = new Point(938, 18);
        btnSon7Gun.Name = "btnSon7Gun";
        btnSon7Gun.Size = new Size(130, 48);
        btnSon7Gun.TabIndex = 6;
        btnSon7Gun.Text = "Son 7 Gün";
        //
        // btnBuAy
        //
        btnBuAy.Appearance.BackColor = Color.FromArgb(100, 149, 237);
        btnBuAy.Appearance.Font = new Font("Segoe UI", 13F, FontStyle.Bold);
        btnBuAy.Appearance.ForeColor = Color.White;
        btnBuAy.Appearance.Options.UseBackColor = true;
        btnBuAy.Appearance.Options.UseFont = true;
        btnBuAy.Appearance.Options.UseForeColor = true;
        btnBuAy.Location = new Point(1074, 18);
        btnBuAy.Name = "btnBuAy";
        btnBuAy.Size = new Size(100, 48);
        btnBuAy.TabIndex = 7;
        btnBuAy.Text = "Bu Ay";
        //
        // lkpLokasyon
        //
        lkpLokasyon.Location = new Point(24, 70);
        lkpLokasyon.Name = "lkpLokasyon";
        lkpLokasyon.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        lkpLokasyon.Properties.Appearance.Options.UseFont = true;
        lkpLokasyon.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        lkpLokasyon.Properties.AppearanceDropDown.Options.UseFont = true;
        lkpLokasyon.Properties.AutoHeight = false;
        lkpLokasyon.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        lkpLokasyon.Properties.DropDownRows = 12;
        lkpLokasyon.Properties.NullText = "Lokasyon...";
        lkpLokasyon.Properties.ShowFooter = false;
        lkpLokasyon.Properties.ShowHeader = false;
        lkpLokasyon.Size = new Size(320, 48);
        lkpLokasyon.TabIndex = 8;
        //
        // lblDurum
        //
        lblDurum.Appearance.Font = new Font("Segoe UI", 11F);
        lblDurum.Appearance.ForeColor = Color.DimGray;
        lblDurum.Appearance.Options.UseFont = true;
        lblDurum.Appearance.Options.UseForeColor = true;
        lblDurum.AutoSizeMode = LabelAutoSizeMode.None;
        lblDurum.Location = new Point(364, 84);
        lblDurum.Name = "lblDurum";
        lblDurum.Size = new Size(820, 24);
        lblDurum.TabIndex = 9;
        //
        // btnGeri
        //
        btnGeri.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnGeri.Appearance.BackColor = Color.FromArgb(128, 128, 128);
        btnGeri.Appearance.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
        btnGeri.Appearance.ForeColor = Color.White;
        btnGeri.Appearance.Options.UseBackColor = true;
        btnGeri.Appearance.Options.UseFont = true;
        btnGeri.Appearance.Options.UseForeColor = true;
        btnGeri.Location = new Point(1196, 10);
        btnGeri.Name = "btnGeri";
        btnGeri.Size = new Size(140, 64);
        btnGeri.TabIndex = 10;
        btnGeri.Text = "Geri";
        //
        // split
        //
        split.Dock = DockStyle.Fill;
        split.Horizontal = false;
        split.Location = new Point(0, 128);
        split.Name = "split";
        split.Panel1.Controls.Add(gridFis);
        split.Panel1.Text = "Panel1";
        split.Panel2.Controls.Add(gridSatir);
        split.Panel2.Controls.Add(lblToplam);
        split.Panel2.Controls.Add(pnlDetayUst);
        split.Panel2.Text = "Panel2";
        split.Size = new Size(1350, 601);
        split.SplitterPosition = 300;
        split.TabIndex = 1;
        //
        // gridFis
        //
        gridFis.Dock = DockStyle.Fill;
        gridFis.Location = new Point(0, 0);
        gridFis.MainView = gvFis;
        gridFis.Name = "gridFis";
        gridFis.Size = new Size(1350, 300);
        gridFis.TabIndex = 0;
        gridFis.ViewCollection.AddRange(new BaseView[] { gvFis });
        //
        // gvFis
        //
        gvFis.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        gvFis.Appearance.HeaderPanel.Options.UseFont = true;
        gvFis.Appearance.Row.Font = new Font("Segoe UI", 13F);
        gvFis.Appearance.Row.Options.UseFont = true;
        gvFis.Columns.AddRange(new GridColumn[]
        {
            colFisTarih, colFisBelgeNo, colFisMamulKod, colFisMamulAd, colFisMiktar, colFisBirim,
            colFisLokasyon, colFisPersonel, colFisKaynak, colFisMaliyet, colFisAciklama
        });
        gvFis.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        gvFis.GridControl = gridFis;
        gvFis.Name = "gvFis";
        gvFis.OptionsBehavior.Editable = false;
        gvFis.OptionsBehavior.ReadOnly = true;
        gvFis.OptionsCustomization.AllowGroup = false;
        gvFis.OptionsFind.AlwaysVisible = true;
        gvFis.OptionsFind.FindNullPrompt = "Ara: belge no, mamul kodu veya adı...";
        gvFis.OptionsFind.ShowFindButton = false;
        gvFis.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvFis.OptionsView.ShowGroupPanel = false;
        gvFis.OptionsView.ShowIndicator = false;
        gvFis.RowHeight = 40;
        //
        // colFisTarih
        //
        colFisTarih.Caption = "Tarih";
        colFisTarih.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
        colFisTarih.DisplayFormat.FormatType = FormatType.DateTime;
        colFisTarih.FieldName = "Tarih";
        colFisTarih.Name = "colFisTarih";
        colFisTarih.Visible = true;
        colFisTarih.VisibleIndex = 0;
        colFisTarih.Width = 140;
        //
        // colFisBelgeNo
        //
        colFisBelgeNo.Caption = "Belge No";
        colFisBelgeNo.FieldName = "BelgeNo";
        colFisBelgeNo.Name = "colFisBelgeNo";
        colFisBelgeNo.Visible = true;
        colFisBelgeNo.VisibleIndex = 1;
        colFisBelgeNo.Width = 120;
        //
        // colFisMamulKod
        //
        colFisMamulKod.Caption = "Mamul Kodu";
        colFisMamulKod.FieldName = "MamulKod";
        colFisMamulKod.Name = "colFisMamulKod";
        colFisMamulKod.Visible = true;
        colFisMamulKod.VisibleIndex = 2;
        colFisMamulKod.Width = 120;
        //
        // colFisMamulAd
        //
        colFisMamulAd.Caption = "Mamul Adı";
        colFisMamulAd.FieldName = "MamulAd";
        colFisMamulAd.Name = "colFisMamulAd";
        colFisMamulAd.Visible = true;
        colFisMamulAd.VisibleIndex = 3;
        colFisMamulAd.Width = 260;
        //
        // colFisMiktar
        //
        colFisMiktar.Caption = "Miktar";
        colFisMiktar.DisplayFormat.FormatString = "#,0.###";
        colFisMiktar.DisplayFormat.FormatType = FormatType.Numeric;
        colFisMiktar.FieldName = "Miktar";
        colFisMiktar.Name = "colFisMiktar";
        colFisMiktar.Visible = true;
        colFisMiktar.VisibleIndex = 4;
        colFisMiktar.Width = 90;
        //
        // colFisBirim
        //
        colFisBirim.Caption = "Birim";
        colFisBirim.FieldName = "Birim";
        colFisBirim.Name = "colFisBirim";
        colFisBirim.Visible = true;
        colFisBirim.VisibleIndex = 5;
        colFisBirim.Width = 70;
        //
        // colFisLokasyon
        //
        colFisLokasyon.Caption = "Lokasyon";
        colFisLokasyon.FieldName = "Lokasyon";
        colFisLokasyon.Name = "colFisLokasyon";
        colFisLokasyon.Visible = true;
        colFisLokasyon.VisibleIndex = 6;
        colFisLokasyon.Width = 140;
        //
        // colFisPersonel
        //
        colFisPersonel.Caption = "Personel";
        colFisPersonel.FieldName = "Personel";
        colFisPersonel.Name = "colFisPersonel";
        colFisPersonel.Visible = true;
        colFisPersonel.VisibleIndex = 7;
        colFisPersonel.Width = 170;
        //
        // colFisKaynak
        //
        colFisKaynak.Caption = "Kaynak";
        colFisKaynak.FieldName = "Kaynak";
        colFisKaynak.Name = "colFisKaynak";
        colFisKaynak.Visible = true;
        colFisKaynak.VisibleIndex = 8;
        colFisKaynak.Width = 100;
        //
        // colFisMaliyet
        //
        colFisMaliyet.Caption = "Maliyet";
        colFisMaliyet.DisplayFormat.FormatString = "#,0.00";
        colFisMaliyet.DisplayFormat.FormatType = FormatType.Numeric;
        colFisMaliyet.FieldName = "Maliyet";
        colFisMaliyet.Name = "colFisMaliyet";
        colFisMaliyet.Visible = true;
        colFisMaliyet.VisibleIndex = 9;
        colFisMaliyet.Width = 120;
        //
        // colFisAciklama
        //
        colFisAciklama.Caption = "Açıklama";
        colFisAciklama.FieldName = "Aciklama";
        colFisAciklama.Name = "colFisAciklama";
        colFisAciklama.Visible = true;
        colFisAciklama.VisibleIndex = 10;
        colFisAciklama.Width = 200;
        //
        // pnlDetayUst
        //
        pnlDetayUst.Controls.Add(lblFis);
        pnlDetayUst.Dock = DockStyle.Top;
        pnlDetayUst.Location = new Point(0, 0);
        pnlDetayUst.Name = "pnlDetayUst";
        pnlDetayUst.Size = new Size(1350, 50);
        pnlDetayUst.TabIndex = 0;
        //
        // lblFis
        //
        lblFis.Appearance.Font = new Font("Segoe UI Semibold", 15F, FontStyle.Bold);
        lblFis.Appearance.Options.UseFont = true;
        lblFis.Location = new Point(24, 12);
        lblFis.Name = "lblFis";
        lblFis.Size = new Size(300, 28);
        lblFis.TabIndex = 0;
        lblFis.Text = "Fiş seçin";
        //
        // gridSatir
        //
        gridSatir.Dock = DockStyle.Fill;
        gridSatir.Location = new Point(0, 50);
        gridSatir.MainView = gvSatir;
        gridSatir.Name = "gridSatir";
        gridSatir.Size = new Size(1350, 203);
        gridSatir.TabIndex = 1;
        gridSatir.ViewCollection.AddRange(new BaseView[] { gvSatir });
        //
        // gvSatir
        //
        gvSatir.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        gvSatir.Appearance.HeaderPanel.Options.UseFont = true;
        gvSatir.Appearance.Row.Font = new Font("Segoe UI", 13F);
        gvSatir.Appearance.Row.Options.UseFont = true;
        gvSatir.Columns.AddRange(new GridColumn[]
        {
            colSatirTur, colSatirStokKod, colSatirStokAd, colSatirGiris, colSatirCikis,
            colSatirBirim, colSatirFiyat, colSatirTutar
        });
        gvSatir.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        gvSatir.GridControl = gridSatir;
        gvSatir.Name = "gvSatir";
        gvSatir.OptionsBehavior.Editable = false;
        gvSatir.OptionsBehavior.ReadOnly = true;
        gvSatir.OptionsCustomization.AllowGroup = false;
        gvSatir.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvSatir.OptionsView.ShowGroupPanel = false;
        gvSatir.OptionsView.ShowIndicator = false;
        gvSatir.RowHeight = 40;
        //
        // colSatirTur
        //
        colSatirTur.Caption = "Tür";
        colSatirTur.FieldName = "Tur";
        colSatirTur.Name = "colSatirTur";
        colSatirTur.Visible = true;
        colSatirTur.VisibleIndex = 0;
        colSatirTur.Width = 100;
        //
        // colSatirStokKod
        //
        colSatirStokKod.Caption = "Stok Kodu";
        colSatirStokKod.FieldName = "StokKod";
        colSatirStokKod.Name = "colSatirStokKod";
        colSatirStokKod.Visible = true;
        colSatirStokKod.VisibleIndex = 1;
        colSatirStokKod.Width = 130;
        //
        // colSatirStokAd
        //
        colSatirStokAd.Caption = "Stok Adı";
        colSatirStokAd.FieldName = "StokAd";
        colSatirStokAd.Name = "colSatirStokAd";
        colSatirStokAd.Visible = true;
        colSatirStokAd.VisibleIndex = 2;
        colSatirStokAd.Width = 300;
        //
        // colSatirGiris
        //
        colSatirGiris.Caption = "Giriş";
        colSatirGiris.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colSatirGiris.DisplayFormat.FormatType = FormatType.Numeric;
        colSatirGiris.FieldName = "MiktarGiris";
        colSatirGiris.Name = "colSatirGiris";
        colSatirGiris.Visible = true;
        colSatirGiris.VisibleIndex = 3;
        colSatirGiris.Width = 100;
        //
        // colSatirCikis
        //
        colSatirCikis.Caption = "Çıkış";
        colSatirCikis.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colSatirCikis.DisplayFormat.FormatType = FormatType.Numeric;
        colSatirCikis.FieldName = "MiktarCikis";
        colSatirCikis.Name = "colSatirCikis";
        colSatirCikis.Visible = true;
        colSatirCikis.VisibleIndex = 4;
        colSatirCikis.Width = 100;
        //
        // colSatirBirim
        //
        colSatirBirim.Caption = "Birim";
        colSatirBirim.FieldName = "Birim";
        colSatirBirim.Name = "colSatirBirim";
        colSatirBirim.Visible = true;
        colSatirBirim.VisibleIndex = 5;
        colSatirBirim.Width = 80;
        //
        // colSatirFiyat
        //
        colSatirFiyat.Caption = "Birim Fiyat";
        colSatirFiyat.DisplayFormat.FormatString = "#,0.00";
        colSatirFiyat.DisplayFormat.FormatType = FormatType.Numeric;
        colSatirFiyat.FieldName = "Fiyat";
        colSatirFiyat.Name = "colSatirFiyat";
        colSatirFiyat.Visible = true;
        colSatirFiyat.VisibleIndex = 6;
        colSatirFiyat.Width = 120;
        //
        // colSatirTutar
        //
        colSatirTutar.Caption = "Tutar";
        colSatirTutar.DisplayFormat.FormatString = "#,0.00";
        colSatirTutar.DisplayFormat.FormatType = FormatType.Numeric;
        colSatirTutar.FieldName = "Tutar";
        colSatirTutar.Name = "colSatirTutar";
        colSatirTutar.Visible = true;
        colSatirTutar.VisibleIndex = 7;
        colSatirTutar.Width = 120;
        //
        // lblToplam
        //
        lblToplam.AllowHtmlString = true;
        lblToplam.Appearance.Font = new Font("Segoe UI", 12F);
        lblToplam.Appearance.Options.UseFont = true;
        lblToplam.Appearance.Options.UseTextOptions = true;
        lblToplam.Appearance.TextOptions.VAlignment = VertAlignment.Center;
        lblToplam.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
        lblToplam.AutoSizeMode = LabelAutoSizeMode.None;
        lblToplam.Dock = DockStyle.Bottom;
        lblToplam.Location = new Point(0, 253);
        lblToplam.Name = "lblToplam";
        lblToplam.Padding = new Padding(24, 0, 24, 0);
        lblToplam.Size = new Size(1350, 48);
        lblToplam.TabIndex = 2;
        //
        // UretimListesiForm
        //
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1350, 729);
        Controls.Add(split);
        Controls.Add(pnlUst);
        FormBorderStyle = FormBorderStyle.None;
        KeyPreview = true;
        Name = "UretimListesiForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Üretim Listesi";
        WindowState = FormWindowState.Maximized;
        ((System.ComponentModel.ISupportInitialize)pnlUst).EndInit();
        pnlUst.ResumeLayout(false);
        pnlUst.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)dtBaslangic.Properties.CalendarTimeProperties).EndInit();
        ((System.ComponentModel.ISupportInitialize)dtBaslangic.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)dtBitis.Properties.CalendarTimeProperties).EndInit();
        ((System.ComponentModel.ISupportInitialize)dtBitis.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)lkpLokasyon.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)split.Panel1).EndInit();
        split.Panel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)split.Panel2).EndInit();
        split.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)split).EndInit();
        split.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridFis).EndInit();
        ((System.ComponentModel.ISupportInitialize)gvFis).EndInit();
        ((System.ComponentModel.ISupportInitialize)pnlDetayUst).EndInit();
        pnlDetayUst.ResumeLayout(false);
        pnlDetayUst.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)gridSatir).EndInit();
        ((System.ComponentModel.ISupportInitialize)gvSatir).EndInit();
        ResumeLayout(false);
    }

    #endregion Tasarım
}
