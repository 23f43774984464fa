namespace WelbeVan.Forms;

partial class TartimForm
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        this.lblUrun = new DevExpress.XtraEditors.LabelControl();
        this.lblBrutBaslik = new DevExpress.XtraEditors.LabelControl();
        this.lblBrut = new DevExpress.XtraEditors.LabelControl();
        this.lblDaraBaslik = new DevExpress.XtraEditors.LabelControl();
        this.lblDara = new DevExpress.XtraEditors.LabelControl();
        this.lblNetBaslik = new DevExpress.XtraEditors.LabelControl();
        this.lblNet = new DevExpress.XtraEditors.LabelControl();
        this.lblHata = new DevExpress.XtraEditors.LabelControl();
        this.pnlDara = new DevExpress.XtraEditors.XtraScrollableControl();
        this.numpad = new NumpadPaneli();
        this.btnIptal = new DevExpress.XtraEditors.SimpleButton();
        this.btnTamam = new DevExpress.XtraEditors.SimpleButton();
        this.btnTeraziden = new DevExpress.XtraEditors.SimpleButton();
        this.lblTerazi = new DevExpress.XtraEditors.LabelControl();
        this.SuspendLayout();

        // Ürün
        this.lblUrun.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, System.Drawing.FontStyle.Bold);
        this.lblUrun.Appearance.Options.UseFont = true;
        this.lblUrun.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.lblUrun.Location = new System.Drawing.Point(20, 14);
        this.lblUrun.Name = "lblUrun";
        this.lblUrun.Size = new System.Drawing.Size(880, 40);
        this.lblUrun.TabIndex = 0;
        this.lblUrun.Text = "Ürün";

        // Brüt başlık
        this.lblBrutBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 14F, System.Drawing.FontStyle.Bold);
        this.lblBrutBaslik.Appearance.Options.UseFont = true;
        this.lblBrutBaslik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.lblBrutBaslik.Location = new System.Drawing.Point(20, 70);
        this.lblBrutBaslik.Name = "lblBrutBaslik";
        this.lblBrutBaslik.Size = new System.Drawing.Size(240, 26);
        this.lblBrutBaslik.TabIndex = 1;
        this.lblBrutBaslik.Text = "Brüt (kg)";

        // Brüt değeri
        this.lblBrut.Appearance.BackColor = System.Drawing.Color.White;
        this.lblBrut.Appearance.Font = new System.Drawing.Font("Segoe UI", 26F, System.Drawing.FontStyle.Bold);
        this.lblBrut.Appearance.ForeColor = System.Drawing.Color.Black;
        this.lblBrut.Appearance.Options.UseBackColor = true;
        this.lblBrut.Appearance.Options.UseFont = true;
        this.lblBrut.Appearance.Options.UseForeColor = true;
        this.lblBrut.Appearance.Options.UseTextOptions = true;
        this.lblBrut.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.lblBrut.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        this.lblBrut.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.lblBrut.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        this.lblBrut.Location = new System.Drawing.Point(20, 96);
        this.lblBrut.Name = "lblBrut";
        this.lblBrut.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
        this.lblBrut.Size = new System.Drawing.Size(240, 64);
        this.lblBrut.TabIndex = 2;

        // Dara başlık
        this.lblDaraBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 14F, System.Drawing.FontStyle.Bold);
        this.lblDaraBaslik.Appearance.Options.UseFont = true;
        this.lblDaraBaslik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.lblDaraBaslik.Location = new System.Drawing.Point(20, 170);
        this.lblDaraBaslik.Name = "lblDaraBaslik";
        this.lblDaraBaslik.Size = new System.Drawing.Size(240, 26);
        this.lblDaraBaslik.TabIndex = 3;
        this.lblDaraBaslik.Text = "Dara (kg)";

        // Dara değeri
        this.lblDara.Appearance.BackColor = System.Drawing.Color.White;
        this.lblDara.Appearance.Font = new System.Drawing.Font("Segoe UI", 26F, System.Drawing.FontStyle.Bold);
        this.lblDara.Appearance.ForeColor = System.Drawing.Color.Black;
        this.lblDara.Appearance.Options.UseBackColor = true;
        this.lblDara.Appearance.Options.UseFont = true;
        this.lblDara.Appearance.Options.UseForeColor = true;
        this.lblDara.Appearance.Options.UseTextOptions = true;
        this.lblDara.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.lblDara.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        this.lblDara.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.lblDara.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        this.lblDara.Location = new System.Drawing.Point(20, 196);
        this.lblDara.Name = "lblDara";
        this.lblDara.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
        this.lblDara.Size = new System.Drawing.Size(240, 64);
        this.lblDara.TabIndex = 4;

        // Net başlık
        this.lblNetBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 14F, System.Drawing.FontStyle.Bold);
        this.lblNetBaslik.Appearance.Options.UseFont = true;
        this.lblNetBaslik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.lblNetBaslik.Location = new System.Drawing.Point(20, 276);
        this.lblNetBaslik.Name = "lblNetBaslik";
        this.lblNetBaslik.Size = new System.Drawing.Size(240, 26);
        this.lblNetBaslik.TabIndex = 5;
        this.lblNetBaslik.Text = "Net (kg)";

        // Net değeri
        this.lblNet.Appearance.Font = new System.Drawing.Font("Segoe UI", 30F, System.Drawing.FontStyle.Bold);
        this.lblNet.Appearance.ForeColor = System.Drawing.Color.SeaGreen;
        this.lblNet.Appearance.Options.UseFont = true;
        this.lblNet.Appearance.Options.UseForeColor = true;
        this.lblNet.Appearance.Options.UseTextOptions = true;
        this.lblNet.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.lblNet.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.lblNet.Location = new System.Drawing.Point(20, 302);
        this.lblNet.Name = "lblNet";
        this.lblNet.Size = new System.Drawing.Size(240, 60);
        this.lblNet.TabIndex = 6;
        this.lblNet.Text = "0";

        // Hata
        this.lblHata.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        this.lblHata.Appearance.ForeColor = System.Drawing.Color.Firebrick;
        this.lblHata.Appearance.Options.UseFont = true;
        this.lblHata.Appearance.Options.UseForeColor = true;
        this.lblHata.Appearance.Options.UseTextOptions = true;
        this.lblHata.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.lblHata.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.lblHata.Location = new System.Drawing.Point(20, 380);
        this.lblHata.Name = "lblHata";
        this.lblHata.Size = new System.Drawing.Size(250, 120);
        this.lblHata.TabIndex = 7;

        // Dara listesi — her buton kendi rengini kendisi verir (Gorunum.Boya)
        this.pnlDara.Location = new System.Drawing.Point(280, 70);
        this.pnlDara.Name = "pnlDara";
        this.pnlDara.Size = new System.Drawing.Size(260, 470);
        this.pnlDara.TabIndex = 8;

        // Numpad
        this.numpad.Location = new System.Drawing.Point(560, 70);
        this.numpad.Name = "numpad";
        this.numpad.Size = new System.Drawing.Size(316, 336);
        this.numpad.TabIndex = 9;

        // Terazi — ayar açıksa görünür: okunan ağırlığı brüte basar
        this.btnTeraziden.Appearance.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
        this.btnTeraziden.Appearance.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Bold);
        this.btnTeraziden.Appearance.ForeColor = System.Drawing.Color.White;
        this.btnTeraziden.Appearance.Options.UseBackColor = true;
        this.btnTeraziden.Appearance.Options.UseFont = true;
        this.btnTeraziden.Appearance.Options.UseForeColor = true;
        this.btnTeraziden.Location = new System.Drawing.Point(20, 554);
        this.btnTeraziden.Name = "btnTeraziden";
        this.btnTeraziden.Size = new System.Drawing.Size(250, 80);
        this.btnTeraziden.TabIndex = 10;
        this.btnTeraziden.Text = "Teraziden Al";
        this.btnTeraziden.Visible = false;
        this.btnTeraziden.AllowFocus = false;

        this.lblTerazi.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 14F, System.Drawing.FontStyle.Bold);
        this.lblTerazi.Appearance.Options.UseFont = true;
        this.lblTerazi.Appearance.Options.UseTextOptions = true;
        this.lblTerazi.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.lblTerazi.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.lblTerazi.Location = new System.Drawing.Point(280, 554);
        this.lblTerazi.Name = "lblTerazi";
        this.lblTerazi.Size = new System.Drawing.Size(270, 80);
        this.lblTerazi.TabIndex = 11;
        this.lblTerazi.Text = "Terazi bağlanıyor...";
        this.lblTerazi.Visible = false;

        // İptal
        this.btnIptal.Appearance.BackColor = System.Drawing.Color.FromArgb(220, 20, 60);
        this.btnIptal.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
        this.btnIptal.Appearance.ForeColor = System.Drawing.Color.White;
        this.btnIptal.Appearance.Options.UseBackColor = true;
        this.btnIptal.Appearance.Options.UseFont = true;
        this.btnIptal.Appearance.Options.UseForeColor = true;
        this.btnIptal.Location = new System.Drawing.Point(560, 554);
        this.btnIptal.Name = "btnIptal";
        this.btnIptal.Size = new System.Drawing.Size(150, 80);
        this.btnIptal.TabIndex = 12;
        this.btnIptal.Text = "İptal";

        // Tamam
        this.btnTamam.Appearance.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
        this.btnTamam.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
        this.btnTamam.Appearance.ForeColor = System.Drawing.Color.White;
        this.btnTamam.Appearance.Options.UseBackColor = true;
        this.btnTamam.Appearance.Options.UseFont = true;
        this.btnTamam.Appearance.Options.UseForeColor = true;
        this.btnTamam.Location = new System.Drawing.Point(726, 554);
        this.btnTamam.Name = "btnTamam";
        this.btnTamam.Size = new System.Drawing.Size(150, 80);
        this.btnTamam.TabIndex = 13;
        this.btnTamam.Text = "Tamam";

        // TartimForm
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(920, 650);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "TartimForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Tartım";
        this.KeyPreview = true;

        this.Controls.Add(this.btnTamam);
        this.Controls.Add(this.btnIptal);
        this.Controls.Add(this.lblTerazi);
        this.Controls.Add(this.btnTeraziden);
        this.Controls.Add(this.numpad);
        this.Controls.Add(this.pnlDara);
        this.Controls.Add(this.lblHata);
        this.Controls.Add(this.lblNet);
        this.Controls.Add(this.lblNetBaslik);
        this.Controls.Add(this.lblDara);
        this.Controls.Add(this.lblDaraBaslik);
        this.Controls.Add(this.lblBrut);
        this.Controls.Add(this.lblBrutBaslik);
        this.Controls.Add(this.lblUrun);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private DevExpress.XtraEditors.LabelControl lblUrun;
    private DevExpress.XtraEditors.LabelControl lblBrutBaslik;
    private DevExpress.XtraEditors.LabelControl lblBrut;
    private DevExpress.XtraEditors.LabelControl lblDaraBaslik;
    private DevExpress.XtraEditors.LabelControl lblDara;
    private DevExpress.XtraEditors.LabelControl lblNetBaslik;
    private DevExpress.XtraEditors.LabelControl lblNet;
    private DevExpress.XtraEditors.LabelControl lblHata;
    private DevExpress.XtraEditors.XtraScrollableControl pnlDara;
    private NumpadPaneli numpad;
    private DevExpress.XtraEditors.SimpleButton btnTeraziden;
    private DevExpress.XtraEditors.LabelControl lblTerazi;
    private DevExpress.XtraEditors.SimpleButton btnIptal;
    private DevExpress.XtraEditors.SimpleButton btnTamam;
}
