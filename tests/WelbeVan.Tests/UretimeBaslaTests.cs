/*
 * Drives the production start form end to end and unit-tests how rows split into pool parts. The
 * fact builds the shared fixture, installs the procedures, and points the app at the fixture
 * location and the TST- serial. It allows insufficient raw material and seeds the saved list with
 * a plan row. It then scripts the windows: two barcode weighings, a counted plan row, a note, and
 * the produce-to-pool action with its prompts, and reads the results back from the database and
 * files. Sur, Bekle, Alan, Cagir and Tikla make up a small driver: it polls on a WinForms timer
 * for the named window to be on top and reaches private fields, methods and clicks by reflection.
 */
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Dapper;
using DevExpress.XtraEditors;
using WelbeVan.Forms;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Tests;

/// <summary>
/// Üretime Başla ekranı stand-in'de, Xvfb altında: açılan pencereler sırayla sürülür.
/// </summary>
public class UretimeBaslaTests
{
    [Fact]
    public void Barkodla_tartilir_plan_satiri_sayilir_uret_havuza_atar_kesilmis_fisi_tekrar_kesmez()
    {
        // The plan line asks for 10 units of the fixture recipe.
        using var k = new UretimFisiTests.Kurulum(); // lokasyon, bugünkü plan: Sütlaç reçetesinden 10 adet
        var lok = k.Lokasyon;
        SakliYordamService.OlusturAsync(TestDb.Config).GetAwaiter().GetResult();
        // Started after the procedures exist; the config is then overridden so slips go to the
        // fixture location under the TST- serial.
        AppState.Baslat(new ConfigService(TestDb.ConfigYolu));
        (AppState.Config.VarsayilanLokasyon, AppState.Config.BelgeSeri) = (lok, "TST-");
        AppState.Kullanici = new Kullanici { Cari = 10, AdSoyad = "Ayşe Usta" };
        YetkiService.Kaydet(new YetkiAyarlari { Varsayilan = { [nameof(YetkiIslemi.YetersizHammadde)] = YetkiSeviyesi.Serbest } });
        File.Delete(SevkHavuzService.DosyaYolu);
        File.Delete(UretimeBaslaService.DosyaYolu);
        // Seeds the saved list, so the form opens with the plan row for 10 Sütlaç.
        UretimeBaslaService.ListeyeEkle([new() { ReceteId = k.Recete, StokId = 101, Urun = "Sütlaç", Birim = "ADET", Hedef = 10, PlanDetayId = k.PlanDetay, Kaynak = "Plan" }]);
        try
        {
            FormBaglaminiKur();
            using var form = new UretimeBaslaForm();
            form.Show();
            var liste = Alan<BindingList<UretimSatiri>>(form, "_liste");
            // Waits until the form has loaded its plan products after Show, before any step runs.
            Bekle(() => Alan<HashSet<long>>(form, "_planUrunleri").Count > 0);
            string? oncekiBelge = null;

            // Ends once the list is empty, which happens after the produce action has issued its
            // slips.
            Sur(() => liste.Count == 0,
                ("UretimeBaslaForm", f => Cagir(f, "BarkodOkundu", "2710001000000")), // 13 hane: ürün ilk 7 haneden, dara 150 g
                ("TartimForm", f => Tikla(f, "3", "btnTamam")),
                ("UretimeBaslaForm", f => Cagir(f, "BarkodOkundu", "2710001")),
                ("TartimForm", f => Tikla(f, "1", ".", "1", "5", "btnTamam")),           // aynı reçetenin satırına eklenir
                ("UretimeBaslaForm", f =>
                {
                    // Önceki bir ÜRET baklava satırının fişini kesmiş, sonra yarıda kalmış olsun.
                    oncekiBelge = UretimeBaslaService.FisOlusturAsync(TestDb.Fabrika, new UretimFisiIstegi
                        { ReceteId = 200, Lokasyon = lok, UretimMiktari = 3.85m, KodPc = 1, Kullanici = 10, Seri = "TST-", Aciklama = $"[{liste[1].Id}]" })
                        .GetAwaiter().GetResult().BelgeNo;
                    // The slip issued just above carries the baklava row's id in brackets, so the
                    // produce step finds it and reuses that document instead of issuing again.
                    // Focusing row 0 lets btnTart ask for a count for the Sütlaç row.
                    Alan<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gvListe").FocusedRowHandle = 0;
                    Tikla(f, "btnTart");
                }),
                ("SayiGirisForm", f => Tikla(f, "1", "0", "btnTamam")),
                ("UretimeBaslaForm", f => Tikla(f, "btnNot")),
                ("UretimNotuForm", f => { Alan<MemoEdit>(f, "memoNot").Text = "Acil"; Tikla(f, "btnKaydet"); }),
                ("UretimeBaslaForm", f => Tikla(f, "btnUretHavuz")),
                ("MesajForm:Yetersiz hammadde", f => Tikla(f, "btnEvet")),               // Serbest: yalnız sorulur
                ("MesajForm:Üret + Sevk Havuzu", f => Tikla(f, "btnEvet")),
                ("SevkYazdirForm", f => Tikla(f, "btnKapat")));

            // Selects produced detail lines at the fixture location, ordered by id, so the
            // pre-issued baklava slip comes first.
            using var c = TestDb.Fabrika.Olustur();
            var fisler = c.Query<(string BelgeNo, string Aciklama, long Personel, long Proje, decimal Miktar)>("""
                SELECT F.BELGENO, F.ACIKLAMA, F.CARI_PERSONEL, F.PROJE, D.MIKTAR_GIRIS FROM FIS F
                JOIN FIS_DETAY D ON D.FIS = F.ID AND D.URETILENMI = 1 WHERE F.LOKASYON = @lok AND F.FIS_TURU = 24 ORDER BY F.ID
                """, new { lok }).ToList();
            Assert.Equal(2, fisler.Count); // baklavanın fişi ikinci kez kesilmedi
            var sutlac = fisler[1];
            // The note, the 10-character hex operation code and the plan marker appear in that
            // order.
            Assert.Matches($@"^Acil \[[0-9A-F]{{10}}\] \[P:{k.PlanDetay}\]$", sutlac.Aciklama);
            Assert.Equal((10L, 75916L, 10m), (sutlac.Personel, sutlac.Proje, sutlac.Miktar));
            Assert.Equal(10m, new UretimPlanService(TestDb.Fabrika).SatirlarAsync(k.Plan).Result.Single().Uretilen);
            // Each weighing loses the 0.15 kg tare: 3 gives 2.85 and 1.15 gives 1, totalling the
            // 3.85 issued earlier. The counted Sütlaç row is one part of 10.
            Assert.Equal([(1m, oncekiBelge!), (2.85m, oncekiBelge!), (10m, sutlac.BelgeNo)],
                SevkHavuzService.Yukle().Select(p => (p.Miktar, p.BelgeNo)).OrderBy(p => p.Miktar));                // tartılan her tepsi ayrı parça
            Assert.Empty(UretimeBaslaService.ListeYukle());
        }
        finally
        {
            File.Delete(SevkHavuzService.DosyaYolu);
            File.Delete(UretimeBaslaService.DosyaYolu);
            File.Delete(YetkiService.DosyaYolu);
            // Clearing the static _ayar cache makes later readers load the defaults again instead
            // of this test's Serbest setting.
            typeof(YetkiService).GetField("_ayar", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, null);
            AppState.Kullanici = null;
        }
    }

