/*
 * Shows, for one production location, the products still waiting to be produced or shipped, and
 * lets the user narrow and inspect them, export the list to Excel and push chosen items into the
 * start-production list. When the form is first shown it loads the production locations, then
 * YukleAsync asks UretimIhtiyacService for the needs and keeps the full result in _tum. Goster
 * filters _tum into the upper grid, sets the status text and refreshes the lower breakdown, which
 * DokumuGoster also rebuilds whenever the focused row changes. A request counter drops the result
 * of any load overtaken by a newer one. UretimeGonderAsync takes the rows bound to the grid, pairs
 * each with its newest recipe, removes order shares the user may not produce and hands the rest to
 * UretimeBaslaService.
 */
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing.Drawing2D;

namespace WelbeVan.Forms;

public class UretimBekleyenForm : XtraForm
{
    private readonly UretimIhtiyacService _servis;
    private readonly LokasyonAyarService _lokasyonServis;
    /// <summary>
    /// Locations returned by Gecerli in UretimYerleriniYukleAsync; every YukleAsync passes this
    /// list to the calculation, and it stays empty if that load failed.
    /// </summary>
    private List<GecerliLokasyon> _lokasyonlar = new();
    /// <summary>
    /// Unfiltered result of the latest accepted calculation; Goster filters from it and also
    /// derives column visibility and the hidden-row count from it, not from the filtered list.
    /// </summary>
    private List<UretimIhtiyaci> _tum = new();
    /// <summary>
    /// Never assigned before the first button click, so it starts at Tumu, the first enum member,
    /// which matches btnTumu being painted in the selected colour by the designer.
    /// </summary>
    private Suzgec _suzgec;
    /// <summary>
    /// Stays false until the locations are loaded, so the EditValueChanged raised when
    /// UretimYerleriniYukleAsync sets the default location does not start a second load next to the
    /// one the Shown handler runs.
    /// </summary>
    private bool _hazir;
    /// <summary>
    /// Incremented by each YukleAsync; a call applies its result only if no newer call has started
    /// since.
    /// </summary>
    private int _istekNo;

    private System.ComponentModel.IContainer components;
    private PanelControl pnlUst;
    private LabelControl lblBaslik;
    private LookUpEdit lkpUretimYeri;
    private SimpleButton btnTumu;
    private SimpleButton btnSatistan;
    private SimpleButton btnSiparisten;
    private CheckEdit chkRecetesiz;
    private SimpleButton btnYenile;
    private SimpleButton btnExcel;
    private SimpleButton btnGonder;
    private LabelControl lblDurum;
    private SimpleButton btnGeri;
    private SplitContainerControl split;
    private GridControl gridIhtiyac;
    private GridView gvIhtiyac;
    private RepositoryItemCheckEdit repSec;
    private GridColumn colSec;
    private GridColumn colKod;
    private GridColumn colUrun;
    private GridColumn colBirim;
    private GridColumn colSatistan;
    private GridColumn colSiparisten;
    private GridColumn colOnaysiz;
    private GridColumn colKabulsuz;
    private GridColumn colMinden;
    private GridColumn colReceteden;
    private GridColumn colToplam;
    private GridColumn colMerkezde;
    private GridColumn colSevk;
    private GridColumn colPlanda;
    private GridColumn colUretilecek;
    private GridColumn colTermin;
    private GridColumn colDurum;
    private PanelControl pnlDetayUst;
    private LabelControl lblUrun;
    private GridControl gridDokum;
    private GridView gvDokum;
    private GridColumn colDokLokasyon;
    private GridColumn colDokRol;
    private GridColumn colDokStok;
    private GridColumn colDokSiparis;
    private GridColumn colDokMin;
    private GridColumn colDokIhtiyac;
    private GridColumn colDokTermin;
    private GridColumn colDokMusteri;
    private GridColumn colDokOnay;
    private GridColumn colDokDurum;
    private GridColumn colDokAciklama;

    /// <summary>
    /// Button filters: all rows, rows with a positive Satistan share, rows with a positive
    /// Siparisten share.
    /// </summary>
    private enum Suzgec { Tumu, Satistan, Siparisten }

    /// <summary>Süzgeç düğmeleri: mavi = seçili, gri = pasif</summary>
    private static readonly Color SeciliRenk = ColorTranslator.FromHtml("#6495ED");
    private static readonly Color PasifRenk = ColorTranslator.FromHtml("#808080");

    // Reçete ile izlenen satırın zemini: termini geçmiş / bugün teslim olanlar daha görünür
    private static readonly Color UretZemin = ColorTranslator.FromHtml("#FFF4E5");
    private static readonly Color GecikmeZemin = ColorTranslator.FromHtml("#FDECEA");
    /// <summary>
    /// Background for recipe rows with nothing to produce but a positive Sevk quantity.
    /// </summary>
    private static readonly Color SevkZemin = ColorTranslator.FromHtml("#EAF2FB");

    /// <summary>
    /// Builds both services on the shared connection factory; the internal constructor lets callers
    /// pass their own.
    /// </summary>
    public UretimBekleyenForm()
        : this(new UretimIhtiyacService(AppState.BaglantiFabrikasi),
               new LokasyonAyarService(AppState.BaglantiFabrikasi))
    { }

