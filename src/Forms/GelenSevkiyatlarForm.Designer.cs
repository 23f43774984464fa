using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

namespace WelbeVan.Forms;

partial class GelenSevkiyatlarForm
{
    private System.ComponentModel.IContainer components = null;
    private PanelControl pnlUst;
    private LabelControl lblFiltre;
    private RadioGroup rdgFiltre;
    private GridControl grdFis;
    private DevExpress.XtraGrid.Views.Grid.GridView gvFis;
    private GridColumn colBelge, colTarih, colGonderen, colPersonel,
        colKalem, colToplam, colDurum, colAciklama;
    private GridControl grdSatir;
    private DevExpress.XtraGrid.Views.Grid.GridView gvSatir;
    private GridColumn colKod, colUrun, colMiktar, colBirim, colLot, colTutar;
    private PanelControl pnlAlt;
    private SimpleButton btnYenile, btnKapat, btnTeslimAl;
    private LabelControl lblDurum;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        pnlUst = new PanelControl();
        lblFiltre = new LabelControl();
        rdgFiltre = new RadioGroup();
        grdFis = new GridControl();
        gvFis = new DevExpress.XtraGrid.Views.Grid.GridView();
        colBelge = new GridColumn();
        colTarih = new GridColumn();
        colGonderen = new GridColumn();
        colPersonel = new GridColumn();
        colKalem = new GridColumn();
        colToplam = new GridColumn();
        colDurum = new GridColumn();
        colAciklama = new GridColumn();
        grdSatir = new GridControl();
        gvSatir = new DevExpress.XtraGrid.Views.Grid.GridView();
        colKod = new GridColumn();
        colUrun = new GridColumn();
        colMiktar = new GridColumn();
        colBirim = new GridColumn();
        colLot = new GridColumn();
        colTutar = new GridColumn();
        pnlAlt = new PanelControl();
        lblDurum = new LabelControl();
        btnYenile = new SimpleButton();
        btnKapat = new SimpleButton();
        btnTeslimAl = new SimpleButton();
        ((System.ComponentModel.ISupportInitialize)pnlUst).BeginInit();
        pnlUst.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)rdgFiltre.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)grdFis).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gvFis).BeginInit();
        ((System.ComponentModel.ISupportInitialize)grdSatir).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gvSatir).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pnlAlt).BeginInit();
        pnlAlt.SuspendLayout();
        SuspendLayout();
        //
        // pnlUst
        //
        pnlUst.Controls.Add(lblFiltre);
        pnlUst.Controls.Add(rdgFiltre);
        pnlUst.Dock = System.Windows.Forms.DockStyle.Top;
        pnlUst.Location = new System.Drawing.Point(0, 0);
        pnlUst.Name = "pnlUst";
        pnlUst.Size = new System.Drawing.Size(1200, 64);
        pnlUst.TabIndex = 0;
        //
        // lblFiltre
        //
        lblFiltre.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Bold);
        lblFiltre.Appearance.Options.UseFont = true;
        lblFiltre.Location = new System.Drawing.Point(14, 20);
        lblFiltre.Name = "lblFiltre";
        lblFiltre.Size = new System.Drawing.Size(64, 23);
        lblFiltre.TabIndex = 0;
        lblFiltre.Text = "Göster:";
        //
        // rdgFiltre
        //
        rdgFiltre.EditValue = 7;
        rdgFiltre.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F);
        rdgFiltre.Properties.Appearance.Options.UseFont = true;
        rdgFiltre.Properties.Columns = 3;
        rdgFiltre.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Yalnız teslim bekleyenler"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(7, "Son 7 gün"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(30, "Son 30 gün")});
        rdgFiltre.Location = new System.Drawing.Point(100, 8);
        rdgFiltre.Name = "rdgFiltre";
        rdgFiltre.Size = new System.Drawing.Size(640, 48);
        rdgFiltre.TabIndex = 1;
        rdgFiltre.ToolTip = "Teslim bekleyen sevkler her zaman listelenir; teslim alınanlar seçilen süre kadar geriye.";
        //
        // grdFis
        //
        grdFis.Dock = System.Windows.Forms.DockStyle.Top;
        grdFis.Location = new System.Drawing.Point(0, 64);
        grdFis.MainView = gvFis;
        grdFis.Name = "grdFis";
        grdFis.Size = new System.Drawing.Size(1200, 330);
        grdFis.TabIndex = 1;
        grdFis.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvFis });
        //
        // gvFis
        //
        gvFis.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
        gvFis.Appearance.HeaderPanel.Options.UseFont = true;
        gvFis.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13F);
        gvFis.Appearance.Row.Options.UseFont = true;
        gvFis.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colBelge, colTarih, colGonderen, colPersonel, colKalem, colToplam, colDurum, colAciklama });
        gvFis.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
        gvFis.GridControl = grdFis;
        gvFis.Name = "gvFis";
        gvFis.OptionsBehavior.Editable = false;
        gvFis.OptionsBehavior.ReadOnly = true;
        gvFis.OptionsCustomization.AllowGroup = false;
        gvFis.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvFis.OptionsView.ShowGroupPanel = false;
        gvFis.OptionsView.ShowIndicator = false;
        gvFis.RowHeight = 46;
        //
        // colBelge
        //
        colBelge.AppearanceCell.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        colBelge.AppearanceCell.Options.UseFont = true;
        colBelge.Caption = "Belge No"; colBelge.FieldName = "BelgeNo"; colBelge.Name = "colBelge"; colBelge.Visible = true; colBelge.VisibleIndex = 0; colBelge.MinWidth = 165; colBelge.Width = 165;
        //
        // colTarih
        //
        colTarih.Caption = "Tarih"; colTarih.DisplayFormat.FormatString = "dd.MM HH:mm"; colTarih.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime; colTarih.FieldName = "Tarih"; colTarih.Name = "colTarih"; colTarih.Visible = true; colTarih.VisibleIndex = 1; colTarih.MinWidth = 105; colTarih.Width = 110;
        //
        // colGonderen
        //
        colGonderen.AppearanceCell.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        colGonderen.AppearanceCell.Options.UseFont = true;
        colGonderen.Caption = "Gönderen"; colGonderen.FieldName = "Gonderen"; colGonderen.Name = "colGonderen"; colGonderen.Visible = true; colGonderen.VisibleIndex = 2; colGonderen.MinWidth = 150; colGonderen.Width = 180;
        //
        // colPersonel
        //
        colPersonel.Caption = "Gönderen Personel"; colPersonel.FieldName = "Personel"; colPersonel.Name = "colPersonel"; colPersonel.Visible = true; colPersonel.VisibleIndex = 3; colPersonel.Width = 160;
        //
        // colKalem
        //
        colKalem.Caption = "Kalem"; colKalem.FieldName = "KalemSayisi"; colKalem.Name = "colKalem"; colKalem.Visible = true; colKalem.VisibleIndex = 4; colKalem.MinWidth = 60; colKalem.Width = 70;
        //
        // colToplam
        //
        colToplam.Caption = "Tutar"; colToplam.DisplayFormat.FormatString = "#,0.00"; colToplam.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; colToplam.FieldName = "Toplam"; colToplam.Name = "colToplam"; colToplam.Visible = true; colToplam.VisibleIndex = 5; colToplam.Width = 110;
        //
        // colDurum
        //
        colDurum.AppearanceCell.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
        colDurum.AppearanceCell.Options.UseFont = true;
        colDurum.Caption = "Durum"; colDurum.FieldName = "Durum"; colDurum.Name = "colDurum"; colDurum.Visible = true; colDurum.VisibleIndex = 6; colDurum.MinWidth = 190; colDurum.Width = 250;
        //
        // colAciklama
        //
        colAciklama.Caption = "Açıklama"; colAciklama.FieldName = "Aciklama"; colAciklama.Name = "colAciklama"; colAciklama.Visible = true; colAciklama.VisibleIndex = 7; colAciklama.Width = 120;
        //
        // grdSatir
        //
        grdSatir.Dock = System.Windows.Forms.DockStyle.Fill;
        grdSatir.Location = new System.Drawing.Point(0, 394);
        grdSatir.MainView = gvSatir;
        grdSatir.Name = "grdSatir";
        grdSatir.Size = new System.Drawing.Size(1200, 230);
        grdSatir.TabIndex = 2;
        grdSatir.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvSatir });
        //
        // gvSatir
        //
        gvSatir.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 11F, System.Drawing.FontStyle.Bold);
        gvSatir.Appearance.HeaderPanel.Options.UseFont = true;
        gvSatir.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 12F);
        gvSatir.Appearance.Row.Options.UseFont = true;
        gvSatir.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colKod, colUrun, colMiktar, colBirim, colLot, colTutar });
        gvSatir.GridControl = grdSatir;
        gvSatir.Name = "gvSatir";
        gvSatir.OptionsBehavior.Editable = false;
        gvSatir.OptionsBehavior.ReadOnly = true;
        gvSatir.OptionsCustomization.AllowGroup = false;
        gvSatir.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvSatir.OptionsSelection.EnableAppearanceFocusedRow = false;
        gvSatir.OptionsView.ShowGroupPanel = false;
        gvSatir.OptionsView.ShowIndicator = false;
        gvSatir.RowHeight = 36;
        //
        // colKod
        //
        colKod.Caption = "Kod"; colKod.FieldName = "Kod"; colKod.Name = "colKod"; colKod.Visible = true; colKod.VisibleIndex = 0; colKod.Width = 150;
        //
        // colUrun
        //
        colUrun.AppearanceCell.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
        colUrun.AppearanceCell.Options.UseFont = true;
        colUrun.Caption = "Ürün"; colUrun.FieldName = "Urun"; colUrun.Name = "colUrun"; colUrun.Visible = true; colUrun.VisibleIndex = 1; colUrun.Width = 360;
        //
        // colMiktar
        //
        colMiktar.AppearanceCell.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
        colMiktar.AppearanceCell.Options.UseFont = true;
        colMiktar.Caption = "Miktar"; colMiktar.DisplayFormat.FormatString = "#,0.###"; colMiktar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; colMiktar.FieldName = "Miktar"; colMiktar.Name = "colMiktar"; colMiktar.Visible = true; colMiktar.VisibleIndex = 2; colMiktar.Width = 110;
        //
        // colBirim
        //
        colBirim.Caption = "Birim"; colBirim.FieldName = "Birim"; colBirim.Name = "colBirim"; colBirim.Visible = true; colBirim.VisibleIndex = 3; colBirim.Width = 90;
        //
        // colLot
        //
        colLot.Caption = "Lot"; colLot.FieldName = "Lot"; colLot.Name = "colLot"; colLot.Visible = true; colLot.VisibleIndex = 4; colLot.Width = 160;
        //
        // colTutar
        //
        colTutar.Caption = "Tutar"; colTutar.DisplayFormat.FormatString = "#,0.00"; colTutar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; colTutar.FieldName = "Tutar"; colTutar.Name = "colTutar"; colTutar.Visible = true; colTutar.VisibleIndex = 5; colTutar.Width = 110;
        //
        // pnlAlt
        //
        pnlAlt.Controls.Add(lblDurum);
        pnlAlt.Controls.Add(btnYenile);
        pnlAlt.Controls.Add(btnKapat);
        pnlAlt.Controls.Add(btnTeslimAl);
        pnlAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
        pnlAlt.Location = new System.Drawing.Point(0, 624);
        pnlAlt.Name = "pnlAlt";
        pnlAlt.Size = new System.Drawing.Size(1200, 96);
        pnlAlt.TabIndex = 3;
        //
        // lblDurum
        //
        lblDurum.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        lblDurum.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
        lblDurum.Appearance.ForeColor = System.Drawing.Color.DimGray;
        lblDurum.Appearance.Options.UseFont = true;
        lblDurum.Appearance.Options.UseForeColor = true;
        lblDurum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblDurum.Location = new System.Drawing.Point(170, 36);
        lblDurum.Name = "lblDurum";
        lblDurum.Size = new System.Drawing.Size(540, 24);
        lblDurum.TabIndex = 1;
        //
        // btnYenile
        //
        btnYenile.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnYenile.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
        btnYenile.Appearance.ForeColor = System.Drawing.Color.White;
        btnYenile.Appearance.Options.UseBackColor = true;
        btnYenile.Appearance.Options.UseFont = true;
        btnYenile.Appearance.Options.UseForeColor = true;
        btnYenile.Location = new System.Drawing.Point(12, 10);
        btnYenile.Name = "btnYenile";
        btnYenile.Size = new System.Drawing.Size(140, 76);
        btnYenile.TabIndex = 0;
        btnYenile.Text = "Yenile";
        //
        // btnKapat
        //
        btnKapat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnKapat.Appearance.BackColor = System.Drawing.Color.FromArgb(128, 128, 128);
        btnKapat.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
        btnKapat.Appearance.ForeColor = System.Drawing.Color.White;
        btnKapat.Appearance.Options.UseBackColor = true;
        btnKapat.Appearance.Options.UseFont = true;
        btnKapat.Appearance.Options.UseForeColor = true;
        btnKapat.Location = new System.Drawing.Point(728, 10);
        btnKapat.Name = "btnKapat";
        btnKapat.Size = new System.Drawing.Size(160, 76);
        btnKapat.TabIndex = 2;
        btnKapat.Text = "Kapat";
        //
        // btnTeslimAl
        //
        btnTeslimAl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnTeslimAl.Appearance.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
        btnTeslimAl.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
        btnTeslimAl.Appearance.ForeColor = System.Drawing.Color.White;
        btnTeslimAl.Appearance.Options.UseBackColor = true;
        btnTeslimAl.Appearance.Options.UseFont = true;
        btnTeslimAl.Appearance.Options.UseForeColor = true;
        btnTeslimAl.Location = new System.Drawing.Point(898, 10);
        btnTeslimAl.Name = "btnTeslimAl";
        btnTeslimAl.Size = new System.Drawing.Size(290, 76);
        btnTeslimAl.TabIndex = 3;
        btnTeslimAl.Tag = "ikon:svgimages/icon builder/actions_checkcircled.svg|32";
        btnTeslimAl.Text = "Teslim Al";
        //
        // GelenSevkiyatlarForm
        //
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1200, 720);
        Controls.Add(grdSatir);
        Controls.Add(grdFis);
        Controls.Add(pnlUst);
        Controls.Add(pnlAlt);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "GelenSevkiyatlarForm";
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Gelen Sevkiyatlar";
        ((System.ComponentModel.ISupportInitialize)pnlUst).EndInit();
        pnlUst.ResumeLayout(false);
        pnlUst.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)rdgFiltre.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)grdFis).EndInit();
        ((System.ComponentModel.ISupportInitialize)gvFis).EndInit();
        ((System.ComponentModel.ISupportInitialize)grdSatir).EndInit();
        ((System.ComponentModel.ISupportInitialize)gvSatir).EndInit();
        ((System.ComponentModel.ISupportInitialize)pnlAlt).EndInit();
        pnlAlt.ResumeLayout(false);
        ResumeLayout(false);
    }
}
