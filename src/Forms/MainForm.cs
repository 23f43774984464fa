/*
 * Main menu window of the program. Its large buttons open modal dialogs. A bottom status bar shows
 * the user, location, company, server, database, station, version, date, clock, lock keys and
 * database health. Several timers keep the screen current: the clock every second, database health
 * every 10 s, deliveries and open requests every 30 s, pending production and negative stock every
 * five minutes, and updates every three hours. The Shown handler runs the first pass of checks
 * together and only then starts most timers. The health, delivery and update checks each use a
 * busy flag against overlap, and every async check tests IsDisposed after each await before
 * touching controls.
 */
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Reflection;
using System.Windows.Forms;
using WelbeVan.Data;
using WelbeVan.Logging;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using WelbeVan.Models;
using WelbeVan.Services;
using Timer = System.Windows.Forms.Timer;

namespace WelbeVan.Forms;

public class MainForm : XtraForm
{
    /// <summary>
    /// Connection factory shared by every service this form creates and by the health check.
    /// </summary>
    private readonly ISqlConnectionFactory _fabrika;
    private const int SaglikAraligiMs = 10000;
    private readonly Timer _saglikZamanlayici = new() { Interval = SaglikAraligiMs };
    private readonly Timer _saatZamanlayici = new() { Interval = 1000 };
    /// <summary>
    /// 300000 ms is five minutes.
    /// </summary>
    private readonly Timer _bekleyenZamanlayici = new() { Interval = 300000 };
    /// <summary>
    /// TeslimAraligiMs is a const, so using it before its declaration below is allowed.
    /// </summary>
    private readonly Timer _teslimZamanlayici = new() { Interval = TeslimAraligiMs };
    /// <summary>
    /// Registration object kept for the form's lifetime and disposed in the FormClosed handler.
    /// </summary>
    private readonly IDisposable? _anaMenuKaydi = BildirimDenetci.AnaMenuKaydi();
    /// <summary>
    /// 10800000 ms is three hours.
    /// </summary>
    private readonly Timer _guncellemeZamanlayici = new() { Interval = 10800000 };
    /// <summary>
    /// Busy flag for SaglikKontrolEtAsync, so a tick arriving while a slow check is still awaiting
    /// is dropped rather than run in parallel.
    /// </summary>
    private bool _kontrolSuruyor;
    /// <summary>
    /// Time of the last successful health check; shown in the tooltip and logged when the
    /// connection drops.
    /// </summary>
    private DateTime? _sonBasarili;
    /// <summary>
    /// Start of the current outage, or null while connected; the first failure sets it and recovery
    /// clears it.
    /// </summary>
    private DateTime? _kopmaZamani;
    /// <summary>
    /// Failed health checks since the outage began; reported in the recovery log and reset to 0 on
    /// recovery.
    /// </summary>
    private int _basarisizKontrol;
    private const int TeslimAraligiMs = 30000;
    private bool _teslimKontrolSuruyor;
    /// <summary>
    /// Result of the latest update check; null when no newer version was found.
    /// </summary>
    private SurumBilgisi? _yeniSurum;
    private bool _guncellemeBakiliyor;
    private static readonly Color GuncellemeVarRengi = Color.FromArgb(255, 183, 77);
    private static readonly Color BagliRengi = ColorTranslator.FromHtml("#2E8B57");
    private static readonly Color KopukRengi = ColorTranslator.FromHtml("#C0392B");
    private static readonly Color BekliyorRengi = ColorTranslator.FromHtml("#7F8C8D");

    /// <summary>
    /// Parameterless constructor that uses the application-wide connection factory.
    /// </summary>
    public MainForm() : this(AppState.BaglantiFabrikasi) { }

    /// <summary>
    /// Order matters: the controls must exist before styling and before TuslariOlcekle records
    /// their design bounds. The label helpers run last so they can attach to button moves.
    /// </summary>
    public MainForm(ISqlConnectionFactory fabrika)
    {
        _fabrika = fabrika;
        InitializeComponent();
        var ikon = Program.UygulamaIkonu;
        if (ikon is not null) IconOptions.Icon = ikon;
        Gorunum.TasarimiUygula(this);
        // Only SimpleButtons are collected, so the labels are never scaled; they follow their
        // buttons through BekleyenYazisiniHizala and YoldakiYazisiniHizala.
        var dugmeler = Controls.OfType<SimpleButton>().ToList();
        foreach (var dugme in dugmeler)
        {
            // Her düğme ikisine de tutunur: ne büyüyünce kayar ne karta dokunur.
            dugme.Anchor = AnchorStyles.Left | AnchorStyles.Top;
        }
        DurumCubugunuDoldur();
        TuslariOlcekle(dugmeler);
        BekleyenYazisiniKur();
        YoldakiYazisiniKur();
        _saatZamanlayici.Tick += (_, _) => SaatiGoster();
        _saglikZamanlayici.Tick += async (_, _) => await SaglikKontrolEtAsync();
        // TuslariOlcekle subscribed to Shown earlier, so its layout pass runs before this handler.
        Shown += async (_, _) =>
        {
            SaatiGoster();
            _saatZamanlayici.Start();
            _saglikZamanlayici.Start();

            // The four checks start together on the UI thread. The delivery and pending timers
            // start only after this first pass, so their first tick cannot overlap it.
            await Task.WhenAll(SaglikKontrolEtAsync(), FirmaAdiniGosterAsync(),
                BekleyenUretimiKontrolEtAsync(), TeslimleriKontrolEtAsync());
            _teslimZamanlayici.Start();
            _bekleyenZamanlayici.Start();

            // The previous update's result is shown before the new check, so its message comes
            // first.
            OncekiGuncellemeSonucunuGoster();
            await GuncellemeyiKontrolEtAsync(true);
            _guncellemeZamanlayici.Start();
        };
        _bekleyenZamanlayici.Tick += async (_, _) => await BekleyenUretimiKontrolEtAsync();
        _teslimZamanlayici.Tick += async (_, _) => await TeslimleriKontrolEtAsync();
        _guncellemeZamanlayici.Tick += async (_, _) => await GuncellemeyiKontrolEtAsync(true);
        // Manual update check: requires the settings password and runs non-silent, so it always
        // reports a result or an error.
        btnGuncelle.Click += async (_, _) =>
        {
            if (!SifreForm.AyarlaraGirisIzni(this)) return;
            await GuncellemeyiKontrolEtAsync(sessiz: false);
        };
        // Releases the timers and the registration once the window is closed.
        FormClosed += (_, _) =>
        {
            _guncellemeZamanlayici.Dispose();
            _bekleyenZamanlayici.Dispose();
            _teslimZamanlayici.Dispose();
            _anaMenuKaydi.Dispose();
            _saglikZamanlayici.Dispose();
            _saatZamanlayici.Dispose();
        };
        btnCikis.Click += (_, _) => Close();
        btnAyarlar.Click += (_, _) =>
        {
            if (!SifreForm.AyarlaraGirisIzni(this)) return;
            using var f = new AyarlarForm();
            f.ShowDialog(this);
        };
        btnReceteListesi.Click += (_, _) =>
        {
            using var f = new ReceteListesiForm();
            f.ShowDialog(this);
        };
        btnUretimPlan.Click += (_, _) =>
        {
            using var f = new UretimPlanListesiForm();
            f.ShowDialog(this);
        };
        btnSurecTakibi.Click += (_, _) =>
        {
            using var f = new UretimSurecTakibiForm();
            f.ShowDialog(this);
        };
        btnUretimeBasla.Click += async (_, _) =>
        {
            using var f = new UretimeBaslaForm();
            f.ShowDialog(this);
            // Production may have changed, so the pending indicator is refreshed after the dialog
            // closes.
            await BekleyenUretimiKontrolEtAsync();
        };
        btnUretimListesi.Click += (_, _) =>
        {
            using var f = new UretimListesiForm();
            f.ShowDialog(this);
        };
        btnHammaddeler.Click += async (_, _) => await HammaddeleriAcAsync();
        lblEksiHammadde.Click += async (_, _) => await HammaddeleriAcAsync();
        btnRaporlar.Click += (_, _) =>
        {
            using var f = new RaporlarForm();
            f.ShowDialog(this);
        };
        btnSatistanBekleyen.Click += async (_, _) =>
        {
            using var f = new UretimBekleyenForm();
            f.ShowDialog(this);
            await BekleyenUretimiKontrolEtAsync();
        };
        btnSubeTalepleri.Click += async (_, _) => await TalepleriAcAsync();
        btnGelenSevk.Click += async (_, _) =>
        {
            using var f = new GelenSevkiyatlarForm(new SevkService(_fabrika), AppState.Config.VarsayilanLokasyon);
            f.ShowDialog(this);
            await TeslimleriKontrolEtAsync();
        };
        lblAcikTalep.Click += async (_, _) => await TalepleriAcAsync();
        btnSevkEt.Click += async (_, _) =>
        {
            using var f = new SevkForm();
            f.ShowDialog(this);
            await TeslimleriKontrolEtAsync();
        };
        lblYoldaki.Click += async (_, _) =>
        {
            // A location of 0 or less means none is set and is passed as null.
            long? kaynak = AppState.Config.VarsayilanLokasyon <= 0 ? null : AppState.Config.VarsayilanLokasyon;
            using var f = new SevkYoldakilerForm(new SevkService(_fabrika), kaynak);
            f.ShowDialog(this);
            await TeslimleriKontrolEtAsync();
        };
    }

