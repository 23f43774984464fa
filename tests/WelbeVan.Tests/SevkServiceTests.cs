/*
 * Exercises the shipment service against the demo database. The static constructor reloads the
 * demo data, starts the application state from the test config and creates the stored procedures
 * once for the class, and each instance sets the current user whose name later shows up on
 * shipment records. One test issues a shipment for a branch's open request lines and follows it
 * through the request, in-transit, incoming and report queries. Another confirms receipt of a demo
 * shipment, and another shows that a repeated operation code returns the earlier document. The
 * last drives the notification checker's threshold file. All tests share one database, so their
 * expectations rest on the demo rows and on what other tests write.
 */
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Tests;

/// <summary>
/// Sevk işleri stand-in'de, demo verisiyle: KADIKÖY ŞUBE (2) MERKEZ ÜRETİM'den (1) talep 700'ü
/// bekliyor, DCF-000002 BEŞİKTAŞ ŞUBE'ye (3) yolda, DCF-000001 teslim alınmış.
/// </summary>
public class SevkServiceTests
{
    /// <summary>
    /// Runs once for the class. Reloading the demo first discards rows and procedures left by other
    /// test classes, so the procedures are created only after it.
    /// </summary>
    static SevkServiceTests()
    {
        TestDb.DemoyuYukle();
        AppState.Baslat(new ConfigService(TestDb.ConfigYolu));
        SakliYordamService.OlusturAsync(TestDb.Config).GetAwaiter().GetResult();
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with this user; the expected
    /// Personel and TeslimAlan values are this name.
    /// </summary>
    public SevkServiceTests() => AppState.Kullanici = new Kullanici { Cari = 10, AdSoyad = "Ayşe Usta" };

    private readonly SevkService _servis = new(TestDb.Fabrika);
    private static readonly DateTime Bugun = DateTime.Today;

    [Fact]
    public async Task Talebe_kesilen_sevk_talepte_yolda_ve_raporlarda_gorunur()
    {
        // In the demo data, branch 2 has two open request lines against source 1.
        var sube = (await _servis.SubelerAsync(1)).Single(s => s.Id == 2);
        Assert.Equal(2, sube.AcikKalem);
        // Taken before issuing, so GelenSevklerAsync can list only shipments newer than this id.
        var sonGelen = await _servis.SonGelenSevkIdAsync();
        var lotlar = await _servis.SonLotlarAsync(1);
        // Each request line is shipped in full: its remaining quantity becomes the shipped amount,
        // and the lot is the latest one for that stock at source 1.
        var satirlar = (await _servis.TalepKalemleriAsync(1, 2)).Select(k => new SevkSatiri
        {
            StokId = k.StokId, BirimId = k.BirimId, Carpan = k.Carpan, TalepDetayId = k.TalepDetayId,
            Miktar = k.Kalan, Lot = lotlar[k.StokId]
        }).ToList();
        Assert.Equal([(710L, 1m), (711L, 10m)], satirlar.Select(s => (s.TalepDetayId, s.Miktar)));

        // A fresh 10-character code keeps reruns apart. The same code goes into the description in
        // brackets and is later used to find the document.
        var kod = Guid.NewGuid().ToString("N")[..10];
        // Tekrar is false because the code is new. The total traces as 2.5 × 850 = 2125, plus 10 ×
        // 60 = 600, giving 2725; adding 10% gives 2997.5.
        var sonuc = await _servis.FisOlusturAsync(1, 2, satirlar, "[" + kod + "]", kod);
        // 1 tepsi = 2,5 kg × 850 + 10 adet × 60, %10 KDV dahil
        Assert.Equal((false, 2997.5m), (sonuc.Tekrar, sonuc.Toplam));
        Assert.StartsWith("DCF-", sonuc.BelgeNo);
        Assert.Equal(sonuc.BelgeNo, await _servis.DahaOnceKesilenBelgeAsync(kod));

        var (_, talepSatirlari) = await new LokasyonTalepService(TestDb.Fabrika).YukleAsync(Bugun, Bugun, 1, null);
        // After shipping, nothing remains on request 700, so the branch's open list checked next
        // is empty.
        Assert.Equal([(3m, 0m), (10m, 0m)], talepSatirlari.Where(s => s.TalepId == 700).Select(s => (s.Gonderilen, s.Kalan)));
        Assert.Empty(await _servis.TalepKalemleriAsync(1, 2));

        // The new shipment appears in transit from MERKEZ ÜRETİM to KADIKÖY ŞUBE with two lines.
        var yolda = (await _servis.YoldakilerAsync(1)).Single(y => y.FisId == sonuc.FisId);
        Assert.Equal(("KADIKÖY ŞUBE", "MERKEZ ÜRETİM", 2), (yolda.Sube, yolda.Kaynak, yolda.KalemSayisi));
        Assert.Contains(await _servis.GelenSevklerAsync(sonGelen, 2), g => g.Id == sonuc.FisId && g.Personel == "Ayşe Usta");
        // Each line reads as product, quantity without trailing zeros, unit and lot, so the lots
        // must match those read from SonLotlarAsync.
        Assert.Equal(["Fıstıklı Baklava 1 TEPSİ " + lotlar[100], "Sütlaç 10 ADET " + lotlar[101]],
            (await _servis.FisSatirlariAsync(sonuc.FisId)).Select(s => $"{s.Urun} {s.Miktar:0.###} {s.Birim} {s.Lot}"));

        var rapor = new RaporService(TestDb.Fabrika);
        // The report counts the 10 Sütlaç as still in transit, none delivered, at 10 × 60 = 600.
        var sutlac = (await rapor.SevkAsync(Bugun, Bugun, 1)).Single(r => r.Sube == "KADIKÖY ŞUBE" && r.Urun == "Sütlaç");
        Assert.Equal((10m, 0m, 600m), (sutlac.YoldaMiktar, sutlac.TeslimMiktar, sutlac.Tutar));
        var teslim = (await rapor.TeslimAsync(Bugun, Bugun, 1)).Single(t => t.FisId == sonuc.FisId);
        // A null Teslim means the shipment has not been received yet.
        Assert.Equal((2997.5m, (DateTime?)null), (teslim.Toplam, teslim.Teslim));
    }

    [Fact]
    public async Task Teslim_alinan_sevke_giris_fisi_yazilir_ve_yoldan_duser()
    {
        // Captured before confirming, so YeniTeslimlerAsync returns only the receipt made in this
        // test.
        var sonTeslim = await _servis.SonTeslimIdAsync();
        Assert.Contains(await _servis.GelenSevkiyatlarAsync(3, null), g => g.FisId == 512);

        // Confirming demo shipment 512 writes an entry slip. A second confirmation returns the
        // same slip number instead of writing a new one.
        var girisNo = await _servis.OnaylaAsync(512);
        Assert.Equal("DG-000002", girisNo);
        Assert.Equal(girisNo, await _servis.OnaylaAsync(512));   // ikinci ekran aynı fişi onaylarsa

        Assert.DoesNotContain(await _servis.YoldakilerAsync(1), y => y.FisId == 512);
        Assert.DoesNotContain(await _servis.GelenSevkiyatlarAsync(3, null), g => g.FisId == 512);
        // With a null date, the list holds only shipments still waiting. With today's date, the
        // received one appears too, now carrying the receiver and the entry slip.
        var gelen = (await _servis.GelenSevkiyatlarAsync(3, Bugun)).Single(g => g.FisId == 512);
        Assert.Equal((true, "Ayşe Usta", "DG-000002"), (gelen.TeslimAlindi, gelen.TeslimAlan, gelen.GirisBelgeNo));
        var yeni = Assert.Single(await _servis.YeniTeslimlerAsync(sonTeslim, 1));
        Assert.Equal(("DCF-000002", "BEŞİKTAŞ ŞUBE", "Ayşe Usta"), (yeni.BelgeNo, yeni.Sube, yeni.TeslimAlan));

        var rapor = new RaporService(TestDb.Fabrika);
        Assert.Equal(3m, (await rapor.SevkAsync(Bugun, Bugun, 1)).Single(r => r.Sube == "BEŞİKTAŞ ŞUBE").TeslimMiktar);
        var teslim = (await rapor.TeslimAsync(Bugun, Bugun, 1)).Single(t => t.FisId == 512);
        Assert.Equal(("Ayşe Usta", true), (teslim.TeslimAlan, teslim.Teslim != null));
        // Şube stoğuna taban birimde girer: 3 paket × 10
        Assert.Equal(30m, (await _servis.UrunlerAsync(3)).Single(u => u.StokId == 102).Stok);
    }

    [Fact]
    public async Task Ayni_islem_koduyla_ikinci_fis_kesilmez()
    {
        // The code on the demo shipment DCF-000002 finds that document, and an unknown code yields
        // null.
        Assert.Equal("DCF-000002", await _servis.DahaOnceKesilenBelgeAsync("M5N6P7R8S9"));
        Assert.Null(await _servis.DahaOnceKesilenBelgeAsync("YOKBOYLE00"));
        var son = await _servis.SonGelenSevkIdAsync();

        // Ekranın denetimini aşan ikinci gönderimi yordam da yakalar.
        var sonuc = await _servis.FisOlusturAsync(1, 3, [new SevkSatiri { StokId = 102, BirimId = 4, Carpan = 10, Miktar = 3 }],
            "[M5N6P7R8S9]", "M5N6P7R8S9");
        // The procedure returns the existing shipment 512 with Tekrar true and writes nothing, so
        // the newest incoming id stays unchanged.
        Assert.Equal((512L, "DCF-000002", true), (sonuc.FisId, sonuc.BelgeNo, sonuc.Tekrar));
        Assert.Equal(son, await _servis.SonGelenSevkIdAsync());
    }

    [Fact]
    public async Task Bildirim_ilk_turda_esikleri_kurar_sonra_yeni_gelen_sevki_bildirir()
    {
        // Deleting the file first makes the first check start empty. That check records the
        // current newest shipment id as the threshold.
        var dosya = JsonKlasoru.Yol(BildirimDenetci.DosyaAdi);
        File.Delete(dosya);
        await BildirimDenetci.KontrolEtAsync(TestDb.Fabrika, 2);
        var ilk = File.ReadAllText(dosya);
        Assert.Contains($"\"SonGelenSevkId\": {await _servis.SonGelenSevkIdAsync()}", ilk);

        var kod = Guid.NewGuid().ToString("N")[..10];
        // A new shipment to branch 2 raises the newest id, and the second check stores it in the
        // file.
        var sonuc = await _servis.FisOlusturAsync(1, 2, [new SevkSatiri { StokId = 102, BirimId = 2, Miktar = 5 }], "[" + kod + "]", kod);
        await BildirimDenetci.KontrolEtAsync(TestDb.Fabrika, 2);
        Assert.Contains($"\"SonGelenSevkId\": {sonuc.FisId}", File.ReadAllText(dosya));
        File.Delete(dosya);
    }
}
