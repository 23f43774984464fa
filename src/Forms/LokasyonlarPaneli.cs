/*
 * Shows every location as a grid row with its role, the production location that feeds it, and
 * whether the row was set by hand or by the rules. YukleAsync reads the locations through
 * LokasyonAyarService, merges them with the saved settings through Gecerli and fills _satirlar,
 * the list the grid is bound to. Each user cell edit marks that row manual and reruns Hesapla with
 * only the manual rows, so the automatic rows follow the rules again. Dogrula and Kaydet do
 * nothing until loading has finished, and Kaydet stores only manual rows.
 */
using System.ComponentModel;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace WelbeVan.Forms;

/// <summary>
/// Ayarlar › Lokasyonlar — RALVANOR'deki her lokasyonun rolü.
/// • Üretim yeri
/// • Satış yeri
/// • Üretim + satış
/// • Hesaba girmez
/// Hangi üretim yeri hangi satış yerini besliyor bilgisi Üretim Bekleyenler
/// hesabının temelidir.
/// </summary>
public sealed class LokasyonlarPaneli : XtraUserControl
{
    // Grid içinde gösterilen kaynak metinleri
    private const string Otomatik = "Otomatik";
    private const string Elle = "Elle";

    /// <summary>
    /// Set only at the end of a successful YukleAsync; until then Dogrula returns null and Kaydet
    /// writes nothing, so a panel that never loaded does not save an empty list.
    /// </summary>
    private bool _yuklendi;
    /// <summary>
    /// Raised while rows are rebuilt or recalculated in code, so the CellValueChanged handler
    /// ignores those changes and does not mark rows as manual.
    /// </summary>
    private bool _yukleniyor;

    private IContainer? components;
    private PanelControl pnlUst = null!;
    private LabelControl lblBilgi = null!;
    private SimpleButton btnOtomatik = null!;
    private GridControl grdLokasyon = null!;
    private GridView gvLokasyon = null!;
    private RepositoryItemComboBox repRol = null!;
    private RepositoryItemLookUpEdit repBesleyen = null!;
    private GridColumn colAd = null!;
    private GridColumn colTur = null!;
    private GridColumn colRol = null!;
    private GridColumn colBesleyen = null!;
    private GridColumn colKaynak = null!;

    /// <summary>
    /// The grid rows; YukleAsync, Hesapla, the event handlers and Kaydet all read and change these
    /// same objects.
    /// </summary>
    private readonly BindingList<Satir> _satirlar = new();
    /// <summary>
    /// The location list from the last successful read; Hesapla reuses it instead of reading again,
    /// and its Tur values fill the type column.
    /// </summary>
    private List<LokasyonBilgisi> _erp = new();

    public LokasyonlarPaneli()
    {
        InitializeComponent();
        Gorunum.TasarimiUygula(this);

        grdLokasyon.DataSource = _satirlar;

        // Combo değerleri seçilir seçilmez modele geçsin; aksi hâlde
        // sonraki adımlardaki "üretim lokasyonu var mı" okuması eski değeri görür.
        repRol.SelectedIndexChanged += (_, _) => gvLokasyon.PostEditor();
        repBesleyen.EditValueChanged += (_, _) => gvLokasyon.PostEditor();

        // Satış yeri olmayan satırda "Besleyen" hücresi düzenlenemez.
        gvLokasyon.ShowingEditor += (_, e) =>
        {
            // Every role other than plain Satis, Üretim + satış included, locks the feeder cell,
            // which matches Kaydet keeping a feeder only for Satis.
            if (gvLokasyon.FocusedColumn == colBesleyen &&
                gvLokasyon.GetFocusedRow() is Satir s &&
                LokasyonAyarService.RolCoz(s.Rol) != LokasyonRolu.Satis)
                e.Cancel = true;
        };

        // Elle değiştirilen (otomatikten ayrılan) satırı imle ve yeniden hesapla.
        gvLokasyon.CellValueChanged += (_, e) =>
        {
            // Only user edits count: the handler returns while _yukleniyor is set, and a handle
            // with no Satir row is skipped.
            if (_yukleniyor || gvLokasyon.GetRow(e.RowHandle) is not Satir s) return;
            s.Kaynak = Elle;
            // The recalculation gets every manual row, this one included, so all manual choices go
            // into the draft and only the other rows are marked Otomatik.
            Hesapla(_satirlar.Where(x => x.Kaynak == Elle).ToList());
        };

        gvLokasyon.RowCellStyle += (_, e) =>
        {
            if (e.Column == colKaynak &&
                gvLokasyon.GetRow(e.RowHandle) is Satir s && s.Kaynak == Elle)
                e.Appearance.ForeColor = Color.RoyalBlue;

            // Feeder cells of non-sales rows are greyed out to match the editor lock above.
            if (e.Column == colBesleyen &&
                gvLokasyon.GetRow(e.RowHandle) is Satir b &&
                LokasyonAyarService.RolCoz(b.Rol) != LokasyonRolu.Satis)
                e.Appearance.BackColor = Color.FromArgb(245, 245, 245);
        };

        // Hepsi otomatiğe dönsün: elle seçilenler silinir, kurallara göre yeniden hesaplanır.
        btnOtomatik.Click += (_, _) => Hesapla([]);
    }

