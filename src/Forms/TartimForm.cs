using DevExpress.XtraEditors;
using WelbeVan.Data;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms;

/// <summary>
/// Hammadde tartımı: brüt ağırlıktan seçilen dara düşülür, net miktar döndürülür.
/// <para>
/// Brüt ağırlık ya elle numpadle girilir ya da <see cref="WelbeVan.Services.TeraziService">seri haberleşmeli bir terazi</see>
/// bağlıysa oradan alınır. Dara, dara tuşlarından seçilir ya da elle yazılır.
/// Terazi bozuksa ya da port açılamadıysa form terazisiz çalışır.
/// </para>
/// </summary>
/// <remarks>
/// Brüt elle yazıldıysa değer teraziden gelenin yerine geçer ve <c>Teraziden Al</c> teraziyi yeniden geri getirir.
/// Terazi açıkken brütü elle yazmak, darayı değiştirmek ve dengede olmayan ağırlığı onaylamak yetki gerektirir.
/// </remarks>
internal sealed partial class TartimForm : XtraForm
{
    private static readonly Color AktifRenk = System.Drawing.ColorTranslator.FromHtml("#FFF8DC"); // Cornsilk
    private static readonly Color DaraRengi = System.Drawing.ColorTranslator.FromHtml("#BC8F8F"); // Rosy Brown

    /// <summary>Tartılan net miktar (kg).</summary>
    public decimal Net { get; private set; }

    private LabelControl? _aktif;
    private string _brut = "";
    private string _dara = "";

    // --- Terazi ---
    private TeraziService? _terazi;
    private TeraziOkuma? _sonOkuma;
    private bool _brutElle;
    private readonly string _urun;
    /// <summary>Terazi açıkken brütü elle yazma izni alındı.</summary>
    private bool _elleBrutIzni;
    private bool _daraIzni;
    private bool TeraziCalisiyor => _terazi != null && _sonOkuma != null;

    private bool ElleBrutIzni()
    {
        // With no working scale there is nothing to override, so typing the gross needs no
        // permission. Once granted, it holds for the rest of this dialog.
        if (_elleBrutIzni || !TeraziCalisiyor) return true;
        _elleBrutIzni = Yetki.Iste(this, YetkiIslemi.TartilanMiktarDegistir,
            $"{_urun}: terazi {Sayi.Kg(_sonOkuma!.Kg)} kg gösteriyor, brüt elle yazılmak isteniyor.");
        return _elleBrutIzni;
    }

    private bool DaraIzni()
    {
        // Tare permission is asked once per dialog, even without a scale, and covers both the tare
        // buttons and typing in the tare field.
        if (_daraIzni) return true;
        _daraIzni = Yetki.Iste(this, YetkiIslemi.DaraDegistir, _urun);
        return _daraIzni;
    }

    /// <summary>Dara listesi verilmezse sade dara düşülmeden tartım yapar.</summary>
    public TartimForm() : this("Ürün", 0m, []) { }

