/*
 * Checks how saved location settings are merged with location data and default rules into
 * effective roles and feeding locations, and how role text is parsed. The test writes settings
 * with Kaydet and reads them back with Yukle. Dispose deletes the settings file after each test,
 * so saved roles do not reach later tests.
 */
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Tests;

public class LokasyonAyarServiceTests : IDisposable
{
    public void Dispose() => File.Delete(LokasyonAyarService.DosyaYolu);

    [Fact]
    public void Kaydedilen_roller_ve_varsayilanlar_birlesir()
    {
        // Ids 1 to 3 have no saved entry and get default roles, while 4 to 7 appear in the saved
        // list. The expected tuples below follow this array's order.
        var lokasyonlar = new[]
        {
            new LokasyonBilgisi { Id = 1, Ad = "Imalat" },                                  // istasyon → Uretim
            new LokasyonBilgisi { Id = 2, Ad = "Merkez", AltVar = true, SatisaAcik = true }, // → Haric
            new LokasyonBilgisi { Id = 3, Ad = "Sube A", SatisaAcik = true },               // → Satis, besleyen istasyon
            new LokasyonBilgisi { Id = 4, Ad = "Depo" },                                     // dosyada iki kez, son: Haric
            new LokasyonBilgisi { Id = 5, Ad = "Sube B" },                                   // dosya: Satis, besleyen 6
            new LokasyonBilgisi { Id = 6, Ad = "Pastane" },                                  // dosya: UretimVeSatis
            new LokasyonBilgisi { Id = 7, Ad = "Sube C" },                                   // dosya: Satis, besleyen 4 üretmez
        };
        // Sube C names 4 as its feeder, but 4 ends up Haric, so the expected feeder for 7 falls
        // back to the station location 1.
        LokasyonAyarService.Kaydet(new LokasyonAyarlari
        {
            Lokasyonlar =
            [
                new() { Id = 4, Rol = LokasyonRolu.Uretim }, new() { Id = 5, Rol = LokasyonRolu.Satis, Besleyen = 6 },
                new() { Id = 6, Rol = LokasyonRolu.UretimVeSatis }, new() { Id = 7, Rol = LokasyonRolu.Satis, Besleyen = 4 },
                new() { Id = 4, Rol = LokasyonRolu.Haric },
            ]
        });

        // Station id 1 makes Imalat a production location and the default feeder of sales
        // locations such as Sube A.
        var gecerli = LokasyonAyarService.Gecerli(lokasyonlar, LokasyonAyarService.Yukle(), istasyonLokasyonu: 1);

        Assert.Equal(
            new (LokasyonRolu, long?)[]
            {
                (LokasyonRolu.Uretim, null), (LokasyonRolu.Haric, null), (LokasyonRolu.Satis, 1), (LokasyonRolu.Haric, null),
                (LokasyonRolu.Satis, 6), (LokasyonRolu.UretimVeSatis, null), (LokasyonRolu.Satis, 1),
            },
            gecerli.Select(g => (g.Rol, g.Besleyen)));
        // İstasyon üretim yeri değilse besleyen ilk üretim yeridir.
        var istasyonsuz = LokasyonAyarService.Gecerli(lokasyonlar,
            new LokasyonAyarlari { Lokasyonlar = [new() { Id = 6, Rol = LokasyonRolu.UretimVeSatis }] }, istasyonLokasyonu: 99);
        // With station 99 absent, 6 is the only location given a producing role, so Sube A (id 3)
        // is fed by 6.
        Assert.Equal(6, istasyonsuz.Single(g => g.Id == 3).Besleyen);
    }

    /// <summary>
    /// The last row shows that unrecognised text maps to Haric.
    /// </summary>
    [Theory]
    [InlineData("Üretim yeri", LokasyonRolu.Uretim)]
    [InlineData("Satış yeri", LokasyonRolu.Satis)]
    [InlineData("Üretim + satış", LokasyonRolu.UretimVeSatis)]
    [InlineData("bilinmeyen", LokasyonRolu.Haric)]
    public void Rol_metinden_cozulur(string metin, LokasyonRolu beklenen) =>
        Assert.Equal(beklenen, LokasyonAyarService.RolCoz(metin));
}