    /// <summary>
    /// sessiz=true is used at startup and on timer ticks: no message boxes are shown, and the
    /// update window opens only for a mandatory version. sessiz=false is used by the button and
    /// reports every outcome. The address is checked before the busy flag, so a missing address
    /// warns even during a running check.
    /// </summary>
    private async Task GuncellemeyiKontrolEtAsync(bool sessiz)
    {
        var adres = AppState.Config.GuncellemeAdresi;
        if (string.IsNullOrWhiteSpace(adres))
        {
            if (!sessiz)
                Mesaj.Uyari(this, "Güncelleme adresi ayarlanmamış " +
                    "(Ayarlar > Genel > Program Güncelleme).", "Güncelle");
            return;
        }
        // Overlapping checks are skipped; the finally block clears the flag on every path.
        if (_guncellemeBakiliyor) return;
        _guncellemeBakiliyor = true;
        try
        {
            _yeniSurum = await GuncellemeService.KontrolEtAsync(adres);
            // The form may have closed during the await.
            if (IsDisposed) return;
            var guncellemeVar = _yeniSurum is not null;
            btnGuncelle.Text = guncellemeVar ? "Güncelleme Var" : "Güncelle";
            btnGuncelle.ToolTip = guncellemeVar
                ? $"Yeni sürüm: {GuncellemeService.Yaz(_yeniSurum!.SurumNo)} " +
                  $"(yüklü {GuncellemeService.Yaz(GuncellemeService.MevcutSurum)})" : "";
            btnGuncelle.Appearance.BackColor = guncellemeVar
                ? GuncellemeVarRengi
                : Color.FromArgb(227, 227, 227);
            if (guncellemeVar && sessiz)
                Log.Bilgi("Guncelleme", "Yeni sürüm var",
                    new { _yeniSurum!.Surum, _yeniSurum.Zorunlu });
            // A mandatory update opens the window even in silent mode.
            if (_yeniSurum is not null && (!sessiz || _yeniSurum.Zorunlu))
                GuncellemePenceresi(_yeniSurum, adres);
            else if (!sessiz)
                Mesaj.Bilgi(this, $"Program güncel (sürüm " +
                    $"{GuncellemeService.Yaz(GuncellemeService.MevcutSurum)}).", "Güncelle");
        }
        catch (Exception x)
        {
            Log.Uyari("Guncelleme", "Güncelleme kontrol edilemedi", x, new { adres });
            if (!sessiz && !IsDisposed)
                Mesaj.Hata(this, $"Güncelleme kontrol edilemedi:\r\n{x.Message}", "Güncelle");
        }
        finally { _guncellemeBakiliyor = false; }
    }

    /// <summary>
    /// Confirming the window exits the program. Cancelling a mandatory update also exits it, after
    /// logging. Cancelling an optional one leaves the program running.
    /// </summary>
    private void GuncellemePenceresi(SurumBilgisi s, string adres)
    {
        using var f = new GuncellemeForm(s, adres);
        if (f.ShowDialog(this) == DialogResult.OK) Application.Exit();
        else if (s.Zorunlu)
        {
            Log.Uyari("Guncelleme", "Zorunlu güncelleme yapılmadı, program kapatılıyor",
                null, new { s.Surum });
            Application.Exit();
        }
    }

    /// <summary>
    /// Reads the stored outcome of the previous update run; when none exists, nothing is shown.
    /// </summary>
    private void OncekiGuncellemeSonucunuGoster()
    {
        if (GuncellemeService.SonucuAl() is not { } sonuc) return;
        var (kod, ayrinti) = sonuc;
        var metin = GuncellemeService.SonucMetni(kod);
        // Exit codes 0 and 3010 are reported as success; any other code is shown as a warning with
        // its detail.
        if (kod is 0 or 3010)
        {
            Log.Bilgi("Guncelleme", "Güncelleme tamamlandı",
                new { Surum = GuncellemeService.Yaz(GuncellemeService.MevcutSurum) });
            Mesaj.Bilgi(this, metin + "\r\nSürüm: " +
                GuncellemeService.Yaz(GuncellemeService.MevcutSurum), "Güncelle");
            return;
        }
        Log.Uyari("Guncelleme", "Güncelleme yapılamadı", null, new { Kod = kod, Ayrinti = ayrinti });
        Mesaj.Uyari(this, metin + "\r\n\r\nAyrıntı: " + ayrinti, "Güncelle");
    }

    private void YoldakiYazisiniKur()
    {
        btnSevkEt.LocationChanged += (_, _) => YoldakiYazisiniHizala();
        btnSevkEt.SizeChanged += (_, _) => YoldakiYazisiniHizala();
        // First placement; later moves and resizes of btnSevkEt trigger it again.
        YoldakiYazisiniHizala();
    }

