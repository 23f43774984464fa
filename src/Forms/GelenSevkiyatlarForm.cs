/*
 * Lists shipment documents arriving at the station's location, shows the line items of the focused
 * one and lets the user accept a pending one. YukleAsync loads the header list for the chosen time
 * window, restores focus and then calls SatirlariYukleAsync, which is also run on every focus
 * change and sets whether the accept button is enabled. TeslimAlAsync asks for permission and
 * confirmation, calls OnaylaAsync, then reloads with the same document focused. The _onaylaniyor
 * flag and the _satirIstegi counter are shared state that stop overlapping accepts and stale line
 * loads.
 */
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms;

/// <summary>
/// İstasyon lokasyonuna gelen sevkiyat belgeleri. Teslim Al tıklanınca
/// depo giriş fişi yazılır, stok artar.
/// </summary>
public partial class GelenSevkiyatlarForm : XtraForm
{
    private readonly SevkService _servis;
    /// <summary>
    /// Target location id; zero or negative counts as unset, and YukleAsync then only shows an
    /// error.
    /// </summary>
    private readonly long _hedef;
    /// <summary>
    /// True while OnaylaAsync is running; it keeps the accept button disabled and makes a second
    /// click return at once.
    /// </summary>
    private bool _onaylaniyor;
    /// <summary>
    /// Incremented for each line load, and a result is applied only if its number is still the
    /// latest. Focusing A (request 1) and then B (request 2) means A's late result is dropped
    /// because 1 != 2.
    /// </summary>
    private int _satirIstegi;

    /// <summary>
    /// Uses the application-wide connection factory and the configured default location.
    /// </summary>
    public GelenSevkiyatlarForm()
        : this(new SevkService(AppState.BaglantiFabrikasi), AppState.Config.VarsayilanLokasyon) { }

    public GelenSevkiyatlarForm(SevkService servis, long hedef)
    {
        _servis = servis;
        _hedef = hedef;
        InitializeComponent();
        Icon pencereIkonu = Program.UygulamaIkonu;
        if (pencereIkonu != null)
            IconOptions.Icon = pencereIkonu;
        Gorunum.TasarimiUygula(this);
        Gorunum.EkranaSigdir(this);
        Text = "Gelen Sevkiyatlar → " + AppState.Config.VarsayilanLokasyonAdi;

        // Yaş geldikçe turuncu (4+ saat) ve kırmızı (8+ saat): teslim
        // bekleyen sevk unutulmaz. Teslim alınanlar yeşil.
        gvFis.RowCellStyle += (_, e) =>
        {
            // Only the Durum cell of rows bound to a GelenSevkiyat is colored.
            if (e.Column != colDurum || gvFis.GetRow(e.RowHandle) is not GelenSevkiyat gelen)
                return;
            // Received is checked first, so a received document stays green whatever its wait.
            // Otherwise 9 hours gives Firebrick, 5 gives DarkOrange and 2 gives RoyalBlue.
            if (gelen.TeslimAlindi) e.Appearance.ForeColor = Color.SeaGreen;
            else if (gelen.BeklemeSaat >= 8) e.Appearance.ForeColor = Color.Firebrick;
            else if (gelen.BeklemeSaat >= 4) e.Appearance.ForeColor = Color.DarkOrange;
            else e.Appearance.ForeColor = Color.RoyalBlue;
        };
        gvFis.FocusedRowChanged += async (_, _) => await SatirlariYukleAsync();
        Shown += async (_, _) => await YukleAsync();
        rdgFiltre.EditValueChanged += async (_, _) => await YukleAsync();
        btnYenile.Click += async (_, _) => await YukleAsync();
        btnTeslimAl.Click += async (_, _) => await TeslimAlAsync();
        btnKapat.Click += (_, _) => Close();
    }

    /// <summary>
    /// Null when no row is focused.
    /// </summary>
    private GelenSevkiyat Secili => gvFis.GetFocusedRow() as GelenSevkiyat;

