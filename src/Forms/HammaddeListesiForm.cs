/*
 * Shows a read-only raw-material list for the chosen location, with a detail pane for the focused
 * row. On Shown, locations load first, then _hazir is set, then the list loads; each list load
 * restores the previously focused item, writes a status summary and then loads the details.
 * Details come from three service queries run in parallel. The counters _listeIstek and
 * _detayIstek drop results of loads that a newer load has overtaken, and IsDisposed checks skip UI
 * updates once the form is closed.
 */
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms;

/// <summary>Hammaddeler: her hammaddenin stoğu, bugünkü ve son 7 günün ortalama tüketimi ve kaç gün
/// yeteceği (kırmızı = eksi stok, turuncu = azalıyor). Seçili hammaddenin lokasyonlardaki miktarı,
/// kullanıldığı reçeteler ve son hareketleri alt bölümde görülür. Ekran salt okunurdur.</summary>
public partial class HammaddeListesiForm : XtraForm
{
    /// <summary>
    /// Id of the "(Tüm lokasyonlar)" entry added to the lookup; SeciliLokasyon turns it into null,
    /// so services receive no location filter.
    /// </summary>
    private const long TumLokasyonlar = 0;
    private static readonly Color EksiZemin = ColorTranslator.FromHtml("#FDECEA");
    private static readonly Color AzZemin = ColorTranslator.FromHtml("#FFF4E5");
    private static readonly CultureInfo Turkce = new("tr-TR");
    private readonly HammaddeService _servis;
    private readonly IIstasyonService _istasyon;
    /// <summary>
    /// Stays false while LokasyonlariYukleAsync assigns EditValue, so that assignment does not
    /// start a list load ahead of the one Shown performs.
    /// </summary>
    private bool _hazir;
    /// <summary>
    /// Each load increments its counter and keeps the value; results are applied only if the
    /// counter is unchanged. For example, pressing F5 twice gives requests 1 and 2, and when
    /// request 1 finishes _listeIstek is 2, so its rows are discarded.
    /// </summary>
    private int _listeIstek;
    private int _detayIstek;

    /// <summary>
    /// Builds both services from AppState.BaglantiFabrikasi; the internal constructor takes them
    /// ready-made.
    /// </summary>
    public HammaddeListesiForm()
        : this(new HammaddeService(AppState.BaglantiFabrikasi),
            new IstasyonService(AppState.BaglantiFabrikasi))
    {
    }

