using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Models;

namespace WelbeVan.Forms
{
    /// <summary>Üretim yapılabilecek bir reçete seçmek için.</summary>
    internal sealed class ReceteSecForm : XtraForm
    {
        public ReceteOzet? Secilen { get; private set; }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl grdReceteler;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReceteler;
        private DevExpress.XtraGrid.Columns.GridColumn colMamulAd;
        private DevExpress.XtraGrid.Columns.GridColumn colKod;
        private DevExpress.XtraGrid.Columns.GridColumn colBirim;
        private DevExpress.XtraGrid.Columns.GridColumn colTarih;
        private DevExpress.XtraEditors.PanelControl pnlAlt;
        private DevExpress.XtraEditors.SimpleButton btnIptal;
        private DevExpress.XtraEditors.SimpleButton btnSec;

        public ReceteSecForm() : this("Reçete Seç", Array.Empty<ReceteOzet>(), true) { }

        public ReceteSecForm(string baslik, IReadOnlyList<ReceteOzet> receteler, bool arama)
        {
            InitializeComponent();
            if (Program.UygulamaIkonu is Icon ikon) IconOptions.Icon = ikon;
            Gorunum.TasarimiUygula(this);
            Gorunum.EkranaSigdir(this);
            Text = baslik;
            grdReceteler.DataSource = receteler;
            gvReceteler.OptionsFind.AlwaysVisible = arama;
            void Sec()
            {
                if (gvReceteler.GetFocusedRow() is not ReceteOzet r) return;
                Secilen = r;
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            gvReceteler.DoubleClick += (_, _) => Sec();
            btnIptal.Click += (_, _) => { DialogResult = System.Windows.Forms.DialogResult.Cancel; Close(); };
            btnSec.Click += (_, _) => Sec();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grdReceteler = new DevExpress.XtraGrid.GridControl();
            this.gvReceteler = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMamulAd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBirim = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTarih = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlAlt = new DevExpress.XtraEditors.PanelControl();
            this.btnIptal = new DevExpress.XtraEditors.SimpleButton();
            this.btnSec = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdReceteler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReceteler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAlt)).BeginInit();
            this.pnlAlt.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdReceteler
            // 
            this.grdReceteler.MainView = this.gvReceteler;
            this.grdReceteler.Name = "grdReceteler";
            this.grdReceteler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvReceteler });
            this.grdReceteler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdReceteler.Location = new System.Drawing.Point(0, 0);
            this.grdReceteler.Size = new System.Drawing.Size(900, 544);
            this.grdReceteler.TabIndex = 0;
            // 
            // gvReceteler
            // 
            this.gvReceteler.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.colMamulAd, this.colKod, this.colBirim, this.colTarih });
            this.gvReceteler.GridControl = this.grdReceteler;
            this.gvReceteler.Name = "gvReceteler";
            this.gvReceteler.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.gvReceteler.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvReceteler.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.gvReceteler.Appearance.Row.Options.UseFont = true;
            this.gvReceteler.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gvReceteler.OptionsBehavior.Editable = false;
            this.gvReceteler.OptionsBehavior.ReadOnly = true;
            this.gvReceteler.OptionsCustomization.AllowGroup = false;
            this.gvReceteler.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvReceteler.OptionsView.ShowGroupPanel = false;
            this.gvReceteler.OptionsView.ShowIndicator = false;
            this.gvReceteler.RowHeight = 54;
            this.gvReceteler.OptionsFind.FindNullPrompt = "Ürün ara...";
            this.gvReceteler.OptionsFind.ShowFindButton = false;
            // 
            // colMamulAd
            // 
            this.colMamulAd.Caption = "Ürün";
            this.colMamulAd.FieldName = "MamulAd";
            this.colMamulAd.Name = "colMamulAd";
            this.colMamulAd.Visible = true;
            this.colMamulAd.VisibleIndex = 0;
            this.colMamulAd.Width = 360;
            // 
            // colKod
            // 
            this.colKod.Caption = "Reçete";
            this.colKod.FieldName = "Kod";
            this.colKod.Name = "colKod";
            this.colKod.Visible = true;
            this.colKod.VisibleIndex = 1;
            this.colKod.Width = 160;
            // 
            // colBirim
            // 
            this.colBirim.Caption = "Birim";
            this.colBirim.FieldName = "Birim";
            this.colBirim.Name = "colBirim";
            this.colBirim.Visible = true;
            this.colBirim.VisibleIndex = 2;
            this.colBirim.Width = 90;
            // 
            // colTarih
            // 
            this.colTarih.Caption = "Tarih";
            this.colTarih.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.colTarih.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colTarih.FieldName = "Tarih";
            this.colTarih.Name = "colTarih";
            this.colTarih.Visible = true;
            this.colTarih.VisibleIndex = 3;
            this.colTarih.Width = 120;
            // 
            // pnlAlt
            // 
            this.pnlAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAlt.Location = new System.Drawing.Point(0, 544);
            this.pnlAlt.Name = "pnlAlt";
            this.pnlAlt.Size = new System.Drawing.Size(900, 96);
            this.pnlAlt.TabIndex = 1;
            this.pnlAlt.Controls.Add(this.btnIptal);
            this.pnlAlt.Controls.Add(this.btnSec);
            // 
            // btnIptal
            // 
            this.btnIptal.Appearance.BackColor = System.Drawing.Color.FromArgb(220, 20, 60);
            this.btnIptal.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.btnIptal.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnIptal.Appearance.Options.UseBackColor = true;
            this.btnIptal.Appearance.Options.UseFont = true;
            this.btnIptal.Appearance.Options.UseForeColor = true;
            this.btnIptal.Location = new System.Drawing.Point(520, 10);
            this.btnIptal.Name = "btnIptal";
            this.btnIptal.Size = new System.Drawing.Size(180, 76);
            this.btnIptal.Text = "İptal";
            this.btnIptal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnIptal.TabIndex = 0;
            // 
            // btnSec
            // 
            this.btnSec.Appearance.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
            this.btnSec.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.btnSec.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnSec.Appearance.Options.UseBackColor = true;
            this.btnSec.Appearance.Options.UseFont = true;
            this.btnSec.Appearance.Options.UseForeColor = true;
            this.btnSec.Location = new System.Drawing.Point(710, 10);
            this.btnSec.Name = "btnSec";
            this.btnSec.Size = new System.Drawing.Size(180, 76);
            this.btnSec.Text = "Seç";
            this.btnSec.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSec.TabIndex = 1;
            // 
            // ReceteSecForm
            // 
            this.Controls.Add(this.grdReceteler);
            this.Controls.Add(this.pnlAlt);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 640);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReceteSecForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reçete Seç";
            ((System.ComponentModel.ISupportInitialize)(this.grdReceteler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReceteler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAlt)).EndInit();
            this.pnlAlt.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
