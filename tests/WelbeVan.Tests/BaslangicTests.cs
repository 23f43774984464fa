/*
 * Tests the startup path: the login form, including PIN typing, automatic login and the return to
 * login after closing the main menu. It also covers the update check and download against a local
 * HTTP server, the update window's checksum rejection, and creation of the install folders and a
 * default config. GuncellemeSunucusu is a class fixture shared by every test here; it copies the
 * update server files to a temp folder and serves them with python3 on a loopback port. The UI
 * tests feed keys through the login form's private handler and watch forms with WinForms timers,
 * whose ticks run while the shared Bekle pumps messages.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using Dapper;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using WelbeVan.Forms;
using WelbeVan.Models;
using WelbeVan.Services;
using static WelbeVan.Tests.UretimeBaslaTests;

namespace WelbeVan.Tests;

/// <summary>stubs/guncelleme/sunucu'nun geçici kopyasını boş bir loopback portunda python3 http.server ile sunar.</summary>
public sealed class GuncellemeSunucusu : IDisposable
{
    /// <summary>
    /// A unique folder per fixture lets tests drop extra json files into the served folder without
    /// touching the source files.
    /// </summary>
    public string Klasor { get; } = Path.Combine(Path.GetTempPath(), "welbevan-guncelleme-" + Guid.NewGuid().ToString("N"));
    public string Adres { get; }
    private readonly Process _surec;

    public GuncellemeSunucusu()
    {
        var kaynak = new DirectoryInfo(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(kaynak.FullName, "stubs", "guncelleme", "sunucu"))) kaynak = kaynak.Parent!;
        Directory.CreateDirectory(Klasor);
        foreach (var f in Directory.GetFiles(Path.Combine(kaynak.FullName, "stubs", "guncelleme", "sunucu")))
            File.Copy(f, Path.Combine(Klasor, Path.GetFileName(f)));

        // Binding to port 0 lets the OS choose a free loopback port. The listener is stopped again
        // so python3 can bind that port.
        var dinleyici = new TcpListener(IPAddress.Loopback, 0);
        dinleyici.Start();
        var port = ((IPEndPoint)dinleyici.LocalEndpoint).Port;
        dinleyici.Stop();
        Adres = $"http://127.0.0.1:{port}/";
        _surec = Process.Start(new ProcessStartInfo("python3", $"-m http.server {port} --bind 127.0.0.1 --directory \"{Klasor}\"")
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true })!;
        using var http = new WebClient();
        // Polls surum.json every 100 ms. The exception filter swallows failures while i is below
        // 100, so the attempt at i = 100 lets its exception escape and the fixture fails after
        // about ten seconds.
        for (var i = 0; ; i++)
        {
            try { http.DownloadString(Adres + "surum.json"); return; }
            catch when (i < 100) { Thread.Sleep(100); }
        }
    }

    public void Dispose()
    {
        // The server process is killed before its folder is deleted.
        _surec.Kill();
        Directory.Delete(Klasor, true);
    }
}

public class BaslangicTests : IClassFixture<GuncellemeSunucusu>
{
    private readonly GuncellemeSunucusu _sunucu;
    public BaslangicTests(GuncellemeSunucusu sunucu) => _sunucu = sunucu;

    /// <summary>Giriş ekranını demo veritabanına bağlanmış açar.</summary>
    private static LoginForm GirisEkrani()
    {
        // Starts AppState on the demo config each time, so earlier tests' settings don't carry
        // over.
        AppState.Baslat(new ConfigService(TestDb.ConfigYolu));
        FormBaglaminiKur();
        var form = new LoginForm();
        form.Show();
        Bekle(() => Alan<bool>(form, "_baglantiHazir"));
        return form;
    }

    private static void Yaz(LoginForm form, string tuslar)
    {
        // Key presses go straight to the form's private KeyPress handler, one character at a time
        // as if typed; '\r' acts as Enter.
        var tus = typeof(LoginForm).GetMethod("LoginForm_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance)!;
        foreach (var c in tuslar) tus.Invoke(form, [form, new KeyPressEventArgs(c)]);
    }

    [Fact]
    public void PIN_ana_menuyu_durum_cubugu_ve_guncellemeyle_acar_cikis_girise_doner()
    {
        using var form = GirisEkrani();
        // Pointing the update address at the fixture server after AppState starts makes the main
        // menu's check find the newer served version.
        AppState.Config.GuncellemeAdresi = _sunucu.Adres;
        var gorulen = "";
        var son = DateTime.Now.AddSeconds(60);
        using var izleyici = new System.Windows.Forms.Timer { Interval = 100 };
        izleyici.Tick += (_, _) =>
        {
            if (Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible) is not { } ana) return;
            string D(string ad) => Alan<BarStaticItem>(ana, ad).Caption;
            var guncelle = Alan<SimpleButton>(ana, "btnGuncelle").Text;
            // Until the 60-second deadline, the tick keeps waiting for the firm name to load, the
            // database status to start with "Bağlı", and the update button to show "Güncelleme
            // Var". It then records the status texts and closes the main form.
            if (DateTime.Now < son && (D("durumFirma") == "..." || !D("durumVeritabani").StartsWith("Bağlı") || guncelle != "Güncelleme Var")) return;
            gorulen = $"{D("durumPersonel")} | {D("durumFirma")} | {guncelle}";
            ana.Close();
        };
        izleyici.Start();

        // A complete unique PIN logs in from the keystrokes alone, without Enter.
        Yaz(form, "5678");   // otomatik giriş: Enter'sız
        // Closing the main form should show the login form again with no current user. That is why
        // the wait also needs form.Visible, and why AppState.Kullanici must be null.
        Bekle(() => gorulen != "" && form.Visible);

        Assert.Equal("Mehmet Şube | WELBE PASTANELERİ | Güncelleme Var", gorulen);
        Assert.Null(AppState.Kullanici);
    }

    // 999: dört haneden kısa ret sessiz; 1234: 12345'in başı, beklenir; Enter ise kısa PIN'i de reddeder.
    [Theory]
    [InlineData("999", "999", "")]
    [InlineData("1234", "1234", "")]
    [InlineData("0000", "", "PIN hatali veya personel aktif degil.")]
    [InlineData("999\r", "", "PIN hatali veya personel aktif degil.")]
    public void Giris_sonucu_PIN_i_korur_ya_da_temizleyip_yazar(string tuslar, string kalan, string mesaj)
    {
        using var form = GirisEkrani();
        var zamanlayici = Alan<System.Windows.Forms.Timer>(form, "_otomatikKontrol");

        Yaz(form, tuslar);
        // A stopped automatic timer with no validation in progress means the outcome is final.
        // With Enter, even the silently kept "999" is cleared and rejected.
        Bekle(() => !zamanlayici.Enabled && !Alan<bool>(form, "_dogrulaniyor"));

        Assert.Equal(kalan, Alan<string>(form, "_pin"));
        Assert.Equal(mesaj, Alan<LabelControl>(form, "lblDurum").Text);
        Assert.Null(AppState.Kullanici);
    }

    [Fact]
    public void Kisa_PIN_kontrolu_surerken_tamamlanan_PIN_kendiliginden_girer()
    {
        using var form = GirisEkrani();
        var zamanlayici = Alan<System.Windows.Forms.Timer>(form, "_otomatikKontrol");
        var giren = "";
        using var izleyici = new System.Windows.Forms.Timer { Interval = 100 };
        izleyici.Tick += (_, _) =>
        {
            if (Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible) is not { } ana) return;
            giren = AppState.Kullanici!.AdSoyad;
            ana.Close();
        };
        izleyici.Start();

        // "1234"ün kontrolü kilitli tabloda bekler; "5"in zamanlayıcısı o sırada dolar.
        using (var kilit = TestDb.Fabrika.Olustur())
        {
            kilit.Open();
            using var islem = kilit.BeginTransaction();
            // The exclusive lock makes the "1234" check block inside the database. Typing "5"
            // meanwhile restarts the timer, and its expiry during that wait must still end in the
            // "12345" login. The login can happen once disposing the transaction and connection
            // releases the lock.
            kilit.Execute("LOCK TABLE CARI_PERSONEL IN ACCESS EXCLUSIVE MODE", transaction: islem);
            Yaz(form, "1234");
            Bekle(() => Alan<bool>(form, "_dogrulaniyor"));
            Yaz(form, "5");
            Bekle(() => !zamanlayici.Enabled);
        }
        Bekle(() => giren != "" && form.Visible);

        Assert.Equal("Zeynep Kaya", giren);
    }

    [Fact]
    public void Guncelleme_yeni_surumu_bulur_ve_paketi_dogrulayarak_indirir()
    {
        // The served surum.json is expected to report 9.9.0, which the test treats as newer than
        // the installed build.
        var surum = GuncellemeService.KontrolEtAsync(_sunucu.Adres).GetAwaiter().GetResult();

        Assert.NotNull(surum);
        Assert.Equal("9.9.0", surum!.Surum);
        var yol = GuncellemeService.IndirAsync(_sunucu.Adres, surum, new Progress<(long, long?)>()).GetAwaiter().GetResult();
        using var akis = File.OpenRead(yol);
        // The file's SHA-256 is turned into lowercase hex without dashes, the same form as the
        // Sha256 string in the version info.
        Assert.Equal(surum.Sha256, BitConverter.ToString(SHA256.Create().ComputeHash(akis)).Replace("-", "").ToLowerInvariant());
    }

    // {0}-{3}: yüklü sürümün parçaları, {4}: Revision + 1, {5}: Major + 1.
    [Theory]
    [InlineData("{5}.0", true)]
    [InlineData("{0}.{1}.{2}.{4}", true)]
    [InlineData("{0}.{1}.{2}", false)]  // üç parçalı yazılış: aynı ya da eski sürüm
    [InlineData("sürüm", false)]     // okunamayan sürüm 0.0 sayılır
    public void Guncelleme_yalniz_yuklu_surumden_yenisini_sunar(string kalip, bool yeniMi)
    {
        var v = GuncellemeService.MevcutSurum;
        var surum = string.Format(kalip, v.Major, v.Minor, v.Build, v.Revision, v.Revision + 1, v.Major + 1);
        // A unique file name per row stops rows from overwriting each other in the shared served
        // folder.
        var ad = Guid.NewGuid().ToString("N") + ".json";
        File.WriteAllText(Path.Combine(_sunucu.Klasor, ad), $$"""{"surum":"{{surum}}","dosya":"p.msi","sha256":"00"}""");

        Assert.Equal(yeniMi, GuncellemeService.KontrolEtAsync(_sunucu.Adres + ad).GetAwaiter().GetResult() is not null);
    }

    [Fact]
    public void Guncelleme_eksik_bilgiyi_ve_tutmayan_ozeti_reddeder()
    {
        // A record without sha256 is rejected during the check itself.
        File.WriteAllText(Path.Combine(_sunucu.Klasor, "eksik.json"), """{"surum":"99.0","dosya":"WelbeVan-9.9.0.msi"}""");
        Assert.Throws<InvalidDataException>(() => GuncellemeService.KontrolEtAsync(_sunucu.Adres + "eksik.json").GetAwaiter().GetResult());

        var bozuk = new SurumBilgisi { Surum = "9.9.0", Dosya = "WelbeVan-9.9.0.msi", Sha256 = new string('0', 64) };
        Assert.Throws<InvalidDataException>(() =>
            GuncellemeService.IndirAsync(_sunucu.Adres, bozuk, new Progress<(long, long?)>()).GetAwaiter().GetResult());
        // A download whose hash doesn't match throws and leaves no package behind in the temp
        // update folder.
        Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "Uretim12Guncelleme", bozuk.Dosya)));
    }

    [Fact]
    public void Guncelleme_penceresi_tutmayan_paketin_reddini_ekranda_birakir()
    {
        FormBaglaminiKur();
        var bozuk = new SurumBilgisi { Surum = "9.9.0", Dosya = "WelbeVan-9.9.0.msi", Sha256 = new string('0', 64) };
        using var form = new GuncellemeForm(bozuk, _sunucu.Adres);
        var gorulen = new List<string>();
        DateTime? bitti = null;
        using var surucu = new System.Windows.Forms.Timer { Interval = 20 };
        surucu.Tick += (_, _) =>
        {
            // An attempt counts as finished only when the form is no longer working and the button
            // is enabled again. The status is read 300 ms after that.
            if (Alan<bool>(form, "_calisiyor") || !Alan<SimpleButton>(form, "btnGuncelle").Enabled) return;
            bitti ??= DateTime.Now;
            if (DateTime.Now < bitti.Value.AddMilliseconds(300)) return;   // geç kalan ilerleme bildirimleri de işlensin
            gorulen.Add(Alan<LabelControl>(form, "lblDurum").Text);
            bitti = null;
            if (gorulen.Count < 6) Tikla(form, "btnGuncelle");   // yarış her denemede tutmaz: birkaç kez
            else form.Close();
        };
        surucu.Start();
        // ShowDialog runs a modal loop, so the timer's ticks drive the whole test until it closes
        // the form.
        form.ShowDialog();

        // The first recorded status is left out of the check; each of the five after it follows a
        // click made by this timer.
        Assert.All(gorulen.Skip(1), d => Assert.Contains("SHA-256 tutmuyor", d));
    }

    [Fact]
    public void Kurulum_klasorleri_ve_varsayilan_config_xml_i_olusturur()
    {
        var taban = AppContext.BaseDirectory;
        var cfg = Path.Combine(taban, "config.xml");
        var yedek = cfg + ".yedek";
        // Any existing config.xml is moved aside so setup must create the default one, and the
        // finally block puts it back.
        if (File.Exists(cfg)) File.Move(cfg, yedek);
        try
        {
            // Uygula is expected to return 0 and create the json, log, tasarimlar and URUN_RESIM
            // folders.
            Assert.Equal(0, KurulumIzinleri.Uygula());

            Assert.All(new[] { "json", "log", "tasarimlar", "URUN_RESIM" }, ad => Assert.True(Directory.Exists(Path.Combine(taban, ad))));
            var c = new ConfigService(cfg).Yukle();
            Assert.Equal(AppConfig.VarsayilanGuncellemeAdresi, c.GuncellemeAdresi);
        }
        finally
        {
            File.Delete(cfg);
            if (File.Exists(yedek)) File.Move(yedek, cfg);
        }
    }
}