    public TartimForm(string urun, decimal varsayilanDaraKg, IReadOnlyList<DaraAyari> daralar)
    {
        InitializeComponent();
        lblHata.TextChanged += (_, _) => { if (!string.IsNullOrEmpty(lblHata.Text)) Ses.Hata(); };
        if (Program.UygulamaIkonu is { } ikon) IconOptions.Icon = ikon;
        Gorunum.TasarimiUygula(this);
        Gorunum.EkranaSigdir(this);
        _urun = urun;

        lblUrun.Text = urun;

        // Alana dokununca o alan aktifleşir.
        lblBrut.Click += (_, _) => AktifYap(lblBrut);
        lblDara.Click += (_, _) => AktifYap(lblDara);

        numpad.TusaBasildi += Tus;

        btnIptal.Click += (_, _) => { DialogResult = DialogResult.Cancel; Close(); };
        btnTamam.Click += (_, _) => Onayla();

        // Dara tuşları: ürünün varsayılan darası, ayarlı daralar ve en sonda darasız.
        var daraTuslari = new List<(string Ad, decimal Kg)>();
        // A default tare of zero or less gets no button of its own; "Darasız" always comes last
        // and clears the tare.
        if (varsayilanDaraKg > 0) daraTuslari.Add(("Ürün darası", varsayilanDaraKg));
        daraTuslari.AddRange(daralar.Select(d => (d.Ad, d.Kg)));
        daraTuslari.Add(("Darasız", 0m));

        // Buttons are built on Load, once pnlDara has its final width after EkranaSigdir scales
        // the form.
        Load += (_, _) =>
        {
            var y = 0;
            foreach (var (ad, kg) in daraTuslari)
            {
                var db = new SimpleButton
                {
                    Text = kg > 0 ? $"{ad}\r\n{Sayi.Kg(kg)} kg" : ad,
                    Location = new(0, y),
                    Size = new(pnlDara.Width - LogicalToDeviceUnits(24), LogicalToDeviceUnits(70)),
                    AllowFocus = false
                };
                db.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
                Gorunum.Boya(db, DaraRengi, new Font("Segoe UI", 13f, FontStyle.Bold));
                db.Click += (_, _) =>
                {
                    if (!DaraIzni()) return;
                    _dara = kg > 0 ? Sayi.Kg(kg) : "";
                    Yenile();
                    // Seçince brüt alanı aktif kalsın: terazi ya da numpad hemen kullanılabilsin.
                    AktifYap(lblBrut);
                };
                pnlDara.Controls.Add(db);
                y += LogicalToDeviceUnits(78);
            }
        };

        TeraziyiKur();

        // The default tare is set directly, without DaraIzni, so opening the dialog never asks for
        // permission.
        if (varsayilanDaraKg > 0) _dara = Sayi.Kg(varsayilanDaraKg);
        _aktif = lblBrut;
        AktifYap(lblBrut);
        Yenile();

        // Klavyeden de sayı girilebilsin.
        KeyPress += (_, e) =>
        {
            if (char.IsDigit(e.KeyChar)) Tus(e.KeyChar.ToString());
            else if (e.KeyChar is ',' or '.') Tus(".");
            else if (e.KeyChar == 8) Tus("⌫");
            else if (e.KeyChar == '\r') Onayla();
            else if (e.KeyChar == '\t') AktifYap(_aktif == lblBrut ? lblDara : lblBrut);
            else if (e.KeyChar == 27) { DialogResult = DialogResult.Cancel; Close(); }
            // Every key is marked handled, including ones the form ignores, so nothing reaches the
            // focused control.
            e.Handled = true;
        };
    }

    private void AktifYap(LabelControl t)
    {
        _aktif = t;
        foreach (var lbl in new[] { lblBrut, lblDara })
        {
            lbl.Appearance.BackColor = lbl == t ? AktifRenk : Color.White;
            lbl.Appearance.Options.UseBackColor = true;
        }
    }

    // --- Terazi ---

    /// <summary>Terazi bağlantısını kurar: ayar kapalıysa alan hiç görünmez ve form elle çalışır.
    /// Açılış port yüzünden kilitlenmesin diye portu <see cref="Form.Shown"/>'da arka planda açar.</summary>
    private void TeraziyiKur()
    {
        var ayar = AppState.Config.Terazi;
        if (!ayar.Aktif || string.IsNullOrWhiteSpace(ayar.SeriPort)) return;

        btnTeraziden.Visible = lblTerazi.Visible = true;
        btnTeraziden.Click += (_, _) =>
        {
            // Hands the gross back to the scale. Only a steady positive reading is copied at once;
            // otherwise the next steady reading fills it in.
            _brutElle = false;
            var o = _sonOkuma;
            if (o != null && o.Stabil && o.Kg > 0) _brut = Sayi.Kg(o.Kg);
            lblHata.Text = "";
            Yenile();
        };

        _terazi = new TeraziService(ayar);
        _terazi.Okundu += o =>
        {
            // Readings arrive off the UI thread and may come after the form closed or before its
            // handle exists, where BeginInvoke would throw.
            if (IsDisposed || !IsHandleCreated) return;
            BeginInvoke(() => TeraziOkundu(o));
        };
        _terazi.HataOldu += m =>
        {
            if (IsDisposed || !IsHandleCreated) return;
            BeginInvoke(() => TeraziDurumu($"Terazi okunamıyor: {m}", Color.Firebrick));
        };

        Shown += async (_, _) =>
        {
            try
            {
                // Port açmak yavaş olabiliyor: ana iş parçacığını kilitlemesin.
                await Task.Run(() => _terazi.Ac());
            }
            catch (Exception ex)
            {
                // A failed port only logs and shows a message; the dialog keeps working with hand
                // entry.
                Log.Uyari("Terazi", "Terazi portu açılamadı, elle tartım", ex, new { ayar.SeriPort });
                if (!IsDisposed) TeraziDurumu($"Terazi açılamadı, ağırlığı elle girin. ({ex.Message})", Color.Firebrick);
            }
        };
        FormClosed += (_, _) => _terazi?.Dispose();
    }

