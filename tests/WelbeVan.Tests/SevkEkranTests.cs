/*
 * Drives the shipment screens end to end against the demo database. Covered flows are counting
 * branch requests, pool, barcode and weighing input, approval, issuing and printing a slip,
 * refusing a duplicate slip, and confirming receipt. The static constructor loads demo data and
 * runs SakliYordamService.OlusturAsync once. Each instance sets app state, a user, permission
 * levels for personnel key 14 and empty list and pool files; Dispose undoes them. Results are read
 * back through SevkService and with Dapper queries on a connection the instance owns.
 */
using System.Reflection;
using Dapper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Forms;
using WelbeVan.Models;
using WelbeVan.Services;
using static WelbeVan.Tests.UretimeBaslaTests;

namespace WelbeVan.Tests;

/// <summary>
/// Sevk ekranları stand-in'de, Xvfb altında, demo verisiyle: MERKEZ ÜRETİM (1) KADIKÖY ŞUBE'nin (2)
/// talebi 700'ü (1 tepsi baklava, 10 sütlaç) gönderir; DCF-000002 BEŞİKTAŞ ŞUBE'ye (3) yolda.
/// Onayları Zeynep Kaya (PIN 12345) verir.
/// </summary>
public class SevkEkranTests : IDisposable
{
    /// <summary>
    /// Runs once per class and blocks on the async setup, since a static constructor cannot await.
    /// </summary>
    static SevkEkranTests()
    {
        TestDb.DemoyuYukle();
        SakliYordamService.OlusturAsync(TestDb.Config).GetAwaiter().GetResult();
    }

    /// <summary>
    /// Builds a lot code from a day offset, for example Lot(0) is L, today's yyMMdd and -1.
    /// </summary>
    private static string Lot(int gun) => $"L{DateTime.Today.AddDays(gun):yyMMdd}-1";   // o günün üretim lotu
    private readonly SevkService _servis = new(TestDb.Fabrika);
    /// <summary>
    /// Opened for each test instance and disposed in Dispose; used for direct Dapper queries.
    /// </summary>
    private readonly System.Data.IDbConnection _db = TestDb.Fabrika.Olustur();

    public SevkEkranTests()
    {
        AppState.Baslat(new ConfigService(TestDb.ConfigYolu));
        AppState.Kullanici = new Kullanici { Cari = 10, AdSoyad = "Ayşe Usta" };
        // Sets these two operations to Serbest for personnel key 14 only; other keys keep their
        // configured levels.
        YetkiService.Kaydet(new YetkiAyarlari { Personel = { ["14"] = new()
            { [nameof(YetkiIslemi.TalepsizSevk)] = YetkiSeviyesi.Serbest, [nameof(YetkiIslemi.SevkOnayla)] = YetkiSeviyesi.Serbest } } });
        // Clearing the saved list and pool files means each form opens with no leftover list.
        File.Delete(JsonKlasoru.Yol(SevkService.DosyaAdi));
        File.Delete(SevkHavuzService.DosyaYolu);
        FormBaglaminiKur();
    }

    public void Dispose()
    {
        File.Delete(JsonKlasoru.Yol(SevkService.DosyaAdi));
        File.Delete(SevkHavuzService.DosyaYolu);
        File.Delete(YetkiService.DosyaYolu);
        // Clears YetkiService's static field, so the next test reads permissions from file again.
        typeof(YetkiService).GetField("_ayar", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, null);
        AppState.Baslat(new ConfigService(TestDb.ConfigYolu));   // şube ayarı sonraki testlere kalmasın
        AppState.Kullanici = null;
        _db.Dispose();
    }

    /// <summary>
    /// Reusable Sur step: on the approval window it types five digits and presses confirm.
    /// </summary>
    private static readonly (string, Action<Form>) YetkiliOnaylar = ("YetkiliOnayForm", f => Tikla(f, "1", "2", "3", "4", "5", "btnOnayla"));

