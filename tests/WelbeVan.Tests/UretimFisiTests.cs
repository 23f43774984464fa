/*
 * Tests the production slip path against the test database. Kurulum inserts a location, a recipe
 * with four detail rows, a slip giving starting stock, and a production plan with one line, and
 * keeps their ids. Dispose deletes everything tied to those ids, plus the TST- serial. The first
 * test creates the procedures and issues a slip, then checks its document, lot and cost. It reads
 * the same slip back through the plan, report, raw-material, process and slip-list services. Other
 * tests read barcode and quick-key lists, total raw-material shortages, and track the procedure
 * version.
 */
using Dapper;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Tests;

/// <summary>
/// Üretim fişi, saklı yordamlar ve hammadde yeterliliği, stand-in'de. Her test kendi lokasyonunu,
/// reçetesini (Sütlaç, baz 2 adet: 1 paket + 0,5 fire Poğaça = 15 adet, 1 kg Un, birimi tanımsız Süt,
/// çıktı 0,2 kg Şeker) ve stoğunu (25 adet Poğaça, 3 kg Un) kurar, sonunda siler.
/// </summary>
public class UretimFisiTests
{
    /// <summary>
    /// Internal so the form test can reuse the same setup. Each instance owns its rows and must be
    /// disposed.
    /// </summary>
    internal sealed class Kurulum : IDisposable
    {
        public readonly long Lokasyon, Recete, PlanDetay, Plan;

        public Kurulum()
        {
            using var c = TestDb.Fabrika.Olustur();
            // Appends SCOPE_IDENTITY to each insert, so the same round trip returns the new row's
            // id as BIGINT.
            long Ekle(string sql, object? p = null) => c.ExecuteScalar<long>(sql + "; SELECT CAST(SCOPE_IDENTITY() AS BIGINT)", p);
            Lokasyon = Ekle("INSERT INTO LOKASYON (AD, AKTIF) VALUES (N'TEST ÜRETİM', 1)");
            Recete = Ekle("INSERT INTO RECETE (KOD, STOK, STOK_BIRIM, MIKTAR, TARIH, AKTIF) VALUES ('R-TEST', 101, 2, 2, GETDATE(), 1)");
            // The recipe yields 2 units, so producing 4 doubles every row: for example, stock 120
            // at 1 kg becomes 2 kg.
            c.Execute("""
                INSERT INTO RECETE_DETAY (RECETE, STOK, STOK_BIRIM, MIKTAR, FIRE, RECETE_GIRDI_CIKTI) VALUES
                (@Recete, 102, 4, 1, 0.5, 1), (@Recete, 120, 1, 1, 0, NULL), (@Recete, 124, 2, 1, 0, 1), (@Recete, 121, 1, 0.2, 0, 2)
                """, new { Recete });
            // A slip at the new location supplies the starting stock that the shortage and
            // raw-material checks count.
            var alis = Ekle("INSERT INTO FIS (FIS_TURU, FIS_TARIHI, LOKASYON, AKTIF) VALUES (1, GETDATE(), @Lokasyon, 1)", new { Lokasyon });
            c.Execute("""
                INSERT INTO FIS_DETAY (FIS, STOK, STOK_BIRIM, LOKASYON, MIKTAR_GIRIS, MIKTAR_CIKIS, URETILENMI, FATRALANDIRILMIS_IRSALIYEMI)
                VALUES (@alis, 102, 2, @Lokasyon, 25, 0, 0, 0), (@alis, 120, 1, @Lokasyon, 3, 0, 0, 0)
                """, new { alis, Lokasyon });
            Plan = Ekle("INSERT INTO URETIM_PLAN (TARIH, LOKASYON, AKTIF) VALUES (GETDATE(), @Lokasyon, 1)", new { Lokasyon });
            // One plan line for 10 of the recipe; producing against its detail id raises its
            // Uretilen.
            PlanDetay = Ekle("INSERT INTO URETIM_PLAN_DETAY (URETIM_PLAN, FK_RECETE, MIKTAR) VALUES (@Plan, @Recete, 10)", new { Plan, Recete });
        }