    /// <summary>
    /// Refreshes the open-request label, the in-transit label and the incoming-shipment count on
    /// the Gelen Sevkiyat button. On failure the controls keep their previous text and visibility.
    /// </summary>
    private async Task TeslimleriKontrolEtAsync()
    {
        if (_teslimKontrolSuruyor) return;
        _teslimKontrolSuruyor = true;
        try
        {
            long? kaynak = AppState.Config.VarsayilanLokasyon <= 0
                ? null : AppState.Config.VarsayilanLokasyon;

            // The notification check runs first; the counters are read only after it completes.
            await BildirimDenetci.KontrolEtAsync(_fabrika, kaynak);
            if (IsDisposed) return;

            var servis = new SevkService(_fabrika);
            var talepServisi = new LokasyonTalepService(_fabrika);

            // Açık talep ve şube sayısı aynı sorgudan gelir.
            var (acik, acikSube) = await talepServisi.AcikTalepSayisiAsync(kaynak);
            if (IsDisposed) return;
            // With several branches both counts are shown: acik=5, acikSube=2 gives "(5 talep, 2
            // şube)". With one branch the text is "(5)".
            lblAcikTalep.Text = acikSube > 1
                ? $"Açık Şube Talebi Var ({acik} talep, {acikSube} şube)"
                : $"Açık Şube Talebi Var ({acik})";
            lblAcikTalep.Visible = acik > 0;

            var yolda = await servis.YoldakiSayisiAsync(kaynak);
            if (IsDisposed) return;
            lblYoldaki.Text = $"Teslim Bekleyen Sevk Var ({yolda})";
            lblYoldaki.Visible = yolda > 0;

            // Gelen Sevkiyatlar: aynı lokasyonun bekleyenleri; hiç seçili değilken
            // 0 döner, düz etikete dönülür.
            var gelen = kaynak.HasValue ? await servis.GelenYoldakiSayisiAsync(kaynak.Value) : 0;
            if (IsDisposed) return;
            btnGelenSevk.Text = gelen > 0 ? $"Gelen Sevkiyat ({gelen})" : "Gelen Sevkiyatlar";
        }
        catch (Exception x)
        {
            // Zamanlayıcı tetiklediği için yutuluyor; gizli bırakılmıyor.
            Log.Uyari("AnaMenu", "Sevk teslimleri kontrol edilemedi", x);
        }
        finally
        {
            _teslimKontrolSuruyor = false;
        }
    }

    /// <summary>
    /// Runs once from Shown. On failure the caption becomes "-" and the hint carries the error
    /// text.
    /// </summary>
    private async Task FirmaAdiniGosterAsync()
    {
        try
        {
            var ad = await new FirmaService(_fabrika).TabelaAdiAsync();
            if (IsDisposed) return;
            durumFirma.Caption = Deger(ad);
            durumFirma.Hint = "Firma";
        }
        catch (Exception x)
        {
            Log.Uyari("DurumCubugu", "Firma adı (FIRMA_SABITERI.TABELE_ADI) okunamadı", x);
            if (IsDisposed) return;
            durumFirma.Caption = "-";
            durumFirma.Hint = "FIRMA_SABITERI.TABELE_ADI okunamadı: " + x.Message;
        }
    }

    /// <summary>
    /// Shows lblBekleyen when today's plans for the default location hold any line items. With no
    /// such plan and a location set, it falls back to the needs calculation, but only if that
    /// location is marked as producing. The negative-stock check always follows, even after a
    /// failure. There is no busy flag here.
    /// </summary>
    private async Task BekleyenUretimiKontrolEtAsync()
    {
        try
        {
            long? lokasyon = AppState.Config.VarsayilanLokasyon <= 0 ? null : AppState.Config.VarsayilanLokasyon;
            var bugun = DateTime.Today;
            var planlar = await new UretimPlanService(_fabrika).PlanlarAsync(bugun, bugun, lokasyon);

            // Kalemi kalmamış plan üretilecek iş taşımıyor demektir.
            var bekleyen = planlar.Any(p => p.KalemSayisi > 0);
            if (!bekleyen && lokasyon.HasValue)
            {
                // Plan yoksa ihtiyaç listesinden bakılır; yalnız üreten lokasyonda hesaplanır.
                var uretimYeri = lokasyon.Value;
                var gecerli = LokasyonAyarService.Gecerli(
                    await new LokasyonAyarService(_fabrika).LokasyonlarAsync(),
                    LokasyonAyarService.Yukle(), uretimYeri);
                // If the location is not among the valid ones or does not produce, bekleyen stays
                // false.
                if (gecerli.Any(r => r.Id == uretimYeri && r.Uretir))
                {
                    var ihtiyac = await new UretimIhtiyacService(_fabrika)
                        .HesaplaAsync(uretimYeri, gecerli, AppState.Config.SipariseGoreUret);
                    bekleyen = ihtiyac.Any(i => i.ReceteVar && i.Uretilecek > 0);
                }
            }

            if (IsDisposed) return;
            lblBekleyen.Visible = bekleyen;
        }
        catch (Exception x)
        {
            // Periyodik tetiklendiği için yutuluyor; gizli bırakılmıyor.
            Log.Uyari("AnaMenu", "Üretim bekleyen kontrol edilemedi", x);
            // On failure the indicator is hidden rather than left in a stale state.
            if (!IsDisposed) lblBekleyen.Visible = false;
        }
        await EksiHammaddeyiKontrolEtAsync();
    }

    /// <summary>
    /// Lists raw materials flagged negative at the default location. The label gives their count,
    /// and the tooltip has one line per item with stock grouped by thousands and at most three
    /// decimals.
    /// </summary>
    private async Task EksiHammaddeyiKontrolEtAsync()
    {
        try
        {
            long? lokasyon = AppState.Config.VarsayilanLokasyon <= 0 ? null : AppState.Config.VarsayilanLokasyon;
            var eksi = (await new HammaddeService(_fabrika).ListeAsync(lokasyon))
                .Where(h => h.Eksi).ToList();
            if (IsDisposed) return;
            lblEksiHammadde.Text = $"Eksi Stokta Hammadde Var ({eksi.Count})\r\nHammadde listesini kontrol edin";
            lblEksiHammadde.ToolTip = string.Join("\r\n",
                eksi.Select(h => $"{h.Ad}: {h.Stok:#,0.###} {h.Birim}"));
            // The text is set even when the count is 0, but the label is shown only for a positive
            // count.
            lblEksiHammadde.Visible = eksi.Count > 0;
        }
        catch (Exception x)
        {
            // Periyodik tetiklendiği için yutuluyor; gizli bırakılmıyor.
            Log.Uyari("AnaMenu", "Eksi stoklu hammadde kontrol edilemedi", x);
            if (!IsDisposed) lblEksiHammadde.Visible = false;
        }
    }

    private async Task HammaddeleriAcAsync()
    {
        using (var f = new HammaddeListesiForm())
            f.ShowDialog(this);
        // The list dialog may have changed stock, so the indicator is refreshed.
        await EksiHammaddeyiKontrolEtAsync();
    }

