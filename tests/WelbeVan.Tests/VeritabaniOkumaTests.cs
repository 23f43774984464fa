/*
 * Runs a table of named read checks against the demo data that the static constructor reloads once
 * per test class. Each entry in Isler is an async delegate that calls one service's read methods
 * and asserts exact values from that data. IsAdlari turns the dictionary keys into xUnit theory
 * rows, and the theory method looks up the delegate by name and returns its task. Expected dates
 * are built from Bugun, so the assertions are tied to the day the tests run.
 */
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Tests;

/// <summary>Her okuma işi, SQL Server stand-in'indeki demo verisiyle (stubs/sqlserver/demo.sql).</summary>
public class VeritabaniOkumaTests
{
    // Başka testlerin kestiği fişler beklenen değerleri bozmasın.
    static VeritabaniOkumaTests() => TestDb.DemoyuYukle();

    /// <summary>
    /// Captured once when the type initializes, so every entry compares against the same day even
    /// if a run takes a while.
    /// </summary>
    private static readonly DateTime Bugun = DateTime.Today;
    /// <summary>
    /// Builds a lot code as "L", then the shifted date as two-digit year, month and day, then "-"
    /// and the sequence number; Lot(-1, 3) gives yesterday's digits followed by "-3".
    /// </summary>
    private static string Lot(int gun, int sira) => $"L{Bugun.AddDays(gun):yyMMdd}-{sira}";

