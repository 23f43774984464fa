using System.Drawing;

namespace WelbeVan.Forms;

partial class UretimeBaslaForm
{
    private System.ComponentModel.IContainer? components;
    private DevExpress.XtraEditors.PanelControl pnlUst = null!;
    private DevExpress.XtraEditors.PanelControl pnlUstCizgi = null!;
    private DevExpress.XtraEditors.LabelControl lblBaslik = null!;
    private DevExpress.XtraEditors.LabelControl lblBilgi = null!;
    private DevExpress.XtraEditors.LookUpEdit lkpProje = null!;
    private DevExpress.XtraEditors.LabelControl lblSaat = null!;
    private DevExpress.XtraEditors.SimpleButton btnKapat = null!;
    private DevExpress.XtraEditors.XtraScrollableControl pnlIslem = null!;
    private DevExpress.XtraEditors.SimpleButton btnMiktar = null!;
    private DevExpress.XtraEditors.SimpleButton btnSil = null!;
    private DevExpress.XtraEditors.SimpleButton btnTart = null!;
    private DevExpress.XtraEditors.SimpleButton btnGeriAl = null!;
    private DevExpress.XtraEditors.SimpleButton btnTemizle = null!;
    private DevExpress.XtraEditors.SimpleButton btnListedenSec = null!;
    private DevExpress.XtraEditors.SimpleButton btnNot = null!;
    private DevExpress.XtraEditors.SimpleButton btnUretHavuz = null!;
    private DevExpress.XtraEditors.PanelControl pnlListeDis = null!;
    private DevExpress.XtraEditors.PanelControl pnlKart = null!;
    private DevExpress.XtraEditors.PanelControl pnlBarkod = null!;
    private DevExpress.XtraEditors.TextEdit txtBarkod = null!;
    private DevExpress.XtraGrid.GridControl grdListe = null!;
    private DevExpress.XtraGrid.Views.Grid.GridView gvListe = null!;
    private DevExpress.XtraGrid.Columns.GridColumn colUrun = null!;
    private DevExpress.XtraGrid.Columns.GridColumn colMiktar = null!;
    private DevExpress.XtraGrid.Columns.GridColumn colHedef = null!;
    private DevExpress.XtraGrid.Columns.GridColumn colBirim = null!;
    private DevExpress.XtraGrid.Columns.GridColumn colDurum = null!;
    private DevExpress.XtraEditors.PanelControl pnlAlt = null!;
    private DevExpress.XtraEditors.LabelControl lblToplam = null!;
    private DevExpress.XtraEditors.SimpleButton btnUret = null!;
    private DevExpress.XtraEditors.LabelControl lblDurum = null!;
    private DevExpress.XtraEditors.XtraScrollableControl pnlGruplar = null!;
    private DevExpress.XtraEditors.PanelControl pnlUrunler = null!;
    private DevExpress.XtraEditors.LabelControl lblBosTuslar = null!;
    private DevExpress.XtraEditors.TileControl tileUrunler = null!;
    private DevExpress.XtraEditors.TileGroup tileGrubu = null!;
    private DevExpress.XtraBars.BarManager barYonetici = null!;
    private DevExpress.XtraBars.Bar barDurum = null!;
    private DevExpress.XtraBars.BarStaticItem durumPersonel = null!;
    private DevExpress.XtraBars.BarStaticItem durumLokasyon = null!;
    private DevExpress.XtraBars.BarStaticItem durumIstasyon = null!;
    private DevExpress.XtraBars.BarStaticItem durumVeritabani = null!;
    private DevExpress.XtraBars.BarStaticItem durumSurum = null!;
    private DevExpress.XtraBars.BarStaticItem durumTarih = null!;
    private DevExpress.XtraBars.BarDockControl barDockControlTop = null!;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom = null!;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft = null!;
    private DevExpress.XtraBars.BarDockControl barDockControlRight = null!;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        pnlUst = new DevExpress.XtraEditors.PanelControl();
        pnlUstCizgi = new DevExpress.XtraEditors.PanelControl();
        lblBaslik = new DevExpress.XtraEditors.LabelControl();
        lblBilgi = new DevExpress.XtraEditors.LabelControl();
        lkpProje = new DevExpress.XtraEditors.LookUpEdit();
        lblSaat = new DevExpress.XtraEditors.LabelControl();
        btnKapat = new DevExpress.XtraEditors.SimpleButton();
        pnlIslem = new DevExpress.XtraEditors.XtraScrollableControl();
        btnMiktar = new DevExpress.XtraEditors.SimpleButton();
        btnSil = new DevExpress.XtraEditors.SimpleButton();
        btnTart = new DevExpress.XtraEditors.SimpleButton();
        btnGeriAl = new DevExpress.XtraEditors.SimpleButton();
        btnTemizle = new DevExpress.XtraEditors.SimpleButton();
        btnListedenSec = new DevExpress.XtraEditors.SimpleButton();
        btnNot = new DevExpress.XtraEditors.SimpleButton();
        btnUretHavuz = new DevExpress.XtraEditors.SimpleButton();
        pnlListeDis = new DevExpress.XtraEditors.PanelControl();
        pnlKart = new DevExpress.XtraEditors.PanelControl();
        pnlBarkod = new DevExpress.XtraEditors.PanelControl();
        txtBarkod = new DevExpress.XtraEditors.TextEdit();
        grdListe = new DevExpress.XtraGrid.GridControl();
        gvListe = new DevExpress.XtraGrid.Views.Grid.GridView();
        colUrun = new DevExpress.XtraGrid.Columns.GridColumn();
        colMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
        colHedef = new DevExpress.XtraGrid.Columns.GridColumn();
        colBirim = new DevExpress.XtraGrid.Columns.GridColumn();
        colDurum = new DevExpress.XtraGrid.Columns.GridColumn();
        pnlAlt = new DevExpress.XtraEditors.PanelControl();
        lblToplam = new DevExpress.XtraEditors.LabelControl();
        btnUret = new DevExpress.XtraEditors.SimpleButton();
        lblDurum = new DevExpress.XtraEditors.LabelControl();
        pnlGruplar = new DevExpress.XtraEditors.XtraScrollableControl();
        pnlUrunler = new DevExpress.XtraEditors.PanelControl();
        lblBosTuslar = new DevExpress.XtraEditors.LabelControl();
        tileUrunler = new DevExpress.XtraEditors.TileControl();
        tileGrubu = new DevExpress.XtraEditors.TileGroup();
        barYonetici = new DevExpress.XtraBars.BarManager(components);
        barDurum = new DevExpress.XtraBars.Bar();
        durumPersonel = new DevExpress.XtraBars.BarStaticItem();
        durumLokasyon = new DevExpress.XtraBars.BarStaticItem();
        durumIstasyon = new DevExpress.XtraBars.BarStaticItem();
        durumVeritabani = new DevExpress.XtraBars.BarStaticItem();
        durumSurum = new DevExpress.XtraBars.BarStaticItem();
        durumTarih = new DevExpress.XtraBars.BarStaticItem();
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        ((System.ComponentModel.ISupportInitialize)pnlUst).BeginInit();
        pnlUst.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pnlUstCizgi).BeginInit();
        pnlUstCizgi.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)lkpProje.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pnlListeDis).BeginInit();
        pnlListeDis.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pnlKart).BeginInit();
        pnlKart.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pnlBarkod).BeginInit();
        pnlBarkod.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)txtBarkod.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)grdListe).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gvListe).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pnlAlt).BeginInit();
        pnlAlt.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pnlUrunler).BeginInit();
        pnlUrunler.SuspendLayout();
        pnlIslem.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)barYonetici).BeginInit();
        SuspendLayout();
        // 
        // pnlUst
        // 
        pnlUst.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        pnlUst.Dock = System.Windows.Forms.DockStyle.Top;
        pnlUst.Name = "pnlUst";
        pnlUst.Size = new System.Drawing.Size(1350, 84);
        pnlUst.Appearance.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
        pnlUst.Appearance.Options.UseBackColor = true;
        pnlUst.Location = new System.Drawing.Point(0, 0);
        pnlUst.TabIndex = 4;
        pnlUst.Controls.Add(btnKapat);
        pnlUst.Controls.Add(lblSaat);
        pnlUst.Controls.Add(lkpProje);
        pnlUst.Controls.Add(lblBilgi);
        pnlUst.Controls.Add(lblBaslik);
        pnlUst.Controls.Add(pnlUstCizgi);
        // 
        // pnlUstCizgi
        // 
        pnlUstCizgi.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        pnlUstCizgi.Dock = System.Windows.Forms.DockStyle.Bottom;
        pnlUstCizgi.Name = "pnlUstCizgi";
        pnlUstCizgi.Size = new System.Drawing.Size(1350, 3);
        pnlUstCizgi.Appearance.BackColor = System.Drawing.Color.FromArgb(220, 20, 60);
        pnlUstCizgi.Appearance.Options.UseBackColor = true;
        pnlUstCizgi.Location = new System.Drawing.Point(0, 81);
        pnlUstCizgi.TabIndex = 0;
        // 
        // lblBaslik
        // 
        lblBaslik.AllowHtmlString = true;
        lblBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 22F, FontStyle.Bold);
        lblBaslik.Appearance.ForeColor = System.Drawing.Color.White;
        lblBaslik.Appearance.Options.UseFont = true;
        lblBaslik.Appearance.Options.UseForeColor = true;
        lblBaslik.Location = new System.Drawing.Point(24, 10);
        lblBaslik.Name = "lblBaslik";
        lblBaslik.TabIndex = 1;
        lblBaslik.Text = "Üretim<color=#DC143C>12</color>";
        // 
        // lblBilgi
        // 
        lblBilgi.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
        lblBilgi.Appearance.ForeColor = System.Drawing.Color.FromArgb(181, 181, 181);
        lblBilgi.Appearance.Options.UseFont = true;
        lblBilgi.Appearance.Options.UseForeColor = true;
        lblBilgi.Location = new System.Drawing.Point(220, 30);
        lblBilgi.Name = "lblBilgi";
        lblBilgi.TabIndex = 2;
        lblBilgi.Text = "Proje:";
        // 
        // lkpProje
        // 
        lkpProje.Location = new System.Drawing.Point(290, 22);
        lkpProje.Name = "lkpProje";
        lkpProje.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, FontStyle.Bold);
        lkpProje.Properties.Appearance.Options.UseFont = true;
        lkpProje.Properties.AppearanceDropDown.Font = new System.Drawing.Font("Segoe UI", 15F);
        lkpProje.Properties.AppearanceDropDown.Options.UseFont = true;
        lkpProje.Properties.AutoHeight = false;
        lkpProje.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        lkpProje.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Ad", "Proje") });
        lkpProje.Properties.DisplayMember = "Ad";
        lkpProje.Properties.DropDownRows = 12;
        lkpProje.Properties.NullText = "Proje seçin";
        lkpProje.Properties.PopupWidth = 360;
        lkpProje.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
        lkpProje.Properties.ShowFooter = false;
        lkpProje.Properties.ShowHeader = false;
        lkpProje.Properties.ValueMember = "Id";
        lkpProje.Size = new System.Drawing.Size(320, 40);
        lkpProje.TabIndex = 3;
        lkpProje.TabStop = false;
        // 
        // lblSaat
        // 
        lblSaat.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 22F, FontStyle.Bold);
        lblSaat.Appearance.ForeColor = System.Drawing.Color.White;
        lblSaat.Appearance.Options.UseFont = true;
        lblSaat.Appearance.Options.UseForeColor = true;
        lblSaat.Appearance.Options.UseTextOptions = true;
        lblSaat.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        lblSaat.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblSaat.Location = new System.Drawing.Point(1050, 16);
        lblSaat.Name = "lblSaat";
        lblSaat.Size = new System.Drawing.Size(120, 50);
        lblSaat.Text = "00:00";
        lblSaat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        lblSaat.TabIndex = 4;
        // 
        // btnKapat
        // 
        btnKapat.Appearance.BackColor = System.Drawing.Color.FromArgb(220, 20, 60);
        btnKapat.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, FontStyle.Bold);
        btnKapat.Appearance.ForeColor = System.Drawing.Color.White;
        btnKapat.Appearance.Options.UseBackColor = true;
        btnKapat.Appearance.Options.UseFont = true;
        btnKapat.Appearance.Options.UseForeColor = true;
        btnKapat.Location = new System.Drawing.Point(1184, 10);
        btnKapat.Name = "btnKapat";
        btnKapat.Size = new System.Drawing.Size(150, 64);
        btnKapat.Tag = "ikon:svgimages/xaf/action_exit.svg|24";
        btnKapat.Text = "Kapat";
        btnKapat.AllowFocus = false;
        btnKapat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnKapat.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
        btnKapat.TabIndex = 5;
        // 
        // pnlIslem
        // 
        pnlIslem.Appearance.BackColor = System.Drawing.Color.FromArgb(139, 26, 26);
        pnlIslem.Appearance.Options.UseBackColor = true;
        pnlIslem.AutoScroll = true;
        pnlIslem.Dock = System.Windows.Forms.DockStyle.Left;
        pnlIslem.Location = new System.Drawing.Point(0, 84);
        pnlIslem.Name = "pnlIslem";
        pnlIslem.Size = new System.Drawing.Size(150, 645);
        pnlIslem.TabIndex = 3;
        pnlIslem.Controls.Add(btnTart);
        pnlIslem.Controls.Add(btnMiktar);
        pnlIslem.Controls.Add(btnGeriAl);
        pnlIslem.Controls.Add(btnSil);
        pnlIslem.Controls.Add(btnTemizle);
        pnlIslem.Controls.Add(btnListedenSec);
        pnlIslem.Controls.Add(btnNot);
        pnlIslem.Controls.Add(btnUretHavuz);
        // 
        // btnTart
        // 
        btnTart.Appearance.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
        btnTart.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        btnTart.Appearance.ForeColor = System.Drawing.Color.White;
        btnTart.Appearance.Options.UseBackColor = true;
        btnTart.Appearance.Options.UseFont = true;
        btnTart.Appearance.Options.UseForeColor = true;
        btnTart.Location = new System.Drawing.Point(0, 0);
        btnTart.Name = "btnTart";
        btnTart.Size = new System.Drawing.Size(150, 91);
        btnTart.Tag = "ikon:svgimages/icon builder/business_target.svg|34";
        btnTart.Text = "TART";
        btnTart.AllowFocus = false;
        btnTart.Appearance.Options.UseTextOptions = true;
        btnTart.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        btnTart.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        btnTart.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        btnTart.TabIndex = 5;
        // 
        // btnGeriAl
        // 
        btnGeriAl.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnGeriAl.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        btnGeriAl.Appearance.ForeColor = System.Drawing.Color.White;
        btnGeriAl.Appearance.Options.UseBackColor = true;
        btnGeriAl.Appearance.Options.UseFont = true;
        btnGeriAl.Appearance.Options.UseForeColor = true;
        btnGeriAl.Location = new System.Drawing.Point(0, 184);
        btnGeriAl.Name = "btnGeriAl";
        btnGeriAl.Size = new System.Drawing.Size(150, 91);
        btnGeriAl.Tag = "ikon:svgimages/icon builder/actions_rollback.svg|34";
        btnGeriAl.Text = "Son Ekleneni Geri Al";
        btnGeriAl.AllowFocus = false;
        btnGeriAl.Appearance.Options.UseTextOptions = true;
        btnGeriAl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        btnGeriAl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        btnGeriAl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        btnGeriAl.TabIndex = 6;
        // 
        // btnMiktar
        // 
        btnMiktar.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnMiktar.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        btnMiktar.Appearance.ForeColor = System.Drawing.Color.White;
        btnMiktar.Appearance.Options.UseBackColor = true;
        btnMiktar.Appearance.Options.UseFont = true;
        btnMiktar.Appearance.Options.UseForeColor = true;
        btnMiktar.Location = new System.Drawing.Point(0, 92);
        btnMiktar.Name = "btnMiktar";
        btnMiktar.Size = new System.Drawing.Size(150, 91);
        btnMiktar.Tag = "ikon:svgimages/icon builder/actions_edit.svg|34";
        btnMiktar.Text = "Miktar";
        btnMiktar.AllowFocus = false;
        btnMiktar.Appearance.Options.UseTextOptions = true;
        btnMiktar.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        btnMiktar.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        btnMiktar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        btnMiktar.TabIndex = 0;
        // 
        // btnSil
        // 
        btnSil.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnSil.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        btnSil.Appearance.ForeColor = System.Drawing.Color.White;
        btnSil.Appearance.Options.UseBackColor = true;
        btnSil.Appearance.Options.UseFont = true;
        btnSil.Appearance.Options.UseForeColor = true;
        btnSil.Location = new System.Drawing.Point(0, 276);
        btnSil.Name = "btnSil";
        btnSil.Size = new System.Drawing.Size(150, 91);
        btnSil.Tag = "ikon:svgimages/icon builder/actions_trash.svg|34";
        btnSil.Text = "Satır Sil";
        btnSil.AllowFocus = false;
        btnSil.Appearance.Options.UseTextOptions = true;
        btnSil.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        btnSil.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        btnSil.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        btnSil.TabIndex = 1;
        // 
        // btnTemizle
        // 
        btnTemizle.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnTemizle.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        btnTemizle.Appearance.ForeColor = System.Drawing.Color.White;
        btnTemizle.Appearance.Options.UseBackColor = true;
        btnTemizle.Appearance.Options.UseFont = true;
        btnTemizle.Appearance.Options.UseForeColor = true;
        btnTemizle.Location = new System.Drawing.Point(0, 368);
        btnTemizle.Name = "btnTemizle";
        btnTemizle.Size = new System.Drawing.Size(150, 91);
        btnTemizle.Tag = "ikon:svgimages/icon builder/actions_clear.svg|34";
        btnTemizle.Text = "Üretim İptal";
        btnTemizle.AllowFocus = false;
        btnTemizle.Appearance.Options.UseTextOptions = true;
        btnTemizle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        btnTemizle.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        btnTemizle.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        btnTemizle.TabIndex = 2;
        // 
        // btnListedenSec
        // 
        btnListedenSec.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnListedenSec.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        btnListedenSec.Appearance.ForeColor = System.Drawing.Color.White;
        btnListedenSec.Appearance.Options.UseBackColor = true;
        btnListedenSec.Appearance.Options.UseFont = true;
        btnListedenSec.Appearance.Options.UseForeColor = true;
        btnListedenSec.Location = new System.Drawing.Point(0, 460);
        btnListedenSec.Name = "btnListedenSec";
        btnListedenSec.Size = new System.Drawing.Size(150, 91);
        btnListedenSec.Tag = "ikon:svgimages/icon builder/actions_find.svg|34";
        btnListedenSec.Text = "Listeden Seç";
        btnListedenSec.AllowFocus = false;
        btnListedenSec.Appearance.Options.UseTextOptions = true;
        btnListedenSec.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        btnListedenSec.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        btnListedenSec.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        btnListedenSec.TabIndex = 3;
        // 
        // btnNot
        // 
        btnNot.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnNot.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        btnNot.Appearance.ForeColor = System.Drawing.Color.White;
        btnNot.Appearance.Options.UseBackColor = true;
        btnNot.Appearance.Options.UseFont = true;
        btnNot.Appearance.Options.UseForeColor = true;
        btnNot.Location = new System.Drawing.Point(0, 552);
        btnNot.Name = "btnNot";
        btnNot.Size = new System.Drawing.Size(150, 91);
        btnNot.Tag = "ikon:svgimages/business objects/bo_note.svg|34";
        btnNot.Text = "Üretim Notu";
        btnNot.AllowFocus = false;
        btnNot.Appearance.Options.UseTextOptions = true;
        btnNot.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        btnNot.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        btnNot.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        btnNot.TabIndex = 4;
        // 
        // btnUretHavuz
        // 
        btnUretHavuz.Appearance.BackColor = System.Drawing.Color.FromArgb(220, 20, 60);
        btnUretHavuz.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        btnUretHavuz.Appearance.ForeColor = System.Drawing.Color.White;
        btnUretHavuz.Appearance.Options.UseBackColor = true;
        btnUretHavuz.Appearance.Options.UseFont = true;
        btnUretHavuz.Appearance.Options.UseForeColor = true;
        btnUretHavuz.Location = new System.Drawing.Point(0, 644);
        btnUretHavuz.Name = "btnUretHavuz";
        btnUretHavuz.Size = new System.Drawing.Size(150, 91);
        btnUretHavuz.Tag = "ikon:svgimages/icon builder/shopping_delivery.svg|34";
        btnUretHavuz.Text = "ÜRET + Sevk Havuzu";
        btnUretHavuz.AllowFocus = false;
        btnUretHavuz.Appearance.Options.UseTextOptions = true;
        btnUretHavuz.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        btnUretHavuz.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        btnUretHavuz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        btnUretHavuz.TabIndex = 7;
        // 
        // pnlListeDis
        // 
        pnlListeDis.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        pnlListeDis.Dock = System.Windows.Forms.DockStyle.Left;
        pnlListeDis.TabIndex = 2;
        pnlListeDis.Appearance.BackColor = System.Drawing.Color.FromArgb(39, 39, 39);
        pnlListeDis.Appearance.Options.UseBackColor = true;
        pnlListeDis.Location = new System.Drawing.Point(150, 84);
        pnlListeDis.Name = "pnlListeDis";
        pnlListeDis.Size = new System.Drawing.Size(432, 645);
        pnlListeDis.Padding = new System.Windows.Forms.Padding(12);
        pnlListeDis.Controls.Add(pnlKart);
        // 
        // pnlKart
        // 
        pnlKart.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        pnlKart.Dock = System.Windows.Forms.DockStyle.Fill;
        pnlKart.Location = new System.Drawing.Point(12, 12);
        pnlKart.Name = "pnlKart";
        pnlKart.Size = new System.Drawing.Size(408, 621);
        pnlKart.Padding = new System.Windows.Forms.Padding(10);
        pnlKart.Appearance.BackColor = System.Drawing.Color.White;
        pnlKart.Appearance.BorderColor = System.Drawing.Color.FromArgb(220, 20, 60);
        pnlKart.Appearance.Options.UseBackColor = true;
        pnlKart.Appearance.Options.UseBorderColor = true;
        pnlKart.TabIndex = 0;
        pnlKart.Controls.Add(grdListe);
        pnlKart.Controls.Add(pnlAlt);
        pnlKart.Controls.Add(pnlBarkod);
        // 
        // pnlBarkod
        // 
        pnlBarkod.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        pnlBarkod.Dock = System.Windows.Forms.DockStyle.Top;
        pnlBarkod.Name = "pnlBarkod";
        pnlBarkod.Size = new System.Drawing.Size(386, 74);
        pnlBarkod.Appearance.BackColor = System.Drawing.Color.White;
        pnlBarkod.Appearance.Options.UseBackColor = true;
        pnlBarkod.Location = new System.Drawing.Point(12, 12);
        pnlBarkod.TabIndex = 2;
        pnlBarkod.Controls.Add(txtBarkod);
        // 
        // txtBarkod
        // 
        txtBarkod.Dock = System.Windows.Forms.DockStyle.Top;
        txtBarkod.Location = new System.Drawing.Point(0, 0);
        txtBarkod.Name = "txtBarkod";
        txtBarkod.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
        txtBarkod.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(220, 20, 60);
        txtBarkod.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 22F, FontStyle.Bold);
        txtBarkod.Properties.Appearance.ForeColor = System.Drawing.Color.White;
        txtBarkod.Properties.Appearance.Options.UseBackColor = true;
        txtBarkod.Properties.Appearance.Options.UseBorderColor = true;
        txtBarkod.Properties.Appearance.Options.UseFont = true;
        txtBarkod.Properties.Appearance.Options.UseForeColor = true;
        txtBarkod.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
        txtBarkod.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.FromArgb(220, 20, 60);
        txtBarkod.Properties.AppearanceFocused.Font = new System.Drawing.Font("Segoe UI", 22F, FontStyle.Bold);
        txtBarkod.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.White;
        txtBarkod.Properties.AppearanceFocused.Options.UseBackColor = true;
        txtBarkod.Properties.AppearanceFocused.Options.UseBorderColor = true;
        txtBarkod.Properties.AppearanceFocused.Options.UseFont = true;
        txtBarkod.Properties.AppearanceFocused.Options.UseForeColor = true;
        txtBarkod.Properties.AutoHeight = false;
        txtBarkod.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        txtBarkod.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
        txtBarkod.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
        txtBarkod.Properties.MaxLength = 30;
        txtBarkod.Size = new System.Drawing.Size(386, 60);
        txtBarkod.TabIndex = 0;
        // 
        // grdListe
        // 
        grdListe.MainView = gvListe;
        grdListe.Name = "grdListe";
        grdListe.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvListe });
        grdListe.Dock = System.Windows.Forms.DockStyle.Fill;
        grdListe.Location = new System.Drawing.Point(12, 86);
        grdListe.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
        grdListe.LookAndFeel.UseDefaultLookAndFeel = false;
        grdListe.Size = new System.Drawing.Size(386, 323);
        grdListe.TabIndex = 0;
        // 
        // gvListe
        // 
        gvListe.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colUrun, colMiktar, colHedef, colBirim, colDurum });
        gvListe.GridControl = grdListe;
        gvListe.Name = "gvListe";
        gvListe.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        gvListe.Appearance.HeaderPanel.Options.UseFont = true;
        gvListe.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 15F);
        gvListe.Appearance.Row.Options.UseFont = true;
        gvListe.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        gvListe.OptionsBehavior.Editable = false;
        gvListe.OptionsDetail.EnableMasterViewMode = false;
        gvListe.OptionsBehavior.ReadOnly = true;
        gvListe.OptionsCustomization.AllowGroup = false;
        gvListe.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvListe.OptionsView.ShowGroupPanel = false;
        gvListe.OptionsView.ShowIndicator = false;
        gvListe.RowHeight = 56;
        gvListe.Appearance.Empty.BackColor = System.Drawing.Color.White;
        gvListe.Appearance.Empty.ForeColor = System.Drawing.Color.FromArgb(31, 38, 51);
        gvListe.Appearance.Empty.Options.UseBackColor = true;
        gvListe.Appearance.Empty.Options.UseForeColor = true;
        gvListe.Appearance.Row.BackColor = System.Drawing.Color.White;
        gvListe.Appearance.Row.ForeColor = System.Drawing.Color.FromArgb(31, 38, 51);
        gvListe.Appearance.Row.Options.UseBackColor = true;
        gvListe.Appearance.Row.Options.UseForeColor = true;
        gvListe.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
        gvListe.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.FromArgb(111, 111, 111);
        gvListe.Appearance.HeaderPanel.Options.UseBackColor = true;
        gvListe.Appearance.HeaderPanel.Options.UseForeColor = true;
        gvListe.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(253, 236, 236);
        gvListe.Appearance.FocusedRow.ForeColor = System.Drawing.Color.FromArgb(31, 38, 51);
        gvListe.Appearance.FocusedRow.Options.UseBackColor = true;
        gvListe.Appearance.FocusedRow.Options.UseForeColor = true;
        gvListe.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(253, 236, 236);
        gvListe.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(31, 38, 51);
        gvListe.Appearance.HideSelectionRow.Options.UseBackColor = true;
        gvListe.Appearance.HideSelectionRow.Options.UseForeColor = true;
        gvListe.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
        gvListe.Appearance.HorzLine.Options.UseBackColor = true;
        gvListe.OptionsView.EnableAppearanceEvenRow = false;
        gvListe.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
        // 
        // colUrun
        // 
        colUrun.Caption = "Ürün";
        colUrun.FieldName = "Urun";
        colUrun.Name = "colUrun";
        colUrun.Visible = true;
        colUrun.VisibleIndex = 0;
        colUrun.Width = 260;
        // 
        // colMiktar
        // 
        colMiktar.Caption = "Miktar";
        colMiktar.DisplayFormat.FormatString = "#,0.###";
        colMiktar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colMiktar.FieldName = "Miktar";
        colMiktar.Name = "colMiktar";
        colMiktar.Visible = true;
        colMiktar.VisibleIndex = 1;
        colMiktar.Width = 100;
        colMiktar.AppearanceCell.Font = new System.Drawing.Font("Segoe UI", 15F, FontStyle.Bold);
        colMiktar.AppearanceCell.Options.UseFont = true;
        colMiktar.AppearanceCell.Options.UseTextOptions = true;
        colMiktar.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        // 
        // colHedef
        // 
        colHedef.Caption = "Hedef";
        colHedef.DisplayFormat.FormatString = "#,0.###";
        colHedef.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        colHedef.FieldName = "Hedef";
        colHedef.Name = "colHedef";
        colHedef.Width = 90;
        colHedef.AppearanceCell.Font = new System.Drawing.Font("Segoe UI", 13F);
        colHedef.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(111, 111, 111);
        colHedef.AppearanceCell.Options.UseFont = true;
        colHedef.AppearanceCell.Options.UseForeColor = true;
        colHedef.AppearanceCell.Options.UseTextOptions = true;
        colHedef.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        // 
        // colBirim
        // 
        colBirim.Caption = "Birim";
        colBirim.FieldName = "Birim";
        colBirim.Name = "colBirim";
        colBirim.Visible = true;
        colBirim.VisibleIndex = 2;
        colBirim.Width = 60;
        colBirim.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(154, 154, 154);
        colBirim.AppearanceCell.Options.UseForeColor = true;
        // 
        // colDurum
        // 
        colDurum.Caption = "Durum";
        colDurum.FieldName = "Durum";
        colDurum.Name = "colDurum";
        colDurum.Width = 150;
        // 
        // pnlAlt
        // 
        pnlAlt.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        pnlAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
        pnlAlt.Name = "pnlAlt";
        pnlAlt.Size = new System.Drawing.Size(386, 200);
        pnlAlt.Appearance.BackColor = System.Drawing.Color.White;
        pnlAlt.Appearance.Options.UseBackColor = true;
        pnlAlt.Location = new System.Drawing.Point(12, 409);
        pnlAlt.TabIndex = 1;
        pnlAlt.Controls.Add(lblToplam);
        pnlAlt.Controls.Add(btnUret);
        pnlAlt.Controls.Add(lblDurum);
        // 
        // lblToplam
        // 
        lblToplam.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, FontStyle.Bold);
        lblToplam.Appearance.ForeColor = System.Drawing.Color.FromArgb(154, 154, 154);
        lblToplam.Appearance.Options.UseFont = true;
        lblToplam.Appearance.Options.UseForeColor = true;
        lblToplam.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblToplam.Location = new System.Drawing.Point(2, 10);
        lblToplam.Name = "lblToplam";
        lblToplam.Size = new System.Drawing.Size(380, 26);
        lblToplam.Text = "Liste boş";
        lblToplam.TabIndex = 0;
        // 
        // btnUret
        // 
        btnUret.Appearance.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
        btnUret.Appearance.Font = new System.Drawing.Font("Segoe UI", 26F, FontStyle.Bold);
        btnUret.Appearance.ForeColor = System.Drawing.Color.White;
        btnUret.Appearance.Options.UseBackColor = true;
        btnUret.Appearance.Options.UseFont = true;
        btnUret.Appearance.Options.UseForeColor = true;
        btnUret.Location = new System.Drawing.Point(0, 40);
        btnUret.Name = "btnUret";
        btnUret.Size = new System.Drawing.Size(386, 100);
        btnUret.Tag = "ikon:svgimages/icon builder/actions_checkcircled.svg|44";
        btnUret.Text = "ÜRET";
        btnUret.AllowFocus = false;
        btnUret.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        btnUret.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
        btnUret.ImageOptions.ImageToTextIndent = 16;
        btnUret.TabIndex = 1;
        // 
        // lblDurum
        // 
        lblDurum.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F);
        lblDurum.Appearance.Options.UseFont = true;
        lblDurum.Appearance.Options.UseTextOptions = true;
        lblDurum.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblDurum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblDurum.Location = new System.Drawing.Point(2, 144);
        lblDurum.Name = "lblDurum";
        lblDurum.Size = new System.Drawing.Size(382, 54);
        lblDurum.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        lblDurum.TabIndex = 2;
        // 
        // pnlGruplar
        // 
        pnlGruplar.Appearance.BackColor = System.Drawing.Color.FromArgb(139, 26, 26);
        pnlGruplar.Appearance.Options.UseBackColor = true;
        pnlGruplar.AutoScroll = true;
        pnlGruplar.Dock = System.Windows.Forms.DockStyle.Right;
        pnlGruplar.Location = new System.Drawing.Point(1140, 84);
        pnlGruplar.Name = "pnlGruplar";
        pnlGruplar.Size = new System.Drawing.Size(210, 645);
        pnlGruplar.TabIndex = 1;
        // 
        // pnlUrunler
        // 
        pnlUrunler.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        pnlUrunler.Dock = System.Windows.Forms.DockStyle.Fill;
        pnlUrunler.Name = "pnlUrunler";
        pnlUrunler.Size = new System.Drawing.Size(558, 645);
        pnlUrunler.Appearance.BackColor = System.Drawing.Color.FromArgb(39, 39, 39);
        pnlUrunler.Appearance.Options.UseBackColor = true;
        pnlUrunler.Location = new System.Drawing.Point(582, 84);
        pnlUrunler.TabIndex = 0;
        pnlUrunler.Controls.Add(lblBosTuslar);
        pnlUrunler.Controls.Add(tileUrunler);
        // 
        // lblBosTuslar
        // 
        lblBosTuslar.Appearance.Font = new System.Drawing.Font("Segoe UI", 15F);
        lblBosTuslar.Appearance.ForeColor = System.Drawing.Color.FromArgb(154, 154, 154);
        lblBosTuslar.Appearance.Options.UseFont = true;
        lblBosTuslar.Appearance.Options.UseForeColor = true;
        lblBosTuslar.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        lblBosTuslar.Location = new System.Drawing.Point(24, 24);
        lblBosTuslar.Name = "lblBosTuslar";
        lblBosTuslar.Size = new System.Drawing.Size(500, 30);
        lblBosTuslar.Text = "Reçeteler yükleniyor...";
        lblBosTuslar.TabIndex = 1;
        // 
        // tileUrunler
        // 
        tileUrunler.AllowDrag = false;
        tileUrunler.AllowSelectedItem = false;
        tileUrunler.BackColor = System.Drawing.Color.FromArgb(39, 39, 39);
        tileUrunler.Dock = System.Windows.Forms.DockStyle.Fill;
        tileUrunler.Groups.Add(tileGrubu);
        tileUrunler.HorizontalContentAlignment = DevExpress.Utils.HorzAlignment.Near;
        tileUrunler.IndentBetweenItems = 10;
        tileUrunler.ItemPadding = new System.Windows.Forms.Padding(8);
        tileUrunler.ItemSize = 176;
        tileUrunler.Location = new System.Drawing.Point(0, 0);
        tileUrunler.Name = "tileUrunler";
        tileUrunler.Orientation = System.Windows.Forms.Orientation.Vertical;
        tileUrunler.Padding = new System.Windows.Forms.Padding(12);
        tileUrunler.ScrollMode = DevExpress.XtraEditors.TileControlScrollMode.ScrollBar;
        tileUrunler.ShowGroupText = false;
        tileUrunler.ShowText = false;
        tileUrunler.Size = new System.Drawing.Size(558, 645);
        tileUrunler.TabIndex = 0;
        tileUrunler.VerticalContentAlignment = DevExpress.Utils.VertAlignment.Top;
        // 
        // tileGrubu
        // 
        tileGrubu.Name = "tileGrubu";
        // 
        // barYonetici
        // 
        barYonetici.AllowCustomization = false;
        barYonetici.AllowQuickCustomization = false;
        barYonetici.Bars.AddRange(new DevExpress.XtraBars.Bar[] { barDurum });
        barYonetici.DockControls.Add(barDockControlTop);
        barYonetici.DockControls.Add(barDockControlBottom);
        barYonetici.DockControls.Add(barDockControlLeft);
        barYonetici.DockControls.Add(barDockControlRight);
        barYonetici.Form = this;
        barYonetici.Items.AddRange(new DevExpress.XtraBars.BarItem[] { durumPersonel, durumLokasyon, durumIstasyon, durumVeritabani, durumSurum, durumTarih });
        barYonetici.MaxItemId = 6;
        barYonetici.StatusBar = barDurum;
        // 
        // barDurum
        // 
        barDurum.BarName = "Durum";
        barDurum.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
        barDurum.DockCol = 0;
        barDurum.DockRow = 0;
        barDurum.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
        barDurum.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(durumPersonel), new DevExpress.XtraBars.LinkPersistInfo(durumLokasyon, true), new DevExpress.XtraBars.LinkPersistInfo(durumIstasyon, true), new DevExpress.XtraBars.LinkPersistInfo(durumVeritabani, true), new DevExpress.XtraBars.LinkPersistInfo(durumSurum, true), new DevExpress.XtraBars.LinkPersistInfo(durumTarih, true) });
        barDurum.OptionsBar.AllowQuickCustomization = false;
        barDurum.OptionsBar.DrawDragBorder = false;
        barDurum.OptionsBar.UseWholeRow = true;
        barDurum.Text = "Durum";
        // 
        // durumPersonel
        // 
        durumPersonel.Caption = "-";
        durumPersonel.Hint = "Giriş yapan personel";
        durumPersonel.Id = 0;
        durumPersonel.Name = "durumPersonel";
        // 
        // durumLokasyon
        // 
        durumLokasyon.Caption = "-";
        durumLokasyon.Hint = "Lokasyon";
        durumLokasyon.Id = 1;
        durumLokasyon.Name = "durumLokasyon";
        // 
        // durumIstasyon
        // 
        durumIstasyon.Caption = "-";
        durumIstasyon.Hint = "İstasyon (PC_AD)";
        durumIstasyon.Id = 2;
        durumIstasyon.Name = "durumIstasyon";
        // 
        // durumVeritabani
        // 
        durumVeritabani.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
        durumVeritabani.Caption = "-";
        durumVeritabani.Hint = "Sunucu / veritabanı";
        durumVeritabani.Id = 3;
        durumVeritabani.Name = "durumVeritabani";
        // 
        // durumSurum
        // 
        durumSurum.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
        durumSurum.Caption = "-";
        durumSurum.Hint = "Program sürümü";
        durumSurum.Id = 4;
        durumSurum.Name = "durumSurum";
        // 
        // durumTarih
        // 
        durumTarih.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
        durumTarih.Caption = "-";
        durumTarih.Hint = "Tarih";
        durumTarih.Id = 5;
        durumTarih.Name = "durumTarih";
        // 
        // barDockControlTop
        // 
        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
        barDockControlTop.Location = new System.Drawing.Point(0, 0);
        barDockControlTop.Manager = barYonetici;
        barDockControlTop.Size = new System.Drawing.Size(1350, 0);
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        barDockControlBottom.Location = new System.Drawing.Point(0, 702);
        barDockControlBottom.Manager = barYonetici;
        barDockControlBottom.Size = new System.Drawing.Size(1350, 27);
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        barDockControlLeft.Location = new System.Drawing.Point(0, 0);
        barDockControlLeft.Manager = barYonetici;
        barDockControlLeft.Size = new System.Drawing.Size(0, 702);
        // 
        // barDockControlRight
        // 
        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
        barDockControlRight.Location = new System.Drawing.Point(1350, 0);
        barDockControlRight.Manager = barYonetici;
        barDockControlRight.Size = new System.Drawing.Size(0, 702);
        // 
        // UretimeBaslaForm
        // 
        Controls.Add(pnlUrunler);
        Controls.Add(pnlGruplar);
        Controls.Add(pnlListeDis);
        Controls.Add(pnlIslem);
        Controls.Add(pnlUst);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Appearance.BackColor = System.Drawing.Color.FromArgb(39, 39, 39);
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1350, 729);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        KeyPreview = true;
        Name = "UretimeBaslaForm";
        Text = "Üretime Başla";
        WindowState = System.Windows.Forms.FormWindowState.Maximized;
        ((System.ComponentModel.ISupportInitialize)pnlUst).EndInit();
        pnlUst.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)pnlUstCizgi).EndInit();
        pnlUstCizgi.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)lkpProje.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)pnlListeDis).EndInit();
        pnlListeDis.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)pnlKart).EndInit();
        pnlKart.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)pnlBarkod).EndInit();
        pnlBarkod.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)txtBarkod.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)grdListe).EndInit();
        ((System.ComponentModel.ISupportInitialize)gvListe).EndInit();
        ((System.ComponentModel.ISupportInitialize)pnlAlt).EndInit();
        pnlAlt.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)pnlUrunler).EndInit();
        pnlUrunler.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)barYonetici).EndInit();
        pnlIslem.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