    /// <summary>
    /// InitializeComponent must run first so every control exists before the appearance helpers and
    /// the event handlers below are attached to it.
    /// </summary>
    internal UretimBekleyenForm(UretimIhtiyacService servis, LokasyonAyarService lokasyonServis)
    {
        _servis = servis;
        _lokasyonServis = lokasyonServis;

        InitializeComponent();
        var ikon = Program.UygulamaIkonu;
        if (ikon != null)
            this.IconOptions.Icon = ikon;
        Gorunum.TasarimiUygula(this);
        Gorunum.EsitBol(this, split);
        Gorunum.SeridiSigdir(pnlUst, btnGeri);
        RenkleriKur();
        Gorunum.SecimSutunuKur(gvIhtiyac, colSec);

        // Loading waits for Shown so the form is already on screen during the queries; locations
        // load first because YukleAsync reads lkpUretimYeri.EditValue and passes _lokasyonlar on.
        Shown += async (_, _) => { await UretimYerleriniYukleAsync(); _hazir = true; await YukleAsync(); };

        lkpUretimYeri.EditValueChanged += async (_, _) => { if (_hazir) await YukleAsync(); };

        btnTumu.Click += (_, _) => Suz(Suzgec.Tumu);
        btnSatistan.Click += (_, _) => Suz(Suzgec.Satistan);
        btnSiparisten.Click += (_, _) => Suz(Suzgec.Siparisten);
        // Only re-filters the rows already in _tum; no new calculation is made.
        chkRecetesiz.CheckedChanged += (_, _) => Goster();

        btnYenile.Click += async (_, _) => await YukleAsync();
        btnExcel.Click += (_, _) => ExceleAktar();
        btnGonder.Click += async (_, _) => await UretimeGonderAsync();

        gvIhtiyac.FocusedRowChanged += (_, _) => DokumuGoster();

        btnGeri.Click += (_, _) => Close();
        // These keys reach the form while a grid has focus because KeyPreview is set in
        // InitializeComponent; F5 does the same as the Yenile button.
        KeyDown += async (_, e) =>
        {
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.F5) await YukleAsync();
        };
    }

    /// <summary>Üretim yerlerini (lokasyon ayarlarındaki "Üretim yeri" rolü)
    /// doldurur. Varsayılan: profildeki lokasyon — listede yoksa ilki.</summary>
    private async Task UretimYerleriniYukleAsync()
    {
        // Used both as an input to Gecerli and as the preferred selection in the lookup.
        var istasyon = AppState.Config.VarsayilanLokasyon;
        List<Lokasyon> uretimYerleri;
        try
        {
            // Gecerli merges the service's location list with the saved settings from Yukle for
            // this station; on failure the lookup gets no data source and no value.
            _lokasyonlar = LokasyonAyarService.Gecerli(
                await _lokasyonServis.LokasyonlarAsync(), LokasyonAyarService.Yukle(), istasyon);
        }
        catch (Exception ex)
        {
            Log.Hata("UretimBekleyen", "Lokasyonlar yüklenemedi", ex);
            // The form may have closed during the await; touching its controls after disposal
            // would throw, hence this check and the one after the try.
            if (IsDisposed) return;
            Durum("✖ Lokasyonlar alınamadı: " + ex.Message.Replace("\r\n", " "), Color.Firebrick);
            return;
        }
        if (IsDisposed) return;

        // Only locations flagged Uretir become choices, projected to Id and Ad to match the
        // lookup's ValueMember and DisplayMember.
        uretimYerleri = _lokasyonlar.Where(l => l.Uretir)
                             .Select(l => new Lokasyon { Id = l.Id, Ad = l.Ad }).ToList();
        lkpUretimYeri.Properties.DataSource = uretimYerleri;
        // Example: production sites with Id 3 and 7 and station 5 selects 3; station 7 selects 7;
        // an empty list leaves the value null.
        lkpUretimYeri.EditValue = uretimYerleri.Any(y => y.Id == istasyon) ? istasyon : uretimYerleri.FirstOrDefault()?.Id;
        // With zero or one production site there is nothing to choose, so the lookup is disabled.
        lkpUretimYeri.Enabled = uretimYerleri.Count > 1;
    }

    private async Task YukleAsync()
    {
        // The lookup holds the site Id as a boxed long; a null value (no production site) fails
        // this pattern.
        if (lkpUretimYeri.EditValue is not long uretimYeri)
        {
            Durum("Üretim yeri yok: Ayarlar > Lokasyonlar'da en az bir lokasyonu \"Üretim yeri\" yapın.", Color.DarkOrange);
            return;
        }

        // Example: F5 pressed twice takes tickets 1 and 2; when the first call finishes later, 1
        // != 2 and its older result is dropped instead of overwriting the newer one.
        var istek = ++_istekNo;
        Durum("Hesaplanıyor...", Color.DimGray);
        try
        {
            var liste = await _servis.HesaplaAsync(uretimYeri, _lokasyonlar,
                AppState.Config.SipariseGoreUret);
            if (IsDisposed || istek != _istekNo) return;        // arada yenileme başladı
            _tum = liste;
            Goster();
        }
        catch (Exception ex)
        {
            Log.Hata("UretimBekleyen", "Üretim ihtiyacı hesaplanamadı", ex, new { uretimYeri });
            // The same ticket check keeps a stale failure from overwriting the status of a newer
            // load.
            if (IsDisposed || istek != _istekNo) return;
            Durum("✖ Hesaplanamadı: " + ex.Message.Replace("\r\n", " "), Color.Firebrick);
        }
    }

    /// <summary>Seçilen süzgeç düğmesi seçili renk, diğerleri pasif renk alır.</summary>
    private void Suz(Suzgec s)
    {
        // All three buttons are repainted so only the chosen one carries the selected colour, then
        // the list is re-filtered.
        _suzgec = s;
        foreach (var (btn, suzgec) in new[] { (btnTumu, Suzgec.Tumu), (btnSatistan, Suzgec.Satistan), (btnSiparisten, Suzgec.Siparisten) })
            Gorunum.Boya(btn, suzgec == s ? SeciliRenk : PasifRenk, btn.Appearance.Font);
        Goster();
    }

    private void Goster()
    {
        // Counted over the full result, so the summary reports how many recipe-less rows the
        // checkbox hides whatever button filter is active.
        var receteSiz = _tum.Count(i => !i.ReceteVar);
        // Recipe-less rows pass only when the checkbox is on; the button filter then applies.
        // Example: a row with Satistan 0 and Siparisten 5 is hidden under Satistan but shown under
        // Siparisten and Tumu.
        var liste = _tum.Where(i => chkRecetesiz.Checked || i.ReceteVar)
            .Where(i => _suzgec switch
            {
                Suzgec.Satistan => i.Satistan > 0,
                Suzgec.Siparisten => i.Siparisten > 0,
                _ => true,
            })
            .ToList();

        gridIhtiyac.DataSource = liste;
        // Optional columns appear when any row of the full result has a non-zero value, so
        // switching filters does not make them come and go.
        colMinden.Visible = _tum.Any(i => i.MinSeviyeden > 0);
        colOnaysiz.Visible = _tum.Any(i => i.OnaysizSiparis > 0);
        colKabulsuz.Visible = _tum.Any(i => i.KabulsuzSiparis > 0);
        colReceteden.Visible = _tum.Any(i => i.Receteden > 0);
        // The grid was just rebound, so the breakdown is refreshed for whichever row is now
        // focused.
        DokumuGoster();

        // Example: 4 visible rows, 3 with a recipe and Uretilecek > 0 and 2 with Sevk > 0, give "3
        // ürün üretilecek · 2 ürün sevk edilebilir" followed by the current time.
        var uretilecekUrun = liste.Count(i => i.ReceteVar && i.Uretilecek > 0);
        var sevkUrun = liste.Count(i => i.Sevk > 0);
        var ozet = liste.Count == 0
            ? "Bekleyen üretim yok ✔"
            : $"{uretilecekUrun} ürün üretilecek  ·  {sevkUrun} ürün sevk edilebilir  ·  {DateTime.Now:HH:mm}";
        if (receteSiz > 0 && !chkRecetesiz.Checked)
            ozet += $"  ·  {receteSiz} reçetesiz ürün gizli";
        Durum(ozet, Color.DimGray);
    }

    /// <summary>Seçili ürünün kaynak/rol/termin dökümünü alta yazar.</summary>
    private void DokumuGoster()
    {
        // An empty list or no focused row clears the breakdown and shows the prompt.
        if (gvIhtiyac.GetFocusedRow() is not UretimIhtiyaci ih)
        {
            lblUrun.Text = "Ürün seçin";
            gridDokum.DataSource = null;
            return;
        }

        var ozet = new List<string> { $"{ih.Urun}  ({ih.Kod})" };
        // A recipe-less item gets a warning in place of its quantity; every other part is added
        // only when its value is above zero, formatted with up to three decimals.
        if (!ih.ReceteVar)
            ozet.Add("reçete yok — RALVANOR'de reçete tanımlanmalı");
        else if (ih.Uretilecek > 0)
            ozet.Add($"üretilecek {ih.Uretilecek:#,0.###} {ih.Birim}");
        if (ih.Sevk > 0)
            ozet.Add($"üretim yerinden sevk {ih.Sevk:#,0.###} {ih.Birim}");
        if (ih.Planda > 0)
            ozet.Add($"planda {ih.Planda:#,0.###} {ih.Birim}");
        if (ih.Receteden > 0)
            ozet.Add($"reçeteden (yarı mamul) {ih.Receteden:#,0.###} {ih.Birim}");
        if (ih.OnaysizSiparis > 0)
            ozet.Add($"onaysız sipariş {ih.OnaysizSiparis:#,0.###} {ih.Birim}");
        if (ih.KabulsuzSiparis > 0)
            ozet.Add($"kabul edilmemiş sipariş {ih.KabulsuzSiparis:#,0.###} {ih.Birim}");

        lblUrun.Text = string.Join("   ·   ", ozet);
        gridDokum.DataSource = ih.Dokum;
    }

    /// <summary>Renkli satırlar: reçetesi olmayan gri; reçete ile üretilecek
    /// (termini bugün/geçmiş → kırmızı, diğerleri → turuncu zemin); sadece
    /// sevk edilecek mavi zemin.</summary>
    private void RenkleriKur()
    {
        // Negative handles are not data rows. Checks run in priority order: recipe-less rows get
        // grey text only, then overdue, then to-produce, then ship-only; rows matching none keep
        // the default look.
        gvIhtiyac.RowStyle += (_, e) =>
        {
            if (e.RowHandle < 0 || gvIhtiyac.GetRow(e.RowHandle) is not UretimIhtiyaci ih) return;

            if (!ih.ReceteVar)
            {
                e.Appearance.ForeColor = Color.Gray;
                return;
            }
            // The pattern is false for a null TermineGun, so a row without a due date is never
            // red. Example: 0 or -2 gives red, 3 gives orange.
            if (ih.TermineGun is < 1 && ih.Uretilecek > 0)
                SatirBoya(e, GecikmeZemin, Color.Firebrick);
            else if (ih.Uretilecek > 0)
                SatirBoya(e, UretZemin, Color.FromArgb(31, 38, 51));
            else if (ih.Sevk > 0)
                SatirBoya(e, SevkZemin, Color.FromArgb(31, 38, 51));
        };
        gvIhtiyac.RowCellStyle += (_, e) =>
        {
            // Only cells holding a positive share are coloured, so zero cells in these columns
            // stay plain.
            if (e.Column == colOnaysiz
                && gvIhtiyac.GetRow(e.RowHandle) is UretimIhtiyaci oh && oh.OnaysizSiparis > 0)
                e.Appearance.ForeColor = Color.Firebrick;
            if (e.Column == colKabulsuz
                && gvIhtiyac.GetRow(e.RowHandle) is UretimIhtiyaci kh && kh.KabulsuzSiparis > 0)
                e.Appearance.ForeColor = Color.DarkOrange;
        };

        gvDokum.RowStyle += (_, e) =>
        {
            // Order rows get their own text colour and return before the negative-stock check.
            if (e.RowHandle < 0 || gvDokum.GetRow(e.RowHandle) is not IhtiyacDokumu d) return;
            // Sipariş satırları stok satırlarından farklı renkte görünsün
            if (d.SiparisSatiri) { e.Appearance.ForeColor = Color.FromArgb(70, 90, 120); return; }
            if (d.Stok < 0) e.Appearance.ForeColor = Color.Firebrick;
        };
        gvDokum.RowCellStyle += (_, e) =>
        {
            // Compares the displayed approval text exactly with "Onaysız".
            if (e.Column == colDokOnay
                && gvDokum.GetRow(e.RowHandle) is IhtiyacDokumu d && d.Onay == "Onaysız")
            {
                e.Appearance.ForeColor = Color.Firebrick;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }
        };

        // Sipariş satırlarında stok / min. seviye / ihtiyaç kolonları boş gösterilir
        gvDokum.CustomColumnDisplayText += (_, e) =>
        {
            // The list index is turned into a row handle to fetch the object; only the shown text
            // is cleared, the bound values stay as they are.
            if ((e.Column == colDokStok || e.Column == colDokIhtiyac || e.Column == colDokMin)
                && e.ListSourceRowIndex >= 0
                && gvDokum.GetRow(gvDokum.GetRowHandle(e.ListSourceRowIndex)) is IhtiyacDokumu d
                && d.SiparisSatiri)
                e.DisplayText = "";
        };
    }

    /// <summary>Listede tikli ürünleri (tikli yoksa hepsini) Üretim Girişi'nin
    /// "Üretime Başla" listesine bırakır. Reçetesi olmayan ya da üretilecek
    /// miktarı olmayan ürünler ve (yetki yoksa) onaysız / kabul edilmemiş
    /// siparişe ait kısım gönderilmez.</summary>
    private async Task UretimeGonderAsync()
    {
        // Filtrelenmiş tüm listede tikli olanlar (filtre sonrası ekranda
        // görünmeyen tiklenmiş ürün sayılmaz); tikli yoksa tüm liste
        var gorunenler = gridIhtiyac.DataSource as List<UretimIhtiyaci> ?? new();
        // Secili is the property bound to the check column colSec.
        var secili = gorunenler.Where(i => i.Secili).ToList();
        // With nothing ticked the whole bound list is sent.
        var liste = secili.Count > 0 ? secili : gorunenler;
        // Seviyesi büyükten küçüğe sıralı
        var gidecek = liste.Where(i => i.ReceteVar && i.Uretilecek > 0)
            .OrderByDescending(i => i.Seviye).ToList();
        // Nothing is left when every candidate lacks a recipe or has no positive Uretilecek.
        if (gidecek.Count == 0)
        {
            Mesaj.Uyari(this, "Gönderilecek ürün yok: seçilenlerin üretilecek miktarı yok (sevk ya da planla karşılanıyor) ya da reçetesi yok.", "Üretime Gönder");
            return;
        }

        List<ReceteOzet> receteler;
        // The recipe list is read fresh on every send so the newest recipe per product is picked
        // below.
        try { receteler = await new ReceteService(AppState.BaglantiFabrikasi).ListeAsync(false); }
        catch (Exception ex)
        {
            Log.Hata("UretimBekleyen", "Reçeteler okunamadı (üretime gönder)", ex);
            if (IsDisposed) return;
            Mesaj.Hata(this, "Reçeteler okunamadı: " + ex.Message, "Üretime Gönder");
            return;
        }
        if (IsDisposed) return;

        // Hedef = üretilecek; onaysız / kabul edilmemiş siparişlere ait pay,
        // yetki yoksa gönderilmez
        var onaysizli = gidecek.Where(i => i.OnaysizSiparis > 0).ToList();
        // Permission is asked only when at least one item carries such a share, and the prompt
        // lists each of them; the answer decides for all items at once whether that share stays in
        // the target.
        var onaysizGonder = onaysizli.Count == 0 || Yetki.Iste(this, YetkiIslemi.OnaysizSiparisUretimi,
            "Onaysız sipariş payı olan ürünler:\r\n" + string.Join("\r\n",
                onaysizli.Select(i => $"• {i.Urun}: {i.OnaysizSiparis:#,0.###} {i.Birim} onaysız sipariş")));

        var kabulsuzli = gidecek.Where(i => i.KabulsuzSiparis > 0).ToList();
        var kabulsuzGonder = kabulsuzli.Count == 0 || Yetki.Iste(this, YetkiIslemi.KabulEdilmemisSiparisUretimi,
            "Belge durumu \"Kabul Edildi\" olmayan sipariş payı olan ürünler:\r\n" + string.Join("\r\n",
                kabulsuzli.Select(i => $"• {i.Urun}: {i.KabulsuzSiparis:#,0.###} {i.Birim} kabul edilmemiş sipariş")));

        decimal gonderilmeyen = 0;
        var satirlar = new List<UretimSatiri>();
        // Products without any recipe whose MamulId matches their StokId are skipped and not added
        // to gonderilmeyen.
        foreach (var i in gidecek)
        {
            // En yeni reçete
            var recete = receteler
                .Where(r => r.MamulId == i.StokId)
                .OrderByDescending(r => r.Tarih)
                .FirstOrDefault();
            if (recete is null) continue;

            var hedef = i.Uretilecek;
            // Example: Uretilecek 50 with 20 blocked gives a target of 30 and adds 20 to
            // gonderilmeyen; with 80 blocked only 50 is subtracted, the target becomes 0 and the
            // item is skipped.
            var engelli = i.EngelliSiparis(onaysizGonder, kabulsuzGonder);
            if (engelli > 0)
            {
                var dus = Math.Min(hedef, engelli);
                hedef -= dus;
                gonderilmeyen += dus;
            }
            if (hedef <= 0) continue;

            // An empty recipe unit falls back to "adet"; Tartili is true for any unit containing
            // "kg" in any case, such as "KG".
            var birim = recete.Birim.Length > 0 ? recete.Birim : "adet";
            var neden = new List<string>();
            if (i.Satistan > 0) neden.Add($"satıştan {i.Satistan:#,0.###}");
            if (i.Siparisten > 0) neden.Add($"sipariş {i.Siparisten:#,0.###}"
                + (i.TerminMetni.Length > 0 ? " (" + i.TerminMetni + ")" : ""));
            if (i.OnaysizSiparis > 0) neden.Add(onaysizGonder ? $"onaysız {i.OnaysizSiparis:#,0.###} dahil" : "onaysız sipariş hariç");
            if (i.KabulsuzSiparis > 0) neden.Add(kabulsuzGonder ? $"kabul edilmemiş {i.KabulsuzSiparis:#,0.###} dahil" : "kabul edilmemiş sipariş hariç");
            if (i.MinSeviyeden > 0) neden.Add($"min. seviye {i.MinSeviyeden:#,0.###}");
            if (i.Receteden > 0) neden.Add($"reçeteden {i.Receteden:#,0.###}");

            // Miktar 0 with a set Hedef puts the row in the list unweighed, with a target;
            // KaynakAciklama joins the reasons built above.
            satirlar.Add(new UretimSatiri
            {
                ReceteId = recete.Id,
                StokId = i.StokId,
                Urun = i.Urun,
                Birim = birim,
                Miktar = 0,
                Tartili = birim.Contains("kg", StringComparison.OrdinalIgnoreCase),
                Hedef = hedef,
                Kaynak = "Bekleyen",
                KaynakAciklama = string.Join(" · ", neden),
            });
        }

        // Every item was either skipped for lacking a recipe or fully taken up by blocked order
        // shares.
        if (satirlar.Count == 0)
        {
            Mesaj.Uyari(this, "Gönderilecek ürün kalmadı: üretilecek miktarın tamamı onaysız ya da kabul edilmemiş siparişlere ait.", "Üretime Gönder");
            return;
        }

        int eklenen, zaten;
        // ListeyeEkle returns how many rows were added and how many were already waiting.
        try { (eklenen, zaten) = UretimeBaslaService.ListeyeEkle(satirlar); }
        catch (Exception ex)
        {
            Log.Hata("UretimBekleyen", "Ürünler Üretime Başla listesine eklenemedi", ex);
            Mesaj.Hata(this, "Üretime Başla listesine eklenemedi: " + ex.Message, "Üretime Gönder");
            return;
        }
        Log.Bilgi("UretimBekleyen", "Bekleyen ürünler üretime gönderildi",
            new { eklenen, zaten, urunler = satirlar.Select(s => new { s.ReceteId, s.Urun, s.Hedef }) });

        var mesaj = $"{eklenen} ürün Üretime Başla listesine eklendi (tartılmamış, hedefli).";
        if (zaten > 0) mesaj += $"\r\n{zaten} ürün zaten listede bekliyordu.";
        if (gonderilmeyen > 0)
            mesaj += $"\r\nOnaysız / kabul edilmemiş siparişlere ait {gonderilmeyen:#,0.###} birim gönderilmedi (yetki yok).";

        // After the start-production form closes the needs are recalculated, since they may have
        // dropped.
        if (Mesaj.Sor(this, mesaj + "\r\n\r\nÜretime Başla şimdi açılsın mı?", "Üretime Gönder"))
        {
            using (var f = new UretimeBaslaForm())
                f.ShowDialog(this);
            await YukleAsync();  // ihtiyaçlar şimdi azalmış olabilir
        }
    }

    private void ExceleAktar()
    {
        // The suggested name carries a timestamp; nothing is written unless the dialog returns OK.
        using var sd = new SaveFileDialog
        {
            Filter = "Excel dosyası (*.xlsx)|*.xlsx",
            FileName = $"Uretim12_Uretim_Bekleyenler_{DateTime.Now:yyyyMMdd_HHmm}.xlsx",
            InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
        };
        if (sd.ShowDialog(this) != DialogResult.OK) return;
        try
        {
            // Exports the upper grid view; UseShellExecute lets the system open the file with its
            // associated program.
            gvIhtiyac.ExportToXlsx(sd.FileName);
            Log.Bilgi("UretimBekleyen", "Liste Excel'e aktarıldı", new { dosya = sd.FileName });
            if (Mesaj.Sor(this, "Liste kaydedildi:\r\n" + sd.FileName + "\r\n\r\nŞimdi açılsın mı?", "Excel'e Aktar"))
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(sd.FileName) { UseShellExecute = true });
        }
        catch (Exception ex)
        {
            Log.Hata("UretimBekleyen", "Excel'e aktarılamadı", ex, new { dosya = sd.FileName });
            Mesaj.Hata(this, "Excel'e aktarılamadı: " + ex.Message, "Excel'e Aktar");
        }
    }

    /// <summary>
    /// Single place that writes the status label, setting its colour and text together.
    /// </summary>
    private void Durum(string metin, Color renk)
    {
        lblDurum.Appearance.ForeColor = renk;
        lblDurum.Text = metin;
    }

    /// <summary>
    /// Shared by the row-style handlers to set background and text colour in one call.
    /// </summary>
    internal static void SatirBoya(RowStyleEventArgs e, Color zemin, Color yazi)
    {
        e.Appearance.BackColor = zemin;
        e.Appearance.ForeColor = yazi;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: a top panel with the controls and a vertical split with the need grid
    /// above and the breakdown below. The format "#,0.###;-#,0.###;''" leaves zero cells empty,
    /// while Toplam, Merkezde and Stok use "#,0.###" so their zeros and negatives stay visible.
    /// KeyPreview is turned on for the form's key handler, and btnTumu starts in the selected
    /// colour.
    /// </summary>
    private void InitializeComponent()
    {
        pnlUst = new PanelControl();
        lblBaslik = new LabelControl();
        lkpUretimYeri = new LookUpEdit();
        btnTumu = new SimpleButton();
        btnSatistan = new SimpleButton();
        btnSiparisten = new SimpleButton();
        chkRecetesiz = new CheckEdit();
        btnYenile = new SimpleButton();
        btnExcel = new SimpleButton();
        btnGonder = new SimpleButton();
        lblDurum = new LabelControl();
        btnGeri = new SimpleButton();
        split = new SplitContainerControl();
        gridIhtiyac = new GridControl();
        gvIhtiyac = new GridView();
        repSec = new RepositoryItemCheckEdit();
        colSec = new GridColumn();
        colKod = new GridColumn();
        colUrun = new GridColumn();
        colBirim = new GridColumn();
        colSatistan = new GridColumn();
        colSiparisten = new GridColumn();
        colOnaysiz = new GridColumn();
        colKabulsuz = new GridColumn();
        colMinden = new GridColumn();
        colReceteden = new GridColumn();
        colToplam = new GridColumn();
        colMerkezde = new GridColumn();
        colSevk = new GridColumn();
        colPlanda = new GridColumn();
        colUretilecek = new GridColumn();
        colTermin = new GridColumn();
        colDurum = new GridColumn();
        pnlDetayUst = new PanelControl();
        lblUrun = new LabelControl();
        gridDokum = new GridControl();
        gvDokum = new GridView();
        colDokLokasyon = new GridColumn();
        colDokRol = new GridColumn();
        colDokStok = new GridColumn();
        colDokSiparis = new GridColumn();
        colDokMin = new GridColumn();
        colDokIhtiyac = new GridColumn();
        colDokTermin = new GridColumn();
        colDokMusteri = new GridColumn();
        colDokOnay = new GridColumn();
        colDokDurum = new GridColumn();
        colDokAciklama = new GridColumn();
        ((System.ComponentModel.ISupportInitialize)pnlUst).BeginInit();
        pnlUst.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)lkpUretimYeri.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chkRecetesiz.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)split).BeginInit();
        split.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridIhtiyac).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gvIhtiyac).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repSec).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pnlDetayUst).BeginInit();
        pnlDetayUst.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridDokum).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gvDokum).BeginInit();
        SuspendLayout();

        // pnlUst
        pnlUst.BorderStyle = BorderStyles.NoBorder;
        pnlUst.Dock = DockStyle.Top;
        pnlUst.Name = "pnlUst";
        pnlUst.Size = new Size(1350, 128);
        pnlUst.Location = new Point(0, 0);
        pnlUst.TabIndex = 0;
        pnlUst.BorderStyle = BorderStyles.Default;
        pnlUst.Controls.Add(btnGeri);
        pnlUst.Controls.Add(lblDurum);
        pnlUst.Controls.Add(btnGonder);
        pnlUst.Controls.Add(btnExcel);
        pnlUst.Controls.Add(btnYenile);
        pnlUst.Controls.Add(chkRecetesiz);
        pnlUst.Controls.Add(btnSiparisten);
        pnlUst.Controls.Add(btnSatistan);
        pnlUst.Controls.Add(btnTumu);
        pnlUst.Controls.Add(lkpUretimYeri);
        pnlUst.Controls.Add(lblBaslik);

        // lblBaslik
        lblBaslik.Appearance.Font = new Font("Segoe UI Semibold", 22f, FontStyle.Bold);
        lblBaslik.Appearance.Options.UseFont = true;
        lblBaslik.AutoSizeMode = LabelAutoSizeMode.None;
        lblBaslik.Location = new Point(24, 22);
        lblBaslik.Name = "lblBaslik";
        lblBaslik.Size = new Size(360, 40);
        lblBaslik.Text = "ÜRETİM BEKLEYENLER";
        lblBaslik.TabIndex = 0;

        // lkpUretimYeri
        lkpUretimYeri.Location = new Point(400, 18);
        lkpUretimYeri.Name = "lkpUretimYeri";
        lkpUretimYeri.Properties.Appearance.Font = new Font("Segoe UI", 14f);
        lkpUretimYeri.Properties.Appearance.Options.UseFont = true;
        lkpUretimYeri.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14f);
        lkpUretimYeri.Properties.AppearanceDropDown.Options.UseFont = true;
        lkpUretimYeri.Properties.AutoHeight = false;
        lkpUretimYeri.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        lkpUretimYeri.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Ad", "Üretim yeri") });
        lkpUretimYeri.Properties.DisplayMember = "Ad";
        lkpUretimYeri.Properties.DropDownRows = 12;
        lkpUretimYeri.Properties.NullText = "Üretim yeri...";
        lkpUretimYeri.Properties.ShowFooter = false;
        lkpUretimYeri.Properties.ShowHeader = false;
        lkpUretimYeri.Properties.ValueMember = "Id";
        lkpUretimYeri.Size = new Size(320, 48);
        lkpUretimYeri.TabIndex = 1;

        // btnTumu
        btnTumu.Appearance.BackColor = Color.FromArgb(100, 149, 237);
        btnTumu.Appearance.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
        btnTumu.Appearance.ForeColor = Color.White;
        btnTumu.Appearance.Options.UseBackColor = true;
        btnTumu.Appearance.Options.UseFont = true;
        btnTumu.Appearance.Options.UseForeColor = true;
        btnTumu.Location = new Point(734, 18);
        btnTumu.Name = "btnTumu";
        btnTumu.Size = new Size(110, 48);
        btnTumu.Text = "Tümü";
        btnTumu.TabIndex = 2;

        // btnSatistan
        btnSatistan.Appearance.BackColor = Color.FromArgb(128, 128, 128);
        btnSatistan.Appearance.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
        btnSatistan.Appearance.ForeColor = Color.White;
        btnSatistan.Appearance.Options.UseBackColor = true;
        btnSatistan.Appearance.Options.UseFont = true;
        btnSatistan.Appearance.Options.UseForeColor = true;
        btnSatistan.Location = new Point(850, 18);
        btnSatistan.Name = "btnSatistan";
        btnSatistan.Size = new Size(130, 48);
        btnSatistan.Text = "Satıştan";
        btnSatistan.TabIndex = 3;

        // btnSiparisten
        btnSiparisten.Appearance.BackColor = Color.FromArgb(128, 128, 128);
        btnSiparisten.Appearance.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
        btnSiparisten.Appearance.ForeColor = Color.White;
        btnSiparisten.Appearance.Options.UseBackColor = true;
        btnSiparisten.Appearance.Options.UseFont = true;
        btnSiparisten.Appearance.Options.UseForeColor = true;
        btnSiparisten.Location = new Point(986, 18);
        btnSiparisten.Name = "btnSiparisten";
        btnSiparisten.Size = new Size(140, 48);
        btnSiparisten.Text = "Siparişten";
        btnSiparisten.TabIndex = 4;

        // chkRecetesiz
        chkRecetesiz.Location = new Point(24, 78);
        chkRecetesiz.Name = "chkRecetesiz";
        chkRecetesiz.Properties.Appearance.Font = new Font("Segoe UI", 12f);
        chkRecetesiz.Properties.Appearance.Options.UseFont = true;
        chkRecetesiz.Properties.AutoHeight = false;
        chkRecetesiz.Properties.Caption = "Reçetesi olmayanları da göster";
        chkRecetesiz.Size = new Size(340, 34);
        chkRecetesiz.TabIndex = 5;

        // btnYenile
        btnYenile.Appearance.BackColor = Color.FromArgb(100, 149, 237);
        btnYenile.Appearance.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
        btnYenile.Appearance.ForeColor = Color.White;
        btnYenile.Appearance.Options.UseBackColor = true;
        btnYenile.Appearance.Options.UseFont = true;
        btnYenile.Appearance.Options.UseForeColor = true;
        btnYenile.Location = new Point(400, 70);
        btnYenile.Name = "btnYenile";
        btnYenile.Size = new Size(140, 48);
        btnYenile.Text = "Yenile";
        btnYenile.TabIndex = 6;

        // btnExcel
        btnExcel.Appearance.BackColor = Color.FromArgb(46, 139, 87);
        btnExcel.Appearance.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
        btnExcel.Appearance.ForeColor = Color.White;
        btnExcel.Appearance.Options.UseBackColor = true;
        btnExcel.Appearance.Options.UseFont = true;
        btnExcel.Appearance.Options.UseForeColor = true;
        btnExcel.Location = new Point(550, 70);
        btnExcel.Name = "btnExcel";
        btnExcel.Size = new Size(190, 48);
        btnExcel.Tag = "ikon:svgimages/export/exporttoxlsx.svg|24";
        btnExcel.Text = "Excel'e Aktar";
        btnExcel.ImageOptions.ImageToTextAlignment = ImageAlignToText.LeftCenter;
        btnExcel.TabIndex = 7;

        // btnGonder
        btnGonder.Appearance.BackColor = Color.FromArgb(46, 139, 87);
        btnGonder.Appearance.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
        btnGonder.Appearance.ForeColor = Color.White;
        btnGonder.Appearance.Options.UseBackColor = true;
        btnGonder.Appearance.Options.UseFont = true;
        btnGonder.Appearance.Options.UseForeColor = true;
        btnGonder.Location = new Point(750, 70);
        btnGonder.Name = "btnGonder";
        btnGonder.Size = new Size(230, 48);
        btnGonder.Tag = "ikon:svgimages/icon builder/business_target.svg|24";
        btnGonder.Text = "Üretime Gönder";
        btnGonder.ImageOptions.ImageToTextAlignment = ImageAlignToText.LeftCenter;
        btnGonder.TabIndex = 8;

        // lblDurum
        lblDurum.Appearance.Font = new Font("Segoe UI", 11f);
        lblDurum.Appearance.ForeColor = Color.DimGray;
        lblDurum.Appearance.Options.UseFont = true;
        lblDurum.Appearance.Options.UseForeColor = true;
        lblDurum.AutoSizeMode = LabelAutoSizeMode.None;
        lblDurum.Location = new Point(990, 84);
        lblDurum.Name = "lblDurum";
        lblDurum.Size = new Size(200, 24);
        lblDurum.TabIndex = 9;

        // btnGeri
        btnGeri.Appearance.BackColor = Color.FromArgb(128, 128, 128);
        btnGeri.Appearance.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
        btnGeri.Appearance.ForeColor = Color.White;
        btnGeri.Appearance.Options.UseBackColor = true;
        btnGeri.Appearance.Options.UseFont = true;
        btnGeri.Appearance.Options.UseForeColor = true;
        btnGeri.Location = new Point(1196, 10);
        btnGeri.Name = "btnGeri";
        btnGeri.Size = new Size(140, 64);
        btnGeri.Text = "Geri";
        btnGeri.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnGeri.TabIndex = 10;

        // split
        split.Dock = DockStyle.Fill;
        split.Horizontal = false;
        split.Location = new Point(0, 128);
        split.Name = "split";
        split.Panel1.Controls.Add(gridIhtiyac);
        split.Panel1.Text = "Panel1";
        split.Panel2.Controls.Add(gridDokum);
        split.Panel2.Controls.Add(pnlDetayUst);
        split.Panel2.Text = "Panel2";
        split.Size = new Size(1350, 601);
        split.SplitterPosition = 340;
        split.TabIndex = 1;

        // gridIhtiyac
        gridIhtiyac.MainView = gvIhtiyac;
        gridIhtiyac.Name = "gridIhtiyac";
        gridIhtiyac.ViewCollection.AddRange(new BaseView[] { gvIhtiyac });
        gridIhtiyac.Dock = DockStyle.Fill;
        gridIhtiyac.Location = new Point(0, 0);
        gridIhtiyac.Size = new Size(1350, 340);
        gridIhtiyac.TabIndex = 0;
        gridIhtiyac.RepositoryItems.AddRange(new RepositoryItem[] { repSec });

        // gvIhtiyac
        gvIhtiyac.Columns.AddRange(new GridColumn[] { colSec, colKod, colUrun, colBirim, colSatistan, colSiparisten, colOnaysiz, colKabulsuz, colMinden, colReceteden, colToplam, colMerkezde, colSevk, colPlanda, colUretilecek, colTermin, colDurum });
        gvIhtiyac.GridControl = gridIhtiyac;
        gvIhtiyac.Name = "gvIhtiyac";
        gvIhtiyac.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        gvIhtiyac.Appearance.HeaderPanel.Options.UseFont = true;
        gvIhtiyac.Appearance.Row.Font = new Font("Segoe UI", 13f);
        gvIhtiyac.Appearance.Row.Options.UseFont = true;
        gvIhtiyac.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        gvIhtiyac.OptionsBehavior.Editable = false;
        gvIhtiyac.OptionsBehavior.ReadOnly = true;
        gvIhtiyac.OptionsCustomization.AllowGroup = false;
        gvIhtiyac.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvIhtiyac.OptionsView.ShowGroupPanel = false;
        gvIhtiyac.OptionsView.ShowIndicator = false;
        gvIhtiyac.RowHeight = 40;
        gvIhtiyac.OptionsDetail.EnableMasterViewMode = false;
        gvIhtiyac.OptionsView.ShowFooter = true;
        gvIhtiyac.Appearance.FooterPanel.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        gvIhtiyac.Appearance.FooterPanel.Options.UseFont = true;

        // repSec
        repSec.AutoHeight = false;
        repSec.CheckBoxOptions.Style = CheckBoxStyle.SvgCheckBox1;
        repSec.CheckBoxOptions.SvgImageSize = new Size(30, 30);
        repSec.Name = "repSec";

        // colSec
        colSec.Caption = "Seç";
        colSec.FieldName = "Secili";
        colSec.Name = "colSec";
        colSec.Visible = true;
        colSec.VisibleIndex = 0;
        colSec.Width = 60;
        colSec.ColumnEdit = repSec;
        colSec.OptionsColumn.AllowSort = DefaultBoolean.False;
        colSec.OptionsColumn.FixedWidth = true;
        colSec.AppearanceHeader.Options.UseTextOptions = true;
        colSec.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;

        // colKod
        colKod.Caption = "Kod";
        colKod.FieldName = "Kod";
        colKod.Name = "colKod";
        colKod.Visible = true;
        colKod.VisibleIndex = 1;
        colKod.Width = 110;
        colKod.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Count, "Kod", "{0} ürün") });

        // colUrun
        colUrun.Caption = "Ürün";
        colUrun.FieldName = "Urun";
        colUrun.Name = "colUrun";
        colUrun.Visible = true;
        colUrun.VisibleIndex = 2;
        colUrun.Width = 220;

        // colBirim
        colBirim.Caption = "Birim";
        colBirim.FieldName = "Birim";
        colBirim.Name = "colBirim";
        colBirim.Visible = true;
        colBirim.VisibleIndex = 3;
        colBirim.Width = 60;

        // colSatistan
        colSatistan.Caption = "Satıştan";
        colSatistan.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colSatistan.DisplayFormat.FormatType = FormatType.Numeric;
        colSatistan.FieldName = "Satistan";
        colSatistan.Name = "colSatistan";
        colSatistan.Visible = true;
        colSatistan.VisibleIndex = 4;
        colSatistan.Width = 100;

        // colSiparisten
        colSiparisten.Caption = "Siparişten";
        colSiparisten.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colSiparisten.DisplayFormat.FormatType = FormatType.Numeric;
        colSiparisten.FieldName = "Siparisten";
        colSiparisten.Name = "colSiparisten";
        colSiparisten.Visible = true;
        colSiparisten.VisibleIndex = 5;
        colSiparisten.Width = 100;

        // colOnaysiz
        colOnaysiz.Caption = "Onaysız sipariş";
        colOnaysiz.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colOnaysiz.DisplayFormat.FormatType = FormatType.Numeric;
        colOnaysiz.FieldName = "OnaysizSiparis";
        colOnaysiz.Name = "colOnaysiz";
        colOnaysiz.Visible = true;
        colOnaysiz.VisibleIndex = 6;
        colOnaysiz.Width = 120;

        // colKabulsuz
        colKabulsuz.Caption = "Kabul edilmemiş";
        colKabulsuz.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colKabulsuz.DisplayFormat.FormatType = FormatType.Numeric;
        colKabulsuz.FieldName = "KabulsuzSiparis";
        colKabulsuz.Name = "colKabulsuz";
        colKabulsuz.Visible = true;
        colKabulsuz.VisibleIndex = 7;
        colKabulsuz.Width = 130;

        // colMinden
        colMinden.Caption = "Min. seviye";
        colMinden.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colMinden.DisplayFormat.FormatType = FormatType.Numeric;
        colMinden.FieldName = "MinSeviyeden";
        colMinden.Name = "colMinden";
        colMinden.Visible = true;
        colMinden.VisibleIndex = 8;
        colMinden.Width = 100;

        // colReceteden
        colReceteden.Caption = "Reçeteden";
        colReceteden.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colReceteden.DisplayFormat.FormatType = FormatType.Numeric;
        colReceteden.FieldName = "Receteden";
        colReceteden.Name = "colReceteden";
        colReceteden.Visible = true;
        colReceteden.VisibleIndex = 9;
        colReceteden.Width = 110;

        // colToplam
        colToplam.Caption = "Toplam ihtiyaç";
        colToplam.DisplayFormat.FormatString = "#,0.###";
        colToplam.DisplayFormat.FormatType = FormatType.Numeric;
        colToplam.FieldName = "Toplam";
        colToplam.Name = "colToplam";
        colToplam.Visible = true;
        colToplam.VisibleIndex = 10;
        colToplam.Width = 120;

        // colMerkezde
        colMerkezde.Caption = "Üretim yerinde";
        colMerkezde.DisplayFormat.FormatString = "#,0.###";
        colMerkezde.DisplayFormat.FormatType = FormatType.Numeric;
        colMerkezde.FieldName = "Merkezde";
        colMerkezde.Name = "colMerkezde";
        colMerkezde.Visible = true;
        colMerkezde.VisibleIndex = 11;
        colMerkezde.Width = 120;

        // colSevk
        colSevk.Caption = "Sevk edilecek";
        colSevk.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colSevk.DisplayFormat.FormatType = FormatType.Numeric;
        colSevk.FieldName = "Sevk";
        colSevk.Name = "colSevk";
        colSevk.Visible = true;
        colSevk.VisibleIndex = 12;
        colSevk.Width = 110;

        // colPlanda
        colPlanda.Caption = "Planda";
        colPlanda.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colPlanda.DisplayFormat.FormatType = FormatType.Numeric;
        colPlanda.FieldName = "Planda";
        colPlanda.Name = "colPlanda";
        colPlanda.Visible = true;
        colPlanda.VisibleIndex = 13;
        colPlanda.Width = 90;

        // colUretilecek
        colUretilecek.Caption = "ÜRETİLECEK";
        colUretilecek.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colUretilecek.DisplayFormat.FormatType = FormatType.Numeric;
        colUretilecek.FieldName = "Uretilecek";
        colUretilecek.Name = "colUretilecek";
        colUretilecek.Visible = true;
        colUretilecek.VisibleIndex = 14;
        colUretilecek.Width = 130;
        colUretilecek.AppearanceCell.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
        colUretilecek.AppearanceCell.Options.UseFont = true;

        // colTermin
        colTermin.Caption = "Termin";
        colTermin.FieldName = "TerminMetni";
        colTermin.Name = "colTermin";
        colTermin.Visible = true;
        colTermin.VisibleIndex = 15;
        colTermin.Width = 110;

        // colDurum
        colDurum.Caption = "Durum";
        colDurum.FieldName = "Durum";
        colDurum.Name = "colDurum";
        colDurum.Visible = true;
        colDurum.VisibleIndex = 16;
        colDurum.Width = 120;

        // pnlDetayUst
        pnlDetayUst.BorderStyle = BorderStyles.NoBorder;
        pnlDetayUst.Dock = DockStyle.Top;
        pnlDetayUst.Name = "pnlDetayUst";
        pnlDetayUst.Size = new Size(1350, 50);
        pnlDetayUst.Location = new Point(0, 0);
        pnlDetayUst.TabIndex = 0;
        pnlDetayUst.BorderStyle = BorderStyles.Default;
        pnlDetayUst.Controls.Add(lblUrun);

        // lblUrun
        lblUrun.Appearance.Font = new Font("Segoe UI Semibold", 15f, FontStyle.Bold);
        lblUrun.Appearance.Options.UseFont = true;
        lblUrun.AutoSizeMode = LabelAutoSizeMode.None;
        lblUrun.Location = new Point(24, 12);
        lblUrun.Name = "lblUrun";
        lblUrun.Size = new Size(1300, 28);
        lblUrun.Text = "Ürün seçin";
        lblUrun.TabIndex = 0;
        lblUrun.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

        // gridDokum
        gridDokum.MainView = gvDokum;
        gridDokum.Name = "gridDokum";
        gridDokum.ViewCollection.AddRange(new BaseView[] { gvDokum });
        gridDokum.Dock = DockStyle.Fill;
        gridDokum.Location = new Point(0, 50);
        gridDokum.Size = new Size(1350, 201);
        gridDokum.TabIndex = 1;

        // gvDokum
        gvDokum.Columns.AddRange(new GridColumn[] { colDokLokasyon, colDokRol, colDokStok, colDokSiparis, colDokMin, colDokIhtiyac, colDokTermin, colDokMusteri, colDokOnay, colDokDurum, colDokAciklama });
        gvDokum.GridControl = gridDokum;
        gvDokum.Name = "gvDokum";
        gvDokum.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        gvDokum.Appearance.HeaderPanel.Options.UseFont = true;
        gvDokum.Appearance.Row.Font = new Font("Segoe UI", 13f);
        gvDokum.Appearance.Row.Options.UseFont = true;
        gvDokum.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        gvDokum.OptionsBehavior.Editable = false;
        gvDokum.OptionsBehavior.ReadOnly = true;
        gvDokum.OptionsCustomization.AllowGroup = false;
        gvDokum.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvDokum.OptionsView.ShowGroupPanel = false;
        gvDokum.OptionsView.ShowIndicator = false;
        gvDokum.RowHeight = 40;

        // colDokLokasyon
        colDokLokasyon.Caption = "Lokasyon";
        colDokLokasyon.FieldName = "Lokasyon";
        colDokLokasyon.Name = "colDokLokasyon";
        colDokLokasyon.Visible = true;
        colDokLokasyon.VisibleIndex = 0;
        colDokLokasyon.Width = 200;

        // colDokRol
        colDokRol.Caption = "Rol / sipariş";
        colDokRol.FieldName = "Rol";
        colDokRol.Name = "colDokRol";
        colDokRol.Visible = true;
        colDokRol.VisibleIndex = 1;
        colDokRol.Width = 160;

        // colDokStok
        colDokStok.Caption = "Stok";
        colDokStok.DisplayFormat.FormatString = "#,0.###";
        colDokStok.DisplayFormat.FormatType = FormatType.Numeric;
        colDokStok.FieldName = "Stok";
        colDokStok.Name = "colDokStok";
        colDokStok.Visible = true;
        colDokStok.VisibleIndex = 2;
        colDokStok.Width = 110;

        // colDokSiparis
        colDokSiparis.Caption = "Açık sipariş";
        colDokSiparis.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colDokSiparis.DisplayFormat.FormatType = FormatType.Numeric;
        colDokSiparis.FieldName = "Siparis";
        colDokSiparis.Name = "colDokSiparis";
        colDokSiparis.Visible = true;
        colDokSiparis.VisibleIndex = 3;
        colDokSiparis.Width = 110;

        // colDokMin
        colDokMin.Caption = "Min. seviye";
        colDokMin.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colDokMin.DisplayFormat.FormatType = FormatType.Numeric;
        colDokMin.FieldName = "MinSeviye";
        colDokMin.Name = "colDokMin";
        colDokMin.Visible = true;
        colDokMin.VisibleIndex = 4;
        colDokMin.Width = 100;

        // colDokIhtiyac
        colDokIhtiyac.Caption = "İhtiyaç";
        colDokIhtiyac.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colDokIhtiyac.DisplayFormat.FormatType = FormatType.Numeric;
        colDokIhtiyac.FieldName = "Ihtiyac";
        colDokIhtiyac.Name = "colDokIhtiyac";
        colDokIhtiyac.Visible = true;
        colDokIhtiyac.VisibleIndex = 5;
        colDokIhtiyac.Width = 110;

        // colDokTermin
        colDokTermin.Caption = "Termin";
        colDokTermin.DisplayFormat.FormatString = "dd.MM.yyyy";
        colDokTermin.DisplayFormat.FormatType = FormatType.DateTime;
        colDokTermin.FieldName = "Termin";
        colDokTermin.Name = "colDokTermin";
        colDokTermin.Visible = true;
        colDokTermin.VisibleIndex = 6;
        colDokTermin.Width = 110;

        // colDokMusteri
        colDokMusteri.Caption = "Müşteri";
        colDokMusteri.FieldName = "Musteri";
        colDokMusteri.Name = "colDokMusteri";
        colDokMusteri.Visible = true;
        colDokMusteri.VisibleIndex = 7;
        colDokMusteri.Width = 180;

        // colDokOnay
        colDokOnay.Caption = "Onay";
        colDokOnay.FieldName = "Onay";
        colDokOnay.Name = "colDokOnay";
        colDokOnay.Visible = true;
        colDokOnay.VisibleIndex = 8;
        colDokOnay.Width = 90;

        // colDokDurum
        colDokDurum.Caption = "Sipariş durumu";
        colDokDurum.FieldName = "SiparisDurumu";
        colDokDurum.Name = "colDokDurum";
        colDokDurum.Visible = true;
        colDokDurum.VisibleIndex = 9;
        colDokDurum.Width = 190;

        // colDokAciklama
        colDokAciklama.Caption = "Açıklama";
        colDokAciklama.FieldName = "Aciklama";
        colDokAciklama.Name = "colDokAciklama";
        colDokAciklama.Visible = true;
        colDokAciklama.VisibleIndex = 10;
        colDokAciklama.Width = 260;

        // UretimBekleyenForm
        Controls.Add(split);
        Controls.Add(pnlUst);
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1350, 729);
        FormBorderStyle = FormBorderStyle.None;
        KeyPreview = true;
        Name = "UretimBekleyenForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Üretim Bekleyenler";
        WindowState = FormWindowState.Maximized;

        ((System.ComponentModel.ISupportInitialize)pnlUst).EndInit();
        pnlUst.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)lkpUretimYeri.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)chkRecetesiz.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)split).EndInit();
        split.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridIhtiyac).EndInit();
        ((System.ComponentModel.ISupportInitialize)gvIhtiyac).EndInit();
        ((System.ComponentModel.ISupportInitialize)repSec).EndInit();
        ((System.ComponentModel.ISupportInitialize)pnlDetayUst).EndInit();
        pnlDetayUst.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridDokum).EndInit();
        ((System.ComponentModel.ISupportInitialize)gvDokum).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
