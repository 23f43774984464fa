/*
 * Drives the settings form by reading its private fields and calling its private methods, under a
 * live message loop. The constructor copies the sample config.xml into a unique temp folder and
 * starts AppState on that copy, so saves land there. Dispose deletes the json files the panels
 * write, clears YetkiService's static cached setting and removes the folder. The tests cover
 * rollback when saving fails after config.xml is written, validation that blocks saving and names
 * the offending tab, and parsing of dara weights.
 */
using System.Collections;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using WelbeVan.Forms;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Tests;

/// <summary>
/// Ayarlar ekranı stand-in'de, Xvfb altında: config.xml stand-in'inkinin geçici bir kopyası, json
/// dosyaları testten sonra silinir.
/// </summary>
public class AyarlarTests : IDisposable
{
    /// <summary>
    /// A new GUID-named folder per test instance keeps repeated or parallel runs from sharing one
    /// config file.
    /// </summary>
    private readonly string _config = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ayarlar-" + Guid.NewGuid())).FullName, "config.xml");

    public AyarlarTests()
    {
        File.Copy(TestDb.ConfigYolu, _config);
        AppState.Baslat(new ConfigService(_config));
    }

    public void Dispose()
    {
        foreach (var yol in new[] { HizliTusService.DosyaYolu, HazirNotService.DosyaYolu, YetkiService.DosyaYolu, LokasyonAyarService.DosyaYolu })
            File.Delete(yol);
        // YetkiService keeps its setting in a static field; nulling it makes the next test load
        // from disk instead of reusing this test's value.
        typeof(YetkiService).GetField("_ayar", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, null);
        Directory.Delete(Path.GetDirectoryName(_config)!, true);
    }

    /// <summary>config.xml yazıldıktan sonra hata veren ayar servisi: dosya yazılmış, bellekteki ayar geri alınmalı.</summary>
    private sealed class YazipHataVeren(IConfigService ic) : IConfigService
    {
        public string DosyaYolu => ic.DosyaYolu;
        public AppConfig Config => ic.Config;
        public AppConfig Yukle() => ic.Yukle();
        /// <summary>
        /// Writes through the wrapped service first and only then throws, so the file already holds
        /// the new values while the form sees a failure.
        /// </summary>
        public void Kaydet() { ic.Kaydet(); throw new IOException("disk dolu"); }
    }

    /// <summary>
    /// Bundles the five settings the form edits so one equality compares a whole before-and-after
    /// state.
    /// </summary>
    private static (string, bool, bool, bool, string) Ozet(AppConfig c) =>
        (c.BelgeSeri, c.UretimSonrasiYazdir, c.BildirimAjani, c.BildirimTiklaAc, c.GuncellemeAdresi);

    [Fact]
    public void Kaydet_yazdigini_program_geri_okur_yazilamazsa_bellekteki_ayar_geri_doner()
    {
        // Snapshot of the in-memory config before editing, used later to prove the failed save
        // restored it.
        var once = Ozet(AppState.Config);
        using var form = Ac(new YazipHataVeren(AppState.ConfigService));
        Alan<TextEdit>(form, "txtBelgeSeri").Text = "TST-";
        foreach (var ad in new[] { "chkUretimYazdir", "chkBildirimAjani", "chkBildirimTikla" })
            Alan<CheckEdit>(form, ad).Checked ^= true;
        Alan<TextEdit>(form, "txtGuncellemeAdres").Text = "http://127.0.0.1:9/";
        Ekle(Alan<HizliTusPaneli>(form, "hizliTusPaneli"), "_daralar", ("Ad", "Tepsi"), ("Kg", 0.2m));
        Ekle(Alan<NotlarPaneli>(form, "notlarPaneli"), "_notlar", ("Not", "Az şekerli"));

        Tikla(form, "btnKaydet");

        // After the failure the label reports it and a fresh read of config.xml shows the edited
        // values, but AppState.Config equals the snapshot again. The dara and note json files
        // still keep their new entries, so they are not rolled back with the config.
        Assert.StartsWith("Ayarlar kaydedilemedi", Alan<LabelControl>(form, "lblDurum").Text);
        Assert.Equal(("TST-", !once.Item2, !once.Item3, !once.Item4, "http://127.0.0.1:9/"), Ozet(new ConfigService(_config).Yukle()));
        Assert.Equal(once, Ozet(AppState.Config));
        Assert.Equal(("Tepsi", 0.2m), HizliTusService.Yukle().Daralar.Select(d => (d.Ad, d.Kg)).Single());
        Assert.Contains("Az şekerli", HazirNotService.Yukle());
    }

