/*
 * A modal dialog that approves one operation in one of two ways: with the PIN of a person who
 * holds full permission for it, or with the settings password. Digits come from the on-screen
 * numpad or the keyboard. They are kept in _pin, capped at 12 characters, and shown only as mask
 * characters. On confirm, the PIN is looked up off the UI thread and the found user's level for
 * the operation is checked. On success the approver's card and name are set and the dialog closes
 * with OK. An optional detail text is shown on Load in a memo sized to fit it.
 */
using DevExpress.XtraEditors;
using WelbeVan.Models;
using WelbeVan.Services;
using System.Drawing;

namespace WelbeVan.Forms;

/// <summary>
/// Yetkili Onayı — bir yetkili PIN'i ile bir işlemi onaylama diyaloğu.
/// Kişi/personel seçimi yok: PIN tek başına yetki sahibini bulursa ve bu işlemin yetkisi varsa
/// onay tamamlanır. Ayarlar şifresiyle de onay verilebilir.
/// <see cref="DialogResult.OK"/> ⇒ <see cref="OnaylayanAd"/> ile <see cref="OnaylayanCari"/>
/// (Ayarlar şifresiyle onaylandıysa kart numarası 0, ad "Ayarlar şifresi").
/// </summary>
internal sealed class YetkiliOnayForm : XtraForm
{
    /// <summary>
    /// Supplies the name shown in lblIslem and the Islem whose permission level the PIN holder must
    /// have.
    /// </summary>
    private readonly YetkiTanimi _tanim;
    private readonly IAuthService _auth = new AuthService(AppState.BaglantiFabrikasi);
    /// <summary>
    /// Change this only through PinAta, so the masked label always shows as many dots as there are
    /// digits.
    /// </summary>
    private string _pin = "";

    private const char GizliKarakter = '●';
    public string OnaylayanAd { get; private set; } = "";
    public long OnaylayanCari { get; private set; }

    /// <summary>Parametresiz: ilk yetki tanımıyla, ayrıntı olmadan.</summary>
    public YetkiliOnayForm() : this(YetkiTanimi.Hepsi[0], null) { }

