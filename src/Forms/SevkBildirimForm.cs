using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WelbeVan.Forms;

/// <summary>
/// Sevk, talep ve gelen sevk bildirimlerinde sol üst köşede beliren bildirim karesi.
/// Her türden tek kart canlı tutulur; art arda gelen kayıtlar aynı karede
/// birikir, her gelişte kapanma süresi yeniden başlar ve kart çıkmaktaysa geri döner.
/// Odak çalmaz: pencere kendini aktif göstermez, tıklayınca Tiklandi çağrılır.
/// </summary>
public class SevkBildirimForm : XtraForm
{
    private const int AcikKalmaMs = 10000;
    private const int EnCokSatir = 6;    // Fazlası en eskiden atılır; kare ekrandan taşmasın.

    // Her bildirim türünün kendi rengi: teslim yeşil, talep turuncu, gelen mavi.
    private static readonly System.Drawing.Color TeslimRengi = System.Drawing.Color.FromArgb(46, 139, 87);
    private static readonly System.Drawing.Color TalepRengi  = System.Drawing.Color.FromArgb(211, 84, 0);
    private static readonly System.Drawing.Color GelenRengi  = System.Drawing.Color.FromArgb(41, 98, 168);

    /// <summary>
    /// The list order is the stacking order: the card opened first sits at the top.
    /// </summary>
    private static readonly List<SevkBildirimForm> Acik = new();

    /// <summary>Karta tıklanınca çağrılır; Program bağlanınca sevk günlüğünü açar.</summary>
    public static Action? Tiklandi { get; set; }

    private readonly BildirimTuru _tur;
    private readonly System.Windows.Forms.Timer _kapatma = new() { Interval = AcikKalmaMs };
    private readonly System.Windows.Forms.Timer _kayma = new() { Interval = 15 };
    private readonly List<string> _satirlar = new();
    private int _hedefX;            // Tam görünür haldeki sol konum
    private int _ekranSol;          // Ekranın çalışma alanı soluyla hizalı kayma başlangıcı
    private bool _cikiyor;

    private System.ComponentModel.IContainer? components = null;
    private PanelControl pnlKart = null!;
    private LabelControl lblBaslik = null!;
    private LabelControl lblMetin = null!;

    /// <summary>
    /// This parameterless constructor always builds a Teslim card.
    /// </summary>
    public SevkBildirimForm() : this(BildirimTuru.Teslim)
    {
    }

    private SevkBildirimForm(BildirimTuru tur)
    {
        _tur = tur;
        InitializeComponent();
        var ikon = Program.UygulamaIkonu;
        if (ikon != null) IconOptions.Icon = ikon;
        Gorunum.TasarimiUygula(this);
        pnlKart.Appearance.BackColor = tur switch
        {
            BildirimTuru.Talep => TalepRengi,
            BildirimTuru.GelenSevk => GelenRengi,
            _ => TeslimRengi
        };

        _kapatma.Tick += (_, _) => Cik();
        _kayma.Tick += (_, _) => Kay();

        // Tıklanınca Tiklandi çağrılır ve kart çıkar.
        foreach (System.Windows.Forms.Control kontrol in new System.Windows.Forms.Control[] { this, pnlKart, lblBaslik, lblMetin })
        {
            kontrol.Click += (_, _) =>
            {
                Tiklandi?.Invoke();
                Cik();
            };
        }

        // Once closed, the card leaves the list and the remaining cards move up to close the gap.
        FormClosed += (_, _) =>
        {
            _kapatma.Dispose();
            _kayma.Dispose();
            Acik.Remove(this);
            Diz();
        };
    }

    /// <summary>
    /// Bildirimi gösterir. Aynı türde kart zaten ekrandaysa yenisi açılmaz;
    /// satır mevcut kartın içine yazılır. Farklı türler birbirini ezmez —
    /// üst üste, kendi renginde dizilir.
    /// </summary>
    public static void Goster(BildirimTuru tur, string satir)
    {
        // Disposed cards are skipped, so a card that is closing never takes new lines.
        var mevcut = Acik.FirstOrDefault(x => x._tur == tur && !x.IsDisposed);
        if (mevcut != null)
        {
            mevcut.SatirEkle(satir);
            // The extra line may have made this card taller, so the cards below it are moved down.
            Diz();
            return;
        }

        var kart = new SevkBildirimForm(tur);
        Acik.Add(kart);
        kart.SatirEkle(satir);
        // Stack before Show so the new card already has its Top when it appears.
        Diz();

        // Start one card-width left of the work area's left edge, so the card is fully off-screen
        // and slides in from there.
        kart.Left = kart._ekranSol - kart.Width;
        kart.Show();              // Aktif pencere çalınmaz, kart odak tutmaz
        kart._kayma.Start();
    }

    /// <summary>Ekrandaki kartları üstten alta dizer.</summary>
    private static void Diz()
    {
        // If there is no primary screen, cards are placed against a 1024×768 area.
        var alan = (System.Windows.Forms.Screen.PrimaryScreen?.WorkingArea).GetValueOrDefault(new System.Drawing.Rectangle(0, 0, 1024, 768));
        int y = alan.Top + 12;
        foreach (SevkBildirimForm kart in Acik.Where(x => !x.IsDisposed))
        {
            kart.Top = y;
            y += kart.Height + 8;
        }
    }

