/*
 * Dialog that collects a positive number from the on-screen numpad or the keyboard. Every key goes
 * through Tus, which passes the edit to NumpadPaneli.Uygula on the _metin text, shows the result
 * and clears the error line. Onayla parses the text with Sayi.Coz and sets Deger only for a value
 * above zero before closing with OK. Cancel leaves Deger at zero.
 */
using System.Drawing;
using DevExpress.XtraEditors;

namespace WelbeVan.Forms
{
    /// <summary>Numerik pad'li sayı girişi — dokunmatik için. Büyük okunaklı ekran +
    /// büyük tuşlar (26"). Hem dokunma hem klavye çalışır.</summary>
    internal sealed class SayiGirisForm : XtraForm
    {
        private readonly bool _ondalik;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblAciklama;
        private DevExpress.XtraEditors.LabelControl lblDeger;
        private NumpadPaneli numpad;
        private DevExpress.XtraEditors.LabelControl lblHata;
        private DevExpress.XtraEditors.SimpleButton btnIptal;
        private DevExpress.XtraEditors.SimpleButton btnTamam;
        public decimal Deger { get; private set; }

        public SayiGirisForm() : this("Miktar", "Açıklama") { }

        public SayiGirisForm(string baslik, string aciklama, decimal? baslangic = null, bool ondalik = true)
        {
            InitializeComponent();
            if (Program.UygulamaIkonu is Icon ikon) IconOptions.Icon = ikon;
            Gorunum.TasarimiUygula(this);
            Gorunum.EkranaSigdir(this);
            _ondalik = ondalik;
            Text = baslik;
            lblAciklama.Text = aciklama;
            numpad.OndalikVar = ondalik;
            numpad.TusaBasildi += Tus;
            btnIptal.Click += (_, _) => { DialogResult = System.Windows.Forms.DialogResult.Cancel; Close(); };
            btnTamam.Click += (_, _) => Onayla();
            // Only a positive start value is prefilled; null or zero leaves the display empty.
            // With ondalik false the format is "0", so 12.6 shows as "13".
            if (baslangic is > 0) _metin = Sayi.Yaz(baslangic.Value, ondalik ? 3 : 0);
            lblDeger.Text = _metin;

            // Klavye ile de yazılabilsin.
            KeyPress += (_, e) =>
            {
                // KeyPreview is on, so the form sees keys before its controls. A separator is
                // ignored when decimals are off, and backspace becomes the numpad's ⌫ key.
                if (char.IsDigit(e.KeyChar)) Tus(e.KeyChar.ToString());
                else if (e.KeyChar is '.' or ',' && _ondalik) Tus(".");
                else if (e.KeyChar == (char)8) Tus("⌫");
                else if (e.KeyChar == (char)13) Onayla();
                else if (e.KeyChar == (char)27) { DialogResult = System.Windows.Forms.DialogResult.Cancel; Close(); }
                // Set for every key, including ignored ones, so no control acts on it as well.
                e.Handled = true;
            };
        }

        /// <summary>
        /// The field initializer runs before the constructor body, so the prefill there replaces
        /// this empty text.
        /// </summary>
        private string _metin = "";

        private void Tus(string tus)
        {
            _metin = NumpadPaneli.Uygula(_metin, tus);
            lblDeger.Text = _metin;
            lblHata.Text = "";
        }

