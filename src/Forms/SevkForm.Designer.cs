using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace WelbeVan.Forms;

public partial class SevkForm
{
    private System.ComponentModel.IContainer components = null!;
    private PanelControl pnlUst = null!;
    private LabelControl lblBaslik = null!;
    private LabelControl lblKaynak = null!;
    private LabelControl lblSube = null!;
    private LookUpEdit lkpSube = null!;
    private SimpleButton btnYoldakiler = null!;
    private LabelControl lblDurum = null!;
    private SimpleButton btnGeri = null!;
    private PanelControl pnlTuslar = null!;
    private TextEdit txtBarkod = null!;
    private SimpleButton btnTalepleriGetir = null!;
    private SimpleButton btnUrunEkle = null!;
    private SimpleButton btnTart = null!;
    private SimpleButton btnMiktar = null!;
    private SimpleButton btnGeriAl = null!;
    private SimpleButton btnSil = null!;
    private SimpleButton btnTemizle = null!;
    private SimpleButton btnHavuz = null!;
    private SimpleButton btnSevkYazdir = null!;
    private SimpleButton btnSevkEt = null!;
    private PanelControl pnlAlt = null!;
    private LabelControl lblToplam = null!;
    private GridControl gridSevk = null!;
    private GridView gvSevk = null!;
    private GridColumn colSec = null!;
    private RepositoryItemCheckEdit repSec = null!;
    private GridColumn colTarih = null!;
    private GridColumn colPersonel = null!;
    private GridColumn colKod = null!;
    private GridColumn colUrun = null!;
    private GridColumn colLot = null!;
    private GridColumn colTalep = null!;
    private GridColumn colMiktar = null!;
    private GridColumn colBirim = null!;
    private GridColumn colStok = null!;
    private GridColumn colTepsi = null!;
    private GridColumn colDurum = null!;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        pnlUst = new PanelControl();
        lblBaslik = new LabelControl();
        lblKaynak = new LabelControl();
        lblSube = new LabelControl();
        lkpSube = new LookUpEdit();
        btnYoldakiler = new SimpleButton();
        lblDurum = new LabelControl();
        btnGeri = new SimpleButton();
        pnlTuslar = new PanelControl();
        txtBarkod = new TextEdit();
        btnTalepleriGetir = new SimpleButton();
        btnUrunEkle = new SimpleButton();
        btnTart = new SimpleButton();
        btnMiktar = new SimpleButton();
        btnGeriAl = new SimpleButton();
        btnSil = new SimpleButton();
        btnTemizle = new SimpleButton();
        btnHavuz = new SimpleButton();
        btnSevkYazdir = new SimpleButton();
        btnSevkEt = new SimpleButton();
        pnlAlt = new PanelControl();
        lblToplam = new LabelControl();
        gridSevk = new GridControl();
        gvSevk = new GridView();
        colSec = new GridColumn();
        repSec = new RepositoryItemCheckEdit();
        colTarih = new GridColumn();
        colPersonel = new GridColumn();
        colKod = new GridColumn();
        colUrun = new GridColumn();
        colLot = new GridColumn();
        colTalep = new GridColumn();
        colMiktar = new GridColumn();
        colBirim = new GridColumn();
        colStok = new GridColumn();
        colTepsi = new GridColumn();
        colDurum = new GridColumn();