    [Fact]
    public void Subenin_talepleri_sayilir_barkodla_havuzdan_ve_tartimla_eklenir_talepsiz_urun_onayla_sevk_edilip_yazdirilir()
    {
        // Two pool pieces of 3 and 5 of product 101 share one lot, and the detail row checked
        // later carries that lot.
        SevkHavuzService.Ekle([
            new() { Id = "P-1", Tarih = DateTime.Now.AddHours(-2), StokId = 101, Urun = "Sütlaç", Birim = "ADET", Miktar = 3, Lot = Lot(-8) },
            new() { Id = "P-2", Tarih = DateTime.Now.AddHours(-1), StokId = 101, Urun = "Sütlaç", Birim = "ADET", Miktar = 5, Lot = Lot(-8) }]);   // sütlacın son lotu
        using var form = new SevkForm();
        form.Show();
        Bekle(() => Alan<bool>(form, "_hazir"));
        // Selecting branch 2 is awaited until the list holds two rows, the second being sütlaç.
        Alan<LookUpEdit>(form, "lkpSube").EditValue = 2L;                   // açık talepler kendiliğinden gelir
        SevkListesi Liste() => Alan<SevkListesi>(form, "_liste");
        Bekle(() => Liste().Satirlar.Count == 2);
        var sutlac = Liste().Satirlar[1];

        Sur(() => true, ("SevkForm", f => Tikla(f, "btnTart")), ("SayiGirisForm", f => Tikla(f, "1", "btnTamam")));  // 1 tepsi baklava
        Alan<TextEdit>(form, "txtBarkod").Text = "8691234500017";
        // Fills the barcode box, then Cagir calls the private async barcode method directly.
        Cagir(form, "BarkodOkutAsync");
        Bekle(() => sutlac.Miktar == 1);                                                                      // sayılan ürün 1 artar
        // The sütlaç row goes 1 from the barcode, plus 3 and 5 from the pool, plus 1 from
        // weighing, for 10. Y001 comes from the product picker and is weighed at 2.5.
        Sur(() => true,
            ("SevkForm", f => Tikla(f, "btnHavuz")),
            ("SevkHavuzForm", f => Tikla(f, "btnTalebeGore", "btnEkle")),   // kalan 9: iki parça da işaretlenir
            ("SayiGirisForm", f => Tikla(f, "btnTamam")),                     // 3
            ("SayiGirisForm", f => Tikla(f, "btnTamam")),                     // 5
            ("SevkForm", f => Tikla(f, "btnTart")),                           // sıra baklavadan sonra sütlaçta
            ("SayiGirisForm", f => Tikla(f, "1", "btnTamam")),
            ("SevkForm", f => Tikla(f, "btnUrunEkle")),
            ("SevkUrunSecForm", f =>
            {
                var gv = Alan<GridView>(f, "gvUrunler");
                // The bound list index of Y001 is converted to a row handle, because grid row
                // handles need not equal list indexes.
                gv.FocusedRowHandle = gv.GetRowHandle(((List<SevkUrun>)Alan<GridControl>(f, "grdUrunler").DataSource!).FindIndex(u => u.Kod == "Y001"));
                Tikla(f, "btnSec");
            }),
            ("TartimForm", f => Tikla(f, "2", ".", "5", "btnTamam")));        // şerbet elle tartılır
        // Fetching requests again with false must not add rows; the test waits for the status text
        // saying they are already listed.
        Cagir(form, "TalepleriGetirAsync", false);
        Bekle(() => Alan<LabelControl>(form, "lblDurum").Text.Contains("zaten listede"));
        Assert.Equal([1m, 10m, 2.5m], Liste().Satirlar.Select(s => s.Miktar));   // yeniden getirilen talep satır eklemez
        Assert.Equal([3m, 5m], sutlac.Havuzdan.Select(h => h.Miktar));

        // The process code is kept to find the slip by its bracketed description and to check that
        // a new code follows.
        var kod = Liste().IslemKodu;
        string yazdirildi = "";
        // Sur runs until the list empties. During the print step the page label is captured before
        // the print window closes.
        Sur(() => Liste().Satirlar.Count == 0,
            ("SevkForm", f => Tikla(f, "btnSevkYazdir")),
            YetkiliOnaylar,                                                   // talepsiz şerbet
            ("MesajForm", f => Tikla(f, "btnEvet")),
            ("SevkYazdirForm", f => { Tikla(f, "btnYazdir"); yazdirildi = Alan<LabelControl>(f, "lblSayfa").Text; Tikla(f, "btnKapat"); }));

        Assert.StartsWith("✔", yazdirildi);
        // Reads the detail rows of type-13 slips going to location 2 whose description is this
        // code, in detail id order.
        var satirlar = _db.Query<(long, long, decimal, decimal, string)>("""
            SELECT D.STOK, D.STOK_BIRIM, D.MIKTAR_FIS, D.MIKTAR_CIKIS, D.PARTINO FROM FIS F JOIN FIS_DETAY D ON D.FIS = F.ID
            WHERE F.FIS_TURU = 13 AND F.KARSI_LOKASYON = 2 AND F.ACIKLAMA = @Aciklama ORDER BY D.ID
            """, new { Aciklama = "[" + kod + "]" });
        // The baklava row (100) has MIKTAR_FIS 1 but MIKTAR_CIKIS 2.5 on today's lot. Sütlaç keeps
        // the pool lot, and the weighed 110 row carries the lot from two days ago.
        Assert.Equal([(100L, 3L, 1m, 2.5m, Lot(0)), (101L, 2L, 10m, 10m, Lot(-8)), (110L, 1L, 2.5m, 2.5m, Lot(-2))], satirlar);
        // After shipping, the pool is empty, the saved list has a new code, and the slip is among
        // location 1's shipments in transit.
        Assert.Empty(SevkHavuzService.Yukle());
        Assert.NotEqual(kod, SevkService.ListeYukle().IslemKodu);
        Assert.Contains(_servis.YoldakilerAsync(1).Result, y => y.Aciklama == "[" + kod + "]");
        var yoldakiler = $"Yoldakiler ({_servis.YoldakiSayisiAsync(1).Result})";
        SevkSube Kadikoy() => Alan<List<SevkSube>>(form, "_subeler").Single(s => s.Id == 2);
        // Waits until the form refreshes the in-transit button text and branch 2's open item
        // count.
        Bekle(() => Alan<SimpleButton>(form, "btnYoldakiler").Text == yoldakiler && Kadikoy().AcikKalem == 0);  // sayılar tazelenir
        Assert.Equal((yoldakiler, 0), (Alan<SimpleButton>(form, "btnYoldakiler").Text, Kadikoy().AcikKalem));
    }

