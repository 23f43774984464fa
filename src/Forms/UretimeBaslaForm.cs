/*
 * Runs a touch-screen production screen on which an operator builds a list of recipe rows and then
 * cuts a production slip for each row. The saved list is restored in the constructor, and the
 * recipe, quick-key group and barcode lists are fetched in parallel once the form is shown. Rows
 * are added from product tiles, barcode reads or the list picker, and each path ends in Ekle. Ekle
 * either merges the amount into an existing row or opens a new one, and every change is saved
 * through Kaydet. UretAsync walks the ready rows one by one; while it runs, the _uretiliyor flag
 * makes every user action return early and cancels closing.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Data;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms;

/// <summary>
/// Üretime Başla ekranı: dokunmatik, büyük düğmeli.
/// Akış: ürün reçetesi seç ya da barkod oku → miktarı gir → liste → ÜRET.
///
/// • Reçeteli kayıtlar; bir ürünün birden fazla reçetesi varsa seçim sorulur.
/// • 27 ile başlayan barkod tartım ekranını açar; 13 haneli tartım barkodunda ürün ilk 7 haneden bulunur.
/// • Hedef miktar: sapma payını aşan satırlar için üretimden önce onay istenir.
/// • Aynı ürünün hedefli satırı varsa miktar/ağırlık her zaman hedefli satıra eklenir.
/// • Kesilen her fişin açıklamasına satır kimliği ve varsa [P:{PlanDetayId}] etiketi yazılır.
/// </summary>
internal sealed partial class UretimeBaslaForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Fixed palette: RayTusu is the unselected TÜMÜ rail button, MaviRenk is the fallback group
    /// colour, and KirmiziRenk marks the selected TÜMÜ button.
    /// </summary>
    private static readonly System.Drawing.Color RayTusu = System.Drawing.ColorTranslator.FromHtml("#323232");
    private static readonly System.Drawing.Color MaviRenk = System.Drawing.ColorTranslator.FromHtml("#6495ED");
    private static readonly System.Drawing.Color YesilRenk = System.Drawing.ColorTranslator.FromHtml("#2E8B57");
    private static readonly System.Drawing.Color KirmiziRenk = System.Drawing.ColorTranslator.FromHtml("#DC143C");

    /// <summary>
    /// Text colours passed to Durum: dark for normal text, red for errors, grey for information and
    /// green for success.
    /// </summary>
    private static readonly System.Drawing.Color KoyuYazi = System.Drawing.ColorTranslator.FromHtml("#1F2633");
    private static readonly System.Drawing.Color HataYazi = System.Drawing.ColorTranslator.FromHtml("#D93636");
    private static readonly System.Drawing.Color BilgiYazi = System.Drawing.ColorTranslator.FromHtml("#6F6F6F");
    private static readonly System.Drawing.Color BasariYazi = System.Drawing.ColorTranslator.FromHtml("#2E8B57");
    /// <summary>
    /// Turkish culture used for the date caption, for upper-casing initials (so "i" becomes "İ")
    /// and for number display, with "." as the thousands separator and "," as the decimal
    /// separator.
    /// </summary>
    private static readonly System.Globalization.CultureInfo Turkce = new("tr-TR");

    /// <summary>Grup rayındaki "tümü" düğmesinin metni (filtre kapalı, hepsi görünür).</summary>
    private const string TumuMetni = "TÜMÜ";
    // Bu eşiğin üstündeki tek adet girişi onay ister
    private static readonly decimal AdetOnaySiniri = 500m;

    /// <summary>
    /// Read once when the form is built, and the form keeps this reference for all later checks.
    /// </summary>
    private readonly AppConfig _config = AppState.Config;
    /// <summary>
    /// Quick-key settings loaded once: key order (Tuslar), group names and colours (Gruplar), and
    /// the tare presets passed to TartimForm (Daralar).
    /// </summary>
    private readonly HizliTusAyarlari _tusAyari = HizliTusService.Yukle();
    /// <summary>
    /// Stays empty until YukleAsync finishes, so tile, barcode and list lookups find nothing before
    /// then.
    /// </summary>
    private List<ReceteOzet> _receteler = [];
    /// <summary>Stok → hızlı tuş grubu. Null = grupsuz.</summary>
    private Dictionary<long, long?> _stokGrubu = [];
    /// <summary>Barkod → barkod kaydı.</summary>
    private Dictionary<string, BarkodKaydi> _barkodlar = [];
    /// <summary>Tartılarak satılan stoklar (barkodu 27 ile başlayanlar).</summary>
    private HashSet<long> _tartiliStoklar = [];
    /// <summary>Bugünün planındaki ürünler; boşsa plan dışı kontrolü yapılmaz.</summary>
    private HashSet<long> _planUrunleri = [];
    /// <summary>Eklenen satırların id'leri ek sırasıyla — "son ekleneni geri al" için.</summary>
    private readonly Stack<string> _eklemeler = [];
    /// <summary>
    /// Scaled product images keyed by stock id. A null value records that the stock has no image,
    /// so the service is not asked again; every entry is disposed in FormClosed.
    /// </summary>
    private readonly Dictionary<long, System.Drawing.Image?> _resimler = [];
    /// <summary>Üretim notu — kesilen fişlerin açıklamasına eklenir.</summary>
    private string _uretimNotu = "";
    /// <summary>
    /// Left-rail buttons in top-to-bottom order; RayaSigdir lays them out in this order and
    /// KilitDurumu enables or disables them as a set.
    /// </summary>
    private readonly List<SimpleButton> _islemTuslari = [];
    /// <summary>
    /// Rebuilt on every GruplariKur call, so it always holds only the buttons currently on the
    /// right rail.
    /// </summary>
    private readonly List<SimpleButton> _grupTuslari = [];
    /// <summary>
    /// Ticks every second to refresh the header clock and the status-bar date.
    /// </summary>
    private readonly System.Windows.Forms.Timer _saat = new() { Interval = 1000 };
    /// <summary>
    /// Checks every half second whether the barcode box should take focus back.
    /// </summary>
    private readonly System.Windows.Forms.Timer _odakBekcisi = new() { Interval = 500 };
    /// <summary>
    /// Set only after recipes, groups and barcodes have all loaded; TartSecili, BarkodOkundu and
    /// ListedenSec refuse to work until then.
    /// </summary>
    private bool _yuklendi;
    /// <summary>
    /// True only while the UretAsync loop is cutting slips; nearly every handler returns early
    /// while it is set.
    /// </summary>
    private bool _uretiliyor;

    /// <summary>
    /// Converts the configured percent into a fraction: 5 becomes 0.05, so a target of 10 allows a
    /// deviation of up to 0.5 either way.
    /// </summary>
    private decimal HedefToleransi => (decimal)_config.HedefToleransYuzde / 100m;
    /// <summary>Üretim listesi (kaydedilip açılışta geri yüklenir).</summary>
    private readonly BindingList<UretimSatiri> _liste;
    /// <summary>Seçili kategori id'si; null = TÜMÜ.</summary>
    private long? _seciliGrup;

    /// <summary>
    /// The order matters: the designer controls must exist before theming, and _liste must exist
    /// before Kur binds it to the grid. Data that needs the database is loaded only later, in
    /// Shown.
    /// </summary>
    public UretimeBaslaForm()
    {
        // Creates and lays out every control and the status bar defined in the designer partial.
        InitializeComponent();
        var ikon = Program.UygulamaIkonu;
        if (ikon != null) IconOptions.Icon = ikon;
        Gorunum.TasarimiUygula(this);

        // Restores the list saved by Kaydet, so rows survive a restart of the screen; it must come
        // before Kur, which binds the grid to _liste.
        _liste = new BindingList<UretimSatiri>(UretimeBaslaService.ListeYukle());

        // Wires all handlers, the status bar and the clock, then refreshes the totals of the
        // restored list.
        Kur();
        // The designer sets KeyPreview, so the form sees key presses before the focused control
        // does; this lets typing anywhere reach the barcode box.
        KeyPress += BarkodaYonlendir;
        // Odak bekçisi: bu form açıkken ve üretim sürmüyorsa odak barkod kutusunda olmalı.
        _odakBekcisi.Tick += (_, _) =>
        {
            // Stays out of the way during production and while another window such as a dialog is
            // active.
            if (_uretiliyor || ActiveForm != this) return;
            // Leaves focus alone while the project lookup is in use, so choosing a project is not
            // interrupted.
            if (txtBarkod.ContainsFocus || lkpProje.ContainsFocus || lkpProje.IsPopupOpen) return;
            txtBarkod.Focus();
        };
        // Runs for the whole lifetime of the form and is disposed in FormClosed.
        _odakBekcisi.Start();
        // Returning from a dialog re-activates the form, and the barcode box takes focus again
        // straight away instead of waiting for the next watchdog tick.
        Activated += (_, _) => BarkodaOdaklan();
        // Loading waits until the form is visible, so the screen appears first and shows the
        // "Yükleniyor..." message during the queries.
        Shown += async (_, _) => await YukleAsync();
        // Kapaniyor cancels closing while production is running.
        FormClosing += Kapaniyor;
        FormClosed += (_, _) =>
        {
            // Timers and cached images are released here because they are owned by the form but
            // are not in the designer's components container.
            _saat.Dispose();
            _odakBekcisi.Dispose();
            foreach (var resim in _resimler.Values) resim?.Dispose();
        };
    }

    /// <summary>Alt durum çubuğu: personel, lokasyon, istasyon (PC_AD), sunucu/veritabanı, sürüm, tarih. Boş değerler "-" gösterilir.</summary>
    private void DurumCubugunuDoldur()
    {
        // Kullanici may be null before login; BosIseTire then shows "-".
        durumPersonel.Caption = BosIseTire(AppState.Kullanici?.ToString());
        durumLokasyon.Caption = BosIseTire(_config.VarsayilanLokasyonAdi);
        // Without a configured station, the text says so instead of showing an empty PC name.
        durumIstasyon.Caption = _config.IstasyonAyarlandiMi ? BosIseTire(_config.KodPcAdi) : "İstasyon ayarlanmamış";
        try
        {
            // Parses the connection string only to show server and database names;
            // SqlConnectionStringBuilder throws ArgumentException on a malformed string, which the
            // catch below handles.
            var csb = new Microsoft.Data.SqlClient.SqlConnectionStringBuilder(_config.ConnectionString);
            durumVeritabani.Caption = BosIseTire(csb.DataSource) + " / " + BosIseTire(csb.InitialCatalog);
        }
        catch (ArgumentException hata)
        {
            // Bozuk/eksik bağlantı cümlesi: çubuk "-" kalıyor, neden bilinmesi için log
            Log.Uyari("DurumCubugu", "Bağlantı cümlesi çözümlenemedi (sunucu/veritabanı adı gösterilemiyor)", hata);
            durumVeritabani.Caption = "-";
        }
        // Assembly version, or "-" when none is set.
        durumSurum.Caption = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? "-";
        // Day, Turkish month name, year and Turkish weekday name; the clock timer rewrites it so
        // it stays right after midnight.
        durumTarih.Caption = DateTime.Today.ToString("d MMMM yyyy, dddd", Turkce);
    }

    /// <summary>
    /// Wires the header, the clock, both button rails, the barcode box and the grid events. It runs
    /// once from the constructor, before any data is loaded.
    /// </summary>
    private void Kur()
    {
        DurumCubugunuDoldur();
        // Proje listesi yüklenene kadar varsayılan proje gösterilsin.
        lkpProje.Properties.DataSource = new List<SecimOgesi> { new() { Id = _config.VarsayilanProje, Ad = $"Proje {_config.VarsayilanProje}" } };
        // The edit value is an Id because the designer sets ValueMember to "Id" and DisplayMember
        // to "Ad".
        lkpProje.EditValue = _config.VarsayilanProje;
        // Liste kapanınca odak barkod kutusuna dönsün.
        lkpProje.Closed += (_, _) => BeginInvoke((MethodInvoker)BarkodaOdaklan);

        // Üst bant yerleşimi: Proje etiketi → açılır liste, saatin soluna sığacak şekilde.
        lblBilgi.SizeChanged += (_, _) => BanttaYerles();
        // Re-run on resize because the clock label is anchored right, so the space left for the
        // lookup changes with the width.
        pnlUst.Resize += (_, _) => BanttaYerles();
        // Initial placement, before any resize event has fired.
        BanttaYerles();

        // Shown at once; otherwise the designer's "00:00" would stay for up to a second.
        lblSaat.Text = DateTime.Now.ToString("HH:mm");
        _saat.Tick += (_, _) =>
        {
            lblSaat.Text = DateTime.Now.ToString("HH:mm");
            // Refreshed every tick so a screen left open past midnight shows the new day.
            durumTarih.Caption = DateTime.Today.ToString("d MMMM yyyy, dddd", Turkce);
        };
        _saat.Start();

        btnKapat.Click += (_, _) => Close();

        {
            // Each button is paired with its action and added to _islemTuslari in this order,
            // which RayaSigdir then uses top to bottom; this overrides the designer locations.
            foreach (var (buton, aksiyon) in new (SimpleButton, Action)[] {
                (btnTart, () => TartSecili()),
                (btnMiktar, () => MiktarDegistir()),
                (btnGeriAl, () => GeriAl()),
                (btnSil, () => SatirSil()),
                (btnTemizle, () => Temizle()),
                (btnListedenSec, () => ListedenSec()),
                (btnNot, () => UretimNotu())})
            {
                // Centres and wraps the text for normal, hovered and pressed states, so long
                // captions such as "Son Ekleneni Geri Al" break onto lines.
                Sar(buton);
                // The deconstructed loop variable is fresh on each pass, so every lambda calls its
                // own action.
                buton.Click += (_, _) => aksiyon();
                _islemTuslari.Add(buton);
            }
            // Added after the loop because its handler is async and takes an argument, so it does
            // not fit the Action tuple.
            Sar(btnUretHavuz);
            btnUretHavuz.Click += async (_, _) => await UretAsync(sevkHavuzuna: true); // ÜRET'in sevk havuzuna da atan seçeneği
            // Added last, so it sits at the bottom of the left rail.
            _islemTuslari.Add(btnUretHavuz);
            // Buttons share the rail height but never drop below 70 px; past that the rail
            // scrolls.
            pnlIslem.Resize += (_, _) => RayaSigdir(pnlIslem, _islemTuslari, 70);

            // A scanner usually ends a read with Enter, so Enter is treated as "barcode complete".
            txtBarkod.KeyDown += (_, e) =>
            {
                if (e.KeyCode != System.Windows.Forms.Keys.Enter) return;
                // Suppressing the key stops the Enter from beeping or reaching other handlers.
                e.SuppressKeyPress = true;
                e.Handled = true;
                // The box is cleared before lookup, so the next scan starts empty even if this one
                // is rejected.
                var metin = txtBarkod.Text.Trim();
                txtBarkod.Text = "";
                // Empty or whitespace-only input is ignored.
                if (metin.Length > 0) BarkodOkundu(metin);
            };

            // BindingList raises change notifications, so adds and removes on _liste show up in
            // the grid; changes to properties of a row need gvListe.RefreshData.
            grdListe.DataSource = _liste;

            // Hatalı satır kırmızı; hedefli satırda tartılmayı bekleyen sarı, hedefe ulaşan yeşil.
            gvListe.RowCellStyle += (_, e) =>
            {
                // Header and non-data row handles return no UretimSatiri and are skipped.
                if (gvListe.GetRow(e.RowHandle) is not UretimSatiri s) return;
                // Error colouring wins over the target colours.
                if (s.Hatali)
                {
                    e.Appearance.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFE5E5");
                    e.Appearance.ForeColor = HataYazi;
                    return;
                }
                // Rows whose target is null or zero get no target colouring.
                if (s.Hedef is > 0m)
                {
                    // Waiting rows are yellow whatever their amount.
                    if (s.Bekliyor)
                    {
                        e.Appearance.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFF6D6");
                    }
                    else if (Math.Abs(s.Miktar - s.Hedef.Value) <= s.Hedef.Value * HedefToleransi)
                        e.Appearance.BackColor = System.Drawing.ColorTranslator.FromHtml("#E6F4EA");
                    // Greys the "—" placeholder that CustomColumnDisplayText puts in the Miktar
                    // cell.
                    if (s.Bekliyor && Equals(e.Column, colMiktar)) e.Appearance.ForeColor = BilgiYazi; // tartılmamış satırda miktar "—" gözükür
                }
            };

            // Hedefli satıra geçilince durum satırında miktar/hedef ve tartım sayısı gösterilir.
            gvListe.FocusedRowChanged += (_, _) =>
            {
                // Skipped during production, because UretAsync moves the focus itself and writes
                // its own progress text.
                if (_uretiliyor || SeciliSatir() is not { } s || s.Hedef is not decimal hedef) return;
                // The descriptive source text is preferred, with the raw source as fallback; when
                // both are empty the segment is left out.
                var kaynak = s.KaynakAciklama.Length > 0 ? s.KaynakAciklama : s.Kaynak;
                // Example: "X: 2,500 / hedef 3,000 kg · 2 tartım" for a weighed row with two
                // entries.
                Durum($"{s.Urun}: {MiktarYaz(s, s.Miktar)} / hedef {MiktarYaz(s, hedef)} {s.Birim}" + (s.Tartimlar.Count > 0 ? $"  ·  {s.Tartimlar.Count} tartım" : "  ·  TART ile tartın") + (kaynak.Length > 0 ? "  ·  " + kaynak : ""), BilgiYazi);
            };

            // Çift tıklama: hedefli satırda tartım, diğerlerinde miktar değiştirme.
            gvListe.DoubleClick += (_, _) =>
            {
                // Hedef may be zero here and still count as targeted, since only null is excluded.
                if (SeciliSatir() is { Hedef: not null }) TartSecili();
                else MiktarDegistir();
            };

            // Tartılmamış hedefli satırın miktarı "—"; tartılı satırlarda miktar ve hedef 3 ondalıkla.
            gvListe.CustomColumnDisplayText += (_, e) =>
            {
                // Guards against indexes outside the bound list, for example during a refresh
                // after rows were removed.
                if (e.ListSourceRowIndex < 0 || e.ListSourceRowIndex >= _liste.Count) return;
                var s = _liste[e.ListSourceRowIndex];
                // The amount of a targeted row is hidden until it has been weighed.
                if (Equals(e.Column, colMiktar) && s.Hedef is not null && s.Bekliyor) { e.DisplayText = "—"; return; }
                // Weighed rows always show three decimals: 2.5 appears as "2,500" in Turkish,
                // instead of the column format's "2,5".
                if ((Equals(e.Column, colMiktar) || Equals(e.Column, colHedef)) && e.Value is decimal d && s.Tartili)
                    e.DisplayText = d.ToString("#,0.000", Turkce);
            };

            // The main ÜRET button produces without adding to the dispatch pool.
            btnUret.Click += async (_, _) => await UretAsync();

            // Group buttons keep at least 60 px each; past that the rail scrolls.
            pnlGruplar.Resize += (_, _) => RayaSigdir(pnlGruplar, _grupTuslari, 60);
            {
                // Each tile carries its recipe in Tag, set in Kutucuk.
                tileUrunler.ItemClick += (_, e) => { if (e.Item.Tag is ReceteOzet r) UrunTusu(r); };
                // The list panel takes 32% of the width with a 420 px floor: a 1350 px client
                // gives 432, and a 1200 px client gives 420.
                Resize += (_, _) => pnlListeDis.Width = Math.Max(420, (int)(ClientSize.Width * 0.32));
                // Brings the total label and the ÜRET button in line with the restored list.
                ToplamiYenile();
            }
        }
    }

    /// <summary>Proje açılır listesi etiketin sağına yerleşir; genişliği saate kadar olan alan (120..360).</summary>
    private void BanttaYerles()
    {
        // The lookup starts 10 px right of the "Proje:" label.
        var sol = lblBilgi.Right + 10;
        // Width is whatever room is left before the clock minus 16 px, clamped to 120–360 (360
        // DPI-scaled). With the label ending at 270 and the clock at 1050, this gives 1050-16-280
        // = 754, which clamps to 360.
        var genislik = Math.Clamp(lblSaat.Left - 16 - sol, 120, LogicalToDeviceUnits(360));
        // Only the left edge and width change; top and height stay as designed.
        lkpProje.SetBounds(sol, lkpProje.Top, genislik, lkpProje.Height);
    }

    /// <summary>Düğme metnini normal/üzerinde/basılı görünümlerde ortalar ve kaydırır.</summary>
    private static void Sar(DevExpress.XtraEditors.SimpleButton t, System.Drawing.Font? font = null, DevExpress.Utils.VertAlignment dikey = DevExpress.Utils.VertAlignment.Center)
    {
        // All three states are set, because otherwise hovering or pressing would fall back to
        // unwrapped, default-aligned text.
        foreach (var doku in new[] { t.Appearance, t.AppearanceHovered, t.AppearancePressed })
        {
            doku.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            doku.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            doku.TextOptions.VAlignment = dikey;
            doku.Options.UseTextOptions = true;
            // Font is applied only when one is passed; otherwise each state keeps the font it
            // already has.
            if (font != null)
            {
                doku.Font = font;
                doku.Options.UseFont = true;
            }
        }
    }

    /// <summary>
    /// Loads the three lists, then builds the rails, then loads projects and today's plan. A
    /// failure in the first block stops everything after it, and _yuklendi stays false.
    /// </summary>
    private async Task YukleAsync()
    {
        // Focuses the barcode box before any awaits, so early scans go into the box; BarkodOkundu
        // then rejects them until loading ends.
        BarkodaOdaklan();
        // The warning stays, because the final status message below is only shown when the station
        // and user are set.
        if (!_config.IstasyonAyarlandiMi || AppState.Kullanici == null)
            Durum("İstasyon ayarlanmamış: Ayarlar'dan bilgisayar ve lokasyon seçin. Üretim yapılamaz.", HataYazi);
        else
            Durum("Yükleniyor...", BilgiYazi);

        try
        {
            var fabrika = AppState.BaglantiFabrikasi;
            // All three queries are started before any is awaited, so they run concurrently on the
            // same connection factory.
            var receteGorevi = new ReceteService(fabrika).ListeAsync(false);
            var grupGorevi = HizliTusService.ReceteleriGetirAsync(fabrika);
            var barkodGorevi = UretimeBaslaService.BarkodlariGetirAsync(fabrika);
            // If any await throws, the catch reports it and leaves the earlier dictionaries
            // untouched.
            _receteler = await receteGorevi;
            var gruplar = await grupGorevi;
            var barkodlar = await barkodGorevi;

            // If a stock appears in several groups, the first row returned wins.
            _stokGrubu = gruplar.GroupBy(g => g.StokId).ToDictionary(g => g.Key, g => g.First().GrupId);
            // Duplicate barcodes keep the first record.
            _barkodlar = barkodlar.GroupBy(b => b.Barkod).ToDictionary(g => g.Key, g => g.First());
            // A stock counts as weighed if any of its barcodes starts with "27", even if its other
            // barcodes do not.
            _tartiliStoklar = barkodlar.Where(b => b.Barkod.StartsWith("27")).Select(b => b.StokId).ToHashSet();
            // Set only when all three lists have been stored.
            _yuklendi = true;
        }
        catch (Exception hata)
        {
            // Logged in full; the user sees the message on a single line.
            Log.Hata("UretimeBasla", "Reçete/barkod listeleri yüklenemedi", hata);
            // The form may have been closed while the queries ran, and touching disposed controls
            // would throw.
            if (IsDisposed) return;
            lblBosTuslar.Text = "Reçeteler yüklenemedi.";
            Durum("✖ Reçeteler yüklenemedi: " + hata.Message.Replace("\r\n", " "), HataYazi);
            return;
        }

        // Same check as in the catch, for the success path.
        if (IsDisposed) return;
        // Groups must be built first: both rails need _stokGrubu, and the product rail reads
        // _seciliGrup, which the group buttons control.
        GruplariKur();
        UrunleriKur();
        await ProjeleriYukleAsync();
        // The plan is read after projects; it needs _receteler, which is already loaded at this
        // point.
        await PlanUrunleriniYukleAsync();

        if (_config.IstasyonAyarlandiMi && AppState.Kullanici != null)
        {
            // Counts targeted rows still waiting to be weighed, for example rows restored from an
            // earlier session.
            var bekleyenHedefli = _liste.Count(s => s.Hedef is not null && s.Bekliyor);
            Durum(
                _liste.Count == 0 ? "Hazır. Barkod okutun ya da ürüne dokunun."
                : bekleyenHedefli > 0 ? $"Listede {_liste.Count} satır; {bekleyenHedefli} hedefli satır tartılmayı bekliyor (satırı seçip TART)."
                : $"Önceki listeden {_liste.Count} satır geri yüklendi.",
                BasariYazi);
        }
    }

    /// <summary>Bugünün üretim planındaki ürünleri yükler; plan dışı ürün eklenirken yetki sorulur.</summary>
    private async Task PlanUrunleriniYukleAsync()
    {
        // Without a default location there is no plan to read, so _planUrunleri stays empty and
        // the off-plan check stays off.
        if (_config.VarsayilanLokasyon <= 0) return;
        try
        {
            var servis = new UretimPlanService(AppState.BaglantiFabrikasi);
            var bugun = DateTime.Today;
            var idler = new HashSet<long>();
            // Reads every plan for today at this location, one query per plan for its lines, and
            // collects the recipe ids.
            foreach (var plan in await servis.PlanlarAsync(bugun, bugun, _config.VarsayilanLokasyon))
                foreach (var satir in await servis.SatirlarAsync(plan.Id)) idler.Add(satir.ReceteId);
            // Checked after the awaits, before the field is replaced.
            if (IsDisposed) return;
            // Plan lines name recipes, but Ekle checks products, so recipe ids are mapped to
            // MamulId. Recipes missing from the active list drop out, and if none match, the set
            // stays empty and the check is off.
            _planUrunleri = _receteler.Where(r => idler.Contains(r.Id)).Select(r => r.MamulId).ToHashSet();
        }
        catch (Exception hata)
        {
            // On failure the set keeps its previous value, which is empty on first load, so
            // production is not blocked.
            Log.Uyari("UretimeBasla", "Bugünün planı okunamadı; plan dışı üretim kontrolü yapılmayacak", hata);
        }
    }

    private async Task ProjeleriYukleAsync()
    {
        // Keeps the current selection; if EditValue is not a long, it falls back to the configured
        // default.
        var secili = lkpProje.EditValue is long p ? p : _config.VarsayilanProje;
        try
        {
            var liste = await new IstasyonService(AppState.BaglantiFabrikasi).ProjeListesiAsync();
            if (IsDisposed) return;
            // Seçili proje listede yoksa (silinmiş/pasif) yine gösterilsin
            if (secili > 0 && liste.All(x => x.Id != secili))
                liste.Insert(0, new SecimOgesi { Id = secili, Ad = $"Proje {secili}" });
            // Replacing the data source resets the selection, so it is reapplied on the next line.
            lkpProje.Properties.DataSource = liste;
            lkpProje.EditValue = secili;
        }
        catch (Exception hata)
        {
            // On failure the single placeholder item from Kur stays in place.
            Log.Uyari("UretimeBasla", "Proje listesi yüklenemedi, varsayılan proje kullanılıyor", hata);
        }
    }

    /// <summary>
    /// Non-positive or non-long values fall back to the configured default project; used when
    /// cutting slips.
    /// </summary>
    private long SeciliProje => lkpProje.EditValue is long p && p > 0 ? p : _config.VarsayilanProje;

    // ========================================================================
    // Hızlı tuş paneli
    // ========================================================================

    /// <summary>Hızlı tuş panelinde gösterilecek reçeteler, tanımlı sırayla. Tuş yoksa (hiç tanımlanmamışsa) hepsi gösterilir.</summary>
    private List<ReceteOzet> TusReceteleri()
    {
        // When no keys are configured, every active recipe gets a tile.
        if (_tusAyari.Tuslar.Count == 0) return _receteler;
        // Keys are matched to recipes by recipe id.
        var sozluk = _receteler.ToDictionary(r => r.Id);
        // Keys whose recipe is not among the loaded active recipes are dropped instead of
        // producing empty tiles.
        return _tusAyari.Tuslar.OrderBy(t => t.Sira).Select(t => sozluk.GetValueOrDefault(t.ReceteId)).Where(r => r != null).ToList()!;
    }

    /// <summary>
    /// Returns null for a product with no group; such products appear only under TÜMÜ.
    /// </summary>
    private long? GrupId(ReceteOzet r) => _stokGrubu.GetValueOrDefault(r.MamulId);

    private System.Drawing.Color GrupRengi(long? grupId)
    {
        // A null group id never matches a configured group, so ungrouped products get the blue
        // fallback.
        var grup = _tusAyari.Gruplar.FirstOrDefault(x => x.GrupId == grupId);
        if (grup == null) return MaviRenk;
        // An invalid colour string makes FromHtml throw; it is logged and the blue fallback is
        // used.
        try { return System.Drawing.ColorTranslator.FromHtml(grup.Renk); }
        catch (Exception hata) { Log.Uyari("UretimeBasla", "Grup rengi çözümlenemedi", hata, new { grup.GrupId, grup.Renk }); return MaviRenk; }
    }

    /// <summary>Sağ yanda grup seçim rayı: "Tümü" + tuşlarda geçen gruplar.</summary>
    private void GruplariKur()
    {
        // Called again after every group click, so the rail is always rebuilt from scratch.
        pnlGruplar.Controls.Clear();
        // Only groups that actually own at least one tile get a button.
        var burada = TusReceteleri().Select(GrupId).Where(g => g.HasValue).Select(g => g!.Value).Distinct().ToList();
        // Önce ayardaki sırayla gruplar, sonra ayarda olmayanlar
        var sirali = _tusAyari.Gruplar.OrderBy(g => g.Sira).Select(g => g.GrupId).Where(burada.Contains).ToList();
        // Groups found in tiles but missing from the settings are appended in tile order.
        sirali.AddRange(burada.Where(g => !sirali.Contains(g)));

        // TÜMÜ always comes first, and its null id means "no filter".
        var secimler = new List<(string Metin, long? Id, System.Drawing.Color Renk)> { (TumuMetni, null, RayTusu) };
        secimler.AddRange(sirali.Select(id =>
        {
            var ad = _tusAyari.Gruplar.FirstOrDefault(g => g.GrupId == id)?.Ad;
            // A group without a name is shown as "Grup" followed by its id.
            return (ad is { Length: > 0 } ? ad : $"Grup {id}", (long?)id, GrupRengi(id));
        }));

        _grupTuslari.Clear();
        foreach (var (metin, id, renk) in secimler)
        {
            // When nothing is selected, _seciliGrup is null and so TÜMÜ counts as selected.
            var secili = id == _seciliGrup;
            // Seçili düğme kendi renginin koyusu; Tümü seçiliyse kırmızı.
            var arkaPlan = !secili ? renk : id == null ? KirmiziRenk : Gorunum.Koyulastir(renk, 0.30f);
            // TÜMÜ always has white text, unselected groups dark text, and the selected group
            // white text on its darkened colour.
            var yazi = id == null ? System.Drawing.Color.White : !secili ? KoyuYazi : System.Drawing.Color.White;
            var dugme = new SimpleButton { Text = secili ? "▶  " + metin : metin, AllowFocus = false };
            Gorunum.Boya(dugme, arkaPlan, new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Bold), yazi);
            Sar(dugme);
            // The lambda captures this button's id; a click rebuilds both rails so the highlight
            // and the tiles match the new filter.
            dugme.Click += (_, _) =>
            {
                _seciliGrup = id;
                GruplariKur();
                UrunleriKur();
            };
            pnlGruplar.Controls.Add(dugme);
            _grupTuslari.Add(dugme);
        }
        // Laid out right away, because no resize event follows a rebuild.
        RayaSigdir(pnlGruplar, _grupTuslari, 60);
    }

    /// <summary>Tuşları rayın yüksekliğine eşit böler; tuşlar enAz'dan kısa kalacaksa sabit boy ve kaydırma.</summary>
    private static void RayaSigdir(DevExpress.XtraEditors.XtraScrollableControl ray, List<DevExpress.XtraEditors.SimpleButton> tuslar, int enAz)
    {
        // Nothing to lay out; this also avoids dividing by zero below.
        if (tuslar.Count == 0) return;
        var toplam = ray.Height;
        // Example: a 645 px rail with 8 buttons gives (645-7)/8 = 79 px each, which is at least
        // 70, so there is no scrolling.
        var yukseklik = (toplam - (tuslar.Count - 1)) / tuslar.Count; // tuşlar arasında 1 px boşluk
        // Below the minimum, every button gets the fixed minimum height and the width leaves room
        // for the vertical scroll bar.
        var kaydirma = yukseklik < enAz;
        if (kaydirma) yukseklik = enAz;
        // Computed before layout so the scroll bar does not cover the buttons' right edge.
        var genislik = ray.Width - (kaydirma ? System.Windows.Forms.SystemInformation.VerticalScrollBarWidth : 0);
        ray.SuspendLayout();
        // AutoScrollPosition.Y is zero or negative once scrolled, so positions start from the
        // current scroll offset.
        var yDurum = ray.AutoScrollPosition.Y;
        for (var i = 0; i < tuslar.Count; i++)
        {
            // Without scrolling, the last button takes the remainder. In the 645 px example, the
            // first seven reach y 560, so the last is 645-560 = 85 px and the rail is filled
            // exactly.
            var h = !kaydirma && i == tuslar.Count - 1 ? toplam - (yDurum - ray.AutoScrollPosition.Y) : yukseklik;
            tuslar[i].SetBounds(0, yDurum, genislik, h);
            // Adds 1 px after each button to leave the gap.
            yDurum += h + 1;
        }
        ray.ResumeLayout();
    }

    /// <summary>Ürün rayı: seçili kategorinin reçeteleri, grup renkleriyle.</summary>
    private void UrunleriKur()
    {
        // Seçili kategori yoksa (Tümü) tüm tuşlar, varsa yalnız o kategoridekiler
        var goruntulenecek = TusReceteleri().Where(r => _seciliGrup == null || GrupId(r) == _seciliGrup.Value).ToList();

        // Batches the item changes so the tile control redraws once.
        tileUrunler.BeginUpdate();
        try
        {
            tileGrubu.Items.Clear();
            foreach (var r in goruntulenecek) tileGrubu.Items.Add(Kutucuk(r));
        }
        finally
        {
            // EndUpdate is in finally so the control is not left frozen if building a tile throws.
            tileUrunler.EndUpdate();
        }

        // The empty-rail hint shows only when the current filter leaves no tiles.
        lblBosTuslar.Visible = goruntulenecek.Count == 0;
        // Replaces the designer's "loading" text; from here on it only explains an empty group.
        lblBosTuslar.Text = "Bu grupta ürün tuşu yok. Ayarlar > Hızlı Tuşlar'dan ekleyebilirsiniz.";
    }

    /// <summary>
    /// Builds one medium tile with three elements: a coloured strip with code and unit, the product
    /// image or initials, and the wrapped name at the bottom.
    /// </summary>
    private TileItem Kutucuk(ReceteOzet r)
    {
        // DPI-scales a logical size, so the bitmaps drawn below match the real pixel size of the
        // tile.
        int Px(int v) => tileUrunler.LogicalToDeviceUnits(v); // DPI ölçekli boyutlar
        var renk = GrupRengi(GrupId(r)); // Gerçek ürün resmi varsa o, yoksa boyanmış baş harfler.
        var kutucuk = new TileItem { ItemSize = TileItemSize.Medium, Tag = r };
        kutucuk.AppearanceItem.Normal.BackColor = System.Drawing.Color.White;
        kutucuk.AppearanceItem.Normal.BorderColor = renk;
        kutucuk.AppearanceItem.Hovered.BackColor = Gorunum.Acilastir(renk, 0.82f);
        kutucuk.AppearanceItem.Hovered.BorderColor = Gorunum.Koyulastir(renk, 0.20f);
        kutucuk.AppearanceItem.Pressed.BackColor = Gorunum.Acilastir(renk, 0.60f);
        kutucuk.AppearanceItem.Pressed.BorderColor = Gorunum.Koyulastir(renk, 0.30f);
        // All three states share the text colour and font; only background and border change with
        // hover and press.
        foreach (var doku in new[] { kutucuk.AppearanceItem.Normal, kutucuk.AppearanceItem.Hovered, kutucuk.AppearanceItem.Pressed })
        {
            doku.ForeColor = KoyuYazi;
            doku.Font = new System.Drawing.Font("Segoe UI Semibold", 11.5f, System.Drawing.FontStyle.Bold);
            doku.Options.UseBackColor = doku.Options.UseBorderColor = doku.Options.UseFont = doku.Options.UseForeColor = true;
        }

        // Usable width inside the padding: 176 - 2×8 = 160 logical pixels with the designer
        // values.
        var genislik = tileUrunler.ItemSize - (2 * tileUrunler.ItemPadding.Left);
        // Üstte grup renginde şerit: reçete kodu solda, birim sağda
        var serit = new TileItemElement();
        {
            var opt = serit.ImageOptions;
            // The strip is drawn at device size and placed with NoScale, so the text is not
            // blurred by stretching.
            opt.Image = SeritResmi(renk, r.Kod, Birim(r), Px(genislik), Px(26));
            opt.ImageAlignment = TileItemContentAlignment.Manual;
            opt.ImageLocation = new System.Drawing.Point(0, 0);
            opt.ImageScaleMode = TileItemImageScaleMode.NoScale;
        }
        kutucuk.Elements.Add(serit);

        // A missing photo falls back to a generated initials circle in the group colour.
        var resim = Resim(r.MamulId) ?? BasHarfResmi(renk, r.MamulAd, Px(84));
        var element = new TileItemElement();
        {
            var opt = element.ImageOptions;
            opt.Image = resim;
            opt.ImageAlignment = TileItemContentAlignment.Manual;
            // Centres the 84 px image: (160-84)/2 = 38 from the left, and y 32 places it just
            // below the 26 px strip.
            opt.ImageLocation = new System.Drawing.Point((genislik - 84) / 2, 32);
            opt.ImageSize = new System.Drawing.Size(84, 84);
            opt.ImageScaleMode = TileItemImageScaleMode.ZoomInside;
        }
        kutucuk.Elements.Add(element);

        var etiket = new TileItemElement { Text = r.MamulAd, TextAlignment = TileItemContentAlignment.BottomCenter };
        foreach (var doku in new[] { etiket.Appearance.Normal, etiket.Appearance.Hovered, etiket.Appearance.Pressed })
        {
            doku.TextOptions.WordWrap = WordWrap.Wrap; // uzun ad kutunun dışına taşmasın
            doku.TextOptions.HAlignment = HorzAlignment.Center;
            doku.Options.UseTextOptions = true;
        }
        kutucuk.Elements.Add(etiket);

        return kutucuk;
    }

    /// <summary>
    /// Fills the strip with the group colour, then writes the unit right-aligned and the recipe
    /// code left-aligned in a darker shade.
    /// </summary>
    private static System.Drawing.Image SeritResmi(System.Drawing.Color renk, string recete, string birim, int genislik, int yukseklik)
    {
        // Side margin of a third of the height: a 26 px strip gets 8 px.
        var bosluk = yukseklik / 3;
        // Width and height are kept at least 1, because a zero-sized Bitmap throws.
        var resim = new System.Drawing.Bitmap(Math.Max(1, genislik), Math.Max(1, yukseklik));
        using var grafik = System.Drawing.Graphics.FromImage(resim);
        using (var firca = new System.Drawing.SolidBrush(renk)) grafik.FillRectangle(firca, 0, 0, genislik, yukseklik);
        grafik.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
        // Font size in pixels is 46% of the strip height: about 12 px for a 26 px strip.
        using var font = new System.Drawing.Font("Segoe UI Semibold", yukseklik * 0.46f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
        using var yaz = new System.Drawing.SolidBrush(Gorunum.Koyulastir(renk, 0.6f));
        using var bicim = new System.Drawing.StringFormat { Alignment = System.Drawing.StringAlignment.Far, LineAlignment = System.Drawing.StringAlignment.Center };
        using var receteBicimi = new System.Drawing.StringFormat { Alignment = System.Drawing.StringAlignment.Near, LineAlignment = System.Drawing.StringAlignment.Center,
            Trimming = System.Drawing.StringTrimming.EllipsisCharacter, FormatFlags = System.Drawing.StringFormatFlags.NoWrap };
        // The unit is measured first so the code can be given exactly the space that remains.
        var birimGenislik = (int)Math.Ceiling(grafik.MeasureString(birim, font).Width);
        grafik.DrawString(birim, font, yaz, new System.Drawing.RectangleF(0, 0, genislik - bosluk, yukseklik), bicim);
        // The code starts at the margin and its width stops before the unit: 160 - 16 - 20 = 124
        // for a 20 px unit. It is cut with an ellipsis instead of wrapping.
        grafik.DrawString(recete, font, yaz, new System.Drawing.RectangleF(bosluk, 0, genislik - bosluk * 2 - birimGenislik, yukseklik), receteBicimi);
        return resim;
    }

    /// <summary>
    /// Draws a light circle with the first letters of the first two words, in a darker shade of the
    /// group colour.
    /// </summary>
    private static System.Drawing.Image BasHarfResmi(System.Drawing.Color renk, string ad, int boyut)
    {
        // Empty or all-space names produce no letters, so only the circle is drawn.
        var harfler = string.Concat(ad.Split(' ', StringSplitOptions.RemoveEmptyEntries).Take(2).Select(k => char.ToUpper(k[0], Turkce)));
        var resim = new System.Drawing.Bitmap(Math.Max(1, boyut), Math.Max(1, boyut));
        using var grafik = System.Drawing.Graphics.FromImage(resim);
        grafik.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        grafik.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
        // Inset by 2 px and shrunk by 5 so the anti-aliased edge is not clipped.
        using (var daire = new System.Drawing.SolidBrush(Gorunum.Acilastir(renk, 0.55f))) grafik.FillEllipse(daire, 2, 2, boyut - 5, boyut - 5);
        // Letter size scales with the image: 84 / 4.5 ≈ 18.7 px.
        using var font = new System.Drawing.Font("Segoe UI Semibold", boyut / 4.5f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
        System.Windows.Forms.TextRenderer.DrawText(grafik, harfler, font, new System.Drawing.Rectangle(0, 0, boyut, boyut), Gorunum.Koyulastir(renk, 0.5f),
            System.Windows.Forms.TextFormatFlags.HorizontalCenter | System.Windows.Forms.TextFormatFlags.VerticalCenter | System.Windows.Forms.TextFormatFlags.SingleLine);
        return resim;
    }

    /// <summary>
    /// Returns a copy of the product photo scaled to fit an 84 px square, caching the result (or
    /// null) per stock.
    /// </summary>
    private System.Drawing.Image? Resim(long stokId)
    {
        // A hit also covers products with no photo, since null is stored for them too.
        if (_resimler.TryGetValue(stokId, out var onbellek)) return onbellek; // yoklar da önbelleklenir (null)
        System.Drawing.Image? sonuc = null;
        // The raw image is disposed when the method ends; only the scaled copy is kept.
        using var ham = UrunResimService.Yukle(stokId);
        if (ham != null)
        {
            var kutu = tileUrunler.LogicalToDeviceUnits(84); // 84 logical, DPI'a göre ölçekli
            var carpan = (double)kutu / ham.Width;
            // Uses the smaller factor so both sides fit: 200×100 with an 84 px box gives min(0.42,
            // 0.84) = 0.42, so 84×42.
            var olcek = Math.Min(carpan, (double)kutu / ham.Height); // kareye sığdır
            sonuc = new System.Drawing.Bitmap(ham, Math.Max(1, (int)(ham.Width * olcek)), Math.Max(1, (int)(ham.Height * olcek)));
        }
        // The cache owns the image; FormClosed disposes it.
        _resimler[stokId] = sonuc;
        return sonuc;
    }

    // ========================================================================
    // Ürün tuşu: adet ya da tartım
    // ========================================================================

    private void UrunTusu(ReceteOzet r)
    {
        // Tile clicks are ignored while slips are being cut.
        if (_uretiliyor) return;
        // Weighed products open the scale window with no preset tare; others ask for a count.
        if (TartilirMi(r)) Tart(r, 0m);
        else AdetSor(r);
    }

    /// <summary>Tartılarak satılan ürün mü? Barkodu 27 ile başlayan ya da birimi kg olanlar.</summary>
    private bool TartilirMi(ReceteOzet r) =>
        _tartiliStoklar.Contains(r.MamulId) || r.Birim.Contains("kg", StringComparison.OrdinalIgnoreCase);

    /// <summary>Aynı reçetenin hatasız hedefli satırı; eklemeler önce ona gider.</summary>
    private UretimSatiri? HedefSatiri(ReceteOzet r) => _liste.FirstOrDefault(s => s.ReceteId == r.Id && s.Hedef is not null && !s.Hatali);

    /// <summary>Ürün adı; hedefli satır varsa hedef ve girilen miktarla.</summary>
    private string Baslik(ReceteOzet r, UretimSatiri? hedefli)
    {
        // Without a targeted row, the title is just the product name.
        if (hedefli?.Hedef is not { } h) return r.MamulAd;
        // Formats as kg if either the row or the product is weighed.
        var tartili = hedefli.Tartili || TartilirMi(r);
        string Yaz(decimal d) => tartili ? Sayi.Kg(d) : Sayi.Yaz(d, 3);
        return $"{r.MamulAd}  —  hedef {Yaz(h)}, girilen {Yaz(hedefli.Miktar)} {hedefli.Birim}";
    }

    /// <summary>Adet girişi; girilen miktar hedefli satıra ya da yeni satıra eklenir.</summary>
    private void AdetSor(ReceteOzet r, UretimSatiri? hedefli = null)
    {
        // Callers may pass the row directly, as TartSecili does; otherwise the first error-free
        // targeted row of the same recipe is used.
        hedefli ??= HedefSatiri(r);
        using var giris = new SayiGirisForm("Miktar", Baslik(r, hedefli) + $"\r\nKaç {Birim(r)}?");
        // Cancelling the dialog adds nothing.
        if (giris.ShowDialog(this) != DialogResult.OK) return;
        // The count is passed on as not weighed, so Ekle applies the large-count confirmation.
        Ekle(r, giris.Deger, false, hedefli);
    }

    /// <summary>Tek tartım penceresi (kg + dara).</summary>
    private void Tart(ReceteOzet r, decimal varsayilanDara, UretimSatiri? hedefli = null)
    {
        // Same row choice as AdetSor, so weighing a product with a targeted row adds to that row.
        hedefli ??= HedefSatiri(r);
        using var tartim = new TartimForm(Baslik(r, hedefli), varsayilanDara, _tusAyari.Daralar);
        if (tartim.ShowDialog(this) != DialogResult.OK) return;
        // The net weight (after tare) is what is added.
        Ekle(r, tartim.Net, tartili: true, hedefli: hedefli);
    }

    private void TartSecili()
    {
        // Acts on the focused row, so it is blocked during production, before loading and when no
        // row is selected.
        if (_uretiliyor) return;
        if (!_yuklendi)
        {
            Uyar("Reçeteler henüz yüklenmedi, biraz bekleyin.");
            return;
        }
        if (SeciliSatir() is not { } satir)
        {
            Uyar("Önce listeden bir satır seçin.");
            return;
        }
        // Looks the row's recipe up in the active list loaded at startup.
        var recete = _receteler.FirstOrDefault(r => r.Id == satir.ReceteId);
        if (recete == null)
        {
            // Reçetesi silinmiş/pasif: tartım ekranı açılmasın, durumda anlat.
            Uyar(satir.Urun + ": reçetesi aktif reçeteler arasında yok (pasif olmuş olabilir); üretilemez.");
            return;
        }
        // A row that was weighed keeps being weighed even if its product is not normally weighed;
        // otherwise a count is asked.
        if (satir.Tartili || TartilirMi(recete)) Tart(recete, 0m, hedefli: satir);
        else AdetSor(recete, satir);
    }

    /// <summary>Son eklenen tartımı/miktarı geri alır; hedefsiz satırın miktarı sıfıra inerse satır listeden çıkar.</summary>
    private void GeriAl()
    {
        // Undoes the newest entry, found from the _eklemeler stack, or failing that from the
        // focused row.
        if (_uretiliyor) return;
        UretimSatiri? satir = null;
        // Pops ids whose row is gone or has no entries left; the first matching id stays on the
        // stack until the undo succeeds.
        while (_eklemeler.Count > 0) // temizle vb. sonrası silinmiş id'ler atlanır
        {
            var id = _eklemeler.Peek();
            satir = _liste.FirstOrDefault(x => x.Id == id && x.Tartimlar.Count > 0);
            if (satir != null) break;
            _eklemeler.Pop();
        }
        // With nothing usable on the stack, the focused row's last entry is undone instead.
        if (satir == null && SeciliSatir() is { Tartimlar: { Count: > 0 } } sec) satir = sec;
        if (satir == null)
        {
            Uyar("Geri alınacak ekleme yok.");
            return;
        }
        // The last entry of the row, that is, the amount added last.
        var sonTartim = satir.Tartimlar[^1];
        var miktarYazisi = satir.Tartili ? Sayi.Kg(sonTartim) + " kg" : Sayi.Yaz(sonTartim, 3) + " " + satir.Birim;
        SatiraGit(satir);
        // Weighed rows need a permission check before undo; counted rows do not.
        if (satir.Tartili && !Yetki.Iste(this, YetkiIslemi.TartimGeriAl, $"{satir.Urun}: son tartım {miktarYazisi} geri alınacak (satırda {satir.Tartimlar.Count} tartım).")) return;
        // The entry is removed only after permission is granted, so a refused request changes
        // nothing.
        satir.Tartimlar.RemoveAt(satir.Tartimlar.Count - 1);
        // Floored at zero in case the entries no longer add up to the amount.
        satir.Miktar = Math.Max(0m, satir.Miktar - sonTartim);
        // Pops only if the top id is this row, which is not the case when the focused-row fallback
        // was used.
        if (_eklemeler.Count > 0 && _eklemeler.Peek() == satir.Id) _eklemeler.Pop();
        Log.Bilgi("UretimeBasla", "Son ekleme geri alındı", new { satir.Id, satir.Urun, Adet = sonTartim, satir.Tartili, satir.Miktar, satir.Hedef, personel = AppState.Kullanici?.Cari });
        // Rows without a target are removed at zero, while targeted rows stay so they can be
        // weighed again.
        var sifir = satir.Hedef == null && satir.Miktar <= 0m;
        if (sifir) _liste.Remove(satir);
        gvListe.RefreshData();
        // Saved at once, so the undo survives a restart.
        Kaydet();
        Durum(satir.Urun + ": " + miktarYazisi + " geri alındı" + (sifir ? ", satır kaldırıldı." : "."), BilgiYazi);
    }

    /// <summary>
    /// Recipes with no unit are shown as "adet".
    /// </summary>
    private static string Birim(ReceteOzet r) => r.Birim.Length > 0 ? r.Birim : "adet";

    /// <summary>
    /// The scale counts as present only when it is enabled and has a serial port; MiktarDegistir
    /// uses this to pick the permission.
    /// </summary>
    private bool TeraziAcik => _config.Terazi.Aktif && !string.IsNullOrWhiteSpace(_config.Terazi.SeriPort);

    // ========================================================================
    // Ekleme / nicelik onayi
    // ========================================================================

    private void Ekle(ReceteOzet r, decimal miktar, bool tartili, UretimSatiri? hedefli = null)
    {
        // Weighed amounts use the kg format, counts the three-decimal format.
        string Yaz(decimal d) => tartili ? Sayi.Kg(d) : Sayi.Yaz(d, 3);
        // Zero or negative amounts are refused here, whichever path they came from.
        if (miktar <= 0m)
        {
            Uyar($"{r.MamulAd}: miktar sıfır, eklenmedi.");
            return;
        }
        // Tartımda maksimum ağırlık, adet girişinde büyük miktar onayı
        if (tartili)
        {
            // A maximum of zero turns the weight check off; above it, the entry needs a permission
            // check. Counts over AdetOnaySiniri need a plain confirmation instead: 600 asks,
            // exactly 500 does not.
            var max = _config.Terazi.MaxAgirlikKg;
            if (max > 0m && miktar > max && !Yetki.Sor(this, YetkiIslemi.MaxAgirlikAsimi, $"{r.MamulAd}: {Sayi.Kg(miktar)} kg\r\n\r\nMaksimum ağırlık ({Sayi.Kg(max)} kg) aşıldı.\r\nDevam etmek istiyor musunuz?", "Maksimum ağırlık"))
                return;
        }
        else if (miktar > AdetOnaySiniri && !Mesaj.Sor(this, $"{r.MamulAd}: {Sayi.Yaz(miktar, 3)} {Birim(r)} girildi.\r\n\r\nBu miktar doğru mu?", "Miktar onayı"))
            return;

        // Önce hedefli satır; yoksa satır birleştirme açıksa aynı reçetenin hatasız satırı
        var hedef = hedefli ?? HedefSatiri(r) ?? (_config.SatirBirlestir ? _liste.FirstOrDefault(s => s.ReceteId == r.Id && !s.Hatali) : null);

        // Yeni satır açılacaksa plan dışı ürün için yetki sorulur
        if (hedef == null && _planUrunleri.Count > 0 && !_planUrunleri.Contains(r.MamulId) && !Yetki.Iste(this, YetkiIslemi.PlanDisiUretim, r.MamulAd + " bugünün planında yok."))
            return;

        // The row is chosen in this order: the row passed in, the same recipe's targeted row, then
        // any error-free row of the recipe if merging is on. A new row opens only when none is
        // found, and only then is the off-plan permission asked.
        if (hedef != null)
        {
            // The amount and the entry list grow together, so the entries add up to the amount,
            // which HavuzParcalari relies on.
            hedef.Miktar += miktar;
            hedef.Tartimlar.Add(miktar);
            // Once any entry is weighed, the row stays weighed.
            if (tartili) hedef.Tartili = true;
            // Adding to a failed row clears its error, so it is tried again on the next ÜRET.
            hedef.Hatali = false;
            hedef.Durum = "";
            gvListe.RefreshData();
            SatiraGit(hedef);
        }
        else
        {
            // The collection initializer puts the first amount into Tartimlar.
            var yeni = new UretimSatiri { ReceteId = r.Id, StokId = r.MamulId, Urun = r.MamulAd, Birim = Birim(r), Miktar = miktar, Tartili = tartili, Tartimlar = { miktar } };
            _liste.Add(yeni);
            SatiraGit(yeni);
        }
        // For a new row this is the row just appended, so _liste[^1] is its id.
        _eklemeler.Push(hedef?.Id ?? _liste[^1].Id);
        Kaydet();
        var satir = hedef ?? _liste[^1];
        // Targeted rows also show the running total against the target, for example "→ 2,500 /
        // 3,000".
        var toplamYazisi = satir.Hedef is { } h ? "  →  " + Yaz(satir.Miktar) + " / " + Yaz(h) : "";
        Durum($"✔ {r.MamulAd}: +{Yaz(miktar)} {Birim(r)}{toplamYazisi}", BasariYazi);
    }

    /// <summary>Satırı odaklar (ve görünür yapar).</summary>
    private void SatiraGit(UretimSatiri satir)
    {
        // GetRowHandle converts the list index into the grid's row handle, which can differ from
        // the index when the view is sorted.
        var idx = _liste.IndexOf(satir);
        // Rows not in the list are ignored.
        if (idx >= 0) gvListe.FocusedRowHandle = gvListe.GetRowHandle(idx);
    }

    /// <summary>
    /// Every change to the list ends here, so the saved list and the totals never lag behind the
    /// grid.
    /// </summary>
    private void Kaydet()
    {
        UretimeBaslaService.ListeKaydet(_liste);
        ToplamiYenile();
    }

    /// <summary>
    /// Example: 5 rows, 2 waiting and 1 failed give "5 satır • 2 tartılmadı • 1 hatalı" and "ÜRET
    /// (3)". Failed rows count as ready, because UretAsync tries them again.
    /// </summary>
    private void ToplamiYenile()
    {
        var hatali = _liste.Count(s => s.Hatali);
        var bekleyen = _liste.Count(s => s.Bekliyor);
        var hazir = _liste.Count - bekleyen;
        lblToplam.Text = _liste.Count > 0
            ? _liste.Count + " satır" + (bekleyen > 0 ? $"   •   {bekleyen} tartılmadı" : "") + (hatali > 0 ? $"   •   {hatali} hatalı" : "")
            : "Liste boş";
        // Stays disabled during production even when rows are ready.
        btnUret.Enabled = !_uretiliyor && hazir > 0;
        btnUret.Text = hazir > 0 ? $"ÜRET  ({hazir})" : "ÜRET";

        // The Durum column is shown only when some row has failed, because that is where the error
        // text goes.
        if (colDurum != null) colDurum.Visible = hatali > 0;
        // Hedef sütunu sadece listede en az bir hedef varsa (yoksa gizli)
        if (colHedef != null)
        {
            colHedef.Visible = _liste.Any(s => s.Hedef is > 0m);
            // Kept right after Miktar whenever it is shown.
            if (colHedef.Visible) colHedef.VisibleIndex = colMiktar.VisibleIndex + 1;
        }
    }

    // ========================================================================
    // Barkod: ürün okut → miktar
    // ========================================================================

    private void BarkodaOdaklan()
    {
        // Does nothing during production or when the box already has focus.
        if (!_uretiliyor && !txtBarkod.Focused) txtBarkod.Focus();
    }

    /// <summary>Form açıkken harf/sayı tuşuna basılırsa odak barkod kutusuna gider, basılan karakter kutuya eklenir.</summary>
    private void BarkodaYonlendir(object? s, System.Windows.Forms.KeyPressEventArgs e)
    {
        // Control characters such as Enter or Backspace are left to the focused control.
        if (txtBarkod.Focused || _uretiliyor || char.IsControl(e.KeyChar)) return;
        txtBarkod.Focus();
        // The key that triggered the jump would otherwise be lost, cutting off the first character
        // of a scan.
        txtBarkod.Text += e.KeyChar; // odağı gönderen tuşun harfi kaybolmasın
        txtBarkod.SelectionStart = txtBarkod.Text.Length;
        // Handled so the original control does not also receive the character.
        e.Handled = true;
    }

    /// <summary>
    /// Resolves a scan to a product, picks its recipe, and either opens the scale or adds one unit.
    /// </summary>
    private void BarkodOkundu(string barkod)
    {
        if (_uretiliyor) return;
        if (!_yuklendi)
        {
            Uyar("Reçeteler henüz yüklenmedi, biraz bekleyin.");
            return;
        }
        // Önce barkodun kendisi, 13 haneli tartım barkodunda ürün = ilk 7 hane
        if (!_barkodlar.TryGetValue(barkod, out var kayit) && barkod.Length == 13 && barkod.StartsWith("27"))
            _barkodlar.TryGetValue(barkod[..7], out kayit);
        // Exact barcodes are tried first. A 13-character barcode starting with "27" that has no
        // exact match is looked up by its first 7 characters.
        if (kayit == null)
        {
            Uyar("Barkod tanınmadı: " + barkod);
            return;
        }
        // Newest recipe first, so it is the default when there is only one candidate.
        var adaylar = _receteler.Where(r => r.MamulId == kayit.StokId).OrderByDescending(r => r.Tarih).ToList();
        if (adaylar.Count == 0)
        {
            Uyar($"Bu ürünün aktif reçetesi yok, üretilemez (barkod {barkod}).");
            return;
        }
        var recete = adaylar[0];
        if (adaylar.Count > 1)
        {
            // With several recipes the user must choose; cancelling or choosing nothing adds
            // nothing.
            using var secim = new ReceteSecForm($"{adaylar[0].MamulAd} — hangi reçete?", adaylar, false);
            if (secim.ShowDialog(this) != DialogResult.OK || secim.Secilen == null) return;
            recete = secim.Secilen;
        }
        // Any barcode starting with "27" opens the scale, even one that is not 13 characters. The
        // tare comes from the barcode record in grams, so 250 g becomes 0.25 kg; other barcodes
        // add exactly one unit without asking.
        if (barkod.StartsWith("27"))
            Tart(recete, kayit.DaraGram / 1000m); // 27 ile başlayan: tartım, dara barkod kaydından (g → kg)
        else
            Ekle(recete, 1m, false);
    }

    // ========================================================================
    // Liste araçları
    // ========================================================================

    private UretimSatiri? SeciliSatir() => gvListe.GetFocusedRow() as UretimSatiri;

    /// <summary>
    /// Replaces the focused row's amount after a permission check, which also logs the old and new
    /// values.
    /// </summary>
    private void MiktarDegistir()
    {
        if (_uretiliyor || SeciliSatir() is not { } satir) return;
        // Weighed rows need a different permission depending on whether a scale is set up; counted
        // rows use the manual-count permission.
        var yetki = satir.Tartili ? (TeraziAcik ? YetkiIslemi.TartilanMiktarDegistir : YetkiIslemi.ElleMiktarKg) : YetkiIslemi.ElleMiktarAdet;
        if (!Yetki.Iste(this, yetki, $"{satir.Urun}: {(satir.Tartili ? Sayi.Kg(satir.Miktar) : Sayi.Yaz(satir.Miktar, 3))} {satir.Birim}")) return;
        using var giris = new SayiGirisForm("Miktar", satir.Urun + "\r\nYeni miktar (" + satir.Birim + ")", baslangic: satir.Miktar);
        // Cancelling the input dialog leaves the row unchanged, even after permission was granted.
        if (giris.ShowDialog(this) != DialogResult.OK) return;
        Log.Bilgi("UretimeBasla", "Satır miktarı elle değiştirildi", new { satir.Id, satir.Urun, satir.Miktar, Yeni = giris.Deger, satir.Tartili, personel = AppState.Kullanici?.Cari });
        satir.Miktar = giris.Deger;
        // The entry list is reset to the new amount so undo and pool splitting treat it as a
        // single entry.
        satir.Tartimlar = [giris.Deger];
        // A manual correction also clears any earlier error.
        satir.Hatali = false;
        satir.Durum = "";
        gvListe.RefreshData();
        Kaydet();
    }

    /// <summary>
    /// Removes the focused row; only weighed rows need permission. Its id may stay on the undo
    /// stack, but GeriAl skips ids that are no longer in the list.
    /// </summary>
    private void SatirSil()
    {
        if (_uretiliyor || SeciliSatir() is not { } satir) return;
        if (satir.Tartili && !Yetki.Iste(this, YetkiIslemi.TartiliSatirSil, $"{satir.Urun}: {(satir.Tartili ? Sayi.Kg(satir.Miktar) : Sayi.Yaz(satir.Miktar, 3))} {satir.Birim}")) return;
        _liste.Remove(satir);
        Kaydet();
        Durum(satir.Urun + " listeden çıkarıldı.", BilgiYazi);
    }

    /// <summary>
    /// Empties the whole list after a confirmation, plus a permission check if any row is weighed.
    /// No slips are cut.
    /// </summary>
    private void Temizle()
    {
        if (_uretiliyor || _liste.Count == 0) return;
        if (!Mesaj.Sor(this, $"Üretim iptal edilsin mi?\r\nListedeki {_liste.Count} satırın tamamı silinir (fiş kesilmez).", "Üretim İptal")) return;
        var tartili = _liste.Count(s => s.Tartili);
        if (tartili > 0 && !Yetki.Iste(this, YetkiIslemi.TartiliSatirSil, "Listede " + tartili + " tartılmış satır var.")) return;
        // The undo stack is not cleared; GeriAl skips the stale ids.
        _liste.Clear();
        Kaydet();
        Durum("Üretim iptal edildi, liste boşaltıldı.", BilgiYazi);
    }

    /// <summary>Üretim notu girer; not kesilen fişlerin açıklamasına eklenir.</summary>
    private void UretimNotu()
    {
        // The dialog starts with the current note, so it can be edited or cleared.
        if (_uretiliyor) return;
        using var giris = new UretimNotuForm(_uretimNotu);
        if (giris.ShowDialog(this) != DialogResult.OK) return;
        _uretimNotu = giris.Not;
        // Updates the button so the note is visible without opening the dialog.
        NotTusunuYenile();
        Durum(_uretimNotu.Length > 0 ? "Üretim notu: " + _uretimNotu : "Üretim notu kaldırıldı.", BilgiYazi);
    }

    /// <summary>Düğme üzerinde notun varlığı kullanıcıya diyalogsuz da gösterilsin diye rengi ve metni değişir.</summary>
    private void NotTusunuYenile()
    {
        // The null check makes it safe to call before the designer controls exist.
        if (btnNot == null) return;
        var notlu = _uretimNotu.Length > 0;
        btnNot.Text = notlu ? "Üretim Notu ✔" : "Üretim Notu";
        // Green with a note, blue without; the text options are reapplied below.
        Gorunum.Boya(btnNot, notlu ? YesilRenk : MaviRenk, new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold));
        Sar(btnNot);
        btnNot.ToolTip = _uretimNotu; // üzerine gelindiğinde notun tamamı, diyalogsuz görmek için
    }

    // ========================================================================
    // Listeden seç: tüm reçetelerden ürün seçme
    // ========================================================================

    private void ListedenSec()
    {
        // Offers every active recipe, not only those with quick keys.
        if (_uretiliyor || !_yuklendi) return;
        using var secim = new ReceteSecForm("Listeden Seç", _receteler, true);
        // Goes through UrunTusu, so the usual choice between weighing and counting applies.
        if (secim.ShowDialog(this) == DialogResult.OK && secim.Secilen is { } secilen)
            UrunTusu(secilen);
    }

    // ========================================================================
    // Üretim
    // ========================================================================

    /// <summary>Listedeki hazır satırlar için üretim fişi keser; sevkHavuzuna ise üretilenler tartımlarıyla sevk havuzuna da atılır.</summary>
    private async Task UretAsync(bool sevkHavuzuna = false)
    {
        // Steps in order: pool permission, station and login check, ready rows, target deviation,
        // raw material stock, final confirmation, and then one slip per row.
        if (_uretiliyor || _liste.Count == 0) return;
        // The pool variant asks for its own permission before any other check.
        if (sevkHavuzuna && !Yetki.Iste(this, YetkiIslemi.UretVeSevkHavuzu, "Üretilenler tartımlarıyla sevk havuzuna atılacak (Lokasyona Sevk'te şubelere dağıtılır).")) return;
        var kullanici = AppState.Kullanici;
        if (!_config.IstasyonAyarlandiMi || kullanici == null)
        {
            Uyar("İstasyon ayarlanmamış ya da oturum yok; üretim yapılamaz.");
            return;
        }
        // Rows waiting to be weighed stay behind; failed rows are included, so they are tried
        // again.
        var satirlar = _liste.Where(s => !s.Bekliyor).ToList();
        var bekleyen = _liste.Count - satirlar.Count;
        if (satirlar.Count == 0)
        {
            Uyar("Üretilecek satır yok: hedefli satırlar henüz tartılmadı (satırı seçip TART).");
            return;
        }

        // Hedeften sapma payını aşan satırlar için onay
        var sapan = satirlar.Where(s => s.Hedef is > 0m && Math.Abs(s.Miktar - s.Hedef.Value) > s.Hedef.Value * HedefToleransi).ToList();
        // Example: target 10, amount 11 and 5% tolerance give 1 > 0.5, so the row is listed as
        // "%+10" and a permission check is needed.
        if (sapan.Count > 0)
        {
            // The percentage is signed, so over- and under-production can be told apart.
            var liste = string.Join(Environment.NewLine, sapan.Select(s => $"• {s.Urun}: {MiktarYaz(s, s.Miktar)} / hedef {MiktarYaz(s, s.Hedef!.Value)} {s.Birim} (%{((s.Miktar - s.Hedef.Value) * 100 / s.Hedef.Value):+0;-0})"));
            if (!Yetki.Sor(this, YetkiIslemi.HedefSapmasi, $"Sapma payını (%{HedefToleransi * 100:0}) aşan satır var:\r\n{liste}\r\n\r\nBu miktarlarla üretilsin mi?", "Hedeften sapma")) return;
        }

        // Hammadde stoğu kontrolü
        if (!await HammaddeYeterliMiAsync(satirlar)) return;

        // The confirmation warns that waiting rows will stay in the list and that the pool is
        // included in this run.
        if (!Mesaj.Sor(this, $"{satirlar.Count} satır üretilecek.\r\nLokasyon: {_config.VarsayilanLokasyonAdi}" + (sevkHavuzuna ? "\r\n\r\nÜretilenler tartımlarıyla SEVK HAVUZUNA da atılacak." : "") + (bekleyen > 0 ? $"\r\n\r\nTartılmamış {bekleyen} satır listede kalacak." : "") + "\r\n\r\nDevam edilsin mi?", sevkHavuzuna ? "Üret + Sevk Havuzu" : "Üret")) return;

        // Collected across rows, so pool results and failures can be reported once at the end.
        var havuza = new List<SevkHavuzParcasi>();
        var havuzHatasi = new List<string>();
        var uretilen = new List<SevkBelgeSatiri>(); // üretimden sonra yazdırma ekranı için

        // Set before the loop so every handler, the focus watchdog and closing are blocked while
        // slips are cut.
        _uretiliyor = true;
        KilitDurumu(true);
        var fabrika = AppState.BaglantiFabrikasi;
        var basarili = 0;
        var hatali = 0;
        // Iterates over the snapshot in satirlar, so removing done rows from _liste does not
        // disturb the loop.
        for (var i = 0; i < satirlar.Count; i++)
        {
            var s = satirlar[i];
            // The "Üretiliyor..." text and the focus show the operator which row is being
            // processed.
            s.Durum = "Üretiliyor...";
            s.Hatali = false;
            gvListe.RefreshData();
            SatiraGit(s);
            Durum($"Üretiliyor: {i + 1} / {satirlar.Count}  —  {s.Urun}", BilgiYazi);
            // The row id in brackets is written into the slip description, and the earlier-slip
            // lookup below searches for it.
            var isaret = "[" + s.Id + "]"; // kesilen fişe satır kimliği yazılır
            // Planned rows also get a plan tag, so the slip can be traced back to its plan line.
            var planIsareti = s.PlanDetayId is { } pd ? $" [P:{pd}]" : ""; // plan satırı varsa fişe etiketi yazılır
            try
            {
                // Bu satır için daha önce fiş kesilmişse tekrar kesilmez; lotu o fişten bulunur.
                string? onceki = await UretimeBaslaService.DahaOnceKesilenBelgeAsync(fabrika, isaret);
                // When an earlier slip is found, its document number is reused and the lot is
                // looked up; otherwise both are filled from the new slip.
                var belgeNo = onceki ?? "";
                var lot = onceki == null ? "" : await UretimeBaslaService.LotBulAsync(fabrika, isaret);

                if (onceki != null)
                    Log.Uyari("UretimeBasla", "Satırın fişi daha önce kesilmiş, tekrar kesilmedi", null, new { s.Id, Belge = onceki, s.Urun, s.Miktar });
                else
                {
                    // The description is the note (if any), a space and the row marker, then the
                    // plan tag, for example "note [id] [P:7]".
                    var fis = await UretimeBaslaService.FisOlusturAsync(fabrika, new UretimFisiIstegi
                    {
                        ReceteId = s.ReceteId,
                        Lokasyon = _config.VarsayilanLokasyon,
                        UretimMiktari = s.Miktar,
                        KodPc = _config.KodPc,
                        Kullanici = kullanici.Cari,
                        VarsayilanCari = _config.VarsayilanCari,
                        VarsayilanProje = SeciliProje,
                        KasaAd = _config.KasaAd,
                        Seri = _config.BelgeSeri,
                        Aciklama = (_uretimNotu.Length > 0 ? _uretimNotu + " " + isaret : isaret) + planIsareti,
                        AsamaKaydi = _config.AsamaKaydi
                    });
                    Log.Bilgi("UretimeBasla", "Üretim fişi kesildi", new { s.Id, fis.FisId, fis.BelgeNo, fis.Lot, s.ReceteId, s.Urun, s.Miktar, s.Birim, s.Hedef, s.PlanDetayId, Tartim = s.Tartimlar.Count, Lokasyon = _config.VarsayilanLokasyon, Personel = kullanici.Cari, Proje = SeciliProje, Not = _uretimNotu });
                    // The document number and lot are kept for the pool parts and the print
                    // screen.
                    belgeNo = fis.BelgeNo;
                    lot = fis.Lot;
                }

                // A pool failure does not fail the row: the slip is already cut, so the row is
                // still removed and counted as produced, and the failure is reported at the end.
                if (sevkHavuzuna)
                {
                    var parcalar = HavuzParcalari(s, belgeNo, lot);
                    if (SevkHavuzService.Ekle(parcalar))
                    {
                        havuza.AddRange(parcalar);
                        Log.Bilgi("UretimeBasla", "Sevk havuzuna atıldı", new { s.Id, s.Urun, belgeNo, Tartim = parcalar.Count, s.Miktar });
                    }
                    else havuzHatasi.Add($"{s.Urun} {Sayi.Yaz(s.Miktar, 3)} {s.Birim}");
                }

                // Stops without touching the list if the form was disposed during the awaits.
                if (IsDisposed) return; // form kapandıysa devam edilmez
                // Removed only after the slip exists or was found earlier.
                _liste.Remove(s);
                basarili++;
                // The print lines list individual weighings only when they add up to the amount,
                // the same rule as HavuzParcalari.
                uretilen.Add(new SevkBelgeSatiri
                {
                    BelgeNo = belgeNo, Lot = lot, Urun = s.Urun, Birim = s.Birim, Tartili = s.Tartili, Miktar = s.Miktar,
                    Tartimlar = s.Tartili && s.Tartimlar.Count > 0 && s.Tartimlar.Sum() == s.Miktar ? [.. s.Tartimlar] : [] // toplam tutmuyorsa tek parça kalsın
                });
            }
            catch (Exception hata)
            {
                // A failed row stays in the list with Hatali set and the error in Durum; the other
                // rows still proceed.
                Log.Hata("UretimeBasla", "Üretim fişi kesilemedi", hata, new { s.Id, s.ReceteId, s.Urun, s.Miktar, Lokasyon = _config.VarsayilanLokasyon });
                // No further changes are made once the form is gone.
                if (IsDisposed) return;
                s.Hatali = true;
                s.Durum = hata.Message.Replace("\r\n", " ");
                hatali++;
            }
            // Saved after every row, so a crash part-way leaves the saved list matching what was
            // done. Together with the earlier-slip check, this keeps a rerun from cutting a second
            // slip.
            gvListe.RefreshData();
            Kaydet();
        }
        // Unlocks before reporting, so the message boxes below do not leave the screen locked.
        _uretiliyor = false;
        KilitDurumu(false);
        // KilitDurumu enabled ÜRET for any non-empty list, and this brings it back in line with
        // the ready count.
        ToplamiYenile();
        BarkodaOdaklan();

        // The note is cleared only when every row succeeded, so a failed row keeps the note for
        // its retry.
        if (hatali == 0)
        {
            if (basarili > 0) Ses.Basari();
            Durum($"✔ {basarili} satır üretildi." + (havuza.Count > 0 ? $"  {havuza.Count} parça sevk havuzuna atıldı." : "") + (bekleyen > 0 ? $"  {bekleyen} hedefli satır tartılmayı bekliyor." : ""), BasariYazi);
            _uretimNotu = ""; // not bir sonraki üretime taşınmasın
            NotTusunuYenile();
        }
        else
        {
            // Failed rows are red in the grid, and the error text is shown in the Durum column.
            Durum($"{basarili} satır üretildi, {hatali} satır üretilemedi (kırmızı). Hata satırın Durum sütununda.", HataYazi);
            Ses.Hata();
        }
        // Pool failures are reported after the main status, separately from slip errors.
        if (havuzHatasi.Count > 0)
            Mesaj.Hata(this, "Üretim fişleri kesildi ama şu satırlar sevk havuzuna yazılamadı (log'a bakın):\r\n" + string.Join("\r\n", havuzHatasi.Select(x => "• " + x)) + "\r\n\r\nBunları Lokasyona Sevk'te tartarak ya da sayarak gönderin.", "Sevk Havuzu");

        // Ayar açıksa üretilenler için belge yazdırma ekranı açılır.
        if (_config.UretimSonrasiYazdir && uretilen.Count > 0 && !IsDisposed)
            await UretilenleriYazdirAsync(uretilen, kullanici.AdSoyad);
    }

    /// <summary>Üretilen satırlar için belge yazdırma ekranı.</summary>
    private async Task UretilenleriYazdirAsync(List<SevkBelgeSatiri> uretilen, string personel)
    {
        // Errors here are reported but never undo production, because the slips are already cut.
        try
        {
            string firma = "";
            // A missing company name is tolerated; the document is printed with an empty name.
            try { firma = await new FirmaService(AppState.BaglantiFabrikasi).TabelaAdiAsync(); }
            catch (Exception hata) { Log.Uyari("UretimeBasla", "Firma adı okunamadı (yazdırma)", hata); }
            if (IsDisposed) return;
            // The whole document uses the first produced row's document number, even when several
            // slips were cut.
            using var baski = new SevkYazdirForm(new SevkBelgesi
            {
                Uretim = true, BelgeNo = uretilen[0].BelgeNo, Tarih = DateTime.Now, Firma = firma,
                Kaynak = _config.VarsayilanLokasyonAdi, Personel = personel, Satirlar = uretilen
            });
            baski.ShowDialog(this);
        }
        catch (Exception hata)
        {
            Log.Hata("UretimeBasla", "Üretim yazdırma penceresi açılamadı", hata);
            Mesaj.Hata(this, "Yazdırma penceresi açılamadı:\r\n" + hata.Message, "Yazdır");
        }
        // Returns focus after the print dialog or the error box.
        BarkodaOdaklan();
    }

    /// <summary>Üretilen satırı sevk havuzu parçalarına böler: tartımların toplamı miktarı tutuyorsa her tartım ayrı parça, değilse tek parça.</summary>
    private static List<SevkHavuzParcasi> HavuzParcalari(UretimSatiri s, string belgeNo, string lot)
    {
        // Example: weighings 2.5 and 3.0 with an amount of 5.5 give parts "id-1" and "id-2". If
        // they do not add up, one part carries the whole amount, and parts of zero or less are
        // left out.
        var parcalar = s.Tartili && s.Tartimlar.Count > 0 && s.Tartimlar.Sum() == s.Miktar ? s.Tartimlar : [s.Miktar];
        return parcalar.Select((m, i) => new SevkHavuzParcasi { Id = $"{s.Id}-{i + 1}", StokId = s.StokId, Urun = s.Urun, Birim = s.Birim, Tartili = s.Tartili, Miktar = m, BelgeNo = belgeNo, Lot = lot }).Where(p => p.Miktar > 0m).ToList();
    }

    /// <summary>Reçetelerdeki hammaddelerin stoğu üretime yetiyor mu? Yetmezse onay ya da yetki istenir. Sorgu hata verirse üretim engellenmez (log'lanır).</summary>
    private async Task<bool> HammaddeYeterliMiAsync(List<UretimSatiri> satirlar)
    {
        // Shown while the query runs, because the check can take noticeable time.
        Durum("Hammadde stoğu kontrol ediliyor...", BilgiYazi);
        List<HammaddeEksigi> eksikler;
        try
        {
            // Sends one request per row, with recipe and amount, for the station's location.
            eksikler = await new HammaddeYeterlilikService(AppState.BaglantiFabrikasi)
                .EksikleriBulAsync(satirlar.Select(s => new UretimTalebi(s.ReceteId, s.Miktar)).ToList(), _config.VarsayilanLokasyon);
        }
        catch (Exception hata)
        {
            Log.Uyari("UretimeBasla", "Hammadde stoğu kontrol edilemedi; üretim engellenmedi", hata);
            // A failed check lets production go ahead, so an unavailable service does not stop the
            // line.
            return true;
        }
        // Returns false so UretAsync stops when the form closed during the query.
        if (IsDisposed) return false; // sorgu beklerken form kapanmış olabilir
        if (eksikler.Count == 0)
        {
            // Clears the checking message when stock is sufficient.
            Durum("", BilgiYazi);
            return true;
        }
        // One line per missing material: required, in stock, and the shortfall.
        var liste = string.Join(Environment.NewLine, eksikler.Select(e => $"• {e.Ad} ({e.Lokasyon}): gereken {MiktarYaz(e.Gereken)} {e.Birim}, stok {MiktarYaz(e.Stok)} — eksik {MiktarYaz(e.Eksik)}"));
        // Logged before asking, so the attempt is on record even if the user declines.
        Log.Uyari("UretimeBasla", "Yetersiz hammadde ile üretim istendi", null, new { Eksikler = eksikler.Select(e => new { e.StokId, e.Ad, e.Lokasyon, e.Gereken, e.Stok }), Personel = AppState.Kullanici?.Cari });
        // Herkesin yapabildiği işlemde yalnız onay sorulur, aksi halde yetkili onayı istenir.
        var devam = YetkiService.Seviye(AppState.Kullanici?.Cari ?? 0, YetkiIslemi.YetersizHammadde) == YetkiSeviyesi.Serbest
            ? Mesaj.Sor(this, "Hammadde stoğu yetmiyor:\r\n" + liste + "\r\n\r\nYine de üretilsin mi? (Stok eksiye düşer.)", "Yetersiz hammadde")
            : Yetki.Iste(this, YetkiIslemi.YetersizHammadde, "Hammadde stoğu yetmiyor:\r\n" + liste);
        // Declining leaves a red reason; continuing clears the status.
        Durum(devam ? "" : "Üretim yapılmadı: hammadde stoğu yetersiz.", devam ? BilgiYazi : HataYazi);
        return devam;
    }

    /// <summary>
    /// Disables every input path, but not the Kapat button; closing during production is cancelled
    /// in Kapaniyor.
    /// </summary>
    private void KilitDurumu(bool kilitli)
    {
        tileUrunler.Enabled = !kilitli;
        pnlGruplar.Enabled = !kilitli;
        txtBarkod.Enabled = !kilitli;
        lkpProje.Enabled = !kilitli;
        foreach (var tus in _islemTuslari) tus.Enabled = !kilitli;
        // The re-enable only checks that the list is not empty; ToplamiYenile then applies the
        // ready-count rule.
        btnUret.Enabled = !kilitli && _liste.Count > 0;
    }

    /// <summary>
    /// Cancels closing while slips are being cut, so the loop is not cut off part-way.
    /// </summary>
    private void Kapaniyor(object? s, System.Windows.Forms.FormClosingEventArgs e)
    {
        if (_uretiliyor)
        {
            e.Cancel = true;
            Uyar("Üretim sürerken ekran kapatılamaz.");
        }
    }

    /// <summary>
    /// All status text goes through here; the colour is set before the text.
    /// </summary>
    private void Durum(string metin, System.Drawing.Color renk)
    {
        lblDurum.Appearance.ForeColor = renk;
        lblDurum.Text = metin;
    }

    /// <summary>
    /// Marks the message as an error with "✖" and plays the error sound.
    /// </summary>
    private void Uyar(string metin)
    {
        Durum("✖ " + metin, HataYazi);
        Ses.Hata();
    }

    /// <summary>Boş değer yerine "-", dolu değer kırpılmış.</summary>
    internal static string BosIseTire(string? s) => string.IsNullOrWhiteSpace(s) ? "-" : s.Trim();

    /// <summary>Satırın tartılı olmasına göre kg ya da adet biçimi.</summary>
    internal static string MiktarYaz(UretimSatiri s, decimal d) => s.Tartili ? Sayi.Kg(d) : Sayi.Yaz(d, 3);

    /// <summary>
    /// Up to three decimals without trailing zeros, in Turkish style: 1234.5 appears as "1.234,5".
    /// </summary>
    internal static string MiktarYaz(decimal d) => d.ToString("#,0.###", Turkce);

}
