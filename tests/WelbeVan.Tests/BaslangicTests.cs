using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Tests;

/// <summary>stubs/guncelleme/sunucu'nun geçici kopyasını boş bir loopback portunda python3 http.server ile sunar.</summary>
public sealed class GuncellemeSunucusu : IDisposable
{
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

        var dinleyici = new TcpListener(IPAddress.Loopback, 0);
        dinleyici.Start();
        var port = ((IPEndPoint)dinleyici.LocalEndpoint).Port;
        dinleyici.Stop();
        Adres = $"http://127.0.0.1:{port}/";
        _surec = Process.Start(new ProcessStartInfo("python3", $"-m http.server {port} --bind 127.0.0.1 --directory \"{Klasor}\"")
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true })!;
        using var http = new HttpClient();
        for (var i = 0; ; i++)
        {
            try { http.GetStringAsync(Adres + "surum.json").Wait(); return; }
            catch when (i < 100) { Thread.Sleep(100); }
        }
    }

    public void Dispose()
    {
        _surec.Kill();
        Directory.Delete(Klasor, true);
    }
}

public class BaslangicTests : IClassFixture<GuncellemeSunucusu>
{
    private readonly GuncellemeSunucusu _sunucu;
    public BaslangicTests(GuncellemeSunucusu sunucu) => _sunucu = sunucu;

    [Fact]
    public async Task Guncelleme_yeni_surumu_bulur_ve_paketi_dogrulayarak_indirir()
    {
        var surum = await GuncellemeService.KontrolEtAsync(_sunucu.Adres);

        Assert.NotNull(surum);
        Assert.Equal("9.9.0", surum!.Surum);
        var yol = await GuncellemeService.IndirAsync(_sunucu.Adres, surum, new Progress<(long, long?)>());
        using var akis = File.OpenRead(yol);
        Assert.Equal(surum.Sha256, BitConverter.ToString(SHA256.Create().ComputeHash(akis)).Replace("-", "").ToLowerInvariant());
    }

    // {0}-{3}: yüklü sürümün parçaları, {4}: Revision + 1, {5}: Major + 1.
    [Theory]
    [InlineData("{5}.0", true)]
    [InlineData("{0}.{1}.{2}.{4}", true)]
    [InlineData("{0}.{1}.{2}", false)]  // üç parçalı yazılış: aynı ya da eski sürüm
    [InlineData("sürüm", false)]     // okunamayan sürüm 0.0 sayılır
    public async Task Guncelleme_yalniz_yuklu_surumden_yenisini_sunar(string kalip, bool yeniMi)
    {
        var v = GuncellemeService.MevcutSurum;
        var surum = string.Format(kalip, v.Major, v.Minor, v.Build, v.Revision, v.Revision + 1, v.Major + 1);
        var ad = Guid.NewGuid().ToString("N") + ".json";
        File.WriteAllText(Path.Combine(_sunucu.Klasor, ad), $$"""{"surum":"{{surum}}","dosya":"p.msi","sha256":"00"}""");

        Assert.Equal(yeniMi, await GuncellemeService.KontrolEtAsync(_sunucu.Adres + ad) is not null);
    }

    [Fact]
    public async Task Guncelleme_eksik_bilgiyi_ve_tutmayan_ozeti_reddeder()
    {
        File.WriteAllText(Path.Combine(_sunucu.Klasor, "eksik.json"), """{"surum":"99.0","dosya":"WelbeVan-9.9.0.msi"}""");
        await Assert.ThrowsAsync<InvalidDataException>(() => GuncellemeService.KontrolEtAsync(_sunucu.Adres + "eksik.json"));

        var bozuk = new SurumBilgisi { Surum = "9.9.0", Dosya = "WelbeVan-9.9.0.msi", Sha256 = new string('0', 64) };
        await Assert.ThrowsAsync<InvalidDataException>(() =>
            GuncellemeService.IndirAsync(_sunucu.Adres, bozuk, new Progress<(long, long?)>()));
        Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "Uretim12Guncelleme", bozuk.Dosya)));
    }

    [Fact]
    public void Kurulum_klasorleri_ve_varsayilan_config_xml_i_olusturur()
    {
        var taban = AppContext.BaseDirectory;
        var cfg = Path.Combine(taban, "config.xml");
        var yedek = cfg + ".yedek";
        if (File.Exists(cfg)) File.Move(cfg, yedek);
        try
        {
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