    [Fact]
    public void Havuz_parcasi_ayni_lottaki_ya_da_bos_satira_yoksa_urunun_altina_talebiyle_yeni_satira_gider()
    {
        // The form is never shown. A list is injected into private _liste and private HavuzSatiri
        // is invoked, so row choice is tested on its own.
        using var form = new SevkForm();
        var sutlac = new SevkSatiri { StokId = 101, TalepDetayId = 711, TalepKalan = 10, Lot = "L1", Miktar = 2 };
        var baklava = new SevkSatiri { StokId = 100, TalepDetayId = 710 };
        var serbet = new SevkSatiri { StokId = 110 };
        typeof(SevkForm).GetField("_liste", BindingFlags.NonPublic | BindingFlags.Instance)!
            .SetValue(form, new SevkListesi { Satirlar = [sutlac, baklava, serbet] });
        SevkSatiri Satir(long stok, string lot) => (SevkSatiri)typeof(SevkForm).GetMethod("HavuzSatiri", BindingFlags.NonPublic | BindingFlags.Instance)!
            .Invoke(form, [new SevkUrun { StokId = stok }, lot])!;

        // The same product and lot reuse the existing row.
        Assert.Same(sutlac, Satir(101, "L1"));
        // Baklava has no lot yet, so it is reused and takes L3.
        Assert.Same(baklava, Satir(100, "L3"));
        Assert.Equal("L3", baklava.Lot);
        // Product 101 with new lot L2 gets a new row right after the existing 101 row. It copies
        // request id 711 and remaining 10, and starts at quantity 0.
        var yeni = Satir(101, "L2");
        Assert.Equal([sutlac, yeni, baklava, serbet], Alan<SevkListesi>(form, "_liste").Satirlar);
        Assert.Equal((711L, (decimal?)10m, "L2", 0m), (yeni.TalepDetayId, yeni.TalepKalan, yeni.Lot, yeni.Miktar));
    }

    [Fact]
    public void Fisi_kesilmis_liste_yeniden_gonderilince_ayni_islem_koduyla_ikinci_fis_kesilmez()
    {
        // Program fiş kesildikten sonra, liste sıfırlanmadan kapanmış: liste DCF-000002'nin koduyla kalmış.
        SevkService.ListeKaydet(new SevkListesi { IslemKodu = "M5N6P7R8S9", SubeId = 3, SubeAd = "BEŞİKTAŞ ŞUBE", Satirlar =
            [new() { StokId = 102, BirimId = 4, Birim = "PAKET", Carpan = 10, TalepDetayId = 712, Miktar = 1 }] });
        // Counts all type-13 slips, so the test can show that no slip was added.
        int Fisler() => _db.ExecuteScalar<int>("SELECT COUNT(*) FROM FIS WHERE FIS_TURU = 13");
        var once = Fisler();
        using var form = new SevkForm();
        form.Show();
        Bekle(() => Alan<bool>(form, "_hazir"));
        // Branch 3 matches the SubeId of the saved list.
        Alan<LookUpEdit>(form, "lkpSube").EditValue = 3L;
        string mesaj = "";
        // Steps: ship, confirm, then capture the message text and close. The list must end empty.
        Sur(() => Alan<SevkListesi>(form, "_liste").Satirlar.Count == 0,
            ("SevkForm", f => Tikla(f, "btnSevkEt")),
            ("MesajForm", f => Tikla(f, "btnEvet")),
            ("MesajForm", f => { mesaj = Alan<LabelControl>(f, "lblMesaj").Text; Tikla(f, "btnTamam"); }));

        Assert.StartsWith("Bu liste daha önce DCF-000002 numarasıyla gönderilmiş", mesaj);
        Assert.Equal(once, Fisler());
    }

