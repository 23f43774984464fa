/*
 * Checks that YetkiService saves permission settings with a seal and reads them back, and that a
 * file changed on disk is treated as having a broken seal. YenidenAc uses reflection to clear the
 * private static _ayar cache so the next call reloads DosyaYolu. Dispose deletes the file and
 * clears the cache, so no test sees state from another.
 */
using System.Reflection;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Tests;

public class YetkiServiceTests : IDisposable
{
    // HMAC-SHA256 (anahtar SHA256("<MUHUR_ANAHTARI>")) of "S=1\nV|SevkOnayla=Serbest\nP|42|EksiStokSevk=Serbest\n",
    // as .NET's HMACSHA256.HashData + Convert.ToHexString gives it.
    private const string Muhur = "03378D8F2A2EB8C839EE3413A236349D73FA1204124AEE33E4FEC8E67585DF9E";

    /// <summary>Programın yeniden açılması: önbellekteki ayar atılır, dosya yeniden okunur.</summary>
    private static void YenidenAc() =>
        typeof(YetkiService).GetField("_ayar", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, null);

    public void Dispose()
    {
        File.Delete(YetkiService.DosyaYolu);
        YenidenAc();
    }

    /// <summary>
    /// Sets SevkOnayla to Serbest as the file-wide default and EksiStokSevk to Serbest only for
    /// person 42.
    /// </summary>
    private static void Kaydet()
    {
        var ayar = new YetkiAyarlari();
        ayar.Varsayilan["SevkOnayla"] = YetkiSeviyesi.Serbest;
        ayar.Personel[YetkiService.Anahtar(42)] = new() { ["EksiStokSevk"] = YetkiSeviyesi.Serbest };
        YetkiService.Kaydet(ayar);
    }

    [Fact]
    public void Kaydedilen_yetkiler_muhurlu_okunur()
    {
        Kaydet();
        YenidenAc();

        Assert.Equal(YetkiSeviyesi.Serbest, YetkiService.Seviye(42, YetkiIslemi.EksiStokSevk));   // personel
        Assert.Equal(YetkiSeviyesi.Yasak, YetkiService.Seviye(7, YetkiIslemi.EksiStokSevk));      // tanım
        Assert.Equal(YetkiSeviyesi.Serbest, YetkiService.Seviye(7, YetkiIslemi.SevkOnayla));       // dosya varsayılanı
        Assert.False(YetkiService.MuhurBozuk);
        Assert.Equal(Muhur, YetkiService.Ayarlar.Muhur);
    }

    [Theory]
    [InlineData("\"EksiStokSevk\": \"Serbest\"", "\"EksiStokSevk\": \"Yasak\"")]
    [InlineData("{", "")]
    public void Disarida_degisen_dosya_muhur_bozuk_sayilir(string eski, string yeni)
    {
        Kaydet();
        // String.Replace changes every match, so the "{" case strips all braces and leaves text
        // that cannot be parsed.
        File.WriteAllText(YetkiService.DosyaYolu, File.ReadAllText(YetkiService.DosyaYolu).Replace(eski, yeni));
        YenidenAc();

        // With a broken seal, the file default Serbest is ignored, and person 7 gets YetkiliOnayi
        // for SevkOnayla.
        Assert.Equal(YetkiSeviyesi.YetkiliOnayi, YetkiService.Seviye(7, YetkiIslemi.SevkOnayla));
        Assert.True(YetkiService.MuhurBozuk);
    }
}
