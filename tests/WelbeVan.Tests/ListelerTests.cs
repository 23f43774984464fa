/*
 * Drives the list and report screens against the demo database and checks the calculations behind
 * them. Each screen test opens a form through Ac, which shows the form and waits until its private
 * _hazir flag is true. Controls are then found by name with Bul and clicked. Modal windows are
 * answered through Sur, imported from UretimeBaslaTests, which takes a completion condition plus
 * pairs of a form type name and the action to run on that form. Tests that write JSON records
 * delete them in finally blocks, so the next test starts from the same files.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraTab;
using WelbeVan.Forms;
using WelbeVan.Models;
using WelbeVan.Services;
using static WelbeVan.Tests.UretimeBaslaTests;

namespace WelbeVan.Tests;

/// <summary>Liste ve rapor ekranları, SQL Server stand-in'indeki demo verisiyle, Xvfb altında.</summary>
public class ListelerTests
{
    /// <summary>
    /// The static constructor loads the demo data once for the whole class, before the first
    /// instance is built.
    /// </summary>
    static ListelerTests() => TestDb.DemoyuYukle();

    public ListelerTests()
    {
        // xUnit creates one instance per test, so app state is rebuilt from the shared test config
        // and the form context is set up before every test.
        AppState.Baslat(new ConfigService(TestDb.ConfigYolu));
        FormBaglaminiKur();
    }

    [Fact]
    public void Raporlarin_her_sekmesi_demo_verisini_gosterir_ve_yazdirilir()
    {
        AppState.Kullanici = new Kullanici { Cari = 10, AdSoyad = "Ayşe Usta" };
        // Writes one approval record so the report data has an entry for today; the finally block
        // removes the file again.
        OnayKayitService.Yaz(new OnayKaydi { IslemAd = "Plan dışı üretim", Sonuc = "Onaylandı", Isteyen = "Ayşe Usta" });
        // Directory.CreateDirectory returns the folder whether or not it already existed. The
        // current page count is taken first, so the final assertion only counts pages added by
        // this print.
        var yazici = Directory.CreateDirectory(Printers.Folder(Printers.Default));
        int sayfa = yazici.GetFiles("page-*.png").Length;
        try
        {
            using var form = Ac(new RaporlarForm());
            // The last-seven-days range is applied before the tabs are visited.
            Bul<SimpleButton>(form, "btnSon7Gun").PerformClick();
            var sekmeler = Bul<XtraTabControl>(form, "tabRaporlar");
            foreach (XtraTabPage s in sekmeler.TabPages)
            {
                sekmeler.SelectedTabPage = s;
                var gv = (GridView)((GridControl)s.Controls[0]).MainView!;
                Bekle(() => gv.RowCount > 0);
                // The failure message carries lblDurum's text, so a tab that stays empty reports
                // the screen's own status message.
                Assert.True(gv.RowCount > 0, s.Text + ": " + Bul<LabelControl>(form, "lblDurum").Text);
                // Reflection on the first row's type checks that every column's FieldName exists
                // as a property, so a column bound to a missing property fails here.
                var tur = gv.GetRow(0)!.GetType();
                Assert.All(gv.Columns, k => Assert.NotNull(tur.GetProperty(k.FieldName)));
            }
            // Clicks print on the report form. On the print preview it then presses the toolbar
            // button whose text is Yazdır and closes the preview.
            Sur(() => true, ("RaporlarForm", f => Bul<SimpleButton>(f, "btnYazdir").PerformClick()), ("PrintPreviewFormEx", p =>
            {
                ((PrintPreviewFormEx)p).MainMenu.Items.OfType<ToolStripButton>().First(b => b.Text == "Yazdır").PerformClick();
                p.Close();
            }));
            Assert.True(yazici.GetFiles("page-*.png").Length > sayfa);   // sayfa sayısı o anki lotlara göre
        }
        finally
        {
            // Removes the approval records file written at the start of the test.
            File.Delete(JsonKlasoru.Yol(OnayKayitService.DosyaAdi));
            AppState.Kullanici = null;
        }
    }

    [Fact]
    public void Plan_satirlari_Uretime_Baslaya_bir_kez_gider_onaysiz_siparis_yetkisiz_kalir()
    {
        // The start-production file is deleted before and after, so ListeYukle sees only the rows
        // added by the clicks below.
        File.Delete(UretimeBaslaService.DosyaYolu);
        try
        {
            using var form = Ac(new UretimPlanListesiForm());
            Bekle(() => Bul<GridControl>(form, "gridSatir").MainView is GridView { RowCount: 3 });
            for (int i = 0; i < 2; i++)
                Sur(() => true, ("UretimPlanListesiForm", f => Bul<SimpleButton>(f, "btnUret").PerformClick()),
                    ("MesajForm", f => Bul<SimpleButton>(f, "btnTamam").PerformClick()),   // onaysız sipariş: yetki yok
                    ("MesajForm", f => Bul<SimpleButton>(f, "btnHayir").PerformClick()));  // Üretime Başla açılmasın
            Assert.Equal([(310L, 35m), (311L, 100m)], UretimeBaslaService.ListeYukle().Select(s => (s.PlanDetayId!.Value, s.Hedef!.Value)));
        }
        finally
        {
            File.Delete(UretimeBaslaService.DosyaYolu);
            File.Delete(JsonKlasoru.Yol(OnayKayitService.DosyaAdi));
        }
    }

    [Theory]
    [InlineData(typeof(UretimListesiForm))]
    [InlineData(typeof(UretimPlanListesiForm))]
    [InlineData(typeof(UretimSurecTakibiForm))]
    [InlineData(typeof(LokasyonTalepListesiForm))]
    [InlineData(typeof(RaporlarForm))]
    public void Tarih_dugmeleri_araligi_kurar_ters_aralik_duzeltilir(Type ekran)
    {
        // Each listed screen is built through its parameterless constructor and waited on with Ac.
        using var form = Ac((Form)Activator.CreateInstance(ekran)!);
        // Only screens that have an rgAsama radio group get it set; on the others Find returns
        // nothing and the step is skipped.
        if (form.Controls.Find("rgAsama", true).SingleOrDefault() is RadioGroup asama) asama.EditValue = 0L;   // Tümü: tarihler açılır
        var (bas, bit) = (Bul<DateEdit>(form, "dtBaslangic"), Bul<DateEdit>(form, "dtBitis"));
        var bugun = DateTime.Today;
        // Expected ranges are derived from today. On the 15th, btnBuAy gives AddDays(1 - 15),
        // which is the 1st through today. btnSon7Gun spans six days back plus today, seven days in
        // all.
        foreach (var (dugme, ilk, son) in new[] { ("btnBugun", bugun, bugun), ("btnDun", bugun.AddDays(-1), bugun.AddDays(-1)),
                     ("btnSon7Gun", bugun.AddDays(-6), bugun), ("btnBuAy", bugun.AddDays(1 - bugun.Day), bugun) })
        {
            Bul<SimpleButton>(form, dugme).PerformClick();
            Assert.Equal((ilk, son), (bas.EditValue, bit.EditValue));
        }
        // After btnBuAy the range ends today, so a start of today+3 lies past the end and the end
        // must move to it. An end ten days back then drags the start with it.
        bas.EditValue = bugun.AddDays(3);       // değiştirilen uç kazanır, öteki ona çekilir
        Assert.Equal(bugun.AddDays(3), bit.EditValue);
        bit.EditValue = bugun.AddDays(-10);
        Assert.Equal(bugun.AddDays(-10), bas.EditValue);
    }

    /// <summary>
    /// Inactive gives Kapatıldı whatever the counts. Two items with none open give Karşılandı, and
    /// one open of two gives Kısmen karşılandı.
    /// </summary>
    [Theory]
    [InlineData(false, 2, 0, true, "Kapatıldı")]
    [InlineData(true, 2, 0, true, "Karşılandı ✔")]
    [InlineData(true, 0, 0, false, "Bekliyor")]             // kalemsiz talep karşılanmış sayılmaz
    [InlineData(true, 2, 1, true, "Kısmen karşılandı")]
    public void Talep_durumu(bool aktif, int kalem, int acik, bool gonderim, string beklenen) =>
        Assert.Equal(beklenen, new LokasyonTalepOzet { Aktif = aktif, KalemSayisi = kalem, AcikKalem = acik, Gonderim = gonderim }.Durum);

    [Theory]
    // Siparişe göre: şube siparişi sevkle değil üretimle karşılanır; bugünkü plan hepsini karşılar.
    [InlineData(1, true, "M001 10 5 0 0 Sevk et|M002 30 0 0 0 Planda var|M003 40 0 0 0 Planda var")]
    // Stoğa göre: stok siparişi karşılar, kalan fazla şubeye sevk edilir.
    [InlineData(1, false, "M001 0 3 0 0 Sevk et|M002 10 0 0 0 Planda var|M003 40 20 0 0 Sevk et")]
    // Planı olmayan yer: ihtiyaç üretilir; reçetedeki yarı mamul (şerbet) bir alt seviyede üretilir.
    [InlineData(2, true, "M001 0 0 5 0 Üretilecek|M003 40 0 40 0 Üretilecek|Y001 0 0 1 1 Üretilecek")]
    public void Bekleyen_ihtiyac_siparis_stok_plan_ve_recete_zinciriyle_hesaplanir(long yer, bool sipariseGore, string beklenen)
    {
        // Eşzamanlı: async test xunit'i başka iş parçacığına taşır, ardından gelen ekran testleri orada sürer.
        var liste = Task.Run(() => new UretimIhtiyacService(TestDb.Fabrika).HesaplaAsync(yer,
            [new GecerliLokasyon { Id = 1, Ad = "MERKEZ ÜRETİM", Rol = LokasyonRolu.Uretim },
             new GecerliLokasyon { Id = 2, Ad = "KADIKÖY ŞUBE", Rol = LokasyonRolu.Satis, Besleyen = 1 }], sipariseGore)).GetAwaiter().GetResult();
        // Items are sorted by code and flattened to code, from-order, shipped, to-produce, level
        // and status. The 0.# format drops trailing zeros, so 40.0 prints as 40.
        Assert.Equal(beklenen, string.Join("|", liste.OrderBy(i => i.Kod)
            .Select(i => $"{i.Kod} {i.Siparisten:0.#} {i.Sevk:0.#} {i.Uretilecek:0.#} {i.Seviye} {i.Durum}")));
    }

    /// <summary>
    /// The quantities are 30 unapproved, 20 unaccepted and 10 both. Both permissions give 0
    /// blocked; blocking only unapproved gives 30; blocking both gives 30 + 20 − 10 = 40.
    /// </summary>
    [Theory]
    [InlineData(true, true, 0)]
    [InlineData(false, true, 30)]
    [InlineData(false, false, 40)]      // hem onaysız hem kabulsüz 10 bir kez düşülür
    public void Bekleyen_yetkisiz_siparis_payi(bool onaysizIzni, bool kabulsuzIzni, decimal beklenen) =>
        Assert.Equal(beklenen, new UretimIhtiyaci { OnaysizSiparis = 30, KabulsuzSiparis = 20, OnaysizKabulsuzSiparis = 10 }
            .EngelliSiparis(onaysizIzni, kabulsuzIzni));

    [Fact]
    public void Bant_panosu_yenilenemeyince_hatayi_sonraki_saniyelerde_de_gosterir()
    {
        // Points the connection at a catalog named YOK, so every refresh of the board fails.
        AppState.Config.ConnectionString = new Microsoft.Data.SqlClient.SqlConnectionStringBuilder(AppState.Config.ConnectionString)
            { InitialCatalog = "YOK" }.ConnectionString;
        // Shown directly rather than through Ac, so nothing waits for a ready flag.
        using var form = new BantPanosuForm();
        form.Show();
        var altBaslik = Bul<LabelControl>(form, "lblAltBaslik");
        Bekle(() => altBaslik.Text.StartsWith("✖"));
        // After the first error appears, the test waits 2.5 more seconds so later refresh cycles
        // run. The label must still start with the failure text instead of being overwritten.
        var son = DateTime.Now.AddSeconds(2.5);
        Bekle(() => DateTime.Now > son);

        Assert.StartsWith("✖ Yenilenemedi", altBaslik.Text);
    }

    /// <summary>Ekranı açar ve ilk yüklemesinin bitmesini bekler.</summary>
    private static T Ac<T>(T form) where T : Form
    {
        form.Show();
        // Polls the form's private _hazir field until it turns true.
        Bekle(() => Alan<bool>(form, "_hazir"));
        return form;
    }

    /// <summary>
    /// Searches the whole control tree. Single throws if the name is missing or matches more than
    /// one control, and the cast throws on a wrong type.
    /// </summary>
    private static T Bul<T>(Control kok, string ad) where T : Control => (T)kok.Controls.Find(ad, true).Single();
}
