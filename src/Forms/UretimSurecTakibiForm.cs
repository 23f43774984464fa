/*
 * Shows production orders in a master grid and the stage history of the focused order in a detail
 * grid, filtered by a date range, a location lookup and a three-way stage choice (open, completed,
 * all). Every filter change leads to SurecleriYukleAsync, which queries the service, rebinds the
 * grid, refocuses the previously focused order and then calls GecmisiGosterAsync for the detail
 * side. Startup order matters: the Shown handler fills the location list first, then sets _hazir,
 * does the first load and only then starts the one-minute silent refresh timer. _hazir blocks
 * loads while the code itself changes editors, _istekNo discards answers from superseded requests,
 * and _gecmis caches histories until the next list load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms
{
    /// <summary>
    /// Üretim süreç takibi: açık, tamamlanan veya tüm üretim emirleri tarih ve
    /// lokasyona göre listelenir; seçili emrin aşama geçmişi alt tabloda gösterilir.
    /// Açık emirler bekleme süresine göre renklendirilir.
    /// </summary>
    public class UretimSurecTakibiForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Service for order lists and stage histories; the station service below only supplies the
        /// location list.
        /// </summary>
        private readonly WelbeVan.Services.IUretimSurecService _servis;
        private readonly WelbeVan.Services.IIstasyonService _istasyon;
        /// <summary>
        /// Gate for the editor change handlers: false until startup reaches the first load, and
        /// briefly false while code sets the date editors, so those changes do not each fire a
        /// reload.
        /// </summary>
        private bool _hazir;
        /// <summary>
        /// Incremented at the start of every list load; a response is applied only if its captured
        /// number still equals this field, so a slow earlier request cannot overwrite a newer one.
        /// </summary>
        private int _istekNo;

        private System.ComponentModel.IContainer components = null;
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
        private DevExpress.XtraEditors.RadioGroup rgAsama;
        private DevExpress.XtraEditors.LabelControl lblDurum;
        private DevExpress.XtraEditors.SimpleButton btnGeri;
        private DevExpress.XtraEditors.SplitContainerControl split;
        private DevExpress.XtraGrid.GridControl gridSurec;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSurec;
        private DevExpress.XtraGrid.Columns.GridColumn colSurecTarih;
        private DevExpress.XtraGrid.Columns.GridColumn colSurecAsama;
        private DevExpress.XtraGrid.Columns.GridColumn colSurecMamulKod;
        private DevExpress.XtraGrid.Columns.GridColumn colSurecMamulAd;
        private DevExpress.XtraGrid.Columns.GridColumn colSurecHedef;
        private DevExpress.XtraGrid.Columns.GridColumn colSurecBirim;
        private DevExpress.XtraGrid.Columns.GridColumn colSurecLokasyon;
        private DevExpress.XtraGrid.Columns.GridColumn colSurecPersonel;
        private DevExpress.XtraGrid.Columns.GridColumn colSurecFisNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSurecBekleme;
        private DevExpress.XtraEditors.PanelControl pnlDetayUst;
        private DevExpress.XtraEditors.LabelControl lblSurec;
        private DevExpress.XtraGrid.GridControl gridGecmis;
        private DevExpress.XtraGrid.Views.Grid.GridView gvGecmis;
        private DevExpress.XtraGrid.Columns.GridColumn colGecmisTarih;
        private DevExpress.XtraGrid.Columns.GridColumn colGecmisAsama;
        private DevExpress.XtraGrid.Columns.GridColumn colGecmisPersonel;
        private DevExpress.XtraGrid.Columns.GridColumn colGecmisMiktar;
        private DevExpress.XtraEditors.LabelControl lblGecmisNot;

        /// <summary>Açık emirlerde bekleme eşikleri (dakika): 4 saat turuncu, 8 saat kırmızı.</summary>
        private const int TuruncuDakika = 240;
        /// <summary>
        /// Compared with &gt;= in SatirRenkleriniKur and OzetMetni: 479 minutes is orange, 480 is
        /// red, and 239 gets no colour.
        /// </summary>
        private const int KirmiziDakika = 480;

        /// <summary>Liste dakikada bir sessizce tazelenir.</summary>
        private const int YenilemeMs = 60000;

        private static readonly Color TuruncuZemin = ColorTranslator.FromHtml("#FFF4E5");
        private static readonly Color KirmiziZemin = ColorTranslator.FromHtml("#FDECEA");
        /// <summary>
        /// Fixed tr-TR culture, so dates and quantities in the labels format the same whatever the
        /// machine's culture is.
        /// </summary>
        private static readonly CultureInfo Turkce = new CultureInfo("tr-TR");

        /// <summary>
        /// Zero is the "no filter" value for both location and stage and becomes a null parameter
        /// before the service call; 1 selects open orders. These are long because SeciliAsama only
        /// accepts a long EditValue, and the radio items use these constants plus 2L.
        /// </summary>
        private const long TumLokasyonlar = 0;
        private const long TumAsamalar = 0;
        private const long AcikEmirler = 1;

        // ================================================================
        // Aşama geçmişi önbelleği
        // ================================================================
        private readonly Dictionary<long, List<UretimSurecAdimi>> _gecmis =
            new Dictionary<long, List<UretimSurecAdimi>>();

        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and can touch controls directly; it
        /// is started in Shown after the first load and disposed on FormClosed.
        /// </summary>
        private readonly System.Windows.Forms.Timer _yenile = new System.Windows.Forms.Timer { Interval = YenilemeMs };

        /// <summary>
        /// Builds both services from AppState.BaglantiFabrikasi; the second constructor accepts any
        /// implementations.
        /// </summary>
        public UretimSurecTakibiForm() : this(new WelbeVan.Services.UretimSurecService(WelbeVan.Services.AppState.BaglantiFabrikasi), new WelbeVan.Services.IstasyonService(WelbeVan.Services.AppState.BaglantiFabrikasi)) { }

        public UretimSurecTakibiForm(WelbeVan.Services.IUretimSurecService servis, WelbeVan.Services.IIstasyonService istasyon)
        {
            _servis = servis;
            _istasyon = istasyon;

            // Must run before everything below, because it creates every control field.
            InitializeComponent();
            var ikon = Program.UygulamaIkonu; if (ikon != null) this.IconOptions.Icon = ikon;

            Gorunum.TasarimiUygula(this);
            Gorunum.EsitBol(this, split);
            Gorunum.SeridiSigdir(pnlUst, new Control[] { btnGeri });

            // The change handlers are attached further down, so these initial values trigger no
            // load.
            dtBaslangic.EditValue = DateTime.Today;
            dtBitis.EditValue = DateTime.Today;
            rgAsama.EditValue = AcikEmirler;

            TarihSuzgeciniAyarla();
            LokasyonListesiniHazirla();
            SatirRenkleriniKur();

            // Lokasyon listesi yüklenirken süreçler de yüklenmemiş olmamalı; önce
            // form açılır, sonra lokasyonlar dolar, sonra asıl yükleme başlar.
            Shown += async (_, __) =>
            {
                // Awaited first so that the lookup's EditValue assignment happens while _hazir is
                // still false and starts no extra load.
                await LokasyonlariYukleAsync();
                _hazir = true;
                await SurecleriYukleAsync(false);
                _yenile.Start();
            };
            // Silent reload: it skips the loading message but still writes the summary or error
            // when it finishes.
            _yenile.Tick += async (_, __) => await SurecleriYukleAsync(true);
            FormClosed += (_, __) => _yenile.Dispose();

            dtBaslangic.EditValueChanged += async (_, __) => await TarihDegistiAsync(true);
            dtBitis.EditValueChanged += async (_, __) => await TarihDegistiAsync(false);
            // Ignored before startup completes, which covers the value set by
            // LokasyonlariYukleAsync.
            lkpLokasyon.EditValueChanged += async (_, __) => { if (_hazir) await SurecleriYukleAsync(); };
            rgAsama.EditValueChanged += async (_, __) =>
            {
                // Runs even before _hazir is set, so the date controls always match the chosen
                // stage.
                TarihSuzgeciniAyarla();
                if (_hazir) await SurecleriYukleAsync();
            };

            btnBugun.Click += async (_, __) => await TarihAraligiAtaAsync(DateTime.Today, DateTime.Today);
            btnDun.Click += async (_, __) => await TarihAraligiAtaAsync(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(-1));
            // Today minus 6 through today is seven calendar days inclusive.
            btnSon7Gun.Click += async (_, __) => await TarihAraligiAtaAsync(DateTime.Today.AddDays(-6), DateTime.Today);
            btnBuAy.Click += async (_, __) =>
            {
                var (ilk, son) = Gorunum.BuAy();
                await TarihAraligiAtaAsync(ilk, son);
            };
            gvSurec.FocusedRowChanged += async (_, __) => await GecmisiGosterAsync();
            btnGeri.Click += (_, __) => Close();
            // Also catches Escape pressed inside child editors, because KeyPreview is set true in
            // InitializeComponent.
            KeyDown += (_, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        /// <summary>
        /// Falls back to open orders when the radio group's value is null or not a long.
        /// </summary>
        private long SeciliAsama => rgAsama.EditValue is long a ? a : AcikEmirler;

        /// <summary>
        /// Enables the date editors and quick-range buttons only when the stage choice is not open
        /// orders; the local named acik is true in exactly that case.
        /// </summary>
        private void TarihSuzgeciniAyarla()
        {
            // Açık emirler görünümünde tarih denetimleri pasiftir.
            bool acik = SeciliAsama != AcikEmirler;
            dtBaslangic.Enabled = acik;
            dtBitis.Enabled = acik;
            btnBugun.Enabled = acik;
            btnDun.Enabled = acik;
            btnSon7Gun.Enabled = acik;
            btnBuAy.Enabled = acik;
        }

        /// <summary>
        /// Both editors are set with _hazir false, so TarihDegistiAsync neither reloads twice nor
        /// "corrects" a momentarily inverted range; then exactly one load runs, and _hazir is left
        /// true.
        /// </summary>
        private async Task TarihAraligiAtaAsync(DateTime baslangic, DateTime bitis)
        {
            _hazir = false;
            dtBaslangic.EditValue = baslangic;
            dtBitis.EditValue = bitis;
            _hazir = true;
            await SurecleriYukleAsync();
        }

        /// <summary>Tek sütunlu (Ad) açılır liste.</summary>
        private void LokasyonListesiniHazirla()
        {
            // LookUpEdit İD'yi korurken kullanıcı yalnızca okunur adı görür.
            lkpLokasyon.Properties.DisplayMember = "Ad";
            lkpLokasyon.Properties.ValueMember = "Id";
            // Clears any generated columns so the drop-down shows only the name column.
            lkpLokasyon.Properties.Columns.Clear();
            lkpLokasyon.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Ad", "Lokasyon"));
        }

        private void SatirRenkleriniKur()
        {
            var gv = gvSurec;
            gv.RowStyle += (_, e) =>
            {
                // Negative handles are non-data rows; rows that are not UretimSurec objects are
                // skipped too.
                if (e.RowHandle < 0 || gv.GetRow(e.RowHandle) is not UretimSurec s) return;
                if (!s.AcikEmir) return;
                if (s.BeklemeDakika >= KirmiziDakika)
                {
                    e.Appearance.BackColor = KirmiziZemin;
                    e.Appearance.ForeColor = System.Drawing.Color.Firebrick;
                }
                else if (s.BeklemeDakika >= TuruncuDakika)
                {
                    e.Appearance.BackColor = TuruncuZemin;
                    e.Appearance.ForeColor = System.Drawing.Color.DarkOrange;
                }
                else
                {
                    // Below the orange threshold the default appearance stays and HighPriority is
                    // not set.
                    return;
                }
                // Marks the style as high priority so the grid's own row appearance does not
                // replace these colours.
                e.HighPriority = true;
            };
        }

        private async Task LokasyonlariYukleAsync()
        {
            // The "all locations" entry goes first and survives a failed fetch, so the lookup
            // always has at least this item.
            var liste = new List<Lokasyon> { new Lokasyon { Id = TumLokasyonlar, Ad = "(Tüm lokasyonlar)" } };
            try
            {
                liste.AddRange(await _istasyon.LokasyonListesiAsync());
            }
            catch (Exception ex)
            {
                // Lokasyon listesi bu ekranın öncülü değildir: alınamasa bile
                // "Tüm lokasyonlar" yine çalışır. Yine de nedenini sessizce
                // yutmamak gerek — her zaman günlüğe gider, ekranda da anlatılır.
                Log.Uyari("UretimSurecTakibi", "Lokasyon listesi yüklenemedi", ex);
                // Checked after the awaited call because the form may have closed in the meantime.
                if (IsDisposed) return;
                Durum("⚠ Lokasyon listesi alınamadı; tüm lokasyonlar gösteriliyor.", System.Drawing.Color.DarkOrange);
            }
            if (IsDisposed) return;
            lkpLokasyon.Properties.DataSource = liste;

            var lokasyon = AppState.Config.VarsayilanLokasyon;
            // If the configured default location is not in the list, including after a failed
            // fetch, the lookup falls back to all locations.
            lkpLokasyon.EditValue = liste.Any(l => l.Id == lokasyon) ? lokasyon : TumLokasyonlar;
        }

        private async Task TarihDegistiAsync(bool baslangicDegisti)
        {
            if (!_hazir) return;

            // Ters aralık sessizce düzeltilir.
            if (dtBaslangic.EditValue is DateTime baslangic && dtBitis.EditValue is DateTime bitis && baslangic > bitis)
            {
                _hazir = false;
                if (baslangicDegisti) dtBitis.EditValue = baslangic;
                else dtBaslangic.EditValue = bitis;
                _hazir = true;
            }
            await SurecleriYukleAsync();
        }

        /// <summary>
        /// <paramref name="sessiz"/> true ise otomatik yenilemedir: durum satırına
        /// "yükleniyor" yazılmaz. Seçili satır her yüklemede korunur; eski bir isteğin
        /// cevabı yenisinin üzerine yazılmaz.
        /// </summary>
        private async Task SurecleriYukleAsync(bool sessiz = false)
        {
            // An empty editor counts as today, and zero location or stage values become null,
            // meaning no filter. The focused order's Id is captured now so it can be refocused
            // after rebinding.
            var baslangic = (dtBaslangic.EditValue as DateTime?) ?? DateTime.Today;
            var bitis = (dtBitis.EditValue as DateTime?) ?? DateTime.Today;
            long? lokasyon = lkpLokasyon.EditValue is long l && l != TumLokasyonlar ? l : null;
            long? asama = SeciliAsama != TumAsamalar ? SeciliAsama : null;
            long? secili = (gvSurec.GetFocusedRow() as UretimSurec)?.Id;

            // Captured before the await and compared afterwards, as described at _istekNo.
            var istek = ++_istekNo;
            if (!sessiz) Durum("Süreçler yükleniyor...", System.Drawing.Color.DimGray);

            List<UretimSurec> surecler;
            try
            {
                surecler = await _servis.SureclerAsync(baslangic, bitis, lokasyon, asama);
            }
            catch (Exception ex)
            {
                // Logged even when the response is stale; only the status text is skipped in that
                // case.
                Log.Hata("UretimSurecTakibi", "Üretim süreçleri yüklenemedi", ex, new { baslangic, bitis, lokasyon, asama });
                if (IsDisposed || istek != _istekNo) return;
                // CRLF pairs are replaced so the message fits the one-line status label.
                Durum("✖ Süreçler yüklenemedi: " + ex.Message.Replace("\r\n", " "), System.Drawing.Color.Firebrick);
                return;
            }
            if (IsDisposed || istek != _istekNo) return;

            // The cache is dropped on every successful load, so histories are fetched again for
            // the new data.
            _gecmis.Clear();
            gridSurec.DataSource = surecler;
            Gorunum.SonaGit(gvSurec);
            if (secili.HasValue)
            {
                // LocateByValue returns a negative handle when the previous order is no longer
                // listed; focus then stays where SonaGit left it.
                var idx = gvSurec.LocateByValue("Id", secili.Value);
                if (idx >= 0) gvSurec.FocusedRowHandle = idx;
            }
            Durum(OzetMetni(surecler, baslangic, bitis), System.Drawing.Color.DimGray);
            // Refreshes the detail side for whichever row is focused after the rebind.
            await GecmisiGosterAsync();
        }

        /// <summary>
        /// In the open-orders view it counts open orders and those waiting 480 minutes or more: 5
        /// open with 2 late gives "5 açık üretim emri, 2 tanesi 8 saatten uzun bekliyor". Otherwise
        /// it prints one date when start and end fall on the same day, or a start–end range, then
        /// the total count and, if any, the open count.
        /// </summary>
        private string OzetMetni(List<UretimSurec> surecler, DateTime baslangic, DateTime bitis)
        {
            int acik = surecler.Count(s => s.AcikEmir);
            int geciken = surecler.Count(s => s.AcikEmir && s.BeklemeDakika >= KirmiziDakika);
            if (SeciliAsama == AcikEmirler)
            {
                if (acik == 0) return "Açık üretim emri yok.";
                return $"{acik} açık üretim emri" + (geciken > 0 ? $", {geciken} tanesi 8 saatten uzun bekliyor" : "");
            }
            string aralik = baslangic.Date == bitis.Date
                ? baslangic.ToString("dd.MM.yyyy", Turkce)
                : baslangic.ToString("dd.MM.yyyy", Turkce) + " – " + bitis.ToString("dd.MM.yyyy", Turkce);
            return $"{aralik}: {surecler.Count} süreç" + (acik > 0 ? $" ({acik} açık emir)" : "");
        }

        private async Task GecmisiGosterAsync()
        {
            // With no focused row, for example after an empty result, the detail grid is cleared
            // and the header reset.
            if (gvSurec.GetFocusedRow() is not UretimSurec s)
            {
                gridGecmis.DataSource = null;
                lblSurec.Text = "Aşama geçmişi";
                lblGecmisNot.Visible = false;
                return;
            }

            // The quantity uses "#,0.###" in Turkish culture, matching the grid column; the
            // receipt part is added only when FisNo has text.
            lblSurec.Text = $"{s.MamulAd} — {s.HedefMiktar.ToString("#,0.###", Turkce)} {s.Birim}   ·   {s.AsamaGosterim}"
                + (string.IsNullOrWhiteSpace(s.FisNo) ? "" : "   ·   Fiş " + s.FisNo);

            // A cache hit is shown at once without awaiting. On a miss, a failed fetch is not
            // cached, so focusing the row again retries it.
            if (!_gecmis.TryGetValue(s.Id, out var adimlar))
            {
                try
                {
                    adimlar = await _servis.GecmisAsync(s.Id);
                }
                catch (Exception ex)
                {
                    Log.Hata("UretimSurecTakibi", "Aşama geçmişi yüklenemedi", ex, new { s.Id });
                    if (IsDisposed) return;
                    Durum("✖ Aşama geçmişi yüklenemedi: " + ex.Message.Replace("\r\n", " "), System.Drawing.Color.Firebrick);
                    return;
                }
                if (IsDisposed) return;
                // Stored before the focus check, so returning to this row later uses the cache.
                _gecmis[s.Id] = adimlar;

                // Yükleme sürerken başka satıra geçildiyse gösterimi o satır yapar.
                if ((gvSurec.GetFocusedRow() as UretimSurec)?.Id != s.Id) return;
            }

            gridGecmis.DataSource = adimlar;
            Gorunum.SonaGit(gvGecmis);
            // The note shows only for an empty history; its wording depends on whether the order
            // is still open.
            lblGecmisNot.Visible = adimlar.Count == 0;
            lblGecmisNot.Text = s.AcikEmir
                ? "Bu emir için aşama geçmişi kaydı yok."
                : "Bu süreç tek adımda üretilmiş (aşama geçmişi yok). Bu programla kesilen fişler şimdilik böyle görünür.";
        }

        /// <summary>
        /// Single place that writes the status line's text and colour.
        /// </summary>
        private void Durum(string metin, Color renk)
        {
            lblDurum.Appearance.ForeColor = renk;
            lblDurum.Text = metin;
        }

        /// <summary>
        /// Disposes the component container if one exists, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top filter panel docked above a vertical split, with the order grid
        /// over the history grid. Both grids are read-only with fixed columns bound by field name.
        /// The stage radio items carry the long values AcikEmirler, 2L and TumAsamalar, and the
        /// form is borderless and maximized, with KeyPreview on.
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
            rgAsama = new DevExpress.XtraEditors.RadioGroup();
            lblDurum = new DevExpress.XtraEditors.LabelControl();
            btnGeri = new DevExpress.XtraEditors.SimpleButton();
            split = new DevExpress.XtraEditors.SplitContainerControl();
            gridSurec = new DevExpress.XtraGrid.GridControl();
            gvSurec = new DevExpress.XtraGrid.Views.Grid.GridView();
            colSurecTarih = new DevExpress.XtraGrid.Columns.GridColumn();
            colSurecAsama = new DevExpress.XtraGrid.Columns.GridColumn();
            colSurecMamulKod = new DevExpress.XtraGrid.Columns.GridColumn();
            colSurecMamulAd = new DevExpress.XtraGrid.Columns.GridColumn();
            colSurecHedef = new DevExpress.XtraGrid.Columns.GridColumn();
            colSurecBirim = new DevExpress.XtraGrid.Columns.GridColumn();
            colSurecLokasyon = new DevExpress.XtraGrid.Columns.GridColumn();
            colSurecPersonel = new DevExpress.XtraGrid.Columns.GridColumn();
            colSurecFisNo = new DevExpress.XtraGrid.Columns.GridColumn();
            colSurecBekleme = new DevExpress.XtraGrid.Columns.GridColumn();
            pnlDetayUst = new DevExpress.XtraEditors.PanelControl();
            lblSurec = new DevExpress.XtraEditors.LabelControl();
            gridGecmis = new DevExpress.XtraGrid.GridControl();
            gvGecmis = new DevExpress.XtraGrid.Views.Grid.GridView();
            colGecmisTarih = new DevExpress.XtraGrid.Columns.GridColumn();
            colGecmisAsama = new DevExpress.XtraGrid.Columns.GridColumn();
            colGecmisPersonel = new DevExpress.XtraGrid.Columns.GridColumn();
            colGecmisMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
            lblGecmisNot = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)pnlUst).BeginInit();
            pnlUst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dtBaslangic.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtBaslangic.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtBitis.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtBitis.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lkpLokasyon.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rgAsama.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)split).BeginInit();
            ((System.ComponentModel.ISupportInitialize)split.Panel1).BeginInit();
            split.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)split.Panel2).BeginInit();
            split.Panel2.SuspendLayout();
            split.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridSurec).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvSurec).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pnlDetayUst).BeginInit();
            pnlDetayUst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridGecmis).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvGecmis).BeginInit();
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
            pnlUst.Controls.Add(rgAsama);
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
            lblBaslik.Size = new Size(340, 40);
            lblBaslik.TabIndex = 0;
            lblBaslik.Text = "ÜRETİM SÜREÇ TAKİBİ";
            //
            // dtBaslangic
            //
            dtBaslangic.EditValue = null;
            dtBaslangic.Location = new Point(384, 18);
            dtBaslangic.Name = "dtBaslangic";
            dtBaslangic.Properties.Appearance.Font = new Font("Segoe UI", 14F);
            dtBaslangic.Properties.Appearance.Options.UseFont = true;
            dtBaslangic.Properties.AutoHeight = false;
            dtBaslangic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dtBaslangic.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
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
            dtBitis.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dtBitis.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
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
            btnDun.TabIndex = 4;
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
            btnSon7Gun.TabIndex = 4;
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
            btnBuAy.TabIndex = 5;
            btnBuAy.Text = "Bu Ay";
            //
            // lkpLokasyon
            //
            lkpLokasyon.Location = new Point(490, 70);
            lkpLokasyon.Name = "lkpLokasyon";
            lkpLokasyon.Properties.Appearance.Font = new Font("Segoe UI", 14F);
            lkpLokasyon.Properties.Appearance.Options.UseFont = true;
            lkpLokasyon.Properties.AutoHeight = false;
            lkpLokasyon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            lkpLokasyon.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
            lkpLokasyon.Properties.AppearanceDropDown.Options.UseFont = true;
            lkpLokasyon.Properties.DropDownRows = 12;
            lkpLokasyon.Properties.NullText = "Lokasyon...";
            lkpLokasyon.Properties.ShowFooter = false;
            lkpLokasyon.Properties.ShowHeader = false;
            lkpLokasyon.Size = new Size(260, 48);
            lkpLokasyon.TabIndex = 5;
            //
            // rgAsama
            //
            rgAsama.Location = new Point(24, 74);
            rgAsama.Name = "rgAsama";
            rgAsama.Properties.Appearance.Font = new Font("Segoe UI", 13F);
            rgAsama.Properties.Appearance.Options.UseFont = true;
            rgAsama.Properties.Columns = 3;
            rgAsama.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(AcikEmirler, "Açık emirler"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(2L, "Tamamlanan"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(TumAsamalar, "Tümü")});
            rgAsama.Size = new Size(450, 44);
            rgAsama.TabIndex = 6;
            //
            // lblDurum
            //
            lblDurum.Appearance.Font = new Font("Segoe UI", 11F);
            lblDurum.Appearance.ForeColor = Color.DimGray;
            lblDurum.Appearance.Options.UseFont = true;
            lblDurum.Appearance.Options.UseForeColor = true;
            lblDurum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            lblDurum.Location = new Point(766, 84);
            lblDurum.Name = "lblDurum";
            lblDurum.Size = new Size(420, 24);
            lblDurum.TabIndex = 7;
            //
            // btnGeri
            //
            btnGeri.Appearance.BackColor = Color.FromArgb(128, 128, 128);
            btnGeri.Appearance.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            btnGeri.Appearance.ForeColor = Color.White;
            btnGeri.Appearance.Options.UseBackColor = true;
            btnGeri.Appearance.Options.UseFont = true;
            btnGeri.Appearance.Options.UseForeColor = true;
            btnGeri.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnGeri.Location = new Point(1196, 10);
            btnGeri.Name = "btnGeri";
            btnGeri.Size = new Size(140, 64);
            btnGeri.TabIndex = 8;
            btnGeri.Text = "Geri";
            //
            // split
            //
            split.Dock = DockStyle.Fill;
            split.Horizontal = false;
            split.Location = new Point(0, 128);
            split.Name = "split";
            split.Panel1.Controls.Add(gridSurec);
            split.Panel1.Text = "Panel1";
            split.Panel2.Controls.Add(gridGecmis);
            split.Panel2.Controls.Add(lblGecmisNot);
            split.Panel2.Controls.Add(pnlDetayUst);
            split.Panel2.Text = "Panel2";
            split.Size = new Size(1350, 601);
            split.SplitterPosition = 330;
            split.TabIndex = 1;
            //
            // gridSurec
            //
            gridSurec.Dock = DockStyle.Fill;
            gridSurec.Location = new Point(0, 0);
            gridSurec.MainView = gvSurec;
            gridSurec.Name = "gridSurec";
            gridSurec.Size = new Size(1350, 330);
            gridSurec.TabIndex = 0;
            gridSurec.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvSurec });
            //
            // gvSurec
            //
            gvSurec.GridControl = gridSurec;
            gvSurec.Name = "gvSurec";
            gvSurec.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold);
            gvSurec.Appearance.HeaderPanel.Options.UseFont = true;
            gvSurec.Appearance.Row.Font = new Font("Segoe UI", 13F);
            gvSurec.Appearance.Row.Options.UseFont = true;
            gvSurec.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gvSurec.OptionsBehavior.Editable = false;
            gvSurec.OptionsBehavior.ReadOnly = true;
            gvSurec.OptionsCustomization.AllowGroup = false;
            gvSurec.OptionsSelection.EnableAppearanceFocusedCell = false;
            gvSurec.OptionsView.ShowGroupPanel = false;
            gvSurec.OptionsView.ShowIndicator = false;
            gvSurec.RowHeight = 40;
            //
            // colSurecTarih
            //
            colSurecTarih.Caption = "Tarih";
            colSurecTarih.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            colSurecTarih.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colSurecTarih.FieldName = "Tarih";
            colSurecTarih.Name = "colSurecTarih";
            colSurecTarih.Visible = true;
            colSurecTarih.VisibleIndex = 0;
            colSurecTarih.Width = 140;
            //
            // colSurecAsama
            //
            colSurecAsama.Caption = "Aşama";
            colSurecAsama.FieldName = "AsamaGosterim";
            colSurecAsama.Name = "colSurecAsama";
            colSurecAsama.Visible = true;
            colSurecAsama.VisibleIndex = 1;
            colSurecAsama.Width = 210;
            //
            // colSurecMamulKod
            //
            colSurecMamulKod.Caption = "Mamul Kodu";
            colSurecMamulKod.FieldName = "MamulKod";
            colSurecMamulKod.Name = "colSurecMamulKod";
            colSurecMamulKod.Visible = true;
            colSurecMamulKod.VisibleIndex = 2;
            colSurecMamulKod.Width = 120;
            //
            // colSurecMamulAd
            //
            colSurecMamulAd.Caption = "Mamul Adı";
            colSurecMamulAd.FieldName = "MamulAd";
            colSurecMamulAd.Name = "colSurecMamulAd";
            colSurecMamulAd.Visible = true;
            colSurecMamulAd.VisibleIndex = 3;
            colSurecMamulAd.Width = 260;
            //
            // colSurecHedef
            //
            colSurecHedef.Caption = "Hedef";
            colSurecHedef.DisplayFormat.FormatString = "#,0.###";
            colSurecHedef.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colSurecHedef.FieldName = "HedefMiktar";
            colSurecHedef.Name = "colSurecHedef";
            colSurecHedef.Visible = true;
            colSurecHedef.VisibleIndex = 4;
            colSurecHedef.Width = 90;
            //
            // colSurecBirim
            //
            colSurecBirim.Caption = "Birim";
            colSurecBirim.FieldName = "Birim";
            colSurecBirim.Name = "colSurecBirim";
            colSurecBirim.Visible = true;
            colSurecBirim.VisibleIndex = 5;
            colSurecBirim.Width = 70;
            //
            // colSurecLokasyon
            //
            colSurecLokasyon.Caption = "Lokasyon";
            colSurecLokasyon.FieldName = "Lokasyon";
            colSurecLokasyon.Name = "colSurecLokasyon";
            colSurecLokasyon.Visible = true;
            colSurecLokasyon.VisibleIndex = 6;
            colSurecLokasyon.Width = 140;
            //
            // colSurecPersonel
            //
            colSurecPersonel.Caption = "Personel";
            colSurecPersonel.FieldName = "Personel";
            colSurecPersonel.Name = "colSurecPersonel";
            colSurecPersonel.Visible = true;
            colSurecPersonel.VisibleIndex = 7;
            colSurecPersonel.Width = 180;
            //
            // colSurecFisNo
            //
            colSurecFisNo.Caption = "Fiş No";
            colSurecFisNo.FieldName = "FisNo";
            colSurecFisNo.Name = "colSurecFisNo";
            colSurecFisNo.Visible = true;
            colSurecFisNo.VisibleIndex = 8;
            colSurecFisNo.Width = 120;
            //
            // colSurecBekleme
            //
            colSurecBekleme.Caption = "Bekleme";
            colSurecBekleme.FieldName = "Bekleme";
            colSurecBekleme.Name = "colSurecBekleme";
            colSurecBekleme.Visible = true;
            colSurecBekleme.VisibleIndex = 9;
            colSurecBekleme.Width = 110;
            gvSurec.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colSurecTarih, colSurecAsama, colSurecMamulKod, colSurecMamulAd, colSurecHedef,
                colSurecBirim, colSurecLokasyon, colSurecPersonel, colSurecFisNo, colSurecBekleme});
            //
            // pnlDetayUst
            //
            pnlDetayUst.Controls.Add(lblSurec);
            pnlDetayUst.Dock = DockStyle.Top;
            pnlDetayUst.Location = new Point(0, 0);
            pnlDetayUst.Name = "pnlDetayUst";
            pnlDetayUst.Size = new Size(1350, 50);
            pnlDetayUst.TabIndex = 0;
            //
            // lblSurec
            //
            lblSurec.Appearance.Font = new Font("Segoe UI Semibold", 15F, FontStyle.Bold);
            lblSurec.Appearance.Options.UseFont = true;
            lblSurec.Location = new Point(24, 12);
            lblSurec.Name = "lblSurec";
            lblSurec.Size = new Size(300, 28);
            lblSurec.TabIndex = 0;
            lblSurec.Text = "Aşama geçmişi";
            //
            // gridGecmis
            //
            gridGecmis.Dock = DockStyle.Fill;
            gridGecmis.Location = new Point(0, 50);
            gridGecmis.MainView = gvGecmis;
            gridGecmis.Name = "gridGecmis";
            gridGecmis.Size = new Size(1350, 171);
            gridGecmis.TabIndex = 1;
            gridGecmis.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvGecmis });
            //
            // gvGecmis
            //
            gvGecmis.GridControl = gridGecmis;
            gvGecmis.Name = "gvGecmis";
            gvGecmis.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold);
            gvGecmis.Appearance.HeaderPanel.Options.UseFont = true;
            gvGecmis.Appearance.Row.Font = new Font("Segoe UI", 13F);
            gvGecmis.Appearance.Row.Options.UseFont = true;
            gvGecmis.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gvGecmis.OptionsBehavior.Editable = false;
            gvGecmis.OptionsBehavior.ReadOnly = true;
            gvGecmis.OptionsCustomization.AllowGroup = false;
            gvGecmis.OptionsSelection.EnableAppearanceFocusedCell = false;
            gvGecmis.OptionsView.ShowGroupPanel = false;
            gvGecmis.OptionsView.ShowIndicator = false;
            gvGecmis.RowHeight = 40;
            //
            // colGecmisTarih
            //
            colGecmisTarih.Caption = "Tarih";
            colGecmisTarih.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            colGecmisTarih.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colGecmisTarih.FieldName = "Tarih";
            colGecmisTarih.Name = "colGecmisTarih";
            colGecmisTarih.Visible = true;
            colGecmisTarih.VisibleIndex = 0;
            colGecmisTarih.Width = 170;
            //
            // colGecmisAsama
            //
            colGecmisAsama.Caption = "Aşama";
            colGecmisAsama.FieldName = "Asama";
            colGecmisAsama.Name = "colGecmisAsama";
            colGecmisAsama.Visible = true;
            colGecmisAsama.VisibleIndex = 1;
            colGecmisAsama.Width = 240;
            //
            // colGecmisPersonel
            //
            colGecmisPersonel.Caption = "Personel";
            colGecmisPersonel.FieldName = "Personel";
            colGecmisPersonel.Name = "colGecmisPersonel";
            colGecmisPersonel.Visible = true;
            colGecmisPersonel.VisibleIndex = 2;
            colGecmisPersonel.Width = 220;
            //
            // colGecmisMiktar
            //
            colGecmisMiktar.Caption = "Miktar";
            colGecmisMiktar.DisplayFormat.FormatString = "#,0.###";
            colGecmisMiktar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colGecmisMiktar.FieldName = "Miktar";
            colGecmisMiktar.Name = "colGecmisMiktar";
            colGecmisMiktar.Visible = true;
            colGecmisMiktar.VisibleIndex = 3;
            colGecmisMiktar.Width = 100;
            gvGecmis.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colGecmisTarih, colGecmisAsama, colGecmisPersonel, colGecmisMiktar});
            //
            // lblGecmisNot
            //
            lblGecmisNot.Appearance.Font = new Font("Segoe UI", 12F);
            lblGecmisNot.Appearance.ForeColor = Color.DimGray;
            lblGecmisNot.Appearance.Options.UseFont = true;
            lblGecmisNot.Appearance.Options.UseForeColor = true;
            lblGecmisNot.Appearance.Options.UseTextOptions = true;
            lblGecmisNot.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            lblGecmisNot.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            lblGecmisNot.Dock = DockStyle.Bottom;
            lblGecmisNot.Location = new Point(0, 221);
            lblGecmisNot.Name = "lblGecmisNot";
            lblGecmisNot.Padding = new Padding(24, 0, 24, 0);
            lblGecmisNot.Size = new Size(1350, 44);
            lblGecmisNot.TabIndex = 2;
            lblGecmisNot.Visible = false;
            //
            // UretimSurecTakibiForm
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1350, 729);
            Controls.Add(split);
            Controls.Add(pnlUst);
            FormBorderStyle = FormBorderStyle.None;
            KeyPreview = true;
            Name = "UretimSurecTakibiForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Üretim Süreç Takibi";
            WindowState = FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)pnlUst).EndInit();
            pnlUst.ResumeLayout(false);
            pnlUst.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dtBaslangic.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtBaslangic.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtBitis.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtBitis.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lkpLokasyon.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)rgAsama.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)split.Panel1).EndInit();
            split.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)split.Panel2).EndInit();
            split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)split).EndInit();
            split.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridSurec).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvSurec).EndInit();
            ((System.ComponentModel.ISupportInitialize)pnlDetayUst).EndInit();
            pnlDetayUst.ResumeLayout(false);
            pnlDetayUst.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridGecmis).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvGecmis).EndInit();
            ResumeLayout(false);
        }
    }
}