    /// <summary>
    /// Düğmeleri tasarımdaki yerleşimi koruyarak forma sığacak şekilde ölçekler.
    /// </summary>
    private void TuslariOlcekle(List<SimpleButton> tuslar)
    {
        // With no buttons there is no union rectangle to build, and Aggregate would throw on an
        // empty sequence.
        if (tuslar.Count == 0) return;
        // Design bounds and fonts are recorded once, so every resize scales from the originals and
        // rounding errors never build up.
        var tasarim = tuslar.ToDictionary(t => t, t => t.Bounds);
        var yazilar = tuslar.ToDictionary(t => t, t => t.Appearance.Font);
        var kutu = tasarim.Values.Aggregate(Rectangle.Union);

        // Kart ızgarası ile etiket/göstergelerin kutusu üst üste biniyordu.
        int altSinir = btnSatistanBekleyen.Bottom + 134;
        // With the InitializeComponent bounds the union already ends at 810, below 587+134=721, so
        // the box is not extended.
        if (kutu.Bottom < altSinir) kutu.Height = altSinir - kutu.Top;

        // Scales the box uniformly into the area between docked bars, keeping 40 px of margin per
        // side and capping growth at 1.5×. With the designer box 1217×781, a 1350×729 client and a
        // 25 px bottom bar, the usable height is 704 and oran=min(1.5, 1270/1217, 624/781)≈0.799.
        // That gives a left offset of about 189, a top offset of about 40, and 16 pt text shrunk
        // to about 12.8 pt.
        void Hizala()
        {
            // A minimized or zero-width client would give a meaningless or negative scale.
            if (WindowState == FormWindowState.Minimized || ClientSize.Width <= 0) return;
            var gorunen = Controls.Cast<Control>().Where(c => c.Visible).ToList();
            int ustTaban = gorunen.Where(c => c.Dock == DockStyle.Top).Sum(c => c.Height);
            int altTaban = gorunen.Where(c => c.Dock == DockStyle.Bottom).Sum(c => c.Height);
            int gen = ClientSize.Width, yuk = ClientSize.Height - ustTaban - altTaban;
            float oran = Math.Min(1.5f, Math.Min((gen - 80f) / kutu.Width, (yuk - 80f) / kutu.Height));
            float solOfset = (gen - kutu.Width * oran) / 2f;
            float ustOfset = ustTaban + Math.Max(0, (yuk - kutu.Height * oran) / 2f);
            foreach (var (tus, b) in tasarim)
            {
                tus.SetBounds(
                    (int)(solOfset + (b.X - kutu.X) * oran),
                    (int)(ustOfset + (b.Y - kutu.Y) * oran),
                    (int)(b.Width * oran), (int)(b.Height * oran));
                var yazi = yazilar[tus];
                // Fonts shrink with the scale but never below 7 pt, and never grow above their
                // design size.
                float punto = oran < 1f ? Math.Max(7f, yazi.Size * oran) : yazi.Size;
                // A new Font is created only on a real change, so repeated resizes do not replace
                // it every time.
                if (Math.Abs(tus.Appearance.Font.Size - punto) > 0.1f)
                    tus.Appearance.Font = new Font(yazi.FontFamily, punto, yazi.Style);
            }
        }
        Resize += (_, _) => Hizala();
        Shown += (_, _) => Hizala();
    }

    private void BekleyenYazisiniKur()
    {
        btnSatistanBekleyen.LocationChanged += (_, _) => BekleyenYazisiniHizala();
        btnSatistanBekleyen.SizeChanged += (_, _) => BekleyenYazisiniHizala();
        BekleyenYazisiniHizala();
    }

    private void BekleyenYazisiniHizala()
    {
        // The label strip is at least 440 logical units wide, converted to device pixels for the
        // DPI. It is centered on the button, so it can extend past both edges. A 285 px button
        // gives sol = Left + (285−440)/2 = Left − 77.
        int gen = Math.Max(btnSatistanBekleyen.Width, LogicalToDeviceUnits(440));
        int sol = btnSatistanBekleyen.Left + (btnSatistanBekleyen.Width - gen) / 2;
        // The three labels stack under the button with gaps of 6, 2 and 2 pixels in this order.
        lblBekleyen.SetBounds(sol, btnSatistanBekleyen.Bottom + 6, gen, LogicalToDeviceUnits(34));
        lblEksiHammadde.SetBounds(sol, lblBekleyen.Bottom + 2, gen, LogicalToDeviceUnits(56));
        lblAcikTalep.SetBounds(sol, lblEksiHammadde.Bottom + 2, gen, LogicalToDeviceUnits(30));
    }

    private void YoldakiYazisiniHizala()
    {
        // Matches btnSevkEt's width and sits 3 px under it.
        lblYoldaki.SetBounds(btnSevkEt.Left, btnSevkEt.Bottom + 3, btnSevkEt.Width, LogicalToDeviceUnits(30));
    }

    private async Task TalepleriAcAsync()
    {
        using (var f = new LokasyonTalepListesiForm())
            f.ShowDialog(this);
        // Handling requests may change the counts, so the delivery check is run again.
        await TeslimleriKontrolEtAsync();
    }

    private void DurumCubugunuDoldur()
    {
        var personel = AppState.Kullanici;
        var cfg = AppState.Config;
        var (sunucu, vtAdi) = SunucuVeVeritabani();
        durumPersonel.Caption = Deger(personel?.ToString());
        // The user's location name is preferred; when blank, the configured default location name
        // is used.
        durumLokasyon.Caption = Deger(!string.IsNullOrWhiteSpace(personel?.LokasyonAdi)
            ? personel!.LokasyonAdi : cfg.VarsayilanLokasyonAdi);
        // Placeholder until FirmaAdiniGosterAsync fills the real name.
        durumFirma.Caption = "...";
        durumSunucu.Caption = Deger(sunucu);
        durumVtAdi.Caption = Deger(vtAdi);
        durumIstasyon.Caption = cfg.IstasyonAyarlandiMi ? cfg.KodPcAdi : "İstasyon ayarlanmamış";
        var surum = Assembly.GetExecutingAssembly().GetName().Version;
        durumSurum.Caption = surum?.ToString() ?? "-";
        // Starts gray until the first health check sets the real state.
        VeritabaniDurumu("Kontrol ediliyor", BekliyorRengi, "");
    }

    /// <summary>
    /// Durum çubuğundaki değerlerde boş kalan alan olmasın,
    /// boş gelen değer "-" basılır.
    /// </summary>
    private static string Deger(string? s) =>
        string.IsNullOrWhiteSpace(s) ? "-" : s.Trim();

    /// <summary>
    /// Sunucu ve veritabanı adı, kayıtlı Bağlantı
    /// Cümlesi'nden çözülür (Data Source ve Initial Catalog).
    /// </summary>
    private static (string Sunucu, string Veritabani) SunucuVeVeritabani()
    {
        try
        {
            var csb = new Microsoft.Data.SqlClient.SqlConnectionStringBuilder(AppState.Config.ConnectionString);
            return (csb.DataSource, csb.InitialCatalog);
        }
        catch (ArgumentException x)
        {
            Log.Uyari("DurumCubugu", "Bağlantı cümlesi çözümlenemedi (sunucu/veritabanı adı gösterilemiyor)", x);
            // Empty strings are shown as "-" by Deger.
            return ("", "");
        }
    }

    /// <summary>
    /// Saat her saniye. Caps/Num durumu yalnız gösterge.
    /// </summary>
    private void SaatiGoster()
    {
        var simdi = DateTime.Now;
        // Turkish culture gives Turkish month and day names; HH is the 24-hour clock.
        durumTarih.Caption = simdi.ToString("d MMMM yyyy dddd", Turkce);
        durumSaat.Caption = simdi.ToString("HH:mm", Turkce);
        TusGostergesi(durumCaps, Control.IsKeyLocked(Keys.CapsLock));
        TusGostergesi(durumNum, Control.IsKeyLocked(Keys.NumLock));
    }

    /// <summary>
    /// Kilit açıkken varsayılan yazı rengi, kapalıyken gri.
    /// </summary>
    private static void TusGostergesi(BarStaticItem oge, bool acik)
    {
        // When the lock is on, the custom color is switched off so the bar's default text color
        // applies.
        oge.ItemAppearance.Normal.ForeColor = acik ? Color.Empty : Color.Silver;
        oge.ItemAppearance.Normal.Options.UseForeColor = !acik;
    }

    private static readonly CultureInfo Turkce = new("tr-TR");

