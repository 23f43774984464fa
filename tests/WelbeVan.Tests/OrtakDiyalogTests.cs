/*
 * Tests the permission gate, the numeric entry dialog and its numpad, the settings password dialog
 * and a month-range helper, driving the modal windows they open. Each test builds app state from a
 * config in its own temp folder, with a fixed station name and user. Dispose removes the
 * permission and password files and clears YetkiService's static _ayar field. Sur runs a 50 ms
 * WinForms timer that applies queued steps to the newest visible form of the named type while the
 * call under test runs. Alan and Tikla reach private fields and the protected OnClick by
 * reflection.
 */
using System.Reflection;
using DevExpress.XtraEditors;
using WelbeVan.Forms;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Tests;

/// <summary>Yetki kapısı, sayı girişi ve Ayarlar şifresi: açılan pencereler Xvfb altında sürülür.</summary>
public class OrtakDiyalogTests : IDisposable
{
    public OrtakDiyalogTests()
    {
        // A new GUID folder per instance keeps each test's config file separate.
        var yol = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "config.xml");
        Directory.CreateDirectory(Path.GetDirectoryName(yol)!);
        AppState.Baslat(new ConfigService(yol));
        AppState.Config.KodPcAdi = "Test PC";
        AppState.Kullanici = new Kullanici { Cari = 7, AdSoyad = "Deneme Personel" };
    }

    public void Dispose()
    {
        File.Delete(YetkiService.DosyaYolu);
        File.Delete(AyarlarSifreService.DosyaYolu);
        // Nulls the private static field by reflection, so settings saved with Kaydet in one test
        // are not reused in the next.
        typeof(YetkiService).GetField("_ayar", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, null);
        AppState.Kullanici = null;
    }

    [Theory]
    [InlineData(YetkiSeviyesi.Serbest, "", true, null)]
    [InlineData(YetkiSeviyesi.Yasak, "MesajForm:btnTamam", false, "Yasak")]
    [InlineData(YetkiSeviyesi.YetkiliOnayi, "YetkiliOnayForm:btnIptal", false, "İptal")]
    [InlineData(YetkiSeviyesi.YetkiliOnayi, "YetkiliOnayForm:btnSifre SifreForm:txtSifre=1234 SifreForm:btnTamam", true, "Onaylandı")]
    public void Iste_seviyeye_gore_karar_verir_ve_kaydeder(YetkiSeviyesi seviye, string adimlar, bool beklenen, string? sonuc)
    {
        // Only the default level for TartimGeriAl is set. Password 1234 lets the approval row pass
        // through the settings password dialog.
        YetkiService.Kaydet(new YetkiAyarlari { Varsayilan = { [nameof(YetkiIslemi.TartimGeriAl)] = seviye } });
        AyarlarSifreService.Belirle("1234");
        // A unique detail string lets the assertion pick this call's record out of any other
        // records from today.
        var ayrinti = Guid.NewGuid().ToString();

        // A null owner is passed. In the last row the steps click the password button, type 1234
        // and confirm.
        var izin = Sur(adimlar, () => Yetki.Iste(null!, YetkiIslemi.TartimGeriAl, ayrinti));

        Assert.Equal(beklenen, izin);
        // .Result blocks on the async read. SingleOrDefault yields null when no record was
        // written, which the Serbest row expects.
        var kayit = OnayKayitService.OkuAsync(DateTime.Today, DateTime.Today).Result.SingleOrDefault(k => k.Ayrinti == ayrinti);
        Assert.Equal(sonuc, kayit?.Sonuc);
        if (kayit == null) return;
        Assert.Equal((7L, "Tartımı geri almak", "Test PC"), (kayit.IsteyenCari, kayit.IslemAd, kayit.Istasyon));
        // Approval by the settings password records approver id 0 and the name Ayarlar şifresi.
        if (beklenen) Assert.Equal((0L, "Ayarlar şifresi"), (kayit.OnaylayanCari, kayit.Onaylayan));
    }

    [Theory]
    [InlineData("MesajForm:btnEvet", true)]
    [InlineData("MesajForm:btnHayir", false)]
    public void Sor_serbestse_soruyu_sorar(string adim, bool beklenen)
    {
        YetkiService.Kaydet(new YetkiAyarlari { Varsayilan = { [nameof(YetkiIslemi.HedefSapmasi)] = YetkiSeviyesi.Serbest } });
        // Even at Serbest the question is still asked: Evet returns true and Hayir returns false.
        Assert.Equal(beklenen, Sur(adim, () => Yetki.Sor(null!, YetkiIslemi.HedefSapmasi, "Hedeften sapıyor", "Hedeften sapma")));
    }

    [Theory]
    [InlineData("", "2.5⌫", "2.")]
    [InlineData("2.", ".", "2.")]
    [InlineData("", ".", "0.")]
    [InlineData("", "⌫", "")]
    [InlineData("123456789", "01", "1234567890")]
    public void Numpad_metni_duzenler(string metin, string tuslar, string beklenen)
    {
        // Each character of tuslar is one key. For "2.5⌫" the text goes 2, 2., 2.5, then 2. after
        // backspace. A second dot is ignored, a leading dot becomes 0., and a tenth digit is still
        // accepted.
        foreach (var t in tuslar) metin = NumpadPaneli.Uygula(metin, t.ToString());
        Assert.Equal(beklenen, metin);
    }

    [Theory]
    [InlineData("0 btnTamam", DialogResult.None, 0)]
    [InlineData("1 . 5 btnTamam", DialogResult.OK, 1.5)]
    [InlineData("btnTamam", DialogResult.OK, 2.5)]
    [InlineData("7 btnIptal", DialogResult.Cancel, 0)]
    public void Sayi_girisi_sifirdan_buyugu_kabul_eder(string tuslar, DialogResult sonuc, double deger)
    {
        using var f = new SayiGirisForm("Miktar", "Yeni miktar", 2.5m);
        f.Show();
        // When the steps start with a key, three backspaces first clear the three characters of
        // 2.5. The first row then types 0, and confirming leaves DialogResult None with Deger 0.
        if (!tuslar.StartsWith("btn")) Tikla(f, "⌫", "⌫", "⌫");
        // Tokens starting with btn are button fields clicked directly; all other tokens are numpad
        // key captions.
        foreach (var t in tuslar.Split(' '))
            if (t.StartsWith("btn")) Tikla(Alan<SimpleButton>(f, t));
            else Tikla(f, t);
        Assert.Equal(sonuc, f.DialogResult);
        Assert.Equal((decimal)deger, f.Deger);
    }

    [Fact]
    public void Ayarlar_sifresi_once_belirlenir_sonra_sorulur()
    {
        // Without the password file, the first call goes through setting a password.
        File.Delete(AyarlarSifreService.DosyaYolu);
        // Belirleme: dört karakterden kısa ve uyuşmayan tekrar reddedilir.
        Assert.True(Sur("SifreForm:txtSifre=abc SifreForm:txtTekrar=abc SifreForm:btnTamam " +
                        "SifreForm:txtSifre=abcd SifreForm:txtTekrar=abce SifreForm:btnTamam " +
                        "SifreForm:txtTekrar=abcd SifreForm:btnTamam", () => SifreForm.AyarlaraGirisIzni(null!)));
        // A wrong password followed by cancel returns false. The next call accepts abcd, which
        // shows the password set above was stored.
        Assert.False(Sur("SifreForm:txtSifre=yanlis SifreForm:btnTamam SifreForm:btnIptal", () => SifreForm.AyarlaraGirisIzni(null!)));
        Assert.True(Sur("SifreForm:txtSifre=abcd SifreForm:btnTamam", () => SifreForm.AyarlaraGirisIzni(null!)));
    }

    [Fact]
    public void BuAy_ayin_ilk_gunuyle_bugunu_verir()
    {
        var bugun = DateTime.Today;
        // BuAy returns a tuple of the first of the current month and today.
        Assert.Equal((new DateTime(bugun.Year, bugun.Month, 1), bugun), Gorunum.BuAy());
    }

    // ---- pencere sürücü ----

    /// <summary>
    /// İşi çalıştırırken açılan pencereleri sırayla sürer. Adım "Form:alan" düğmeye tıklar,
    /// "Form:alan=metin" kutuya yazar.
    /// </summary>
    private static T Sur<T>(string adimlar, Func<T> islem)
    {
        // Steps are split on spaces, so text typed by a step cannot contain a space.
        var kuyruk = new Queue<string>(adimlar.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        // A WinForms timer ticks on the UI thread from the message loop, so it keeps firing inside
        // the modal loops that islem opens.
        using var zamanlayici = new System.Windows.Forms.Timer { Interval = 50 };
        zamanlayici.Tick += (_, _) =>
        {
            if (kuyruk.Count == 0) return;
            var parca = kuyruk.Peek().Split(':', '=');
            // A step stays at the head of the queue until a visible form of that type name exists.
            // LastOrDefault picks the most recently opened one.
            var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == parca[0] && f.Visible);
            if (form == null) return;
            kuyruk.Dequeue();
            // Three parts mean Form:field=text, which is written into a TextEdit; two parts mean a
            // click.
            if (parca.Length == 3) Alan<TextEdit>(form, parca[1]).Text = parca[2];
            // Tıklama açacağı pencereyi beklerken zamanlayıcı durmasın diye sonradan çalışır.
            else form.BeginInvoke((Action)(() => Tikla(Alan<Control>(form, parca[1]))));
        };
        zamanlayici.Start();
        var sonuc = islem();
        // Every step must have been used by the time islem returns; a leftover step means its
        // window never appeared.
        Assert.Empty(kuyruk);
        return sonuc;
    }

    /// <summary>
    /// GetField returns null for a missing name, so GetValue then throws a NullReferenceException.
    /// </summary>
    private static T Alan<T>(object o, string ad) =>
        (T)o.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(o)!;

    /// <summary>
    /// Invokes the protected Control.OnClick, which raises Click on any control type, not only
    /// those that have PerformClick.
    /// </summary>
    private static void Tikla(Control c) =>
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(c, new object[] { EventArgs.Empty });

    /// <summary>Formdaki numpadin verilen yazılı tuşlarına basar.</summary>
    private static void Tikla(Form f, params string[] tuslar)
    {
        // Keys are matched by caption, taking the first SimpleButton whose text equals the key.
        var numpad = Alan<NumpadPaneli>(f, "numpad");
        foreach (var t in tuslar) Tikla(numpad.Controls.OfType<SimpleButton>().First(b => b.Text == t));
    }
}