    private void SatirEkle(string satir)
    {
        _satirlar.Add(satir);
        // The seventh line pushes out the oldest, so the card never holds more than six.
        if (_satirlar.Count > EnCokSatir) _satirlar.RemoveAt(0);

        bool coklu = _satirlar.Count > 1;
        lblBaslik.Text = _tur switch
        {
            BildirimTuru.Talep      => coklu ? $"{_satirlar.Count} yeni şube talebi" : "Yeni şube talebi",
            BildirimTuru.GelenSevk  => coklu ? $"{_satirlar.Count} sevk geliyor" : "Lokasyona sevk geliyor",
            _                       => coklu ? $"{_satirlar.Count} sevk teslim alındı" : "Sevk teslim alındı"
        };
        lblMetin.Text = string.Join("\r\n", _satirlar);

        // Hedef konum birincil ekranın çalışma alanına göre; boy içeriğe göre ayarlanır.
        var alan = System.Windows.Forms.Screen.PrimaryScreen?.WorkingArea ?? System.Windows.Forms.Screen.FromControl(this).WorkingArea;
        _ekranSol = alan.Left;
        _hedefX = alan.Left + LogicalToDeviceUnits(12);
        // lblMetin grows vertically with its text, so the card height follows the line count plus
        // a 16-unit bottom margin.
        Height = lblMetin.Top + lblMetin.Height + LogicalToDeviceUnits(16);

        // The leave slide runs on the same timer. Clearing the flag and restarting that timer
        // sends a half-hidden card back to its visible spot.
        if (_cikiyor)
        {
            _cikiyor = false;
            _kayma.Start();        // Çıkmakta olan karta satır geldi; kaydırma girişe döndürür
        }
        // Stopping before starting resets the countdown, so every new line gives the card the full
        // 10 s again.
        _kapatma.Stop();
        _kapatma.Start();
    }

    private void Cik()
    {
        _kapatma.Stop();
        _cikiyor = true;
        _kayma.Start();
    }

    private void Kay()
    {
        // When leaving, the target is one full width left of the work area, the same place it
        // starts from when sliding in.
        int hedef = _cikiyor ? _ekranSol - Width : _hedefX;
        int fark = hedef - Left;
        // Within 2 px the card snaps to the target and stops. Because of the 3 px minimum step, a
        // small remainder never leaves the card moving back and forth.
        if (Math.Abs(fark) <= 2)
        {
            Left = hedef;
            _kayma.Stop();
            if (_cikiyor) Close();       // Tamamen çıktı: pencereyi kapat, türden düşür
            return;
        }
        // Example: 100 px away gives a 25 px step. 8 px away gives 2, which is raised to 3 by the
        // next line. The floor keeps the card from crawling as the quarter step shrinks toward
        // zero.
        int adim = fark / 4;             // Uzaktayken hızlı, varırken yumuşak
        if (Math.Abs(adim) < 3) adim = Math.Sign(fark) * 3;
        Left += adim;
    }

    protected override bool ShowWithoutActivation => true;

    protected override CreateParams CreateParams
    {
        get
        {
            // En üstte kalsın (WS_EX_TOPMOST), çubukta görünmesin (WS_EX_TOOLWINDOW)
            // ve kendi aktifleşmesin (WS_EX_NOACTIVATE) — yoksa her geliş
            // pencereyi önüne getirip odak çalardı.
            var cp = base.CreateParams;
            cp.ExStyle |= 0x00000008 | 0x00000080 | 0x08000000;
            return cp;
        }
    }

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
        pnlKart = new PanelControl();
        lblBaslik = new LabelControl();
        lblMetin = new LabelControl();
        ((System.ComponentModel.ISupportInitialize)pnlKart).BeginInit();
        pnlKart.SuspendLayout();
        SuspendLayout();
        // 
        // pnlKart
        // 
        pnlKart.Appearance.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
        pnlKart.Appearance.Options.UseBackColor = true;
        pnlKart.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        pnlKart.Controls.Add(lblBaslik);
        pnlKart.Controls.Add(lblMetin);
        pnlKart.Dock = DockStyle.Fill;
        pnlKart.Location = new System.Drawing.Point(0, 0);
        pnlKart.Name = "pnlKart";
        pnlKart.Size = new System.Drawing.Size(480, 110);
        pnlKart.TabIndex = 0;
        // 
        // lblBaslik
        // 
        lblBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 15f, System.Drawing.FontStyle.Bold);
        lblBaslik.Appearance.ForeColor = System.Drawing.Color.White;
        lblBaslik.Appearance.Options.UseFont = true;
        lblBaslik.Appearance.Options.UseForeColor = true;
        lblBaslik.Location = new System.Drawing.Point(18, 12);
        lblBaslik.Name = "lblBaslik";
        lblBaslik.Size = new System.Drawing.Size(190, 28);
        lblBaslik.TabIndex = 0;
        lblBaslik.Text = "Sevk teslim alındı";
        // 
        // lblMetin
        // 
        lblMetin.Appearance.Font = new System.Drawing.Font("Segoe UI", 13f);
        lblMetin.Appearance.ForeColor = System.Drawing.Color.White;
        lblMetin.Appearance.Options.UseFont = true;
        lblMetin.Appearance.Options.UseForeColor = true;
        lblMetin.Appearance.Options.UseTextOptions = true;
        lblMetin.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblMetin.AutoSizeMode = LabelAutoSizeMode.Vertical;
        lblMetin.Location = new System.Drawing.Point(18, 48);
        lblMetin.Name = "lblMetin";
        lblMetin.Size = new System.Drawing.Size(444, 46);
        lblMetin.TabIndex = 1;
        lblMetin.Text = "Şube, sevki teslim aldı";
        // 
        // SevkBildirimForm
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(480, 110);
        Controls.Add(pnlKart);
        Cursor = Cursors.Hand;
        FormBorderStyle = FormBorderStyle.None;
        Name = "SevkBildirimForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.Manual;
        Text = "Sevk teslim alındı";
        TopMost = true;
        ((System.ComponentModel.ISupportInitialize)pnlKart).EndInit();
        pnlKart.ResumeLayout(false);
        pnlKart.PerformLayout();
        ResumeLayout(false);
    }
}