    /// <summary>
    /// Updates the database indicator. Only the first failure of an outage is logged as an error,
    /// and the recovery is logged once with the outage length and failed-check count. For example,
    /// three failed 10 s checks then a success logs KacKontrolBasarisiz=3.
    /// </summary>
    private async Task SaglikKontrolEtAsync()
    {
        if (_kontrolSuruyor) return;
        _kontrolSuruyor = true;
        try
        {
            var sonuc = await _fabrika.SaglikKontroluAsync();
            if (IsDisposed) return;
            if (sonuc.Basarili)
            {
                if (_kopmaZamani is { } kopma)
                {
                    Log.Uyari("Baglanti", "Veritabanı bağlantısı geri geldi", null, new
                    {
                        KopuksaSaniye = Math.Round((DateTime.Now - kopma).TotalSeconds, 1),
                        BaslangicUtc = kopma.ToString("yyyy-MM-ddTHH:mm:ss"),
                        KacKontrolBasarisiz = _basarisizKontrol,
                        sonuc.Milisaniye
                    });
                    _kopmaZamani = null;
                    _basarisizKontrol = 0;
                }
                _sonBasarili = DateTime.Now;
                VeritabaniDurumu($"Bağlı · {sonuc.Milisaniye} ms", BagliRengi, $"Veritabanı bağlantısı var, yanıt süresi {sonuc.Milisaniye} ms");
            }
            else
            {
                _basarisizKontrol++;
                if (_kopmaZamani is null)
                {
                    _kopmaZamani = DateTime.Now;
                    Log.Hata("Baglanti", "Veritabanı bağlantısı koptu",
                        sonuc.Istisna, new { SonBagliUtc = _sonBasarili?.ToString("yyyy-MM-ddTHH:mm:ss"), sonuc.Milisaniye });
                }
                // The last successful time is added to the tooltip only if a check has ever
                // succeeded.
                var ipucu = (_sonBasarili is { } son ? $"Son bağlantı: {son:HH:mm:ss}\r\n" : "");
                VeritabaniDurumu("Bağlantı Yok", KopukRengi, ipucu + sonuc.Hata);
            }
        }
        finally
        {
            _kontrolSuruyor = false;
        }
    }

    /// <summary>
    /// Applies the background color, caption and tooltip to the database status item together.
    /// </summary>
    private void VeritabaniDurumu(string metin, Color zemin, string ipucu)
    {
        durumVeritabani.ItemAppearance.Normal.BackColor = zemin;
        durumVeritabani.Caption = metin;
        durumVeritabani.Hint = ipucu;
    }