    private async Task YukleAsync(long? secilecek = null)
    {
        if (_hedef <= 0)
        {
            Durum("İstasyonun lokasyonu ayarlanmamış (Ayarlar > Genel).", Color.Firebrick);
            return;
        }
        // With no id from the caller, the currently focused document is kept so focus survives a
        // refresh.
        secilecek ??= Secili?.FisId;
        Durum("Yükleniyor...", Color.DimGray);
        try
        {
            // The radio value is a day count, and a non-int value falls back to 7. A value of 0
            // passes null, meaning no date bound, while 30 passes today minus 30 days.
            int gun = rdgFiltre.EditValue is int g ? g : 7;
            var liste = await _servis.GelenSevkiyatlarAsync(_hedef,
                gun <= 0 ? null : DateTime.Today.AddDays(-gun));
            // The form may have been closed during the await.
            if (IsDisposed)
                return;
            grdFis.DataSource = liste;
            // Açıklama sütunu belgelerden biri açıklama girmiş olunca belirir.
            bool aciklamaVar = liste.Any(x => !string.IsNullOrWhiteSpace(x.Aciklama));
            if (colAciklama.Visible != aciklamaVar)
            {
                colAciklama.Visible = aciklamaVar;
                if (aciklamaVar) colAciklama.VisibleIndex = gvFis.VisibleColumns.Count; // en sağa
            }
            // FindIndex gives a list index, which GetRowHandle turns into a view row handle. When
            // the id is not found, focus is left where the grid put it.
            int bulunanIndex = liste.FindIndex(x => x.FisId == secilecek);
            if (bulunanIndex >= 0)
                gvFis.FocusedRowHandle = gvFis.GetRowHandle(bulunanIndex);
            int bekleyen = liste.Count(x => !x.TeslimAlindi);
            Durum(liste.Count == 0 ? "Gelen sevk yok."
                : bekleyen > 0 ? $"{bekleyen} sevk teslim bekliyor, {liste.Count - bekleyen} teslim alındı."
                : $"Teslim bekleyen yok ({liste.Count} teslim alındı).",
                bekleyen > 0 ? Color.RoyalBlue : Color.DimGray);
            // Called directly rather than relying on FocusedRowChanged, so the lines and button
            // state match the new list.
            await SatirlariYukleAsync();
        }
        catch (Exception hata)
        {
            Log.Hata("Sevk", "Gelen sevkiyatlar yüklenemedi", hata, new { _hedef });
            if (!IsDisposed)
                Durum("✖ Yüklenemedi: " + hata.Message.Replace("\r\n", " "), Color.Firebrick);
        }
    }

    private async Task SatirlariYukleAsync()
    {
        var gelen = Secili;
        // Enabled only for a pending document while no accept is in progress.
        btnTeslimAl.Enabled = gelen is { TeslimAlindi: false } && !_onaylaniyor;
        if (gelen == null)
        {
            grdSatir.DataSource = null; // satırı kalmadıysa önceki fişin kalemleri kalmasın
            return;
        }
        int istek = ++_satirIstegi;
        try
        {
            var satirlar = await _servis.FisSatirlariAsync(gelen.FisId);
            // Dropped if the form closed or a newer request started meanwhile.
            if (IsDisposed || istek != _satirIstegi) return;
            grdSatir.DataSource = satirlar;
        }
        catch (Exception hata)
        {
            Log.Hata("Sevk", "Gelen sevk satırları yüklenemedi", hata,
                new { gelen.FisId, gelen.BelgeNo });
            if (!IsDisposed)
                Durum("✖ Satırlar yüklenemedi: " + hata.Message.Replace("\r\n", " "), Color.Firebrick);
        }
    }

    private async Task TeslimAlAsync()
    {
        if (_onaylaniyor)
            return;
        var gelen = Secili;
        if (gelen == null)
        {
            Durum("Önce bir sevk seçin.", Color.DarkOrange);
            return;
        }
        if (gelen.TeslimAlindi)
        {
            Durum(gelen.BelgeNo + " zaten teslim alınmış.", Color.DarkOrange);
            return;
        }
        if (!Yetki.Iste(this, YetkiIslemi.SevkOnayla,
                $"{gelen.BelgeNo} ← {gelen.Gonderen}, {gelen.KalemSayisi} kalem ({gelen.Tarih:dd.MM HH:mm})"))
            return;
        if (!Mesaj.Sor(this, $"{gelen.Gonderen} lokasyonundan gelen {gelen.BelgeNo} ({gelen.KalemSayisi} kalem) teslim alınsın mı?\r\n\r\n" +
                $"{AppState.Config.VarsayilanLokasyonAdi} lokasyonuna depo giriş fişi yazılır; stok artar.", "Teslim Al"))
            return;

        _onaylaniyor = true;
        // Records success so the success message can be written after the reload, which would
        // otherwise replace it with the count summary.
        bool tamam = false;
        btnTeslimAl.Enabled = false;
        try
        {
            string fisNo = await _servis.OnaylaAsync(gelen.FisId);
            Log.Bilgi("Sevk", "Gelen sevk teslim alındı (depo giriş fişi)",
                new { gelen.FisId, gelen.BelgeNo, gelen.Gonderen, FisNo = fisNo });
            if (IsDisposed)
                return;
            Ses.Basari();
            tamam = true;
        }
        catch (Exception hata)
        {
            Log.Hata("Sevk", "Gelen sevk teslim alınamadı", hata,
                new { gelen.FisId, gelen.BelgeNo });
            if (!IsDisposed)
                Mesaj.Hata(this, "Teslim alınamadı:\r\n" + hata.Message, "Teslim Al");
        }
        finally
        {
            // Cleared even on failure; the reload then re-enables the button through
            // SatirlariYukleAsync.
            _onaylaniyor = false;
        }
        if (IsDisposed)
            return;
        await YukleAsync(gelen.FisId); // durum güncellenir
        if (tamam && !IsDisposed)
            Durum("✔ " + gelen.BelgeNo + " teslim alındı, depo giriş fişi yazıldı.", Color.SeaGreen);
    }

    /// <summary>
    /// Every status message goes through here so its text and color change together.
    /// </summary>
    private void Durum(string metin, Color renk)
    {
        lblDurum.Appearance.ForeColor = renk;
        lblDurum.Text = metin;
    }
}
