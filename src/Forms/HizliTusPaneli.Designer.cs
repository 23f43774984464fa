namespace WelbeVan.Forms
{
    partial class HizliTusPaneli
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblDurum;
        private DevExpress.XtraEditors.PanelControl pnlResim;
        private DevExpress.XtraEditors.SimpleButton btnResimGuncelle;
        private DevExpress.XtraEditors.SimpleButton btnKlasor;
        private DevExpress.XtraEditors.LabelControl lblResimDurum;
        private DevExpress.XtraEditors.SplitContainerControl splitAna;
        private DevExpress.XtraEditors.SplitContainerControl splitSag;
        private DevExpress.XtraEditors.GroupControl grpTuslar;
        private DevExpress.XtraGrid.GridControl grdReceteler;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReceteler;
        private DevExpress.XtraGrid.Columns.GridColumn colRecGorunen;
        private DevExpress.XtraEditors.PanelControl pnlTusOrta;
        private DevExpress.XtraEditors.SimpleButton btnTusEkle;
        private DevExpress.XtraEditors.SimpleButton btnTusKaldir;
        private DevExpress.XtraEditors.SimpleButton btnTusYukari;
        private DevExpress.XtraEditors.SimpleButton btnTusAsagi;
        private DevExpress.XtraGrid.GridControl grdTuslar;
        private DevExpress.XtraGrid.Views.Grid.GridView gvTuslar;
        private DevExpress.XtraGrid.Columns.GridColumn colTusUrun;
        private DevExpress.XtraGrid.Columns.GridColumn colTusGrup;
        private DevExpress.XtraEditors.GroupControl grpGruplar;
        private DevExpress.XtraGrid.GridControl grdGruplar;
        private DevExpress.XtraGrid.Views.Grid.GridView gvGruplar;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit repRenk;
        private DevExpress.XtraGrid.Columns.GridColumn colGrupAd;
        private DevExpress.XtraGrid.Columns.GridColumn colGrupRenk;
        private DevExpress.XtraGrid.Columns.GridColumn colGrupId;
        private DevExpress.XtraEditors.PanelControl pnlGrupAlt;
        private DevExpress.XtraEditors.SimpleButton btnGrupYukari;
        private DevExpress.XtraEditors.SimpleButton btnGrupAsagi;
        private DevExpress.XtraEditors.SimpleButton btnGrupSil;
        private DevExpress.XtraEditors.GroupControl grpDaralar;
        private DevExpress.XtraGrid.GridControl grdDaralar;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDaralar;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repKg;
        private DevExpress.XtraGrid.Columns.GridColumn colDaraAd;
        private DevExpress.XtraGrid.Columns.GridColumn colDaraKg;
        private DevExpress.XtraEditors.PanelControl pnlDaraAlt;
        private DevExpress.XtraEditors.SimpleButton btnDaraEkle;
        private DevExpress.XtraEditors.SimpleButton btnDaraSil;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDurum = new DevExpress.XtraEditors.LabelControl();
            this.pnlResim = new DevExpress.XtraEditors.PanelControl();
            this.btnResimGuncelle = new DevExpress.XtraEditors.SimpleButton();
            this.btnKlasor = new DevExpress.XtraEditors.SimpleButton();
            this.lblResimDurum = new DevExpress.XtraEditors.LabelControl();
            this.splitAna = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitSag = new DevExpress.XtraEditors.SplitContainerControl();
            this.grpTuslar = new DevExpress.XtraEditors.GroupControl();
            this.grdReceteler = new DevExpress.XtraGrid.GridControl();
            this.gvReceteler = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRecGorunen = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlTusOrta = new DevExpress.XtraEditors.PanelControl();
            this.btnTusEkle = new DevExpress.XtraEditors.SimpleButton();
            this.btnTusKaldir = new DevExpress.XtraEditors.SimpleButton();
            this.btnTusYukari = new DevExpress.XtraEditors.SimpleButton();
            this.btnTusAsagi = new DevExpress.XtraEditors.SimpleButton();
            this.grdTuslar = new DevExpress.XtraGrid.GridControl();
            this.gvTuslar = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTusUrun = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTusGrup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grpGruplar = new DevExpress.XtraEditors.GroupControl();
            this.grdGruplar = new DevExpress.XtraGrid.GridControl();
            this.gvGruplar = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repRenk = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            this.colGrupAd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGrupRenk = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGrupId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlGrupAlt = new DevExpress.XtraEditors.PanelControl();
            this.btnGrupYukari = new DevExpress.XtraEditors.SimpleButton();
            this.btnGrupAsagi = new DevExpress.XtraEditors.SimpleButton();
            this.btnGrupSil = new DevExpress.XtraEditors.SimpleButton();
            this.grpDaralar = new DevExpress.XtraEditors.GroupControl();
            this.grdDaralar = new DevExpress.XtraGrid.GridControl();
            this.gvDaralar = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repKg = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colDaraAd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDaraKg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlDaraAlt = new DevExpress.XtraEditors.PanelControl();
            this.btnDaraEkle = new DevExpress.XtraEditors.SimpleButton();
            this.btnDaraSil = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlResim)).BeginInit();
            this.pnlResim.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpTuslar)).BeginInit();
            this.grpTuslar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdReceteler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReceteler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTusOrta)).BeginInit();
            this.pnlTusOrta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTuslar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTuslar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpGruplar)).BeginInit();
            this.grpGruplar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGruplar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGruplar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repRenk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlGrupAlt)).BeginInit();
            this.pnlGrupAlt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpDaralar)).BeginInit();
            this.grpDaralar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDaralar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDaralar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repKg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDaraAlt)).BeginInit();
            this.pnlDaraAlt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitAna)).BeginInit();
            this.splitAna.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitSag)).BeginInit();
            this.splitSag.SuspendLayout();
            this.SuspendLayout();
            // 
            // Üst durum satırı
            // 
            this.lblDurum.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.lblDurum.Appearance.Options.UseFont = true;
            this.lblDurum.Appearance.Options.UseTextOptions = true;
            this.lblDurum.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblDurum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDurum.Location = new System.Drawing.Point(0, 0);
            this.lblDurum.Name = "lblDurum";
            this.lblDurum.Size = new System.Drawing.Size(1280, 30);
            this.lblDurum.Text = "Yükleniyor...";
            this.lblDurum.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDurum.TabIndex = 1;
            // 
            // Alt resim şeridi
            // 
            this.pnlResim.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlResim.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlResim.Name = "pnlResim";
            this.pnlResim.Size = new System.Drawing.Size(1280, 64);
            this.pnlResim.Location = new System.Drawing.Point(0, 536);
            this.pnlResim.TabIndex = 2;
            this.pnlResim.Controls.Add(this.btnResimGuncelle);
            this.pnlResim.Controls.Add(this.btnKlasor);
            this.pnlResim.Controls.Add(this.lblResimDurum);
            // 
            // btnResimGuncelle
            // 
            this.btnResimGuncelle.Appearance.BackColor = System.Drawing.Color.FromArgb(0x64, 0x95, 0xED);
            this.btnResimGuncelle.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnResimGuncelle.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnResimGuncelle.Appearance.Options.UseBackColor = true;
            this.btnResimGuncelle.Appearance.Options.UseFont = true;
            this.btnResimGuncelle.Appearance.Options.UseForeColor = true;
            this.btnResimGuncelle.Location = new System.Drawing.Point(8, 8);
            this.btnResimGuncelle.Name = "btnResimGuncelle";
            this.btnResimGuncelle.Size = new System.Drawing.Size(330, 50);
            this.btnResimGuncelle.Text = "Resimleri RALVANOR'den Güncelle";
            this.btnResimGuncelle.TabIndex = 0;
            // 
            // btnKlasor
            // 
            this.btnKlasor.Appearance.BackColor = System.Drawing.Color.FromArgb(0x80, 0x80, 0x80);
            this.btnKlasor.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnKlasor.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnKlasor.Appearance.Options.UseBackColor = true;
            this.btnKlasor.Appearance.Options.UseFont = true;
            this.btnKlasor.Appearance.Options.UseForeColor = true;
            this.btnKlasor.Location = new System.Drawing.Point(346, 8);
            this.btnKlasor.Name = "btnKlasor";
            this.btnKlasor.Size = new System.Drawing.Size(170, 50);
            this.btnKlasor.Text = "Klasörü Aç";
            this.btnKlasor.TabIndex = 1;
            // 
            // lblResimDurum
            // 
            this.lblResimDurum.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.lblResimDurum.Appearance.Options.UseFont = true;
            this.lblResimDurum.Appearance.Options.UseTextOptions = true;
            this.lblResimDurum.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblResimDurum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblResimDurum.Location = new System.Drawing.Point(530, 8);
            this.lblResimDurum.Name = "lblResimDurum";
            this.lblResimDurum.Size = new System.Drawing.Size(740, 50);
            this.lblResimDurum.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblResimDurum.TabIndex = 2;
            // 
            // Ana bölücü: sol tuşlar / sağ gruplar+daralar
            // 
            this.splitAna.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitAna.Location = new System.Drawing.Point(0, 30);
            this.splitAna.Name = "splitAna";
            this.splitAna.Panel1.Controls.Add(this.grpTuslar);
            this.splitAna.Panel1.Text = "Panel1";
            this.splitAna.Panel2.Controls.Add(this.splitSag);
            this.splitAna.Panel2.Text = "Panel2";
            this.splitAna.Size = new System.Drawing.Size(1280, 506);
            this.splitAna.SplitterPosition = 760;
            this.splitAna.TabIndex = 0;
            // 
            // Sağ bölücü: grup sekmeleri / daralar
            // 
            this.splitSag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitSag.Horizontal = false;
            this.splitSag.Location = new System.Drawing.Point(0, 0);
            this.splitSag.Name = "splitSag";
            this.splitSag.Panel1.Controls.Add(this.grpGruplar);
            this.splitSag.Panel1.Text = "Panel1";
            this.splitSag.Panel2.Controls.Add(this.grpDaralar);
            this.splitSag.Panel2.Text = "Panel2";
            this.splitSag.Size = new System.Drawing.Size(510, 506);
            this.splitSag.SplitterPosition = 280;
            this.splitSag.TabIndex = 0;
            // 
            // grpTuslar : bu istasyonun tuşları  (sol=reçeteler, orta=ekle/kaldır/sırala, sağ=seçilen tuşlar)
            // 
            this.grpTuslar.AppearanceCaption.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Bold);
            this.grpTuslar.AppearanceCaption.Options.UseFont = true;
            this.grpTuslar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTuslar.Name = "grpTuslar";
            this.grpTuslar.Text = "Bu İstasyonun Tuşları";
            this.grpTuslar.Location = new System.Drawing.Point(0, 0);
            this.grpTuslar.Size = new System.Drawing.Size(760, 506);
            this.grpTuslar.TabIndex = 0;
            this.grpTuslar.Controls.Add(this.grdTuslar);
            this.grpTuslar.Controls.Add(this.pnlTusOrta);
            this.grpTuslar.Controls.Add(this.grdReceteler);
            // 
            // grdReceteler (sol)
            // 
            this.grdReceteler.MainView = this.gvReceteler;
            this.grdReceteler.Name = "grdReceteler";
            this.grdReceteler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvReceteler });
            this.grdReceteler.Dock = System.Windows.Forms.DockStyle.Left;
            this.grdReceteler.Location = new System.Drawing.Point(2, 31);
            this.grdReceteler.Size = new System.Drawing.Size(320, 473);
            this.grdReceteler.TabIndex = 2;
            // 
            // gvReceteler
            // 
            this.gvReceteler.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colRecGorunen });
            this.gvReceteler.GridControl = this.grdReceteler;
            this.gvReceteler.Name = "gvReceteler";
            this.gvReceteler.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.gvReceteler.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvReceteler.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.gvReceteler.Appearance.Row.Options.UseFont = true;
            this.gvReceteler.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvReceteler.OptionsBehavior.Editable = false;
            this.gvReceteler.OptionsBehavior.ReadOnly = true;
            this.gvReceteler.OptionsCustomization.AllowGroup = false;
            this.gvReceteler.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvReceteler.OptionsView.ShowGroupPanel = false;
            this.gvReceteler.OptionsView.ShowIndicator = false;
            this.gvReceteler.RowHeight = 40;
            this.gvReceteler.OptionsFind.AlwaysVisible = true;
            this.gvReceteler.OptionsFind.FindNullPrompt = "Ürün ara...";
            // 
            // colRecGorunen
            // 
            this.colRecGorunen.Caption = "Aktif reçeteler";
            this.colRecGorunen.FieldName = "Gorunen";
            this.colRecGorunen.Name = "colRecGorunen";
            this.colRecGorunen.Visible = true;
            this.colRecGorunen.VisibleIndex = 0;
            this.colRecGorunen.Width = 300;
            // 
            // pnlTusOrta : ekle/kaldır/yukarı/aşağı
            // 
            this.pnlTusOrta.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTusOrta.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTusOrta.Name = "pnlTusOrta";
            this.pnlTusOrta.Size = new System.Drawing.Size(120, 473);
            this.pnlTusOrta.Location = new System.Drawing.Point(322, 31);
            this.pnlTusOrta.TabIndex = 1;
            this.pnlTusOrta.Controls.Add(this.btnTusEkle);
            this.pnlTusOrta.Controls.Add(this.btnTusKaldir);
            this.pnlTusOrta.Controls.Add(this.btnTusYukari);
            this.pnlTusOrta.Controls.Add(this.btnTusAsagi);
            // 
            // btnTusEkle
            // 
            this.btnTusEkle.Appearance.BackColor = System.Drawing.Color.FromArgb(0x2E, 0x8B, 0x57);
            this.btnTusEkle.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnTusEkle.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnTusEkle.Appearance.Options.UseBackColor = true;
            this.btnTusEkle.Appearance.Options.UseFont = true;
            this.btnTusEkle.Appearance.Options.UseForeColor = true;
            this.btnTusEkle.Location = new System.Drawing.Point(8, 30);
            this.btnTusEkle.Name = "btnTusEkle";
            this.btnTusEkle.Size = new System.Drawing.Size(104, 50);
            this.btnTusEkle.Text = "Ekle ►";
            this.btnTusEkle.TabIndex = 0;
            // 
            // btnTusKaldir
            // 
            this.btnTusKaldir.Appearance.BackColor = System.Drawing.Color.FromArgb(0xDC, 0x14, 0x3C);
            this.btnTusKaldir.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnTusKaldir.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnTusKaldir.Appearance.Options.UseBackColor = true;
            this.btnTusKaldir.Appearance.Options.UseFont = true;
            this.btnTusKaldir.Appearance.Options.UseForeColor = true;
            this.btnTusKaldir.Location = new System.Drawing.Point(8, 94);
            this.btnTusKaldir.Name = "btnTusKaldir";
            this.btnTusKaldir.Size = new System.Drawing.Size(104, 50);
            this.btnTusKaldir.Text = "◄ Kaldır";
            this.btnTusKaldir.TabIndex = 1;
            // 
            // btnTusYukari
            // 
            this.btnTusYukari.Appearance.BackColor = System.Drawing.Color.FromArgb(0x64, 0x95, 0xED);
            this.btnTusYukari.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnTusYukari.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnTusYukari.Appearance.Options.UseBackColor = true;
            this.btnTusYukari.Appearance.Options.UseFont = true;
            this.btnTusYukari.Appearance.Options.UseForeColor = true;
            this.btnTusYukari.Location = new System.Drawing.Point(8, 158);
            this.btnTusYukari.Name = "btnTusYukari";
            this.btnTusYukari.Size = new System.Drawing.Size(104, 50);
            this.btnTusYukari.Text = "▲";
            this.btnTusYukari.TabIndex = 2;
            // 
            // btnTusAsagi
            // 
            this.btnTusAsagi.Appearance.BackColor = System.Drawing.Color.FromArgb(0x64, 0x95, 0xED);
            this.btnTusAsagi.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnTusAsagi.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnTusAsagi.Appearance.Options.UseBackColor = true;
            this.btnTusAsagi.Appearance.Options.UseFont = true;
            this.btnTusAsagi.Appearance.Options.UseForeColor = true;
            this.btnTusAsagi.Location = new System.Drawing.Point(8, 222);
            this.btnTusAsagi.Name = "btnTusAsagi";
            this.btnTusAsagi.Size = new System.Drawing.Size(104, 50);
            this.btnTusAsagi.Text = "▼";
            this.btnTusAsagi.TabIndex = 3;
            // 
            // grdTuslar (sağ = bu istasyonda olacak tuşlar, sırası önemli)
            // 
            this.grdTuslar.MainView = this.gvTuslar;
            this.grdTuslar.Name = "grdTuslar";
            this.grdTuslar.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvTuslar });
            this.grdTuslar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdTuslar.Location = new System.Drawing.Point(442, 31);
            this.grdTuslar.Size = new System.Drawing.Size(316, 473);
            this.grdTuslar.TabIndex = 0;
            // 
            // gvTuslar
            // 
            this.gvTuslar.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colTusUrun, this.colTusGrup });
            this.gvTuslar.GridControl = this.grdTuslar;
            this.gvTuslar.Name = "gvTuslar";
            this.gvTuslar.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.gvTuslar.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvTuslar.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.gvTuslar.Appearance.Row.Options.UseFont = true;
            this.gvTuslar.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvTuslar.OptionsBehavior.Editable = false;
            this.gvTuslar.OptionsBehavior.ReadOnly = true;
            this.gvTuslar.OptionsCustomization.AllowGroup = false;
            this.gvTuslar.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvTuslar.OptionsView.ShowGroupPanel = false;
            this.gvTuslar.OptionsView.ShowIndicator = false;
            this.gvTuslar.RowHeight = 40;
            // 
            // colTusUrun
            // 
            this.colTusUrun.Caption = "Tuşlar (sırayla)";
            this.colTusUrun.FieldName = "Urun";
            this.colTusUrun.Name = "colTusUrun";
            this.colTusUrun.Visible = true;
            this.colTusUrun.VisibleIndex = 0;
            this.colTusUrun.Width = 260;
            // 
            // colTusGrup
            // 
            this.colTusGrup.Caption = "Grup";
            this.colTusGrup.FieldName = "Grup";
            this.colTusGrup.Name = "colTusGrup";
            this.colTusGrup.Visible = true;
            this.colTusGrup.VisibleIndex = 1;
            this.colTusGrup.Width = 140;
            // 
            // grpGruplar (üst sağ) : grup adı + renk
            // 
            this.grpGruplar.AppearanceCaption.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Bold);
            this.grpGruplar.AppearanceCaption.Options.UseFont = true;
            this.grpGruplar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpGruplar.Name = "grpGruplar";
            this.grpGruplar.Text = "Grup Sekmeleri ve Renkleri";
            this.grpGruplar.Location = new System.Drawing.Point(0, 0);
            this.grpGruplar.Size = new System.Drawing.Size(510, 280);
            this.grpGruplar.TabIndex = 0;
            this.grpGruplar.Controls.Add(this.grdGruplar);
            this.grpGruplar.Controls.Add(this.pnlGrupAlt);
            // 
            // grdGruplar
            // 
            this.grdGruplar.MainView = this.gvGruplar;
            this.grdGruplar.Name = "grdGruplar";
            this.grdGruplar.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvGruplar });
            this.grdGruplar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdGruplar.Location = new System.Drawing.Point(2, 31);
            this.grdGruplar.Size = new System.Drawing.Size(506, 185);
            this.grdGruplar.TabIndex = 0;
            this.grdGruplar.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repRenk });
            // 
            // gvGruplar
            // 
            this.gvGruplar.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colGrupAd, this.colGrupRenk, this.colGrupId });
            this.gvGruplar.GridControl = this.grdGruplar;
            this.gvGruplar.Name = "gvGruplar";
            this.gvGruplar.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.gvGruplar.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvGruplar.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.gvGruplar.Appearance.Row.Options.UseFont = true;
            this.gvGruplar.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvGruplar.OptionsBehavior.Editable = false;
            this.gvGruplar.OptionsBehavior.ReadOnly = true;
            this.gvGruplar.OptionsCustomization.AllowGroup = false;
            this.gvGruplar.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvGruplar.OptionsView.ShowGroupPanel = false;
            this.gvGruplar.OptionsView.ShowIndicator = false;
            this.gvGruplar.RowHeight = 40;
            this.gvGruplar.OptionsBehavior.Editable = true;
            this.gvGruplar.OptionsBehavior.ReadOnly = false;
            // 
            // repRenk
            // 
            this.repRenk.AutomaticColor = System.Drawing.Color.FromArgb(0x64, 0x95, 0xED);
            this.repRenk.Name = "repRenk";
            // 
            // colGrupAd
            // 
            this.colGrupAd.Caption = "Grup adı";
            this.colGrupAd.FieldName = "Ad";
            this.colGrupAd.Name = "colGrupAd";
            this.colGrupAd.Visible = true;
            this.colGrupAd.VisibleIndex = 0;
            this.colGrupAd.Width = 220;
            // 
            // colGrupRenk
            // 
            this.colGrupRenk.Caption = "Renk";
            this.colGrupRenk.FieldName = "Renk";
            this.colGrupRenk.Name = "colGrupRenk";
            this.colGrupRenk.Visible = true;
            this.colGrupRenk.VisibleIndex = 1;
            this.colGrupRenk.Width = 120;
            this.colGrupRenk.ColumnEdit = this.repRenk;
            // 
            // colGrupId
            // 
            this.colGrupId.Caption = "ID";
            this.colGrupId.FieldName = "GrupId";
            this.colGrupId.Name = "colGrupId";
            this.colGrupId.Visible = true;
            this.colGrupId.VisibleIndex = 2;
            this.colGrupId.Width = 80;
            this.colGrupId.OptionsColumn.AllowEdit = false;
            // 
            // pnlGrupAlt
            // 
            this.pnlGrupAlt.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlGrupAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlGrupAlt.Name = "pnlGrupAlt";
            this.pnlGrupAlt.Size = new System.Drawing.Size(506, 62);
            this.pnlGrupAlt.Location = new System.Drawing.Point(2, 216);
            this.pnlGrupAlt.TabIndex = 1;
            this.pnlGrupAlt.Controls.Add(this.btnGrupYukari);
            this.pnlGrupAlt.Controls.Add(this.btnGrupAsagi);
            this.pnlGrupAlt.Controls.Add(this.btnGrupSil);
            // 
            // btnGrupYukari
            // 
            this.btnGrupYukari.Appearance.BackColor = System.Drawing.Color.FromArgb(0x64, 0x95, 0xED);
            this.btnGrupYukari.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnGrupYukari.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnGrupYukari.Appearance.Options.UseBackColor = true;
            this.btnGrupYukari.Appearance.Options.UseFont = true;
            this.btnGrupYukari.Appearance.Options.UseForeColor = true;
            this.btnGrupYukari.Location = new System.Drawing.Point(6, 6);
            this.btnGrupYukari.Name = "btnGrupYukari";
            this.btnGrupYukari.Size = new System.Drawing.Size(130, 50);
            this.btnGrupYukari.Text = "▲ Yukarı";
            this.btnGrupYukari.TabIndex = 0;
            // 
            // btnGrupAsagi
            // 
            this.btnGrupAsagi.Appearance.BackColor = System.Drawing.Color.FromArgb(0x64, 0x95, 0xED);
            this.btnGrupAsagi.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnGrupAsagi.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnGrupAsagi.Appearance.Options.UseBackColor = true;
            this.btnGrupAsagi.Appearance.Options.UseFont = true;
            this.btnGrupAsagi.Appearance.Options.UseForeColor = true;
            this.btnGrupAsagi.Location = new System.Drawing.Point(144, 6);
            this.btnGrupAsagi.Name = "btnGrupAsagi";
            this.btnGrupAsagi.Size = new System.Drawing.Size(130, 50);
            this.btnGrupAsagi.Text = "▼ Aşağı";
            this.btnGrupAsagi.TabIndex = 1;
            // 
            // btnGrupSil
            // 
            this.btnGrupSil.Appearance.BackColor = System.Drawing.Color.FromArgb(0xDC, 0x14, 0x3C);
            this.btnGrupSil.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnGrupSil.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnGrupSil.Appearance.Options.UseBackColor = true;
            this.btnGrupSil.Appearance.Options.UseFont = true;
            this.btnGrupSil.Appearance.Options.UseForeColor = true;
            this.btnGrupSil.Location = new System.Drawing.Point(282, 6);
            this.btnGrupSil.Name = "btnGrupSil";
            this.btnGrupSil.Size = new System.Drawing.Size(130, 50);
            this.btnGrupSil.Text = "Sil";
            this.btnGrupSil.TabIndex = 2;
            // 
            // grpDaralar (alt sağ)
            // 
            this.grpDaralar.AppearanceCaption.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Bold);
            this.grpDaralar.AppearanceCaption.Options.UseFont = true;
            this.grpDaralar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDaralar.Name = "grpDaralar";
            this.grpDaralar.Text = "Dara Tuşları";
            this.grpDaralar.Location = new System.Drawing.Point(0, 0);
            this.grpDaralar.Size = new System.Drawing.Size(510, 216);
            this.grpDaralar.TabIndex = 0;
            this.grpDaralar.Controls.Add(this.grdDaralar);
            this.grpDaralar.Controls.Add(this.pnlDaraAlt);
            // 
            // grdDaralar (ad + kg)
            // 
            this.grdDaralar.MainView = this.gvDaralar;
            this.grdDaralar.Name = "grdDaralar";
            this.grdDaralar.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvDaralar });
            this.grdDaralar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDaralar.Location = new System.Drawing.Point(2, 31);
            this.grdDaralar.Size = new System.Drawing.Size(506, 121);
            this.grdDaralar.TabIndex = 0;
            this.grdDaralar.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repKg });
            // 
            // gvDaralar
            // 
            this.gvDaralar.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colDaraAd, this.colDaraKg });
            this.gvDaralar.GridControl = this.grdDaralar;
            this.gvDaralar.Name = "gvDaralar";
            this.gvDaralar.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.gvDaralar.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvDaralar.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.gvDaralar.Appearance.Row.Options.UseFont = true;
            this.gvDaralar.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvDaralar.OptionsBehavior.Editable = false;
            this.gvDaralar.OptionsBehavior.ReadOnly = true;
            this.gvDaralar.OptionsCustomization.AllowGroup = false;
            this.gvDaralar.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvDaralar.OptionsView.ShowGroupPanel = false;
            this.gvDaralar.OptionsView.ShowIndicator = false;
            this.gvDaralar.RowHeight = 40;
            this.gvDaralar.OptionsBehavior.Editable = true;
            this.gvDaralar.OptionsBehavior.ReadOnly = false;
            // 
            // repKg
            // 
            this.repKg.Name = "repKg";
            // 
            // colDaraAd
            // 
            this.colDaraAd.Caption = "Ad";
            this.colDaraAd.FieldName = "Ad";
            this.colDaraAd.Name = "colDaraAd";
            this.colDaraAd.Visible = true;
            this.colDaraAd.VisibleIndex = 0;
            this.colDaraAd.Width = 220;
            // 
            // colDaraKg
            // 
            this.colDaraKg.Caption = "Kg";
            this.colDaraKg.FieldName = "Kg";
            this.colDaraKg.Name = "colDaraKg";
            this.colDaraKg.Visible = true;
            this.colDaraKg.VisibleIndex = 1;
            this.colDaraKg.Width = 120;
            this.colDaraKg.ColumnEdit = this.repKg;
            // 
            // pnlDaraAlt
            // 
            this.pnlDaraAlt.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlDaraAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDaraAlt.Name = "pnlDaraAlt";
            this.pnlDaraAlt.Size = new System.Drawing.Size(506, 62);
            this.pnlDaraAlt.Location = new System.Drawing.Point(2, 152);
            this.pnlDaraAlt.TabIndex = 1;
            this.pnlDaraAlt.Controls.Add(this.btnDaraEkle);
            this.pnlDaraAlt.Controls.Add(this.btnDaraSil);
            // 
            // btnDaraEkle
            // 
            this.btnDaraEkle.Appearance.BackColor = System.Drawing.Color.FromArgb(0x2E, 0x8B, 0x57);
            this.btnDaraEkle.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnDaraEkle.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnDaraEkle.Appearance.Options.UseBackColor = true;
            this.btnDaraEkle.Appearance.Options.UseFont = true;
            this.btnDaraEkle.Appearance.Options.UseForeColor = true;
            this.btnDaraEkle.Location = new System.Drawing.Point(6, 6);
            this.btnDaraEkle.Name = "btnDaraEkle";
            this.btnDaraEkle.Size = new System.Drawing.Size(130, 50);
            this.btnDaraEkle.Text = "Ekle";
            this.btnDaraEkle.TabIndex = 0;
            // 
            // btnDaraSil
            // 
            this.btnDaraSil.Appearance.BackColor = System.Drawing.Color.FromArgb(0xDC, 0x14, 0x3C);
            this.btnDaraSil.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnDaraSil.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnDaraSil.Appearance.Options.UseBackColor = true;
            this.btnDaraSil.Appearance.Options.UseFont = true;
            this.btnDaraSil.Appearance.Options.UseForeColor = true;
            this.btnDaraSil.Location = new System.Drawing.Point(144, 6);
            this.btnDaraSil.Name = "btnDaraSil";
            this.btnDaraSil.Size = new System.Drawing.Size(130, 50);
            this.btnDaraSil.Text = "Sil";
            this.btnDaraSil.TabIndex = 1;
            // 
            // HizliTusPaneli
            // 
            this.Controls.Add(this.splitAna);
            this.Controls.Add(this.lblDurum);
            this.Controls.Add(this.pnlResim);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "HizliTusPaneli";
            this.Size = new System.Drawing.Size(1280, 600);

            ((System.ComponentModel.ISupportInitialize)(this.pnlResim)).EndInit();
            this.pnlResim.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpTuslar)).EndInit();
            this.grpTuslar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdReceteler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReceteler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTusOrta)).EndInit();
            this.pnlTusOrta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTuslar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTuslar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpGruplar)).EndInit();
            this.grpGruplar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdGruplar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGruplar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repRenk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlGrupAlt)).EndInit();
            this.pnlGrupAlt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDaralar)).EndInit();
            this.grpDaralar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDaralar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDaralar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repKg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDaraAlt)).EndInit();
            this.pnlDaraAlt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitAna)).EndInit();
            this.splitAna.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitSag)).EndInit();
            this.splitSag.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
