/*
 * Shows production parts waiting in a shipment pool so the user can pick them for shipping. The
 * constructor sorts the parts by product, then by time, and binds them to the grid. It also sets
 * up quantity formatting, turns rows green when the branch needs that stock, and wires the
 * buttons. Selection lives in each part's Secili flag: auto-select, delete and the check column
 * change it, then Ozetle rewrites the status line. Ekle hands the checked parts to the caller
 * through Secilenler, while delete removes them through SevkHavuzService and from the local list.
 */
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WelbeVan.Forms;

/// <summary>
/// Üretim parçaları sevk havuzunda bekler; çoklu seçip sevke alır.
/// "Taleplere Göre Seç" şubenin ihtiyacına göre parçaları işaretler.
/// </summary>
public class SevkHavuzForm : XtraForm
{
    /// <summary>
    /// Sorted list bound to the grid; the grid's list-source row indexes point into it, so removals
    /// must happen here and be followed by RefreshData.
    /// </summary>
    private readonly List<SevkHavuzParcasi> _parcalar;
    /// <summary>
    /// Stock id mapped to the quantity the branch still needs; its keys decide both green rows and
    /// auto-selection.
    /// </summary>
    private readonly IReadOnlyDictionary<long, decimal> _ihtiyac;

    private IContainer components;
    private GridControl grdHavuz;
    private GridView gvHavuz;
    private GridColumn colSec;
    private RepositoryItemCheckEdit repSec;
    private GridColumn colTarih;
    private GridColumn colUrun;
    private GridColumn colMiktar;
    private GridColumn colBirim;
    private GridColumn colBelge;
    private PanelControl pnlAlt;
    private LabelControl lblDurum;
    private SimpleButton btnTalebeGore;
    private SimpleButton btnSil;
    private SimpleButton btnIptal;
    private SimpleButton btnEkle;

    /// <summary>Formu OK ile kapatınca işaretli parçalar.</summary>
    public List<SevkHavuzParcasi> Secilenler { get; private set; } = new();

    public SevkHavuzForm() : this(new List<SevkHavuzParcasi>(), new Dictionary<long, decimal>(), "") { }

    public SevkHavuzForm(List<SevkHavuzParcasi> parcalar, IReadOnlyDictionary<long, decimal> ihtiyac, string sube)
    {
        // ToList builds a new list, so sorting does not reorder the caller's list, but the part
        // objects and their Secili flags are shared.
        _parcalar = parcalar.OrderBy(p => p.Urun).ThenBy(p => p.Tarih).ToList();
        _ihtiyac = ihtiyac;

        InitializeComponent();

        var ikon = Program.UygulamaIkonu;
        if (ikon != null) IconOptions.Icon = ikon;
        Gorunum.TasarimiUygula(this);
        Gorunum.EkranaSigdir(this);

        // Ozetle is passed as the callback so the status line can follow check changes made
        // through the selection column.
        Gorunum.SecimSutunuKur(gvHavuz, colSec, () => Ozetle());

        // An empty branch name keeps the title set in InitializeComponent.
        if (sube.Length > 0) Text = "Sevk Havuzu → " + sube;

        grdHavuz.DataSource = _parcalar;
        gvHavuz.CustomColumnDisplayText += (_, e) =>
        {
            // The bounds check keeps the index inside _parcalar after rows are removed. Weighed
            // parts go through Sayi.Kg; other parts show up to three decimals.
            if (e.Column == colMiktar && e.ListSourceRowIndex >= 0 && e.ListSourceRowIndex < _parcalar.Count
                && e.Value is decimal d)
                e.DisplayText = _parcalar[e.ListSourceRowIndex].Tartili ? Sayi.Kg(d) : d.ToString("#,0.###");
        };

        // Şubenin ihtiyacı olan ürün — satır yeşil
        gvHavuz.RowStyle += (_, e) =>
        {
            // Negative handles are not data rows, so there is no part to colour.
            if (e.RowHandle < 0) return;
            if (gvHavuz.GetRow(e.RowHandle) is not SevkHavuzParcasi p) return;
            if (_ihtiyac.ContainsKey(p.StokId)) e.Appearance.ForeColor = Color.DarkGreen;
        };

        Ozetle();

        btnTalebeGore.Click += (_, _) => TaleplereGoreSec();
        btnEkle.Click += (_, _) => Ekle();
        btnSil.Click += (_, _) => HavuzdanSil();
        btnIptal.Click += (_, _) => { DialogResult = DialogResult.Cancel; Close(); };
    }