    // ---------- yükleme ----------

    /// <summary>RALVANOR'den lokasyonları ve kayıtlı ayarı okuyup tabloyu doldurur.</summary>
    public async Task YukleAsync()
    {
        // A failed read leaves the rows and _yuklendi unchanged, so Dogrula and Kaydet stay
        // inactive; the error goes into the info label with line breaks flattened.
        try
        {
            var svc = new LokasyonAyarService(AppState.BaglantiFabrikasi);
            _erp = await svc.LokasyonlarAsync();
        }
        catch (Exception ex)
        {
            Log.Uyari("Ayarlar", "Lokasyonlar (rol) yüklenemedi", ex);
            // The await can finish after the panel is closed, so nothing is written to a disposed
            // control.
            if (IsDisposed) return;
            lblBilgi.Appearance.ForeColor = Color.Firebrick;
            lblBilgi.Text = $"Lokasyonlar RALVANOR'den alınamadı: {ex.Message.Replace("\r\n", " ")}";
            return;
        }
        if (IsDisposed) return;

        // Ids that appear in the saved settings are shown as manual rows; every other row is
        // marked as set by the rules.
        var elle = LokasyonAyarService.Yukle().Lokasyonlar.Select(a => a.Id).ToHashSet();
        // Gecerli merges the location list, the saved settings and the configured default
        // location, and only the locations it returns get a row.
        var gecerli = LokasyonAyarService.Gecerli(_erp, LokasyonAyarService.Yukle(),
            AppState.Config.VarsayilanLokasyon);

        _yukleniyor = true;
        _satirlar.Clear();
        foreach (var g in gecerli)
            _satirlar.Add(new Satir
            {
                Id = g.Id,
                Ad = g.Ad,
                Tur = _erp.First(e => e.Id == g.Id).Tur,
                Rol = LokasyonAyarService.RolMetni(g.Rol),
                Besleyen = g.Besleyen,
                Kaynak = elle.Contains(g.Id) ? Elle : Otomatik
            });
        _yukleniyor = false;

        // The feeder choices are taken from the rows, so they are built only after the rows exist.
        BesleyenListesiniKur();
        _yuklendi = true;
    }

    /// <summary>
    /// Kural + elle seçim hesabını çalıştırır ve tabloyu yeniler.
    /// </summary>
    private void Hesapla(List<Satir> elleSatirlar)
    {
        // The rows passed in become a settings draft of the same type that Gecerli reads at load
        // time.
        var taslak = new LokasyonAyarlari
        {
            Lokasyonlar = Enumerable.Select(elleSatirlar, s => new LokasyonAyari
                { Id = s.Id, Rol = LokasyonAyarService.RolCoz(s.Rol), Besleyen = s.Besleyen }).ToList()
        };
        var sonuc = LokasyonAyarService.Gecerli(_erp, taslak,
            AppState.Config.VarsayilanLokasyon).ToDictionary(g => g.Id);
        var elleIdler = Enumerable.Select(elleSatirlar, s => s.Id).ToHashSet();

        _yukleniyor = true;
        foreach (var s in _satirlar)
        {
            // Rows missing from the result keep their current values.
            if (!sonuc.TryGetValue(s.Id, out var g)) continue;
            s.Rol = LokasyonAyarService.RolMetni(g.Rol);
            s.Besleyen = g.Besleyen;
            // Rows are marked by whether they were passed in, so an empty list turns every row
            // Otomatik.
            s.Kaynak = elleIdler.Contains(s.Id) ? Elle : Otomatik;
        }
        _yukleniyor = false;

        // Role changes can add or remove production locations, so the feeder choices are rebuilt
        // before the grid redraws.
        BesleyenListesiniKur();
        gvLokasyon.RefreshData();
    }

