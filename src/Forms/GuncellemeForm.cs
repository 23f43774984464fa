/*
 * Shows an available update, lets the user download and launch it, and keeps the window open while
 * that runs. The constructor fills the labels from the given version info and the current admin
 * status, then wires the buttons. Clicking Güncelle runs GuncelleAsync, which downloads the file
 * via GuncellemeService with progress reports, then starts the installer and closes with OK. The
 * _calisiyor flag is shared state: it blocks a second start, blocks closing, and makes late
 * progress reports be dropped.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using WelbeVan.Logging;
using WelbeVan.Services;
using DevExpress.XtraEditors;
using WF = System.Windows.Forms;

namespace WelbeVan.Forms;

/// <summary>
/// Açılışta sürüm bulunduğunda çıkan pencere: sürüm + ne değişmiş + Güncelle/Sonra.
/// Kurulum yönetici yetkisi ister; yetki yoksa kullanıcı uyarılır.
/// </summary>
public class GuncellemeForm : XtraForm
{
    private readonly SurumBilgisi _surum;
    private readonly string _adres;
    private readonly CancellationTokenSource _iptal = new();
    private bool _calisiyor;

    public GuncellemeForm() : this(new SurumBilgisi { Surum = "1.1.0", Notlar = "Örnek not" }, "") { }

    public GuncellemeForm(SurumBilgisi surum, string adres)
    {
       
        _surum = surum;
        _adres = adres;
        InitializeComponent();
        var ikon = Program.UygulamaIkonu;
        if (ikon != null) IconOptions.Icon = ikon;
        Gorunum.TasarimiUygula(this);
        Gorunum.EkranaSigdir(this);

        lblBaslik.Text = "Yeni sürüm: " + GuncellemeService.Yaz(surum.SurumNo) + (surum.Zorunlu ? "  (zorunlu)" : "");
        lblSurum.Text = "Yüklü sürüm: " + GuncellemeService.Yaz(GuncellemeService.MevcutSurum) +
            (DateTime.TryParse(surum.Tarih, out var t) ? $"   ·   Yayın: {t:dd.MM.yyyy HH:mm}" : "");
        // Bare "\n" becomes "\r\n" for the memo, and the second Replace undoes the doubling this
        // causes on text already using CRLF: "a\r\nb" turns into "a\r\r\nb", then back into
        // "a\r\nb".
        memNotlar.Text = string.IsNullOrWhiteSpace(surum.Notlar) ? "(not yok)" : surum.Notlar.Replace("\n", "\r\n").Replace("\r\r", "\r");
        YetkiYazisi();
        // Only the caption changes here; the button still just calls Close().
        if (surum.Zorunlu) btnSonra.Text = "Programı Kapat";

        btnGuncelle.Click += async (_, _) => await GuncelleAsync();
        btnSonra.Click += (_, _) => Close();
        FormClosing += (_, e) => { if (_calisiyor) e.Cancel = true; }; // indirme/kurulum sürerken kapatma
        // The token source is disposed only after the form has closed, since GuncelleAsync passes
        // its token to the download.
        FormClosed += (_, _) => _iptal.Dispose();
        Shown += (_, _) => { memNotlar.SelectionLength = 0; btnGuncelle.Focus(); }; // açılışta seçili metin mavi kalmasın
    }

    #region Yönetici Kontrolü

    /// <summary>
    /// Sets the permission label's colour and text from the current admin status; any status other
    /// than the two named ones falls to the red warning.
    /// </summary>
    private void YetkiYazisi()
    {
        switch (GuncellemeService.YoneticiDurumunuAl())
        {
            case YoneticiDurumu.Yukseltilmis:
                lblYetki.Appearance.ForeColor = System.Drawing.Color.SeaGreen;
                lblYetki.Text = "✔ Program yönetici yetkisiyle çalışıyor; kurulum hemen başlar.";
                break;
            case YoneticiDurumu.OnayIle:
                lblYetki.Appearance.ForeColor = System.Drawing.Color.DimGray;
                lblYetki.Text = "Kurulum yönetici yetkisi ister: Windows \"Bu uygulamanın değişiklik yapmasına izin verilsin mi?\" diye soracak, Evet deyin.";
                break;
            default:
                lblYetki.Appearance.ForeColor = System.Drawing.Color.Firebrick;
                lblYetki.Text = "⚠ Bu Windows kullanıcısının yönetici yetkisi yok. Kurulum için yönetici kullanıcı adı ve şifresi gerekir; bilmiyorsanız yöneticinize başvurun.";
                break;
        }
    }

    #endregion
    #region Güncelle

    private async Task GuncelleAsync()
    {
        // Ignores repeat clicks while a download or install is already running.
        if (_calisiyor) return;
        // Only a user without admin rights is asked to confirm; declining returns before any state
        // changes.
        if (GuncellemeService.YoneticiDurumunuAl() == YoneticiDurumu.Yetkisiz &&
            !Mesaj.Sor(this,
                "Bu Windows kullanıcısının yönetici yetkisi yok.\r\n\r\n" +
                "Kurulum sırasında yönetici kullanıcı adı ve şifresi istenecek. Bilmiyorsanız iptal edip yöneticinize başvurun.\r\n\r\n" +
                "Devam edilsin mi?",
                "Yönetici Yetkisi Gerekli"))
            return;
        _calisiyor = true;
        btnGuncelle.Enabled = btnSonra.Enabled = false;
        prgIndir.Visible = true;
        Durum("İndiriliyor...", System.Drawing.Color.DimGray);

        try
        {
            var ilerleme = new Progress<(long Inen, long? Toplam)>(p =>
            {
                // A report posted before the end can arrive after the outcome below is shown; once
                // _calisiyor is cleared it is dropped, so the outcome stays on the screen.
                if (!_calisiyor) return;
                // Percent is bytes received times 100 over the total, e.g. 5 MB of 20 MB gives 25.
                // With no known total, or a total of zero, the bar is left as it is.
                if (p.Toplam > 0) prgIndir.Position = (int)(p.Inen * 100 / p.Toplam.Value);
                // Divides by 1048576 bytes per MB, so 5242880 bytes shows as "5.0".
                Durum($"İndiriliyor: {p.Inen / 1048576.0:0.0}" + (p.Toplam > 0 ? $" / {p.Toplam / 1048576.0:0.0} MB" : " MB"),
                      System.Drawing.Color.DimGray);
            });
            var dosya = await GuncellemeService.IndirAsync(_adres, _surum, ilerleme, _iptal.Token);
            prgIndir.Position = 100;
            Durum("Kurulum başlatılıyor; program kapanıp güncellenecek ve yeniden açılacak...", System.Drawing.Color.SeaGreen);
            GuncellemeService.KurulumuBaslat(dosya);
            // The flag must be cleared before DialogResult is set, because setting it starts
            // closing and the FormClosing handler cancels while the flag is true.
            _calisiyor = false;
            DialogResult = WF.DialogResult.OK;
        }
        catch (Exception ex)
        {
            Log.Hata("Guncelleme", "Güncelleme indirilemedi / başlatılamadı", ex,
                new { Surum = _surum.Surum, _surum.Dosya });
            _calisiyor = false;
            // If the form is already disposed, the code stops here and leaves its controls alone.
            if (IsDisposed) return;
            prgIndir.Visible = false;
            btnGuncelle.Enabled = btnSonra.Enabled = true;
            // Line breaks in the error message are replaced with spaces so it fits on the
            // single-line status label.
            Durum("✖ " + ex.Message.Replace("\r\n", " "), System.Drawing.Color.Firebrick);
            Services.Ses.Hata();
        }
    }

    private void Durum(string metin, System.Drawing.Color renk)
    {
        lblDurum.Appearance.ForeColor = renk;
        lblDurum.Text = metin;
    }
    #endregion
    #region Dispose / Tasarımcı

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        lblBaslik = new global::DevExpress.XtraEditors.LabelControl();
        lblSurum = new global::DevExpress.XtraEditors.LabelControl();
        lblNotlar = new global::DevExpress.XtraEditors.LabelControl();
        memNotlar = new global::DevExpress.XtraEditors.MemoEdit();
        lblYetki = new global::DevExpress.XtraEditors.LabelControl();
        prgIndir = new global::DevExpress.XtraEditors.ProgressBarControl();
        lblDurum = new global::DevExpress.XtraEditors.LabelControl();
        btnSonra = new global::DevExpress.XtraEditors.SimpleButton();
        btnGuncelle = new global::DevExpress.XtraEditors.SimpleButton();
        ((ISupportInitialize)memNotlar.Properties).BeginInit();
        ((ISupportInitialize)prgIndir.Properties).BeginInit();
        SuspendLayout();
        // 
        // lblBaslik
        // 
        lblBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, System.Drawing.FontStyle.Bold);
        lblBaslik.Appearance.Options.UseFont = true;
        lblBaslik.Location = new System.Drawing.Point(24, 20);
        lblBaslik.Name = "lblBaslik";
        lblBaslik.Size = new System.Drawing.Size(260, 32);
        lblBaslik.TabIndex = 0;
        lblBaslik.Text = "Yeni sürüm: 1.1.0";
        // 
        // lblSurum
        // 
        lblSurum.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        lblSurum.Appearance.ForeColor = System.Drawing.Color.DimGray;
        lblSurum.Appearance.Options.UseFont = true;
        lblSurum.Appearance.Options.UseForeColor = true;
        lblSurum.Location = new System.Drawing.Point(24, 60);
        lblSurum.Name = "lblSurum";
        lblSurum.Size = new System.Drawing.Size(220, 21);
        lblSurum.TabIndex = 1;
        lblSurum.Text = "Yüklü sürüm: 1.0.0";
        // 
        // lblNotlar
        // 
        lblNotlar.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
        lblNotlar.Appearance.Options.UseFont = true;
        lblNotlar.Location = new System.Drawing.Point(24, 98);
        lblNotlar.Name = "lblNotlar";
        lblNotlar.Size = new System.Drawing.Size(80, 21);
        lblNotlar.TabIndex = 2;
        lblNotlar.Text = "Yenilikler";
        // 
        // memNotlar
        // 
        memNotlar.Anchor = ((WF.AnchorStyles)((((WF.AnchorStyles.Top | WF.AnchorStyles.Bottom) | WF.AnchorStyles.Left) | WF.AnchorStyles.Right)));
        memNotlar.Location = new System.Drawing.Point(24, 126);
        memNotlar.Name = "memNotlar";
        memNotlar.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        memNotlar.Properties.Appearance.Options.UseFont = true;
        memNotlar.Properties.ReadOnly = true;
        memNotlar.Size = new System.Drawing.Size(712, 190);
        memNotlar.TabIndex = 3;
        // 
        // lblYetki
        // 
        lblYetki.Anchor = ((WF.AnchorStyles)(((WF.AnchorStyles.Bottom | WF.AnchorStyles.Left) | WF.AnchorStyles.Right)));
        lblYetki.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        lblYetki.Appearance.Options.UseFont = true;
        lblYetki.Appearance.Options.UseTextOptions = true;
        lblYetki.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.Wrap;
        lblYetki.AutoSizeMode = global::DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblYetki.Location = new System.Drawing.Point(24, 326);
        lblYetki.Name = "lblYetki";
        lblYetki.Size = new System.Drawing.Size(712, 46);
        lblYetki.TabIndex = 4;
        // 
        // prgIndir
        // 
        prgIndir.Anchor = ((WF.AnchorStyles)(((WF.AnchorStyles.Bottom | WF.AnchorStyles.Left) | WF.AnchorStyles.Right)));
        prgIndir.Location = new System.Drawing.Point(24, 380);
        prgIndir.Name = "prgIndir";
        prgIndir.Properties.ShowTitle = true;
        prgIndir.Size = new System.Drawing.Size(712, 26);
        prgIndir.TabIndex = 5;
        prgIndir.Visible = false;
        // 
        // lblDurum
        // 
        lblDurum.Anchor = ((WF.AnchorStyles)(((WF.AnchorStyles.Bottom | WF.AnchorStyles.Left) | WF.AnchorStyles.Right)));
        lblDurum.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
        lblDurum.Appearance.ForeColor = System.Drawing.Color.DimGray;
        lblDurum.Appearance.Options.UseFont = true;
        lblDurum.Appearance.Options.UseForeColor = true;
        lblDurum.AutoSizeMode = global::DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblDurum.Location = new System.Drawing.Point(24, 412);
        lblDurum.Name = "lblDurum";
        lblDurum.Size = new System.Drawing.Size(712, 22);
        lblDurum.TabIndex = 6;
        // 
        // btnSonra
        // 
        btnSonra.Anchor = ((WF.AnchorStyles)((WF.AnchorStyles.Bottom | WF.AnchorStyles.Right)));
        btnSonra.Appearance.BackColor = System.Drawing.Color.FromArgb(128, 128, 128);
        btnSonra.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
        btnSonra.Appearance.ForeColor = System.Drawing.Color.White;
        btnSonra.Appearance.Options.UseBackColor = true;
        btnSonra.Appearance.Options.UseFont = true;
        btnSonra.Appearance.Options.UseForeColor = true;
        btnSonra.Location = new System.Drawing.Point(366, 446);
        btnSonra.Name = "btnSonra";
        btnSonra.Size = new System.Drawing.Size(170, 70);
        btnSonra.TabIndex = 8;
        btnSonra.Text = "Sonra";
        // 
        // btnGuncelle
        // 
        btnGuncelle.Anchor = ((WF.AnchorStyles)((WF.AnchorStyles.Bottom | WF.AnchorStyles.Right)));
        btnGuncelle.Appearance.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
        btnGuncelle.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
        btnGuncelle.Appearance.ForeColor = System.Drawing.Color.White;
        btnGuncelle.Appearance.Options.UseBackColor = true;
        btnGuncelle.Appearance.Options.UseFont = true;
        btnGuncelle.Appearance.Options.UseForeColor = true;
        btnGuncelle.Location = new System.Drawing.Point(546, 446);
        btnGuncelle.Name = "btnGuncelle";
        btnGuncelle.Size = new System.Drawing.Size(190, 70);
        btnGuncelle.TabIndex = 7;
        btnGuncelle.Tag = "ikon:svgimages/icon builder/actions_checkcircled.svg|28";
        btnGuncelle.Text = "Güncelle";
        // 
        // GuncellemeForm
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = WF.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(760, 536);
        Controls.Add(lblBaslik);
        Controls.Add(lblSurum);
        Controls.Add(lblNotlar);
        Controls.Add(memNotlar);
        Controls.Add(lblYetki);
        Controls.Add(prgIndir);
        Controls.Add(lblDurum);
        Controls.Add(btnSonra);
        Controls.Add(btnGuncelle);
        FormBorderStyle = WF.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "GuncellemeForm";
        ShowInTaskbar = false;
        StartPosition = WF.FormStartPosition.CenterParent;
        Text = "Program Güncelleme";
        ((ISupportInitialize)memNotlar.Properties).EndInit();
        ((ISupportInitialize)prgIndir.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion
    #region Değişkenler

    private IContainer components;
    private LabelControl lblBaslik;
    private LabelControl lblSurum;
    private LabelControl lblNotlar;
    private MemoEdit memNotlar;
    private LabelControl lblYetki;
    private ProgressBarControl prgIndir;
    private LabelControl lblDurum;
    private SimpleButton btnSonra;
    private SimpleButton btnGuncelle;

    #endregion
}
