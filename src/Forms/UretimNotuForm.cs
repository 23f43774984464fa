/*
 * Shows a dialog that asks for a note of at most AzamiUzunluk characters, which callers read
 * through Not once the dialog closes. The constructor builds the controls, puts in any existing
 * text and wires the buttons. Kaydet and İptal both close the form and differ only in
 * DialogResult. On Load, HazirNotlariEkle fills the right-hand column with one button per preset
 * note from HazirNotService, and each of those buttons calls NotEkle. If there are no presets, the
 * column is hidden and the form narrows.
 */
namespace WelbeVan.Forms;

using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WelbeVan.Logging;
using WelbeVan.Services;

/// <summary>
/// Üretime çıkarken kesilen fişlerin açıklamasına yazılacak notu sorar. Dokunmatik tabletler
/// için tasarlandı: büyük yazı kutusu, ekran klavyesini açan düğme ve Hazır Notlar sütunu.
/// </summary>
internal sealed class UretimNotuForm : XtraForm
{
    /// <summary>Notun azami karakter sayısı.</summary>
    public const int AzamiUzunluk = 400;

    /// <summary>Girilen not, baştaki ve sondaki boşluklar atılmış olarak.</summary>
    public string Not => memoNot.Text.Trim();

    /// <summary>
    /// Opens with an empty memo.
    /// </summary>
    public UretimNotuForm() : this(string.Empty) { }

    public UretimNotuForm(string mevcut)
    {
        InitializeComponent();
        if (Program.UygulamaIkonu is not null) IconOptions.Icon = Program.UygulamaIkonu;
        Gorunum.TasarimiUygula(this);
        Gorunum.EkranaSigdir(this);

        memoNot.Properties.MaxLength = AzamiUzunluk;
        memoNot.Text = mevcut;

        btnKlavye.Click += (_, _) => EkranKlavyesiniAc();
        btnTemizle.Click += (_, _) => { memoNot.Text = string.Empty; memoNot.Focus(); };
        btnIptal.Click += (_, _) => { DialogResult = DialogResult.Cancel; Close(); };
        btnKaydet.Click += (_, _) => { DialogResult = DialogResult.OK; Close(); };
        // Presets are built once, when the form loads, so a single form instance never shows them
        // twice.
        Load += (_, _) => HazirNotlariEkle();
        Shown += (_, _) =>
        {
            memoNot.Focus();
            // The caret goes after any existing text, so typing continues the note rather than
            // replacing it.
            memoNot.SelectionStart = memoNot.Text.Length;
        };
    }

    /// <summary>Hazır notları sağ sütuna dizer; hiç not yoksa sütun gizlenir.</summary>
    private void HazirNotlariEkle()
    {
        var notlar = HazirNotService.Yukle();

        if (notlar.Count == 0)
        {
            lblHazirBaslik.Visible = pnlHazir.Visible = false;
            // At design scale the new width is 800 + 20 = 820, because the memo sits at x=20 and
            // is 780 wide.
            ClientSize = new Size(memoNot.Right + 20, ClientSize.Height); // sütun gizlenince form daralır
            return;
        }

        // Buttons stack downward 76 logical units apart with a height of 70, leaving a gap of 6.
        // Each button is 24 units narrower than the panel.
        var y = 0;
        foreach (var not in notlar)
        {
            var d = new SimpleButton
            {
                Text = not,
                Location = new Point(0, y),
                Size = new Size(pnlHazir.Width - LogicalToDeviceUnits(24), LogicalToDeviceUnits(70)),
                AllowFocus = false,
            };
            Gorunum.Boya(d, HazirNotRengi, new Font("Segoe UI", 14, FontStyle.Bold));
            // Uzun notlar dar sütuna sığsın: büyük font taşıp küçülmektense kelime kelime sarılır.
            foreach (var a in new[] { d.Appearance, d.AppearanceHovered, d.AppearancePressed })
            {
                a.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
                a.Options.UseTextOptions = true;
            }
            // C# gives each foreach iteration its own variable, so every button appends its own
            // note.
            d.Click += (_, _) => NotEkle(not);
            pnlHazir.Controls.Add(d);
            y += LogicalToDeviceUnits(76);
        }
    }