    /// <summary>Besleyen kolonunda görünecek seçenekler: sadece üretim yeri rolündekiler.</summary>
    private void BesleyenListesiniKur()
    {
        // Example: rows A Üretim yeri, B Üretim + satış and C Satış yeri offer A and B as feeders;
        // C is not offered.
        repBesleyen.DataSource = _satirlar
            .Where(s => LokasyonAyarService.RolCoz(s.Rol) is
                LokasyonRolu.Uretim or LokasyonRolu.UretimVeSatis)
            .Select(s => new Lokasyon { Id = s.Id, Ad = s.Ad })
            .ToList();
    }

    // ---------- kaydet / doğrula ----------

    /// <summary>
    /// Kaydetmeden önce: satış yeri olup hiç üretim yeri yoksa hata metni döner.
    /// Null dönerse sorun yok.
    /// </summary>
    public string? Dogrula()
    {
        if (!_yuklendi) return null;

        // The open editor is closed and the row committed first, so a role still being edited is
        // included in the check.
        gvLokasyon.CloseEditor();
        gvLokasyon.UpdateCurrentRow();

        bool satis = _satirlar.Any(s =>
            LokasyonAyarService.RolCoz(s.Rol) is LokasyonRolu.Satis or LokasyonRolu.UretimVeSatis);
        bool uretim = _satirlar.Any(s =>
            LokasyonAyarService.RolCoz(s.Rol) is LokasyonRolu.Uretim or LokasyonRolu.UretimVeSatis);

        // Example: one Satış yeri row with the rest Hesaba girmez gives the error. A single Üretim
        // + satış row counts as both roles, so it passes on its own. No sales rows at all also
        // returns null.
        return satis && !uretim
            ? "Lokasyonlar: satış yeri var ama hiç üretim yeri yok. En az bir lokasyonu " +
              "\"Üretim yeri\" yapın."
            : null;
    }

