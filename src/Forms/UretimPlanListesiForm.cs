/*
 * Lists production plans for a date range and location, shows the focused plan's product lines,
 * and adds eligible lines to the Üretime Başla list. The constructor wires the control events. The
 * Shown handler loads locations first, then sets _hazir and loads plans, so editor changes made
 * during setup start no load. Date and location changes go through PlanlariYukleAsync, which tags
 * each request with _istekNo, drops stale results and then calls SatirlariGosterAsync. Plan lines
 * are cached per plan id in _satirlar, and UretimeGonderAsync reads only from that cache.
 */
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms;

/// <summary>
/// ÜRETİM → PLAN LİSTESİ: üretim planlarını seçilen tarih aralığına ve lokasyona göre listeler; plan seçilince
/// üzerindeki mamul satırlarını alt gridde gösterir.
///
///   Üst  : Başlık, tarih aralığı, tarih kısayolları, lokasyon filtresi, durum satırı ve Geri.
///   Orta : Planlar (tarih, lokasyon, hazırlayan, proje, açıklama, kalem sayısı).
///   Alt  : Seçili planın mamul satırları — mamul, reçete, miktar, ek miktar, toplam, üretilen, kalan, birim,
///          durum, müşteri, sipariş, sipariş onayı, sipariş durumu, termin ve açıklama. Bu satırlar
///          "Üretime Gönder" ile Üretime Başla listesine (tartılmamış, hedefli) eklenir. Reçetesiz/pasif satırlar
///          kırmızı, tamamlananlar yeşil boyanır.
/// </summary>
public class UretimPlanListesiForm : DevExpress.XtraEditors.XtraForm
{
    // Sipariş belge durumu metinleri.
    private const string RedEdildi = "Red Edildi";
    /// <summary>
    /// Both status constants are compared with ordinary string equality, so any other spelling,
    /// casing or an empty status counts as not accepted and not rejected.
    /// </summary>
    private const string KabulEdildi = "Kabul Edildi";

    // Reçetesi olmayan ya da pasif satırların zemin rengi.
    private static readonly System.Drawing.Color UretilemezZemin = System.Drawing.ColorTranslator.FromHtml("#FDECEA");

    /// <summary>Lokasyon listesindeki "(Tüm lokasyonlar)" sanal satırının kimliği; seçiliyken lokasyon filtresi
    /// gönderilmez.</summary>
    private const long TumLokasyonlar = 0;
    /// <summary>
    /// Used for every date formatted in this form: the status range, the plan label and the line
    /// source description.
    /// </summary>
    private static readonly System.Globalization.CultureInfo Turkce = new("tr-TR");

    /// <summary>
    /// Supplies plans for a date range and optional location, and the lines of one plan by id.
    /// </summary>
    private readonly IUretimPlanService _servis;
    /// <summary>
    /// Used here only to fetch the location list.
    /// </summary>
    private readonly IIstasyonService _istasyon;

    /// <summary>true iken tarih/lokasyon değişimleri <see cref="PlanlariYukleAsync"/>'i tetikler. Açılışta
    /// lokasyonlar yüklenince true olur; tarihler topluca atanırken geçici olarak false yapılır.</summary>
    private bool _hazir;

    /// <summary>Ardışık yüklemelerde eski isteğin sonucu ekrana basılmaz.</summary>
    private int _istekNo;

    // Plan başlığına göre satırların cache'i — aynı plan tekrar seçilince yeniden yüklenmez.
    private readonly Dictionary<long, List<UretimPlanSatir>> _satirlar = new();

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.PanelControl pnlUst;
    private DevExpress.XtraEditors.LabelControl lblBaslik;
    private DevExpress.XtraEditors.DateEdit dtBaslangic;
    private DevExpress.XtraEditors.LabelControl lblTire;
    private DevExpress.XtraEditors.DateEdit dtBitis;
    private DevExpress.XtraEditors.SimpleButton btnBugun;
    private DevExpress.XtraEditors.SimpleButton btnDun;
    private DevExpress.XtraEditors.SimpleButton btnSon7Gun;
    private DevExpress.XtraEditors.SimpleButton btnBuAy;
    private DevExpress.XtraEditors.LookUpEdit lkpLokasyon;
    private DevExpress.XtraEditors.LabelControl lblDurum;
    private DevExpress.XtraEditors.SimpleButton btnGeri;
    private DevExpress.XtraEditors.SplitContainerControl split;
    private DevExpress.XtraGrid.GridControl gridPlan;
    private DevExpress.XtraGrid.Views.Grid.GridView gvPlan;
    private DevExpress.XtraGrid.Columns.GridColumn colPlanTarih;
    private DevExpress.XtraGrid.Columns.GridColumn colPlanLokasyon;
    private DevExpress.XtraGrid.Columns.GridColumn colPlanHazirlayan;
    private DevExpress.XtraGrid.Columns.GridColumn colPlanProje;
    private DevExpress.XtraGrid.Columns.GridColumn colPlanAciklama;
    private DevExpress.XtraGrid.Columns.GridColumn colPlanKalem;
    private DevExpress.XtraEditors.PanelControl pnlDetayUst;
    private DevExpress.XtraEditors.LabelControl lblPlan;
    private DevExpress.XtraEditors.SimpleButton btnUret;
    private DevExpress.XtraGrid.GridControl gridSatir;
    private DevExpress.XtraGrid.Views.Grid.GridView gvSatir;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirSec;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repSatirSec;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirMamulKod;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirMamulAd;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirRecete;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirMiktar;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirEkMiktar;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirToplam;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirUretilen;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirKalan;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirDurum;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirBirim;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirCari;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirSiparis;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirOnay;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirSiparisDurum;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirTermin;
    private DevExpress.XtraGrid.Columns.GridColumn colSatirAciklama;

    /// <summary>
    /// Builds both services on the shared connection factory in AppState.
    /// </summary>
    public UretimPlanListesiForm()
        : this(new UretimPlanService(AppState.BaglantiFabrikasi), new IstasyonService(AppState.BaglantiFabrikasi))
    {
    }

