/*
 * Lists transfer requests from branches in the top grid and, in the bottom grid, the request lines
 * still waiting to be moved to a location transfer, filtered by date range, requested location and
 * whose records they are. The constructor wires every control. On Shown, the form loads the
 * locations, sets _hazir, and runs the first load through YukleAsync. _hazir keeps the change
 * handlers from reloading while the code itself sets editor values, and _istekNo drops results
 * from any load that a newer one has overtaken. Focusing a request row relabels the lower grid and
 * repaints it to highlight that request's lines.
 */
using System.ComponentModel;
using System.Data;
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms;

/// <summary>
/// Şubelerden gelen sevk taleplerini ve lokasyon sevkine aktarılmayı bekleyen talep kalemlerini gösterir.
/// </summary>
public class LokasyonTalepListesiForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Id of the synthetic "all locations" entry; YukleAsync turns it into a null location filter.
    /// </summary>
    private const long TumLokasyonlar = 0L;
    /// <summary>
    /// Scope radio value for "only my records"; the other item's value 0 means all records.
    /// </summary>
    private const int SadeceBenim = 1;

    private readonly ILokasyonTalepService _servis;
    private readonly IIstasyonService _istasyon;
    /// <summary>
    /// False until the first load is about to run, and again while dates are assigned in code;
    /// editor handlers skip reloading while it is false.
    /// </summary>
    private bool _hazir;
    /// <summary>
    /// Incremented by each YukleAsync call; a load writes to the screen only if it still holds the
    /// latest value.
    /// </summary>
    private int _istekNo;

    /// <summary>
    /// Builds both services on AppState.BaglantiFabrikasi for normal use; the other constructor
    /// takes them injected.
    /// </summary>
    public LokasyonTalepListesiForm() : this(
        new LokasyonTalepService(AppState.BaglantiFabrikasi),
        new IstasyonService(AppState.BaglantiFabrikasi))
    {
    }

    public LokasyonTalepListesiForm(ILokasyonTalepService servis, IIstasyonService istasyon)
    {
        _servis = servis;
        _istasyon = istasyon;
        InitializeComponent();

        var simge = Program.UygulamaIkonu;
        if (simge != null)
        {
            IconOptions.Icon = simge;
        }

        Gorunum.TasarimiUygula(this);

        Gorunum.EsitBol(this, split);

        Gorunum.SeridiSigdir(pnlUst, btnGeri);

        // Default range is seven days including today, for example the 4th to the 10th when today
        // is the 10th; _hazir is still false, so no load starts here.
        var bugun = DateTime.Today;
        dtBaslangic.EditValue = bugun.AddDays(-6);
        dtBitis.EditValue = bugun;

        LokasyonListesiniHazirla();
        RenkleriKur();

        // Locations load first, so that setting lkpLokasyon.EditValue inside
        // LokasyonlariYukleAsync hits its handler while _hazir is false; exactly one load then
        // follows.
        Shown += async (_, _) =>
        {
            await LokasyonlariYukleAsync();
            _hazir = true;
            await YukleAsync();
        };

        // The flag tells TarihDegistiAsync which end the user moved, so the other end is the one
        // adjusted.
        dtBaslangic.EditValueChanged += async (_, _) => await TarihDegistiAsync(true);
        dtBitis.EditValueChanged += async (_, _) => await TarihDegistiAsync(false);
        lkpLokasyon.EditValueChanged += async (_, _) => { if (_hazir) await YukleAsync(); };
        rdgKapsam.EditValueChanged += async (_, _) => { if (_hazir) await YukleAsync(); };

        // Preset buttons set both ends through TarihAraligiAtaAsync, giving one reload instead of
        // one per end.
        btnBugun.Click += async (_, _) => await TarihAraligiAtaAsync(DateTime.Today, DateTime.Today);
        btnDun.Click += async (_, _) =>
            await TarihAraligiAtaAsync(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(-1));
        btnSon7Gun.Click += async (_, _) => await TarihAraligiAtaAsync(DateTime.Today.AddDays(-6), DateTime.Today);
        btnBuAy.Click += async (_, _) =>
        {
            var (basi, sonu) = Gorunum.BuAy();
            await TarihAraligiAtaAsync(basi, sonu);
        };

        gvTalep.FocusedRowChanged += (_, _) => SeciliTalebiGoster();
        btnGeri.Click += (_, _) => Close();
        // Escape reaches the form even when a child control has focus, because KeyPreview is
        // enabled in InitializeComponent.
        KeyDown += (_, e) => { if (e.KeyCode == Keys.Escape) Close(); };
    }

    /// <summary>
    /// The lookup shows Ad but holds the long Id as EditValue, which YukleAsync pattern-matches as
    /// long.
    /// </summary>
    private void LokasyonListesiniHazirla()
    {
        var rb = lkpLokasyon.Properties;
        rb.DisplayMember = nameof(Lokasyon.Ad);
        rb.ValueMember = nameof(Lokasyon.Id);
        rb.Columns.Clear();
        rb.Columns.Add(new LookUpColumnInfo(nameof(Lokasyon.Ad), "Lokasyon"));
    }

    private void RenkleriKur()
    {
        // Inactive requests turn gray; active requests with lines and no open line turn green.
        // Negative row handles are skipped because they carry no data row.
        gvTalep.RowStyle += (_, e) =>
        {
            if (e.RowHandle < 0 || gvTalep.GetRow(e.RowHandle) is not LokasyonTalepOzet talep)
            {
                return;
            }

            if (!talep.Aktif)
            {
                e.Appearance.ForeColor = Color.Gray;
            }
            else if (talep.KalemSayisi > 0 && talep.AcikKalem == 0)
            {
                e.Appearance.BackColor = ColorTranslator.FromHtml("#E6F4EA");
                e.Appearance.ForeColor = Color.DarkGreen;
            }
        };

        gvSatir.RowStyle += (_, e) =>
        {
            if (e.RowHandle < 0 || gvSatir.GetRow(e.RowHandle) is not LokasyonTalepSatir satir)
            {
                return;
            }

            // Üstte seçili talebin kalemleri vurgulanır.
            var secili = gvTalep.GetFocusedRow() as LokasyonTalepOzet;
            if (secili != null && satir.TalepId == secili.Id)
            {
                e.Appearance.BackColor = SeciliTalepZemin;
                // HighPriority lets this background take precedence over the grid's own row
                // appearances.
                e.HighPriority = true;
            }
        };

        // Stock cells turn bold red when stock at the requested location cannot cover the
        // remaining quantity, for example Stok 3 against Kalan 5.
        gvSatir.RowCellStyle += (_, e) =>
        {
            if (!Equals(e.Column, colSatirStok) || gvSatir.GetRow(e.RowHandle) is not LokasyonTalepSatir satir)
            {
                return;
            }

            if (satir.Stok < satir.Kalan)
            {
                e.Appearance.ForeColor = StokYetmezRengi;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }
        };
    }

    /// <summary>
    /// The "all" entry is always first, so a failed fetch still leaves a usable list holding only
    /// it. The configured default location is selected only if it is in the list.
    /// </summary>
    private async Task LokasyonlariYukleAsync()
    {
        var liste = new List<Lokasyon> { new() { Id = TumLokasyonlar, Ad = "(Tüm lokasyonlar)" } };
        try
        {
            liste.AddRange(await _istasyon.LokasyonListesiAsync());
        }
        catch (Exception ex)
        {
            Log.Uyari("SubeTalepleri", "Lokasyon listesi yüklenemedi", ex);
            // The form may have closed while the fetch was awaited.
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

        var istasyonLokasyonu = AppState.Config.VarsayilanLokasyon;
        lkpLokasyon.EditValue = liste.Any(l => l.Id == istasyonLokasyonu) ? istasyonLokasyonu : TumLokasyonlar;
    }

    private async Task TarihAraligiAtaAsync(DateTime baslangic, DateTime bitis)
    {
        // With _hazir false, both EditValueChanged handlers return early, and the single load runs
        // after both ends are set.
        _hazir = false;
        dtBaslangic.EditValue = baslangic;
        dtBitis.EditValue = bitis;
        _hazir = true;
        await YukleAsync();
    }

    /// <summary>Başlangıç bitişten sonraya düşerse değişmeyen ucu diğerine eşitler, ardından listeyi yeniler.</summary>
    private async Task TarihDegistiAsync(bool baslangicDegisti)
    {
        if (!_hazir)
        {
            return;
        }

        // If the range is reversed, the other end follows the moved one; for example, with the end
        // on the 5th and the start moved to the 8th, the end becomes the 8th. _hazir is cleared so
        // that assignment does not start a second load.
        if (dtBaslangic.EditValue is DateTime basi && dtBitis.EditValue is DateTime sonu && basi > sonu)
        {
            _hazir = false;
            if (baslangicDegisti)
            {
                dtBitis.EditValue = basi;
            }
            else
            {
                dtBaslangic.EditValue = sonu;
            }

            _hazir = true;
        }

        await YukleAsync();
    }

    /// <summary>
    /// Reads the filters from the editors, loads headers and lines together, binds them, and writes
    /// a summary to the status label. Without two date values it only asks for a range.
    /// </summary>
    private async Task YukleAsync()
    {
        if (dtBaslangic.EditValue is not DateTime baslangic || dtBitis.EditValue is not DateTime bitis)
        {
            Durum("Tarih aralığı seçin.", Color.DimGray);
            return;
        }

        // "All locations" or an empty lookup means no location filter; the user's account is
        // passed only for the "only mine" scope and may still be null without a logged-in user.
        var lokasyon = lkpLokasyon.EditValue is long lok && lok != TumLokasyonlar ? lok : (long?)null;
        var personel = rdgKapsam.EditValue is int kap && kap == SadeceBenim
            ? AppState.Kullanici?.Cari
            : null;

        // Yalnız en son başlatılan yüklemenin sonucu ekrana yazılır.
        var istek = ++_istekNo;
        Durum("Talepler yükleniyor...", Color.DimGray);

        List<LokasyonTalepOzet> talepler;
        List<LokasyonTalepSatir> satirlar;
        try
        {
            (talepler, satirlar) = await _servis.YukleAsync(baslangic, bitis, lokasyon, personel);
        }
        catch (Exception ex)
        {
            Log.Hata("SubeTalepleri", "Şube talepleri yüklenemedi", ex, new { baslangic, bitis, lokasyon, personel });
            // A disposed form or a superseded request shows nothing, so an older error cannot
            // overwrite a newer result.
            if (IsDisposed || istek != _istekNo)
            {
                return;
            }

            // Line breaks are flattened so the message fits the one-line status label.
            Durum($"✖ Talepler yüklenemedi: {ex.Message.Replace("\r\n", " ")}", Color.Firebrick);
            return;
        }

        if (IsDisposed || istek != _istekNo)
        {
            return;
        }

        // Alt liste yalnız sevke aktarılmayı bekleyen kalemleri gösterir.
        var bekleyen = satirlar.Where(s => s.Bekliyor).ToList();

        gridTalep.DataSource = talepler;
        gridSatir.DataSource = bekleyen;
        Gorunum.SonaGit(gvTalep);

        // A single day shows one date; otherwise a range such as 04.03.2024 – 10.03.2024,
        // formatted with Turkish culture.
        var aralik = baslangic.Date == bitis.Date
            ? baslangic.ToString("dd.MM.yyyy", Turkce)
            : $"{baslangic.ToString("dd.MM.yyyy", Turkce)} – {bitis.ToString("dd.MM.yyyy", Turkce)}";
        // The branch count covers only branches that have pending lines, counted as distinct
        // TalepEden values.
        Durum(talepler.Count == 0
            ? $"{aralik} için talep yok."
            : $"{aralik}: {talepler.Count} talep, {bekleyen.Count} kalem sevk bekliyor " +
              $"({bekleyen.Select(s => s.TalepEden).Distinct().Count()} şube)",
            Color.DimGray);

        // Refreshes the label count and the highlight for the newly bound data.
        SeciliTalebiGoster();
    }

    private void SeciliTalebiGoster()
    {
        // Counts the pending list bound by YukleAsync; it is 0 before any load or if the source is
        // not that list type.
        var bekleyenSayisi = (gridSatir.DataSource as List<LokasyonTalepSatir>)?.Count ?? 0;
        lblTalep.Text = gvTalep.GetFocusedRow() is LokasyonTalepOzet talep
            ? $"Lokasyon sevkine aktarım bekleyenler ({bekleyenSayisi})  ·  vurgulu: {talep.TalepEden} talebi #{talep.Id}"
            : $"Lokasyon sevkine aktarım bekleyenler ({bekleyenSayisi})";

        // Vurgunun yeni seçime göre yeniden çizilmesi için.
        gvSatir.RefreshData();
    }

    private void Durum(string metin, Color renk)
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
    /// rdgKapsam starts at 0 (all records), the split stacks the grids vertically with the top grid
    /// at 280 pixels, and both views are read-only.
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
        rdgKapsam = new RadioGroup();
        lblDurum = new LabelControl();
        btnGeri = new SimpleButton();
        split = new SplitContainerControl();
        gridTalep = new GridControl();
        gvTalep = new GridView();
        colTalepNo = new GridColumn();
        colTalepTarih = new GridColumn();
        colTalepEden = new GridColumn();
        colTalepIstenenYer = new GridColumn();
        colTalepPersonel = new GridColumn();
        colTalepKalem = new GridColumn();
        colTalepAcikKalem = new GridColumn();
        colTalepDurum = new GridColumn();
        colTalepAciklama = new GridColumn();
        pnlDetayUst = new PanelControl();
        lblTalep = new LabelControl();
        gridSatir = new GridControl();
        gvSatir = new GridView();
        colSatirKod = new GridColumn();
        colSatirUrun = new GridColumn();
        colSatirIstenen = new GridColumn();
        colSatirGonderilen = new GridColumn();
        colSatirKalan = new GridColumn();
        colSatirBirim = new GridColumn();
        colSatirStok = new GridColumn();
        colSatirTalepNo = new GridColumn();
        colSatirTarih = new GridColumn();
        colSatirTalepEden = new GridColumn();
        colSatirAciklama = new GridColumn();
        ((ISupportInitialize)pnlUst).BeginInit();
        pnlUst.SuspendLayout();
        ((ISupportInitialize)dtBaslangic.Properties).BeginInit();
        ((ISupportInitialize)dtBaslangic.Properties.CalendarTimeProperties).BeginInit();
        ((ISupportInitialize)dtBitis.Properties).BeginInit();
        ((ISupportInitialize)dtBitis.Properties.CalendarTimeProperties).BeginInit();
        ((ISupportInitialize)lkpLokasyon.Properties).BeginInit();
        ((ISupportInitialize)rdgKapsam.Properties).BeginInit();
        ((ISupportInitialize)split).BeginInit();
        ((ISupportInitialize)split.Panel1).BeginInit();
        split.Panel1.SuspendLayout();
        ((ISupportInitialize)split.Panel2).BeginInit();
        split.Panel2.SuspendLayout();
        split.SuspendLayout();
        ((ISupportInitialize)gridTalep).BeginInit();
        ((ISupportInitialize)gvTalep).BeginInit();
        ((ISupportInitialize)pnlDetayUst).BeginInit();
        pnlDetayUst.SuspendLayout();
        ((ISupportInitialize)gridSatir).BeginInit();
        ((ISupportInitialize)gvSatir).BeginInit();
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
        pnlUst.Controls.Add(rdgKapsam);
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
        lblBaslik.Appearance.Font = new Font("Segoe UI Semibold", 22f, FontStyle.Bold);
        lblBaslik.Appearance.Options.UseFont = true;
        lblBaslik.Location = new Point(24, 22);
        lblBaslik.Name = "lblBaslik";
        lblBaslik.Size = new Size(250, 40);
        lblBaslik.TabIndex = 0;
        lblBaslik.Text = "ŞUBE TALEPLERİ";
        //
        // dtBaslangic
        //
        dtBaslangic.EditValue = null;
        dtBaslangic.Location = new Point(384, 18);
        dtBaslangic.Name = "dtBaslangic";
        dtBaslangic.Properties.Appearance.Font = new Font("Segoe UI", 14f);
        dtBaslangic.Properties.Appearance.Options.UseFont = true;
        dtBaslangic.Properties.AutoHeight = false;
        dtBaslangic.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        dtBaslangic.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        dtBaslangic.Size = new Size(170, 48);
        dtBaslangic.TabIndex = 1;
        //
        // lblTire
        //
        lblTire.Appearance.Font = new Font("Segoe UI", 16f);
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
        dtBitis.Properties.Appearance.Font = new Font("Segoe UI", 14f);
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
        btnBugun.Appearance.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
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
        btnDun.Appearance.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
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
        btnSon7Gun.Appearance.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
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
        btnBuAy.Appearance.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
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
        lkpLokasyon.Properties.Appearance.Font = new Font("Segoe UI", 14f);
        lkpLokasyon.Properties.Appearance.Options.UseFont = true;
        lkpLokasyon.Properties.AutoHeight = false;
        lkpLokasyon.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        lkpLokasyon.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14f);
        lkpLokasyon.Properties.AppearanceDropDown.Options.UseFont = true;
        lkpLokasyon.Properties.DropDownRows = 12;
        lkpLokasyon.Properties.NullText = "İstenen yer...";
        lkpLokasyon.Properties.ShowFooter = false;
        lkpLokasyon.Properties.ShowHeader = false;
        lkpLokasyon.Size = new Size(316, 48);
        lkpLokasyon.TabIndex = 8;
        lkpLokasyon.ToolTip = "Malın istendiği yer (talep fişindeki \"Hangi lokasyondan\")";
        //
        // rdgKapsam
        //
        rdgKapsam.EditValue = 0;
        rdgKapsam.Location = new Point(356, 70);
        rdgKapsam.Name = "rdgKapsam";
        rdgKapsam.Properties.Appearance.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
        rdgKapsam.Properties.Appearance.Options.UseFont = true;
        rdgKapsam.Properties.Columns = 2;
        rdgKapsam.Properties.Items.AddRange(new RadioGroupItem[]
        {
            new RadioGroupItem(0, "Tüm işlemler"),
            new RadioGroupItem(SadeceBenim, "Sadece benim işlemlerim")
        });
        rdgKapsam.Size = new Size(420, 48);
        rdgKapsam.TabIndex = 9;
        //
        // lblDurum
        //
        lblDurum.Appearance.Font = new Font("Segoe UI", 11f);
        lblDurum.Appearance.ForeColor = Color.DimGray;
        lblDurum.Appearance.Options.UseFont = true;
        lblDurum.Appearance.Options.UseForeColor = true;
        lblDurum.AutoSizeMode = LabelAutoSizeMode.None;
        lblDurum.Location = new Point(790, 84);
        lblDurum.Name = "lblDurum";
        lblDurum.Size = new Size(394, 24);
        lblDurum.TabIndex = 10;
        //
        // btnGeri
        //
        btnGeri.Appearance.BackColor = Color.FromArgb(128, 128, 128);
        btnGeri.Appearance.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
        btnGeri.Appearance.ForeColor = Color.White;
        btnGeri.Appearance.Options.UseBackColor = true;
        btnGeri.Appearance.Options.UseFont = true;
        btnGeri.Appearance.Options.UseForeColor = true;
        btnGeri.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnGeri.Location = new Point(1196, 16);
        btnGeri.Name = "btnGeri";
        btnGeri.Size = new Size(140, 70);
        btnGeri.TabIndex = 11;
        btnGeri.Text = "Geri";
        //
        // split
        //
        split.Dock = DockStyle.Fill;
        split.Horizontal = false;
        split.Location = new Point(0, 128);
        split.Name = "split";
        split.Panel1.Controls.Add(gridTalep);
        split.Panel1.Text = "Panel1";
        split.Panel2.Controls.Add(gridSatir);
        split.Panel2.Controls.Add(pnlDetayUst);
        split.Panel2.Text = "Panel2";
        split.Size = new Size(1350, 601);
        split.SplitterPosition = 280;
        split.TabIndex = 1;
        //
        // gridTalep
        //
        gridTalep.Dock = DockStyle.Fill;
        gridTalep.Location = new Point(0, 0);
        gridTalep.MainView = gvTalep;
        gridTalep.Name = "gridTalep";
        gridTalep.Size = new Size(1350, 280);
        gridTalep.TabIndex = 0;
        gridTalep.ViewCollection.AddRange(new BaseView[] { gvTalep });
        //
        // gvTalep
        //
        gvTalep.GridControl = gridTalep;
        gvTalep.Name = "gvTalep";
        gvTalep.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        gvTalep.Appearance.HeaderPanel.Options.UseFont = true;
        gvTalep.Appearance.Row.Font = new Font("Segoe UI", 13f);
        gvTalep.Appearance.Row.Options.UseFont = true;
        gvTalep.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        gvTalep.OptionsBehavior.Editable = false;
        gvTalep.OptionsBehavior.ReadOnly = true;
        gvTalep.OptionsCustomization.AllowGroup = false;
        gvTalep.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvTalep.OptionsView.ShowGroupPanel = false;
        gvTalep.OptionsView.ShowIndicator = false;
        gvTalep.RowHeight = 40;
        //
        // colTalepNo
        //
        colTalepNo.Caption = "No";
        colTalepNo.FieldName = "Id";
        colTalepNo.Name = "colTalepNo";
        colTalepNo.Visible = true;
        colTalepNo.VisibleIndex = 0;
        colTalepNo.Width = 90;
        //
        // colTalepTarih
        //
        colTalepTarih.Caption = "Tarih";
        colTalepTarih.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
        colTalepTarih.DisplayFormat.FormatType = FormatType.DateTime;
        colTalepTarih.FieldName = "Tarih";
        colTalepTarih.Name = "colTalepTarih";
        colTalepTarih.Visible = true;
        colTalepTarih.VisibleIndex = 1;
        colTalepTarih.Width = 160;
        //
        // colTalepEden
        //
        colTalepEden.AppearanceCell.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
        colTalepEden.AppearanceCell.Options.UseFont = true;
        colTalepEden.Caption = "Talep Eden Şube";
        colTalepEden.FieldName = "TalepEden";
        colTalepEden.Name = "colTalepEden";
        colTalepEden.Visible = true;
        colTalepEden.VisibleIndex = 2;
        colTalepEden.Width = 220;
        //
        // colTalepIstenenYer
        //
        colTalepIstenenYer.Caption = "İstenen Yer";
        colTalepIstenenYer.FieldName = "IstenenYer";
        colTalepIstenenYer.Name = "colTalepIstenenYer";
        colTalepIstenenYer.Visible = true;
        colTalepIstenenYer.VisibleIndex = 3;
        colTalepIstenenYer.Width = 180;
        //
        // colTalepPersonel
        //
        colTalepPersonel.Caption = "Personel";
        colTalepPersonel.FieldName = "Personel";
        colTalepPersonel.Name = "colTalepPersonel";
        colTalepPersonel.Visible = true;
        colTalepPersonel.VisibleIndex = 4;
        colTalepPersonel.Width = 180;
        //
        // colTalepKalem
        //
        colTalepKalem.Caption = "Kalem";
        colTalepKalem.FieldName = "KalemSayisi";
        colTalepKalem.Name = "colTalepKalem";
        colTalepKalem.Visible = true;
        colTalepKalem.VisibleIndex = 5;
        colTalepKalem.Width = 80;
        //
        // colTalepAcikKalem
        //
        colTalepAcikKalem.Caption = "Açık Kalem";
        colTalepAcikKalem.DisplayFormat.FormatString = "#,0;-#,0;''";
        colTalepAcikKalem.DisplayFormat.FormatType = FormatType.Numeric;
        colTalepAcikKalem.FieldName = "AcikKalem";
        colTalepAcikKalem.Name = "colTalepAcikKalem";
        colTalepAcikKalem.Visible = true;
        colTalepAcikKalem.VisibleIndex = 6;
        colTalepAcikKalem.Width = 100;
        //
        // colTalepDurum
        //
        colTalepDurum.Caption = "Durum";
        colTalepDurum.FieldName = "Durum";
        colTalepDurum.Name = "colTalepDurum";
        colTalepDurum.Visible = true;
        colTalepDurum.VisibleIndex = 7;
        colTalepDurum.Width = 150;
        //
        // colTalepAciklama
        //
        colTalepAciklama.Caption = "Açıklama";
        colTalepAciklama.FieldName = "Aciklama";
        colTalepAciklama.Name = "colTalepAciklama";
        colTalepAciklama.Visible = true;
        colTalepAciklama.VisibleIndex = 8;
        colTalepAciklama.Width = 300;
        gvTalep.Columns.AddRange(new GridColumn[]
        {
            colTalepNo, colTalepTarih, colTalepEden, colTalepIstenenYer, colTalepPersonel,
            colTalepKalem, colTalepAcikKalem, colTalepDurum, colTalepAciklama
        });
        //
        // pnlDetayUst
        //
        pnlDetayUst.Controls.Add(lblTalep);
        pnlDetayUst.Dock = DockStyle.Top;
        pnlDetayUst.Location = new Point(0, 0);
        pnlDetayUst.Name = "pnlDetayUst";
        pnlDetayUst.Size = new Size(1350, 60);
        pnlDetayUst.TabIndex = 0;
        //
        // lblTalep
        //
        lblTalep.Appearance.Font = new Font("Segoe UI Semibold", 15f, FontStyle.Bold);
        lblTalep.Appearance.Options.UseFont = true;
        lblTalep.Location = new Point(24, 16);
        lblTalep.Name = "lblTalep";
        lblTalep.Size = new Size(400, 28);
        lblTalep.TabIndex = 0;
        lblTalep.Text = "Lokasyon sevkine aktarım bekleyenler";
        //
        // gridSatir
        //
        gridSatir.Dock = DockStyle.Fill;
        gridSatir.Location = new Point(0, 60);
        gridSatir.MainView = gvSatir;
        gridSatir.Name = "gridSatir";
        gridSatir.Size = new Size(1350, 251);
        gridSatir.TabIndex = 1;
        gridSatir.ViewCollection.AddRange(new BaseView[] { gvSatir });
        //
        // gvSatir
        //
        gvSatir.GridControl = gridSatir;
        gvSatir.Name = "gvSatir";
        gvSatir.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        gvSatir.Appearance.HeaderPanel.Options.UseFont = true;
        gvSatir.Appearance.Row.Font = new Font("Segoe UI", 13f);
        gvSatir.Appearance.Row.Options.UseFont = true;
        gvSatir.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        gvSatir.OptionsBehavior.Editable = false;
        gvSatir.OptionsBehavior.ReadOnly = true;
        gvSatir.OptionsCustomization.AllowGroup = false;
        gvSatir.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvSatir.OptionsView.ShowGroupPanel = false;
        gvSatir.OptionsView.ShowIndicator = false;
        gvSatir.RowHeight = 40;
        //
        // colSatirTalepNo
        //
        colSatirTalepNo.Caption = "Talep No";
        colSatirTalepNo.FieldName = "TalepId";
        colSatirTalepNo.Name = "colSatirTalepNo";
        colSatirTalepNo.Visible = true;
        colSatirTalepNo.VisibleIndex = 0;
        colSatirTalepNo.Width = 100;
        //
        // colSatirTarih
        //
        colSatirTarih.Caption = "Tarih";
        colSatirTarih.DisplayFormat.FormatString = "dd.MM HH:mm";
        colSatirTarih.DisplayFormat.FormatType = FormatType.DateTime;
        colSatirTarih.FieldName = "Tarih";
        colSatirTarih.Name = "colSatirTarih";
        colSatirTarih.Visible = true;
        colSatirTarih.VisibleIndex = 1;
        colSatirTarih.Width = 120;
        //
        // colSatirTalepEden
        //
        colSatirTalepEden.AppearanceCell.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
        colSatirTalepEden.AppearanceCell.Options.UseFont = true;
        colSatirTalepEden.Caption = "Şube";
        colSatirTalepEden.FieldName = "TalepEden";
        colSatirTalepEden.Name = "colSatirTalepEden";
        colSatirTalepEden.Visible = true;
        colSatirTalepEden.VisibleIndex = 2;
        colSatirTalepEden.Width = 200;
        //
        // colSatirKod
        //
        colSatirKod.Caption = "Kod";
        colSatirKod.FieldName = "Kod";
        colSatirKod.Name = "colSatirKod";
        colSatirKod.Visible = true;
        colSatirKod.VisibleIndex = 3;
        colSatirKod.Width = 120;
        //
        // colSatirUrun
        //
        colSatirUrun.Caption = "Ürün";
        colSatirUrun.FieldName = "Urun";
        colSatirUrun.Name = "colSatirUrun";
        colSatirUrun.Visible = true;
        colSatirUrun.VisibleIndex = 4;
        colSatirUrun.Width = 260;
        //
        // colSatirIstenen
        //
        colSatirIstenen.Caption = "İstenen";
        colSatirIstenen.DisplayFormat.FormatString = "#,0.###";
        colSatirIstenen.DisplayFormat.FormatType = FormatType.Numeric;
        colSatirIstenen.FieldName = "Istenen";
        colSatirIstenen.Name = "colSatirIstenen";
        colSatirIstenen.Visible = true;
        colSatirIstenen.VisibleIndex = 5;
        colSatirIstenen.Width = 100;
        //
        // colSatirGonderilen
        //
        colSatirGonderilen.Caption = "Gönderilen";
        colSatirGonderilen.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        colSatirGonderilen.DisplayFormat.FormatType = FormatType.Numeric;
        colSatirGonderilen.FieldName = "Gonderilen";
        colSatirGonderilen.Name = "colSatirGonderilen";
        colSatirGonderilen.Visible = true;
        colSatirGonderilen.VisibleIndex = 6;
        colSatirGonderilen.Width = 110;
        //
        // colSatirKalan
        //
        colSatirKalan.AppearanceCell.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
        colSatirKalan.AppearanceCell.Options.UseFont = true;
        colSatirKalan.Caption = "Kalan";
        colSatirKalan.DisplayFormat.FormatString = "#,0.###";
        colSatirKalan.DisplayFormat.FormatType = FormatType.Numeric;
        colSatirKalan.FieldName = "Kalan";
        colSatirKalan.Name = "colSatirKalan";
        colSatirKalan.Visible = true;
        colSatirKalan.VisibleIndex = 7;
        colSatirKalan.Width = 100;
        //
        // colSatirBirim
        //
        colSatirBirim.Caption = "Birim";
        colSatirBirim.FieldName = "Birim";
        colSatirBirim.Name = "colSatirBirim";
        colSatirBirim.Visible = true;
        colSatirBirim.VisibleIndex = 8;
        colSatirBirim.Width = 80;
        //
        // colSatirStok
        //
        colSatirStok.Caption = "İstenen Yerde Stok";
        colSatirStok.DisplayFormat.FormatString = "#,0.###";
        colSatirStok.DisplayFormat.FormatType = FormatType.Numeric;
        colSatirStok.FieldName = "Stok";
        colSatirStok.Name = "colSatirStok";
        colSatirStok.ToolTip = "Talep fişindeki \"Hangi lokasyondan\" lokasyonunun stoğu, talep biriminde";
        colSatirStok.Visible = true;
        colSatirStok.VisibleIndex = 9;
        colSatirStok.Width = 170;
        //
        // colSatirAciklama
        //
        colSatirAciklama.Caption = "Açıklama";
        colSatirAciklama.FieldName = "Aciklama";
        colSatirAciklama.Name = "colSatirAciklama";
        colSatirAciklama.Visible = true;
        colSatirAciklama.VisibleIndex = 10;
        colSatirAciklama.Width = 250;
        gvSatir.Columns.AddRange(new GridColumn[]
        {
            colSatirTalepNo, colSatirTarih, colSatirTalepEden, colSatirKod, colSatirUrun, colSatirIstenen,
            colSatirGonderilen, colSatirKalan, colSatirBirim, colSatirStok, colSatirAciklama
        });
        //
        // LokasyonTalepListesiForm
        //
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1350, 729);
        Controls.Add(split);
        Controls.Add(pnlUst);
        FormBorderStyle = FormBorderStyle.None;
        KeyPreview = true;
        Name = "LokasyonTalepListesiForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Şube Talepleri";
        WindowState = FormWindowState.Maximized;
        ((ISupportInitialize)pnlUst).EndInit();
        pnlUst.ResumeLayout(false);
        pnlUst.PerformLayout();
        ((ISupportInitialize)dtBaslangic.Properties.CalendarTimeProperties).EndInit();
        ((ISupportInitialize)dtBaslangic.Properties).EndInit();
        ((ISupportInitialize)dtBitis.Properties.CalendarTimeProperties).EndInit();
        ((ISupportInitialize)dtBitis.Properties).EndInit();
        ((ISupportInitialize)lkpLokasyon.Properties).EndInit();
        ((ISupportInitialize)rdgKapsam.Properties).EndInit();
        ((ISupportInitialize)split.Panel1).EndInit();
        split.Panel1.ResumeLayout(false);
        ((ISupportInitialize)split.Panel2).EndInit();
        split.Panel2.ResumeLayout(false);
        ((ISupportInitialize)split).EndInit();
        split.ResumeLayout(false);
        ((ISupportInitialize)gridTalep).EndInit();
        ((ISupportInitialize)gvTalep).EndInit();
        ((ISupportInitialize)pnlDetayUst).EndInit();
        pnlDetayUst.ResumeLayout(false);
        pnlDetayUst.PerformLayout();
        ((ISupportInitialize)gridSatir).EndInit();
        ((ISupportInitialize)gvSatir).EndInit();
        ResumeLayout(false);
    }

    private IContainer components;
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
    private RadioGroup rdgKapsam;
    private LabelControl lblDurum;
    private SimpleButton btnGeri;
    private SplitContainerControl split;
    private GridControl gridTalep;
    private GridView gvTalep;
    private GridColumn colTalepNo;
    private GridColumn colTalepTarih;
    private GridColumn colTalepEden;
    private GridColumn colTalepIstenenYer;
    private GridColumn colTalepPersonel;
    private GridColumn colTalepKalem;
    private GridColumn colTalepAcikKalem;
    private GridColumn colTalepDurum;
    private GridColumn colTalepAciklama;
    private PanelControl pnlDetayUst;
    private LabelControl lblTalep;
    private GridControl gridSatir;
    private GridView gvSatir;
    private GridColumn colSatirKod;
    private GridColumn colSatirUrun;
    private GridColumn colSatirIstenen;
    private GridColumn colSatirGonderilen;
    private GridColumn colSatirKalan;
    private GridColumn colSatirBirim;
    private GridColumn colSatirStok;
    private GridColumn colSatirTalepNo;
    private GridColumn colSatirTarih;
    private GridColumn colSatirTalepEden;
    private GridColumn colSatirAciklama;

    /// <summary>
    /// Background of lower-grid rows that belong to the focused request.
    /// </summary>
    private static readonly Color SeciliTalepZemin = ColorTranslator.FromHtml("#FFF4D6");

    private static readonly Color StokYetmezRengi = Color.Firebrick;

    /// <summary>
    /// Culture used for the dates in the status text.
    /// </summary>
    private static readonly CultureInfo Turkce = new("tr-TR");
}