    /// <summary>
    /// Seçilen notu mevcut metnin sonuna virgülle ekler; azami uzunluğu aşan kısım atılır.
    /// </summary>
    private void NotEkle(string not)
    {
        var mevcut = memoNot.Text.Trim();
        // For example, the text "Hat 2" plus the note "Acil" becomes "Hat 2, Acil".
        // Whitespace-only text counts as empty, so no leading comma appears.
        var birlesik = mevcut.Length == 0 ? not : mevcut + ", " + not;
        // The result is cut to the first 400 characters.
        memoNot.Text = birlesik.Length > AzamiUzunluk ? birlesik[..AzamiUzunluk] : birlesik;
        memoNot.Focus();
        memoNot.SelectionStart = memoNot.Text.Length;
    }

    private void EkranKlavyesiniAc()
    {
        try
        {
            // UseShellExecute lets the shell find and start the executable by its name alone.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("osk.exe") { UseShellExecute = true });
        }
        catch (Exception ex)
        {
            // osk.exe Windows’un parçası; başlatılamıyorsa düğmenin sessiz kalması kullanıcıyı yanıltır.
            Log.Uyari("UretimNotu", "Ekran klavyesi açılamadı", ex);
            Mesaj.Uyari(this, $"Ekran klavyesi açılamadı: {ex.Message}", "Klavye");
        }
        // Focus returns to the memo whether or not the keyboard started.
        memoNot.Focus();
    }

