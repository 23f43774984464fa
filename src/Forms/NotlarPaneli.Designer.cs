namespace WelbeVan.Forms
{
    partial class NotlarPaneli
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl grpNotlar;
        private DevExpress.XtraGrid.GridControl grdNotlar;
        private DevExpress.XtraGrid.Views.Grid.GridView gvNotlar;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repNot;
        private DevExpress.XtraGrid.Columns.GridColumn colNot;
        private DevExpress.XtraEditors.PanelControl pnlAlt;
        private DevExpress.XtraEditors.SimpleButton btnEkle;
        private DevExpress.XtraEditors.SimpleButton btnSil;
        private DevExpress.XtraEditors.SimpleButton btnYukari;
        private DevExpress.XtraEditors.SimpleButton btnAsagi;
        private DevExpress.XtraEditors.SimpleButton btnKlavye;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grpNotlar = new DevExpress.XtraEditors.GroupControl();
            this.grdNotlar = new DevExpress.XtraGrid.GridControl();
            this.gvNotlar = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repNot = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colNot = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlAlt = new DevExpress.XtraEditors.PanelControl();
            this.btnEkle = new DevExpress.XtraEditors.SimpleButton();
            this.btnSil = new DevExpress.XtraEditors.SimpleButton();
            this.btnYukari = new DevExpress.XtraEditors.SimpleButton();
            this.btnAsagi = new DevExpress.XtraEditors.SimpleButton();
            this.btnKlavye = new DevExpress.XtraEditors.SimpleButton();

            ((System.ComponentModel.ISupportInitialize)(this.grpNotlar)).BeginInit();
            this.grpNotlar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdNotlar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNotlar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repNot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAlt)).BeginInit();
            this.pnlAlt.SuspendLayout();
            this.SuspendLayout();

            // grpNotlar
            this.grpNotlar.AppearanceCaption.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Bold);
            this.grpNotlar.AppearanceCaption.Options.UseFont = true;
            this.grpNotlar.Controls.Add(this.grdNotlar);
            this.grpNotlar.Controls.Add(this.pnlAlt);
            this.grpNotlar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpNotlar.Name = "grpNotlar";
            this.grpNotlar.Text = "Hazır Üretim Notları";
            this.grpNotlar.Location = new System.Drawing.Point(0, 0);
            this.grpNotlar.Size = new System.Drawing.Size(900, 500);
            this.grpNotlar.TabIndex = 0;

            // grdNotlar
            this.grdNotlar.MainView = this.gvNotlar;
            this.grdNotlar.Name = "grdNotlar";
            this.grdNotlar.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvNotlar});
            this.grdNotlar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdNotlar.Location = new System.Drawing.Point(2, 31);
            this.grdNotlar.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repNot});
            this.grdNotlar.Size = new System.Drawing.Size(896, 405);
            this.grdNotlar.TabIndex = 0;

            // gvNotlar
            this.gvNotlar.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNot});
            this.gvNotlar.GridControl = this.grdNotlar;
            this.gvNotlar.Name = "gvNotlar";
            this.gvNotlar.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.gvNotlar.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvNotlar.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.gvNotlar.Appearance.Row.Options.UseFont = true;
            this.gvNotlar.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvNotlar.OptionsBehavior.Editable = false;
            this.gvNotlar.OptionsBehavior.ReadOnly = true;
            this.gvNotlar.OptionsCustomization.AllowGroup = false;
            this.gvNotlar.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvNotlar.OptionsView.ShowGroupPanel = false;
            this.gvNotlar.OptionsView.ShowIndicator = false;
            this.gvNotlar.RowHeight = 40;
            this.gvNotlar.OptionsBehavior.Editable = true;
            this.gvNotlar.OptionsBehavior.ReadOnly = false;

            // repNot
            this.repNot.MaxLength = 400;
            this.repNot.Name = "repNot";

            // colNot
            this.colNot.Caption = "Not (Üretim Notu penceresinde tuş olarak çıkar)";
            this.colNot.FieldName = "Not";
            this.colNot.Name = "colNot";
            this.colNot.Visible = true;
            this.colNot.VisibleIndex = 0;
            this.colNot.Width = 600;
            this.colNot.ColumnEdit = this.repNot;

            // pnlAlt — tuşlar: Ekle, Sil, ▲ Yukarı, ▼ Aşağı, Klavye
            this.pnlAlt.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlAlt.Controls.Add(this.btnEkle);
            this.pnlAlt.Controls.Add(this.btnSil);
            this.pnlAlt.Controls.Add(this.btnYukari);
            this.pnlAlt.Controls.Add(this.btnAsagi);
            this.pnlAlt.Controls.Add(this.btnKlavye);
            this.pnlAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAlt.Name = "pnlAlt";
            this.pnlAlt.Size = new System.Drawing.Size(896, 62);
            this.pnlAlt.Location = new System.Drawing.Point(2, 436);
            this.pnlAlt.TabIndex = 1;

            // Ekle
            this.btnEkle.Appearance.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
            this.btnEkle.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnEkle.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnEkle.Appearance.Options.UseBackColor = true;
            this.btnEkle.Appearance.Options.UseFont = true;
            this.btnEkle.Appearance.Options.UseForeColor = true;
            this.btnEkle.Location = new System.Drawing.Point(6, 6);
            this.btnEkle.Name = "btnEkle";
            this.btnEkle.Size = new System.Drawing.Size(140, 50);
            this.btnEkle.Text = "Ekle";
            this.btnEkle.TabIndex = 0;

            // Sil
            this.btnSil.Appearance.BackColor = System.Drawing.Color.FromArgb(220, 20, 60);
            this.btnSil.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnSil.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnSil.Appearance.Options.UseBackColor = true;
            this.btnSil.Appearance.Options.UseFont = true;
            this.btnSil.Appearance.Options.UseForeColor = true;
            this.btnSil.Location = new System.Drawing.Point(154, 6);
            this.btnSil.Name = "btnSil";
            this.btnSil.Size = new System.Drawing.Size(140, 50);
            this.btnSil.Text = "Sil";
            this.btnSil.TabIndex = 1;

            // Yukarı
            this.btnYukari.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
            this.btnYukari.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnYukari.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnYukari.Appearance.Options.UseBackColor = true;
            this.btnYukari.Appearance.Options.UseFont = true;
            this.btnYukari.Appearance.Options.UseForeColor = true;
            this.btnYukari.Location = new System.Drawing.Point(302, 6);
            this.btnYukari.Name = "btnYukari";
            this.btnYukari.Size = new System.Drawing.Size(140, 50);
            this.btnYukari.Text = "▲ Yukarı";
            this.btnYukari.TabIndex = 2;

            // Aşağı
            this.btnAsagi.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
            this.btnAsagi.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnAsagi.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnAsagi.Appearance.Options.UseBackColor = true;
            this.btnAsagi.Appearance.Options.UseFont = true;
            this.btnAsagi.Appearance.Options.UseForeColor = true;
            this.btnAsagi.Location = new System.Drawing.Point(450, 6);
            this.btnAsagi.Name = "btnAsagi";
            this.btnAsagi.Size = new System.Drawing.Size(140, 50);
            this.btnAsagi.Text = "▼ Aşağı";
            this.btnAsagi.TabIndex = 3;

            // Klavye (ekran klavyesini açar)
            this.btnKlavye.Appearance.BackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnKlavye.Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.btnKlavye.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnKlavye.Appearance.Options.UseBackColor = true;
            this.btnKlavye.Appearance.Options.UseFont = true;
            this.btnKlavye.Appearance.Options.UseForeColor = true;
            this.btnKlavye.Location = new System.Drawing.Point(598, 6);
            this.btnKlavye.Name = "btnKlavye";
            this.btnKlavye.Size = new System.Drawing.Size(140, 50);
            this.btnKlavye.Text = "Klavye";
            this.btnKlavye.TabIndex = 4;

            // NotlarPaneli
            this.Controls.Add(this.grpNotlar);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "NotlarPaneli";
            this.Size = new System.Drawing.Size(900, 500);
            ((System.ComponentModel.ISupportInitialize)(this.grpNotlar)).EndInit();
            this.grpNotlar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdNotlar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNotlar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repNot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAlt)).EndInit();
            this.pnlAlt.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