    [Theory]
    [InlineData(true, "2.5 3.1", 5.6, "2.5 3.1")] // tartımlar miktarı tutuyor: her tepsi bir parça
    [InlineData(true, "2.5 3.1", 6, "6")]         // miktar elle değişmiş: tek parça
    [InlineData(false, "3 4", 7, "7")]            // sayılan satır: tek parça
    public void Havuz_parcalari_tartimlari_ancak_toplam_tutarsa_boler(bool tartili, string tartimlar, double miktar, string parcalar)
    {
        // When weighed, 2.5 + 3.1 = 5.6 matches the quantity and yields two parts. A quantity of 6
        // does not match and yields one part, and a counted row always gives one part. The private
        // static HavuzParcalari is called with document URT-1 and lot L1.
        var satir = new UretimSatiri { Tartili = tartili, Miktar = (decimal)miktar, Tartimlar = tartimlar.Split(' ').Select(t => decimal.Parse(t, CultureInfo.InvariantCulture)).ToList() };
        var sonuc = (List<SevkHavuzParcasi>)typeof(UretimeBaslaForm).GetMethod("HavuzParcalari", BindingFlags.NonPublic | BindingFlags.Static)!
            .Invoke(null, [satir, "URT-1", "L1"])!;
        Assert.Equal(parcalar, string.Join(" ", sonuc.Select(p => p.Miktar.ToString(CultureInfo.InvariantCulture))));
        Assert.All(sonuc, p => Assert.Equal(("URT-1", "L1"), (p.BelgeNo, p.Lot)));
        // Part ids are the row id plus a 1-based suffix.
        Assert.Equal(satir.Id + "-1", sonuc[0].Id);
    }

