using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace WelbeVan.Forms;

partial class MesajForm
{
    private IContainer? components = null;
    private PanelControl pnlSerit = null!;
    private LabelControl lblBaslik = null!;
    private PictureEdit picIkon = null!;
    private LabelControl lblMesaj = null!;
    private SimpleButton btnHayir = null!;
    private SimpleButton btnEvet = null!;
    private SimpleButton btnTamam = null!;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        pnlSerit = new PanelControl();
        lblBaslik = new LabelControl();
        picIkon = new PictureEdit();
        lblMesaj = new LabelControl();
        btnHayir = new SimpleButton();
        btnEvet = new SimpleButton();
        btnTamam = new SimpleButton();
        ((ISupportInitialize)pnlSerit).BeginInit();
        pnlSerit.SuspendLayout();
        ((ISupportInitialize)picIkon.Properties).BeginInit();
        SuspendLayout();

        pnlSerit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        pnlSerit.Dock = DockStyle.Top;
        pnlSerit.Name = "pnlSerit";
        pnlSerit.Size = new System.Drawing.Size(764, 70);
        pnlSerit.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        pnlSerit.Appearance.Options.UseBackColor = true;
        pnlSerit.Location = new System.Drawing.Point(0, 0);
        pnlSerit.TabIndex = 0;
        pnlSerit.Controls.Add(lblBaslik);

        lblBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 20F, System.Drawing.FontStyle.Bold);
        lblBaslik.Appearance.ForeColor = System.Drawing.Color.White;
        lblBaslik.Appearance.Options.UseFont = true;
        lblBaslik.Appearance.Options.UseForeColor = true;
        lblBaslik.Location = new System.Drawing.Point(24, 16);
        lblBaslik.Name = "lblBaslik";
        lblBaslik.TabIndex = 0;
        lblBaslik.Text = "Başlık";

        picIkon.Location = new System.Drawing.Point(28, 100);
        picIkon.Name = "picIkon";
        picIkon.Properties.AllowFocused = false;
        picIkon.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        picIkon.Properties.Appearance.Options.UseBackColor = true;
        picIkon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        picIkon.Properties.ReadOnly = true;
        picIkon.Properties.ShowMenu = false;
        picIkon.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        picIkon.Size = new System.Drawing.Size(80, 80);
        picIkon.TabIndex = 1;
        picIkon.TabStop = false;

        lblMesaj.Appearance.Font = new System.Drawing.Font("Segoe UI", 18F);
        lblMesaj.Appearance.Options.UseFont = true;
        lblMesaj.Appearance.Options.UseTextOptions = true;
        lblMesaj.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        lblMesaj.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblMesaj.AutoSizeMode = LabelAutoSizeMode.None;
        lblMesaj.Location = new System.Drawing.Point(132, 100);
        lblMesaj.Name = "lblMesaj";
        lblMesaj.Size = new System.Drawing.Size(600, 80);
        lblMesaj.TabIndex = 2;
        lblMesaj.Text = "Mesaj";

        btnHayir.Appearance.BackColor = System.Drawing.Color.FromArgb(220, 20, 60);
        btnHayir.Appearance.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
        btnHayir.Appearance.ForeColor = System.Drawing.Color.White;
        btnHayir.Appearance.Options.UseBackColor = true;
        btnHayir.Appearance.Options.UseFont = true;
        btnHayir.Appearance.Options.UseForeColor = true;
        btnHayir.Location = new System.Drawing.Point(252, 214);
        btnHayir.Name = "btnHayir";
        btnHayir.Size = new System.Drawing.Size(240, 96);
        btnHayir.Text = "Hayır";
        btnHayir.TabIndex = 3;

        btnEvet.Appearance.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
        btnEvet.Appearance.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
        btnEvet.Appearance.ForeColor = System.Drawing.Color.White;
        btnEvet.Appearance.Options.UseBackColor = true;
        btnEvet.Appearance.Options.UseFont = true;
        btnEvet.Appearance.Options.UseForeColor = true;
        btnEvet.Location = new System.Drawing.Point(500, 214);
        btnEvet.Name = "btnEvet";
        btnEvet.Size = new System.Drawing.Size(240, 96);
        btnEvet.Text = "Evet";
        btnEvet.TabIndex = 4;

        btnTamam.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        btnTamam.Appearance.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
        btnTamam.Appearance.ForeColor = System.Drawing.Color.White;
        btnTamam.Appearance.Options.UseBackColor = true;
        btnTamam.Appearance.Options.UseFont = true;
        btnTamam.Appearance.Options.UseForeColor = true;
        btnTamam.Location = new System.Drawing.Point(500, 214);
        btnTamam.Name = "btnTamam";
        btnTamam.Size = new System.Drawing.Size(240, 96);
        btnTamam.Text = "Tamam";
        btnTamam.TabIndex = 5;
        btnTamam.Visible = false;

        Controls.Add(btnTamam);
        Controls.Add(btnEvet);
        Controls.Add(btnHayir);
        Controls.Add(lblMesaj);
        Controls.Add(picIkon);
        Controls.Add(pnlSerit);

        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(764, 334);
        Text = "Mesaj";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        KeyPreview = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "MesajForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        TopMost = true;

        ((ISupportInitialize)pnlSerit).EndInit();
        pnlSerit.ResumeLayout(false);
        ((ISupportInitialize)picIkon.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