    private void TeraziOkundu(TeraziOkuma o)
    {
        _sonOkuma = o;
        TeraziDurumu($"Terazi: {o.Kg:0.000} kg\r\n{(o.Stabil ? "dengede" : "dengede değil, bekleyin")}",
            o.Stabil ? Color.SeaGreen : Color.DarkOrange);

        // Elle girilen değer ekranda kalır; "Teraziden Al" teraziyi yeniden geri getirir.
        if (_brutElle || !o.Stabil) return;

        // A zero or negative reading clears the gross rather than showing 0, so Onayla asks for a
        // gross weight.
        var yeni = o.Kg > 0 ? Sayi.Kg(o.Kg) : "";
        // Skipping an unchanged value avoids a redraw on every identical reading the scale sends.
        if (yeni == _brut) return;
        _brut = yeni;
        Yenile();
    }

    private void TeraziDurumu(string metin, Color renk)
    {
        lblTerazi.Appearance.ForeColor = renk;
        lblTerazi.Text = metin;
    }

    private void Tus(string tus)
    {
        // Permission is checked before any state changes, so a refused request leaves both the
        // value and the manual flag untouched.
        if (_aktif == lblBrut && !ElleBrutIzni()) return;
        if (_aktif == lblDara && !DaraIzni()) return;
        // Marking the gross as manual stops later scale readings from overwriting what was typed.
        if (_aktif == lblBrut) _brutElle = true;
        if (_aktif == lblBrut) _brut = NumpadPaneli.Uygula(_brut, tus);
        else _dara = NumpadPaneli.Uygula(_dara, tus);
        lblHata.Text = "";
        Yenile();
    }

    private void Yenile()
    {
        lblBrut.Text = _brut;
        lblDara.Text = _dara;
        // An empty or unparsable field counts as 0. For example, a gross of 12.5 and a tare of
        // 0.75 show a net of 11.75; a net of zero or below shows in red.
        var net = (Sayi.Coz(_brut) ?? 0) - (Sayi.Coz(_dara) ?? 0);
        lblNet.Text = Sayi.Kg(net);
        lblNet.Appearance.ForeColor = net > 0 ? Color.SeaGreen : Color.Firebrick;
    }

    private void Onayla()
    {
        var brut = Sayi.Coz(_brut) ?? 0;
        var dara = Sayi.Coz(_dara) ?? 0;

        if (brut <= 0) { lblHata.Text = "Brüt ağırlığı girin."; AktifYap(lblBrut); return; }
        // A tare equal to the gross is rejected too, so the returned Net is always greater than
        // zero.
        if (brut - dara <= 0) { lblHata.Text = "Dara brütten büyük olamaz."; return; }

        // Brüt teraziden geliyor ve terazi dengede değilse onay için yetki istenir.
        if (_terazi != null && !_brutElle && _sonOkuma is { Stabil: false } o)
        {
            if (!Yetki.Iste(this, YetkiIslemi.StabilOlmayanTartim,
                    $"{_urun}: terazi {Sayi.Kg(o.Kg)} kg, dengede değil."))
            {
                lblHata.Text = "Terazi dengede değil, ağırlık oturana kadar bekleyin.";
                return;
            }
            // After permission the scale's live weight replaces the shown gross, which may be an
            // older steady value, so the net is recomputed from the weight actually on the scale.
            brut = o.Kg;
            // Brüt terazinin anlık değeri oldu: dara yeniden denetlenir.
            if (brut - dara <= 0)
            {
                lblHata.Text = "Dara brütten büyük olamaz.";
                return;
            }
            Log.Bilgi("Terazi", "Dengede olmayan tartım kabul edildi", new { Urun = _urun, Brut = brut, Dara = dara });
        }

        Net = brut - dara;
        Ses.Tartim();
        DialogResult = DialogResult.OK;
        Close();
    }
}
