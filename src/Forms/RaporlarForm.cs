/*
 * Shows a form of report tabs, each a grid, filtered by a date range and a location. The
 * constructor stores the three services, hides the cost columns unless the config allows them,
 * sets the range to the current month and hooks the events. On Shown, the location list loads
 * first, then `_hazir` is set and the first report loads. The date editors, the location lookup,
 * the tab change and the range buttons all lead to `RaporuYukleAsync`. `_hazir` is cleared
 * whenever the code writes to an editor itself, so each user action causes a single load.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using WelbeVan.Logging;
using WelbeVan.Services;
using WelbeVan.Models;
using static WelbeVan.Forms.Gorunum.GorunumRenkleri;

namespace WelbeVan.Forms;

/// <summary>
/// Tüm okuma raporları.
/// </summary>
public partial class RaporlarForm : XtraForm
{
    /// <summary>
    /// "Tüm lokasyonlar" seçeneğinin değeri.
    /// </summary>
    private const long TumLokasyonlar = 0;

    /// <summary>
    /// Report service. The parameterless constructor builds it from the shared connection factory;
    /// the internal constructor accepts it from the caller.
    /// </summary>
    private readonly RaporService _servis;
    private readonly HammaddeService _hammadde;
    private readonly IIstasyonService _istasyon;
    /// <summary>
    /// Read from `AppState.Config` once, in the constructor. A later change to the config does not
    /// show or hide the cost columns of a form that is already open.
    /// </summary>
    private readonly bool _maliyetGoster;

    /// <summary>
    /// Olay işleyicileri ve ilk gösterim arasındaki yarışı engeller — ilk raporu
    /// gösterim kodu yükler, olaylar bundan önce gelirse çift yükleme olur.
    /// </summary>
    private bool _hazir;

    private int _istekNo;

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
    private SimpleButton btnExcel;
    private SimpleButton btnYazdir;
    private SimpleButton btnPano;
    private LabelControl lblDurum;
    private SimpleButton btnGeri;
    private XtraTabControl tabRaporlar;
    private XtraTabPage tabGunluk;
    private GridControl gridGunluk;
    private GridView gvGunluk;
    private GridColumn colGunTarih;
    private GridColumn colGunGun;
    private GridColumn colGunFis;
    private GridColumn colGunCesit;
    private GridColumn colGunKg;
    private GridColumn colGunAdet;
    private GridColumn colGunMaliyet;
    private XtraTabPage tabBenim;
    private GridControl gridBenim;
    private GridView gvBenim;
    private GridColumn colBenTarih;
    private GridColumn colBenBelge;
    private GridColumn colBenKod;
    private GridColumn colBenUrun;
    private GridColumn colBenMiktar;
    private GridColumn colBenBirim;
    private GridColumn colBenKg;
    private GridColumn colBenAdet;
    private GridColumn colBenAciklama;
    private XtraTabPage tabFisler;
    private GridControl gridFisler;
    private GridView gvFisler;
    private GridColumn colFisTarih;
    private GridColumn colFisBelge;
    private GridColumn colFisPersonel;
    private GridColumn colFisKod;
    private GridColumn colFisUrun;
    private GridColumn colFisMiktar;
    private GridColumn colFisBirim;
    private GridColumn colFisKg;
    private GridColumn colFisAdet;
    private GridColumn colFisAciklama;
    private XtraTabPage tabPlan;
    private GridControl gridPlan;
    private GridView gvPlan;
    private GridColumn colPlanTarih;
    private GridColumn colPlanRecete;
    private GridColumn colPlanUrun;
    private GridColumn colPlanLokasyon;
    private GridColumn colPlanBirim;
    private GridColumn colPlanPlanlanan;
    private GridColumn colPlanUretilen;
    private GridColumn colPlanKalan;
    private GridColumn colPlanDurum;
    private RepositoryItemProgressBar repPlanPay;
    private GridColumn colPlanPay;
    private XtraTabPage tabSiparis;
    private GridControl gridSiparis;
    private GridView gvSiparis;
    private GridColumn colSipTermin;
    private GridColumn colSipKalanGun;
    private GridColumn colSipBelge;
    private GridColumn colSipOnay;
    private GridColumn colSipDurum2;
    private GridColumn colSipMusteri;
    private GridColumn colSipUrun;
    private GridColumn colSipBirim;
    private GridColumn colSipSiparis;
    private GridColumn colSipTeslim;
    private GridColumn colSipKalan;
    private GridColumn colSipStok;
    private GridColumn colSipLokasyon;
    private XtraTabPage tabStok;
    private GridControl gridStok;
    private GridView gvStok;
    private GridColumn colStokKod;
    private GridColumn colStokAd;
    private GridColumn colStokBirim;
    private GridColumn colStokMiktar;
    private GridColumn colStokBugun;
    private GridColumn colStokOrtalama;
    private GridColumn colStokKacGun;
    private GridColumn colStokMin;
    private XtraTabPage tabUrun;
    private GridControl gridUrun;
    private GridView gvUrun;
    private GridColumn colUrunKod;
    private GridColumn colUrunAd;
    private GridColumn colUrunBirim;
    private GridColumn colUrunMiktar;
    private GridColumn colUrunFis;
    private GridColumn colUrunMaliyet;
    private GridColumn colUrunBirimMaliyet;
    private RepositoryItemProgressBar repUrunPay;
    private GridColumn colUrunPay;
    private XtraTabPage tabPersonel;
    private GridControl gridPersonel;
    private GridView gvPersonel;
    private GridColumn colPerAd;
    private GridColumn colPerFis;
    private GridColumn colPerCesit;
    private GridColumn colPerKg;
    private GridColumn colPerAdet;
    private GridColumn colPerIlk;
    private GridColumn colPerSon;
    private RepositoryItemProgressBar repPerPay;
    private GridColumn colPerPay;
    private XtraTabPage tabHammadde;
    private GridControl gridHammadde;
    private GridView gvHammadde;
    private GridColumn colHamKod;
    private GridColumn colHamAd;
    private GridColumn colHamBirim;
    private GridColumn colHamTuketim;
    private GridColumn colHamTutar;
    private RepositoryItemProgressBar repHamPay;
    private GridColumn colHamPay;
    private XtraTabPage tabSaatlik;
    private GridControl gridSaatlik;
    private GridView gvSaatlik;
    private GridColumn colSaatAralik;
    private GridColumn colSaatFis;
    private GridColumn colSaatKg;
    private GridColumn colSaatAdet;
    private RepositoryItemProgressBar repSaatPay;
    private GridColumn colSaatPay;
    private XtraTabPage tabHafta;
    private GridControl gridHafta;
    private GridView gvHafta;
    private GridColumn colHaftaAd;
    private GridColumn colHaftaFis;
    private GridColumn colHaftaFisDeg;
    private GridColumn colHaftaKg;
    private GridColumn colHaftaKgDeg;
    private GridColumn colHaftaAdet;
    private XtraTabPage tabSevk;
    private GridControl gridSevk;
    private GridView gvSevk;
    private GridColumn colSevkSube;
    private GridColumn colSevkUrun;
    private GridColumn colSevkBirim;
    private GridColumn colSevkFis;
    private GridColumn colSevkMiktar;
    private GridColumn colSevkTeslim;
    private GridColumn colSevkYolda;
    private GridColumn colSevkTutar;
    private XtraTabPage tabTalepK;
    private GridControl gridTalepK;
    private GridView gvTalepK;
    private GridColumn colTlpSube;
    private GridColumn colTlpUrun;
    private GridColumn colTlpBirim;
    private GridColumn colTlpSayi;
    private GridColumn colTlpIstenen;
    private GridColumn colTlpGonderilen;
    private GridColumn colTlpEksik;
    private GridColumn colTlpYuzde;
    private GridColumn colTlpSure;
    private XtraTabPage tabTeslim;
    private GridControl gridTeslim;
    private GridView gvTeslim;
    private GridColumn colTslBelge;
    private GridColumn colTslCikis;
    private GridColumn colTslSube;
    private GridColumn colTslKalem;
    private GridColumn colTslToplam;
    private GridColumn colTslTeslim;
    private GridColumn colTslSure;
    private GridColumn colTslDurum;
    private GridColumn colTslAlan;
    private XtraTabPage tabOnay;
    private GridControl gridOnay;
    private GridView gvOnay;
    private GridColumn colOnyTarih;
    private GridColumn colOnyIslem;
    private GridColumn colOnySonuc;
    private GridColumn colOnyIsteyen;
    private GridColumn colOnyOnaylayan;
    private GridColumn colOnyAyrinti;
    private GridColumn colOnyIstasyon;
    private XtraTabPage tabLot;
    private GridControl gridLot;
    private GridView gvLot;
    private GridColumn colLotNo;
    private GridColumn colLotUrun;
    private GridColumn colLotBirim;
    private GridColumn colLotUretim;
    private GridColumn colLotUreten;
    private GridColumn colLotUretilen;
    private GridColumn colLotSevk;
    private GridColumn colLotKalan;
    private GridColumn colLotSubeler;
    private GridColumn colLotBelge;

    /// <summary>
    /// Builds all three services on `AppState.BaglantiFabrikasi`. The internal constructor lets
    /// other service instances be passed in.
    /// </summary>
    public RaporlarForm()
        : this(new RaporService(AppState.BaglantiFabrikasi),
               new HammaddeService(AppState.BaglantiFabrikasi),
               new IstasyonService(AppState.BaglantiFabrikasi))
    {
    }

    internal RaporlarForm(RaporService servis, HammaddeService hammadde, IIstasyonService istasyon)
    {
        _servis = servis;
        _hammadde = hammadde;
        _istasyon = istasyon;
        // Read before `InitializeComponent` so the flag is already set when the column visibility
        // is applied further down.
        _maliyetGoster = AppState.Config.ReceteMaliyetGoster;

        // Must run before any of the control fields below are used, because it creates them.
        InitializeComponent();

        // The icon is replaced only when the application icon is available; otherwise the form
        // keeps its default icon.
        var ikon = Program.UygulamaIkonu;
        if (ikon is not null)
            IconOptions.Icon = ikon;

        // The look and the top-strip fitting are applied after the controls exist and before the
        // form is shown.
        Gorunum.TasarimiUygula(this);
        Gorunum.SeridiSigdir(pnlUst, btnGeri);

        // Hides or shows all six cost-related columns together, across the daily, product, raw
        // material, dispatch and delivery tabs.
        foreach (var sutun in new[] { colGunMaliyet, colUrunMaliyet, colUrunBirimMaliyet, colHamTutar, colSevkTutar, colTslToplam })
            sutun.Visible = _maliyetGoster;

        // These assignments run before the `EditValueChanged` handlers below are attached, so
        // setting the default month here starts no load.
        var (baslangic, bitis) = Gorunum.BuAy();
        dtBaslangic.EditValue = baslangic;
        dtBitis.EditValue = bitis;

        // Runs in a fixed order. Loading the locations sets the lookup's value while `_hazir` is
        // still false, so that change is ignored. Only after `_hazir` is set does the first report
        // load.
        Shown += async (_, _) =>
        {
            await LokasyonlariYukleAsync();
            _hazir = true;
            await RaporuYukleAsync();
        };
        // The flag tells `TarihDegistiAsync` which editor the user changed, so it knows which of
        // the two to adjust when start is after end.
        dtBaslangic.EditValueChanged += async (_, _) => await TarihDegistiAsync(true);
        dtBitis.EditValueChanged += async (_, _) => await TarihDegistiAsync(false);
        // Location and tab changes are ignored until the first load in Shown has started. This
        // prevents a duplicate load while the form opens.
        lkpLokasyon.EditValueChanged += async (_, _) => { if (_hazir) await RaporuYukleAsync(); };
        tabRaporlar.SelectedPageChanged += async (_, _) => { if (_hazir) await RaporuYukleAsync(); };

        // Start and end are the same date, so the range covers only today.
        btnBugun.Click += async (_, _) => await TarihAraligiAtaAsync(DateTime.Today, DateTime.Today);
        btnDun.Click += async (_, _) => await TarihAraligiAtaAsync(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(-1));
        // -6 plus today makes seven days inclusive. If today is the 10th, the range is the 4th to
        // the 10th.
        btnSon7Gun.Click += async (_, _) => await TarihAraligiAtaAsync(DateTime.Today.AddDays(-6), DateTime.Today);
        btnBuAy.Click += async (_, _) =>
        {
            // Worked out again on each click, so the month follows the current date and not the
            // date the form opened.
            var (ilk, son) = Gorunum.BuAy();
            await TarihAraligiAtaAsync(ilk, son);
        };
        btnPano.Click += (_, _) => PanoyuAc();
        RenkleriBagla();
        btnExcel.Click += (_, _) => ExceleAktar();
        btnYazdir.Click += (_, _) => Yazdir();
        btnGeri.Click += (_, _) => Close();

        KeyDown += (_, e) =>
        {
            // Escape closes the form. F5 starts a reload without awaiting it, and the task is
            // discarded.
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.F5) _ = RaporuYukleAsync();
        };
    }

    // ---------------- Aktif rapor ----------------

    private (DevExpress.XtraGrid.GridControl Izgara, GridView Gorunum, string DosyaAdi) SeciliRapor
    {
        // Pairs the selected tab with its grid, its view and a file name base. Pages are compared
        // by reference. Any page not listed, including the daily tab, falls through to the daily
        // summary.
        get
        {
            var sayfa = tabRaporlar.SelectedTabPage;
            if (ReferenceEquals(sayfa, tabBenim)) return (gridBenim, gvBenim, "Benim_Uretimim");
            if (ReferenceEquals(sayfa, tabFisler)) return (gridFisler, gvFisler, "Fisler");
            if (ReferenceEquals(sayfa, tabPlan)) return (gridPlan, gvPlan, "Plan_Takibi");
            if (ReferenceEquals(sayfa, tabSiparis)) return (gridSiparis, gvSiparis, "Siparis_Terminleri");
            if (ReferenceEquals(sayfa, tabStok)) return (gridStok, gvStok, "Hammadde_Durumu");
            if (ReferenceEquals(sayfa, tabUrun)) return (gridUrun, gvUrun, "Urun_Bazinda");
            if (ReferenceEquals(sayfa, tabPersonel)) return (gridPersonel, gvPersonel, "Personel");
            if (ReferenceEquals(sayfa, tabHammadde)) return (gridHammadde, gvHammadde, "Hammadde_Tuketimi");
            if (ReferenceEquals(sayfa, tabSaatlik)) return (gridSaatlik, gvSaatlik, "Saatlik_Yogunluk");
            if (ReferenceEquals(sayfa, tabHafta)) return (gridHafta, gvHafta, "Haftalik");
            if (ReferenceEquals(sayfa, tabSevk)) return (gridSevk, gvSevk, "Sevk_Ozeti");
            if (ReferenceEquals(sayfa, tabTalepK)) return (gridTalepK, gvTalepK, "Talep_Karsilama");
            if (ReferenceEquals(sayfa, tabTeslim)) return (gridTeslim, gvTeslim, "Teslim_Suresi");
            if (ReferenceEquals(sayfa, tabOnay)) return (gridOnay, gvOnay, "Yetkili_Onaylari");
            if (ReferenceEquals(sayfa, tabLot)) return (gridLot, gvLot, "Lot_Takibi");
            // Fallback, so the property never returns an empty grid or view.
            return (gridGunluk, gvGunluk, "Gunluk_Ozet");
        }
    }

    /// <summary>
    /// Tarih aralığı istemeyen sekmeler.
    /// </summary>
    private bool TarihsizSekme => ReferenceEquals(tabRaporlar.SelectedTabPage, tabSiparis)
        || ReferenceEquals(tabRaporlar.SelectedTabPage, tabStok);

    /// <summary>
    /// Ekranda seçili lokasyon; tüm lokasyonlar seçiliyse null.
    /// </summary>
    private long? SeciliLokasyon
    {
        // A null value or a non-`long` value counts as all locations. The sentinel 0 is then
        // turned into null. For example, an `EditValue` of 5 gives 5, and 0 or null gives null.
        get
        {
            var deger = lkpLokasyon.EditValue is long id ? id : TumLokasyonlar;
            return deger == TumLokasyonlar ? null : deger;
        }
    }

    /// <summary>
    /// Oturumdaki kullanıcının cari kimliği.
    /// </summary>
    private static long Personel => AppState.Kullanici?.Cari ?? 0;

    private async Task LokasyonlariYukleAsync()
    {
        // The sentinel entry goes first. Even if the service call fails, the lookup still offers
        // "all locations" as a choice.
        var liste = new List<Lokasyon> { new Lokasyon { Id = TumLokasyonlar, Ad = "(Tüm lokasyonlar)" } };
        try
        {
            liste.AddRange(await _istasyon.LokasyonListesiAsync());
        }
        catch (Exception ex)
        {
            // A failure is logged as a warning and not rethrown. The form stays usable with only
            // the sentinel entry.
            Log.Uyari("Rapor", "Lokasyon listesi yüklenemedi", ex);
            // The form may be closed while the call is awaited. Writing to the status label or the
            // lookup of a disposed form would throw.
            if (IsDisposed) return;
            Durum("⚠ Lokasyon listesi alınamadı; tüm lokasyonlar gösteriliyor.", Color.DarkOrange);
        }
        if (IsDisposed) return;
        // Selects the sentinel. In the Shown path this runs before `_hazir` is set, so the change
        // event it raises loads nothing.
        lkpLokasyon.Properties.DataSource = liste;
        lkpLokasyon.EditValue = TumLokasyonlar;
    }

    private async Task TarihAraligiAtaAsync(DateTime baslangic, DateTime bitis)
    {
        // Clearing `_hazir` makes both `EditValueChanged` events return early. Otherwise each
        // write could start its own load, and a brief start-after-end state would trigger a
        // correction. For example, moving from the 1st–5th to today on the 15th first sets start
        // to 15 while end is still 5.
        _hazir = false;
        dtBaslangic.EditValue = baslangic;
        dtBitis.EditValue = bitis;
        // Set again before the single load below, so later user edits are handled normally.
        _hazir = true;
        await RaporuYukleAsync();
    }

    /// <summary>
    /// Keeps start on or before end by moving the editor the user did not touch. Then it loads the
    /// report once.
    /// </summary>
    private async Task TarihDegistiAsync(bool baslangicDegisti)
    {
        // Skips changes made by the code itself, and changes made before the form finishes
        // opening.
        if (!_hazir) return;

        if (dtBaslangic.EditValue is DateTime baslangic
            && dtBitis.EditValue is DateTime bitis
            && baslangic > bitis)
        {
            // The correcting write raises `EditValueChanged` again. With `_hazir` false, that
            // nested call returns at once instead of loading a second time.
            _hazir = false;
            // Start moved past end, so end is set to start. For example, a range of 1–10 with
            // start changed to 12 becomes 12–12. If end moves below start instead, start is set to
            // end.
            if (baslangicDegisti)
                dtBitis.EditValue = baslangic;
            else
                dtBaslangic.EditValue = bitis;
            _hazir = true;
        }
        // Reached for every accepted change, whether or not a correction was needed. Each user
        // edit leads to exactly one load here.
        await RaporuYukleAsync();
    }
}