    /// <summary>
    /// Yalnız elle (otomatikten ayrılmış) satırlar kaydedilir; besleyen yalnız
    /// satış yerinde tutulur.
    /// </summary>
    public void Kaydet()
    {
        if (!_yuklendi) return;
        // Besleyen is dropped for every role except Satis, so a feeder left on a row that was
        // later changed to production is not stored.
        var ayari = new LokasyonAyarlari
        {
            Lokasyonlar = _satirlar.Where(s => s.Kaynak == Elle)
                .Select(s => new LokasyonAyari
                {
                    Id = s.Id,
                    Rol = LokasyonAyarService.RolCoz(s.Rol),
                    Besleyen = LokasyonAyarService.RolCoz(s.Rol) == LokasyonRolu.Satis ? s.Besleyen : null
                }).ToList()
        };
        LokasyonAyarService.Kaydet(ayari);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    // ---------- tasarım ----------

    private void InitializeComponent()
    {
        pnlUst = new PanelControl();
        lblBilgi = new LabelControl();
        btnOtomatik = new SimpleButton();
        grdLokasyon = new GridControl();
        gvLokasyon = new GridView();
        repRol = new RepositoryItemComboBox();
        repBesleyen = new RepositoryItemLookUpEdit();
        colAd = new GridColumn();
        colTur = new GridColumn();
        colRol = new GridColumn();
        colBesleyen = new GridColumn();
        colKaynak = new GridColumn();
        ((ISupportInitialize)pnlUst).BeginInit();
        pnlUst.SuspendLayout();
        ((ISupportInitialize)grdLokasyon).BeginInit();
        ((ISupportInitialize)gvLokasyon).BeginInit();
        ((ISupportInitialize)repRol).BeginInit();
        ((ISupportInitialize)repBesleyen).BeginInit();
        SuspendLayout();

        // pnlUst
        pnlUst.BorderStyle = BorderStyles.NoBorder;
        pnlUst.Dock = DockStyle.Top;
        pnlUst.Name = "pnlUst";
        pnlUst.Size = new Size(1280, 66);
        pnlUst.Location = new Point(0, 0);
        pnlUst.TabIndex = 1;
        pnlUst.Controls.Add(lblBilgi);
        pnlUst.Controls.Add(btnOtomatik);

        // lblBilgi
        lblBilgi.Appearance.Font = new Font("Segoe UI", 11f);
        lblBilgi.Appearance.ForeColor = Color.DimGray;
        lblBilgi.Appearance.Options.UseFont = true;
        lblBilgi.Appearance.Options.UseForeColor = true;
        lblBilgi.Appearance.Options.UseTextOptions = true;
        lblBilgi.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        lblBilgi.AutoSizeMode = LabelAutoSizeMode.None;
        lblBilgi.Location = new Point(8, 8);
        lblBilgi.Name = "lblBilgi";
        lblBilgi.Size = new Size(990, 50);
        lblBilgi.Text = "Üretim Bekleyenler hesabı için: her lokasyonun rolü ve satış yerini hangi üretim yerinin beslediği. Elle değiştirilmeyen satırlar otomatik belirlenir (bu istasyonun lokasyonu → üretim yeri, satışa açık diğerleri → satış yeri). Başka üretim yeri varsa burada seçin.";
        lblBilgi.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblBilgi.TabIndex = 0;

        // btnOtomatik
        btnOtomatik.Appearance.BackColor = Color.FromArgb(128, 128, 128);
        btnOtomatik.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
        btnOtomatik.Appearance.ForeColor = Color.White;
        btnOtomatik.Appearance.Options.UseBackColor = true;
        btnOtomatik.Appearance.Options.UseFont = true;
        btnOtomatik.Appearance.Options.UseForeColor = true;
        btnOtomatik.Location = new Point(1012, 8);
        btnOtomatik.Name = "btnOtomatik";
        btnOtomatik.Size = new Size(260, 50);
        btnOtomatik.Text = "Hepsini Otomatiğe Döndür";
        btnOtomatik.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnOtomatik.TabIndex = 1;

        // grdLokasyon
        grdLokasyon.MainView = gvLokasyon;
        grdLokasyon.Name = "grdLokasyon";
        grdLokasyon.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvLokasyon });
        grdLokasyon.Dock = DockStyle.Fill;
        grdLokasyon.Location = new Point(0, 66);
        grdLokasyon.RepositoryItems.AddRange(new RepositoryItem[] { repRol, repBesleyen });
        grdLokasyon.Size = new Size(1280, 494);
        grdLokasyon.TabIndex = 0;

        // gvLokasyon
        gvLokasyon.Columns.AddRange(new[] { colAd, colTur, colRol, colBesleyen, colKaynak });
        gvLokasyon.GridControl = grdLokasyon;
        gvLokasyon.Name = "gvLokasyon";
        gvLokasyon.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        gvLokasyon.Appearance.HeaderPanel.Options.UseFont = true;
        gvLokasyon.Appearance.Row.Font = new Font("Segoe UI", 13f);
        gvLokasyon.Appearance.Row.Options.UseFont = true;
        gvLokasyon.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        gvLokasyon.OptionsCustomization.AllowGroup = false;
        gvLokasyon.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvLokasyon.OptionsView.ShowGroupPanel = false;
        gvLokasyon.OptionsView.ShowIndicator = false;
        gvLokasyon.RowHeight = 40;
        gvLokasyon.OptionsBehavior.Editable = true;
        gvLokasyon.OptionsBehavior.ReadOnly = false;