        private void Onayla()
        {
            // Empty or unparsable text gives null. That, zero or a negative value keeps the dialog
            // open and shows the error.
            if (Sayi.Coz(_metin) is not decimal d || d <= 0)
            { lblHata.Text = "Sıfırdan büyük bir miktar girin."; return; }
            Deger = d;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblAciklama = new DevExpress.XtraEditors.LabelControl();
            this.lblDeger = new DevExpress.XtraEditors.LabelControl();
            this.numpad = new NumpadPaneli();
            this.lblHata = new DevExpress.XtraEditors.LabelControl();
            this.btnIptal = new DevExpress.XtraEditors.SimpleButton();
            this.btnTamam = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblAciklama
            // 
            this.lblAciklama.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 14F, System.Drawing.FontStyle.Bold);
            this.lblAciklama.Appearance.Options.UseFont = true;
            this.lblAciklama.Appearance.Options.UseTextOptions = true;
            this.lblAciklama.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblAciklama.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAciklama.Location = new System.Drawing.Point(20, 14);
            this.lblAciklama.Name = "lblAciklama";
            this.lblAciklama.Size = new System.Drawing.Size(316, 56);
            this.lblAciklama.Text = "Açıklama";
            this.lblAciklama.TabIndex = 0;
            // 
            // lblDeger
            // 
            this.lblDeger.Appearance.BackColor = System.Drawing.Color.White;
            this.lblDeger.Appearance.Font = new System.Drawing.Font("Segoe UI", 26F, System.Drawing.FontStyle.Bold);
            this.lblDeger.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblDeger.Appearance.Options.UseBackColor = true;
            this.lblDeger.Appearance.Options.UseFont = true;
            this.lblDeger.Appearance.Options.UseForeColor = true;
            this.lblDeger.Appearance.Options.UseTextOptions = true;
            this.lblDeger.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblDeger.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblDeger.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDeger.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lblDeger.Location = new System.Drawing.Point(20, 74);
            this.lblDeger.Name = "lblDeger";
            this.lblDeger.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.lblDeger.Size = new System.Drawing.Size(316, 64);
            this.lblDeger.TabIndex = 1;
            // 
            // numpad
            // 
            this.numpad.Location = new System.Drawing.Point(20, 146);
            this.numpad.Name = "numpad";
            this.numpad.Size = new System.Drawing.Size(316, 336);
            this.numpad.TabIndex = 2;
            // 
            // lblHata
            // 
            this.lblHata.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblHata.Appearance.ForeColor = System.Drawing.Color.Firebrick;
            this.lblHata.Appearance.Options.UseFont = true;
            this.lblHata.Appearance.Options.UseForeColor = true;
            this.lblHata.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblHata.Location = new System.Drawing.Point(20, 494);
            this.lblHata.Name = "lblHata";
            this.lblHata.Size = new System.Drawing.Size(316, 30);
            this.lblHata.TabIndex = 3;
            // 
            // btnIptal
            // 
            this.btnIptal.Appearance.BackColor = System.Drawing.Color.FromArgb(220, 20, 60);
            this.btnIptal.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.btnIptal.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnIptal.Appearance.Options.UseBackColor = true;
            this.btnIptal.Appearance.Options.UseFont = true;
            this.btnIptal.Appearance.Options.UseForeColor = true;
            this.btnIptal.Location = new System.Drawing.Point(20, 534);
            this.btnIptal.Name = "btnIptal";
            this.btnIptal.Size = new System.Drawing.Size(150, 86);
            this.btnIptal.Text = "İptal";
            this.btnIptal.TabIndex = 4;
            // 
            // btnTamam
            // 
            this.btnTamam.Appearance.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
            this.btnTamam.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.btnTamam.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnTamam.Appearance.Options.UseBackColor = true;
            this.btnTamam.Appearance.Options.UseFont = true;
            this.btnTamam.Appearance.Options.UseForeColor = true;
            this.btnTamam.Location = new System.Drawing.Point(186, 534);
            this.btnTamam.Name = "btnTamam";
            this.btnTamam.Size = new System.Drawing.Size(150, 86);
            this.btnTamam.Text = "Tamam";
            this.btnTamam.TabIndex = 5;
            // 
            // SayiGirisForm
            // 
            this.Controls.Add(this.btnTamam);
            this.Controls.Add(this.btnIptal);
            this.Controls.Add(this.lblHata);
            this.Controls.Add(this.numpad);
            this.Controls.Add(this.lblDeger);
            this.Controls.Add(this.lblAciklama);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 640);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SayiGirisForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Miktar";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
