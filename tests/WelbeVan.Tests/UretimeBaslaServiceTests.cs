/*
 * Checks two file-backed lists. ListeyeEkle returns how many rows it added and how many it skipped
 * as duplicates: plan rows are matched by plan detail and pending rows by recipe, so the second
 * call adds only Bekleyen(2). SevkHavuzService.Dus subtracts quantities and drops finished parts;
 * a remainder of 1 - 0.9996 = 0.0004 counts as finished. Each test deletes the file before and
 * after.
 */
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Tests;

public class UretimeBaslaServiceTests
{
    [Fact]
    public void ListeyeEkle_ayni_plan_ve_bekleyen_satirini_ikinci_kez_eklemez()
    {
        File.Delete(UretimeBaslaService.DosyaYolu);
        UretimSatiri Plan(long detay) => new() { ReceteId = 1, PlanDetayId = detay, Kaynak = "Plan", Hedef = 5 };
        UretimSatiri Bekleyen(long recete) => new() { ReceteId = recete, Kaynak = "Bekleyen", Hedef = 3 };

        Assert.Equal((3, 0), UretimeBaslaService.ListeyeEkle([Plan(10), Plan(11), Bekleyen(1)]));
        Assert.Equal((1, 3), UretimeBaslaService.ListeyeEkle([Plan(10), Bekleyen(1), Bekleyen(2), Plan(11)]));

        var liste = UretimeBaslaService.ListeYukle();
        Assert.Equal(4, liste.Count);
        Assert.Equal(5m, liste[0].Hedef);
        File.Delete(UretimeBaslaService.DosyaYolu);
    }

    [Fact]
    public void SevkHavuzu_Dus_kalani_birakir_biteni_siler()
    {
        File.Delete(SevkHavuzService.DosyaYolu);
        Assert.True(SevkHavuzService.Ekle([new() { Id = "A-1", Miktar = 2.5m }, new() { Id = "A-2", Miktar = 1m }]));

        SevkHavuzService.Dus([new() { ParcaId = "A-1", Miktar = 1m }, new() { ParcaId = "A-2", Miktar = 0.9996m }]);

        var kalan = Assert.Single(SevkHavuzService.Yukle());
        Assert.Equal(("A-1", 1.5m), (kalan.Id, kalan.Miktar));
        File.Delete(SevkHavuzService.DosyaYolu);
    }
}