    protected override void Dispose(bool disposing)
    {
        // The container is disposed only on explicit disposal, not from a finalizer.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        lblAciklama = new LabelControl();
        memoNot = new MemoEdit();
        btnKlavye = new SimpleButton();
        btnTemizle = new SimpleButton();
        btnIptal = new SimpleButton();
        btnKaydet = new SimpleButton();
        lblHazirBaslik = new LabelControl();
        pnlHazir = new XtraScrollableControl();
        ((System.ComponentModel.ISupportInitialize)memoNot.Properties).BeginInit();
        SuspendLayout();

        lblAciklama.Appearance.Font = new Font("Segoe UI", 13F);
        lblAciklama.Appearance.ForeColor = Color.DimGray;
        lblAciklama.Appearance.Options.UseFont = true;
        lblAciklama.Appearance.Options.UseForeColor = true;
        lblAciklama.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblAciklama.Location = new Point(20, 16);
        lblAciklama.Name = "lblAciklama";
        lblAciklama.Size = new Size(780, 28);
        lblAciklama.Text = "Bu not, ÜRET'e basınca kesilen fişlerin açıklamasına yazılır.";
        lblAciklama.TabIndex = 0;

        memoNot.Location = new Point(20, 52);
        memoNot.Name = "memoNot";
        memoNot.Properties.Appearance.Font = new Font("Segoe UI", 18F);
        memoNot.Properties.Appearance.Options.UseFont = true;
        memoNot.Properties.MaxLength = AzamiUzunluk;
        memoNot.Properties.NullValuePrompt = "Notunuzu yazın...";
        memoNot.Properties.NullValuePromptShowForEmptyValue = true;
        memoNot.Properties.ScrollBars = ScrollBars.Vertical;
        memoNot.Size = new Size(780, 330);
        memoNot.TabIndex = 1;

        btnKlavye.Appearance.BackColor = Color.FromArgb(100, 149, 237);
        btnKlavye.Appearance.Font = new Font("Segoe UI", 15F, FontStyle.Bold);
        btnKlavye.Appearance.ForeColor = Color.White;
        btnKlavye.Appearance.Options.UseBackColor = true;
        btnKlavye.Appearance.Options.UseFont = true;
        btnKlavye.Appearance.Options.UseForeColor = true;
        btnKlavye.Location = new Point(20, 400);
        btnKlavye.Name = "btnKlavye";
        btnKlavye.Size = new Size(180, 100);
        btnKlavye.Tag = "ikon:svgimages/icon builder/electronics_keyboard.svg|32";
        btnKlavye.Text = "Klavye";
        btnKlavye.AllowFocus = false;
        btnKlavye.TabIndex = 2;
        btnTemizle.Appearance.BackColor = Color.FromArgb(128, 128, 128);
        btnTemizle.Appearance.Font = new Font("Segoe UI", 15F, FontStyle.Bold);
        btnTemizle.Appearance.ForeColor = Color.White;
        btnTemizle.Appearance.Options.UseBackColor = true;
        btnTemizle.Appearance.Options.UseFont = true;
        btnTemizle.Appearance.Options.UseForeColor = true;
        btnTemizle.Location = new Point(220, 400);
        btnTemizle.Name = "btnTemizle";
        btnTemizle.Size = new Size(180, 100);
        btnTemizle.Tag = "ikon:svgimages/icon builder/actions_clear.svg|32";
        btnTemizle.Text = "Temizle";
        btnTemizle.AllowFocus = false;
        btnTemizle.TabIndex = 3;
        btnIptal.Appearance.BackColor = Color.FromArgb(220, 20, 60);
        btnIptal.Appearance.Font = new Font("Segoe UI", 15F, FontStyle.Bold);
        btnIptal.Appearance.ForeColor = Color.White;
        btnIptal.Appearance.Options.UseBackColor = true;
        btnIptal.Appearance.Options.UseFont = true;
        btnIptal.Appearance.Options.UseForeColor = true;
        btnIptal.Location = new Point(420, 400);
        btnIptal.Name = "btnIptal";
        btnIptal.Size = new Size(180, 100);
        btnIptal.Tag = "ikon:svgimages/xaf/action_exit.svg|32";
        btnIptal.Text = "İptal";
        btnIptal.AllowFocus = false;
        btnIptal.TabIndex = 4;
        btnKaydet.Appearance.BackColor = Color.FromArgb(46, 139, 87);
        btnKaydet.Appearance.Font = new Font("Segoe UI", 15F, FontStyle.Bold);
        btnKaydet.Appearance.ForeColor = Color.White;
        btnKaydet.Appearance.Options.UseBackColor = true;
        btnKaydet.Appearance.Options.UseFont = true;
        btnKaydet.Appearance.Options.UseForeColor = true;
        btnKaydet.Location = new Point(620, 400);
        btnKaydet.Name = "btnKaydet";
        btnKaydet.Size = new Size(180, 100);
        btnKaydet.Tag = "ikon:svgimages/icon builder/actions_check.svg|32";
        btnKaydet.Text = "Kaydet";
        btnKaydet.AllowFocus = false;
        btnKaydet.TabIndex = 5;
        lblHazirBaslik.Appearance.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Bold);
        lblHazirBaslik.Appearance.Options.UseFont = true;
        lblHazirBaslik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblHazirBaslik.Location = new Point(830, 16);
        lblHazirBaslik.Name = "lblHazirBaslik";
        lblHazirBaslik.Size = new Size(390, 28);
        lblHazirBaslik.Text = "Hazır notlar";
        lblHazirBaslik.TabIndex = 6;
        pnlHazir.AutoScroll = true;
        pnlHazir.Location = new Point(830, 52);
        pnlHazir.Name = "pnlHazir";
        pnlHazir.Size = new Size(390, 448);
        pnlHazir.TabIndex = 7;

        Controls.Add(pnlHazir);
        Controls.Add(lblHazirBaslik);
        Controls.Add(btnKaydet);
        Controls.Add(btnIptal);
        Controls.Add(btnTemizle);
        Controls.Add(btnKlavye);
        Controls.Add(memoNot);
        Controls.Add(lblAciklama);

        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1240, 520);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "UretimNotuForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Üretim Notu";

        ((System.ComponentModel.ISupportInitialize)memoNot.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// This is the background colour for preset-note buttons.
    /// </summary>
    private static readonly Color HazirNotRengi = ColorTranslator.FromHtml("#BC8F8F"); // Rosy Brown

    private System.ComponentModel.IContainer components = null;
    private LabelControl lblAciklama;
    private MemoEdit memoNot;
    private SimpleButton btnKlavye;
    private SimpleButton btnTemizle;
    private SimpleButton btnIptal;
    private SimpleButton btnKaydet;
    private LabelControl lblHazirBaslik;
    private XtraScrollableControl pnlHazir;
}