    /// <summary>
    /// InitializeComponent must run first, because every later step touches the controls it
    /// creates.
    /// </summary>
    public UretimPlanListesiForm(IUretimPlanService servis, IIstasyonService istasyon)
    {
        _servis = servis;
        _istasyon = istasyon;

        InitializeComponent();

        if (Program.UygulamaIkonu is { } simge)
        {
            IconOptions.Icon = simge;
        }

        Gorunum.TasarimiUygula(this);
        Gorunum.EsitBol(this, split);
        Gorunum.SeridiSigdir(pnlUst, btnGeri);

        // Both dates start at today. The change handlers are attached further down, so these
        // assignments start no load.
        dtBaslangic.DateTime = DateTime.Today;
        dtBitis.DateTime = DateTime.Today;
        // Sets the display and value members before Shown assigns the data source, so EditValue
        // holds a location id.
        LokasyonListesiniHazirla();

        SatirRenkleriniKur();
        // colSatirSec is bound to the Secili field, which UretimeGonderAsync reads to choose
        // between the checked lines and all lines.
        Gorunum.SecimSutunuKur(gvSatir, colSatirSec, null);

        // LokasyonlariYukleAsync sets lkpLokasyon.EditValue while _hazir is still false, so that
        // change is ignored and exactly one plan load follows.
        Shown += async (_, _) =>
        {
            // Lokasyon listesi yüklenince istasyonun kendi lokasyonu ön seçili gelir; ardından planlar yüklenir.
            await LokasyonlariYukleAsync();
            _hazir = true;
            await PlanlariYukleAsync();
        };
        // TarihDegistiAsync returns early while _hazir is false, so bulk or corrective date
        // assignments do not trigger loads.
        dtBaslangic.EditValueChanged += async (_, _) => await TarihDegistiAsync(baslangicDegisti: true);
        dtBitis.EditValueChanged += async (_, _) => await TarihDegistiAsync(baslangicDegisti: false);
        // Same guard as the date editors: a location change reloads plans only after startup has
        // finished.
        lkpLokasyon.EditValueChanged += async (_, _) =>
        {
            if (_hazir)
            {
                await PlanlariYukleAsync();
            }
        };

        // Tarih kısayolları — değerleri set edip PlanlariYukleAsync çağıran TarihAraligiAtaAsync üzerinden.
        btnBugun.Click += async (_, _) => await TarihAraligiAtaAsync(DateTime.Today, DateTime.Today);
        btnDun.Click += async (_, _) => await TarihAraligiAtaAsync(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(-1));
        // Minus six days plus today gives seven days inclusive; if today is day 10, the range is
        // day 4 to day 10.
        btnSon7Gun.Click += async (_, _) => await TarihAraligiAtaAsync(DateTime.Today.AddDays(-6), DateTime.Today);
        btnBuAy.Click += async (_, _) =>
        {
            var (basla, bit) = Gorunum.BuAy();
            await TarihAraligiAtaAsync(basla, bit);
        };

        // Each change of the focused plan refreshes the lower grid, served from the cache when
        // that plan was loaded before.
        gvPlan.FocusedRowChanged += async (_, _) => await SatirlariGosterAsync();
        btnUret.Click += async (_, _) => await UretimeGonderAsync();
        btnGeri.Click += (_, _) => Close();
        // Escape reaches this handler even when a child control has focus, because
        // InitializeComponent sets KeyPreview.
        KeyDown += (_, e) =>
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                Close();
            }
        };
    }

    /// <summary>Lokasyon seçicisinin görünen/değer alanlarını ve tek sütununu kurar.</summary>
    private void LokasyonListesiniHazirla()
    {
        // ValueMember is Id, so EditValue is a long id; PlanlariYukleAsync depends on that through
        // its `is long` test.
        var lok = lkpLokasyon.Properties;
        lok.DisplayMember = nameof(Lokasyon.Ad);
        lok.ValueMember = nameof(Lokasyon.Id);
        lok.Columns.Clear();
        // Only the name column is shown, and the dropdown header is turned off in
        // InitializeComponent.
        lok.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo(nameof(Lokasyon.Ad), "Lokasyon"));
    }

    /// <summary>Satır renkleri: reçetesi olmayan/pasif satırlar açık kırmızı zemin, üretimi tamamlananlar açık
    /// yeşil. Onaysız siparişler ve reddedilmiş sipariş durumu kalın kırmızı, kabul edilmemiş sipariş durumu
    /// turuncu yazılır.</summary>
    private void SatirRenkleriniKur()
    {
        var grid = gvSatir;
        grid.RowStyle += (_, e) =>
        {
            // Negative handles are not data rows, and anything that is not a plan line keeps the
            // default look.
            if (e.RowHandle < 0 || grid.GetRow(e.RowHandle) is not UretimPlanSatir satir)
            {
                return;
            }

            // The missing-recipe check comes first, so an inactive line stays red even if it is
            // also complete. HighPriority lets this style win over the focused and selected row
            // look.
            if (!satir.ReceteAktif)
            {
                e.Appearance.BackColor = UretilemezZemin;
                e.Appearance.ForeColor = System.Drawing.Color.Firebrick;
                e.HighPriority = true;
            }
            else if (satir.Uretilen > 0m && satir.Kalan <= 0m)
            {
                // Green needs both output and nothing left: Uretilen 50 and Kalan 0 is green,
                // while Uretilen 0 and Kalan 0 keeps the default look.
                e.Appearance.BackColor = System.Drawing.ColorTranslator.FromHtml("#E6F4EA");
                e.Appearance.ForeColor = System.Drawing.Color.DarkGreen;
            }
        };

        // Runs per cell; the type test alone filters out non-data rows here.
        grid.RowCellStyle += (_, e) =>
        {
            if (grid.GetRow(e.RowHandle) is not UretimPlanSatir satir)
            {
                return;
            }

            // SiparisOnayli is a nullable bool, so only an explicit false turns the approval cell
            // red; a line with no order (null) is left alone.
            if ((e.Column == colSatirOnay && satir.SiparisOnayli == false)
                || (e.Column == colSatirSiparisDurum && satir.SiparisDurumu == RedEdildi))
            {
                e.Appearance.ForeColor = System.Drawing.Color.Firebrick;
                // The bold font is derived from the cell's current font, so size and family stay
                // the same.
                e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
            }
            else if (e.Column == colSatirSiparisDurum && satir.SiparisOnayli.HasValue && satir.SiparisDurumu != KabulEdildi)
            {
                // Orange marks a linked order whose status is anything but accepted, including
                // empty; rejected was already caught by the branch above.
                e.Appearance.ForeColor = System.Drawing.Color.DarkOrange;
            }
        };
    }

    /// <summary>
    /// Seçili planın satırlarını — en az bir onay kutusu işaretliyse seçilenleri, yoksa tüm satırları —
    /// "Üretime Başla" listesine ekler. Yalnız reçetesi aktif, kalanı olan ve siparişi reddedilmemiş satırlar
    /// gönderilir. Onaysız ya da belge durumu "Kabul Edildi" olmayan siparişe bağlı satırlar için yetki istenir;
    /// yetki verilmezse bu satırlar atlanır.
    /// </summary>
    private async Task UretimeGonderAsync()
    {
        // Lines come only from the cache, so a plan whose lines are still loading or failed to
        // load gets the same warning as no plan.
        if (gvPlan.GetFocusedRow() is not UretimPlanOzet plan || !_satirlar.TryGetValue(plan.Id, out var planSatirlari))
        {
            Mesaj.Uyari(this, "Önce bir plan seçin.", "Üretime Gönder");
            return;
        }

        var secililer = planSatirlari.Where(s => s.Secili).ToList();
        // With five lines and two checked, only those two are candidates; with none checked, all
        // five are.
        var aday = secililer.Count > 0 ? secililer : planSatirlari;
        // A candidate is sent only if its recipe is active, something remains and its order is not
        // rejected.
        var gonderilecek = aday.Where(s => s.ReceteAktif && s.Kalan > 0m && s.SiparisDurumu != RedEdildi).ToList();
        // These three counts are taken over the candidates, not the sent list, and exist only for
        // the summary message.
        var receteliYok = aday.Count(s => !s.ReceteAktif);
        var zatenTamam = aday.Count(s => s.ReceteAktif && s.Kalan <= 0m);
        var siparisReddedilmis = aday.Count(s => s.ReceteAktif && s.Kalan > 0m && s.SiparisDurumu == RedEdildi);
        var izinsiz = 0;

        // Only an explicit false needs permission; lines with no order (null) pass without asking.
        var onaysiz = gonderilecek.Where(s => s.SiparisOnayli == false).ToList();
        if (onaysiz.Count > 0)
        {
            // If permission is refused, the listed lines are removed and counted; if it is
            // granted, they stay.
            if (!Yetki.Iste(this, YetkiIslemi.OnaysizSiparisUretimi,
                    "Onaysız siparişe bağlı plan satırları:" + Environment.NewLine + string.Join(Environment.NewLine,
                        onaysiz.Select(s => $"• {s.MamulAd}: {s.Kalan:#,0.###} {s.Birim} (sipariş {s.SiparisNo})"))))
            {
                gonderilecek = gonderilecek.Except(onaysiz).ToList();
                izinsiz = onaysiz.Count;
            }
        }

        // Built after the first prompt, so lines dropped there are not asked about again. An
        // unapproved line that was allowed through still has a value here and is asked again when
        // its status is not accepted.
        var kabulsiz = gonderilecek.Where(s => s.SiparisOnayli.HasValue && s.SiparisDurumu != KabulEdildi).ToList();
        var kabulYetkisiz = 0;
        if (kabulsiz.Count > 0)
        {
            // An empty order status is shown as "durum yok" in the permission text.
            if (!Yetki.Iste(this, YetkiIslemi.KabulEdilmemisSiparisUretimi,
                    "Belge durumu \"Kabul Edildi\" olmayan siparişe bağlı plan satırları:" + Environment.NewLine + string.Join(Environment.NewLine,
                        kabulsiz.Select(s => $"• {s.MamulAd}: {s.Kalan:#,0.###} {s.Birim} (sipariş {s.SiparisNo}, {(s.SiparisDurumu.Length > 0 ? s.SiparisDurumu : "durum yok")})"))))
            {
                gonderilecek = gonderilecek.Except(kabulsiz).ToList();
                kabulYetkisiz = kabulsiz.Count;
            }
        }

        // Reached when filtering and refused permissions leave nothing to send.
        if (gonderilecek.Count == 0)
        {
            Mesaj.Uyari(this, "Gönderilecek satır yok: seçilen satırlar tamamlanmış, reçetesiz ya da onaysız/reddedilmiş siparişe bağlı.", "Üretime Gönder");
            return;
        }

        // Plan istasyonun lokasyonundan farklı bir lokasyona aitse gönderimden önce onay istenir.
        long istasyonLokasyonu = AppState.Config.VarsayilanLokasyon;
        // A value of 0 on either side skips the question; only two positive, different location
        // ids ask for confirmation.
        if (istasyonLokasyonu > 0 && plan.LokasyonId > 0 && plan.LokasyonId != istasyonLokasyonu
            && !Mesaj.Sor(this, $"Bu plan \"{plan.Lokasyon}\" lokasyonu için; bu istasyon \"{AppState.Config.VarsayilanLokasyonAdi}\" lokasyonunda üretir.{Environment.NewLine}{Environment.NewLine}Yine de gönderilsin mi?", "Üretime Gönder"))
        {
            return;
        }

        // Each line is added unweighed (Miktar 0) with the remaining amount as its target. An
        // empty unit becomes "adet", and a unit containing "kg" in any case marks the line as
        // weighed. The description reads "Plan dd.MM · sipariş <no> · <customer>", dropping the
        // parts that are empty.
        var satirlar = gonderilecek.Select(s => new UretimSatiri
        {
            ReceteId = s.ReceteId,
            StokId = s.MamulId,
            Urun = s.MamulAd,
            Birim = string.IsNullOrEmpty(s.Birim) ? "adet" : s.Birim,
            Miktar = 0m,
            Tartili = s.Birim.Contains("kg", StringComparison.OrdinalIgnoreCase),
            Hedef = s.Kalan,
            PlanDetayId = s.Id,
            Kaynak = "Plan",
            KaynakAciklama = "Plan " + plan.Tarih.ToString("dd.MM", Turkce)
                + (s.SiparisNo.Length > 0 ? " · sipariş " + s.SiparisNo : "")
                + (s.Cari.Length > 0 ? " · " + s.Cari : ""),
        }).ToList();

        // ListeyeEkle returns how many lines were added and how many were already listed. On an
        // exception, the error is logged and shown, and nothing else changes.
        int eklenen, zaten;
        try
        {
            (eklenen, zaten) = UretimeBaslaService.ListeyeEkle(satirlar);
        }
        catch (Exception hata)
        {
            Log.Hata("UretimPlanListesi", "Plan satırları Üretime Başla listesine eklenemedi", hata, new { PlanId = plan.Id });
            Mesaj.Hata(this, "Üretime Başla listesine eklenemedi: " + hata.Message, "Üretime Gönder");
            return;
        }

        // The log records each sent line's plan detail id, product and target.
        Log.Bilgi("UretimPlanListesi", "Plan satırları üretime gönderildi", new
        {
            PlanId = plan.Id,
            Eklenen = eklenen,
            ZatenListede = zaten,
            Satirlar = satirlar.Select(s => new { s.PlanDetayId, s.Urun, s.Hedef }),
        });

        // With 3 added, 1 already listed and 2 without a recipe, the message has three lines; each
        // zero count adds nothing.
        string sonuc = $"{eklenen} satır Üretime Başla listesine eklendi (tartılmamış, hedefli).";
        if (zaten > 0)
        {
            sonuc += $"{Environment.NewLine}{zaten} satır zaten listedeydi.";
        }
        if (zatenTamam > 0)
        {
            sonuc += $"{Environment.NewLine}{zatenTamam} satır tamamlanmış, gönderilmedi.";
        }
        if (receteliYok > 0)
        {
            sonuc += $"{Environment.NewLine}{receteliYok} satırın reçetesi yok, gönderilmedi.";
        }
        if (izinsiz > 0)
        {
            sonuc += $"{Environment.NewLine}{izinsiz} satır onaysız siparişe bağlı, gönderilmedi (yetki yok).";
        }
        if (kabulYetkisiz > 0)
        {
            sonuc += $"{Environment.NewLine}{kabulYetkisiz} satırın siparişi kabul edilmemiş, gönderilmedi (yetki yok).";
        }
        if (siparisReddedilmis > 0)
        {
            sonuc += $"{Environment.NewLine}{siparisReddedilmis} satırın siparişi reddedilmiş, gönderilmedi.";
        }

        // The cache entry is dropped only when the user opens Üretime Başla. Otherwise the cached
        // Uretilen and Kalan values stay as they were.
        if (Mesaj.Sor(this, sonuc + Environment.NewLine + Environment.NewLine + "Üretime Başla şimdi açılsın mı?", "Üretime Gönder"))
        {
            using (var ekran = new UretimeBaslaForm())
            {
                ekran.ShowDialog(this);
            }

            // Üretime Başla'dan dönülünce plan satırlarının üretilen/kalan değerleri değişmiş olabilir —
            // cache temizlenip yeniden çekilir.
            _satirlar.Remove(plan.Id);
            await SatirlariGosterAsync();
        }
    }

    /// <summary>
    /// Lokasyon filtresi. "Tüm lokasyonlar" sanal satırı + istasyonun lokasyonları; ön seçim istasyonun
    /// ayarlı lokasyonuna düşer, bulunamazsa "tüm lokasyonlar". Çekilemezse yalnız sanal satır kullanılır ve
    /// durum mesajında belirtilir.
    /// </summary>
    private async Task LokasyonlariYukleAsync()
    {
        // The virtual all-locations row always comes first, so the list is never empty even when
        // the fetch fails.
        var liste = new List<Lokasyon> { new() { Id = TumLokasyonlar, Ad = "(Tüm lokasyonlar)" } };
        try
        {
            liste.AddRange(await _istasyon.LokasyonListesiAsync());
        }
        catch (Exception hata)
        {
            Log.Uyari("UretimPlanListesi", "Lokasyon listesi yüklenemedi", hata);
            // The form may have been closed during the await; its controls are then not touched.
            if (IsDisposed)
            {
                return;
            }

            Durum("⚠ Lokasyon listesi alınamadı; tüm lokasyonlar gösteriliyor.", System.Drawing.Color.DarkOrange);
        }

        if (IsDisposed)
        {
            return;
        }

        lkpLokasyon.Properties.DataSource = liste;
        // İstasyonun ayarlı lokasyonu listede varsa ön seçili gelir.
        long istasyonLokasyonu = AppState.Config.VarsayilanLokasyon;
        // Falls back to all locations when the configured location is not in the list, for example
        // after a failed fetch.
        lkpLokasyon.EditValue = liste.Any(l => l.Id == istasyonLokasyonu) ? istasyonLokasyonu : TumLokasyonlar;
    }

    /// <summary>
    /// Tarih kısayolları için: <c>_hazir</c> geçici olarak false yapılıp iki tarih atanır, sonra tekrar true'ya
    /// çekilip tek <c>PlanlariYukleAsync</c> çağrısı yapılır.
    /// </summary>
    private async Task TarihAraligiAtaAsync(DateTime baslangic, DateTime bitis)
    {
        // With _hazir false, both date assignments hit the early return in TarihDegistiAsync, so
        // the shortcut causes one load instead of two.
        _hazir = false;
        dtBaslangic.DateTime = baslangic;
        dtBitis.DateTime = bitis;
        _hazir = true;
        await PlanlariYukleAsync();
    }

    /// <summary>
    /// Başlangıç/bitiş değişimi: başlangıç bitişten sonraysa diğer taraf değiştirilen tarihe eşitlenir; ardından
    /// planlar yüklenir.
    /// </summary>
    private async Task TarihDegistiAsync(bool baslangicDegisti)
    {
        if (!_hazir)
        {
            return;
        }

        // If the end is day 10 and the start is set to day 15, the end becomes day 15. If the end
        // is set to day 3 while the start is day 5, the start becomes day 3.
        if (dtBaslangic.EditValue is DateTime basla && dtBitis.EditValue is DateTime bit && basla > bit)
        {
            // Guards the corrective assignment so its change event does not start a second load
            // before the one below.
            _hazir = false;
            if (baslangicDegisti)
            {
                dtBitis.EditValue = basla;
            }
            else
            {
                dtBaslangic.EditValue = bit;
            }
            _hazir = true;
        }

        await PlanlariYukleAsync();
    }

    /// <summary>Tarih ve lokasyon filtresindeki planları yükler; ardışık isteklerde yalnız sonuncunun sonucu
    /// gösterilir.</summary>
    private async Task PlanlariYukleAsync()
    {
        // A cleared date editor yields a null EditValue, so no query runs until both dates are
        // set.
        if (dtBaslangic.EditValue is not DateTime baslangic || dtBitis.EditValue is not DateTime bitis)
        {
            Durum("Tarih aralığı seçin.", System.Drawing.Color.DimGray);
            return;
        }

        // The all-locations id 0, or no selection, sends a null filter to the service.
        long? lokasyon = lkpLokasyon.EditValue is long secili && secili != TumLokasyonlar ? secili : null;
        // The counter is bumped before the await. If call A gets 4 and call B gets 5, A's late
        // result fails the check and is dropped.
        int istek = ++_istekNo;

        Durum("Planlar yükleniyor...", System.Drawing.Color.DimGray);
        List<UretimPlanOzet> planlar;
        try
        {
            planlar = await _servis.PlanlarAsync(baslangic, bitis, lokasyon);
        }
        catch (Exception hata)
        {
            Log.Hata("UretimPlanListesi", "Üretim planları yüklenemedi", hata, new { baslangic, bitis, lokasyon });
            // Errors from stale requests are still logged but not shown, so they cannot overwrite
            // a newer status.
            if (IsDisposed || istek != _istekNo)
            {
                return;
            }

            Durum("✖ Planlar yüklenemedi: " + hata.Message.Replace(Environment.NewLine, " "), System.Drawing.Color.Firebrick);
            return;
        }

        if (IsDisposed || istek != _istekNo)
        {
            return;
        }

        gridPlan.DataSource = planlar;
        Gorunum.SonaGit(gvPlan);
        // A single day shows one date; otherwise the start and end are joined with a dash.
        string aralik = baslangic.Date == bitis.Date
            ? baslangic.ToString("dd.MM.yyyy", Turkce)
            : baslangic.ToString("dd.MM.yyyy", Turkce) + " – " + bitis.ToString("dd.MM.yyyy", Turkce);
        // The kalem total is the sum of KalemSayisi over the loaded plans.
        Durum(planlar.Count > 0
            ? $"{aralik}: {planlar.Count} plan, {planlar.Sum(p => p.KalemSayisi)} kalem"
            : $"{aralik} için plan yok.", System.Drawing.Color.DimGray);
        // Refreshes the lower grid for the plan now focused, or clears it when the new list is
        // empty.
        await SatirlariGosterAsync();
    }

    /// <summary>Alt panel: seçili planın mamul satırları. Cache varsa anında; yoksa yüklenip cache'e alınır.
    /// Reçetesi olmayan ya da pasif satır varsa sayısı durum satırında bildirilir.</summary>
    private async Task SatirlariGosterAsync()
    {
        // Also covers an empty plan grid, which leaves the lower panel blank.
        if (gvPlan.GetFocusedRow() is not UretimPlanOzet plan)
        {
            gridSatir.DataSource = null;
            lblPlan.Text = "Plan seçin";
            return;
        }

        lblPlan.Text = plan.Tarih.ToString("dd.MM.yyyy", Turkce) + " planı"
            + (string.IsNullOrWhiteSpace(plan.Aciklama) ? "" : " — " + plan.Aciklama);
        if (!_satirlar.TryGetValue(plan.Id, out var satirlar))
        {
            // Cleared while loading, so the previous plan's lines never appear under the new
            // plan's title.
            gridSatir.DataSource = null;
            try
            {
                satirlar = await _servis.SatirlarAsync(plan.Id);
            }
            catch (Exception hata)
            {
                Log.Hata("UretimPlanListesi", "Plan satırları yüklenemedi", hata, new { PlanId = plan.Id });
                if (IsDisposed)
                {
                    return;
                }

                Durum("✖ Plan satırları yüklenemedi: " + hata.Message.Replace(Environment.NewLine, " "), System.Drawing.Color.Firebrick);
                return;
            }

            if (IsDisposed)
            {
                return;
            }

            // Cached even if focus has moved, so returning to this plan later needs no fetch.
            _satirlar[plan.Id] = satirlar;
            // If another plan was focused during the await, that plan's own call fills the grid,
            // so this stale result is not shown.
            if ((gvPlan.GetFocusedRow() as UretimPlanOzet)?.Id != plan.Id)
            {
                return; // Yüklenirken başka plan seçilmiş.
            }
        }

        gridSatir.DataSource = satirlar;

        // This warning replaces the plan count message; when every line has an active recipe, the
        // status label is left as it was.
        int receteliDegil = satirlar.Count(s => !s.ReceteAktif);
        if (receteliDegil > 0)
        {
            Durum($"⚠ Bu planda reçetesi olmayan ya da pasif {receteliDegil} satır var (kırmızı); bunlar üretilemez.", System.Drawing.Color.Firebrick);
        }
    }

    /// <summary>
    /// Sets the status label's text and colour together for every message in this form.
    /// </summary>
    private void Durum(string metin, System.Drawing.Color renk)
    {
        lblDurum.Appearance.ForeColor = renk;
        lblDurum.Text = metin;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a top filter panel and a vertical split with plans above and lines below. Both grids
    /// are read-only, and each column's FieldName must match a property of UretimPlanOzet or
    /// UretimPlanSatir. The Uretilen format's empty third section shows zero as blank, and
    /// KeyPreview lets the form-level Escape handler work.
    /// </summary>
    private void InitializeComponent()
    {
        pnlUst = new DevExpress.XtraEditors.PanelControl();
        lblBaslik = new DevExpress.XtraEditors.LabelControl();
        dtBaslangic = new DevExpress.XtraEditors.DateEdit();
        lblTire = new DevExpress.XtraEditors.LabelControl();
        dtBitis = new DevExpress.XtraEditors.DateEdit();
        btnBugun = new DevExpress.XtraEditors.SimpleButton();
        btnDun = new DevExpress.XtraEditors.SimpleButton();
        btnSon7Gun = new DevExpress.XtraEditors.SimpleButton();
        btnBuAy = new DevExpress.XtraEditors.SimpleButton();
        lkpLokasyon = new DevExpress.XtraEditors.LookUpEdit();
        lblDurum = new DevExpress.XtraEditors.LabelControl();
        btnGeri = new DevExpress.XtraEditors.SimpleButton();
        split = new DevExpress.XtraEditors.SplitContainerControl();
        gridPlan = new DevExpress.XtraGrid.GridControl();
        gvPlan = new DevExpress.XtraGrid.Views.Grid.GridView();
        colPlanTarih = new DevExpress.XtraGrid.Columns.GridColumn();
        colPlanLokasyon = new DevExpress.XtraGrid.Columns.GridColumn();
        colPlanHazirlayan = new DevExpress.XtraGrid.Columns.GridColumn();
        colPlanProje = new DevExpress.XtraGrid.Columns.GridColumn();
        colPlanAciklama = new DevExpress.XtraGrid.Columns.GridColumn();
        colPlanKalem = new DevExpress.XtraGrid.Columns.GridColumn();
        pnlDetayUst = new DevExpress.XtraEditors.PanelControl();
        lblPlan = new DevExpress.XtraEditors.LabelControl();
        btnUret = new DevExpress.XtraEditors.SimpleButton();
        gridSatir = new DevExpress.XtraGrid.GridControl();
        gvSatir = new DevExpress.XtraGrid.Views.Grid.GridView();
        colSatirSec = new DevExpress.XtraGrid.Columns.GridColumn();
        repSatirSec = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        colSatirMamulKod = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirMamulAd = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirRecete = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirEkMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirToplam = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirUretilen = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirKalan = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirDurum = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirBirim = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirCari = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirSiparis = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirOnay = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirSiparisDurum = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirTermin = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirAciklama = new DevExpress.XtraGrid.Columns.GridColumn();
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
        ((System.ComponentModel.ISupportInitialize)gridPlan).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gvPlan).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pnlDetayUst).BeginInit();
        pnlDetayUst.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridSatir).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gvSatir).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repSatirSec).BeginInit();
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
        pnlUst.Dock = System.Windows.Forms.DockStyle.Top;
        pnlUst.Location = new System.Drawing.Point(0, 0);
        pnlUst.Name = "pnlUst";
        pnlUst.Size = new System.Drawing.Size(1350, 128);
        pnlUst.TabIndex = 0;
        //
        // lblBaslik
        //
        lblBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 22F, System.Drawing.FontStyle.Bold);
        lblBaslik.Appearance.Options.UseFont = true;
        lblBaslik.Location = new System.Drawing.Point(24, 22);
        lblBaslik.Name = "lblBaslik";
        lblBaslik.Size = new System.Drawing.Size(330, 40);
        lblBaslik.TabIndex = 0;
        lblBaslik.Text = "ÜRETİM PLAN LİSTESİ";
        //
        // dtBaslangic
        //
        dtBaslangic.EditValue = null;
        dtBaslangic.Location = new System.Drawing.Point(384, 18);
        dtBaslangic.Name = "dtBaslangic";
        dtBaslangic.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
        dtBaslangic.Properties.Appearance.Options.UseFont = true;
        dtBaslangic.Properties.AutoHeight = false;
        dtBaslangic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        dtBaslangic.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        dtBaslangic.Size = new System.Drawing.Size(170, 48);
        dtBaslangic.TabIndex = 1;
        //
        // lblTire
        //
        lblTire.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F);
        lblTire.Appearance.Options.UseFont = true;
        lblTire.Location = new System.Drawing.Point(560, 26);
        lblTire.Name = "lblTire";
        lblTire.Size = new System.Drawing.Size(10, 30);
        lblTire.TabIndex = 2;
        lblTire.Text = "–";
        //
        // dtBitis
        //
        dtBitis.EditValue = null;
        dtBitis.Location = new System.Drawing.Point(576, 18);
        dtBitis.Name = "dtBitis";
        dtBitis.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
        dtBitis.Properties.Appearance.Options.UseFont = true;
        dtBitis.Properties.AutoHeight = false;
        dtBitis.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        dtBitis.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        dtBitis.Size = new System.Drawing.Size(170, 48);
        dtBitis.TabIndex = 3;
        //
        // btnBugun
        //
        btnBugun.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnBugun.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        btnBugun.Appearance.ForeColor = System.Drawing.Color.White;
        btnBugun.Appearance.Options.UseBackColor = true;
        btnBugun.Appearance.Options.UseFont = true;
        btnBugun.Appearance.Options.UseForeColor = true;
        btnBugun.Location = new System.Drawing.Point(756, 18);
        btnBugun.Name = "btnBugun";
        btnBugun.Size = new System.Drawing.Size(90, 48);
        btnBugun.TabIndex = 4;
        btnBugun.Text = "Bugün";
        //
        // btnDun
        //
        btnDun.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnDun.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        btnDun.Appearance.ForeColor = System.Drawing.Color.White;
        btnDun.Appearance.Options.UseBackColor = true;
        btnDun.Appearance.Options.UseFont = true;
        btnDun.Appearance.Options.UseForeColor = true;
        btnDun.Location = new System.Drawing.Point(852, 18);
        btnDun.Name = "btnDun";
        btnDun.Size = new System.Drawing.Size(80, 48);
        btnDun.TabIndex = 4;
        btnDun.Text = "Dün";
        //
        // btnSon7Gun
        //
        btnSon7Gun.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnSon7Gun.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        btnSon7Gun.Appearance.ForeColor = System.Drawing.Color.White;
        btnSon7Gun.Appearance.Options.UseBackColor = true;
        btnSon7Gun.Appearance.Options.UseFont = true;
        btnSon7Gun.Appearance.Options.UseForeColor = true;
        btnSon7Gun.Location = new System.Drawing.Point(938, 18);
        btnSon7Gun.Name = "btnSon7Gun";
        btnSon7Gun.Size = new System.Drawing.Size(130, 48);
        btnSon7Gun.TabIndex = 4;
        btnSon7Gun.Text = "Son 7 Gün";
        //
        // btnBuAy
        //
        btnBuAy.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnBuAy.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        btnBuAy.Appearance.ForeColor = System.Drawing.Color.White;
        btnBuAy.Appearance.Options.UseBackColor = true;
        btnBuAy.Appearance.Options.UseFont = true;
        btnBuAy.Appearance.Options.UseForeColor = true;
        btnBuAy.Location = new System.Drawing.Point(1074, 18);
        btnBuAy.Name = "btnBuAy";
        btnBuAy.Size = new System.Drawing.Size(100, 48);
        btnBuAy.TabIndex = 4;
        btnBuAy.Text = "Bu Ay";
        //
        // lkpLokasyon
        //
        lkpLokasyon.Location = new System.Drawing.Point(24, 70);
        lkpLokasyon.Name = "lkpLokasyon";
        lkpLokasyon.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
        lkpLokasyon.Properties.Appearance.Options.UseFont = true;
        lkpLokasyon.Properties.AutoHeight = false;
        lkpLokasyon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        lkpLokasyon.Properties.AppearanceDropDown.Font = new System.Drawing.Font("Segoe UI", 14F);
        lkpLokasyon.Properties.AppearanceDropDown.Options.UseFont = true;
        lkpLokasyon.Properties.DropDownRows = 12;
        lkpLokasyon.Properties.NullText = "Lokasyon...";
        lkpLokasyon.Properties.ShowFooter = false;
        lkpLokasyon.Properties.ShowHeader = false;
        lkpLokasyon.Size = new System.Drawing.Size(320, 48);
        lkpLokasyon.TabIndex = 5;
        //
        // lblDurum
        //
        lblDurum.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
        lblDurum.Appearance.ForeColor = System.Drawing.Color.DimGray;
        lblDurum.Appearance.Options.UseFont = true;
        lblDurum.Appearance.Options.UseForeColor = true;
        lblDurum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblDurum.Location = new System.Drawing.Point(364, 84);
        lblDurum.Name = "lblDurum";
        lblDurum.Size = new System.Drawing.Size(820, 24);
        lblDurum.TabIndex = 6;
        //
        // btnGeri
        //
        btnGeri.Appearance.BackColor = System.Drawing.Color.FromArgb(128, 128, 128);
        btnGeri.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
        btnGeri.Appearance.ForeColor = System.Drawing.Color.White;
        btnGeri.Appearance.Options.UseBackColor = true;
        btnGeri.Appearance.Options.UseFont = true;
        btnGeri.Appearance.Options.UseForeColor = true;
        btnGeri.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnGeri.Location = new System.Drawing.Point(1196, 16);
        btnGeri.Name = "btnGeri";
        btnGeri.Size = new System.Drawing.Size(140, 70);
        btnGeri.TabIndex = 7;
        btnGeri.Text = "Geri";
        //
        // split
        //
        split.Dock = System.Windows.Forms.DockStyle.Fill;
        split.Horizontal = false;
        split.Location = new System.Drawing.Point(0, 128);
        split.Name = "split";
        split.Panel1.Controls.Add(gridPlan);
        split.Panel1.Text = "Panel1";
        split.Panel2.Controls.Add(gridSatir);
        split.Panel2.Controls.Add(pnlDetayUst);
        split.Panel2.Text = "Panel2";
        split.Size = new System.Drawing.Size(1350, 625);
        split.SplitterPosition = 280;
        split.TabIndex = 1;
        //
        // gridPlan
        //
        gridPlan.Dock = System.Windows.Forms.DockStyle.Fill;
        gridPlan.Location = new System.Drawing.Point(0, 0);
        gridPlan.MainView = gvPlan;
        gridPlan.Name = "gridPlan";
        gridPlan.Size = new System.Drawing.Size(1350, 280);
        gridPlan.TabIndex = 0;
        gridPlan.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvPlan });
        //
        // gvPlan
        //
        gvPlan.GridControl = gridPlan;
        gvPlan.Name = "gvPlan";
        gvPlan.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
        gvPlan.Appearance.HeaderPanel.Options.UseFont = true;
        gvPlan.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13F);
        gvPlan.Appearance.Row.Options.UseFont = true;
        gvPlan.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
        gvPlan.OptionsBehavior.Editable = false;
        gvPlan.OptionsBehavior.ReadOnly = true;
        gvPlan.OptionsCustomization.AllowGroup = false;
        gvPlan.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvPlan.OptionsView.ShowGroupPanel = false;
        gvPlan.OptionsView.ShowIndicator = false;
        gvPlan.RowHeight = 40;
        //
        // colPlanTarih
        //
        colPlanTarih.Caption = "Tarih";
        colPlanTarih.DisplayFormat.FormatString = "dd.MM.yyyy";
        colPlanTarih.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        colPlanTarih.FieldName = "Tarih";
        colPlanTarih.Name = "colPlanTarih";
        colPlanTarih.Visible = true;
        colPlanTarih.VisibleIndex = 0;
        colPlanTarih.Width = 120;
        //
        // colPlanLokasyon
        //
        colPlanLokasyon.Caption = "Lokasyon";
        colPlanLokasyon.FieldName = "Lokasyon";
        colPlanLokasyon.Name = "colPlanLokasyon";
        colPlanLokasyon.Visible = true;
        colPlanLokasyon.VisibleIndex = 1;
        colPlanLokasyon.Width = 160;
        //
        // colPlanHazirlayan
        //
        colPlanHazirlayan.Caption = "Hazırlayan";
        colPlanHazirlayan.FieldName = "Hazirlayan";
        colPlanHazirlayan.Name = "colPlanHazirlayan";
        colPlanHazirlayan.Visible = true;
        colPlanHazirlayan.VisibleIndex = 2;
        colPlanHazirlayan.Width = 200;
        //
        // colPlanProje
        //
        colPlanProje.Caption = "Proje";
        colPlanProje.FieldName = "Proje";
        colPlanProje.Name = "colPlanProje";
        colPlanProje.Visible = true;
        colPlanProje.VisibleIndex = 3;
        colPlanProje.Width = 140;
        //
        // colPlanAciklama
        //
        colPlanAciklama.Caption = "Açıklama";
        colPlanAciklama.FieldName = "Aciklama";
        colPlanAciklama.Name = "colPlanAciklama";
        colPlanAciklama.Visible = true;
        colPlanAciklama.VisibleIndex = 4;
        colPlanAciklama.Width = 380;
        //
        // colPlanKalem
        //
        colPlanKalem.Caption = "Kalem";
        colPlanKalem.FieldName = "KalemSayisi";
        colPlanKalem.Name = "colPlanKalem";
        colPlanKalem.Visible = true;
        colPlanKalem.VisibleIndex = 5;
        colPlanKalem.Width = 80;
        gvPlan.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colPlanTarih, colPlanLokasyon, colPlanHazirlayan, colPlanProje, colPlanAciklama, colPlanKalem });
        //
        // pnlDetayUst
        //
        pnlDetayUst.Controls.Add(lblPlan);
        pnlDetayUst.Controls.Add(btnUret);
        pnlDetayUst.Dock = System.Windows.Forms.DockStyle.Top;
        pnlDetayUst.Location = new System.Drawing.Point(0, 0);
        pnlDetayUst.Name = "pnlDetayUst";
        pnlDetayUst.Size = new System.Drawing.Size(1350, 70);
        pnlDetayUst.TabIndex = 0;
        //
        // lblPlan
        //
        lblPlan.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 15F, System.Drawing.FontStyle.Bold);
        lblPlan.Appearance.Options.UseFont = true;
        lblPlan.Location = new System.Drawing.Point(24, 20);
        lblPlan.Name = "lblPlan";
        lblPlan.Size = new System.Drawing.Size(300, 28);
        lblPlan.TabIndex = 0;
        lblPlan.Text = "Plan seçin";
        //
        // btnUret
        //
        btnUret.Appearance.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
        btnUret.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        btnUret.Appearance.ForeColor = System.Drawing.Color.White;
        btnUret.Appearance.Options.UseBackColor = true;
        btnUret.Appearance.Options.UseFont = true;
        btnUret.Appearance.Options.UseForeColor = true;
        btnUret.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnUret.Enabled = true;
        btnUret.Location = new System.Drawing.Point(1086, 8);
        btnUret.Name = "btnUret";
        btnUret.Size = new System.Drawing.Size(250, 54);
        btnUret.TabIndex = 1;
        btnUret.Text = "Üretime Gönder";
        //
        // gridSatir
        //
        gridSatir.Dock = System.Windows.Forms.DockStyle.Fill;
        gridSatir.Location = new System.Drawing.Point(0, 70);
        gridSatir.MainView = gvSatir;
        gridSatir.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repSatirSec });
        gridSatir.Name = "gridSatir";
        gridSatir.Size = new System.Drawing.Size(1350, 271);
        gridSatir.TabIndex = 1;
        gridSatir.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvSatir });
        //
        // gvSatir
        //
        gvSatir.GridControl = gridSatir;
        gvSatir.Name = "gvSatir";
        gvSatir.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
        gvSatir.Appearance.HeaderPanel.Options.UseFont = true;
        gvSatir.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13F);
        gvSatir.Appearance.Row.Options.UseFont = true;
        gvSatir.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
        gvSatir.OptionsBehavior.Editable = false;
        gvSatir.OptionsBehavior.ReadOnly = true;
        gvSatir.OptionsCustomization.AllowGroup = false;
        gvSatir.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvSatir.OptionsView.ShowGroupPanel = false;
        gvSatir.OptionsView.ShowIndicator = false;
        gvSatir.RowHeight = 40;
        //
        // repSatirSec
        //
        repSatirSec.AutoHeight = false;
        repSatirSec.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgToggle1;
        repSatirSec.CheckBoxOptions.SvgImageSize = new System.Drawing.Size(30, 30);
        repSatirSec.Name = "repSatirSec";
        //
        // colSatirSec
        //
        colSatirSec.AppearanceHeader.Options.UseTextOptions = true;
        colSatirSec.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        colSatirSec.Caption = "Seç";
        colSatirSec.ColumnEdit = repSatirSec;
        colSatirSec.FieldName = "Secili";
        colSatirSec.Name = "colSatirSec";
        colSatirSec.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        colSatirSec.OptionsColumn.FixedWidth = true;
        colSatirSec.Visible = true;
        colSatirSec.VisibleIndex = 0;
        colSatirSec.Width = 60;
        //
        // colSatirMamulKod
        //
        colSatirMamulKod.Caption = "Mamul Kodu";
        colSatirMamulKod.FieldName = "MamulKod";
        colSatirMamulKod.Name = "colSatirMamulKod";
        colSatirMamulKod.Visible = true;
        colSatirMamulKod.VisibleIndex = 1;
        colSatirMamulKod.Width = 120;
        //
        // colSatirMamulAd
        //
        colSatirMamulAd.Caption = "Mamul Adı";
        colSatirMamulAd.FieldName = "MamulAd";
        colSatirMamulAd.Name = "colSatirMamulAd";
        colSatirMamulAd.Visible = true;
        colSatirMamulAd.VisibleIndex = 2;
        colSatirMamulAd.Width = 260;
        //
        // colSatirRecete
        //
        colSatirRecete.Caption = "Reçete";
        colSatirRecete.FieldName = "ReceteKod";
        colSatirRecete.Name = "colSatirRecete";
        colSatirRecete.Visible = true;
        colSatirRecete.VisibleIndex = 3;
        colSatirRecete.Width = 100;
        //
        // colSatirMiktar
        //
        colSatirMiktar.Caption = "Miktar";
        colSatirMiktar.DisplayFormat.FormatString = "#,0.###";
        colSatirMiktar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colSatirMiktar.FieldName = "Miktar";
        colSatirMiktar.Name = "colSatirMiktar";
        colSatirMiktar.Visible = true;
        colSatirMiktar.VisibleIndex = 4;
        colSatirMiktar.Width = 90;
        //
        // colSatirEkMiktar
        //
        colSatirEkMiktar.Caption = "Ek Miktar";
        colSatirEkMiktar.DisplayFormat.FormatString = "#,0.###";
        colSatirEkMiktar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colSatirEkMiktar.FieldName = "EkMiktar";
        colSatirEkMiktar.Name = "colSatirEkMiktar";
        colSatirEkMiktar.Visible = true;
        colSatirEkMiktar.VisibleIndex = 5;
        colSatirEkMiktar.Width = 90;
        //
        // colSatirToplam
        //
        colSatirToplam.Caption = "Toplam";
        colSatirToplam.DisplayFormat.FormatString = "#,0.###";
        colSatirToplam.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colSatirToplam.FieldName = "Toplam";
        colSatirToplam.Name = "colSatirToplam";
        colSatirToplam.Visible = true;
        colSatirToplam.VisibleIndex = 6;
        colSatirToplam.Width = 90;
        //
        // colSatirUretilen
        //
        colSatirUretilen.Caption = "Üretilen";
        colSatirUretilen.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colSatirUretilen.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colSatirUretilen.FieldName = "Uretilen";
        colSatirUretilen.Name = "colSatirUretilen";
        colSatirUretilen.Visible = true;
        colSatirUretilen.VisibleIndex = 7;
        colSatirUretilen.Width = 100;
        //
        // colSatirKalan
        //
        colSatirKalan.Caption = "Kalan";
        colSatirKalan.DisplayFormat.FormatString = "#,0.###";
        colSatirKalan.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colSatirKalan.FieldName = "Kalan";
        colSatirKalan.Name = "colSatirKalan";
        colSatirKalan.Visible = true;
        colSatirKalan.VisibleIndex = 8;
        colSatirKalan.Width = 90;
        //
        // colSatirDurum
        //
        colSatirDurum.Caption = "Durum";
        colSatirDurum.FieldName = "Durum";
        colSatirDurum.Name = "colSatirDurum";
        colSatirDurum.Visible = true;
        colSatirDurum.VisibleIndex = 10;
        colSatirDurum.Width = 120;
        colSatirKalan.AppearanceCell.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        colSatirKalan.AppearanceCell.Options.UseFont = true;
        //
        // colSatirBirim
        //
        colSatirBirim.Caption = "Birim";
        colSatirBirim.FieldName = "Birim";
        colSatirBirim.Name = "colSatirBirim";
        colSatirBirim.Visible = true;
        colSatirBirim.VisibleIndex = 9;
        colSatirBirim.Width = 70;
        //
        // colSatirCari
        //
        colSatirCari.Caption = "Müşteri";
        colSatirCari.FieldName = "Cari";
        colSatirCari.Name = "colSatirCari";
        colSatirCari.Visible = true;
        colSatirCari.VisibleIndex = 11;
        colSatirCari.Width = 200;
        //
        // colSatirSiparis
        //
        colSatirSiparis.Caption = "Sipariş";
        colSatirSiparis.FieldName = "SiparisNo";
        colSatirSiparis.Name = "colSatirSiparis";
        colSatirSiparis.Visible = true;
        colSatirSiparis.VisibleIndex = 12;
        colSatirSiparis.Width = 130;
        //
        // colSatirOnay
        //
        colSatirOnay.Caption = "Sipariş onayı";
        colSatirOnay.FieldName = "SiparisOnayMetni";
        colSatirOnay.Name = "colSatirOnay";
        colSatirOnay.Visible = true;
        colSatirOnay.VisibleIndex = 13;
        colSatirOnay.Width = 110;
        //
        // colSatirSiparisDurum
        //
        colSatirSiparisDurum.Caption = "Sipariş durumu";
        colSatirSiparisDurum.FieldName = "SiparisDurumu";
        colSatirSiparisDurum.Name = "colSatirSiparisDurum";
        colSatirSiparisDurum.Visible = true;
        colSatirSiparisDurum.VisibleIndex = 14;
        colSatirSiparisDurum.Width = 120;
        //
        // colSatirTermin
        //
        colSatirTermin.Caption = "Termin";
        colSatirTermin.DisplayFormat.FormatString = "dd.MM.yyyy";
        colSatirTermin.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        colSatirTermin.FieldName = "TerminTarihi";
        colSatirTermin.Name = "colSatirTermin";
        colSatirTermin.Visible = true;
        colSatirTermin.VisibleIndex = 15;
        colSatirTermin.Width = 110;
        //
        // colSatirAciklama
        //
        colSatirAciklama.Caption = "Açıklama";
        colSatirAciklama.FieldName = "Aciklama";
        colSatirAciklama.Name = "colSatirAciklama";
        colSatirAciklama.Visible = true;
        colSatirAciklama.VisibleIndex = 16;
        colSatirAciklama.Width = 200;
        gvSatir.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colSatirSec, colSatirMamulKod, colSatirMamulAd, colSatirRecete, colSatirMiktar, colSatirEkMiktar,
            colSatirToplam, colSatirUretilen, colSatirKalan, colSatirBirim, colSatirDurum, colSatirCari,
            colSatirSiparis, colSatirOnay, colSatirSiparisDurum, colSatirTermin, colSatirAciklama });
        //
        // UretimPlanListesiForm
        //
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1350, 729);
        Controls.Add(split);
        Controls.Add(pnlUst);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        KeyPreview = true;
        Name = "UretimPlanListesiForm";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "Üretim Plan Listesi";
        WindowState = System.Windows.Forms.FormWindowState.Maximized;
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
        ((System.ComponentModel.ISupportInitialize)gridPlan).EndInit();
        ((System.ComponentModel.ISupportInitialize)gvPlan).EndInit();
        ((System.ComponentModel.ISupportInitialize)pnlDetayUst).EndInit();
        pnlDetayUst.ResumeLayout(false);
        pnlDetayUst.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)gridSatir).EndInit();
        ((System.ComponentModel.ISupportInitialize)gvSatir).EndInit();
        ((System.ComponentModel.ISupportInitialize)repSatirSec).EndInit();
        ResumeLayout(false);
    }
}