    /// <summary>Şubenin listede karşılanmamış talebine göre havuzda işaretle.</summary>
    private void TaleplereGoreSec()
    {
        // Clearing first makes the result depend only on the need, not on earlier clicks.
        foreach (var p in _parcalar) p.Secili = false;

        foreach (var (stok, gereken) in _ihtiyac)
        {
            decimal kalan = gereken;
            // eldeki en eski parçalardan düş
            foreach (var p in _parcalar.Where(p => p.StokId == stok).OrderBy(p => p.Tarih))
            {
                // This takes the oldest parts first until the need is covered, so it can
                // overshoot. For example, with a need of 5 and parts of 2, 2 and 2, all three are
                // selected and kalan ends at -1.
                if (kalan <= 0) break;
                p.Secili = true;
                kalan -= p.Miktar;
            }
        }

        gvHavuz.RefreshData();
        Ozetle();

        // Tells "no need" apart from "need exists but no matching part is in the pool".
        if (_parcalar.All(p => !p.Secili))
            Durum(_ihtiyac.Count == 0
                ? "Şubenin listede karşılanmamış talebi yok."
                : "Havuzda talep edilen ürün yok.");
    }

    private void Ekle()
    {
        // This is reassigned even when empty, so a failed attempt leaves Secilenler empty.
        Secilenler = _parcalar.Where(p => p.Secili).ToList();
        if (Secilenler.Count == 0)
        {
            Durum("Önce parça seçin (Seç sütunu) ya da Taleplere Göre Seç.");
            return;
        }
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>Seçili parçaları havuz listesinden siler; ürün stokta kalır.</summary>
    private void HavuzdanSil()
    {
        var secili = _parcalar.Where(p => p.Secili).ToList();
        if (secili.Count == 0)
        {
            Durum("Silinecek parçaları seçin.");
            return;
        }

        var liste = string.Join("\r\n", secili.Select(
            p => $"• {p.Urun}: {Sayi.Yaz(p.Miktar, 3)} {p.Birim} ({p.Tarih:dd.MM HH:mm})"));

        // Permission is checked before confirmation; refusing either one returns with nothing
        // changed.
        if (!Yetki.Iste(this, YetkiIslemi.TartiliSatirSil,
                "Sevk havuzundan silinecek parçalar:\r\n" + liste)) return;
        if (!Mesaj.Sor(this,
                $"{secili.Count} parça sevk havuzundan silinsin mi?\r\n" +
                $"(Ürün stokta kalır; yalnız havuz listesinden çıkar.)\r\n\r\n" + liste,
                "Havuzdan Sil")) return;

        // The service deletes first, so if it throws, the local list and grid stay as they were.
        SevkHavuzService.Sil(secili.Select(p => p.Id));

        Log.Bilgi("SevkHavuzu", "Parçalar havuzdan silindi",
            new { Parcalar = secili.Select(p => new { p.Id, p.Urun, p.Miktar }) });

        foreach (var p in secili) _parcalar.Remove(p);
        gvHavuz.RefreshData();
        Ozetle();
    }

    private void Ozetle()
    {
        var secili = _parcalar.Where(p => p.Secili).ToList();
        // Weighed and counted quantities are summed apart because their units differ.
        decimal kg = secili.Where(p => p.Tartili).Sum(p => p.Miktar);
        decimal adet = secili.Where(p => !p.Tartili).Sum(p => p.Miktar);
        Durum(_parcalar.Count == 0
            ? "Sevk havuzu boş."
            : secili.Count == 0
                ? $"Havuzda {_parcalar.Count} parça. Yeşil olanlar şubenin talebinde."
                : $"{secili.Count} parça seçili"
                  + (kg > 0 ? " · " + Sayi.Kg(kg) + " kg" : "")
                  + (adet > 0 ? $" · {adet:#,0.###} adet" : ""));
    }

    private void Durum(string metin) => lblDurum.Text = metin;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the read-only grid fills the form above a bottom panel that holds the
    /// status label and four buttons, with the Secili column first.
    /// </summary>
    private void InitializeComponent()
    {
        grdHavuz = new GridControl();
        gvHavuz = new GridView();
        colSec = new GridColumn();
        repSec = new RepositoryItemCheckEdit();
        colTarih = new GridColumn();
        colUrun = new GridColumn();
        colMiktar = new GridColumn();
        colBirim = new GridColumn();
        colBelge = new GridColumn();
        pnlAlt = new PanelControl();
        lblDurum = new LabelControl();
        btnTalebeGore = new SimpleButton();
        btnSil = new SimpleButton();
        btnIptal = new SimpleButton();
        btnEkle = new SimpleButton();
        ((ISupportInitialize)grdHavuz).BeginInit();
        ((ISupportInitialize)gvHavuz).BeginInit();
        ((ISupportInitialize)repSec).BeginInit();
        ((ISupportInitialize)pnlAlt).BeginInit();
        pnlAlt.SuspendLayout();
        SuspendLayout();
        //
        // grdHavuz
        //
        grdHavuz.Dock = DockStyle.Fill;
        grdHavuz.Location = new Point(0, 0);
        grdHavuz.MainView = gvHavuz;
        grdHavuz.Name = "grdHavuz";
        grdHavuz.RepositoryItems.AddRange(new RepositoryItem[] { repSec });
        grdHavuz.Size = new Size(1000, 524);
        grdHavuz.TabIndex = 0;
        grdHavuz.ViewCollection.AddRange(new BaseView[] { gvHavuz });
        //
        // gvHavuz
        //
        gvHavuz.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        gvHavuz.Appearance.HeaderPanel.Options.UseFont = true;
        gvHavuz.Appearance.Row.Font = new Font("Segoe UI", 14f);
        gvHavuz.Appearance.Row.Options.UseFont = true;
        gvHavuz.Columns.AddRange(new GridColumn[] { colSec, colTarih, colUrun, colMiktar, colBirim, colBelge });
        gvHavuz.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        gvHavuz.GridControl = grdHavuz;
        gvHavuz.Name = "gvHavuz";
        gvHavuz.OptionsBehavior.Editable = false;
        gvHavuz.OptionsBehavior.ReadOnly = true;
        gvHavuz.OptionsCustomization.AllowGroup = false;
        gvHavuz.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvHavuz.OptionsView.ShowGroupPanel = false;
        gvHavuz.OptionsView.ShowIndicator = false;
        gvHavuz.RowHeight = 50;
        //
        // colSec
        //
        colSec.AppearanceHeader.Options.UseTextOptions = true;
        colSec.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        colSec.Caption = "Seç";
        colSec.ColumnEdit = repSec;
        colSec.FieldName = "Secili";
        colSec.Name = "colSec";
        colSec.OptionsColumn.AllowSort = DefaultBoolean.False;
        colSec.OptionsColumn.FixedWidth = true;
        colSec.Visible = true;
        colSec.VisibleIndex = 0;
        colSec.Width = 60;
        //
        // repSec
        //
        repSec.AutoHeight = false;
        repSec.CheckBoxOptions.Style = CheckBoxStyle.SvgToggle1;
        repSec.CheckBoxOptions.SvgImageSize = new Size(30, 30);
        repSec.Name = "repSec";
        //
        // colTarih
        //
        colTarih.Caption = "Üretim";
        colTarih.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
        colTarih.DisplayFormat.FormatType = FormatType.DateTime;
        colTarih.FieldName = "Tarih";
        colTarih.Name = "colTarih";
        colTarih.Visible = true;
        colTarih.VisibleIndex = 1;
        colTarih.Width = 160;
        //
        // colUrun
        //
        colUrun.AppearanceCell.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
        colUrun.AppearanceCell.Options.UseFont = true;
        colUrun.Caption = "Ürün";
        colUrun.FieldName = "Urun";
        colUrun.Name = "colUrun";
        colUrun.Visible = true;
        colUrun.VisibleIndex = 2;
        colUrun.Width = 300;
        //
        // colMiktar
        //
        colMiktar.AppearanceCell.Font = new Font("Segoe UI", 15f, FontStyle.Bold);
        colMiktar.AppearanceCell.Options.UseFont = true;
        colMiktar.Caption = "Miktar";
        colMiktar.FieldName = "Miktar";
        colMiktar.Name = "colMiktar";
        colMiktar.Visible = true;
        colMiktar.VisibleIndex = 3;
        colMiktar.Width = 130;
        //
        // colBirim
        //
        colBirim.Caption = "Birim";
        colBirim.FieldName = "Birim";
        colBirim.Name = "colBirim";
        colBirim.Visible = true;
        colBirim.VisibleIndex = 4;
        colBirim.Width = 80;
        //
        // colBelge
        //
        colBelge.Caption = "Üretim Fişi";
        colBelge.FieldName = "BelgeNo";
        colBelge.Name = "colBelge";
        colBelge.Visible = true;
        colBelge.VisibleIndex = 5;
        colBelge.Width = 160;
        //
        // pnlAlt
        //
        pnlAlt.Appearance.BackColor = Color.FromArgb(243, 229, 245);
        pnlAlt.Appearance.Options.UseBackColor = true;
        pnlAlt.BorderStyle = BorderStyles.NoBorder;
        pnlAlt.Controls.Add(lblDurum);
        pnlAlt.Controls.Add(btnTalebeGore);
        pnlAlt.Controls.Add(btnSil);
        pnlAlt.Controls.Add(btnIptal);
        pnlAlt.Controls.Add(btnEkle);
        pnlAlt.Dock = DockStyle.Bottom;
        pnlAlt.Location = new Point(0, 524);
        pnlAlt.Name = "pnlAlt";
        pnlAlt.Size = new Size(1000, 116);
        pnlAlt.TabIndex = 1;
        //
        // lblDurum
        //
        lblDurum.Appearance.Font = new Font("Segoe UI", 11f);
        lblDurum.Appearance.ForeColor = Color.DimGray;
        lblDurum.Appearance.Options.UseFont = true;
        lblDurum.Appearance.Options.UseForeColor = true;
        lblDurum.AutoSizeMode = LabelAutoSizeMode.Horizontal;
        lblDurum.Location = new Point(12, 6);
        lblDurum.Name = "lblDurum";
        lblDurum.Size = new Size(976, 22);
        lblDurum.TabIndex = 0;
        //
        // btnTalebeGore
        //
        btnTalebeGore.Appearance.BackColor = Color.FromArgb(255, 236, 179);
        btnTalebeGore.Appearance.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
        btnTalebeGore.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
        btnTalebeGore.Appearance.Options.UseBackColor = true;
        btnTalebeGore.Appearance.Options.UseFont = true;
        btnTalebeGore.Appearance.Options.UseForeColor = true;
        btnTalebeGore.Location = new Point(12, 32);
        btnTalebeGore.Name = "btnTalebeGore";
        btnTalebeGore.Size = new Size(240, 74);
        btnTalebeGore.TabIndex = 1;
        btnTalebeGore.Tag = "ikon:svgimages/business objects/bo_order.svg|28|orijinal";
        btnTalebeGore.Text = "Taleplere Göre Seç";
        //
        // btnSil
        //
        btnSil.Appearance.BackColor = Color.FromArgb(188, 143, 143);
        btnSil.Appearance.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
        btnSil.Appearance.ForeColor = Color.White;
        btnSil.Appearance.Options.UseBackColor = true;
        btnSil.Appearance.Options.UseFont = true;
        btnSil.Appearance.Options.UseForeColor = true;
        btnSil.Location = new Point(262, 32);
        btnSil.Name = "btnSil";
        btnSil.Size = new Size(170, 74);
        btnSil.TabIndex = 2;
        btnSil.Tag = "ikon:svgimages/icon builder/actions_trash.svg|28";
        btnSil.Text = "Havuzdan Sil";
        //
        // btnIptal
        //
        btnIptal.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnIptal.Appearance.BackColor = Color.FromArgb(128, 128, 128);
        btnIptal.Appearance.Font = new Font("Segoe UI", 16f, FontStyle.Bold);
        btnIptal.Appearance.ForeColor = Color.White;
        btnIptal.Appearance.Options.UseBackColor = true;
        btnIptal.Appearance.Options.UseFont = true;
        btnIptal.Appearance.Options.UseForeColor = true;
        btnIptal.Location = new Point(608, 32);
        btnIptal.Name = "btnIptal";
        btnIptal.Size = new Size(160, 74);
        btnIptal.TabIndex = 3;
        btnIptal.Tag = "ikon:svgimages/xaf/action_exit.svg|28";
        btnIptal.Text = "İptal";
        //
        // btnEkle
        //
        btnEkle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnEkle.Appearance.BackColor = Color.FromArgb(46, 139, 87);
        btnEkle.Appearance.Font = new Font("Segoe UI", 16f, FontStyle.Bold);
        btnEkle.Appearance.ForeColor = Color.White;
        btnEkle.Appearance.Options.UseBackColor = true;
        btnEkle.Appearance.Options.UseFont = true;
        btnEkle.Appearance.Options.UseForeColor = true;
        btnEkle.Location = new Point(778, 32);
        btnEkle.Name = "btnEkle";
        btnEkle.Size = new Size(210, 74);
        btnEkle.TabIndex = 4;
        btnEkle.Tag = "ikon:svgimages/icon builder/actions_add.svg|30";
        btnEkle.Text = "Sevke Ekle";
        //
        // SevkHavuzForm
        //
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1000, 640);
        Controls.Add(grdHavuz);
        Controls.Add(pnlAlt);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SevkHavuzForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Sevk Havuzu";
        ((ISupportInitialize)grdHavuz).EndInit();
        ((ISupportInitialize)gvHavuz).EndInit();
        ((ISupportInitialize)repSec).EndInit();
        ((ISupportInitialize)pnlAlt).EndInit();
        pnlAlt.ResumeLayout(false);
        ResumeLayout(false);
    }
}