    internal HammaddeListesiForm(HammaddeService servis, IIstasyonService istasyon)
    {
        _servis = servis;
        _istasyon = istasyon;

        InitializeComponent();

        var ikon = Program.UygulamaIkonu;
        if (ikon is not null)
        {
            IconOptions.Icon = ikon;
        }

        Gorunum.TasarimiUygula(this);
        Gorunum.EsitBol(this, split);
        Gorunum.SeridiSigdir(pnlUst, btnGeri);
        SatirRenkleriniKur();

        // Son alış fiyatı sütunu yalnızca reçete maliyeti gösterimi açıksa görünür.
        colSonAlisFiyat.Visible = AppState.Config.ReceteMaliyetGoster;

        // Alt bölümdeki tablolar (lokasyon, reçeteler) panel genişliğiyle orantılı büyür.
        split.Panel2.Resize += (_, _) =>
        {
            // Panel width 1200 gives a location grid of max(260, 300) = 300 and a recipe grid of
            // max(340, 450) = 450; at 800 the minimums 260 and 340 apply. The movement grid is
            // docked Fill and takes the remainder.
            var gen = split.Panel2.Width;
            gridLokasyon.Width = Math.Max(260, gen / 4);
            gridRecete.Width = Math.Max(340, gen * 3 / 8);
        };

        Shown += async (_, _) =>
        {
            // Locations must be loaded before the list so that SeciliLokasyon and the Stok caption
            // reflect the lookup.
            await LokasyonlariYukleAsync();
            _hazir = true;
            await ListeyiYukleAsync();
        };
        lkpLokasyon.EditValueChanged += async (_, _) =>
        {
            if (_hazir)
            {
                await ListeyiYukleAsync();
            }
        };
        btnYenile.Click += async (_, _) => await ListeyiYukleAsync();
        // Detail loads from focus changes can overlap the one started by ListeyiYukleAsync;
        // _detayIstek keeps only the latest.
        gvHammadde.FocusedRowChanged += async (_, _) => await DetayiGosterAsync();
        btnGeri.Click += (_, _) => Close();
        KeyDown += (_, e) =>
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.F5)
            {
                // The task is discarded; ListeyiYukleAsync catches its own load errors and reports
                // them in the status label.
                _ = ListeyiYukleAsync();
            }
        };
    }

    /// <summary>Seçili lokasyon; <see langword="null"/> = tüm lokasyonlar.</summary>
    private long? SeciliLokasyon => lkpLokasyon.EditValue is long id && id != TumLokasyonlar ? id : null;

    /// <summary>
    /// A row turns red when Eksi is set and orange when it is below minimum or KacGun &lt; 2. The
    /// same conditions are counted in ListeyiYukleAsync, so change both together. HighPriority is
    /// set only when a colour was applied.
    /// </summary>
    private void SatirRenkleriniKur()
    {
        gvHammadde.RowStyle += (_, e) =>
        {
            // Negative handles are not data rows and have no HammaddeOzet.
            if (e.RowHandle < 0 || gvHammadde.GetRow(e.RowHandle) is not HammaddeOzet h)
            {
                return;
            }

            if (h.Eksi)
            {
                e.Appearance.BackColor = EksiZemin;
                e.Appearance.ForeColor = Color.Firebrick;
            }
            else if (h.MinAltinda || h.KacGun < 2)
            {
                e.Appearance.BackColor = AzZemin;
                e.Appearance.ForeColor = Color.DarkOrange;
            }
            else
            {
                return;
            }

            e.HighPriority = true;
        };
        gvLokasyon.RowCellStyle += (_, e) =>
        {
            if (gvLokasyon.GetRow(e.RowHandle) is HammaddeLokasyon l && l.Miktar < 0)
            {
                e.Appearance.ForeColor = Color.Firebrick;
            }
        };
        gvRecete.RowCellStyle += (_, e) =>
        {
            if (gvRecete.GetRow(e.RowHandle) is not HammaddeRecete r)
            {
                return;
            }

            // Çıktı is checked first, so a Çıktı row is red even when it is inactive.
            if (r.GirdiCikti == (int)GirdiCikti.Cikti)
            {
                e.Appearance.ForeColor = Color.Firebrick;
            }
            else if (!r.Aktif)
            {
                e.Appearance.ForeColor = Color.Gray;
            }
        };
    }

    private async Task LokasyonlariYukleAsync()
    {
        // The all-locations entry is added before the call, so the lookup still has it if loading
        // locations fails.
        var liste = new List<Lokasyon> { new() { Id = TumLokasyonlar, Ad = "(Tüm lokasyonlar)" } };
        try
        {
            liste.AddRange(await _istasyon.LokasyonListesiAsync());
        }
        catch (Exception ex)
        {
            Log.Uyari("Hammadde", "Lokasyon listesi yüklenemedi", ex, null);
            // The form may have closed during the await; after that, status and lookup are left
            // untouched.
            if (IsDisposed)
            {
                return;
            }

            Durum("⚠ Lokasyon listesi alınamadı; tüm lokasyonlar gösteriliyor.", Color.DarkOrange);
        }

        if (IsDisposed)
        {
            return;
        }

        lkpLokasyon.Properties.DataSource = liste;
        lkpLokasyon.EditValue = TumLokasyonlar;
    }

    private async Task ListeyiYukleAsync()
    {
        var lokasyon = SeciliLokasyon;
        var istek = ++_listeIstek;
        // Yenilemeden sonra aynı hammadde yeniden seçilir.
        var onceki = (gvHammadde.GetFocusedRow() as HammaddeOzet)?.Id;
        Durum("Hammaddeler yükleniyor...", Color.DimGray);
        colStok.Caption = lokasyon is null ? "Stok (toplam)" : $"Stok ({lkpLokasyon.Text})";
        List<HammaddeOzet> liste;
        try
        {
            liste = await _servis.ListeAsync(lokasyon);
        }
        catch (Exception ex)
        {
            Log.Hata("Hammadde", "Hammadde listesi yüklenemedi", ex, new { lokasyon });
            if (IsDisposed || istek != _listeIstek)
            {
                return;
            }

            Durum($"✖ Hammaddeler yüklenemedi: {ex.Message.Replace("\r\n", " ")}", Color.Firebrick);
            return;
        }

        if (IsDisposed || istek != _listeIstek)
        {
            return;
        }

        gridHammadde.DataSource = liste;
        // Focus is restored by Id, not by position. If the item is no longer in the list, the grid
        // keeps its default focus.
        if (onceki is { } eskiId)
        {
            var idx = liste.FindIndex(h => h.Id == eskiId);
            if (idx >= 0)
            {
                gvHammadde.FocusedRowHandle = gvHammadde.GetRowHandle(idx);
            }
        }

        var eksiSayisi = liste.Count(h => h.Eksi);
        // Eksi rows are excluded here so that no row is counted as both red and orange.
        var azalan = liste.Count(h => !h.Eksi && (h.MinAltinda || h.KacGun < 2));
        Durum(
            $"{liste.Count} hammadde" +
            (eksiSayisi > 0 ? $"  ·  {eksiSayisi} tanesi eksi stokta (kırmızı)" : "") +
            (azalan > 0 ? $"  ·  {azalan} tanesi azalıyor (turuncu)" : "") +
            $"  ·  {DateTime.Now:HH:mm} itibarıyla",
            eksiSayisi > 0 ? Color.Firebrick : Color.DimGray);
        // Details are refreshed after every list load, because the focused row or the location
        // filter may have changed.
        await DetayiGosterAsync();
    }

    private async Task DetayiGosterAsync()
    {
        if (gvHammadde.GetFocusedRow() is not HammaddeOzet h)
        {
            lblHammadde.Text = "Hammadde seçin";
            // With no focused row, all three detail grids are emptied.
            gridLokasyon.DataSource = gridRecete.DataSource = gridHareket.DataSource = null;
            return;
        }

        var istek = ++_detayIstek;
        lblHammadde.Text =
            $"{h.Kod} — {h.Ad}   ·   toplam stok {h.ToplamStok.ToString("#,0.###", Turkce)} {h.Birim}";
        var lokasyon = SeciliLokasyon;
        try
        {
            // All three tasks start before the await and run concurrently. If one fails, WhenAll
            // throws and none of the grids is updated.
            var lokasyonlar = _servis.LokasyonlarAsync(h.Id);
            var receteler = _servis.RecetelerAsync(h.Id);
            // Only the movements are filtered by the selected location; locations and recipes are
            // loaded for the item across all locations.
            var hareketler = _servis.HareketlerAsync(h.Id, lokasyon);
            await Task.WhenAll(lokasyonlar, receteler, hareketler);
            if (IsDisposed || istek != _detayIstek)
            {
                return;
            }

            gridLokasyon.DataSource = lokasyonlar.Result;
            gridRecete.DataSource = receteler.Result;
            gridHareket.DataSource = hareketler.Result;
            Gorunum.SonaGit(gvHareket);

            // Aktif reçetelerde "Çıktı" yönünde (GirdiCikti = 2) tanımlı kullanımlar ayrıca uyarılır.
            var ciktiSayisi = receteler.Result.Count(r => r.GirdiCikti == (int)GirdiCikti.Cikti && r.Aktif);
            if (ciktiSayisi > 0)
            {
                lblHammadde.Text += $"   ·   ⚠ {ciktiSayisi} aktif reçetede \"Çıktı\" tanımlı (stoğu artırır)";
            }
        }
        catch (Exception ex)
        {
            Log.Hata("Hammadde", "Hammadde ayrıntıları yüklenemedi", ex, new { h.Id, lokasyon });
            if (IsDisposed || istek != _detayIstek)
            {
                return;
            }

            Durum($"✖ Ayrıntılar yüklenemedi: {ex.Message.Replace("\r\n", " ")}", Color.Firebrick);
        }
    }

    private void Durum(string metin, Color renk)
    {
        // Sets the colour together with the text, so a message never keeps the colour of the
        // previous one.
        lblDurum.Appearance.ForeColor = renk;
        lblDurum.Text = metin;
    }
}