        ((System.ComponentModel.ISupportInitialize)pnlUst).BeginInit();
        pnlUst.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)lkpSube.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pnlTuslar).BeginInit();
        pnlTuslar.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)txtBarkod.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pnlAlt).BeginInit();
        pnlAlt.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridSevk).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gvSevk).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repSec).BeginInit();
        SuspendLayout();

        // pnlUst
        pnlUst.Controls.Add(lblBaslik);
        pnlUst.Controls.Add(lblKaynak);
        pnlUst.Controls.Add(lblSube);
        pnlUst.Controls.Add(lkpSube);
        pnlUst.Controls.Add(btnYoldakiler);
        pnlUst.Controls.Add(lblDurum);
        pnlUst.Controls.Add(btnGeri);
        pnlUst.Dock = System.Windows.Forms.DockStyle.Top;
        pnlUst.Location = new System.Drawing.Point(0, 0);
        pnlUst.Name = "pnlUst";
        pnlUst.Size = new System.Drawing.Size(1350, 128);
        pnlUst.TabIndex = 0;

        // lblBaslik
        lblBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 22F, System.Drawing.FontStyle.Bold);
        lblBaslik.Appearance.Options.UseFont = true;
        lblBaslik.Location = new System.Drawing.Point(24, 14);
        lblBaslik.Name = "lblBaslik";
        lblBaslik.Size = new System.Drawing.Size(270, 40);
        lblBaslik.TabIndex = 0;
        lblBaslik.Text = "LOKASYONA SEVK";

        // lblKaynak
        lblKaynak.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        lblKaynak.Appearance.ForeColor = System.Drawing.Color.DimGray;
        lblKaynak.Appearance.Options.UseFont = true;
        lblKaynak.Appearance.Options.UseForeColor = true;
        lblKaynak.Location = new System.Drawing.Point(26, 86);
        lblKaynak.Name = "lblKaynak";
        lblKaynak.Size = new System.Drawing.Size(120, 21);
        lblKaynak.TabIndex = 1;
        lblKaynak.Text = "Kaynak: —";

        // lblSube
        lblSube.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 14F, System.Drawing.FontStyle.Bold);
        lblSube.Appearance.Options.UseFont = true;
        lblSube.Location = new System.Drawing.Point(330, 28);
        lblSube.Name = "lblSube";
        lblSube.Size = new System.Drawing.Size(54, 25);
        lblSube.TabIndex = 2;
        lblSube.Text = "Şube:";

        // lkpSube
        lkpSube.Location = new System.Drawing.Point(392, 16);
        lkpSube.Name = "lkpSube";
        lkpSube.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
        lkpSube.Properties.Appearance.Options.UseFont = true;
        lkpSube.Properties.AppearanceDropDown.Font = new System.Drawing.Font("Segoe UI", 15F);
        lkpSube.Properties.AppearanceDropDown.Options.UseFont = true;
        lkpSube.Properties.AutoHeight = false;
        lkpSube.Properties.Buttons.AddRange(new[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        lkpSube.Properties.DropDownItemHeight = 44;
        lkpSube.Properties.DropDownRows = 10;
        lkpSube.Properties.NullText = "Şube seçin...";
        lkpSube.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
        lkpSube.Properties.ShowFooter = false;
        lkpSube.Properties.ShowHeader = false;
        lkpSube.Size = new System.Drawing.Size(440, 54);
        lkpSube.TabIndex = 3;

        // btnYoldakiler
        btnYoldakiler.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnYoldakiler.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        btnYoldakiler.Appearance.ForeColor = System.Drawing.Color.White;
        btnYoldakiler.Appearance.Options.UseBackColor = true;
        btnYoldakiler.Appearance.Options.UseFont = true;
        btnYoldakiler.Appearance.Options.UseForeColor = true;
        btnYoldakiler.Location = new System.Drawing.Point(848, 16);
        btnYoldakiler.Name = "btnYoldakiler";
        btnYoldakiler.Size = new System.Drawing.Size(200, 54);
        btnYoldakiler.TabIndex = 4;
        btnYoldakiler.Tag = "ikon:svgimages/icon builder/shopping_delivery.svg|28";
        btnYoldakiler.Text = "Yoldakiler";

        // lblDurum
        lblDurum.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
        lblDurum.Appearance.ForeColor = System.Drawing.Color.DimGray;
        lblDurum.Appearance.Options.UseFont = true;
        lblDurum.Appearance.Options.UseForeColor = true;
        lblDurum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblDurum.Location = new System.Drawing.Point(330, 86);
        lblDurum.Name = "lblDurum";
        lblDurum.Size = new System.Drawing.Size(850, 24);
        lblDurum.TabIndex = 5;

        // btnGeri
        btnGeri.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnGeri.Appearance.BackColor = System.Drawing.Color.FromArgb(128, 128, 128);
        btnGeri.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
        btnGeri.Appearance.ForeColor = System.Drawing.Color.White;
        btnGeri.Appearance.Options.UseBackColor = true;
        btnGeri.Appearance.Options.UseFont = true;
        btnGeri.Appearance.Options.UseForeColor = true;
        btnGeri.Location = new System.Drawing.Point(1196, 16);
        btnGeri.Name = "btnGeri";
        btnGeri.Size = new System.Drawing.Size(140, 70);
        btnGeri.TabIndex = 6;
        btnGeri.Text = "Geri";

        // pnlTuslar
        pnlTuslar.Controls.Add(txtBarkod);
        pnlTuslar.Controls.Add(btnTalepleriGetir);
        pnlTuslar.Controls.Add(btnUrunEkle);
        pnlTuslar.Controls.Add(btnTart);
        pnlTuslar.Controls.Add(btnMiktar);
        pnlTuslar.Controls.Add(btnGeriAl);
        pnlTuslar.Controls.Add(btnSil);
        pnlTuslar.Controls.Add(btnTemizle);
        pnlTuslar.Controls.Add(btnHavuz);
        pnlTuslar.Controls.Add(btnSevkYazdir);
        pnlTuslar.Controls.Add(btnSevkEt);
        pnlTuslar.Dock = System.Windows.Forms.DockStyle.Right;
        pnlTuslar.Location = new System.Drawing.Point(1070, 128);
        pnlTuslar.Name = "pnlTuslar";
        pnlTuslar.Size = new System.Drawing.Size(280, 601);
        pnlTuslar.TabIndex = 2;

        // txtBarkod
        txtBarkod.Location = new System.Drawing.Point(14, 12);
        txtBarkod.Name = "txtBarkod";
        txtBarkod.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 15F);
        txtBarkod.Properties.Appearance.Options.UseFont = true;
        txtBarkod.Properties.AutoHeight = false;
        txtBarkod.Properties.NullValuePrompt = "Barkod okutun...";
        txtBarkod.Size = new System.Drawing.Size(252, 48);
        txtBarkod.TabIndex = 0;

        // btnTalepleriGetir
        btnTalepleriGetir.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 236, 179);
        btnTalepleriGetir.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
        btnTalepleriGetir.Appearance.ForeColor = System.Drawing.Color.FromArgb(47, 62, 70);
        btnTalepleriGetir.Appearance.Options.UseBackColor = true;
        btnTalepleriGetir.Appearance.Options.UseFont = true;
        btnTalepleriGetir.Appearance.Options.UseForeColor = true;
        btnTalepleriGetir.Location = new System.Drawing.Point(14, 66);
        btnTalepleriGetir.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
        btnTalepleriGetir.Name = "btnTalepleriGetir";
        btnTalepleriGetir.Size = new System.Drawing.Size(252, 54);
        btnTalepleriGetir.TabIndex = 1;
        btnTalepleriGetir.Tag = "ikon:svgimages/business objects/bo_order.svg|28|orijinal";
        btnTalepleriGetir.Text = "Talepleri Getir";

        // btnUrunEkle
        btnUrunEkle.Appearance.BackColor = System.Drawing.Color.FromArgb(198, 219, 239);
        btnUrunEkle.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
        btnUrunEkle.Appearance.ForeColor = System.Drawing.Color.FromArgb(47, 62, 70);
        btnUrunEkle.Appearance.Options.UseBackColor = true;
        btnUrunEkle.Appearance.Options.UseFont = true;
        btnUrunEkle.Appearance.Options.UseForeColor = true;
        btnUrunEkle.Location = new System.Drawing.Point(14, 126);
        btnUrunEkle.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
        btnUrunEkle.Name = "btnUrunEkle";
        btnUrunEkle.Size = new System.Drawing.Size(252, 54);
        btnUrunEkle.TabIndex = 2;
        btnUrunEkle.Tag = "ikon:svgimages/icon builder/actions_add.svg|28|orijinal";
        btnUrunEkle.Text = "Ürün Ekle";

        // btnTart
        btnTart.Appearance.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
        btnTart.Appearance.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
        btnTart.Appearance.ForeColor = System.Drawing.Color.White;
        btnTart.Appearance.Options.UseBackColor = true;
        btnTart.Appearance.Options.UseFont = true;
        btnTart.Appearance.Options.UseForeColor = true;
        btnTart.Location = new System.Drawing.Point(14, 186);
        btnTart.Name = "btnTart";
        btnTart.Size = new System.Drawing.Size(252, 74);
        btnTart.TabIndex = 3;
        btnTart.Text = "TART / SAY";

        // btnMiktar
        btnMiktar.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnMiktar.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        btnMiktar.Appearance.ForeColor = System.Drawing.Color.White;
        btnMiktar.Appearance.Options.UseBackColor = true;
        btnMiktar.Appearance.Options.UseFont = true;
        btnMiktar.Appearance.Options.UseForeColor = true;
        btnMiktar.Location = new System.Drawing.Point(14, 266);
        btnMiktar.Name = "btnMiktar";
        btnMiktar.Size = new System.Drawing.Size(124, 52);
        btnMiktar.TabIndex = 4;
        btnMiktar.Text = "Miktar";

        // btnGeriAl
        btnGeriAl.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnGeriAl.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
        btnGeriAl.Appearance.ForeColor = System.Drawing.Color.White;
        btnGeriAl.Appearance.Options.UseBackColor = true;
        btnGeriAl.Appearance.Options.UseFont = true;
        btnGeriAl.Appearance.Options.UseForeColor = true;
        btnGeriAl.Appearance.Options.UseTextOptions = true;
        btnGeriAl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        btnGeriAl.Location = new System.Drawing.Point(142, 266);
        btnGeriAl.Name = "btnGeriAl";
        btnGeriAl.Size = new System.Drawing.Size(124, 52);
        btnGeriAl.TabIndex = 5;
        btnGeriAl.Text = "Son Tartımı Geri Al";

        // btnSil
        btnSil.Appearance.BackColor = System.Drawing.Color.FromArgb(188, 143, 143);
        btnSil.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        btnSil.Appearance.ForeColor = System.Drawing.Color.White;
        btnSil.Appearance.Options.UseBackColor = true;
        btnSil.Appearance.Options.UseFont = true;
        btnSil.Appearance.Options.UseForeColor = true;
        btnSil.Location = new System.Drawing.Point(14, 324);
        btnSil.Name = "btnSil";
        btnSil.Size = new System.Drawing.Size(124, 52);
        btnSil.TabIndex = 6;
        btnSil.Text = "Sil";

        // btnTemizle
        btnTemizle.Appearance.BackColor = System.Drawing.Color.FromArgb(188, 143, 143);
        btnTemizle.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        btnTemizle.Appearance.ForeColor = System.Drawing.Color.White;
        btnTemizle.Appearance.Options.UseBackColor = true;
        btnTemizle.Appearance.Options.UseFont = true;
        btnTemizle.Appearance.Options.UseForeColor = true;
        btnTemizle.Location = new System.Drawing.Point(142, 324);
        btnTemizle.Name = "btnTemizle";
        btnTemizle.Size = new System.Drawing.Size(124, 52);
        btnTemizle.TabIndex = 7;
        btnTemizle.Text = "Temizle";

        // btnHavuz
        btnHavuz.Appearance.BackColor = System.Drawing.Color.FromArgb(106, 27, 154);
        btnHavuz.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        btnHavuz.Appearance.ForeColor = System.Drawing.Color.White;
        btnHavuz.Appearance.Options.UseBackColor = true;
        btnHavuz.Appearance.Options.UseFont = true;
        btnHavuz.Appearance.Options.UseForeColor = true;
        btnHavuz.Location = new System.Drawing.Point(14, 382);
        btnHavuz.Name = "btnHavuz";
        btnHavuz.Size = new System.Drawing.Size(252, 48);
        btnHavuz.TabIndex = 9;
        btnHavuz.Tag = "ikon:svgimages/outlook inspired/products.svg|26";
        btnHavuz.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
        btnHavuz.Text = "Sevk Havuzu";

        // btnSevkYazdir
        btnSevkYazdir.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        btnSevkYazdir.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 105, 92);
        btnSevkYazdir.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
        btnSevkYazdir.Appearance.ForeColor = System.Drawing.Color.White;
        btnSevkYazdir.Appearance.Options.UseBackColor = true;
        btnSevkYazdir.Appearance.Options.UseFont = true;
        btnSevkYazdir.Appearance.Options.UseForeColor = true;
        btnSevkYazdir.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
        btnSevkYazdir.Location = new System.Drawing.Point(14, 436);
        btnSevkYazdir.Name = "btnSevkYazdir";
        btnSevkYazdir.Size = new System.Drawing.Size(252, 50);
        btnSevkYazdir.TabIndex = 10;
        btnSevkYazdir.Tag = "ikon:svgimages/print/print.svg|28";
        btnSevkYazdir.Text = "SEVK ET + YAZDIR";

        // btnSevkEt
        btnSevkEt.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        btnSevkEt.Appearance.BackColor = System.Drawing.Color.FromArgb(220, 20, 60);
        btnSevkEt.Appearance.Font = new System.Drawing.Font("Segoe UI", 22F, System.Drawing.FontStyle.Bold);
        btnSevkEt.Appearance.ForeColor = System.Drawing.Color.White;
        btnSevkEt.Appearance.Options.UseBackColor = true;
        btnSevkEt.Appearance.Options.UseFont = true;
        btnSevkEt.Appearance.Options.UseForeColor = true;
        btnSevkEt.Location = new System.Drawing.Point(14, 491);
        btnSevkEt.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
        btnSevkEt.Name = "btnSevkEt";
        btnSevkEt.Size = new System.Drawing.Size(252, 96);
        btnSevkEt.TabIndex = 8;
        btnSevkEt.Tag = "ikon:svgimages/icon builder/shopping_delivery.svg|40";
        btnSevkEt.Text = "SEVK ET";

        // pnlAlt
        pnlAlt.Controls.Add(lblToplam);
        pnlAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
        pnlAlt.Location = new System.Drawing.Point(0, 681);
        pnlAlt.Name = "pnlAlt";
        pnlAlt.Size = new System.Drawing.Size(1070, 48);
        pnlAlt.TabIndex = 3;

        // lblToplam
        lblToplam.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 14F, System.Drawing.FontStyle.Bold);
        lblToplam.Appearance.Options.UseFont = true;
        lblToplam.Location = new System.Drawing.Point(24, 11);
        lblToplam.Name = "lblToplam";
        lblToplam.Size = new System.Drawing.Size(60, 25);
        lblToplam.TabIndex = 0;
        lblToplam.Text = "0 satır";

        // gridSevk
        gridSevk.Dock = System.Windows.Forms.DockStyle.Fill;
        gridSevk.Location = new System.Drawing.Point(0, 128);
        gridSevk.MainView = gvSevk;
        gridSevk.Name = "gridSevk";
        gridSevk.RepositoryItems.AddRange(new RepositoryItem[] { repSec });
        gridSevk.Size = new System.Drawing.Size(1070, 553);
        gridSevk.TabIndex = 1;
        gridSevk.ViewCollection.AddRange(new BaseView[] { gvSevk });

        // gvSevk
        gvSevk.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
        gvSevk.Appearance.HeaderPanel.Options.UseFont = true;
        gvSevk.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 15F);
        gvSevk.Appearance.Row.Options.UseFont = true;
        gvSevk.Columns.AddRange(new[] { colSec, colTarih, colPersonel, colUrun, colLot, colTalep, colMiktar, colBirim, colTepsi, colDurum, colStok, colKod });
        gvSevk.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        gvSevk.GridControl = gridSevk;
        gvSevk.Name = "gvSevk";
        gvSevk.OptionsBehavior.Editable = false;
        gvSevk.OptionsBehavior.ReadOnly = true;
        gvSevk.OptionsCustomization.AllowGroup = false;
        gvSevk.OptionsCustomization.AllowSort = false;
        gvSevk.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvSevk.OptionsView.ShowGroupPanel = false;
        gvSevk.OptionsView.ShowIndicator = false;
        gvSevk.RowHeight = 52;

        // colSec
        colSec.AppearanceHeader.Options.UseTextOptions = true;
        colSec.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        colSec.Caption = "Seç";
        colSec.ColumnEdit = repSec;
        colSec.FieldName = "Secili";
        colSec.Name = "colSec";
        colSec.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        colSec.OptionsColumn.FixedWidth = true;
        colSec.ToolTip = "TART / SAY yalnız seçili satırları sırayla dolaşır; seçim yoksa tüm listeyi";
        colSec.Visible = true;
        colSec.VisibleIndex = 0;
        colSec.Width = 60;

        // repSec
        repSec.AutoHeight = false;
        repSec.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgToggle1;
        repSec.CheckBoxOptions.SvgImageSize = new System.Drawing.Size(30, 30);
        repSec.Name = "repSec";

        // colTarih
        colTarih.Caption = "Tarih";
        colTarih.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
        colTarih.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        colTarih.FieldName = "Tarih";
        colTarih.Name = "colTarih";
        colTarih.ToolTip = "Talebin tarihi; talepsiz satırda listeye eklendiği an";
        colTarih.Visible = true;
        colTarih.VisibleIndex = 1;
        colTarih.Width = 150;

        // colPersonel
        colPersonel.Caption = "Talep Eden";
        colPersonel.FieldName = "Personel";
        colPersonel.Name = "colPersonel";
        colPersonel.ToolTip = "Talebi RALVANOR/POS'ta giren kullanıcı; talepsiz satırda boş";
        colPersonel.Visible = true;
        colPersonel.VisibleIndex = 2;
        colPersonel.Width = 150;

        // colUrun
        colUrun.AppearanceCell.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Bold);
        colUrun.AppearanceCell.Options.UseFont = true;
        colUrun.Caption = "Ürün";
        colUrun.FieldName = "Urun";
        colUrun.Name = "colUrun";
        colUrun.Visible = true;
        colUrun.VisibleIndex = 3;
        colUrun.Width = 280;

        // colLot
        colLot.Caption = "Lot";
        colLot.FieldName = "Lot";
        colLot.Name = "colLot";
        colLot.ToolTip = "Parti/lot (PARTINO): havuzdan gelen tepsinin üretim lotu; elle tartılanda kaynaktaki son üretim lotu";
        colLot.Visible = true;
        colLot.VisibleIndex = 4;
        colLot.Width = 120;

        // colTalep
        colTalep.Caption = "Talep (kalan)";
        colTalep.FieldName = "TalepMetni";
        colTalep.Name = "colTalep";
        colTalep.Visible = true;
        colTalep.VisibleIndex = 5;
        colTalep.Width = 130;

        // colMiktar
        colMiktar.AppearanceCell.Font = new System.Drawing.Font("Segoe UI", 17F, System.Drawing.FontStyle.Bold);
        colMiktar.AppearanceCell.Options.UseFont = true;
        colMiktar.Caption = "Gönderilecek";
        colMiktar.DisplayFormat.FormatString = "#,0.000";
        colMiktar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colMiktar.FieldName = "Miktar";
        colMiktar.Name = "colMiktar";
        colMiktar.Visible = true;
        colMiktar.VisibleIndex = 6;
        colMiktar.Width = 150;

        // colBirim
        colBirim.Caption = "Birim";
        colBirim.FieldName = "Birim";
        colBirim.Name = "colBirim";
        colBirim.Visible = true;
        colBirim.VisibleIndex = 7;
        colBirim.Width = 70;

        // colStok
        colStok.Caption = "Stok";
        colStok.DisplayFormat.FormatString = "#,0.###";
        colStok.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colStok.FieldName = "Stok";
        colStok.Name = "colStok";
        colStok.ToolTip = "Kaynak lokasyondaki stok";
        colStok.Visible = true;
        colStok.VisibleIndex = 10;
        colStok.Width = 100;

        // colTepsi
        colTepsi.Caption = "Tartım";
        colTepsi.FieldName = "TepsiSayisi";
        colTepsi.Name = "colTepsi";
        colTepsi.ToolTip = "Kaç tepsi tartıldı";
        colTepsi.Visible = true;
        colTepsi.VisibleIndex = 8;
        colTepsi.Width = 70;

        // colDurum
        colDurum.Caption = "Durum";
        colDurum.FieldName = "Durum";
        colDurum.Name = "colDurum";
        colDurum.Visible = true;
        colDurum.VisibleIndex = 9;
        colDurum.Width = 150;

        // colKod
        colKod.Caption = "Kod";
        colKod.FieldName = "Kod";
        colKod.Name = "colKod";
        colKod.Visible = true;
        colKod.VisibleIndex = 11;
        colKod.Width = 120;

        // SevkForm
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1350, 729);
        Controls.Add(gridSevk);
        Controls.Add(pnlAlt);
        Controls.Add(pnlTuslar);
        Controls.Add(pnlUst);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        KeyPreview = true;
        Name = "SevkForm";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "Lokasyona Sevk";
        WindowState = System.Windows.Forms.FormWindowState.Maximized;

        ((System.ComponentModel.ISupportInitialize)pnlUst).EndInit();
        pnlUst.ResumeLayout(false);
        pnlUst.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)lkpSube.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)pnlTuslar).EndInit();
        pnlTuslar.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)txtBarkod.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)pnlAlt).EndInit();
        pnlAlt.ResumeLayout(false);
        pnlAlt.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)gridSevk).EndInit();
        ((System.ComponentModel.ISupportInitialize)gvSevk).EndInit();
        ((System.ComponentModel.ISupportInitialize)repSec).EndInit();
        ResumeLayout(false);
    }

    #endregion
}