    public YetkiliOnayForm(YetkiTanimi tanim, string? ayrinti)
    {
        InitializeComponent();
        var ikon = Program.UygulamaIkonu;
        if (ikon is not null) IconOptions.Icon = ikon;
        Gorunum.TasarimiUygula(this);
        // This runs after the constructor finishes, so it measures the memo at the size the rest
        // of the constructor leaves it.
        Load += (_, _) => AyrintiyiGoster(ayrinti);

        Gorunum.EkranaSigdir(this);

        _tanim = tanim;
        lblIslem.Text = tanim.Ad;

        // "⌫" removes the last digit and does nothing on an empty PIN. Any other key is appended
        // while fewer than 12 are stored, and further digits are ignored.
        numpad.TusaBasildi += t =>
        {
            if (t == "⌫") PinAta(_pin.Length > 0 ? _pin[..^1] : "");
            else if (_pin.Length < 12) PinAta(_pin + t);
        };

        btnSifre.Click += (_, _) => AyarlarSifresiyleOnayla();
        btnIptal.Click += (_, _) => { DialogResult = DialogResult.Cancel; Close(); };
        btnOnayla.Click += async (_, _) => await PinleOnaylaAsync();

        KeyDown += async (_, e) =>
        {
            // Both key ranges are contiguous, so the offset gives the digit: NumPad7 − NumPad0 = 7
            // becomes '7'. KeyPreview lets the form see keys before focused controls do.
            if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9))
            {
                char c = (char)('0' + (e.KeyCode >= Keys.NumPad0 ? e.KeyCode - Keys.NumPad0 : e.KeyCode - Keys.D0));
                if (_pin.Length < 12) PinAta(_pin + c);
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Back)
            {
                PinAta(_pin.Length > 0 ? _pin[..^1] : "");
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                await PinleOnaylaAsync();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        };
    }

    private void PinAta(string deger)
    {
        _pin = deger;
        lblPin.Text = new string(GizliKarakter, deger.Length);
    }

    private async Task PinleOnaylaAsync()
    {
        if (_pin.Length == 0) { lblDurum.Text = "PIN girin."; return; }
        // The button's Enabled state doubles as an in-flight flag, so a second Enter or click
        // returns while the first lookup is still awaiting.
        if (!btnOnayla.Enabled) return; // çift tıklamaya karşı
        btnOnayla.Enabled = false;
        lblDurum.Text = "";
        // The local copy pins the value sent to the background lookup even if more digits are
        // typed meanwhile.
        var pin = _pin;
        try
        {
            // PIN sorgusu ağ I/O'su — UI thread'i kilitlenmesin.
            var sonuc = await Task.Run(() => _auth.PinIleGiris(pin));
            // The form may have been closed with Escape during the await, so its controls must not
            // be touched afterward.
            if (IsDisposed) return;
            if (!sonuc.Basarili || sonuc.Kullanici is null)
            {
                lblDurum.Text = string.IsNullOrWhiteSpace(sonuc.Mesaj) ? "PIN hatalı." : sonuc.Mesaj;
                PinAta(""); // yanlış denemede PIN'i temizle
                return;
            }

            var kul = sonuc.Kullanici;
            // Only Serbest counts. Any other level rejects an otherwise valid PIN, and the attempt
            // is logged with the user's card.
            if (YetkiService.Seviye(kul.Cari, _tanim.Islem) != YetkiSeviyesi.Serbest)
            {
                Logging.Log.Uyari("Yetki", "Onay yetkisi olmayan personel onaylamaya çalıştı",
                    null, new { Islem = _tanim.Islem.ToString(), kul.Cari });
                lblDurum.Text = $"{kul.AdSoyad} bu işlem için onay veremez.";
                PinAta("");
                return;
            }

            OnaylayanCari = kul.Cari;
            OnaylayanAd   = kul.AdSoyad;
            DialogResult = DialogResult.OK;
            Close();
        }
        catch (Exception ex)
        {
            Logging.Log.Hata("Yetki", "Yetkili onayı PIN kontrolü yapılamadı", ex);
            // After an exception the PIN is kept, so the user can retry without retyping.
            lblDurum.Text = $"Kontrol yapılamadı: {ex.Message}";
        }
        finally
        {
            if (!IsDisposed) btnOnayla.Enabled = true;
        }
    }

    private void AyarlarSifresiyleOnayla()
    {
        // Without a stored password the option only shows a message. A declined prompt leaves the
        // dialog open, and card 0 marks an approval by no person.
        if (!AyarlarSifreService.SifreVarMi())
        {
            lblDurum.Text = "Ayarlar şifresi henüz belirlenmemiş.";
            return;
        }
        if (!Forms.SifreForm.SifreSor(this, $"Onay için Ayarlar şifresini yazın.\r\n({_tanim.Ad})")) return;
        OnaylayanCari = 0;
        OnaylayanAd   = "Ayarlar şifresi";
        DialogResult  = DialogResult.OK;
        Close();
    }

    private void AyrintiyiGoster(string? ayrinti)
    {
        if (string.IsNullOrWhiteSpace(ayrinti)) return;

        memoAyrinti.Text = ayrinti.Trim();
        // The usable text width is the memo width minus the vertical scrollbar and 12 logical
        // pixels of padding.
        var metinGenisligi = memoAyrinti.Width - SystemInformation.VerticalScrollBarWidth - LogicalToDeviceUnits(12);
        var boyut = TextRenderer.MeasureText(memoAyrinti.Text, memoAyrinti.Properties.Appearance.Font,
            new Size(metinGenisligi, int.MaxValue),
            TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
        // At 100% scaling, a 30-pixel text height gives 52, which falls within 44–240. Text taller
        // than that scrolls inside the memo.
        var memoYuksekligi = Math.Clamp(
            boyut.Height + LogicalToDeviceUnits(22),
            LogicalToDeviceUnits(44),
            LogicalToDeviceUnits(240));
        memoAyrinti.Height = memoYuksekligi;

        // Every undocked control except the memo is pushed down by the memo height plus a 10-pixel
        // gap. The form then grows by the same amount, so the bottom buttons stay visible.
        var ekleme = memoYuksekligi + LogicalToDeviceUnits(10);
        foreach (Control denetim in Controls)
        {
            if (denetim == pnlSerit || denetim == memoAyrinti || denetim.Dock != DockStyle.None) continue;
            denetim.Top += ekleme;
        }

        ClientSize = new Size(ClientSize.Width, ClientSize.Height + ekleme);
        memoAyrinti.Visible = true;
        CenterToScreen();
    }

    private System.ComponentModel.IContainer? components = null;
    private PanelControl pnlSerit;
    private LabelControl lblBaslik;
    private LabelControl lblIslem;
    private MemoEdit memoAyrinti;
    private LabelControl lblIpucu;
    private LabelControl lblPin;
    private LabelControl lblDurum;
    private NumpadPaneli numpad;
    private SimpleButton btnSifre;
    private SimpleButton btnIptal;
    private SimpleButton btnOnayla;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// memoAyrinti and lblIslem share the location (20, 86). The memo stays hidden until
    /// AyrintiyiGoster moves lblIslem below it.
    /// </summary>
    private void InitializeComponent()
    {
        pnlSerit = new PanelControl();
        lblBaslik = new LabelControl();
        lblIslem = new LabelControl();
        memoAyrinti = new MemoEdit();
        lblIpucu = new LabelControl();
        lblPin = new LabelControl();
        lblDurum = new LabelControl();
        numpad = new NumpadPaneli();
        btnSifre = new SimpleButton();
        btnIptal = new SimpleButton();
        btnOnayla = new SimpleButton();
        ((System.ComponentModel.ISupportInitialize)pnlSerit).BeginInit();
        ((System.ComponentModel.ISupportInitialize)memoAyrinti.Properties).BeginInit();
        pnlSerit.SuspendLayout();
        SuspendLayout();
        //
        // pnlSerit
        //
        pnlSerit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        pnlSerit.Dock = DockStyle.Top;
        pnlSerit.Name = "pnlSerit";
        pnlSerit.Size = new Size(726, 70);
        pnlSerit.Appearance.BackColor = Color.FromArgb(232, 137, 12);
        pnlSerit.Appearance.Options.UseBackColor = true;
        pnlSerit.Location = new Point(0, 0);
        pnlSerit.TabIndex = 0;
        pnlSerit.Controls.Add(lblBaslik);
        //
        // lblBaslik
        //
        lblBaslik.Appearance.Font = new Font("Segoe UI Semibold", 18f, FontStyle.Bold);
        lblBaslik.Appearance.ForeColor = Color.White;
        lblBaslik.Appearance.Options.UseFont = true;
        lblBaslik.Appearance.Options.UseForeColor = true;
        lblBaslik.Location = new Point(20, 18);
        lblBaslik.Name = "lblBaslik";
        lblBaslik.TabIndex = 0;
        lblBaslik.Text = "Yetkili onayı gerekli";
        //
        // memoAyrinti
        //
        memoAyrinti.Location = new Point(20, 86);
        memoAyrinti.Name = "memoAyrinti";
        memoAyrinti.Properties.Appearance.BackColor = Color.FromArgb(255, 248, 225);
        memoAyrinti.Properties.Appearance.Font = new Font("Segoe UI", 12f);
        memoAyrinti.Properties.Appearance.Options.UseBackColor = true;
        memoAyrinti.Properties.Appearance.Options.UseFont = true;
        memoAyrinti.Properties.ReadOnly = true;
        memoAyrinti.Properties.ScrollBars = ScrollBars.Vertical;
        memoAyrinti.Properties.WordWrap = true;
        memoAyrinti.Size = new Size(686, 120);
        memoAyrinti.TabIndex = 9;
        memoAyrinti.TabStop = false;
        memoAyrinti.Visible = false;
        //
        // lblIslem
        //
        lblIslem.Appearance.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
        lblIslem.Appearance.Options.UseFont = true;
        lblIslem.Appearance.Options.UseTextOptions = true;
        lblIslem.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblIslem.AutoSizeMode = LabelAutoSizeMode.Vertical;
        lblIslem.Location = new Point(20, 86);
        lblIslem.Name = "lblIslem";
        lblIslem.Size = new Size(340, 25);
        lblIslem.TabIndex = 1;
        lblIslem.Text = "İşlem";
        //
        // lblIpucu
        //
        lblIpucu.Appearance.Font = new Font("Segoe UI", 12f);
        lblIpucu.Appearance.ForeColor = Color.DimGray;
        lblIpucu.Appearance.Options.UseFont = true;
        lblIpucu.Appearance.Options.UseForeColor = true;
        lblIpucu.Appearance.Options.UseTextOptions = true;
        lblIpucu.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblIpucu.AutoSizeMode = LabelAutoSizeMode.Vertical;
        lblIpucu.Location = new Point(20, 190);
        lblIpucu.Name = "lblIpucu";
        lblIpucu.Size = new Size(340, 25);
        lblIpucu.TabIndex = 2;
        lblIpucu.Text = "Bu işlemde yetkisi olan personel kendi PIN'ini girsin.";
        //
        // lblPin
        //
        lblPin.Appearance.BackColor = Color.White;
        lblPin.Appearance.Font = new Font("Segoe UI", 24f, FontStyle.Bold);
        lblPin.Appearance.ForeColor = Color.Black;
        lblPin.Appearance.Options.UseBackColor = true;
        lblPin.Appearance.Options.UseFont = true;
        lblPin.Appearance.Options.UseForeColor = true;
        lblPin.Appearance.Options.UseTextOptions = true;
        lblPin.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        lblPin.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        lblPin.AutoSizeMode = LabelAutoSizeMode.None;
        lblPin.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        lblPin.Location = new Point(20, 250);
        lblPin.Name = "lblPin";
        lblPin.Size = new Size(340, 56);
        lblPin.TabIndex = 3;
        //
        // lblDurum
        //
        lblDurum.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
        lblDurum.Appearance.ForeColor = Color.Firebrick;
        lblDurum.Appearance.Options.UseFont = true;
        lblDurum.Appearance.Options.UseForeColor = true;
        lblDurum.Appearance.Options.UseTextOptions = true;
        lblDurum.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblDurum.AutoSizeMode = LabelAutoSizeMode.Vertical;
        lblDurum.Location = new Point(20, 316);
        lblDurum.Name = "lblDurum";
        lblDurum.Size = new Size(340, 25);
        lblDurum.TabIndex = 4;
        //
        // numpad
        //
        numpad.Location = new Point(390, 86);
        numpad.Name = "numpad";
        numpad.OndalikVar = false;
        numpad.Size = new Size(316, 336);
        numpad.TabIndex = 5;
        //
        // btnSifre
        //
        btnSifre.Appearance.BackColor = Color.FromArgb(128, 128, 128);
        btnSifre.Appearance.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
        btnSifre.Appearance.ForeColor = Color.White;
        btnSifre.Appearance.Options.UseBackColor = true;
        btnSifre.Appearance.Options.UseFont = true;
        btnSifre.Appearance.Options.UseForeColor = true;
        btnSifre.Location = new Point(20, 442);
        btnSifre.Name = "btnSifre";
        btnSifre.Size = new Size(340, 90);
        btnSifre.Tag = "ikon:svgimages/icon builder/security_key.svg|30";
        btnSifre.Text = "Ayarlar Şifresi";
        btnSifre.AllowFocus = false;
        btnSifre.TabIndex = 6;
        //
        // btnIptal
        //
        btnIptal.Appearance.BackColor = Color.FromArgb(220, 20, 60);
        btnIptal.Appearance.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
        btnIptal.Appearance.ForeColor = Color.White;
        btnIptal.Appearance.Options.UseBackColor = true;
        btnIptal.Appearance.Options.UseFont = true;
        btnIptal.Appearance.Options.UseForeColor = true;
        btnIptal.Location = new Point(390, 442);
        btnIptal.Name = "btnIptal";
        btnIptal.Size = new Size(160, 90);
        btnIptal.Tag = "ikon:svgimages/xaf/action_exit.svg|30";
        btnIptal.Text = "İptal";
        btnIptal.AllowFocus = false;
        btnIptal.TabIndex = 7;
        //
        // btnOnayla
        //
        btnOnayla.Appearance.BackColor = Color.FromArgb(46, 139, 87);
        btnOnayla.Appearance.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
        btnOnayla.Appearance.ForeColor = Color.White;
        btnOnayla.Appearance.Options.UseBackColor = true;
        btnOnayla.Appearance.Options.UseFont = true;
        btnOnayla.Appearance.Options.UseForeColor = true;
        btnOnayla.Location = new Point(560, 442);
        btnOnayla.Name = "btnOnayla";
        btnOnayla.Size = new Size(160, 90);
        btnOnayla.Tag = "ikon:svgimages/icon builder/actions_check.svg|30";
        btnOnayla.Text = "Onayla";
        btnOnayla.AllowFocus = false;
        btnOnayla.TabIndex = 8;
        //
        // YetkiliOnayForm
        //
        Controls.Add(btnOnayla);
        Controls.Add(btnIptal);
        Controls.Add(btnSifre);
        Controls.Add(numpad);
        Controls.Add(lblDurum);
        Controls.Add(lblPin);
        Controls.Add(lblIpucu);
        Controls.Add(lblIslem);
        Controls.Add(memoAyrinti);
        Controls.Add(pnlSerit);
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(726, 552);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        KeyPreview = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "YetkiliOnayForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Yetkili Onayı";
        TopMost = true;
        ((System.ComponentModel.ISupportInitialize)pnlSerit).EndInit();
        ((System.ComponentModel.ISupportInitialize)memoAyrinti.Properties).EndInit();
        pnlSerit.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
