namespace WelbeVan.Forms;

partial class HammaddeListesiForm
{
    /// <summary>Tasarımcı tarafından yönetilen nesnelerin temizlenmesi için gerekli değişken.</summary>
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.pnlUst = new DevExpress.XtraEditors.PanelControl();
        this.lblBaslik = new DevExpress.XtraEditors.LabelControl();
        this.lkpLokasyon = new DevExpress.XtraEditors.LookUpEdit();
        this.btnYenile = new DevExpress.XtraEditors.SimpleButton();
        this.lblDurum = new DevExpress.XtraEditors.LabelControl();
        this.btnGeri = new DevExpress.XtraEditors.SimpleButton();
        this.split = new DevExpress.XtraEditors.SplitContainerControl();
        this.gridHammadde = new DevExpress.XtraGrid.GridControl();
        this.gvHammadde = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.colKod = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colAd = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colBirim = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colStok = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colToplamStok = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colBugun = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colOrtalama = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colKacGun = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colMin = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colSonAlisFiyat = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colSonAlisTarihi = new DevExpress.XtraGrid.Columns.GridColumn();
        this.pnlDetayUst = new DevExpress.XtraEditors.PanelControl();
        this.lblHammadde = new DevExpress.XtraEditors.LabelControl();
        this.gridLokasyon = new DevExpress.XtraGrid.GridControl();
        this.gvLokasyon = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.colLokLokasyon = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colLokMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridRecete = new DevExpress.XtraGrid.GridControl();
        this.gvRecete = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.colRecKod = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colRecMamul = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colRecYon = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colRecMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colRecBirim = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridHareket = new DevExpress.XtraGrid.GridControl();
        this.gvHareket = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.colHarTarih = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colHarTur = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colHarBelge = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colHarLokasyon = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colHarGiris = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colHarCikis = new DevExpress.XtraGrid.Columns.GridColumn();
        ((System.ComponentModel.ISupportInitialize)(this.pnlUst)).BeginInit();
        this.pnlUst.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.lkpLokasyon.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
        this.split.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridHammadde)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gvHammadde)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlDetayUst)).BeginInit();
        this.pnlDetayUst.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridLokasyon)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gvLokasyon)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridRecete)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gvRecete)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridHareket)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gvHareket)).BeginInit();
        this.SuspendLayout();
        //
        // pnlUst
        //
        this.pnlUst.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
        this.pnlUst.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlUst.Name = "pnlUst";
        this.pnlUst.Size = new System.Drawing.Size(1350, 128);
        this.pnlUst.Location = new System.Drawing.Point(0, 0);
        this.pnlUst.TabIndex = 0;
        this.pnlUst.Controls.Add(this.btnGeri);
        this.pnlUst.Controls.Add(this.lblDurum);
        this.pnlUst.Controls.Add(this.btnYenile);
        this.pnlUst.Controls.Add(this.lkpLokasyon);
        this.pnlUst.Controls.Add(this.lblBaslik);
        //
        // lblBaslik
        //
        this.lblBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 22F,
            System.Drawing.FontStyle.Bold);
        this.lblBaslik.Appearance.Options.UseFont = true;
        this.lblBaslik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblBaslik.Location = new System.Drawing.Point(24, 22);
        this.lblBaslik.Name = "lblBaslik";
        this.lblBaslik.Size = new System.Drawing.Size(330, 40);
        this.lblBaslik.Text = "HAMMADDELER";
        this.lblBaslik.TabIndex = 0;
        //
        // lkpLokasyon
        //
        this.lkpLokasyon.Location = new System.Drawing.Point(384, 18);
        this.lkpLokasyon.Name = "lkpLokasyon";
        this.lkpLokasyon.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F);
        this.lkpLokasyon.Properties.Appearance.Options.UseFont = true;
        this.lkpLokasyon.Properties.AppearanceDropDown.Font = new System.Drawing.Font("Segoe UI", 14F);
        this.lkpLokasyon.Properties.AppearanceDropDown.Options.UseFont = true;
        this.lkpLokasyon.Properties.AutoHeight = false;
        this.lkpLokasyon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.lkpLokasyon.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Ad", "Lokasyon")});
        this.lkpLokasyon.Properties.DisplayMember = "Ad";
        this.lkpLokasyon.Properties.DropDownRows = 12;
        this.lkpLokasyon.Properties.NullText = "Lokasyon...";
        this.lkpLokasyon.Properties.ShowFooter = false;
        this.lkpLokasyon.Properties.ShowHeader = false;
        this.lkpLokasyon.Properties.ValueMember = "Id";
        this.lkpLokasyon.Size = new System.Drawing.Size(320, 48);
        this.lkpLokasyon.TabIndex = 1;
        //
        // btnYenile
        //
        this.btnYenile.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        this.btnYenile.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        this.btnYenile.Appearance.ForeColor = System.Drawing.Color.White;
        this.btnYenile.Appearance.Options.UseBackColor = true;
        this.btnYenile.Appearance.Options.UseFont = true;
        this.btnYenile.Appearance.Options.UseForeColor = true;
        this.btnYenile.Location = new System.Drawing.Point(724, 18);
        this.btnYenile.Name = "btnYenile";
        this.btnYenile.Size = new System.Drawing.Size(140, 48);
        this.btnYenile.Text = "Yenile";
        this.btnYenile.TabIndex = 2;
        //
        // lblDurum
        //
        this.lblDurum.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
        this.lblDurum.Appearance.ForeColor = System.Drawing.Color.DimGray;
        this.lblDurum.Appearance.Options.UseFont = true;
        this.lblDurum.Appearance.Options.UseForeColor = true;
        this.lblDurum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblDurum.Location = new System.Drawing.Point(24, 84);
        this.lblDurum.Name = "lblDurum";
        this.lblDurum.Size = new System.Drawing.Size(1160, 24);
        this.lblDurum.TabIndex = 3;
        //
        // btnGeri
        //
        this.btnGeri.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.btnGeri.Appearance.BackColor = System.Drawing.Color.FromArgb(128, 128, 128);
        this.btnGeri.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
        this.btnGeri.Appearance.ForeColor = System.Drawing.Color.White;
        this.btnGeri.Appearance.Options.UseBackColor = true;
        this.btnGeri.Appearance.Options.UseFont = true;
        this.btnGeri.Appearance.Options.UseForeColor = true;
        this.btnGeri.Location = new System.Drawing.Point(1196, 10);
        this.btnGeri.Name = "btnGeri";
        this.btnGeri.Size = new System.Drawing.Size(140, 64);
        this.btnGeri.Text = "Geri";
        this.btnGeri.TabIndex = 4;
        //
        // split
        //
        this.split.Dock = System.Windows.Forms.DockStyle.Fill;
        this.split.Horizontal = false;
        this.split.Location = new System.Drawing.Point(0, 128);
        this.split.Name = "split";
        this.split.Panel1.Controls.Add(this.gridHammadde);
        this.split.Panel1.Text = "Panel1";
        this.split.Panel2.Controls.Add(this.gridHareket);
        this.split.Panel2.Controls.Add(this.gridRecete);
        this.split.Panel2.Controls.Add(this.gridLokasyon);
        this.split.Panel2.Controls.Add(this.pnlDetayUst);
        this.split.Panel2.Text = "Panel2";
        this.split.Size = new System.Drawing.Size(1350, 601);
        this.split.SplitterPosition = 300;
        this.split.TabIndex = 1;
        //
        // gridHammadde
        //
        this.gridHammadde.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridHammadde.Location = new System.Drawing.Point(0, 0);
        this.gridHammadde.MainView = this.gvHammadde;
        this.gridHammadde.Name = "gridHammadde";
        this.gridHammadde.Size = new System.Drawing.Size(1350, 300);
        this.gridHammadde.TabIndex = 0;
        this.gridHammadde.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvHammadde});
        //
        // gvHammadde
        //
        this.gvHammadde.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F,
            System.Drawing.FontStyle.Bold);
        this.gvHammadde.Appearance.HeaderPanel.Options.UseFont = true;
        this.gvHammadde.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13F);
        this.gvHammadde.Appearance.Row.Options.UseFont = true;
        this.gvHammadde.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKod,
            this.colAd,
            this.colBirim,
            this.colStok,
            this.colToplamStok,
            this.colBugun,
            this.colOrtalama,
            this.colKacGun,
            this.colMin,
            this.colSonAlisFiyat,
            this.colSonAlisTarihi});
        this.gvHammadde.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
        this.gvHammadde.GridControl = this.gridHammadde;
        this.gvHammadde.Name = "gvHammadde";
        this.gvHammadde.OptionsBehavior.Editable = false;
        this.gvHammadde.OptionsBehavior.ReadOnly = true;
        this.gvHammadde.OptionsCustomization.AllowGroup = false;
        this.gvHammadde.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gvHammadde.OptionsView.ShowGroupPanel = false;
        this.gvHammadde.OptionsView.ShowIndicator = false;
        this.gvHammadde.RowHeight = 40;
        this.gvHammadde.OptionsFind.AlwaysVisible = true;
        this.gvHammadde.OptionsFind.FindNullPrompt = "Ara: hammadde kodu veya adı...";
        this.gvHammadde.OptionsFind.ShowFindButton = false;
        //
        // colKod
        //
        this.colKod.Caption = "Kod";
        this.colKod.FieldName = "Kod";
        this.colKod.Name = "colKod";
        this.colKod.Visible = true;
        this.colKod.VisibleIndex = 0;
        this.colKod.Width = 120;
        //
        // colAd
        //
        this.colAd.Caption = "Hammadde";
        this.colAd.FieldName = "Ad";
        this.colAd.Name = "colAd";
        this.colAd.Visible = true;
        this.colAd.VisibleIndex = 1;
        this.colAd.Width = 240;
        //
        // colBirim
        //
        this.colBirim.Caption = "Birim";
        this.colBirim.FieldName = "Birim";
        this.colBirim.Name = "colBirim";
        this.colBirim.Visible = true;
        this.colBirim.VisibleIndex = 2;
        this.colBirim.Width = 70;
        //
        // colStok
        //
        this.colStok.AppearanceCell.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        this.colStok.AppearanceCell.Options.UseFont = true;
        this.colStok.Caption = "Stok";
        this.colStok.DisplayFormat.FormatString = "#,0.###";
        this.colStok.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colStok.FieldName = "Stok";
        this.colStok.Name = "colStok";
        this.colStok.Visible = true;
        this.colStok.VisibleIndex = 3;
        this.colStok.Width = 120;
        //
        // colToplamStok
        //
        this.colToplamStok.Caption = "Tüm lokasyonlar";
        this.colToplamStok.DisplayFormat.FormatString = "#,0.###";
        this.colToplamStok.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colToplamStok.FieldName = "ToplamStok";
        this.colToplamStok.Name = "colToplamStok";
        this.colToplamStok.Visible = true;
        this.colToplamStok.VisibleIndex = 4;
        this.colToplamStok.Width = 130;
        //
        // colBugun
        //
        this.colBugun.Caption = "Bugün tüketim";
        this.colBugun.DisplayFormat.FormatString = "#,0.###";
        this.colBugun.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colBugun.FieldName = "BugunTuketim";
        this.colBugun.Name = "colBugun";
        this.colBugun.Visible = true;
        this.colBugun.VisibleIndex = 5;
        this.colBugun.Width = 120;
        //
        // colOrtalama
        //
        this.colOrtalama.Caption = "Günlük ort. (7 gün)";
        this.colOrtalama.DisplayFormat.FormatString = "#,0.###";
        this.colOrtalama.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colOrtalama.FieldName = "GunlukOrtalama";
        this.colOrtalama.Name = "colOrtalama";
        this.colOrtalama.Visible = true;
        this.colOrtalama.VisibleIndex = 6;
        this.colOrtalama.Width = 140;
        //
        // colKacGun
        //
        this.colKacGun.Caption = "Kaç gün yeter";
        this.colKacGun.FieldName = "KacGunMetin";
        this.colKacGun.Name = "colKacGun";
        this.colKacGun.Visible = true;
        this.colKacGun.VisibleIndex = 7;
        this.colKacGun.Width = 120;
        //
        // colMin
        //
        this.colMin.Caption = "Min. stok";
        this.colMin.DisplayFormat.FormatString = "#,0.###";
        this.colMin.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colMin.FieldName = "MinSeviye";
        this.colMin.Name = "colMin";
        this.colMin.Visible = true;
        this.colMin.VisibleIndex = 8;
        this.colMin.Width = 100;
        //
        // colSonAlisFiyat
        //
        this.colSonAlisFiyat.Caption = "Son alış fiyatı";
        this.colSonAlisFiyat.DisplayFormat.FormatString = "#,0.00";
        this.colSonAlisFiyat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colSonAlisFiyat.FieldName = "SonAlisFiyat";
        this.colSonAlisFiyat.Name = "colSonAlisFiyat";
        this.colSonAlisFiyat.Visible = true;
        this.colSonAlisFiyat.VisibleIndex = 9;
        this.colSonAlisFiyat.Width = 120;
        //
        // colSonAlisTarihi
        //
        this.colSonAlisTarihi.Caption = "Son alış";
        this.colSonAlisTarihi.DisplayFormat.FormatString = "dd.MM.yyyy";
        this.colSonAlisTarihi.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        this.colSonAlisTarihi.FieldName = "SonAlisTarihi";
        this.colSonAlisTarihi.Name = "colSonAlisTarihi";
        this.colSonAlisTarihi.Visible = true;
        this.colSonAlisTarihi.VisibleIndex = 10;
        this.colSonAlisTarihi.Width = 110;
        //
        // pnlDetayUst
        //
        this.pnlDetayUst.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
        this.pnlDetayUst.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlDetayUst.Location = new System.Drawing.Point(0, 0);
        this.pnlDetayUst.Name = "pnlDetayUst";
        this.pnlDetayUst.Size = new System.Drawing.Size(1350, 50);
        this.pnlDetayUst.TabIndex = 0;
        this.pnlDetayUst.Controls.Add(this.lblHammadde);
        //
        // lblHammadde
        //
        this.lblHammadde.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
                                  | System.Windows.Forms.AnchorStyles.Right;
        this.lblHammadde.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 15F,
            System.Drawing.FontStyle.Bold);
        this.lblHammadde.Appearance.Options.UseFont = true;
        this.lblHammadde.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblHammadde.Location = new System.Drawing.Point(24, 12);
        this.lblHammadde.Name = "lblHammadde";
        this.lblHammadde.Size = new System.Drawing.Size(1300, 28);
        this.lblHammadde.Text = "Hammadde seçin";
        this.lblHammadde.TabIndex = 0;
        //
        // gridLokasyon
        //
        this.gridLokasyon.Dock = System.Windows.Forms.DockStyle.Left;
        this.gridLokasyon.Location = new System.Drawing.Point(0, 50);
        this.gridLokasyon.MainView = this.gvLokasyon;
        this.gridLokasyon.Name = "gridLokasyon";
        this.gridLokasyon.Size = new System.Drawing.Size(340, 251);
        this.gridLokasyon.TabIndex = 1;
        this.gridLokasyon.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLokasyon});
        //
        // gvLokasyon
        //
        this.gvLokasyon.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F,
            System.Drawing.FontStyle.Bold);
        this.gvLokasyon.Appearance.HeaderPanel.Options.UseFont = true;
        this.gvLokasyon.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13F);
        this.gvLokasyon.Appearance.Row.Options.UseFont = true;
        this.gvLokasyon.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLokLokasyon,
            this.colLokMiktar});
        this.gvLokasyon.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
        this.gvLokasyon.GridControl = this.gridLokasyon;
        this.gvLokasyon.Name = "gvLokasyon";
        this.gvLokasyon.OptionsBehavior.Editable = false;
        this.gvLokasyon.OptionsBehavior.ReadOnly = true;
        this.gvLokasyon.OptionsCustomization.AllowGroup = false;
        this.gvLokasyon.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gvLokasyon.OptionsView.ShowGroupPanel = false;
        this.gvLokasyon.OptionsView.ShowIndicator = false;
        this.gvLokasyon.RowHeight = 40;
        //
        // colLokLokasyon
        //
        this.colLokLokasyon.Caption = "Lokasyon";
        this.colLokLokasyon.FieldName = "Lokasyon";
        this.colLokLokasyon.Name = "colLokLokasyon";
        this.colLokLokasyon.Visible = true;
        this.colLokLokasyon.VisibleIndex = 0;
        this.colLokLokasyon.Width = 200;
        //
        // colLokMiktar
        //
        this.colLokMiktar.Caption = "Miktar";
        this.colLokMiktar.DisplayFormat.FormatString = "#,0.###";
        this.colLokMiktar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colLokMiktar.FieldName = "Miktar";
        this.colLokMiktar.Name = "colLokMiktar";
        this.colLokMiktar.Visible = true;
        this.colLokMiktar.VisibleIndex = 1;
        this.colLokMiktar.Width = 120;
        //
        // gridRecete
        //
        this.gridRecete.Dock = System.Windows.Forms.DockStyle.Left;
        this.gridRecete.Location = new System.Drawing.Point(340, 50);
        this.gridRecete.MainView = this.gvRecete;
        this.gridRecete.Name = "gridRecete";
        this.gridRecete.Size = new System.Drawing.Size(480, 251);
        this.gridRecete.TabIndex = 2;
        this.gridRecete.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRecete});
        //
        // gvRecete
        //
        this.gvRecete.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F,
            System.Drawing.FontStyle.Bold);
        this.gvRecete.Appearance.HeaderPanel.Options.UseFont = true;
        this.gvRecete.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13F);
        this.gvRecete.Appearance.Row.Options.UseFont = true;
        this.gvRecete.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRecKod,
            this.colRecMamul,
            this.colRecYon,
            this.colRecMiktar,
            this.colRecBirim});
        this.gvRecete.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
        this.gvRecete.GridControl = this.gridRecete;
        this.gvRecete.Name = "gvRecete";
        this.gvRecete.OptionsBehavior.Editable = false;
        this.gvRecete.OptionsBehavior.ReadOnly = true;
        this.gvRecete.OptionsCustomization.AllowGroup = false;
        this.gvRecete.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gvRecete.OptionsView.ShowGroupPanel = false;
        this.gvRecete.OptionsView.ShowIndicator = false;
        this.gvRecete.RowHeight = 40;
        //
        // colRecKod
        //
        this.colRecKod.Caption = "Reçete";
        this.colRecKod.FieldName = "ReceteKod";
        this.colRecKod.Name = "colRecKod";
        this.colRecKod.Visible = true;
        this.colRecKod.VisibleIndex = 0;
        this.colRecKod.Width = 100;
        //
        // colRecMamul
        //
        this.colRecMamul.Caption = "Kullanan ürün";
        this.colRecMamul.FieldName = "MamulAd";
        this.colRecMamul.Name = "colRecMamul";
        this.colRecMamul.Visible = true;
        this.colRecMamul.VisibleIndex = 1;
        this.colRecMamul.Width = 200;
        //
        // colRecYon
        //
        this.colRecYon.Caption = "Yön";
        this.colRecYon.FieldName = "Yon";
        this.colRecYon.Name = "colRecYon";
        this.colRecYon.Visible = true;
        this.colRecYon.VisibleIndex = 2;
        this.colRecYon.Width = 80;
        //
        // colRecMiktar
        //
        this.colRecMiktar.Caption = "Miktar";
        this.colRecMiktar.DisplayFormat.FormatString = "#,0.###";
        this.colRecMiktar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colRecMiktar.FieldName = "Miktar";
        this.colRecMiktar.Name = "colRecMiktar";
        this.colRecMiktar.Visible = true;
        this.colRecMiktar.VisibleIndex = 3;
        this.colRecMiktar.Width = 90;
        //
        // colRecBirim
        //
        this.colRecBirim.Caption = "Birim";
        this.colRecBirim.FieldName = "Birim";
        this.colRecBirim.Name = "colRecBirim";
        this.colRecBirim.Visible = true;
        this.colRecBirim.VisibleIndex = 4;
        this.colRecBirim.Width = 60;
        //
        // gridHareket
        //
        this.gridHareket.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridHareket.Location = new System.Drawing.Point(820, 50);
        this.gridHareket.MainView = this.gvHareket;
        this.gridHareket.Name = "gridHareket";
        this.gridHareket.Size = new System.Drawing.Size(530, 251);
        this.gridHareket.TabIndex = 3;
        this.gridHareket.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvHareket});
        //
        // gvHareket
        //
        this.gvHareket.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F,
            System.Drawing.FontStyle.Bold);
        this.gvHareket.Appearance.HeaderPanel.Options.UseFont = true;
        this.gvHareket.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13F);
        this.gvHareket.Appearance.Row.Options.UseFont = true;
        this.gvHareket.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colHarTarih,
            this.colHarTur,
            this.colHarBelge,
            this.colHarLokasyon,
            this.colHarGiris,
            this.colHarCikis});
        this.gvHareket.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
        this.gvHareket.GridControl = this.gridHareket;
        this.gvHareket.Name = "gvHareket";
        this.gvHareket.OptionsBehavior.Editable = false;
        this.gvHareket.OptionsBehavior.ReadOnly = true;
        this.gvHareket.OptionsCustomization.AllowGroup = false;
        this.gvHareket.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gvHareket.OptionsView.ShowGroupPanel = false;
        this.gvHareket.OptionsView.ShowIndicator = false;
        this.gvHareket.RowHeight = 40;
        //
        // colHarTarih
        //
        this.colHarTarih.Caption = "Tarih";
        this.colHarTarih.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
        this.colHarTarih.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        this.colHarTarih.FieldName = "Tarih";
        this.colHarTarih.Name = "colHarTarih";
        this.colHarTarih.Visible = true;
        this.colHarTarih.VisibleIndex = 0;
        this.colHarTarih.Width = 140;
        //
        // colHarTur
        //
        this.colHarTur.Caption = "Fiş türü";
        this.colHarTur.FieldName = "FisTuru";
        this.colHarTur.Name = "colHarTur";
        this.colHarTur.Visible = true;
        this.colHarTur.VisibleIndex = 1;
        this.colHarTur.Width = 130;
        //
        // colHarBelge
        //
        this.colHarBelge.Caption = "Belge No";
        this.colHarBelge.FieldName = "BelgeNo";
        this.colHarBelge.Name = "colHarBelge";
        this.colHarBelge.Visible = true;
        this.colHarBelge.VisibleIndex = 2;
        this.colHarBelge.Width = 140;
        //
        // colHarLokasyon
        //
        this.colHarLokasyon.Caption = "Lokasyon";
        this.colHarLokasyon.FieldName = "Lokasyon";
        this.colHarLokasyon.Name = "colHarLokasyon";
        this.colHarLokasyon.Visible = true;
        this.colHarLokasyon.VisibleIndex = 3;
        this.colHarLokasyon.Width = 150;
        //
        // colHarGiris
        //
        this.colHarGiris.Caption = "Giriş";
        this.colHarGiris.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        this.colHarGiris.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colHarGiris.FieldName = "Giris";
        this.colHarGiris.Name = "colHarGiris";
        this.colHarGiris.Visible = true;
        this.colHarGiris.VisibleIndex = 4;
        this.colHarGiris.Width = 90;
        //
        // colHarCikis
        //
        this.colHarCikis.Caption = "Çıkış";
        this.colHarCikis.DisplayFormat.FormatString = "#,0.###;-#,0.###;''";
        this.colHarCikis.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colHarCikis.FieldName = "Cikis";
        this.colHarCikis.Name = "colHarCikis";
        this.colHarCikis.Visible = true;
        this.colHarCikis.VisibleIndex = 5;
        this.colHarCikis.Width = 90;
        //
        // HammaddeListesiForm
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1350, 729);
        this.Controls.Add(this.split);
        this.Controls.Add(this.pnlUst);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.KeyPreview = true;
        this.Name = "HammaddeListesiForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Hammaddeler";
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        ((System.ComponentModel.ISupportInitialize)(this.pnlUst)).EndInit();
        this.pnlUst.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.lkpLokasyon.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
        this.split.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridHammadde)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gvHammadde)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlDetayUst)).EndInit();
        this.pnlDetayUst.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridLokasyon)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gvLokasyon)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridRecete)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gvRecete)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridHareket)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gvHareket)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private DevExpress.XtraEditors.PanelControl pnlUst;
    private DevExpress.XtraEditors.LabelControl lblBaslik;
    private DevExpress.XtraEditors.LookUpEdit lkpLokasyon;
    private DevExpress.XtraEditors.SimpleButton btnYenile;
    private DevExpress.XtraEditors.LabelControl lblDurum;
    private DevExpress.XtraEditors.SimpleButton btnGeri;
    private DevExpress.XtraEditors.SplitContainerControl split;
    private DevExpress.XtraGrid.GridControl gridHammadde;
    private DevExpress.XtraGrid.Views.Grid.GridView gvHammadde;
    private DevExpress.XtraGrid.Columns.GridColumn colKod;
    private DevExpress.XtraGrid.Columns.GridColumn colAd;
    private DevExpress.XtraGrid.Columns.GridColumn colBirim;
    private DevExpress.XtraGrid.Columns.GridColumn colStok;
    private DevExpress.XtraGrid.Columns.GridColumn colToplamStok;
    private DevExpress.XtraGrid.Columns.GridColumn colBugun;
    private DevExpress.XtraGrid.Columns.GridColumn colOrtalama;
    private DevExpress.XtraGrid.Columns.GridColumn colKacGun;
    private DevExpress.XtraGrid.Columns.GridColumn colMin;
    private DevExpress.XtraGrid.Columns.GridColumn colSonAlisFiyat;
    private DevExpress.XtraGrid.Columns.GridColumn colSonAlisTarihi;
    private DevExpress.XtraEditors.PanelControl pnlDetayUst;
    private DevExpress.XtraEditors.LabelControl lblHammadde;
    private DevExpress.XtraGrid.GridControl gridLokasyon;
    private DevExpress.XtraGrid.Views.Grid.GridView gvLokasyon;
    private DevExpress.XtraGrid.Columns.GridColumn colLokLokasyon;
    private DevExpress.XtraGrid.Columns.GridColumn colLokMiktar;
    private DevExpress.XtraGrid.GridControl gridRecete;
    private DevExpress.XtraGrid.Views.Grid.GridView gvRecete;
    private DevExpress.XtraGrid.Columns.GridColumn colRecKod;
    private DevExpress.XtraGrid.Columns.GridColumn colRecMamul;
    private DevExpress.XtraGrid.Columns.GridColumn colRecYon;
    private DevExpress.XtraGrid.Columns.GridColumn colRecMiktar;
    private DevExpress.XtraGrid.Columns.GridColumn colRecBirim;
    private DevExpress.XtraGrid.GridControl gridHareket;
    private DevExpress.XtraGrid.Views.Grid.GridView gvHareket;
    private DevExpress.XtraGrid.Columns.GridColumn colHarTarih;
    private DevExpress.XtraGrid.Columns.GridColumn colHarTur;
    private DevExpress.XtraGrid.Columns.GridColumn colHarBelge;
    private DevExpress.XtraGrid.Columns.GridColumn colHarLokasyon;
    private DevExpress.XtraGrid.Columns.GridColumn colHarGiris;
    private DevExpress.XtraGrid.Columns.GridColumn colHarCikis;
}
