/*
 * Tests the shipment print service: looking up designs by code, printing pages to a printer
 * folder, label quantities per mode, restoring default designs, and saving print settings. Tasarim
 * picks one design from the full list. Tests that write files use unique names or delete the files
 * afterwards.
 */
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Tests;

public class SevkBaskiServiceTests
{
    /// <summary>
    /// Single throws if the code is missing or appears more than once.
    /// </summary>
    private static BaskiTasarimi Tasarim(string kod) => SevkBaskiService.Tasarimlar().Single(t => t.Kod == kod);

    [Theory]
    [InlineData("sevk-fis-80-detayli", 3, 3)]   // rulo fiş: kopya başına bir sayfa
    [InlineData("sevk-etiket-40x60", 3, 4)]     // etiket: kopya yok, 3 tepsi + 1 adetli satır
    public void Yazdir_sayfalari_yazici_klasorune_yazar(string kod, int kopya, int sayfa)
    {
        // A unique printer name gives a fresh folder under the temp path, which is where the page
        // PNGs are counted.
        var yazici = "WelbeVanTest-" + Guid.NewGuid().ToString("N");
        var ayar = new YazdirmaAyarlari { FisKopya = kopya };

        // Yazdir returns the page count, which must match the PNG files written.
        var n = SevkBaskiService.Yazdir(Tasarim(kod), SevkBaskiService.OrnekBelge(false), ayar, yazici);

        var klasor = Path.Combine(Path.GetTempPath(), yazici);
        Assert.Equal(sayfa, n);
        Assert.Equal(sayfa, Directory.GetFiles(klasor, "*.png").Length);
        // Deletes the folder with its pages, so repeated runs leave no files behind.
        Directory.Delete(klasor, true);
    }

    [Theory]
    [InlineData(EtiketAdetModu.SevkEdilenKadar, "2.55 2.60 2.50 120")]
    [InlineData(EtiketAdetModu.SatirBasinaSabit, "7.65 7.65 120 120")]
    public void Etiketler_kipe_gore_tepsi_basina_ya_da_urun_basina_sabit(EtiketAdetModu kip, string miktarlar)
    {
        var t = Tasarim("uretim-etiket-40x60");
        var belge = SevkBaskiService.OrnekBelge(true);
        var ayar = new YazdirmaAyarlari { EtiketModu = kip, EtiketAdet = 2 };

        // Veri's result is cast to the label list. Hazirla builds the report from the same inputs
        // and must yield four pages.
        var etiketler = (List<EtiketVerisi>)SevkBaskiService.Veri(t, belge, ayar);
        using var rapor = SevkBaskiService.Hazirla(t, belge, ayar);

        // In SatirBasinaSabit mode each of the two rows gets EtiketAdet = 2 labels showing the row
        // total, 2.55 + 2.60 + 2.50 = 7.65 and 120. In SevkEdilenKadar mode each tray gets one
        // label with its own weight.
        Assert.Equal(miktarlar, string.Join(" ", etiketler.Select(e => e.Miktar.ToString(System.Globalization.CultureInfo.InvariantCulture))));
        Assert.Equal(["UR-000124", "UR-000125"], etiketler.Select(e => e.BelgeNo).Distinct());
        // Sira on the last label shows its position over the label total.
        Assert.Equal("4/4", etiketler[^1].Sira);
        Assert.Equal(4, rapor.Pages.Count);
    }

    [Fact]
    public void Bos_klasore_hazirlar_yazilir_yeni_ve_kopya_Hazirlara_Don_ile_kalir()
    {
        // Deleting the design folder leaves the list with only the five defaults.
        if (Directory.Exists(SevkBaskiService.Klasor)) Directory.Delete(SevkBaskiService.Klasor, true);
        Assert.Equal(["sevk-fis-80-detayli", "sevk-fis-80-ozet", "sevk-etiket-40x60"], SevkBaskiService.Tasarimlar(false).Select(t => t.Kod));
        Assert.Equal(["uretim-fis-80", "uretim-etiket-40x60"], SevkBaskiService.Tasarimlar(true).Select(t => t.Kod));

        // A new production label and a copy of the summary receipt are added, then the default
        // sevk label file is deleted. VarsayilanlariHazirla(zorla: true) restores it and keeps the
        // additions: 5 + 2 = 7 in all, and 3 + 1 = 4 non-production designs.
        var yeni = SevkBaskiService.YeniTasarim(etiket: true, "Deneme", uretim: true);
        var kopya = SevkBaskiService.Kopyala(Tasarim("sevk-fis-80-ozet"));
        File.Delete(Tasarim("sevk-etiket-40x60").Yol);
        SevkBaskiService.VarsayilanlariHazirla(zorla: true);

        // Codes are numbered per kind: the first new production label is uretim-etiket-1, and the
        // first receipt copy is sevk-fis-1 with (kopya) appended to its name.
        Assert.Equal(("uretim-etiket-1", "Deneme", true, true), (yeni.Kod, yeni.Ad, yeni.Etiket, yeni.Uretim));
        Assert.Equal(("sevk-fis-1", "Sevk 80 mm özet (kopya)", false), (kopya.Kod, kopya.Ad, kopya.Etiket));
        Assert.Equal(7, SevkBaskiService.Tasarimlar().Count);
        Assert.Equal(4, SevkBaskiService.Tasarimlar(false).Count);
    }

    [Fact]
    public void Ayarlar_kaydedilip_ayni_okunur()
    {
        var ayar = new YazdirmaAyarlari { SonTasarim = "sevk-fis-80-ozet", SonUretimTasarim = "uretim-fis-80", FisKopya = 2,
            EtiketModu = EtiketAdetModu.SatirBasinaSabit, EtiketAdet = 5, Yazicilar = { ["sevk-fis-80-ozet"] = "Fiş Yazıcısı" } };

        // Round-trips the settings through the file, which is deleted right after reading so later
        // tests start without it.
        SevkBaskiService.AyarKaydet(ayar);
        var okunan = SevkBaskiService.AyarYukle();
        File.Delete(SevkBaskiService.AyarDosyasi);

        Assert.Equal(("sevk-fis-80-ozet", "uretim-fis-80", 2, EtiketAdetModu.SatirBasinaSabit, 5),
            (okunan.SonTasarim, okunan.SonUretimTasarim, okunan.FisKopya, okunan.EtiketModu, okunan.EtiketAdet));
        Assert.Equal("Fiş Yazıcısı", okunan.Yazicilar["sevk-fis-80-ozet"]);
    }
}