        public void Dispose()
        {
            using var c = TestDb.Fabrika.Olustur();
            // Children are deleted before parents: slip recipes and details before slips, plan
            // details before the plan, recipe details before the recipe, and the location last.
            // Removing the serial lets the next run start again at TST-000001.
            c.Execute("""
                DELETE FROM FIS_RECETE WHERE FIS IN (SELECT ID FROM FIS WHERE LOKASYON = @Lokasyon);
                DELETE FROM FIS_DETAY WHERE FIS IN (SELECT ID FROM FIS WHERE LOKASYON = @Lokasyon);
                DELETE FROM FIS WHERE LOKASYON = @Lokasyon;
                DELETE FROM RECETE_URETIM_SUREC WHERE LOKASYON = @Lokasyon;
                DELETE FROM URETIM_PLAN_DETAY WHERE URETIM_PLAN = @Plan;
                DELETE FROM URETIM_PLAN WHERE ID = @Plan;
                DELETE FROM RECETE_DETAY WHERE RECETE = @Recete;
                DELETE FROM RECETE WHERE ID = @Recete;
                DELETE FROM LOKASYON WHERE ID = @Lokasyon;
                DELETE FROM BELGE_SERI WHERE SERI = 'TST-';
                """, new { Lokasyon, Plan, Recete });
        }
    }

    [Fact]
    public async Task Uretim_fisi_kesilir_ve_okuma_servisleri_gorur()
    {
        using var k = new Kurulum();
        var f = TestDb.Fabrika;
        await SakliYordamService.OlusturAsync(TestDb.Config);
        // The bracketed code in the description is what DahaOnceKesilenBelgeAsync and LotBulAsync
        // look up; a shorter variant finds nothing.
        const string isaret = "[ABCDE12345]";

        var fis = await UretimeBaslaService.FisOlusturAsync(f, new UretimFisiIstegi
        {
            ReceteId = k.Recete, Lokasyon = k.Lokasyon, UretimMiktari = 4, KodPc = 1, Kullanici = 10,
            Seri = "TST-", Aciklama = "Acil " + isaret + $" [P:{k.PlanDetay}]", AsamaKaydi = true
        });

        Assert.Equal("TST-000001", fis.BelgeNo);
        // The lot is L plus today's yyMMdd, with suffix -1 for this first slip.
        Assert.Equal($"L{DateTime.Today:yyMMdd}-1", fis.Lot);
        Assert.Equal(51m, fis.ToplamMaliyet); // 2 kg Un × 25,50; Poğaça'nın alış fiyatı yok
        Assert.Equal(fis.BelgeNo, await UretimeBaslaService.DahaOnceKesilenBelgeAsync(f, isaret));
        Assert.Equal(fis.Lot, await UretimeBaslaService.LotBulAsync(f, isaret));
        Assert.Null(await UretimeBaslaService.DahaOnceKesilenBelgeAsync(f, "[ABCDE1234]"));

        var bugun = DateTime.Today;
        // Producing 4 against the plan detail raises its Uretilen from 0 to 4.
        Assert.Equal(4m, (await new UretimPlanService(f).SatirlarAsync(k.Plan)).Single().Uretilen);
        var rapor = new RaporService(f);
        var uretilen = Assert.Single(await rapor.FislerAsync(bugun, bugun, k.Lokasyon, 10));
        Assert.Equal((fis.BelgeNo, "M002", 4m, 4m), (uretilen.BelgeNo, uretilen.Kod, uretilen.Miktar, uretilen.Adet));
        Assert.Equal(fis.Lot, Assert.Single(await rapor.LotAsync(bugun, bugun, k.Lokasyon)).Lot);
        var tuketim = (await rapor.HammaddeAsync(bugun, bugun, k.Lokasyon)).ToDictionary(h => h.Kod, h => h.Tuketim);
        // The multiplier is 4 / 2 = 2. Stock 102 needs 1 packet plus 0.5 fire, which is 15 pieces,
        // doubled to 30. Stock 120 at 1 kg doubles to 2, and the 0.2 kg output row counts as -0.4.
        Assert.Equal((30m, 2m, -0.4m), (tuketim["M003"], tuketim["H001"], tuketim["H002"]));
        Assert.False(tuketim.ContainsKey("H005")); // birimi stokta tanımsız satır fişe girmez
        // 3 kg in stock minus 2 kg consumed leaves 1.
        Assert.Equal(1m, (await new HammaddeService(f).ListeAsync(k.Lokasyon)).Single(h => h.Kod == "H001").Stok);
        Assert.Equal(fis.BelgeNo, Assert.Single(await new UretimSurecService(f).SureclerAsync(bugun, bugun, k.Lokasyon, null)).FisNo);
        var ozet = Assert.Single(await new UretimFisiService(f).FislerAsync(bugun, bugun, k.Lokasyon));
        Assert.Equal((fis.BelgeNo, 51m, false), (ozet.BelgeNo, ozet.Maliyet, ozet.ErpdenMi)); // Üretim12 fişi: satır işaretinden

        // Any exception type passes, so the test does not pin down where the rejection is raised.
        await Assert.ThrowsAnyAsync<Exception>(() => UretimeBaslaService.FisOlusturAsync(f, new UretimFisiIstegi
            { ReceteId = 199, Lokasyon = k.Lokasyon, UretimMiktari = 1, Seri = "TST-" })); // pasif reçete
    }