    // ---- pencere sürücü ----

    /// <summary>
    /// Application.Run'daki gibi await'ten sonrası bu iş parçacığında sürsün. Mono'nun
    /// WindowsFormsSynchronizationContext'i her şeyi ilk kurulduğu iş parçacığındaki tek bir denetime
    /// gönderir; başka bir test pencereyi havuz iş parçacığında açtıysa o denetim buraya alınır.
    /// </summary>
    internal static void FormBaglaminiKur()
    {
        // Creating the handle binds the control to this thread. The ?. means that where the
        // private field does not exist, only the new context is installed.
        var denetim = new Control();
        denetim.CreateControl();
        typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, denetim);
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
    }

    /// <summary>
    /// Adımları sırayla, adı geçen pencere en üstte açıkken çalıştırır ("Tür" ya da "Tür:Başlık");
    /// hepsi bitip koşul sağlanınca döner.
    /// </summary>
    internal static void Sur(Func<bool> bitti, params (string Pencere, Action<Form> Adim)[] adimlar)
    {
        var kuyruk = new Queue<(string Pencere, Action<Form> Adim)>(adimlar);
        int suren = 0, acik = Application.OpenForms.Count; // başka testlerden kalan pencereler de sayılır
        using var zamanlayici = new System.Windows.Forms.Timer { Interval = 50 };
        zamanlayici.Tick += (_, _) =>
        {
            // Penceresi kapanmış bir adım hâlâ sürüyorsa (açan kod devam ediyor) bitmesi beklenir.
            if (kuyruk.Count == 0 || suren > Application.OpenForms.Count - acik) return;
            // The last open form is taken as the one on top.
            var ust = Application.OpenForms.Cast<Form>().Last();
            var (pencere, adim) = kuyruk.Peek();
            // Matches either the type name alone or the type name, a colon and the caption, such
            // as MesajForm:Yetersiz hammadde.
            if (pencere != ust.GetType().Name && pencere != ust.GetType().Name + ":" + ust.Text) return;
            // Dequeued before running, so a later tick cannot start the same step twice.
            kuyruk.Dequeue();
            // Adım yeni bir pencere açıp beklerken zamanlayıcı durmasın diye sonradan çalışır.
            ust.BeginInvoke((Action)(() => { suren++; try { adim(ust); } finally { suren--; } }));
        };
        zamanlayici.Start();
        // Waits until every step has run, every form opened since the start has closed, and the
        // caller's condition holds. If that takes more than 60 s, the next assertion fails and
        // names the steps left.
        Bekle(() => kuyruk.Count == 0 && Application.OpenForms.Count == acik && bitti());
        Assert.Empty(kuyruk.Select(a => a.Pencere));
    }

    internal static void Bekle(Func<bool> kosul)
    {
        // Pumps messages while waiting, so timers, BeginInvoke calls and modal windows keep
        // running on this thread. It returns silently after 60 s, leaving callers to assert.
        var son = DateTime.Now.AddSeconds(60);
        while (!kosul() && DateTime.Now < son) { Application.DoEvents(); Thread.Sleep(10); }
    }

    /// <summary>
    /// Reads a private instance field by name; a wrong name fails at the null-forgiving
    /// dereference.
    /// </summary>
    internal static T Alan<T>(object o, string ad) =>
        (T)o.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(o)!;

    /// <summary>
    /// Invokes a private instance method; any exception it throws arrives wrapped in
    /// TargetInvocationException.
    /// </summary>
    internal static void Cagir(Form f, string metot, params object[] degerler) =>
        f.GetType().GetMethod(metot, BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(f, degerler);

    /// <summary>"btn…" alanındaki düğmeye, diğerlerinde formun numpad tuşuna basar.</summary>
    internal static void Tikla(Form f, params string[] tuslar)
    {
        foreach (var t in tuslar)
        {
            // Numpad keys are found by caption among the panel's SimpleButtons, and First throws
            // when no key has that text.
            Control d = t.StartsWith("btn") ? Alan<SimpleButton>(f, t)
                : Alan<NumpadPaneli>(f, "numpad").Controls.OfType<SimpleButton>().First(b => b.Text == t);
            // Invokes the protected OnClick, so the button's Click handlers run.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(d, [EventArgs.Empty]);
        }
    }
}
