/*
 * Checks that ConfigService reads back what it wrote, how it interprets loose production values,
 * the defaults when no file exists, and how AppState.Baslat behaves on a broken file. Each test
 * uses its own config.xml inside a new GUID folder under temp, and the culture test restores the
 * thread's culture in finally.
 */
using System.Globalization;
using WelbeVan.Services;

namespace WelbeVan.Tests;

public class ConfigServiceTests
{
    private static string YeniYol()
    {
        var yol = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "config.xml");
        Directory.CreateDirectory(Path.GetDirectoryName(yol)!);
        return yol;
    }

    [Fact]
    public void Kaydet_sonra_Yukle_ayni_degerleri_verir()
    {
        var yol = YeniYol();
        var kultur = Thread.CurrentThread.CurrentCulture;
        // Virgüllü ondalık kültüründe de dosya aynı okunmalı.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
        try
        {
            var yazan = new ConfigService(yol);
            var c = yazan.Config;
            c.BaglantiAdi = "Merkez";
            c.ConnectionString = "Server=127.0.0.1;Database=ERP";
            c.KomutZamanAsimi = 45;
            c.KodPc = 7;
            c.VarsayilanLokasyon = 12;
            c.BelgeSeri = "UR-";
            c.SatirBirlestir = false;
            c.HedefToleransYuzde = 25;
            c.Tema = "Office 2019 Black";
            c.GuncellemeAdresi = "";
            c.Terazi.SeriPort = "/dev/ttyUSB0";
            c.Terazi.StabilBekle = false;
            c.Terazi.StabilToleransGram = 4;
            c.Terazi.MaxAgirlikKg = 12.5m;
            // A second service on the same path has to reload every value. The decimal 12.5 and
            // the integer fields must survive writing under tr-TR, where the culture's decimal
            // separator is a comma.
            yazan.Kaydet();

            var o = new ConfigService(yol).Yukle();
            Assert.Equal(("Merkez", "Server=127.0.0.1;Database=ERP", 45, 7L, 12L, "UR-", false, 25, "Office 2019 Black", ""),
                (o.BaglantiAdi, o.ConnectionString, o.KomutZamanAsimi, o.KodPc, o.VarsayilanLokasyon, o.BelgeSeri,
                 o.SatirBirlestir, o.HedefToleransYuzde, o.Tema, o.GuncellemeAdresi));
            Assert.Equal(("/dev/ttyUSB0", false, 4, 12.5m),
                (o.Terazi.SeriPort, o.Terazi.StabilBekle, o.Terazi.StabilToleransGram, o.Terazi.MaxAgirlikKg));
            // After a round trip with these station values, the loaded config must report the
            // station as configured.
            Assert.True(o.IstasyonAyarlandiMi);
        }
        finally { Thread.CurrentThread.CurrentCulture = kultur; }
    }

    /// <summary>
    /// "evet" reads as true and 150 is capped at 100, while "0" reads as false and -5 is raised to
    /// 0. A blank flag and an unparseable tolerance fall back to true and 10.
    /// </summary>
    [Theory]
    [InlineData("evet", "150", true, 100)]
    [InlineData("0", "-5", false, 0)]
    [InlineData(" ", "abc", true, 10)]
    public void Uretim_degerleri_okunurken_yorumlanir(string birlestir, string tolerans, bool beklenenBirlestir, int beklenenTolerans)
    {
        var yol = YeniYol();
        File.WriteAllText(yol, $"<UretimFisiConfig><Uretim><SatirBirlestir>{birlestir}</SatirBirlestir>" +
                               $"<HedefToleransYuzde>{tolerans}</HedefToleransYuzde></Uretim></UretimFisiConfig>");
        var c = new ConfigService(yol).Yukle();
        Assert.Equal(beklenenBirlestir, c.SatirBirlestir);
        Assert.Equal(beklenenTolerans, c.HedefToleransYuzde);
    }

    [Fact]
    public void Dosya_yoksa_varsayilanlar_doner()
    {
        var c = new ConfigService(YeniYol()).Yukle();
        // With no file, the defaults are a 60-second command timeout, the "URT-" document prefix,
        // and no connection configured.
        Assert.Equal((60, "URT-", false), (c.KomutZamanAsimi, c.BelgeSeri, c.BaglantiAyarlandiMi));
    }

    [Fact]
    public void AppState_Baslat_bozuk_dosyada_hata_verir_ama_varsayilanlarla_kalir()
    {
        var yol = YeniYol();
        File.WriteAllText(yol, "<UretimFisiConfig><Uretim>");

        // Program.cs hatayı yakalayıp uyarır, sonra AppState.Config ile devam eder.
        var hata = Assert.Throws<InvalidDataException>(() => AppState.Baslat(new ConfigService(yol)));
        Assert.Contains(yol, hata.Message);
        Assert.Equal(yol, AppState.ConfigService.DosyaYolu);
        Assert.Equal(60, AppState.Config.KomutZamanAsimi);
        Assert.Equal(60, AppState.BaglantiFabrikasi.KomutZamanAsimi);
    }
}
