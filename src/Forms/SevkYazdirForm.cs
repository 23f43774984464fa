/*
 * Runs the print dialog for a dispatch or production document. The left list offers designs from
 * SevkBaskiService, the middle panel holds the printer and copy or label settings, and the right
 * viewer shows a preview. Every handler shares the settings loaded once into _ayar. AyarlariOku
 * writes the control values back into it before each preview or print. The _hazir flag stops
 * events raised during construction from rebuilding the preview. A successful print saves the
 * chosen design and printer through AyarKaydet.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms;

/// <summary>Sevk veya üretim belgesi için baskı önizleme, yazıcı ve etiket ayarları.</summary>
public class SevkYazdirForm : XtraForm
{
    /// <summary>
    /// Loaded when the field is initialized, before the constructor body runs. It is changed in
    /// place by AyarlariOku and written to storage only after a successful print.
    /// </summary>
    private readonly YazdirmaAyarlari _ayar = SevkBaskiService.AyarYukle();
    private readonly SevkBelgesi _belge;
    /// <summary>
    /// False while the constructor or TasarimDegisti sets control values, so the change handlers
    /// skip those updates.
    /// </summary>
    private bool _hazir;
    /// <summary>
    /// The report currently shown in the viewer. Onizle replaces and disposes it, and it is
    /// disposed again when the form closes.
    /// </summary>
    private DevExpress.XtraReports.UI.XtraReport? _rapor;

    private System.ComponentModel.IContainer? components;
    private ListBoxControl lstTasarim = null!;
    private PanelControl pnlAyar = null!;
    private LabelControl lblAciklama = null!;
    private LabelControl lblYazici = null!;
    private ComboBoxEdit cmbYazici = null!;
    private GroupControl grpFis = null!;
    private LabelControl lblKopya = null!;
    private SpinEdit spnKopya = null!;
    private GroupControl grpEtiket = null!;
    private RadioGroup rdgEtiketMod = null!;
    private LabelControl lblEtiketAdet = null!;
    private SpinEdit spnEtiketAdet = null!;
    private DevExpress.XtraPrinting.Preview.DocumentViewer onizleme = null!;
    private PanelControl pnlAlt = null!;
    private LabelControl lblSayfa = null!;
    private SimpleButton btnKapat = null!;
    private SimpleButton btnYazdir = null!;

    /// <summary>
    /// Builds the dialog over the document returned by OrnekBelge(false).
    /// </summary>
    public SevkYazdirForm() : this(SevkBaskiService.OrnekBelge(false)) { }

    public SevkYazdirForm(SevkBelgesi belge)
    {
        _belge = belge;
        InitializeComponent();
        if (Program.UygulamaIkonu is { } ikon) IconOptions.Icon = ikon;
        Gorunum.TasarimiUygula(this);
        Gorunum.EkranaSigdir(this);
        Text = belge.Uretim
            ? $"Yazdır — Üretim ({belge.Satirlar.Count} fiş{(belge.Satirlar.Count == 1 ? ": " + belge.BelgeNo : "")})"
            : $"Yazdır — {belge.BelgeNo} → {belge.Sube}";

        var tasarimlar = SevkBaskiService.Tasarimlar(belge.Uretim);
        lstTasarim.DataSource = tasarimlar;
        cmbYazici.Properties.Items.AddRange(SevkBaskiService.Yazicilar());
        // Stored counts below 1 are raised to 1, which matches the spin editors' minimum.
        spnKopya.Value = Math.Max(1, _ayar.FisKopya);
        spnEtiketAdet.Value = Math.Max(1, _ayar.EtiketAdet);
        rdgEtiketMod.EditValue = (int)_ayar.EtiketModu;
        // The last used design code is stored separately for production and dispatch. If it
        // matches no design, the first design is chosen; an empty list leaves nothing selected.
        var sonKod = belge.Uretim ? _ayar.SonUretimTasarim : _ayar.SonTasarim;
        var secili = tasarimlar.FirstOrDefault(t => t.Kod == sonKod) ?? tasarimlar.FirstOrDefault();
        if (secili is not null) lstTasarim.SelectedItem = secili;
        // Called directly because the selection handler is attached only further down.
        TasarimDegisti();
        _hazir = true;

        Shown += (_, _) => Onizle();
        // These handlers are attached after _hazir is set, and each one still checks the flag.
        lstTasarim.SelectedIndexChanged += (_, _) => { if (_hazir) { TasarimDegisti(); Onizle(); } };
        foreach (BaseEdit kontrol in new BaseEdit[] { spnKopya, spnEtiketAdet, rdgEtiketMod })
            kontrol.EditValueChanged += (_, _) => { if (_hazir) { AyarlariOku(); Onizle(); } };
        btnYazdir.Click += (_, _) => Yazdir();
        btnKapat.Click += (_, _) => Close();
        FormClosed += (_, _) => _rapor?.Dispose();
    }

    private BaskiTasarimi? Secili => lstTasarim.SelectedItem as BaskiTasarimi;

    private void TasarimDegisti()
    {
        if (Secili is not { } t) return;
        lblAciklama.Text = t.Aciklama;
        grpFis.Visible = !t.Etiket;
        grpEtiket.Visible = t.Etiket;
        // Puts whichever group is visible in the same slot under the printer box.
        grpEtiket.Top = grpFis.Top;
        // The printer is remembered per design code; a blank entry falls back to the default
        // printer.
        var yazici = _ayar.Yazicilar.GetValueOrDefault(t.Kod);
        if (string.IsNullOrWhiteSpace(yazici)) yazici = SevkBaskiService.VarsayilanYazici();
        // Saving and restoring the flag lets this run both during construction and after the form
        // is ready.
        var eskiHazir = _hazir; _hazir = false;
        cmbYazici.EditValue = yazici;
        _hazir = eskiHazir;
    }

    private void AyarlariOku()
    {
        _ayar.FisKopya = (int)spnKopya.Value;
        _ayar.EtiketAdet = (int)spnEtiketAdet.Value;
        // A non-int radio value is treated as 0. The label count spinner is editable only in the
        // fixed-count mode.
        _ayar.EtiketModu = (EtiketAdetModu)((rdgEtiketMod.EditValue is int i) ? i : 0);
        spnEtiketAdet.Enabled = _ayar.EtiketModu == EtiketAdetModu.SatirBasinaSabit;
    }

    private void Onizle()
    {
        AyarlariOku();
        if (Secili is not { } t) { lblSayfa.Text = "Tasarım yok: Ayarlar > Tasarımlar."; return; }
        try
        {
            // The new report is attached to the viewer before the old one is disposed. If Hazirla
            // throws, the old report stays attached.
            var eski = _rapor;
            _rapor = SevkBaskiService.Hazirla(t, _belge, _ayar);
            onizleme.DocumentSource = _rapor;
            eski?.Dispose();
            // Label designs show the page count, so a 12-page report reads "12 etiket"; receipt
            // designs show the copy count instead.
            lblSayfa.Text = t.Etiket ? $"{_rapor.Pages.Count} etiket" : $"{Math.Max(1, _ayar.FisKopya)} kopya";
        }
        catch (Exception ex)
        {
            Log.Hata("Yazdirma", "Önizleme hazırlanamadı", ex, new { t.Kod });
            lblSayfa.Text = "Önizleme hazırlanamadı: " + ex.Message;
        }
    }

    private void Yazdir()
    {
        AyarlariOku();
        if (Secili is not { } t) return;
        // A null or non-string selection becomes an empty string, which triggers the warning.
        var yazici = cmbYazici.EditValue as string ?? "";
        if (string.IsNullOrWhiteSpace(yazici)) { Mesaj.Uyari(this, "Yazıcı seçin.", "Yazdır"); return; }
        try
        {
            var n = SevkBaskiService.Yazdir(t, _belge, _ayar, yazici);
            // These settings are saved only if Yazdir returns without throwing; n is the page
            // count it reports.
            if (_belge.Uretim) _ayar.SonUretimTasarim = t.Kod; else _ayar.SonTasarim = t.Kod;
            _ayar.Yazicilar[t.Kod] = yazici;
            SevkBaskiService.AyarKaydet(_ayar);
            Log.Bilgi("Yazdirma", _belge.Uretim ? "Üretim belgesi yazdırıldı" : "Sevk belgesi yazdırıldı", new { _belge.BelgeNo, _belge.Satirlar.Count, t.Kod, yazici, n });
            Ses.Basari();
            lblSayfa.Text = $"✔ {n} sayfa {yazici} yazıcısına gönderildi.";
        }
        catch (Exception ex)
        {
            Log.Hata("Yazdirma", "Yazdırılamadı", ex, new { _belge.BelgeNo, t.Kod, yazici });
            Mesaj.Hata(this, "Yazdırılamadı:\r\n" + ex.Message, "Yazdır");
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the design list docked left, the 340px settings panel next to it, the preview
    /// filling the rest and a 96px bottom bar. The copy count is limited to 1–10 and the label
    /// count to 1–100. The radio values 0 and 1 are cast to EtiketAdetModu in AyarlariOku.
    /// </summary>
    private void InitializeComponent()
    {
        lstTasarim = new ListBoxControl();
        pnlAyar = new PanelControl();
        lblAciklama = new LabelControl();
        lblYazici = new LabelControl();
        cmbYazici = new ComboBoxEdit();
        grpFis = new GroupControl();
        lblKopya = new LabelControl();
        spnKopya = new SpinEdit();
        grpEtiket = new GroupControl();
        rdgEtiketMod = new RadioGroup();
        lblEtiketAdet = new LabelControl();
        spnEtiketAdet = new SpinEdit();
        onizleme = new DevExpress.XtraPrinting.Preview.DocumentViewer();
        pnlAlt = new PanelControl();
        lblSayfa = new LabelControl();
        btnKapat = new SimpleButton();
        btnYazdir = new SimpleButton();
        ((System.ComponentModel.ISupportInitialize)lstTasarim).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pnlAyar).BeginInit();
        pnlAyar.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)cmbYazici.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)grpFis).BeginInit();
        grpFis.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)spnKopya.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)grpEtiket).BeginInit();
        grpEtiket.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)rdgEtiketMod.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spnEtiketAdet.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pnlAlt).BeginInit();
        pnlAlt.SuspendLayout();
        SuspendLayout();
        // lstTasarim
        lstTasarim.Appearance.Font = new Font("Segoe UI Semibold", 13f, FontStyle.Bold);
        lstTasarim.Appearance.Options.UseFont = true;
        lstTasarim.Dock = DockStyle.Left;
        lstTasarim.ItemHeight = 64;
        lstTasarim.Location = new Point(0, 0);
        lstTasarim.Name = "lstTasarim";
        lstTasarim.Size = new Size(300, 604);
        lstTasarim.TabIndex = 0;
        // pnlAyar
        pnlAyar.Controls.Add(lblAciklama);
        pnlAyar.Controls.Add(lblYazici);
        pnlAyar.Controls.Add(cmbYazici);
        pnlAyar.Controls.Add(grpFis);
        pnlAyar.Controls.Add(grpEtiket);
        pnlAyar.Dock = DockStyle.Left;
        pnlAyar.Location = new Point(300, 0);
        pnlAyar.Name = "pnlAyar";
        pnlAyar.Size = new Size(340, 604);
        pnlAyar.TabIndex = 1;
        // lblAciklama
        lblAciklama.Appearance.Font = new Font("Segoe UI", 11f);
        lblAciklama.Appearance.ForeColor = Color.DimGray;
        lblAciklama.Appearance.Options.UseFont = true;
        lblAciklama.Appearance.Options.UseForeColor = true;
        lblAciklama.Appearance.Options.UseTextOptions = true;
        lblAciklama.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblAciklama.AutoSizeMode = LabelAutoSizeMode.None;
        lblAciklama.Location = new Point(14, 12);
        lblAciklama.Name = "lblAciklama";
        lblAciklama.Size = new Size(312, 90);
        lblAciklama.TabIndex = 0;
        // lblYazici
        lblYazici.Appearance.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        lblYazici.Appearance.Options.UseFont = true;
        lblYazici.Location = new Point(14, 110);
        lblYazici.Name = "lblYazici";
        lblYazici.Size = new Size(46, 21);
        lblYazici.TabIndex = 1;
        lblYazici.Text = "Yazıcı";
        // cmbYazici
        cmbYazici.Location = new Point(14, 136);
        cmbYazici.Name = "cmbYazici";
        cmbYazici.Properties.Appearance.Font = new Font("Segoe UI", 13f);
        cmbYazici.Properties.Appearance.Options.UseFont = true;
        cmbYazici.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 13f);
        cmbYazici.Properties.AppearanceDropDown.Options.UseFont = true;
        cmbYazici.Properties.AutoHeight = false;
        cmbYazici.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        cmbYazici.Properties.DropDownItemHeight = 40;
        cmbYazici.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        cmbYazici.Size = new Size(312, 48);
        cmbYazici.TabIndex = 2;
        // grpFis
        grpFis.AppearanceCaption.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        grpFis.AppearanceCaption.Options.UseFont = true;
        grpFis.Controls.Add(lblKopya);
        grpFis.Controls.Add(spnKopya);
        grpFis.Location = new Point(14, 200);
        grpFis.Name = "grpFis";
        grpFis.Size = new Size(312, 100);
        grpFis.TabIndex = 3;
        grpFis.Text = "Fiş";
        // lblKopya
        lblKopya.Appearance.Font = new Font("Segoe UI", 12f);
        lblKopya.Appearance.Options.UseFont = true;
        lblKopya.Location = new Point(14, 50);
        lblKopya.Name = "lblKopya";
        lblKopya.Size = new Size(84, 21);
        lblKopya.TabIndex = 0;
        lblKopya.Text = "Kopya sayısı";
        // spnKopya
        spnKopya.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
        spnKopya.Location = new Point(150, 40);
        spnKopya.Name = "spnKopya";
        spnKopya.Properties.Appearance.Font = new Font("Segoe UI", 15f, FontStyle.Bold);
        spnKopya.Properties.Appearance.Options.UseFont = true;
        spnKopya.Properties.AutoHeight = false;
        spnKopya.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        spnKopya.Properties.IsFloatValue = false;
        spnKopya.Properties.MaxValue = new decimal(new int[] { 10, 0, 0, 0 });
        spnKopya.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        spnKopya.Size = new Size(140, 46);
        spnKopya.TabIndex = 1;
        // grpEtiket
        grpEtiket.AppearanceCaption.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        grpEtiket.AppearanceCaption.Options.UseFont = true;
        grpEtiket.Controls.Add(rdgEtiketMod);
        grpEtiket.Controls.Add(lblEtiketAdet);
        grpEtiket.Controls.Add(spnEtiketAdet);
        grpEtiket.Location = new Point(14, 310);
        grpEtiket.Name = "grpEtiket";
        grpEtiket.Size = new Size(312, 210);
        grpEtiket.TabIndex = 4;
        grpEtiket.Text = "Etiket";
        // rdgEtiketMod
        rdgEtiketMod.EditValue = 0;
        rdgEtiketMod.Location = new Point(10, 36);
        rdgEtiketMod.Name = "rdgEtiketMod";
        rdgEtiketMod.Properties.Appearance.Font = new Font("Segoe UI", 12f);
        rdgEtiketMod.Properties.Appearance.Options.UseFont = true;
        rdgEtiketMod.Properties.Items.AddRange(new RadioGroupItem[]
        {
            new RadioGroupItem(0, "Sevk edilen kadar (her tepsiye bir)"),
            new RadioGroupItem(1, "Her ürün için sabit adet")
        });
        rdgEtiketMod.Size = new Size(292, 96);
        rdgEtiketMod.TabIndex = 0;
        // lblEtiketAdet
        lblEtiketAdet.Appearance.Font = new Font("Segoe UI", 12f);
        lblEtiketAdet.Appearance.Options.UseFont = true;
        lblEtiketAdet.Location = new Point(14, 152);
        lblEtiketAdet.Name = "lblEtiketAdet";
        lblEtiketAdet.Size = new Size(118, 21);
        lblEtiketAdet.TabIndex = 1;
        lblEtiketAdet.Text = "Ürün başına adet";
        // spnEtiketAdet
        spnEtiketAdet.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
        spnEtiketAdet.Location = new Point(150, 142);
        spnEtiketAdet.Name = "spnEtiketAdet";
        spnEtiketAdet.Properties.Appearance.Font = new Font("Segoe UI", 15f, FontStyle.Bold);
        spnEtiketAdet.Properties.Appearance.Options.UseFont = true;
        spnEtiketAdet.Properties.AutoHeight = false;
        spnEtiketAdet.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        spnEtiketAdet.Properties.IsFloatValue = false;
        spnEtiketAdet.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
        spnEtiketAdet.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        spnEtiketAdet.Size = new Size(140, 46);
        spnEtiketAdet.TabIndex = 2;
        // onizleme
        onizleme.Dock = DockStyle.Fill;
        onizleme.IsMetric = true;
        onizleme.Location = new Point(640, 0);
        onizleme.Name = "onizleme";
        onizleme.Size = new Size(460, 604);
        onizleme.TabIndex = 2;
        // pnlAlt
        pnlAlt.Controls.Add(lblSayfa);
        pnlAlt.Controls.Add(btnKapat);
        pnlAlt.Controls.Add(btnYazdir);
        pnlAlt.Dock = DockStyle.Bottom;
        pnlAlt.Location = new Point(0, 604);
        pnlAlt.Name = "pnlAlt";
        pnlAlt.Size = new Size(1100, 96);
        pnlAlt.TabIndex = 3;
        // lblSayfa
        lblSayfa.Appearance.Font = new Font("Segoe UI", 12f);
        lblSayfa.Appearance.ForeColor = Color.DimGray;
        lblSayfa.Appearance.Options.UseFont = true;
        lblSayfa.Appearance.Options.UseForeColor = true;
        lblSayfa.AutoSizeMode = LabelAutoSizeMode.None;
        lblSayfa.Location = new Point(14, 36);
        lblSayfa.Name = "lblSayfa";
        lblSayfa.Size = new Size(560, 24);
        lblSayfa.TabIndex = 0;
        // btnKapat
        btnKapat.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnKapat.Appearance.BackColor = Color.FromArgb(128, 128, 128);
        btnKapat.Appearance.Font = new Font("Segoe UI", 16f, FontStyle.Bold);
        btnKapat.Appearance.ForeColor = Color.White;
        btnKapat.Appearance.Options.UseBackColor = true;
        btnKapat.Appearance.Options.UseFont = true;
        btnKapat.Appearance.Options.UseForeColor = true;
        btnKapat.Location = new Point(628, 10);
        btnKapat.Name = "btnKapat";
        btnKapat.Size = new Size(200, 76);
        btnKapat.TabIndex = 1;
        btnKapat.Tag = "ikon:svgimages/xaf/action_exit.svg|28";
        btnKapat.Text = "Kapat";
        // btnYazdir
        btnYazdir.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnYazdir.Appearance.BackColor = Color.FromArgb(46, 139, 87);
        btnYazdir.Appearance.Font = new Font("Segoe UI", 18f, FontStyle.Bold);
        btnYazdir.Appearance.ForeColor = Color.White;
        btnYazdir.Appearance.Options.UseBackColor = true;
        btnYazdir.Appearance.Options.UseFont = true;
        btnYazdir.Appearance.Options.UseForeColor = true;
        btnYazdir.Location = new Point(838, 10);
        btnYazdir.Name = "btnYazdir";
        btnYazdir.Size = new Size(250, 76);
        btnYazdir.TabIndex = 2;
        btnYazdir.Tag = "ikon:svgimages/print/print.svg|32";
        btnYazdir.Text = "Yazdır";
        // SevkYazdirForm
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1100, 700);
        Controls.Add(onizleme);
        Controls.Add(pnlAyar);
        Controls.Add(lstTasarim);
        Controls.Add(pnlAlt);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SevkYazdirForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Yazdır";
        ((System.ComponentModel.ISupportInitialize)lstTasarim).EndInit();
        ((System.ComponentModel.ISupportInitialize)pnlAyar).EndInit();
        pnlAyar.ResumeLayout(false);
        pnlAyar.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)cmbYazici.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)grpFis).EndInit();
        grpFis.ResumeLayout(false);
        grpFis.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)spnKopya.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)grpEtiket).EndInit();
        grpEtiket.ResumeLayout(false);
        grpEtiket.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)rdgEtiketMod.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)spnEtiketAdet.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)pnlAlt).EndInit();
        pnlAlt.ResumeLayout(false);
        ResumeLayout(false);
    }
}