    /// <summary>
    /// Owns barYonetici and is disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private SimpleButton btnSevkEt;
    private SimpleButton btnUretimPlan;
    private SimpleButton btnSatistanBekleyen;
    private SimpleButton btnUretimeBasla;
    private SimpleButton btnUretimListesi;
    private SimpleButton btnSurecTakibi;
    private SimpleButton btnAyarlar;
    private SimpleButton btnRaporlar;
    private SimpleButton btnSubeTalepleri;
    private SimpleButton btnGelenSevk;
    private SimpleButton btnGuncelle;
    private SimpleButton btnCikis;
    private SimpleButton btnHammaddeler;
    private SimpleButton btnReceteListesi;
    private LabelControl lblBekleyen;
    private LabelControl lblEksiHammadde;
    private LabelControl lblYoldaki;
    private LabelControl lblAcikTalep;
    private BarManager barYonetici;
    private Bar barDurum;
    private BarStaticItem durumPersonel;
    private BarStaticItem durumLokasyon;
    private BarStaticItem durumFirma;
    private BarStaticItem durumVeritabani;
    private BarStaticItem durumSunucu;
    private BarStaticItem durumVtAdi;
    private BarStaticItem durumIstasyon;
    private BarStaticItem durumSurum;
    private BarStaticItem durumCaps;
    private BarStaticItem durumNum;
    private BarStaticItem durumTarih;
    private BarStaticItem durumSaat;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the design layout that TuslariOlcekle records and scales later. All four indicator
    /// labels start hidden. The bar manager is set up between BeginInit and EndInit, and its twelve
    /// status items use Ids 0 to 11, matching MaxItemId 12.
    /// </summary>
    private void InitializeComponent()
    {
        btnSevkEt = new SimpleButton();
        btnUretimPlan = new SimpleButton();
        btnSatistanBekleyen = new SimpleButton();
        btnUretimeBasla = new SimpleButton();
        btnUretimListesi = new SimpleButton();
        btnSurecTakibi = new SimpleButton();
        btnAyarlar = new SimpleButton();
        btnRaporlar = new SimpleButton();
        btnSubeTalepleri = new SimpleButton();
        btnGelenSevk = new SimpleButton();
        btnGuncelle = new SimpleButton();
        btnCikis = new SimpleButton();
        btnHammaddeler = new SimpleButton();
        btnReceteListesi = new SimpleButton();
        components = new System.ComponentModel.Container();
        lblBekleyen = new LabelControl();
        lblEksiHammadde = new LabelControl();
        lblYoldaki = new LabelControl();
        lblAcikTalep = new LabelControl();
        barYonetici = new BarManager(components);
        barDurum = new Bar();
        durumPersonel = new BarStaticItem();
        durumLokasyon = new BarStaticItem();
        durumFirma = new BarStaticItem();
        durumVeritabani = new BarStaticItem();
        durumSunucu = new BarStaticItem();
        durumVtAdi = new BarStaticItem();
        durumIstasyon = new BarStaticItem();
        durumSurum = new BarStaticItem();
        durumCaps = new BarStaticItem();
        durumNum = new BarStaticItem();
        durumTarih = new BarStaticItem();
        durumSaat = new BarStaticItem();
        barDockControlTop = new BarDockControl();
        barDockControlBottom = new BarDockControl();
        barDockControlLeft = new BarDockControl();
        barDockControlRight = new BarDockControl();
        ((System.ComponentModel.ISupportInitialize)barYonetici).BeginInit();
        SuspendLayout();
        //
        // btnSevkEt
        //
        btnSevkEt.Appearance.BackColor = Color.FromArgb(181, 234, 215);
        btnSevkEt.Appearance.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
        btnSevkEt.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
        btnSevkEt.Appearance.Options.UseBackColor = true;
        btnSevkEt.Appearance.Options.UseFont = true;
        btnSevkEt.Appearance.Options.UseForeColor = true;
        btnSevkEt.Appearance.Options.UseTextOptions = true;
        btnSevkEt.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        btnSevkEt.Location = new Point(57, 452);
        btnSevkEt.Name = "btnSevkEt";
        btnSevkEt.Size = new Size(357, 135);
        btnSevkEt.TabIndex = 0;
        btnSevkEt.Tag = "ikon:svgimages/icon builder/shopping_delivery.svg|56|orijinal";
        btnSevkEt.Text = "Lokasyona Sevk Et";
        //
        // btnUretimPlan
        //
        btnUretimPlan.Appearance.BackColor = Color.FromArgb(255, 218, 193);
        btnUretimPlan.Appearance.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
        btnUretimPlan.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
        btnUretimPlan.Appearance.Options.UseBackColor = true;
        btnUretimPlan.Appearance.Options.UseFont = true;
        btnUretimPlan.Appearance.Options.UseForeColor = true;
        btnUretimPlan.Appearance.Options.UseTextOptions = true;
        btnUretimPlan.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        btnUretimPlan.Location = new Point(57, 170);
        btnUretimPlan.Name = "btnUretimPlan";
        btnUretimPlan.Size = new Size(357, 135);
        btnUretimPlan.TabIndex = 1;
        btnUretimPlan.Tag = "ikon:svgimages/scheduling/calendar.svg|56|orijinal";
        btnUretimPlan.Text = "Üretim Plan Listesi";
        //
        // btnSatistanBekleyen
        //
        btnSatistanBekleyen.Appearance.BackColor = Color.FromArgb(255, 241, 182);
        btnSatistanBekleyen.Appearance.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
        btnSatistanBekleyen.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
        btnSatistanBekleyen.Appearance.Options.UseBackColor = true;
        btnSatistanBekleyen.Appearance.Options.UseFont = true;
        btnSatistanBekleyen.Appearance.Options.UseForeColor = true;
        btnSatistanBekleyen.Appearance.Options.UseTextOptions = true;
        btnSatistanBekleyen.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        btnSatistanBekleyen.Location = new Point(485, 331);
        btnSatistanBekleyen.Name = "btnSatistanBekleyen";
        btnSatistanBekleyen.Size = new Size(357, 256);
        btnSatistanBekleyen.TabIndex = 2;
        btnSatistanBekleyen.Tag = "ikon:svgimages/icon builder/shopping_shoppingcart.svg|72|orijinal";
        btnSatistanBekleyen.Text = "Üretim Bekleyen Ürünler";
        //
        // btnUretimeBasla
        //
        btnUretimeBasla.Appearance.BackColor = Color.FromArgb(168, 230, 207);
        btnUretimeBasla.Appearance.Font = new Font("Segoe UI", 26F, FontStyle.Bold);
        btnUretimeBasla.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
        btnUretimeBasla.Appearance.Options.UseBackColor = true;
        btnUretimeBasla.Appearance.Options.UseFont = true;
        btnUretimeBasla.Appearance.Options.UseForeColor = true;
        btnUretimeBasla.Appearance.Options.UseTextOptions = true;
        btnUretimeBasla.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        btnUretimeBasla.Location = new Point(917, 34);
        btnUretimeBasla.Name = "btnUretimeBasla";
        btnUretimeBasla.Size = new Size(357, 553);
        btnUretimeBasla.TabIndex = 5;
        btnUretimeBasla.Tag = "ikon:svgimages/content/barcode.svg|128|orijinal";
        btnUretimeBasla.Text = "Üretime Başla";
        //
        // btnUretimListesi
        //
        btnUretimListesi.Appearance.BackColor = Color.FromArgb(201, 228, 246);
        btnUretimListesi.Appearance.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
        btnUretimListesi.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
        btnUretimListesi.Appearance.Options.UseBackColor = true;
        btnUretimListesi.Appearance.Options.UseFont = true;
        btnUretimListesi.Appearance.Options.UseForeColor = true;
        btnUretimListesi.Appearance.Options.UseTextOptions = true;
        btnUretimListesi.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        btnUretimListesi.Location = new Point(485, 34);
        btnUretimListesi.Name = "btnUretimListesi";
        btnUretimListesi.Size = new Size(357, 256);
        btnUretimListesi.TabIndex = 4;
        btnUretimListesi.Tag = "ikon:svgimages/outlook inspired/tasklist.svg|72|orijinal";
        btnUretimListesi.Text = "Üretim Listesi";
        //
        // btnSurecTakibi
        //
        btnSurecTakibi.Appearance.BackColor = Color.FromArgb(226, 240, 203);
        btnSurecTakibi.Appearance.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
        btnSurecTakibi.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
        btnSurecTakibi.Appearance.Options.UseBackColor = true;
        btnSurecTakibi.Appearance.Options.UseFont = true;
        btnSurecTakibi.Appearance.Options.UseForeColor = true;
        btnSurecTakibi.Appearance.Options.UseTextOptions = true;
        btnSurecTakibi.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        btnSurecTakibi.Location = new Point(57, 311);
        btnSurecTakibi.Name = "btnSurecTakibi";
        btnSurecTakibi.Size = new Size(357, 135);
        btnSurecTakibi.TabIndex = 3;
        btnSurecTakibi.Tag = "ikon:svgimages/xaf/state_task_inprogress.svg|56|orijinal";
        btnSurecTakibi.Text = "Üretim Süreç Takibi";
        //
        // btnAyarlar
        //
        btnAyarlar.Appearance.BackColor = Color.FromArgb(227, 227, 227);
        btnAyarlar.Appearance.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
        btnAyarlar.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
        btnAyarlar.Appearance.Options.UseBackColor = true;
        btnAyarlar.Appearance.Options.UseFont = true;
        btnAyarlar.Appearance.Options.UseForeColor = true;
        btnAyarlar.Appearance.Options.UseTextOptions = true;
        btnAyarlar.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        btnAyarlar.Location = new Point(1032, 611);
        btnAyarlar.Name = "btnAyarlar";
        btnAyarlar.Size = new Size(118, 87);
        btnAyarlar.TabIndex = 6;
        btnAyarlar.Tag = "ikon:svgimages/icon builder/actions_settings.svg|32|orijinal";
        btnAyarlar.Text = "Ayarlar";
        //
        // btnGuncelle
        //
        btnGuncelle.Appearance.BackColor = Color.FromArgb(227, 227, 227);
        btnGuncelle.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
        btnGuncelle.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
        btnGuncelle.Appearance.Options.UseBackColor = true;
        btnGuncelle.Appearance.Options.UseFont = true;
        btnGuncelle.Appearance.Options.UseForeColor = true;
        btnGuncelle.Appearance.Options.UseTextOptions = true;
        btnGuncelle.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
        btnGuncelle.Location = new Point(908, 611);
        btnGuncelle.Name = "btnGuncelle";
        btnGuncelle.Size = new Size(118, 87);
        btnGuncelle.TabIndex = 11;
        btnGuncelle.Tag = "ikon:svgimages/icon builder/actions_rollback.svg|32|orijinal";
        btnGuncelle.Text = "Güncelle";
        //
        // btnRaporlar
        //
        btnRaporlar.Appearance.BackColor = Color.FromArgb(212, 231, 197);
        btnRaporlar.Appearance.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
        btnRaporlar.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
        btnRaporlar.Appearance.Options.UseBackColor = true;
        btnRaporlar.Appearance.Options.UseFont = true;
        btnRaporlar.Appearance.Options.UseForeColor = true;
        btnRaporlar.Appearance.Options.UseTextOptions = true;
        btnRaporlar.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        btnRaporlar.Location = new Point(57, 630);
        btnRaporlar.Name = "btnRaporlar";
        btnRaporlar.Size = new Size(118, 87);
        btnRaporlar.TabIndex = 7;
        btnRaporlar.Tag = "ikon:svgimages/chart/chart.svg|32|orijinal";
        btnRaporlar.Text = "Raporlar";
        //
        // btnSubeTalepleri
        //
        btnSubeTalepleri.Appearance.BackColor = Color.FromArgb(212, 231, 197);
        btnSubeTalepleri.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
        btnSubeTalepleri.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
        btnSubeTalepleri.Appearance.Options.UseBackColor = true;
        btnSubeTalepleri.Appearance.Options.UseFont = true;
        btnSubeTalepleri.Appearance.Options.UseForeColor = true;
        btnSubeTalepleri.Appearance.Options.UseTextOptions = true;
        btnSubeTalepleri.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
        btnSubeTalepleri.Location = new Point(181, 630);
        btnSubeTalepleri.Name = "btnSubeTalepleri";
        btnSubeTalepleri.Size = new Size(118, 87);
        btnSubeTalepleri.TabIndex = 7;
        btnSubeTalepleri.Tag = "ikon:svgimages/business objects/bo_order.svg|32|orijinal";
        btnSubeTalepleri.Text = "Şube Talepleri";
        //
        // btnGelenSevk
        //
        btnGelenSevk.Appearance.BackColor = Color.FromArgb(197, 220, 242);
        btnGelenSevk.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
        btnGelenSevk.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
        btnGelenSevk.Appearance.Options.UseBackColor = true;
        btnGelenSevk.Appearance.Options.UseFont = true;
        btnGelenSevk.Appearance.Options.UseForeColor = true;
        btnGelenSevk.Appearance.Options.UseTextOptions = true;
        btnGelenSevk.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
        btnGelenSevk.Location = new Point(181, 723);
        btnGelenSevk.Name = "btnGelenSevk";
        btnGelenSevk.Size = new Size(118, 87);
        btnGelenSevk.TabIndex = 10;
        btnGelenSevk.Tag = "ikon:svgimages/icon builder/shopping_delivery.svg|32|orijinal";
        btnGelenSevk.Text = "Gelen Sevkiyatlar";
        //
        // btnCikis
        //
        btnCikis.Appearance.BackColor = Color.FromArgb(255, 179, 179);
        btnCikis.Appearance.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
        btnCikis.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
        btnCikis.Appearance.Options.UseBackColor = true;
        btnCikis.Appearance.Options.UseFont = true;
        btnCikis.Appearance.Options.UseForeColor = true;
        btnCikis.Appearance.Options.UseTextOptions = true;
        btnCikis.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        btnCikis.Location = new Point(1156, 611);
        btnCikis.Name = "btnCikis";
        btnCikis.Size = new Size(118, 87);
        btnCikis.TabIndex = 8;
        btnCikis.Tag = "ikon:svgimages/xaf/action_exit.svg|32|orijinal";
        btnCikis.Text = "Çıkış Yap";
        //
        // btnHammaddeler
        //
        btnHammaddeler.Appearance.BackColor = Color.FromArgb(243, 209, 244);
        btnHammaddeler.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
        btnHammaddeler.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
        btnHammaddeler.Appearance.Options.UseBackColor = true;
        btnHammaddeler.Appearance.Options.UseFont = true;
        btnHammaddeler.Appearance.Options.UseForeColor = true;
        btnHammaddeler.Appearance.Options.UseTextOptions = true;
        btnHammaddeler.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
        btnHammaddeler.Location = new Point(57, 723);
        btnHammaddeler.Name = "btnHammaddeler";
        btnHammaddeler.Size = new Size(118, 87);
        btnHammaddeler.TabIndex = 9;
        btnHammaddeler.Tag = "ikon:svgimages/outlook inspired/products.svg|32|orijinal";
        btnHammaddeler.Text = "Hammaddeler";
        //
        // btnReceteListesi
        //
        btnReceteListesi.Appearance.BackColor = Color.FromArgb(199, 206, 234);
        btnReceteListesi.Appearance.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
        btnReceteListesi.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
        btnReceteListesi.Appearance.Options.UseBackColor = true;
        btnReceteListesi.Appearance.Options.UseFont = true;
        btnReceteListesi.Appearance.Options.UseForeColor = true;
        btnReceteListesi.Appearance.Options.UseTextOptions = true;
        btnReceteListesi.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        btnReceteListesi.Location = new Point(57, 29);
        btnReceteListesi.Name = "btnReceteListesi";
        btnReceteListesi.Size = new Size(357, 135);
        btnReceteListesi.TabIndex = 10;
        btnReceteListesi.Tag = "ikon:svgimages/outlook inspired/productspecificationssummary.svg|56|orijinal";
        btnReceteListesi.Text = "Reçete Listesi";
        //
        // lblBekleyen
        //
        lblBekleyen.Appearance.Font = new Font("Segoe UI Semibold", 15F, FontStyle.Bold);
        lblBekleyen.Appearance.ForeColor = Color.FromArgb(220, 20, 60);
        lblBekleyen.Appearance.Options.UseFont = true;
        lblBekleyen.Appearance.Options.UseForeColor = true;
        lblBekleyen.Appearance.Options.UseTextOptions = true;
        lblBekleyen.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        lblBekleyen.AutoSizeMode = LabelAutoSizeMode.None;
        lblBekleyen.Location = new Point(485, 593);
        lblBekleyen.Name = "lblBekleyen";
        lblBekleyen.Size = new Size(357, 34);
        lblBekleyen.TabIndex = 11;
        lblBekleyen.Text = "Üretilmesi Beklenen Ürünler Var";
        lblBekleyen.Visible = false;
        //
        // lblEksiHammadde
        //
        lblEksiHammadde.Appearance.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Bold);
        lblEksiHammadde.Appearance.ForeColor = Color.FromArgb(220, 20, 60);
        lblEksiHammadde.Appearance.Options.UseFont = true;
        lblEksiHammadde.Appearance.Options.UseForeColor = true;
        lblEksiHammadde.Appearance.Options.UseTextOptions = true;
        lblEksiHammadde.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        lblEksiHammadde.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        lblEksiHammadde.AutoSizeMode = LabelAutoSizeMode.None;
        lblEksiHammadde.Cursor = Cursors.Hand;
        lblEksiHammadde.Location = new Point(485, 629);
        lblEksiHammadde.Name = "lblEksiHammadde";
        lblEksiHammadde.Size = new Size(357, 56);
        lblEksiHammadde.TabIndex = 12;
        lblEksiHammadde.Text = "Eksi Stokta Hammadde Var\r\nHammadde listesini kontrol edin";
        lblEksiHammadde.Visible = false;
        //
        // lblYoldaki
        //
        lblYoldaki.Appearance.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        lblYoldaki.Appearance.ForeColor = Color.FromArgb(211, 84, 0);
        lblYoldaki.Appearance.Options.UseFont = true;
        lblYoldaki.Appearance.Options.UseForeColor = true;
        lblYoldaki.Appearance.Options.UseTextOptions = true;
        lblYoldaki.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        lblYoldaki.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
        lblYoldaki.AutoSizeMode = LabelAutoSizeMode.None;
        lblYoldaki.Cursor = Cursors.Hand;
        lblYoldaki.Location = new Point(57, 591);
        lblYoldaki.Name = "lblYoldaki";
        lblYoldaki.Size = new Size(357, 30);
        lblYoldaki.TabIndex = 13;
        lblYoldaki.Text = "Teslim Bekleyen Sevk Var";
        lblYoldaki.ToolTip = "Şubelerin henüz teslim almadığı sevkler; dokunun: Yoldakiler";
        lblYoldaki.Visible = false;
        //
        // lblAcikTalep
        //
        lblAcikTalep.Appearance.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Bold);
        lblAcikTalep.Appearance.ForeColor = Color.FromArgb(211, 84, 0);
        lblAcikTalep.Appearance.Options.UseFont = true;
        lblAcikTalep.Appearance.Options.UseForeColor = true;
        lblAcikTalep.Appearance.Options.UseTextOptions = true;
        lblAcikTalep.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        lblAcikTalep.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
        lblAcikTalep.AutoSizeMode = LabelAutoSizeMode.None;
        lblAcikTalep.Cursor = Cursors.Hand;
        lblAcikTalep.Location = new Point(485, 687);
        lblAcikTalep.Name = "lblAcikTalep";
        lblAcikTalep.Size = new Size(357, 30);
        lblAcikTalep.TabIndex = 14;
        lblAcikTalep.Text = "Açık Şube Talebi Var";
        lblAcikTalep.ToolTip = "Şubelerin bu lokasyondan istediği, henüz gönderilmemiş talepler; dokunun: Şube Talepleri";
        lblAcikTalep.Visible = false;
        //
        // barYonetici
        //
        barYonetici.Bars.AddRange(new Bar[] { barDurum });
        barYonetici.DockControls.Add(barDockControlTop);
        barYonetici.DockControls.Add(barDockControlBottom);
        barYonetici.DockControls.Add(barDockControlLeft);
        barYonetici.DockControls.Add(barDockControlRight);
        barYonetici.Form = this;
        barYonetici.Items.AddRange(new BarItem[]
        {
            durumPersonel, durumLokasyon, durumFirma, durumVeritabani, durumSunucu, durumVtAdi,
            durumIstasyon, durumSurum, durumCaps, durumNum, durumTarih, durumSaat
        });
        barYonetici.MaxItemId = 12;
        barYonetici.StatusBar = barDurum;
        //
        // barDurum
        //
        barDurum.BarName = "Durum";
        barDurum.CanDockStyle = BarCanDockStyle.Bottom;
        barDurum.DockCol = 0;
        barDurum.DockRow = 0;
        barDurum.DockStyle = BarDockStyle.Bottom;
        barDurum.LinksPersistInfo.AddRange(new LinkPersistInfo[]
        {
            new LinkPersistInfo(durumPersonel),
            new LinkPersistInfo(durumLokasyon, true),
            new LinkPersistInfo(durumFirma, true),
            new LinkPersistInfo(durumVeritabani, true),
            new LinkPersistInfo(durumSunucu, true),
            new LinkPersistInfo(durumVtAdi, true),
            new LinkPersistInfo(durumIstasyon, true),
            new LinkPersistInfo(durumSurum, true),
            new LinkPersistInfo(durumCaps, true),
            new LinkPersistInfo(durumNum, true),
            new LinkPersistInfo(durumTarih, true),
            new LinkPersistInfo(durumSaat, true)
        });
        barDurum.OptionsBar.AllowQuickCustomization = false;
        barDurum.OptionsBar.DrawDragBorder = false;
        barDurum.OptionsBar.UseWholeRow = true;
        barDurum.Text = "Durum";
        //
        // durumPersonel
        //
        durumPersonel.Caption = "-";
        durumPersonel.Hint = "Giriş yapan personel";
        durumPersonel.Id = 0;
        durumPersonel.Name = "durumPersonel";
        //
        // durumLokasyon
        //
        durumLokasyon.Caption = "-";
        durumLokasyon.Hint = "Lokasyon";
        durumLokasyon.Id = 1;
        durumLokasyon.Name = "durumLokasyon";
        //
        // durumFirma
        //
        durumFirma.Caption = "...";
        durumFirma.Hint = "Firma";
        durumFirma.Id = 2;
        durumFirma.Name = "durumFirma";
        //
        // durumVeritabani
        //
        durumVeritabani.Caption = "-";
        durumVeritabani.Id = 3;
        durumVeritabani.ItemAppearance.Normal.BackColor = Color.FromArgb(127, 140, 141);
        durumVeritabani.ItemAppearance.Normal.ForeColor = Color.White;
        durumVeritabani.ItemAppearance.Normal.Options.UseBackColor = true;
        durumVeritabani.ItemAppearance.Normal.Options.UseForeColor = true;
        durumVeritabani.LeftIndent = 8;
        durumVeritabani.Name = "durumVeritabani";
        durumVeritabani.RightIndent = 8;
        //
        // durumSunucu
        //
        durumSunucu.Alignment = BarItemLinkAlignment.Right;
        durumSunucu.Caption = "-";
        durumSunucu.Hint = "Sunucu";
        durumSunucu.Id = 4;
        durumSunucu.Name = "durumSunucu";
        //
        // durumVtAdi
        //
        durumVtAdi.Alignment = BarItemLinkAlignment.Right;
        durumVtAdi.Caption = "-";
        durumVtAdi.Hint = "Veritabanı";
        durumVtAdi.Id = 5;
        durumVtAdi.Name = "durumVtAdi";
        //
        // durumIstasyon
        //
        durumIstasyon.Alignment = BarItemLinkAlignment.Right;
        durumIstasyon.Caption = "-";
        durumIstasyon.Hint = "İstasyon (PC_AD)";
        durumIstasyon.Id = 6;
        durumIstasyon.Name = "durumIstasyon";
        //
        // durumSurum
        //
        durumSurum.Alignment = BarItemLinkAlignment.Right;
        durumSurum.Caption = "-";
        durumSurum.Hint = "Program sürümü";
        durumSurum.Id = 7;
        durumSurum.Name = "durumSurum";
        //
        // durumCaps
        //
        durumCaps.Alignment = BarItemLinkAlignment.Right;
        durumCaps.Caption = "Caps";
        durumCaps.Id = 8;
        durumCaps.Name = "durumCaps";
        //
        // durumNum
        //
        durumNum.Alignment = BarItemLinkAlignment.Right;
        durumNum.Caption = "Num";
        durumNum.Id = 9;
        durumNum.Name = "durumNum";
        //
        // durumTarih
        //
        durumTarih.Alignment = BarItemLinkAlignment.Right;
        durumTarih.Caption = "-";
        durumTarih.Id = 10;
        durumTarih.Name = "durumTarih";
        //
        // durumSaat
        //
        durumSaat.Alignment = BarItemLinkAlignment.Right;
        durumSaat.Caption = "-";
        durumSaat.Id = 11;
        durumSaat.Name = "durumSaat";
        //
        // barDockControlTop
        //
        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = DockStyle.Top;
        barDockControlTop.Location = new Point(0, 0);
        barDockControlTop.Manager = barYonetici;
        barDockControlTop.Size = new Size(1350, 0);
        //
        // barDockControlBottom
        //
        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = DockStyle.Bottom;
        barDockControlBottom.Location = new Point(0, 729);
        barDockControlBottom.Manager = barYonetici;
        barDockControlBottom.Size = new Size(1350, 25);
        //
        // barDockControlLeft
        //
        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = DockStyle.Left;
        barDockControlLeft.Location = new Point(0, 0);
        barDockControlLeft.Manager = barYonetici;
        barDockControlLeft.Size = new Size(0, 729);
        //
        // barDockControlRight
        //
        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = DockStyle.Right;
        barDockControlRight.Location = new Point(1350, 0);
        barDockControlRight.Manager = barYonetici;
        barDockControlRight.Size = new Size(0, 729);
        //
        // MainForm
        //
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1350, 729);
        Controls.Add(lblBekleyen);
        Controls.Add(lblEksiHammadde);
        Controls.Add(lblYoldaki);
        Controls.Add(lblAcikTalep);
        Controls.Add(btnReceteListesi);
        Controls.Add(btnHammaddeler);
        Controls.Add(btnCikis);
        Controls.Add(btnRaporlar);
        Controls.Add(btnSubeTalepleri);
        Controls.Add(btnGelenSevk);
        Controls.Add(btnGuncelle);
        Controls.Add(btnAyarlar);
        Controls.Add(btnUretimeBasla);
        Controls.Add(btnUretimListesi);
        Controls.Add(btnSurecTakibi);
        Controls.Add(btnSatistanBekleyen);
        Controls.Add(btnUretimPlan);
        Controls.Add(btnSevkEt);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        FormBorderStyle = FormBorderStyle.None;
        Name = "MainForm";
        Text = "MainForm";
        WindowState = FormWindowState.Maximized;
        ((System.ComponentModel.ISupportInitialize)barYonetici).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