    /// <summary>
    /// Keys serve both as theory case names and as lookup keys, so adding an entry adds a test case
    /// with no other change.
    /// </summary>
    private static readonly Dictionary<string, Func<Task>> Isler = new()
    {
        ["Baglanti testi ve saglik"] = async () =>
        {
            var (basarili, mesaj) = TestDb.Fabrika.BaglantiyiTestEt();
            Assert.True(basarili, mesaj);
            Assert.Contains("PostgreSQL", mesaj);
            (basarili, mesaj) = await TestDb.Fabrika.BaglantiyiTestEtAsync();
            // The expected suffix reads DataSource back out of the configured connection string,
            // so the check follows whichever server the config names instead of a fixed host.
            Assert.EndsWith($"({new Microsoft.Data.SqlClient.SqlConnectionStringBuilder(TestDb.Config.BaglantiCumlesiOlustur()).DataSource} / ERP)", mesaj);
            Assert.True((await TestDb.Fabrika.SaglikKontroluAsync()).Basarili);
        },
        ["Veritabani listesi"] = async () =>
        {
            // Expects the ERP database to be listed and master to be left out.
            var liste = await SunucuService.VeritabanlariAsync(TestDb.Config);
            Assert.Contains("ERP", liste);
            Assert.DoesNotContain("master", liste);
        },
        ["Firma adi"] = async () => Assert.Equal("WELBE PASTANELERİ", await new FirmaService(TestDb.Fabrika).TabelaAdiAsync()),
        ["Hammaddeler"] = async () =>
        {
            var servis = new HammaddeService(TestDb.Fabrika);
            // Within location 1, H003 must be flagged Eksi, and a product code such as M001 must
            // not appear among raw materials.
            var liste = await servis.ListeAsync(1);
            var antep = liste.Single(h => h.Kod == "H003");
            Assert.True(antep.Eksi);
            var un = liste.Single(h => h.Kod == "H001");
            // Comparing one tuple checks all four values at once; .Value throws if MinSeviye or
            // SonAlisFiyat is null, which also fails the test.
            Assert.Equal((190.04m, 6.3m, 50m, 25.5m), (un.Stok, un.BugunTuketim, un.MinSeviye!.Value, un.SonAlisFiyat!.Value));
            Assert.Contains(liste, h => h.Ad == "Şerbet");
            Assert.DoesNotContain(liste, h => h.Kod == "M001");
            // Item 122 has exactly one location row, and its negative quantity is returned as it
            // is.
            Assert.Equal(-0.5m, Assert.Single(await servis.LokasyonlarAsync(122)).Miktar);
            // An inactive recipe must still come back from RecetelerAsync, with its GirdiCikti
            // value of 2.
            Assert.Contains(await servis.RecetelerAsync(121), r => r.ReceteKod == "R-BAK-2019" && r.GirdiCikti == 2 && !r.Aktif);
            var hareketler = await servis.HareketlerAsync(120, 1);
            // The whole sequence is compared, so both the order and the count of movements for
            // item 120 matter.
            Assert.Equal(["URT-000001", "AL-000120", "UR-88420", "URT-000002", "URT-000003"], hareketler.Select(h => h.BelgeNo));
        },
        ["Lokasyon rolleri"] = async () =>
        {
            var liste = await new LokasyonAyarService(TestDb.Fabrika).LokasyonlarAsync();
            Assert.Equal(5, liste.Count);
            Assert.True(liste.Single(l => l.Id == 1).UretimVar);
            Assert.True(liste.Single(l => l.Id == 2).SatisaAcik);
            Assert.True(liste.Single(l => l.Id == 4).AltVar);
        },
        ["Sube talepleri"] = async () =>
        {
            var servis = new LokasyonTalepService(TestDb.Fabrika);
            // Covers yesterday through today for location 1 with no extra filter; requests come
            // back with the higher id first, so talepler[1] is request 700.
            var (talepler, satirlar) = await servis.YukleAsync(Bugun.AddDays(-1), Bugun, 1, null);
            Assert.Equal([701L, 700L], talepler.Select(t => t.Id));
            Assert.Equal((2, 2, true), (talepler[1].KalemSayisi, talepler[1].AcikKalem, talepler[1].Gonderim));
            Assert.Equal(0, talepler[0].AcikKalem);
            var baklava = satirlar.Single(s => s.Id == 710);
            Assert.Equal((3m, 2m, 5.2m), (baklava.Istenen, baklava.Gonderilen, baklava.Stok));
            // The count method returns a pair, and both parts must be 1 for location 1.
            Assert.Equal((1, 1), await servis.AcikTalepSayisiAsync(1));
            Assert.Equal(702, await servis.SonTalepIdAsync());
            // Starting from id 700 with no filter, exactly one request is expected, from BEŞİKTAŞ
            // ŞUBE with one line.
            var yeni = Assert.Single(await servis.YeniTaleplerAsync(700, null));
            Assert.Equal(("BEŞİKTAŞ ŞUBE", 1), (yeni.Sube, yeni.KalemSayisi));
        },
        ["Raporlar"] = async () =>
        {
            var r = new RaporService(TestDb.Fabrika);
            // The eight-day window yields four daily rows, and the last one, gunluk[3], is today.
            var gunluk = await r.GunlukAsync(Bugun.AddDays(-8), Bugun, 1);
            Assert.Equal(4, gunluk.Count);
            Assert.Equal((Bugun, 2, 10m, 50m, 2665.05m), (gunluk[3].Tarih, gunluk[3].FisSayisi, gunluk[3].ToplamKg, gunluk[3].ToplamAdet, gunluk[3].Maliyet));
            Assert.Equal(["Fıstıklı Baklava", "Peynirli Poğaça"], (await r.UrunAsync(Bugun, Bugun, 1)).Select(u => u.Urun).OrderBy(u => u));
            Assert.Equal(("Ayşe Usta", 2), (await r.PersonelAsync(Bugun, Bugun, 1)).Select(p => (p.Personel, p.FisSayisi)).Single());
            Assert.Equal(("Antep Fıstığı", 1625m), (await r.HammaddeAsync(Bugun, Bugun, 1)).Select(h => (h.Hammadde, h.Tutar)).First());
            Assert.Equal([8, 9], (await r.SaatlikAsync(Bugun, Bugun, 1)).Select(s => s.Saat));
            Assert.Equal(["URT-000002", "URT-000003"], (await r.FislerAsync(Bugun, Bugun, 1, null)).Select(f => f.BelgeNo));
            // Passing 14 as the last filter removes both of today's slips.
            Assert.Empty(await r.FislerAsync(Bugun, Bugun, 1, 14));
            var haftalar = await r.HaftalikAsync(Bugun.AddDays(-8), Bugun, 1);
            // Weekly buckets must start on a Monday, and their sums across the same window must
            // come to 28 kg and 5 slips.
            Assert.All(haftalar, h => Assert.Equal(DayOfWeek.Monday, h.HaftaBasi.DayOfWeek));
            Assert.Equal((28m, 5), (haftalar.Sum(h => h.ToplamKg), haftalar.Sum(h => h.FisSayisi)));
            var plan = await r.PlanAsync(Bugun, Bugun, 1);
            // Rows are sorted by recipe code before comparison, so the service's own order does
            // not matter.
            Assert.Equal([(45m, 10m), (100m, 50m), (30m, 0m)], plan.OrderBy(p => p.ReceteKod).Select(p => (p.Planlanan, p.Uretilen)));
            var lotlar = await r.LotAsync(Bugun, Bugun, 1);
            // Lot(0, 1) is today's first lot: 10 produced, of which 5 were shipped to KADIKÖY
            // ŞUBE.
            Assert.Equal((10m, 5m, "KADIKÖY ŞUBE", "Ayşe Usta"), lotlar.Where(l => l.Lot == Lot(0, 1)).Select(l => (l.Uretilen, l.Sevk, l.Subeler, l.Ureten)).Single());
            var sevk = await r.SevkAsync(Bugun, Bugun, 1);
            // Shipped 2, delivered 2, so the in-transit amount for KADIKÖY is 0, while BEŞİKTAŞ
            // still has 3 in transit.
            Assert.Equal((2m, 2m, 0m), sevk.Where(s => s.Sube == "KADIKÖY ŞUBE").Select(s => (s.Miktar, s.TeslimMiktar, s.YoldaMiktar)).Single());
            Assert.Equal(3m, sevk.Single(s => s.Sube == "BEŞİKTAŞ ŞUBE").YoldaMiktar);
            var talep = await r.TalepAsync(Bugun.AddDays(-1), Bugun, 1);
            // For baklava, 3 requested minus 2 sent gives a shortage of 1, and the average time is
            // 3.5.
            Assert.Equal((3m, 2m, 1m, 3.5m), talep.Where(t => t.Urun == "Fıstıklı Baklava").Select(t => (t.Istenen, t.Gonderilen, t.Eksik, t.OrtSaat!.Value)).Single());
            var teslim = await r.TeslimAsync(Bugun, Bugun, 1);
            // The first delivery was received today at 13:25; the second has no receipt time.
            Assert.Equal((Bugun.AddHours(13).AddMinutes(25), "Mehmet Şube"), (teslim[0].Teslim!.Value, teslim[0].TeslimAlan));
            Assert.Null(teslim[1].Teslim);
            Assert.Equal(["SIP-0001", "SIP-0002"], (await r.SiparislerAsync(1)).Select(s => s.BelgeNo));
            // With null instead of a location, orders from all locations are included, and
            // SIP-0004 comes first.
            Assert.Equal("SIP-0004", (await r.SiparislerAsync(null)).First().BelgeNo);
            var pano = await r.PanoAsync(1);
            Assert.Equal((2, 10m, 50m), (pano.BugunFis, pano.BugunKg, pano.BugunAdet));
        },
        ["Uretim ihtiyaci"] = async () =>
        {
            // Location 2 is fed by location 1 (Besleyen), so the baklava need splits into 10 from
            // orders and 5 from the minimum level.
            var ihtiyac = await new UretimIhtiyacService(TestDb.Fabrika).HesaplaAsync(1,
                [new GecerliLokasyon { Id = 1, Ad = "MERKEZ ÜRETİM", Rol = LokasyonRolu.Uretim },
                 new GecerliLokasyon { Id = 2, Ad = "KADIKÖY ŞUBE", Rol = LokasyonRolu.Satis, Besleyen = 1 }], true);
            var baklava = ihtiyac.Single(i => i.Kod == "M001");
            Assert.Equal((10m, 5m), (baklava.Siparisten, baklava.MinSeviyeden));
        },
        ["Uretim planlari"] = async () =>
        {
            var servis = new UretimPlanService(TestDb.Fabrika);
            // Exactly one plan exists for today at location 1, with id 300 and three lines.
            var plan = Assert.Single(await servis.PlanlarAsync(Bugun, Bugun, 1));
            Assert.Equal((300L, 3, "Ayşe Usta", "Genel"), (plan.Id, plan.KalemSayisi, plan.Hazirlayan, plan.Proje));
            var baklava = (await servis.SatirlarAsync(300)).Single(s => s.Id == 310);
            Assert.Equal((10m, "SIP-0001", "Kafe Lale"), (baklava.Uretilen, baklava.SiparisNo, baklava.Cari));
        },
        ["Uretim surecleri"] = async () =>
        {
            var servis = new UretimSurecService(TestDb.Fabrika);
            // Process 801 has no slip yet, so its FisNo comes back as an empty string rather than
            // null.
            Assert.Equal([(801L, ""), (800L, "URT-000002")], (await servis.SureclerAsync(Bugun, Bugun, 1, null)).Select(s => (s.Id, s.FisNo)));
            // With a date range a year back and no location, filtering by the EmirVerildi stage
            // still returns process 801.
            Assert.Equal([801L], (await servis.SureclerAsync(Bugun.AddYears(-1), Bugun.AddYears(-1), null, UretimAsamasi.EmirVerildi)).Select(s => s.Id));
            Assert.Equal(2, (await servis.GecmisAsync(800)).Count);
        },
        ["Aktif personel"] = async () =>
        {
            // YetkiService.AktifPersonelAsync takes no factory, so AppState must be started from
            // the test config first; the names come back in alphabetical order.
            AppState.Baslat(new ConfigService(TestDb.ConfigYolu));
            Assert.Equal(["Ayşe Usta", "Emre Aydın", "Hasan Çelik", "Mehmet Şube", "Zeynep Kaya"],
                (await YetkiService.AktifPersonelAsync()).Select(p => p.Ad));
        },
        ["Urun resimleri"] = async () =>
        {
            // Image files are written under the paths ResimYolu gives, and the check requires the
            // files for products 100 and 102 to exist.
            await UrunResimService.GuncelleAsync(TestDb.Fabrika, null);
            Assert.True(File.Exists(UrunResimService.ResimYolu(100)) && File.Exists(UrunResimService.ResimYolu(102)));
        },
        ["Receteler"] = async () =>
        {
            var servis = new ReceteService(TestDb.Fabrika);
            // ListeAsync(false) hides the inactive recipe, and ListeAsync(true) includes it with
            // its product data.
            Assert.DoesNotContain(await servis.ListeAsync(false), r => r.Kod == "R-BAK-2019");
            var eski = (await servis.ListeAsync(true)).Single(r => r.Kod == "R-BAK-2019");
            Assert.Equal((100L, false, "Fıstıklı Baklava", "KG"), (eski.MamulId, eski.Aktif, eski.MamulAd, eski.Birim));
            var satirlar = await servis.SatirlarAsync(199);
            Assert.False(satirlar.Single(s => s.StokKod == "H005").FiseGirer);
            Assert.True(satirlar.Single(s => s.StokKod == "H002").SupheliCikti);
            var un = (await servis.SatirlarAsync(200)).First();
            // A line's Tutar is unit price times quantity: 25.5 × 4.2 = 107.1, the same 25.5 that
            // the flour check above uses as its last purchase price.
            Assert.Equal((ReceteSatirTuru.Girdi, 25.5m * 4.2m), (un.Tur, un.Tutar));
            Assert.Equal([203L, 204L], (await servis.BarkodlaBulAsync("8691234500024")).AktifReceteler);
            // An unknown barcode reports not found, while a known barcode with no active recipe is
            // found but has an empty recipe list.
            Assert.False((await servis.BarkodlaBulAsync("0000")).BarkodBulundu);
            var recetesiz = await servis.BarkodlaBulAsync("8691234500099");
            Assert.True(recetesiz.BarkodBulundu && recetesiz.AktifReceteler.Count == 0);
        },
        ["Istasyon listeleri"] = async () =>
        {
            var servis = new IstasyonService(TestDb.Fabrika);
            Assert.Equal(["SUBE-KADIKOY", "URETIM-PC1"], (await servis.PcListesiAsync()).Select(p => p.Ad));
            Assert.Equal(5, (await servis.LokasyonListesiAsync()).Count);
            // Ids are sorted first because the cash register order is not part of the check.
            Assert.Equal([75923L, 75924L], (await servis.KasaListesiAsync()).Select(k => k.Id).OrderBy(i => i));
            Assert.Equal(["Kafe Lale", "Otel Marmara", "Perakende Satış"], (await servis.CariListesiAsync()).Select(c => c.Ad));
            Assert.Equal(["Düğün Organizasyonu", "Genel"], (await servis.ProjeListesiAsync()).Select(p => p.Ad));
        },
        ["Uretim fisleri"] = async () =>
        {
            var servis = new UretimFisiService(TestDb.Fabrika);
            var fisler = await servis.FislerAsync(Bugun.AddDays(-8), Bugun, 1);
            // The expected order puts 500 at index 3 and 502 at index 2, and the lines below index
            // into it.
            Assert.Equal([503L, 504L, 502L, 500L, 501L], fisler.Select(f => f.Id));
            var f500 = fisler[3];
            Assert.Equal(("Fıstıklı Baklava", 10m, "KG", 1, 2250.5m, "Üretim12"), (f500.MamulAdi, f500.Miktar, f500.Birim, f500.MamulSayisi, f500.Maliyet, f500.Kaynak));
            Assert.Equal("RALVANOR", fisler[2].Kaynak);
            var satirlar = await servis.SatirlarAsync(504);
            Assert.True(satirlar[0].Uretilen);
            // In slip 504 only H002 is flagged as a suspicious input, and slip 500 has none.
            Assert.Equal(["H002"], satirlar.Where(s => s.SupheliGiris).Select(s => s.StokKod));
            Assert.DoesNotContain(await servis.SatirlarAsync(500), s => s.SupheliGiris);
        },
    };

    /// <summary>
    /// MemberData needs one object[] per case, holding the single string argument.
    /// </summary>
    public static IEnumerable<object[]> IsAdlari => Isler.Keys.Select(k => new object[] { k });

    /// <summary>
    /// xUnit awaits the returned task, so an assertion failing inside a delegate fails only that
    /// named case.
    /// </summary>
    [Theory]
    [MemberData(nameof(IsAdlari))]
    public Task Okuma_isi_demo_verisini_dogru_getirir(string isAdi) => Isler[isAdi]();
}
