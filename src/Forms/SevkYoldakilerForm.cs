/*
 * Lists shipments that are still in transit and lets the user confirm receipt of the focused one.
 * The constructor wires the Shown event and the refresh button to YukleAsync, which fetches rows
 * from SevkService.YoldakilerAsync for the stored source filter and binds them to the grid. The
 * confirm button runs OnaylaAsync: it checks permission, asks the user, sends the row's FisId to
 * the service and then reloads. Every outcome is reported through Durum on the bottom status
 * label.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms;

/// <summary>
/// Ana depodan sevk edilip henüz şube tarafından "teslim alındı" onaylanmamış sevkler.
/// Şube personeli "Teslim Alındı"ya basınca depo giriş fişi yazılır ve bu liste sadeleşir.
/// </summary>
public class SevkYoldakilerForm : XtraForm
{
    private readonly SevkService _servis;
    /// <summary>
    /// Passed unchanged to YoldakilerAsync and into the error log; the parameterless constructor
    /// sets it to null.
    /// </summary>
    private readonly long? _kaynak;
    /// <summary>
    /// Set while a confirmation is awaiting the service, so a second click during that await
    /// returns at once instead of confirming again.
    /// </summary>
    private bool _onaylaniyor;

    private System.ComponentModel.IContainer components;
    private GridControl grdYolda;
    private GridView gvYolda;
    private GridColumn colBelge;
    private GridColumn colTarih;
    private GridColumn colSube;
    private GridColumn colKaynak;
    private GridColumn colKalem;
    private GridColumn colToplam;
    private GridColumn colBekleme;
    private GridColumn colAciklama;
    private PanelControl pnlAlt;
    private LabelControl lblDurum;
    private SimpleButton btnYenile;
    private SimpleButton btnKapat;
    private SimpleButton btnOnayla;

    public SevkYoldakilerForm() : this(new SevkService(AppState.BaglantiFabrikasi), null) { }

    public SevkYoldakilerForm(SevkService servis, long? kaynak)
    {
        _servis   = servis;
        _kaynak   = kaynak;
        InitializeComponent();
        if (Program.UygulamaIkonu is { } ikon) IconOptions.Icon = ikon;
        Gorunum.TasarimiUygula(this);
        Gorunum.EkranaSigdir(this);

        // Bekleme süresi uzayanlar dikkat kırmızısıyla vurgulanır (4 sa / 8 sa).
        gvYolda.RowCellStyle += (_, e) =>
        {
            // Only the Bekleme cell of a bound YoldakiSevk row is recoloured; for example
            // BeklemeSaat 5 gives DarkOrange, 9 gives Firebrick, and 3 keeps the default colour.
            if (e.Column != colBekleme || gvYolda.GetRow(e.RowHandle) is not YoldakiSevk s) return;
            if (s.BeklemeSaat >= 8) e.Appearance.ForeColor = System.Drawing.Color.Firebrick;
            else if (s.BeklemeSaat >= 4) e.Appearance.ForeColor = System.Drawing.Color.DarkOrange;
        };

        // Loading on Shown rather than in the constructor means the form is already visible while
        // the first fetch runs.
        Shown              += async (_, _) => await YukleAsync();
        btnYenile.Click    += async (_, _) => await YukleAsync();
        btnOnayla.Click    += async (_, _) => await OnaylaAsync();
        btnKapat.Click     += (_, _) => Close();
    }

    private async Task YukleAsync()
    {
        Durum("Yükleniyor...", System.Drawing.Color.DimGray);
        try
        {
            var liste = await _servis.YoldakilerAsync(_kaynak);
            // The form may have been closed during the await, so controls are not touched once it
            // is disposed.
            if (IsDisposed) return;
            grdYolda.DataSource = liste;
            Durum(liste.Count == 0 ? "Yolda sevk yok." : $"{liste.Count} sevk yolda (şube teslim almadı).",
                System.Drawing.Color.DimGray);
        }
        catch (Exception ex)
        {
            Log.Hata("Sevk", "Yoldaki sevkler yüklenemedi", ex, new { _kaynak });
            // Line breaks are flattened because the status label is a single fixed-size line.
            if (!IsDisposed) Durum("✖ Yüklenemedi: " + ex.Message.Replace("\r\n", " "), System.Drawing.Color.Firebrick);
        }
    }

    private async Task OnaylaAsync()
    {
        if (_onaylaniyor) return;
        if (gvYolda.GetFocusedRow() is not YoldakiSevk s)
        { Durum("Önce bir sevk seçin.", System.Drawing.Color.DarkOrange); return; }

        // The summary text shows the user what is being authorised; a refusal ends here with no
        // status change.
        if (!Yetki.Iste(this, YetkiIslemi.SevkOnayla,
                $"{s.BelgeNo} → {s.Sube}, {s.KalemSayisi} kalem, {s.Toplam:#,0.00} TL ({s.Tarih:dd.MM HH:mm})"))
            return;

        if (!Mesaj.Sor(this, s.BelgeNo + " " + s.Sube + " şubesince teslim alındı olarak onaylansın mı?\r\n\r\n"
                             + "Şubeye depo giriş fişi yazılır; şube stoğu artar.", "Teslim Alındı"))
            return;

        // Flag and disabled button are set only after both prompts, so cancelling a prompt leaves
        // the button usable.
        _onaylaniyor = true;
        btnOnayla.Enabled = false;
        try
        {
            var sonuc = await _servis.OnaylaAsync(s.FisId);
            Log.Bilgi("Sevk", "Sevk onaylandı (depo giriş fişi)", new { s.FisId, s.BelgeNo, s.Sube, Donen = sonuc });
            if (IsDisposed) return;
            Ses.Bildirim();
            Durum($"✔ {s.BelgeNo} {s.Sube} tarafından teslim alındı.", System.Drawing.Color.SeaGreen);
        }
        catch (Exception ex)
        {
            Log.Hata("Sevk", "Sevk onaylanamadı", ex, new { s.FisId, s.BelgeNo });
            if (!IsDisposed) Mesaj.Hata(this, "Onaylanamadı:\r\n" + ex.Message, "Teslim Alındı");
        }
        finally
        {
            // Runs on success and failure alike, so a failed call never leaves the button locked.
            _onaylaniyor = false;
            if (!IsDisposed) btnOnayla.Enabled = true;
        }

        // The reload also runs after a failure, so the grid is refreshed from the service rather
        // than trusting local state.
        if (!IsDisposed) await YukleAsync();
    } // OnaylaAsync

    private void Durum(string metin, System.Drawing.Color renk)
    {
        lblDurum.Appearance.ForeColor = renk;
        lblDurum.Text = metin;
    } // Durum

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    } // Dispose

    private void InitializeComponent()
    {
        grdYolda    = new GridControl();
        gvYolda     = new GridView();
        colBelge    = new GridColumn();
        colTarih    = new GridColumn();
        colSube     = new GridColumn();
        colKaynak   = new GridColumn();
        colKalem    = new GridColumn();
        colToplam   = new GridColumn();
        colBekleme  = new GridColumn();
        colAciklama = new GridColumn();
        pnlAlt      = new PanelControl();
        lblDurum    = new LabelControl();
        btnYenile   = new SimpleButton();
        btnKapat    = new SimpleButton();
        btnOnayla   = new SimpleButton();
        ((System.ComponentModel.ISupportInitialize)grdYolda).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gvYolda).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pnlAlt).BeginInit();
        pnlAlt.SuspendLayout();
        SuspendLayout();

        // grdYolda
        grdYolda.Dock = DockStyle.Fill;
        grdYolda.Location = new System.Drawing.Point(0, 0);
        grdYolda.MainView = gvYolda;
        grdYolda.Name = "grdYolda";
        grdYolda.Size = new System.Drawing.Size(1100, 544);
        grdYolda.TabIndex = 0;
        grdYolda.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvYolda });

        // gvYolda
        gvYolda.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12f, System.Drawing.FontStyle.Bold);
        gvYolda.Appearance.HeaderPanel.Options.UseFont = true;
        gvYolda.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13f);
        gvYolda.Appearance.Row.Options.UseFont = true;
        gvYolda.Columns.AddRange(new GridColumn[] { colBelge, colTarih, colSube, colKaynak, colKalem, colToplam, colBekleme, colAciklama });
        gvYolda.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        gvYolda.GridControl = grdYolda;
        gvYolda.Name = "gvYolda";
        gvYolda.OptionsBehavior.Editable = false;
        gvYolda.OptionsBehavior.ReadOnly = true;
        gvYolda.OptionsCustomization.AllowGroup = false;
        gvYolda.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvYolda.OptionsView.ShowGroupPanel = false;
        gvYolda.OptionsView.ShowIndicator = false;
        gvYolda.RowHeight = 48;

        // colBelge
        colBelge.AppearanceCell.Font = new System.Drawing.Font("Segoe UI", 13f, System.Drawing.FontStyle.Bold);
        colBelge.AppearanceCell.Options.UseFont = true;
        colBelge.Caption = "Belge No";
        colBelge.FieldName = "BelgeNo";
        colBelge.Name = "colBelge";
        colBelge.Visible = true;
        colBelge.VisibleIndex = 0;
        colBelge.Width = 140;

        // colTarih
        colTarih.Caption = "Tarih";
        colTarih.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
        colTarih.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        colTarih.FieldName = "Tarih";
        colTarih.Name = "colTarih";
        colTarih.Visible = true;
        colTarih.VisibleIndex = 1;
        colTarih.Width = 150;

        // colSube
        colSube.AppearanceCell.Font = new System.Drawing.Font("Segoe UI", 13f, System.Drawing.FontStyle.Bold);
        colSube.AppearanceCell.Options.UseFont = true;
        colSube.Caption = "Şube";
        colSube.FieldName = "Sube";
        colSube.Name = "colSube";
        colSube.Visible = true;
        colSube.VisibleIndex = 2;
        colSube.Width = 200;

        // colKaynak
        colKaynak.Caption = "Kaynak";
        colKaynak.FieldName = "Kaynak";
        colKaynak.Name = "colKaynak";
        colKaynak.Visible = true;
        colKaynak.VisibleIndex = 3;
        colKaynak.Width = 160;

        // colKalem
        colKalem.Caption = "Kalem";
        colKalem.FieldName = "KalemSayisi";
        colKalem.Name = "colKalem";
        colKalem.Visible = true;
        colKalem.VisibleIndex = 4;
        colKalem.Width = 70;

        // colToplam
        colToplam.Caption = "Toplam (KDV dahil)";
        colToplam.DisplayFormat.FormatString = "#,0.00";
        colToplam.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colToplam.FieldName = "Toplam";
        colToplam.Name = "colToplam";
        colToplam.Visible = true;
        colToplam.VisibleIndex = 5;
        colToplam.Width = 150;

        // colBekleme
        colBekleme.AppearanceCell.Font = new System.Drawing.Font("Segoe UI", 13f, System.Drawing.FontStyle.Bold);
        colBekleme.AppearanceCell.Options.UseFont = true;
        colBekleme.Caption = "Yolda";
        colBekleme.FieldName = "Bekleme";
        colBekleme.Name = "colBekleme";
        colBekleme.Visible = true;
        colBekleme.VisibleIndex = 6;
        colBekleme.Width = 90;

        // colAciklama
        colAciklama.Caption = "Açıklama";
        colAciklama.FieldName = "Aciklama";
        colAciklama.Name = "colAciklama";
        colAciklama.Visible = true;
        colAciklama.VisibleIndex = 7;
        colAciklama.Width = 140;

        // pnlAlt
        pnlAlt.Controls.Add(lblDurum);
        pnlAlt.Controls.Add(btnYenile);
        pnlAlt.Controls.Add(btnKapat);
        pnlAlt.Controls.Add(btnOnayla);
        pnlAlt.Dock = DockStyle.Bottom;
        pnlAlt.Location = new System.Drawing.Point(0, 544);
        pnlAlt.Name = "pnlAlt";
        pnlAlt.Size = new System.Drawing.Size(1100, 96);
        pnlAlt.TabIndex = 1;

        // lblDurum
        lblDurum.Appearance.Font = new System.Drawing.Font("Segoe UI", 11f);
        lblDurum.Appearance.ForeColor = System.Drawing.Color.DimGray;
        lblDurum.Appearance.Options.UseFont = true;
        lblDurum.Appearance.Options.UseForeColor = true;
        lblDurum.AutoSizeMode = LabelAutoSizeMode.None;
        lblDurum.Location = new System.Drawing.Point(170, 36);
        lblDurum.Name = "lblDurum";
        lblDurum.Size = new System.Drawing.Size(440, 24);
        lblDurum.TabIndex = 1;

        // btnYenile
        btnYenile.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnYenile.Appearance.Font = new System.Drawing.Font("Segoe UI", 14f, System.Drawing.FontStyle.Bold);
        btnYenile.Appearance.ForeColor = System.Drawing.Color.White;
        btnYenile.Appearance.Options.UseBackColor = true;
        btnYenile.Appearance.Options.UseFont = true;
        btnYenile.Appearance.Options.UseForeColor = true;
        btnYenile.Location = new System.Drawing.Point(12, 10);
        btnYenile.Name = "btnYenile";
        btnYenile.Size = new System.Drawing.Size(140, 76);
        btnYenile.TabIndex = 0;
        btnYenile.Text = "Yenile";

        // btnKapat
        btnKapat.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnKapat.Appearance.BackColor = System.Drawing.Color.FromArgb(128, 128, 128);
        btnKapat.Appearance.Font = new System.Drawing.Font("Segoe UI", 16f, System.Drawing.FontStyle.Bold);
        btnKapat.Appearance.ForeColor = System.Drawing.Color.White;
        btnKapat.Appearance.Options.UseBackColor = true;
        btnKapat.Appearance.Options.UseFont = true;
        btnKapat.Appearance.Options.UseForeColor = true;
        btnKapat.Location = new System.Drawing.Point(628, 10);
        btnKapat.Name = "btnKapat";
        btnKapat.Size = new System.Drawing.Size(160, 76);
        btnKapat.TabIndex = 2;
        btnKapat.Text = "Kapat";

        // btnOnayla
        btnOnayla.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnOnayla.Appearance.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
        btnOnayla.Appearance.Font = new System.Drawing.Font("Segoe UI", 16f, System.Drawing.FontStyle.Bold);
        btnOnayla.Appearance.ForeColor = System.Drawing.Color.White;
        btnOnayla.Appearance.Options.UseBackColor = true;
        btnOnayla.Appearance.Options.UseFont = true;
        btnOnayla.Appearance.Options.UseForeColor = true;
        btnOnayla.Location = new System.Drawing.Point(798, 10);
        btnOnayla.Name = "btnOnayla";
        btnOnayla.Size = new System.Drawing.Size(290, 76);
        btnOnayla.TabIndex = 3;
        btnOnayla.Text = "Teslim Alındı (Onayla)";

        // SevkYoldakilerForm
        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1100, 640);
        Controls.Add(grdYolda);
        Controls.Add(pnlAlt);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SevkYoldakilerForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Yoldaki Sevkler";
        ((System.ComponentModel.ISupportInitialize)grdYolda).EndInit();
        ((System.ComponentModel.ISupportInitialize)gvYolda).EndInit();
        ((System.ComponentModel.ISupportInitialize)pnlAlt).EndInit();
        pnlAlt.ResumeLayout(false);
        ResumeLayout(false);
    } // InitializeComponent
}