    [Fact]
    public async Task Uretime_basla_barkod_ve_hizli_tus_listeleri_okunur()
    {
        var f = TestDb.Fabrika;
        // A demo barcode that maps to stock 100 with a 150 g tare.
        var barkod = (await UretimeBaslaService.BarkodlariGetirAsync(f)).Single(b => b.Barkod == "2710001");
        Assert.Equal((100L, 150m), (barkod.StokId, barkod.DaraGram));
        Assert.Equal(1L, (await HizliTusService.ReceteleriGetirAsync(f)).Single(r => r.ReceteId == 200).GrupId);
        Assert.Contains(await HizliTusService.GruplariGetirAsync(f), g => g.Id == 3 && g.Ad == "Hammaddeler");
    }

    [Fact]
    public async Task Eksikler_fire_ve_carpanla_toplanir_yeten_dusulur()
    {
        using var k = new Kurulum();

        // The same recipe twice at 2 each totals 4, a multiplier of 2. Stock 102 needs 15 pieces
        // per 2 units, 30 in all, against 25 in stock, which leaves a shortage of 5.
        var eksikler = await new HammaddeYeterlilikService(TestDb.Fabrika)
            .EksikleriBulAsync([new(k.Recete, 2), new(k.Recete, 2)], k.Lokasyon);

        var e = Assert.Single(eksikler); // Un: 2 kg gerekir, 3 kg var; Süt fişe girmez; Şeker çıktı
        Assert.Equal((102L, "ADET", "TEST ÜRETİM", 30m, 25m, 5m), (e.StokId, e.Birim, e.Lokasyon, e.Gereken, e.Stok, e.Eksik));
    }

    [Fact]
    public async Task Sakli_yordam_surumu_denetlenir_ve_guncellenir()
    {
        var ayar = TestDb.Config;
        // Creating first gives DurumAsync a state to report and makes GuncelMiAsync start true.
        await SakliYordamService.OlusturAsync(ayar);
        var ilk = await SakliYordamService.DurumAsync(ayar);
        Assert.NotNull(ilk);
        Assert.True(await SakliYordamService.GuncelMiAsync(ayar));

        // Replacing one procedure by hand with another body is enough to make the version check
        // fail.
        using (var c = TestDb.Fabrika.Olustur())
            c.Execute("CREATE OR ALTER PROCEDURE dbo.WF_URETIM_FISI_OLUSTUR @ReceteId BIGINT AS BEGIN SELECT @ReceteId AS FisId; END");
        Assert.False(await SakliYordamService.GuncelMiAsync(ayar));

        await SakliYordamService.OlusturAsync(ayar);
        Assert.True(await SakliYordamService.GuncelMiAsync(ayar));
        var son = await SakliYordamService.DurumAsync(ayar);
        // Recreating keeps the creation date and never moves the modification date back.
        Assert.Equal(ilk!.OlusturmaTarihi, son!.OlusturmaTarihi);
        Assert.True(son.DegisiklikTarihi >= ilk.DegisiklikTarihi);
    }
}