    [Fact]
    public void Yoldaki_sevk_sube_adina_teslim_alindi_onaylanir()
    {
        // Opened for location 1; the grid's data source stays null until loading finishes.
        using var form = new SevkYoldakilerForm(_servis, 1);
        form.Show();
        List<YoldakiSevk>? Liste() => Alan<GridControl>(form, "grdYolda").DataSource as List<YoldakiSevk>;
        Bekle(() => Liste() != null);
        var gv = Alan<GridView>(form, "gvYolda");
        // Focuses slip 512 by converting its list index to a row handle.
        gv.FocusedRowHandle = gv.GetRowHandle(Liste()!.FindIndex(y => y.FisId == 512));
        // Finished once slip 512 drops out of the in-transit list after approval.
        Sur(() => Liste()!.All(y => y.FisId != 512),
            ("SevkYoldakilerForm", f => Tikla(f, "btnOnayla")), YetkiliOnaylar, ("MesajForm", f => Tikla(f, "btnEvet")));

        // Branch 3's incoming list for today shows the slip received by the logged-in user.
        var gelen = _servis.GelenSevkiyatlarAsync(3, DateTime.Today).Result.Single(g => g.FisId == 512);
        Assert.Equal((true, "Ayşe Usta"), (gelen.TeslimAlindi, gelen.TeslimAlan));
    }

    [Fact]
    public void Subeye_gelen_sevk_teslim_alinir_ve_raporda_teslim_gorunur()
    {
        // A random 10-character code keeps this slip and its description distinct from other runs.
        var kod = Guid.NewGuid().ToString("N")[..10];
        // Creates a slip from location 1 to 2 for 4 units of product 101 before switching to the
        // branch context.
        var fis = _servis.FisOlusturAsync(1, 2, [new SevkSatiri { StokId = 101, BirimId = 2, Carpan = 1, Miktar = 4 }], "[" + kod + "]", kod).Result;
        (AppState.Config.VarsayilanLokasyon, AppState.Config.VarsayilanLokasyonAdi) = (2, "KADIKÖY ŞUBE");
        // The default location is switched to branch 2 with a branch user; Dispose restarts app
        // state from the config file.
        AppState.Kullanici = new Kullanici { Cari = 11, AdSoyad = "Mehmet Şube" };
        // Branch stock before receipt, used to check that it rises by 4.
        var stok = _servis.UrunlerAsync(2).Result.Single(u => u.StokId == 101).Stok;
        using var form = new GelenSevkiyatlarForm();
        form.Show();
        List<GelenSevkiyat>? Liste() => Alan<GridControl>(form, "grdFis").DataSource as List<GelenSevkiyat>;
        Bekle(() => Liste() != null);
        var gv = Alan<GridView>(form, "gvFis");
        gv.FocusedRowHandle = gv.GetRowHandle(Liste()!.FindIndex(g => g.FisId == fis.FisId));
        Sur(() => Liste()!.Single(g => g.FisId == fis.FisId).TeslimAlindi,
            ("GelenSevkiyatlarForm", f => Tikla(f, "btnTeslimAl")), YetkiliOnaylar, ("MesajForm", f => Tikla(f, "btnEvet")));

        Bekle(() => Alan<LabelControl>(form, "lblDurum").Text.StartsWith("✔"));
        // Once receipt succeeds, the receive button is disabled.
        Assert.False(Alan<SimpleButton>(form, "btnTeslimAl").Enabled);
        Assert.Equal(stok + 4, _servis.UrunlerAsync(2).Result.Single(u => u.StokId == 101).Stok);
        // The delivery report for location 1 today shows the branch user as receiver.
        var teslim = new RaporService(TestDb.Fabrika).TeslimAsync(DateTime.Today, DateTime.Today, 1).Result.Single(t => t.FisId == fis.FisId);
        Assert.Equal("Mehmet Şube", teslim.TeslimAlan);
    }
}