        // repRol
        repRol.Appearance.Font = new Font("Segoe UI", 12f);
        repRol.Appearance.Options.UseFont = true;
        repRol.AppearanceDropDown.Font = new Font("Segoe UI", 14f);
        repRol.AppearanceDropDown.Options.UseFont = true;
        repRol.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        repRol.Items.AddRange(new object[] { "Üretim yeri", "Satış yeri", "Üretim + satış", "Hesaba girmez" });
        repRol.Name = "repRol";
        repRol.TextEditStyle = TextEditStyles.HideTextEditor;

        // repBesleyen
        repBesleyen.Appearance.Font = new Font("Segoe UI", 12f);
        repBesleyen.Appearance.Options.UseFont = true;
        repBesleyen.AppearanceDropDown.Font = new Font("Segoe UI", 14f);
        repBesleyen.AppearanceDropDown.Options.UseFont = true;
        repBesleyen.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        repBesleyen.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Ad", "Üretim yeri") });
        repBesleyen.DisplayMember = "Ad";
        repBesleyen.Name = "repBesleyen";
        repBesleyen.NullText = "";
        repBesleyen.ShowFooter = false;
        repBesleyen.ShowHeader = false;
        repBesleyen.ValueMember = "Id";

        // colAd
        colAd.Caption = "Lokasyon";
        colAd.FieldName = "Ad";
        colAd.Name = "colAd";
        colAd.Visible = true;
        colAd.VisibleIndex = 0;
        colAd.Width = 260;
        colAd.OptionsColumn.AllowEdit = false;

        // colTur
        colTur.Caption = "RALVANOR türü";
        colTur.FieldName = "Tur";
        colTur.Name = "colTur";
        colTur.Visible = true;
        colTur.VisibleIndex = 1;
        colTur.Width = 130;
        colTur.OptionsColumn.AllowEdit = false;

        // colRol
        colRol.Caption = "Rol";
        colRol.FieldName = "Rol";
        colRol.Name = "colRol";
        colRol.Visible = true;
        colRol.VisibleIndex = 2;
        colRol.Width = 190;
        colRol.ColumnEdit = repRol;

        // colBesleyen
        colBesleyen.Caption = "Besleyen üretim yeri";
        colBesleyen.FieldName = "Besleyen";
        colBesleyen.Name = "colBesleyen";
        colBesleyen.Visible = true;
        colBesleyen.VisibleIndex = 3;
        colBesleyen.Width = 260;
        colBesleyen.ColumnEdit = repBesleyen;

        // colKaynak
        colKaynak.Caption = "Belirlenme";
        colKaynak.FieldName = "Kaynak";
        colKaynak.Name = "colKaynak";
        colKaynak.Visible = true;
        colKaynak.VisibleIndex = 4;
        colKaynak.Width = 140;
        colKaynak.OptionsColumn.AllowEdit = false;

        // LokasyonlarPaneli
        Controls.Add(grdLokasyon);
        Controls.Add(pnlUst);
        AutoScaleMode = AutoScaleMode.Inherit;
        Name = "LokasyonlarPaneli";
        Size = new Size(1280, 560);
        ((ISupportInitialize)pnlUst).EndInit();
        pnlUst.ResumeLayout(false);
        ((ISupportInitialize)grdLokasyon).EndInit();
        ((ISupportInitialize)gvLokasyon).EndInit();
        ((ISupportInitialize)repRol).EndInit();
        ((ISupportInitialize)repBesleyen).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    // ---------- satır modeli ----------

    private sealed class Satir
    {
        public long Id { get; init; }
        public string Ad { get; init; } = "";
        public string Tur { get; init; } = "";
        /// <summary>
        /// Holds the display text of the combo item; every role check converts it through RolCoz.
        /// </summary>
        public string Rol { get; set; } = "";
        /// <summary>
        /// Otomatik or Elle; Kaydet saves only Elle rows.
        /// </summary>
        public string Kaynak { get; set; } = Otomatik;
        /// <summary>
        /// The Id of a production row, which is the lookup's value member; null when no feeder is
        /// chosen.
        /// </summary>
        public long? Besleyen { get; set; }
    }
}
