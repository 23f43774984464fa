/*
 * Shows a two-pane recipe browser: the top grid lists recipe summaries from IReceteService, and
 * the bottom pane shows the lines of the focused recipe, a summary label and an optional
 * production card. Loading starts when the form is first shown. A change of row focus, the passive
 * checkbox or a barcode scan then calls ListeyiYukleAsync, SatirlariGosterAsync or
 * BarkodlaBulAsync. Recipe lines are fetched once per recipe Id and kept in _satirlar for the
 * form's lifetime. Every async handler checks IsDisposed after its await, because the form may
 * close while a service call is still running.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms;

public class ReceteListesiForm : XtraForm
{
    private readonly IReceteService _servis;
    /// <summary>
    /// Read once in the constructor. When false, the price and amount columns are hidden, the card
    /// panel is collapsed, KartiDoldur does nothing and the summary leaves out cost totals.
    /// </summary>
    private readonly bool _maliyetGoster;

    /// <summary>
    /// Cache of recipe lines keyed by recipe Id. A failed load stores nothing, so focusing that
    /// recipe again retries the call. Reloading the list does not clear the cache.
    /// </summary>
    private readonly Dictionary<long, List<ReceteSatir>> _satirlar = new();

    private static readonly Color SupheliZemin = ColorTranslator.FromHtml("#FDECEA");
    private static readonly Color FiseGirmezZemin = ColorTranslator.FromHtml("#FFF4E5");
    private static readonly CultureInfo Turkce = new("tr-TR");

    /// <summary>
    /// Builds the service from the shared connection factory in AppState. The second constructor
    /// takes an IReceteService so a caller can pass its own.
    /// </summary>
    public ReceteListesiForm()
        : this(new ReceteService(AppState.BaglantiFabrikasi))
    {
    }

    public ReceteListesiForm(IReceteService servis)
    {
        _servis = servis;
        _maliyetGoster = AppState.Config.ReceteMaliyetGoster;

        // Must run before any code below, since every control field is null until
        // InitializeComponent creates it.
        InitializeComponent();
        var formIkon = Program.UygulamaIkonu;
        if (formIkon != null) IconOptions.Icon = formIkon;
        Gorunum.TasarimiUygula(this);
        Gorunum.EsitBol(this, split);
        Gorunum.SeridiSigdir(pnlUst, btnGeri);

        colSatirFiyat.Visible = _maliyetGoster;
        colSatirTutar.Visible = _maliyetGoster;
        if (!_maliyetGoster)
        {
            // Shows only the lines grid; the card lives in Panel2.
            splitDetay.PanelVisibility = SplitPanelVisibility.Panel1;
        }

        SatirRenkleriniKur();

        // The barcode box gets focus before the await, so a scan can be typed while the list is
        // still loading.
        Shown += async (_, _) =>
        {
            txtBarkod.Focus();
            await ListeyiYukleAsync();
        };
        btnGeri.Click += (_, _) => Close();
        // Reloading keeps the focused recipe, because ListeyiYukleAsync records its Id before
        // replacing the data source.
        chkPasif.CheckedChanged += async (_, _) => await ListeyiYukleAsync();
        // This handler and the explicit call in ListeyiYukleAsync can both start
        // SatirlariGosterAsync. Overlapping runs are tolerated because each one checks focus again
        // after its await.
        gvRecete.FocusedRowChanged += async (_, _) => await SatirlariGosterAsync();
        txtBarkod.KeyDown += async (_, e) =>
        {
            if (e.KeyCode != Keys.Enter) return;
            // Stops the Enter keystroke from reaching the editor after the search has been
            // started.
            e.SuppressKeyPress = true;
            await BarkodlaBulAsync();
        };
        // Hızlı arama kutusuna düşmeden Esc ile form kapatılır.
        KeyDown += (_, e) =>
        {
            // Works while a grid or editor has focus only because InitializeComponent sets
            // KeyPreview.
            if (e.KeyCode == Keys.Escape) Close();
        };
    }

    /// <summary>
    /// Colours recipe lines by problem. A line with SupheliCikti takes the first style even if it
    /// is also off the slip; a line with FiseGirer false takes the second; all other lines keep the
    /// default look.
    /// </summary>
    private void SatirRenkleriniKur()
    {
        var v = gvSatir;
        v.RowStyle += (_, e) =>
        {
            // Negative handles are not data rows, so GetRow would return nothing usable.
            if (e.RowHandle < 0) return;
            if (v.GetRow(e.RowHandle) is not ReceteSatir s) return;
            if (s.SupheliCikti)
            {
                e.Appearance.BackColor = SupheliZemin;
                e.Appearance.ForeColor = Color.Firebrick;
            }
            else if (!s.FiseGirer)
            {
                e.Appearance.BackColor = FiseGirmezZemin;
                e.Appearance.ForeColor = Color.DarkOrange;
            }
            else
            {
                return;
            }
            // Lets these colours win over the grid's focused-row appearance, so a flagged line
            // stays marked while selected.
            e.HighPriority = true;
        };
    }

    /// <summary>
    /// A null recipe resets every card value to "-"; blank text fields are also shown as "-"
    /// through BosIseTire.
    /// </summary>
    private void KartiDoldur(ReceteOzet? r)
    {
        if (!_maliyetGoster) return;

        lblKartTip.Text = r == null ? "-" : BosIseTire(r.UretimTipi);
        lblKartMakine.Text = r == null ? "-" : BosIseTire(r.UretimMakinasi);
        // Formatted with tr-TR rules, for example 1234.5 becomes "1.234,5 dk".
        lblKartSure.Text = r == null ? "-" : $"{r.UretimSuresi.ToString("#,0.##", Turkce)} dk";
        lblKartIsci.Text = r == null ? "-" : $"{r.IsciSayisi.ToString(Turkce)}";
        lblKartMakineUcret.Text = r == null ? "-" : $"{r.MakinaSaatUcret.ToString("#,0.00", Turkce)} ₺";
        lblKartIsciUcret.Text = r == null ? "-" : $"{r.IsciSaatUcret.ToString("#,0.00", Turkce)} ₺";
    }

    private async Task ListeyiYukleAsync(long? secilecek = null)
    {
        // Captured before the data source is replaced, because assigning a new list resets the
        // grid's focused row.
        long? onceki = secilecek
                       ?? (gvRecete.GetFocusedRow() as ReceteOzet)?.Id;

        Durum("Reçeteler yükleniyor...", Color.DimGray);
        List<ReceteOzet> liste;
        try
        {
            liste = await _servis.ListeAsync(chkPasif.Checked);
        }
        catch (Exception ex)
        {
            Log.Hata("ReceteListesi", "Reçete listesi yüklenemedi", ex,
                     new { IncludePassive = chkPasif.Checked });
            // The form may have been closed during the await; touching its controls then would
            // fail.
            if (IsDisposed) return;
            Durum($"✖ Reçeteler yüklenemedi: {ex.Message.Replace("\r\n", " ")}", Color.Firebrick);
            return;
        }
        if (IsDisposed) return;

        gridRecete.DataSource = liste;

        // For example, 10 rows with 7 active give "10 reçete (7 aktif, 3 pasif)". Without passive
        // rows only the total is shown.
        int aktif = liste.Count(r => r.Aktif);
        Durum(chkPasif.Checked
                  ? $"{liste.Count} reçete ({aktif} aktif, {liste.Count - aktif} pasif)"
                  : $"{liste.Count} aktif reçete",
              Color.DimGray);

        // ReceteyeGit does nothing if the recipe is no longer in the list; the lines pane then
        // follows whatever row the grid focuses.
        if (onceki != null) ReceteyeGit(onceki.Value);
        await SatirlariGosterAsync();
    }

    private async Task SatirlariGosterAsync()
    {
        // Reached when the list is empty or the find filter hides every row; all detail labels are
        // reset.
        if (gvRecete.GetFocusedRow() is not ReceteOzet r)
        {
            gridSatir.DataSource = null;
            lblRecete.Text = "Reçete seçin";
            lblToplam.Text = "";
            KartiDoldur(null);
            return;
        }

        lblRecete.Text = $"{r.MamulAd} — {r.BazMiktar.ToString("#,0.###", Turkce)} {r.Birim} için"
                         + (string.IsNullOrWhiteSpace(r.Kod) ? "" : $"   ·   Reçete {r.Kod}");

        KartiDoldur(r);

        if (!_satirlar.TryGetValue(r.Id, out var liste))
        {
            gridSatir.DataSource = null;
            lblToplam.Text = "Satırlar yükleniyor...";
            try
            {
                liste = await _servis.SatirlarAsync(r.Id);
            }
            catch (Exception ex)
            {
                Log.Hata("ReceteListesi", "Reçete satırları yüklenemedi", ex, new { r.Id });
                if (IsDisposed) return;
                // lblToplam renders HTML tags, so the exception text is escaped before it is
                // wrapped in a color tag.
                lblToplam.Text = "<color=firebrick>✖ Satırlar yüklenemedi: " + Html(ex.Message.Replace("\r\n", " "))
                                 + "</color>";
                return;
            }
            if (IsDisposed) return;
            // Cached even if the user has moved on, so going back to this recipe needs no new
            // call.
            _satirlar[r.Id] = liste;

            // İnceleme sürerken farklı reçeteye geçilmiş olabilir; eski sonucu yazmayız.
            if ((gvRecete.GetFocusedRow() as ReceteOzet)?.Id != r.Id) return;
        }

        gridSatir.DataSource = liste;
        lblToplam.Text = OzetMetni(r, liste);
    }

    /// <summary>
    /// Builds the HTML for lblToplam from up to four parts, joined with &lt;br&gt;; a part is added
    /// only when its condition holds.
    /// </summary>
    private string OzetMetni(ReceteOzet r, List<ReceteSatir> satirlar)
    {
        var parcalar = new List<string>();

        if (_maliyetGoster)
        {
            // Only lines that go onto the slip are costed. For example, amounts 100 (on the slip)
            // and 50 (off it) with BazMiktar 4 give a total of 100,00 and a unit cost of 25,00.
            decimal toplam = satirlar.Where(s => s.FiseGirer).Sum(s => s.Tutar);
            // Decimal division by zero throws, so a base quantity of 0 shows a unit cost of 0.
            decimal birimMaliyet = r.BazMiktar == 0 ? 0 : toplam / r.BazMiktar;
            parcalar.Add($"<b>Toplam maliyet: {toplam.ToString("#,0.00", Turkce)} ₺</b>"
                         + $"   ·   Birim maliyet: {birimMaliyet.ToString("#,0.00", Turkce)} ₺ / {Html(r.Birim)}");
        }

        int supheli = satirlar.Count(s => s.SupheliCikti);
        if (supheli > 0)
        {
            parcalar.Add($"<color=firebrick><b>⚠ {supheli} hammadde \"Çıktı\" tanımlı</b> — " +
                         "üretimde stoktan düşmek yerine artar, reçeteyi ERP'de düzeltin.</color>");
        }
        int fisDisi = satirlar.Count(s => !s.FiseGirer);
        if (fisDisi > 0)
        {
            parcalar.Add($"<color=darkorange><b>⚠ {fisDisi} satırın birimi stokta tanımlı değil</b> — " +
                         "bu satırlar üretim fişine girmez.</color>");
        }
        // For an empty recipe both warning counts are 0, so this message is the only part unless
        // costs are shown.
        if (satirlar.Count == 0)
        {
            parcalar.Add("<color=firebrick>Bu reçetenin satırı yok.</color>");
        }

        return string.Join("<br>", parcalar);
    }

    private async Task BarkodlaBulAsync()
    {
        string barkod = txtBarkod.Text.Trim();
        // Empty or whitespace-only input is ignored, with no status message.
        if (barkod.Length == 0) return;

        BarkodReceteSonucu sonuc;
        try
        {
            sonuc = await _servis.BarkodlaBulAsync(barkod);
        }
        catch (Exception ex)
        {
            Log.Hata("ReceteListesi", "Barkodla reçete aranamadı", ex, new { barkod });
            if (IsDisposed) return;
            Durum($"✖ Barkod aranamadı: {ex.Message.Replace("\r\n", " ")}", Color.Firebrick);
            return;
        }
        if (IsDisposed) return;

        // Selects the text so that the next scan replaces it instead of appending to it.
        txtBarkod.SelectAll();

        if (!sonuc.BarkodBulundu)
        {
            Durum($"✖ \"{barkod}\" barkodu tanımlı değil.", Color.Firebrick);
            return;
        }
        if (sonuc.AktifReceteler.Count == 0)
        {
            Durum($"✖ \"{barkod}\" ürününün aktif reçetesi yok.", Color.Firebrick);
            return;
        }

        // Clears any search text so that a row hidden by the find filter can still be located.
        gvRecete.ApplyFindFilter("");
        // The first entry of AktifReceteler is focused. When there are more, the status turns
        // orange and reports the count.
        ReceteyeGit(sonuc.AktifReceteler[0]);
        Durum(sonuc.AktifReceteler.Count > 1
                  ? $"⚠ Bu ürünün {sonuc.AktifReceteler.Count} aktif reçetesi var; en yenisi seçildi."
                  : $"✔ \"{barkod}\" bulundu.",
              sonuc.AktifReceteler.Count > 1 ? Color.DarkOrange : Color.SeaGreen);
    }

    private void ReceteyeGit(long id)
    {
        // LocateByValue returns a negative handle when no row has this Id, and focus is then left
        // unchanged.
        int handle = gvRecete.LocateByValue("Id", id);
        if (handle < 0) return;
        gvRecete.FocusedRowHandle = handle;
        gvRecete.MakeRowVisible(handle);
    }

    private void Durum(string metin, Color renk)
    {
        lblDurum.Appearance.ForeColor = renk;
        lblDurum.Text = metin;
    }

    /// <summary>
    /// "&amp;" is replaced first so the entities added for "&lt;" and "&gt;" are not escaped twice;
    /// for example "a&lt;b&amp;c" becomes "a&amp;lt;b&amp;amp;c".
    /// </summary>
    private static string Html(string s) => s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");

    internal static string BosIseTire(string? s) => string.IsNullOrWhiteSpace(s) ? "-" : s.Trim();

    // ---------- IDE tarafından üretilen bölüm ----------

    private System.ComponentModel.IContainer? components = null;

    /// <summary>
    /// Releases the designer component container along with the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    private PanelControl pnlUst;
        private LabelControl lblBaslik;
        private TextEdit txtBarkod;
        private CheckEdit chkPasif;
        private LabelControl lblDurum;
        private SimpleButton btnGeri;
        private SplitContainerControl split;
        private GridControl gridRecete;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRecete;
        private DevExpress.XtraGrid.Columns.GridColumn colReceteKod;
        private DevExpress.XtraGrid.Columns.GridColumn colReceteMamulKod;
        private DevExpress.XtraGrid.Columns.GridColumn colReceteMamulAd;
        private DevExpress.XtraGrid.Columns.GridColumn colReceteBazMiktar;
        private DevExpress.XtraGrid.Columns.GridColumn colReceteBirim;
        private DevExpress.XtraGrid.Columns.GridColumn colReceteSure;
        private DevExpress.XtraGrid.Columns.GridColumn colReceteIsci;
        private DevExpress.XtraGrid.Columns.GridColumn colReceteAciklama;
        private DevExpress.XtraGrid.Columns.GridColumn colReceteAltRecete;
        private DevExpress.XtraGrid.Columns.GridColumn colReceteAktif;
        private PanelControl pnlDetayUst;
        private LabelControl lblRecete;
        private GridControl gridSatir;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSatir;
        private DevExpress.XtraGrid.Columns.GridColumn colSatirYon;
        private DevExpress.XtraGrid.Columns.GridColumn colSatirStokKod;
        private DevExpress.XtraGrid.Columns.GridColumn colSatirStokAd;
        private DevExpress.XtraGrid.Columns.GridColumn colSatirMiktar;
        private DevExpress.XtraGrid.Columns.GridColumn colSatirFire;
        private DevExpress.XtraGrid.Columns.GridColumn colSatirToplam;
        private DevExpress.XtraGrid.Columns.GridColumn colSatirBirim;
        private DevExpress.XtraGrid.Columns.GridColumn colSatirFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn colSatirTutar;
        private PanelControl pnlDetayAlt;
        private LabelControl lblToplam;
        private SplitContainerControl splitDetay;
        private PanelControl pnlKart;
        private LabelControl lblKartBaslik;
        private LabelControl lblKartTipBaslik;
        private LabelControl lblKartTip;
        private LabelControl lblKartMakineBaslik;
        private LabelControl lblKartMakine;
        private LabelControl lblKartSureBaslik;
        private LabelControl lblKartSure;
        private LabelControl lblKartIsciBaslik;
        private LabelControl lblKartIsci;
        private LabelControl lblKartMakineUcretBaslik;
        private LabelControl lblKartMakineUcret;
        private LabelControl lblKartIsciUcretBaslik;
        private LabelControl lblKartIsciUcret;

    /// <summary>
    /// The BeginInit and SuspendLayout calls at the top pair with the EndInit and ResumeLayout
    /// calls at the end, so layout and grid setup are applied in one pass once all properties are
    /// set.
    /// </summary>
    private void InitializeComponent()
    {
        pnlUst = new DevExpress.XtraEditors.PanelControl();
        lblBaslik = new DevExpress.XtraEditors.LabelControl();
        txtBarkod = new DevExpress.XtraEditors.TextEdit();
        chkPasif = new DevExpress.XtraEditors.CheckEdit();
        lblDurum = new DevExpress.XtraEditors.LabelControl();
        btnGeri = new DevExpress.XtraEditors.SimpleButton();
        split = new DevExpress.XtraEditors.SplitContainerControl();
        splitDetay = new DevExpress.XtraEditors.SplitContainerControl();
        pnlKart = new DevExpress.XtraEditors.PanelControl();
        lblKartBaslik = new DevExpress.XtraEditors.LabelControl();
        lblKartTipBaslik = new DevExpress.XtraEditors.LabelControl();
        lblKartTip = new DevExpress.XtraEditors.LabelControl();
        lblKartMakineBaslik = new DevExpress.XtraEditors.LabelControl();
        lblKartMakine = new DevExpress.XtraEditors.LabelControl();
        lblKartSureBaslik = new DevExpress.XtraEditors.LabelControl();
        lblKartSure = new DevExpress.XtraEditors.LabelControl();
        lblKartIsciBaslik = new DevExpress.XtraEditors.LabelControl();
        lblKartIsci = new DevExpress.XtraEditors.LabelControl();
        lblKartMakineUcretBaslik = new DevExpress.XtraEditors.LabelControl();
        lblKartMakineUcret = new DevExpress.XtraEditors.LabelControl();
        lblKartIsciUcretBaslik = new DevExpress.XtraEditors.LabelControl();
        lblKartIsciUcret = new DevExpress.XtraEditors.LabelControl();
        gridRecete = new DevExpress.XtraGrid.GridControl();
        gvRecete = new DevExpress.XtraGrid.Views.Grid.GridView();
        colReceteKod = new DevExpress.XtraGrid.Columns.GridColumn();
        colReceteMamulKod = new DevExpress.XtraGrid.Columns.GridColumn();
        colReceteMamulAd = new DevExpress.XtraGrid.Columns.GridColumn();
        colReceteBazMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
        colReceteBirim = new DevExpress.XtraGrid.Columns.GridColumn();
        colReceteSure = new DevExpress.XtraGrid.Columns.GridColumn();
        colReceteIsci = new DevExpress.XtraGrid.Columns.GridColumn();
        colReceteAciklama = new DevExpress.XtraGrid.Columns.GridColumn();
        colReceteAltRecete = new DevExpress.XtraGrid.Columns.GridColumn();
        colReceteAktif = new DevExpress.XtraGrid.Columns.GridColumn();
        pnlDetayUst = new DevExpress.XtraEditors.PanelControl();
        lblRecete = new DevExpress.XtraEditors.LabelControl();
        gridSatir = new DevExpress.XtraGrid.GridControl();
        gvSatir = new DevExpress.XtraGrid.Views.Grid.GridView();
        colSatirYon = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirStokKod = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirStokAd = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirFire = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirToplam = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirBirim = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirFiyat = new DevExpress.XtraGrid.Columns.GridColumn();
        colSatirTutar = new DevExpress.XtraGrid.Columns.GridColumn();
        pnlDetayAlt = new DevExpress.XtraEditors.PanelControl();
        lblToplam = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)(pnlUst)).BeginInit();
        pnlUst.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(txtBarkod.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(chkPasif.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(split)).BeginInit();
        split.Panel1.SuspendLayout();
        split.Panel2.SuspendLayout();
        split.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(splitDetay)).BeginInit();
        splitDetay.Panel1.SuspendLayout();
        splitDetay.Panel2.SuspendLayout();
        splitDetay.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(pnlKart)).BeginInit();
        pnlKart.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(gridRecete)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gvRecete)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(pnlDetayUst)).BeginInit();
        pnlDetayUst.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(gridSatir)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gvSatir)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(pnlDetayAlt)).BeginInit();
        pnlDetayAlt.SuspendLayout();
        SuspendLayout();
        // 
        // pnlUst
        // 
        pnlUst.Controls.Add(lblBaslik);
        pnlUst.Controls.Add(txtBarkod);
        pnlUst.Controls.Add(chkPasif);
        pnlUst.Controls.Add(lblDurum);
        pnlUst.Controls.Add(btnGeri);
        pnlUst.Dock = System.Windows.Forms.DockStyle.Top;
        pnlUst.Location = new System.Drawing.Point(0, 0);
        pnlUst.Name = "pnlUst";
        pnlUst.Size = new System.Drawing.Size(1350, 104);
        pnlUst.TabIndex = 0;
        // 
        // lblBaslik
        // 
        lblBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 22F, System.Drawing.FontStyle.Bold);
        lblBaslik.Appearance.Options.UseFont = true;
        lblBaslik.Location = new System.Drawing.Point(24, 22);
        lblBaslik.Name = "lblBaslik";
        lblBaslik.Size = new System.Drawing.Size(250, 40);
        lblBaslik.TabIndex = 0;
        lblBaslik.Text = "REÇETE LİSTESİ";
        // 
        // txtBarkod
        // 
        txtBarkod.Location = new System.Drawing.Point(320, 18);
        txtBarkod.Name = "txtBarkod";
        txtBarkod.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F);
        txtBarkod.Properties.Appearance.Options.UseFont = true;
        txtBarkod.Properties.AutoHeight = false;
        txtBarkod.Properties.NullValuePrompt = "Mamul barkodunu okutun";
        txtBarkod.Size = new System.Drawing.Size(420, 48);
        txtBarkod.TabIndex = 1;
        // 
        // chkPasif
        // 
        chkPasif.Location = new System.Drawing.Point(764, 26);
        chkPasif.Name = "chkPasif";
        chkPasif.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F);
        chkPasif.Properties.Appearance.Options.UseFont = true;
        chkPasif.Properties.AutoHeight = false;
        chkPasif.Properties.Caption = "Pasifleri göster";
        chkPasif.Size = new System.Drawing.Size(220, 32);
        chkPasif.TabIndex = 2;
        // 
        // lblDurum
        // 
        lblDurum.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
        lblDurum.Appearance.ForeColor = System.Drawing.Color.DimGray;
        lblDurum.Appearance.Options.UseFont = true;
        lblDurum.Appearance.Options.UseForeColor = true;
        lblDurum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblDurum.Location = new System.Drawing.Point(320, 72);
        lblDurum.Name = "lblDurum";
        lblDurum.Size = new System.Drawing.Size(860, 24);
        lblDurum.TabIndex = 3;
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
        btnGeri.TabIndex = 4;
        btnGeri.Text = "Geri";
        // 
        // split
        // 
        split.Dock = System.Windows.Forms.DockStyle.Fill;
        split.Horizontal = false;
        split.Location = new System.Drawing.Point(0, 104);
        split.Name = "split";
        // 
        // split.Panel1
        // 
        split.Panel1.Controls.Add(gridRecete);
        split.Panel1.Text = "Panel1";
        // 
        // split.Panel2
        // 
        split.Panel2.Controls.Add(splitDetay);
        split.Panel2.Controls.Add(pnlDetayAlt);
        split.Panel2.Controls.Add(pnlDetayUst);
        split.Panel2.Text = "Panel2";
        split.Size = new System.Drawing.Size(1350, 625);
        split.SplitterPosition = 300;
        split.TabIndex = 1;
        // 
        // gridRecete
        // 
        gridRecete.Dock = System.Windows.Forms.DockStyle.Fill;
        gridRecete.Location = new System.Drawing.Point(0, 0);
        gridRecete.MainView = gvRecete;
        gridRecete.Name = "gridRecete";
        gridRecete.Size = new System.Drawing.Size(1350, 300);
        gridRecete.TabIndex = 0;
        gridRecete.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvRecete });
        // 
        // gvRecete
        // 
        gvRecete.ColumnAutoWidth = false;
        gvRecete.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colReceteKod, colReceteMamulKod, colReceteMamulAd, colReceteBazMiktar, colReceteBirim, colReceteSure, colReceteIsci, colReceteAciklama, colReceteAltRecete, colReceteAktif });
        gvRecete.GridControl = gridRecete;
        gvRecete.Name = "gvRecete";
        gvRecete.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
        gvRecete.Appearance.HeaderPanel.Options.UseFont = true;
        gvRecete.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13F);
        gvRecete.Appearance.Row.Options.UseFont = true;
        gvRecete.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        gvRecete.OptionsBehavior.Editable = false;
        gvRecete.OptionsBehavior.ReadOnly = true;
        gvRecete.OptionsCustomization.AllowGroup = false;
        gvRecete.OptionsFind.AlwaysVisible = true;
        gvRecete.OptionsFind.FindNullPrompt = "Ara: reçete kodu, mamul kodu veya adı...";
        gvRecete.OptionsFind.ShowFindButton = false;
        gvRecete.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvRecete.OptionsView.ShowGroupPanel = false;
        gvRecete.OptionsView.ShowIndicator = false;
        gvRecete.RowHeight = 40;
        // 
        // colReceteKod
        // 
        colReceteKod.Caption = "Reçete Kodu";
        colReceteKod.FieldName = "Kod";
        colReceteKod.Name = "colReceteKod";
        colReceteKod.Visible = true;
        colReceteKod.VisibleIndex = 0;
        colReceteKod.Width = 130;
        // 
        // colReceteMamulKod
        // 
        colReceteMamulKod.Caption = "Mamul Kodu";
        colReceteMamulKod.FieldName = "MamulKod";
        colReceteMamulKod.Name = "colReceteMamulKod";
        colReceteMamulKod.Visible = true;
        colReceteMamulKod.VisibleIndex = 1;
        colReceteMamulKod.Width = 130;
        // 
        // colReceteMamulAd
        // 
        colReceteMamulAd.Caption = "Mamul Adı";
        colReceteMamulAd.FieldName = "MamulAd";
        colReceteMamulAd.Name = "colReceteMamulAd";
        colReceteMamulAd.Visible = true;
        colReceteMamulAd.VisibleIndex = 2;
        colReceteMamulAd.Width = 320;
        // 
        // colReceteBazMiktar
        // 
        colReceteBazMiktar.Caption = "Baz Miktar";
        colReceteBazMiktar.DisplayFormat.FormatString = "#,0.###";
        colReceteBazMiktar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colReceteBazMiktar.FieldName = "BazMiktar";
        colReceteBazMiktar.Name = "colReceteBazMiktar";
        colReceteBazMiktar.Visible = true;
        colReceteBazMiktar.VisibleIndex = 3;
        colReceteBazMiktar.Width = 100;
        // 
        // colReceteBirim
        // 
        colReceteBirim.Caption = "Birim";
        colReceteBirim.FieldName = "Birim";
        colReceteBirim.Name = "colReceteBirim";
        colReceteBirim.Visible = true;
        colReceteBirim.VisibleIndex = 4;
        colReceteBirim.Width = 80;
        // 
        // colReceteSure
        // 
        colReceteSure.Caption = "Süre (dk)";
        colReceteSure.DisplayFormat.FormatString = "#,0.##";
        colReceteSure.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colReceteSure.FieldName = "UretimSuresi";
        colReceteSure.Name = "colReceteSure";
        colReceteSure.Visible = true;
        colReceteSure.VisibleIndex = 5;
        colReceteSure.Width = 90;
        // 
        // colReceteIsci
        // 
        colReceteIsci.Caption = "İşçi";
        colReceteIsci.FieldName = "IsciSayisi";
        colReceteIsci.Name = "colReceteIsci";
        colReceteIsci.Visible = true;
        colReceteIsci.VisibleIndex = 6;
        colReceteIsci.Width = 70;
        // 
        // colReceteAciklama
        // 
        colReceteAciklama.Caption = "Açıklama";
        colReceteAciklama.FieldName = "Aciklama";
        colReceteAciklama.Name = "colReceteAciklama";
        colReceteAciklama.Visible = true;
        colReceteAciklama.VisibleIndex = 7;
        colReceteAciklama.Width = 240;
        // 
        // colReceteAltRecete
        // 
        colReceteAltRecete.Caption = "Alt Reçete";
        colReceteAltRecete.FieldName = "AltRecete";
        colReceteAltRecete.Name = "colReceteAltRecete";
        colReceteAltRecete.Visible = true;
        colReceteAltRecete.VisibleIndex = 8;
        colReceteAltRecete.Width = 90;
        // 
        // colReceteAktif
        // 
        colReceteAktif.Caption = "Aktif";
        colReceteAktif.FieldName = "Aktif";
        colReceteAktif.Name = "colReceteAktif";
        colReceteAktif.Visible = true;
        colReceteAktif.VisibleIndex = 9;
        colReceteAktif.Width = 70;
        // 
        // pnlDetayUst
        // 
        pnlDetayUst.Controls.Add(lblRecete);
        pnlDetayUst.Dock = System.Windows.Forms.DockStyle.Top;
        pnlDetayUst.Location = new System.Drawing.Point(0, 0);
        pnlDetayUst.Name = "pnlDetayUst";
        pnlDetayUst.Size = new System.Drawing.Size(1350, 50);
        pnlDetayUst.TabIndex = 0;
        // 
        // lblRecete
        // 
        lblRecete.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 15F, System.Drawing.FontStyle.Bold);
        lblRecete.Appearance.Options.UseFont = true;
        lblRecete.Location = new System.Drawing.Point(24, 12);
        lblRecete.Name = "lblRecete";
        lblRecete.Size = new System.Drawing.Size(300, 28);
        lblRecete.TabIndex = 0;
        lblRecete.Text = "Reçete seçin";
        // 
        // splitDetay
        // 
        splitDetay.Dock = System.Windows.Forms.DockStyle.Fill;
        splitDetay.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
        splitDetay.Location = new System.Drawing.Point(0, 50);
        splitDetay.Name = "splitDetay";
        // 
        // splitDetay.Panel1
        // 
        splitDetay.Panel1.Controls.Add(gridSatir);
        splitDetay.Panel1.Text = "Panel1";
        // 
        // splitDetay.Panel2
        // 
        splitDetay.Panel2.Controls.Add(pnlKart);
        splitDetay.Panel2.Text = "Panel2";
        splitDetay.Size = new System.Drawing.Size(1350, 213);
        splitDetay.SplitterPosition = 400;
        splitDetay.TabIndex = 1;
        // 
        // pnlKart
        // 
        pnlKart.Controls.Add(lblKartBaslik);
        pnlKart.Controls.Add(lblKartTipBaslik);
        pnlKart.Controls.Add(lblKartTip);
        pnlKart.Controls.Add(lblKartMakineBaslik);
        pnlKart.Controls.Add(lblKartMakine);
        pnlKart.Controls.Add(lblKartSureBaslik);
        pnlKart.Controls.Add(lblKartSure);
        pnlKart.Controls.Add(lblKartIsciBaslik);
        pnlKart.Controls.Add(lblKartIsci);
        pnlKart.Controls.Add(lblKartMakineUcretBaslik);
        pnlKart.Controls.Add(lblKartMakineUcret);
        pnlKart.Controls.Add(lblKartIsciUcretBaslik);
        pnlKart.Controls.Add(lblKartIsciUcret);
        pnlKart.Dock = System.Windows.Forms.DockStyle.Fill;
        pnlKart.Location = new System.Drawing.Point(0, 0);
        pnlKart.Name = "pnlKart";
        pnlKart.Size = new System.Drawing.Size(400, 213);
        pnlKart.TabIndex = 0;
        // 
        // lblKartBaslik
        // 
        lblKartBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Bold);
        lblKartBaslik.Appearance.Options.UseFont = true;
        lblKartBaslik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblKartBaslik.Location = new System.Drawing.Point(16, 8);
        lblKartBaslik.Name = "lblKartBaslik";
        lblKartBaslik.Size = new System.Drawing.Size(360, 26);
        lblKartBaslik.Text = "ÜRETİM BİLGİLERİ";
        // 
        // lblKartTipBaslik
        // 
        lblKartTipBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        lblKartTipBaslik.Appearance.ForeColor = System.Drawing.Color.DimGray;
        lblKartTipBaslik.Appearance.Options.UseFont = true;
        lblKartTipBaslik.Appearance.Options.UseForeColor = true;
        lblKartTipBaslik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblKartTipBaslik.Location = new System.Drawing.Point(16, 40);
        lblKartTipBaslik.Name = "lblKartTipBaslik";
        lblKartTipBaslik.Size = new System.Drawing.Size(170, 24);
        lblKartTipBaslik.Text = "Üretim tipi";
        // 
        // lblKartTip
        // 
        lblKartTip.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Bold);
        lblKartTip.Appearance.Options.UseFont = true;
        lblKartTip.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblKartTip.Location = new System.Drawing.Point(190, 40);
        lblKartTip.Name = "lblKartTip";
        lblKartTip.Size = new System.Drawing.Size(200, 24);
        lblKartTip.Text = "-";
        // 
        // lblKartMakineBaslik
        // 
        lblKartMakineBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        lblKartMakineBaslik.Appearance.ForeColor = System.Drawing.Color.DimGray;
        lblKartMakineBaslik.Appearance.Options.UseFont = true;
        lblKartMakineBaslik.Appearance.Options.UseForeColor = true;
        lblKartMakineBaslik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblKartMakineBaslik.Location = new System.Drawing.Point(16, 68);
        lblKartMakineBaslik.Name = "lblKartMakineBaslik";
        lblKartMakineBaslik.Size = new System.Drawing.Size(170, 24);
        lblKartMakineBaslik.Text = "Üretim makinası";
        // 
        // lblKartMakine
        // 
        lblKartMakine.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Bold);
        lblKartMakine.Appearance.Options.UseFont = true;
        lblKartMakine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblKartMakine.Location = new System.Drawing.Point(190, 68);
        lblKartMakine.Name = "lblKartMakine";
        lblKartMakine.Size = new System.Drawing.Size(200, 24);
        lblKartMakine.Text = "-";
        // 
        // lblKartSureBaslik
        // 
        lblKartSureBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        lblKartSureBaslik.Appearance.ForeColor = System.Drawing.Color.DimGray;
        lblKartSureBaslik.Appearance.Options.UseFont = true;
        lblKartSureBaslik.Appearance.Options.UseForeColor = true;
        lblKartSureBaslik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblKartSureBaslik.Location = new System.Drawing.Point(16, 96);
        lblKartSureBaslik.Name = "lblKartSureBaslik";
        lblKartSureBaslik.Size = new System.Drawing.Size(170, 24);
        lblKartSureBaslik.Text = "Üretim süresi";
        // 
        // lblKartSure
        // 
        lblKartSure.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Bold);
        lblKartSure.Appearance.Options.UseFont = true;
        lblKartSure.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblKartSure.Location = new System.Drawing.Point(190, 96);
        lblKartSure.Name = "lblKartSure";
        lblKartSure.Size = new System.Drawing.Size(200, 24);
        lblKartSure.Text = "-";
        // 
        // lblKartIsciBaslik
        // 
        lblKartIsciBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        lblKartIsciBaslik.Appearance.ForeColor = System.Drawing.Color.DimGray;
        lblKartIsciBaslik.Appearance.Options.UseFont = true;
        lblKartIsciBaslik.Appearance.Options.UseForeColor = true;
        lblKartIsciBaslik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblKartIsciBaslik.Location = new System.Drawing.Point(16, 124);
        lblKartIsciBaslik.Name = "lblKartIsciBaslik";
        lblKartIsciBaslik.Size = new System.Drawing.Size(170, 24);
        lblKartIsciBaslik.Text = "İşçi sayısı";
        // 
        // lblKartIsci
        // 
        lblKartIsci.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Bold);
        lblKartIsci.Appearance.Options.UseFont = true;
        lblKartIsci.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblKartIsci.Location = new System.Drawing.Point(190, 124);
        lblKartIsci.Name = "lblKartIsci";
        lblKartIsci.Size = new System.Drawing.Size(200, 24);
        lblKartIsci.Text = "-";
        // 
        // lblKartMakineUcretBaslik
        // 
        lblKartMakineUcretBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        lblKartMakineUcretBaslik.Appearance.ForeColor = System.Drawing.Color.DimGray;
        lblKartMakineUcretBaslik.Appearance.Options.UseFont = true;
        lblKartMakineUcretBaslik.Appearance.Options.UseForeColor = true;
        lblKartMakineUcretBaslik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblKartMakineUcretBaslik.Location = new System.Drawing.Point(16, 152);
        lblKartMakineUcretBaslik.Name = "lblKartMakineUcretBaslik";
        lblKartMakineUcretBaslik.Size = new System.Drawing.Size(170, 24);
        lblKartMakineUcretBaslik.Text = "Makine saat ücreti";
        // 
        // lblKartMakineUcret
        // 
        lblKartMakineUcret.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Bold);
        lblKartMakineUcret.Appearance.Options.UseFont = true;
        lblKartMakineUcret.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblKartMakineUcret.Location = new System.Drawing.Point(190, 152);
        lblKartMakineUcret.Name = "lblKartMakineUcret";
        lblKartMakineUcret.Size = new System.Drawing.Size(200, 24);
        lblKartMakineUcret.Text = "-";
        // 
        // lblKartIsciUcretBaslik
        // 
        lblKartIsciUcretBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        lblKartIsciUcretBaslik.Appearance.ForeColor = System.Drawing.Color.DimGray;
        lblKartIsciUcretBaslik.Appearance.Options.UseFont = true;
        lblKartIsciUcretBaslik.Appearance.Options.UseForeColor = true;
        lblKartIsciUcretBaslik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblKartIsciUcretBaslik.Location = new System.Drawing.Point(16, 180);
        lblKartIsciUcretBaslik.Name = "lblKartIsciUcretBaslik";
        lblKartIsciUcretBaslik.Size = new System.Drawing.Size(170, 24);
        lblKartIsciUcretBaslik.Text = "İşçi saat ücreti";
        // 
        // lblKartIsciUcret
        // 
        lblKartIsciUcret.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Bold);
        lblKartIsciUcret.Appearance.Options.UseFont = true;
        lblKartIsciUcret.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblKartIsciUcret.Location = new System.Drawing.Point(190, 180);
        lblKartIsciUcret.Name = "lblKartIsciUcret";
        lblKartIsciUcret.Size = new System.Drawing.Size(200, 24);
        lblKartIsciUcret.Text = "-";
        // 
        // gridSatir
        // 
        gridSatir.Dock = System.Windows.Forms.DockStyle.Fill;
        gridSatir.Location = new System.Drawing.Point(0, 50);
        gridSatir.MainView = gvSatir;
        gridSatir.Name = "gridSatir";
        gridSatir.Size = new System.Drawing.Size(1350, 213);
        gridSatir.TabIndex = 1;
        gridSatir.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvSatir });
        // 
        // gvSatir
        // 
        gvSatir.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colSatirYon, colSatirStokKod, colSatirStokAd, colSatirMiktar, colSatirFire, colSatirToplam, colSatirBirim, colSatirFiyat, colSatirTutar });
        gvSatir.GridControl = gridSatir;
        gvSatir.Name = "gvSatir";
        gvSatir.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
        gvSatir.Appearance.HeaderPanel.Options.UseFont = true;
        gvSatir.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13F);
        gvSatir.Appearance.Row.Options.UseFont = true;
        gvSatir.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        gvSatir.OptionsBehavior.Editable = false;
        gvSatir.OptionsBehavior.ReadOnly = true;
        gvSatir.OptionsCustomization.AllowGroup = false;
        gvSatir.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvSatir.OptionsView.ShowGroupPanel = false;
        gvSatir.OptionsView.ShowIndicator = false;
        gvSatir.RowHeight = 40;
        // 
        // colSatirYon
        // 
        colSatirYon.Caption = "Yön";
        colSatirYon.FieldName = "Yon";
        colSatirYon.Name = "colSatirYon";
        colSatirYon.Visible = true;
        colSatirYon.VisibleIndex = 0;
        colSatirYon.Width = 90;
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
        colSatirStokAd.Width = 320;
        // 
        // colSatirMiktar
        // 
        colSatirMiktar.Caption = "Miktar";
        colSatirMiktar.DisplayFormat.FormatString = "#,0.###";
        colSatirMiktar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colSatirMiktar.FieldName = "Miktar";
        colSatirMiktar.Name = "colSatirMiktar";
        colSatirMiktar.Visible = true;
        colSatirMiktar.VisibleIndex = 3;
        colSatirMiktar.Width = 100;
        // 
        // colSatirFire
        // 
        colSatirFire.Caption = "Fire";
        colSatirFire.DisplayFormat.FormatString = "#,0.###";
        colSatirFire.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colSatirFire.FieldName = "Fire";
        colSatirFire.Name = "colSatirFire";
        colSatirFire.Visible = true;
        colSatirFire.VisibleIndex = 4;
        colSatirFire.Width = 80;
        // 
        // colSatirToplam
        // 
        colSatirToplam.Caption = "Toplam";
        colSatirToplam.DisplayFormat.FormatString = "#,0.###";
        colSatirToplam.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colSatirToplam.FieldName = "ToplamMiktar";
        colSatirToplam.Name = "colSatirToplam";
        colSatirToplam.Visible = true;
        colSatirToplam.VisibleIndex = 5;
        colSatirToplam.Width = 100;
        // 
        // colSatirBirim
        // 
        colSatirBirim.Caption = "Birim";
        colSatirBirim.FieldName = "Birim";
        colSatirBirim.Name = "colSatirBirim";
        colSatirBirim.Visible = true;
        colSatirBirim.VisibleIndex = 6;
        colSatirBirim.Width = 80;
        // 
        // colSatirFiyat
        // 
        colSatirFiyat.Caption = "Birim Fiyat";
        colSatirFiyat.DisplayFormat.FormatString = "#,0.00";
        colSatirFiyat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colSatirFiyat.FieldName = "Fiyat";
        colSatirFiyat.Name = "colSatirFiyat";
        colSatirFiyat.Visible = true;
        colSatirFiyat.VisibleIndex = 7;
        colSatirFiyat.Width = 120;
        // 
        // colSatirTutar
        // 
        colSatirTutar.Caption = "Tutar";
        colSatirTutar.DisplayFormat.FormatString = "#,0.00";
        colSatirTutar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colSatirTutar.FieldName = "Tutar";
        colSatirTutar.Name = "colSatirTutar";
        colSatirTutar.Visible = true;
        colSatirTutar.VisibleIndex = 8;
        colSatirTutar.Width = 120;
        // 
        // pnlDetayAlt
        // 
        pnlDetayAlt.Controls.Add(lblToplam);
        pnlDetayAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
        pnlDetayAlt.Location = new System.Drawing.Point(0, 263);
        pnlDetayAlt.Name = "pnlDetayAlt";
        pnlDetayAlt.Size = new System.Drawing.Size(1350, 58);
        pnlDetayAlt.TabIndex = 2;
        // 
        // lblToplam
        // 
        lblToplam.AllowHtmlString = true;
        lblToplam.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        lblToplam.Appearance.Options.UseFont = true;
        lblToplam.Appearance.Options.UseTextOptions = true;
        lblToplam.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        lblToplam.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblToplam.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblToplam.Dock = System.Windows.Forms.DockStyle.Fill;
        lblToplam.Location = new System.Drawing.Point(2, 2);
        lblToplam.Name = "lblToplam";
        lblToplam.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
        lblToplam.Size = new System.Drawing.Size(1346, 54);
        lblToplam.TabIndex = 0;
        // 
        // ReceteListesiForm
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1350, 729);
        Controls.Add(split);
        Controls.Add(pnlUst);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        KeyPreview = true;
        Name = "ReceteListesiForm";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Reçete Listesi";
        WindowState = System.Windows.Forms.FormWindowState.Maximized;
        ((System.ComponentModel.ISupportInitialize)(pnlUst)).EndInit();
        pnlUst.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(txtBarkod.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(chkPasif.Properties)).EndInit();
        split.Panel1.ResumeLayout(false);
        split.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(split)).EndInit();
        splitDetay.Panel1.ResumeLayout(false);
        splitDetay.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(splitDetay)).EndInit();
        splitDetay.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(pnlKart)).EndInit();
        pnlKart.ResumeLayout(false);
        pnlKart.PerformLayout();
        split.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(gridRecete)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gvRecete)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(pnlDetayUst)).EndInit();
        pnlDetayUst.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(gridSatir)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gvSatir)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(pnlDetayAlt)).EndInit();
        pnlDetayAlt.ResumeLayout(false);
        ResumeLayout(false);
    }
}