    /// <summary>
    /// Each row breaks one rule: a dara row with an empty name, a named dara row left at its
    /// default weight of zero, a blank name on the first group, or every location set to a sales
    /// place. The test expects that message, the matching tab selected, and config.xml unchanged
    /// byte for byte.
    /// </summary>
    [Theory]
    [InlineData("dara:", "Dara tuşlarında adı boş satır var.", "tabHizliTus")]
    [InlineData("dara:Tepsi", "Dara tuşlarının ağırlığı sıfırdan büyük olmalı", "tabHizliTus")]
    [InlineData("grup", "Grup adı boş olamaz.", "tabHizliTus")]
    [InlineData("lokasyon", "Lokasyonlar: satış yeri var ama hiç üretim yeri yok.", "tabLokasyonlar")]
    public void Kaydet_hizli_tus_ve_lokasyon_kurallarina_uymayani_yazmaz(string bozulan, string hata, string sekme)
    {
        var icerik = File.ReadAllText(_config);
        using var form = Ac(new YazipHataVeren(AppState.ConfigService));
        var (tuslar, lokasyonlar) = (Alan<HizliTusPaneli>(form, "hizliTusPaneli"), Alan<LokasyonlarPaneli>(form, "lokasyonlarPaneli"));
        // Closing any open grid editor commits pending cell edits before the test changes the
        // bound lists directly.
        Alan<GridView>(tuslar, "gvGruplar").CloseEditor();
        Alan<GridView>(lokasyonlar, "gvLokasyon").CloseEditor();
        if (bozulan.StartsWith("dara:")) Ekle(tuslar, "_daralar", ("Ad", bozulan.Substring(5)));
        if (bozulan == "grup") Ayarla(Alan<IList>(tuslar, "_gruplar")[0]!, ("Ad", " "));
        if (bozulan == "lokasyon")
            foreach (var s in Alan<IList>(lokasyonlar, "_satirlar"))
                Ayarla(s!, ("Rol", "Satış yeri"));

        Tikla(form, "btnKaydet");

        Assert.StartsWith(hata, Alan<LabelControl>(form, "lblDurum").Text);
        Assert.Equal(sekme, Alan<XtraTabControl>(form, "tabAyarlar").SelectedTabPage.Name);
        Assert.Equal(icerik, File.ReadAllText(_config));
    }

    /// <summary>
    /// KgCoz accepts a comma or a dot as the decimal mark and an optional "KG" suffix: "0,2" and
    /// "0.200" both give 0.2, and "2 KG" gives 2. Out-of-range values such as 1000 or -1 give null.
    /// </summary>
    [Theory]
    [InlineData("0,2", 0.2)]
    [InlineData("2 KG", 2.0)]
    [InlineData("0.200", 0.2)]
    [InlineData("1000", null)]
    [InlineData("-1", null)]
    public void Dara_kilogrami_virgul_nokta_ve_kg_ile_yazilir(string metin, double? kg) =>
        Assert.Equal((decimal?)kg, (decimal?)typeof(HizliTusPaneli).GetMethod("KgCoz", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, [metin]));

    // ---- pencere sürücü ----

    /// <summary>Formu açar, listeler, hızlı tuşlar ve lokasyonlar yüklenene dek bekler.</summary>
    private static AyarlarForm Ac(IConfigService ayarlar)
    {
        UretimeBaslaTests.FormBaglaminiKur();
        var form = new AyarlarForm(ayarlar);
        form.Show();
        // The form loads its lists, locations and recipes asynchronously. The wait ends when all
        // three are ready, or silently at Bekle's 60-second limit, in which case later assertions
        // fail instead.
        Bekle(() => Alan<bool>(form, "_listelerYuklendi") && Alan<bool>(Alan<LokasyonlarPaneli>(form, "lokasyonlarPaneli"), "_yuklendi")
                    && Alan<System.Collections.ICollection>(Alan<HizliTusPaneli>(form, "hizliTusPaneli"), "_receteler").Count > 0);
        return form;
    }

    /// <summary>Panelin listesine değerleri verilmiş yeni bir satır ekler.</summary>
    private static void Ekle(object panel, string liste, params (string, object)[] degerler)
    {
        var l = Alan<IList>(panel, liste);
        // The new row's type comes from the list's generic argument, so that type needs a
        // parameterless constructor and public properties with the given names.
        var satir = Activator.CreateInstance(l.GetType().GetGenericArguments()[0])!;
        Ayarla(satir, degerler);
        l.Add(satir);
    }

    private static void Ayarla(object satir, params (string Ad, object Deger)[] degerler)
    {
        foreach (var (ad, deger) in degerler) satir.GetType().GetProperty(ad)!.SetValue(satir, deger);
    }

    private static void Bekle(Func<bool> kosul)
    {
        var son = DateTime.Now.AddSeconds(60);
        // Pumps the message queue between polls so work posted back to the UI thread can run; a
        // timeout just returns without an error.
        while (!kosul() && DateTime.Now < son) { Application.DoEvents(); Thread.Sleep(10); }
    }

    /// <summary>
    /// Reads a non-public instance field by name through reflection; a missing name throws at the
    /// null-forgiving cast.
    /// </summary>
    private static T Alan<T>(object o, string ad) =>
        (T)o.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(o)!;

    /// <summary>
    /// Calls Control.OnClick through reflection, which raises the button's Click handlers the same
    /// way a real click would.
    /// </summary>
    private static void Tikla(Form f, string ad) =>
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(Alan<SimpleButton>(f, ad), [EventArgs.Empty]);
}
