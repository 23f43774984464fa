/*
 * Shows a modal password dialog in one of two modes. Set mode has a password box and a repeat box.
 * Check mode hides the repeat box and shrinks the form to fit. The static entry points choose the
 * mode and the prompt text, show the dialog, and return true only when it closes with OK. Enter
 * and Tamam both run Onayla, which either saves a new password through AyarlarSifreService or
 * checks the typed one and counts failures. Escape and İptal close the dialog with Cancel.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using WelbeVan.Logging;
using WelbeVan.Services;

namespace WelbeVan.Forms;

/// <summary>5 hatada şifre kapanır, sayaçlı kilitleme yok.</summary>
internal sealed class SifreForm : XtraForm
{
    /// <summary>
    /// The failure count lives in the form instance, so each newly shown dialog starts again from
    /// zero.
    /// </summary>
    private const int AzamiDeneme = 5;

    private readonly bool _belirle;
    private readonly string _basariLogu;
    private int _hataliDeneme;

    private System.ComponentModel.IContainer components = null;
    private LabelControl lblAciklama;
    private TextEdit txtSifre;
    private TextEdit txtTekrar;
    private LabelControl lblDurum;
    private SimpleButton btnKlavye;
    private SimpleButton btnIptal;
    private SimpleButton btnTamam;

    public SifreForm()
        : this(true, "Açıklama")
    {
    }

    /// <summary>
    /// basariLogu is the info log line written after a successful check; set mode never writes it.
    /// </summary>
    private SifreForm(bool belirle, string aciklama, string basariLogu = "Ayarlar'a şifreyle girildi")
    {
        InitializeComponent();

        if (Program.UygulamaIkonu is not null)
            IconOptions.Icon = Program.UygulamaIkonu;

        Gorunum.TasarimiUygula(this);
        Gorunum.EkranaSigdir(this);

        _belirle = belirle;
        _basariLogu = basariLogu;
        Text = belirle ? "Ayarlar Şifresi Belirle" : "Ayarlar Şifresi";
        lblAciklama.Text = aciklama;

        txtSifre.Properties.NullValuePrompt = belirle ? "Yeni şifre" : "Şifre";

        if (!belirle)
        {
            // The gap between the two text boxes is the height removed in check mode. With the
            // designer positions 140 and 70 it is 70, so the buttons move up from 242 to 172 and
            // the client height drops from 362 to 292.
            var kaydir = txtTekrar.Top - txtSifre.Top;
            txtTekrar.Visible = false;

            foreach (Control c in new Control[] { lblDurum, btnKlavye, btnIptal, btnTamam })
                c.Top -= kaydir;

            ClientSize = new Size(ClientSize.Width, ClientSize.Height - kaydir);
        }

        btnKlavye.Click += (_, _) => EkranKlavyesiniAc();
        btnIptal.Click += (_, _) =>
        {
            DialogResult = DialogResult.Cancel;
            Close();
        };
        btnTamam.Click += (_, _) => Onayla();

        // KeyPreview, set in InitializeComponent, lets the form see these keys before the focused
        // box does. SuppressKeyPress keeps the Enter keystroke from reaching the editor.
        KeyDown += (_, e) =>
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                Onayla();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        };
        Shown += (_, _) => txtSifre.Focus();
    }

    /// <summary>Ayarlar'a girmek için şifre ister. İlk kurulumda önce belirletir.
    /// Ayarlar/Sifir kısayolu şifreyi sıfırlamışsa yeniden belirleme ister.</summary>
    public static bool AyarlaraGirisIzni(IWin32Window sahip)
    {
        // Any requested reset is handled before SifreVarMi is asked. Its result only picks which
        // set-mode prompt is shown.
        var sifirlandi = AyarlarSifreService.SifirlamaIstendiyseSifirla();

        if (!AyarlarSifreService.SifreVarMi())
        {
            var aciklama = sifirlandi
                ? "Ayarlar şifresi sıfırlandı. Yeni bir şifre belirleyin."
                : "Ayarlar için henüz şifre yok. Bundan sonra Ayarlar'a bu şifreyle girilecek.";

            using var f = new SifreForm(true, aciklama);
            return f.ShowDialog(sahip) == DialogResult.OK;
        }

        using var giris = new SifreForm(false, "Ayarlar'a girmek için şifreyi yazın.");
        return giris.ShowDialog(sahip) == DialogResult.OK;
    }

    /// <summary>Hassas işlemler için onay istemi (ör. belgeyi iptal et). Ayarlar girişinden
    /// ayrı log satırı düşülür ki hangi ekrandan onay alındığı raporlamada ayırt edilsin.</summary>
    public static bool SifreSor(IWin32Window sahip, string aciklama)
    {
        using var f = new SifreForm(false, aciklama, basariLogu: "Yetkili onayı Ayarlar şifresiyle verildi");
        return f.ShowDialog(sahip) == DialogResult.OK;
    }

    /// <summary>Kayıtlı şifre varken Ayarlar ekranındaki "Şifreyi Değiştir" için.</summary>
    public static bool SifreDegistir(IWin32Window sahip)
    {
        using var f = new SifreForm(true, "Ayarlar için yeni şifreyi iki kez yazın.");
        return f.ShowDialog(sahip) == DialogResult.OK;
    }

    private void Onayla()
    {
        var sifre = txtSifre.Text;

        if (_belirle)
        {
            // Length is checked before the match, so a short password is rejected even when both
            // boxes agree.
            if (sifre.Length < AyarlarSifreService.EnAzUzunluk)
            {
                Durum($"Şifre en az {AyarlarSifreService.EnAzUzunluk} karakter olmalı.");
                return;
            }

            if (sifre != txtTekrar.Text)
            {
                Durum("İki şifre aynı değil.");
                // On a mismatch only the repeat box is cleared, so the user retypes just that
                // copy.
                txtTekrar.Text = "";
                txtTekrar.Focus();
                return;
            }

            // If saving fails, the error is logged and shown, and the dialog stays open for
            // another try.
            try
            {
                AyarlarSifreService.Belirle(sifre);
            }
            catch (Exception ex)
            {
                Log.Hata("AyarlarSifre", "Şifre kaydedilemedi", ex);
                Mesaj.Hata(this, "Şifre kaydedilemedi: " + ex.Message, Text);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
            return;
        }

        if (AyarlarSifreService.Dogrula(sifre))
        {
            Log.Bilgi("AyarlarSifre", _basariLogu);
            DialogResult = DialogResult.OK;
            Close();
            return;
        }

        // With AzamiDeneme at 5, failures one to four show "(n/5)" and clear the box. The fifth
        // failure shows a warning and closes with Cancel, so the caller gets false.
        _hataliDeneme++;
        Log.Uyari("AyarlarSifre", "Ayarlar şifresi hatalı girildi", null, new { _hataliDeneme });

        if (_hataliDeneme >= AzamiDeneme)
        {
            Mesaj.Uyari(this, "Çok fazla hatalı deneme.", Text);
            DialogResult = DialogResult.Cancel;
            Close();
            return;
        }

        Durum($"Şifre hatalı. ({_hataliDeneme}/{AzamiDeneme})");
        txtSifre.Text = "";
        txtSifre.Focus();
    }

    private void Durum(string metin) => lblDurum.Text = metin;

    private void EkranKlavyesiniAc()
    {
        // Starts the on-screen keyboard through the shell and logs and shows a start failure
        // instead of throwing it. Focus then goes to the repeat box only in set mode once the
        // first box has text; otherwise it goes to the first box.
        try
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("osk.exe")
            {
                UseShellExecute = true
            });
        }
        catch (Exception ex)
        {
            Log.Uyari("AyarlarSifre", "Ekran klavyesi açılamadı", ex);
            Mesaj.Uyari(this, "Ekran klavyesi açılamadı: " + ex.Message, "Klavye");
        }

        (_belirle && txtSifre.Text.Length > 0 ? txtTekrar : txtSifre).Focus();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// The buttons cannot take focus, so typing stays in the text boxes. Both boxes mask input and
    /// cap it at 64 characters. TopMost and CenterParent keep the dialog above and centred on its
    /// owner.
    /// </summary>
    private void InitializeComponent()
    {
        lblAciklama = new LabelControl();
        txtSifre = new TextEdit();
        txtTekrar = new TextEdit();
        lblDurum = new LabelControl();
        btnKlavye = new SimpleButton();
        btnIptal = new SimpleButton();
        btnTamam = new SimpleButton();
        ((System.ComponentModel.ISupportInitialize)txtSifre.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtTekrar.Properties).BeginInit();
        SuspendLayout();

        lblAciklama.Appearance.Font = new Font("Segoe UI", 13f);
        lblAciklama.Appearance.ForeColor = Color.DimGray;
        lblAciklama.Appearance.Options.UseFont = true;
        lblAciklama.Appearance.Options.UseForeColor = true;
        lblAciklama.Appearance.Options.UseTextOptions = true;
        lblAciklama.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
        lblAciklama.AutoSizeMode = LabelAutoSizeMode.None;
        lblAciklama.Location = new Point(20, 16);
        lblAciklama.Name = "lblAciklama";
        lblAciklama.Size = new Size(640, 44);
        lblAciklama.Text = "Açıklama";
        lblAciklama.TabIndex = 0;

        txtSifre.Location = new Point(20, 70);
        txtSifre.Name = "txtSifre";
        txtSifre.Properties.Appearance.Font = new Font("Segoe UI", 18f);
        txtSifre.Properties.Appearance.Options.UseFont = true;
        txtSifre.Properties.AutoHeight = false;
        txtSifre.Properties.MaxLength = 64;
        txtSifre.Properties.NullValuePrompt = "Şifre";
        txtSifre.Properties.UseSystemPasswordChar = true;
        txtSifre.Size = new Size(640, 50);
        txtSifre.TabIndex = 1;

        txtTekrar.Location = new Point(20, 140);
        txtTekrar.Name = "txtTekrar";
        txtTekrar.Properties.Appearance.Font = new Font("Segoe UI", 18f);
        txtTekrar.Properties.Appearance.Options.UseFont = true;
        txtTekrar.Properties.AutoHeight = false;
        txtTekrar.Properties.MaxLength = 64;
        txtTekrar.Properties.NullValuePrompt = "Yeni şifre (tekrar)";
        txtTekrar.Properties.UseSystemPasswordChar = true;
        txtTekrar.Size = new Size(640, 50);
        txtTekrar.TabIndex = 2;

        lblDurum.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
        lblDurum.Appearance.ForeColor = Color.Firebrick;
        lblDurum.Appearance.Options.UseFont = true;
        lblDurum.Appearance.Options.UseForeColor = true;
        lblDurum.AutoSizeMode = LabelAutoSizeMode.None;
        lblDurum.Location = new Point(20, 206);
        lblDurum.Name = "lblDurum";
        lblDurum.Size = new Size(640, 30);
        lblDurum.TabIndex = 3;

        btnKlavye.Appearance.BackColor = Color.FromArgb(100, 149, 237);
        btnKlavye.Appearance.Font = new Font("Segoe UI", 15f, FontStyle.Bold);
        btnKlavye.Appearance.ForeColor = Color.White;
        btnKlavye.Appearance.Options.UseBackColor = true;
        btnKlavye.Appearance.Options.UseFont = true;
        btnKlavye.Appearance.Options.UseForeColor = true;
        btnKlavye.Location = new Point(20, 242);
        btnKlavye.Name = "btnKlavye";
        btnKlavye.Size = new Size(180, 100);
        btnKlavye.Tag = "ikon:svgimages/icon builder/electronics_keyboard.svg|32";
        btnKlavye.Text = "Klavye";
        btnKlavye.AllowFocus = false;
        btnKlavye.TabIndex = 4;

        btnIptal.Appearance.BackColor = Color.FromArgb(220, 20, 60);
        btnIptal.Appearance.Font = new Font("Segoe UI", 15f, FontStyle.Bold);
        btnIptal.Appearance.ForeColor = Color.White;
        btnIptal.Appearance.Options.UseBackColor = true;
        btnIptal.Appearance.Options.UseFont = true;
        btnIptal.Appearance.Options.UseForeColor = true;
        btnIptal.Location = new Point(290, 242);
        btnIptal.Name = "btnIptal";
        btnIptal.Size = new Size(180, 100);
        btnIptal.Tag = "ikon:svgimages/xaf/action_exit.svg|32";
        btnIptal.Text = "İptal";
        btnIptal.AllowFocus = false;
        btnIptal.TabIndex = 5;

        btnTamam.Appearance.BackColor = Color.FromArgb(46, 139, 87);
        btnTamam.Appearance.Font = new Font("Segoe UI", 15f, FontStyle.Bold);
        btnTamam.Appearance.ForeColor = Color.White;
        btnTamam.Appearance.Options.UseBackColor = true;
        btnTamam.Appearance.Options.UseFont = true;
        btnTamam.Appearance.Options.UseForeColor = true;
        btnTamam.Location = new Point(480, 242);
        btnTamam.Name = "btnTamam";
        btnTamam.Size = new Size(180, 100);
        btnTamam.Tag = "ikon:svgimages/icon builder/actions_check.svg|32";
        btnTamam.Text = "Tamam";
        btnTamam.AllowFocus = false;
        btnTamam.TabIndex = 6;

        Controls.Add(btnTamam);
        Controls.Add(btnIptal);
        Controls.Add(btnKlavye);
        Controls.Add(lblDurum);
        Controls.Add(txtTekrar);
        Controls.Add(txtSifre);
        Controls.Add(lblAciklama);
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(680, 362);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        KeyPreview = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SifreForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Ayarlar Şifresi";
        TopMost = true;
        ((System.ComponentModel.ISupportInitialize)txtSifre.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtTekrar.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
