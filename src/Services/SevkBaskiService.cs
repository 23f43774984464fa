using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using WelbeVan.Logging;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>
/// Sevk ve üretim belgelerinin baskısı. Tasarımlar exe klasörü altındaki tasarimlar klasöründe
/// XtraReport düzeni (.repx) olarak durur. Dosya adı tasarımın kodudur: "sevk-" / "uretim-" hangi
/// belge için, ardından "fis-" / "etiket-" ne basıldığı. Fiş belgenin kendisine bağlanır (satırlar
/// Satirlar'dan gelir), etiket her etiket için bir EtiketVerisi'ne.
/// Yazıcı, son tasarım ve adetler json klasöründeki yazdirma_ayarlari.json'da.
/// </summary>
public static class SevkBaskiService
{
    public const string DosyaAdi = "yazdirma_ayarlari.json";
    private const string Uzanti = ".repx";

    public static string Klasor => Path.Combine(AppContext.BaseDirectory, "tasarimlar");

    public static string AyarDosyasi => JsonKlasoru.Yol(DosyaAdi);

    // Hazır tasarımlar; Hazırlara Dön bunları ilk hâline yazar, kullanıcının eklediklerine dokunmaz.
    private static readonly (string Kod, string Ad, string Aciklama, Func<XtraReport> Duzen)[] Hazirlar =
    [
        ("sevk-fis-80-detayli", "Sevk 80 mm detaylı", "80 mm rulo fiş: her ürünün kodu, lotu, tepsileri ve talep eden mağaza; altta toplamlar ve imza yerleri.", () => Fis(detayli: true, uretim: false)),
        ("sevk-fis-80-ozet", "Sevk 80 mm özet", "80 mm rulo fiş: ürün başına tek satır ve toplamlar.", () => Fis(detayli: false, uretim: false)),
        ("sevk-etiket-40x60", "Sevk 40×60 etiket", "40×60 mm etiket: ürün, miktar, lot, şube ve sıra.", () => Etiket(uretim: false)),
        ("uretim-fis-80", "Üretim 80 mm fiş", "80 mm rulo fiş: üretim fişleri, ürünleri, miktarları ve lotları.", () => Fis(detayli: true, uretim: true)),
        ("uretim-etiket-40x60", "Üretim 40×60 tepsi etiketi", "40×60 mm tepsi etiketi: ürün, tepsinin miktarı, lot, üretim zamanı ve sıra.", () => Etiket(uretim: true)),
    ];

    // ------------------------------------------------------------------ tasarımlar

    /// <summary>Klasördeki tasarımlar (uretim verilirse yalnız o belgeninkiler); klasör boşsa hazırlar yazılır.</summary>
    public static List<BaskiTasarimi> Tasarimlar(bool? uretim = null)
    {
        // When the folder is missing or holds no .repx, the ready designs are written back without
        // overwriting. The files are listed again below because this first result is stale after
        // writing.
        if (!Directory.Exists(Klasor) || Directory.GetFiles(Klasor, "*" + Uzanti).Length == 0)
            VarsayilanlariHazirla(zorla: false);
        // Each file is fully loaded to read its DisplayName. The order is sevk before uretim, fiş
        // before etiket, then by name, because false sorts before true.
        return Directory.GetFiles(Klasor, "*" + Uzanti).Select(Oku)
            .Where(t => uretim is null || t.Uretim == uretim)
            .OrderBy(t => t.Uretim).ThenBy(t => t.Etiket).ThenBy(t => t.Ad).ToList();
    }

    /// <summary>Hazır tasarımları yazar; zorla değilse yalnız eksik olanları.</summary>
    public static void VarsayilanlariHazirla(bool zorla)
    {
        Directory.CreateDirectory(Klasor);
        foreach (var h in Hazirlar)
        {
            var yol = Path.Combine(Klasor, h.Kod + Uzanti);
            // With zorla, only the five ready codes are rewritten; files under other names are
            // never touched.
            if (!zorla && File.Exists(yol)) continue;
            using var rapor = h.Duzen();
            // DisplayName is saved in the layout, and Oku reads it back as the design's Ad.
            rapor.DisplayName = h.Ad;
            rapor.SaveLayoutToXml(yol);
        }
    }

    /// <summary>Aynı türdeki ilk hazır tasarımdan başlayan yeni tasarım.</summary>
    public static BaskiTasarimi YeniTasarim(bool etiket, string ad, bool uretim)
    {
        // Hazirlar covers all four (uretim, etiket) pairs, so First always finds one. For sevk fiş
        // this is the detailed layout.
        using var rapor = Hazirlar.First(h => Tur(h.Kod) == (uretim, etiket)).Duzen();
        rapor.DisplayName = ad;
        return YeniDosya(rapor, uretim, etiket);
    }

    public static BaskiTasarimi Kopyala(BaskiTasarimi t)
    {
        using var rapor = Yukle(t);
        rapor.DisplayName = t.Ad + " (kopya)";
        return YeniDosya(rapor, t.Uretim, t.Etiket);
    }

    /// <summary>
    /// The caller owns the returned report and must dispose it.
    /// </summary>
    public static XtraReport Yukle(BaskiTasarimi t)
    {
        var rapor = new XtraReport();
        rapor.LoadLayoutFromXml(t.Yol);
        return rapor;
    }

    private static BaskiTasarimi YeniDosya(XtraReport rapor, bool uretim, bool etiket)
    {
        // sevk-fis-1, sevk-fis-2 …: ilk boş numara.
        var onek = Path.Combine(Klasor, (uretim ? "uretim-" : "sevk-") + (etiket ? "etiket-" : "fis-"));
        // Picks the lowest free number: with sevk-fis-1 and sevk-fis-3 present, sevk-fis-2 is
        // used. Ready codes such as sevk-fis-80-detayli never collide with these.
        var yol = Enumerable.Range(1, int.MaxValue - 1).Select(i => onek + i + Uzanti).First(y => !File.Exists(y));
        // The folder may not exist yet, since YeniTasarim does not go through Tasarimlar first.
        Directory.CreateDirectory(Klasor);
        rapor.SaveLayoutToXml(yol);
        return Oku(yol);
    }

    private static BaskiTasarimi Oku(string yol)
    {
        var kod = Path.GetFileNameWithoutExtension(yol);
        var (uretim, etiket) = Tur(kod);
        using var rapor = new XtraReport();
        rapor.LoadLayoutFromXml(yol);
        return new BaskiTasarimi
        {
            Kod = kod, Yol = yol, Ad = rapor.DisplayName, Uretim = uretim, Etiket = etiket,
            Aciklama = Hazirlar.FirstOrDefault(h => h.Kod == kod).Aciklama
                ?? $"{(uretim ? "Üretim" : "Sevk")} {(etiket ? "etiketi" : "fişi")} ({kod}{Uzanti})",
        };
    }

    private static (bool Uretim, bool Etiket) Tur(string kod)
    {
        // The kind comes only from the file name, case-sensitively: "uretim-etiket-40x60" gives
        // (true, true), while "x" gives (false, false), i.e. a sevk fiş.
        var parca = kod.Split('-');
        return (parca[0] == "uretim", parca.Length > 1 && parca[1] == "etiket");
    }

    // ------------------------------------------------------------------ belge ve baskı

    /// <summary>Önizleme ve tasarımcı için örnek belge.</summary>
    public static SevkBelgesi OrnekBelge(bool uretim) => new()
    {
        Uretim = uretim, BelgeNo = uretim ? "UR-000124" : "SV-000457", Firma = "Örnek Fırın",
        Kaynak = "Merkez Üretim", Sube = uretim ? "" : "Kadıköy Şube", Personel = "Ayşe Yılmaz",
        Toplam = uretim ? 0 : 1842.50m,
        Satirlar =
        [
            new() { BelgeNo = uretim ? "UR-000124" : "", Kod = "M-0014", Urun = "Fıstıklı Baklava", Birim = "kg", Tartili = true,
                    Miktar = 7.65m, Tartimlar = [2.55m, 2.60m, 2.50m], Lot = "L2401-14", TalepEden = uretim ? "" : "Kadıköy" },
            new() { BelgeNo = uretim ? "UR-000125" : "", Kod = "M-0003", Urun = "Simit", Birim = "adet", Miktar = 120, Lot = "L2401-03" },
        ],
    };

    /// <summary>
    /// Raporun veri kaynağı. Fiş için belgenin kendisi. Etiket için her etikete bir satır: "sevk
    /// edilen kadar" kipinde her tepsiye bir (tartımı olmayan satıra tek), "sabit" kipinde her
    /// ürüne EtiketAdet tane, satırın tüm miktarıyla.
    /// </summary>
    public static object Veri(BaskiTasarimi t, SevkBelgesi belge, YazdirmaAyarlari ayar)
    {
        // A fiş binds to the whole document; its DataMember Satirlar repeats the detail band per
        // line, while header and footer fields read the document.
        if (!t.Etiket) return belge;
        // For example, tartımlar [2.55, 2.60, 2.50] give three labels of one tepsi each. In fixed
        // mode an EtiketAdet of 0 still gives one label, with the full 7.65.
        var parcalar = belge.Satirlar.SelectMany(s => ayar.EtiketModu == EtiketAdetModu.SatirBasinaSabit
                ? Enumerable.Repeat(s.Miktar, Math.Max(1, ayar.EtiketAdet))
                : s.Tartimlar.Count > 0 ? s.Tartimlar : [s.Miktar],
            (s, miktar) => (Satir: s, Miktar: miktar)).ToList();
        // Sira counts across the whole document, not per product: lines with 3 and 1 labels give
        // 1/4 … 4/4. A line's own BelgeNo, set on production lines, wins over the document's.
        return parcalar.Select((p, i) => new EtiketVerisi
        {
            Firma = belge.Firma, BelgeNo = p.Satir.BelgeNo is { Length: > 0 } no ? no : belge.BelgeNo, Tarih = belge.Tarih,
            Personel = belge.Personel, Kaynak = belge.Kaynak, Sube = belge.Sube,
            Urun = p.Satir.Urun, Kod = p.Satir.Kod, Lot = p.Satir.Lot, Birim = p.Satir.Birim, Miktar = p.Miktar,
            MiktarMetni = new SevkBelgeSatiri { Tartili = p.Satir.Tartili, Miktar = p.Miktar, Birim = p.Satir.Birim }.MiktarMetni,
            Sira = $"{i + 1}/{parcalar.Count}",
        }).ToList();
    }

    /// <summary>Tasarımı belgeyle doldurur; sayfalar oluşturulmuş döner.</summary>
    public static XtraReport Hazirla(BaskiTasarimi t, SevkBelgesi belge, YazdirmaAyarlari ayar)
    {
        var rapor = Yukle(t);
        rapor.DataSource = Veri(t, belge, ayar);
        rapor.CreateDocument();
        return rapor;
    }

    /// <summary>Fiş FisKopya kez basılır, etiketlerin sayısı veridedir. Gönderilen sayfa sayısını döner.</summary>
    public static int Yazdir(BaskiTasarimi t, SevkBelgesi belge, YazdirmaAyarlari ayar, string yazici)
    {
        using var rapor = Hazirla(t, belge, ayar);
        using var arac = new ReportPrintTool(rapor);
        // Labels go out once because their count is already in the data; a fiş goes out FisKopya
        // times, at least once, and the call results are summed.
        return Enumerable.Range(0, t.Etiket ? 1 : Math.Max(1, ayar.FisKopya)).Sum(_ => arac.Print(yazici));
    }

    public static string[] Yazicilar() => Printers.Installed;

    public static string VarsayilanYazici() => Printers.Default;

    // ------------------------------------------------------------------ ayarlar

    /// <summary>Okunamayan dosya yokmuş gibi sayılır; yazdırma ekranı varsayılanlarla açılır.</summary>
    public static YazdirmaAyarlari AyarYukle() => JsonDosyasi.Oku<YazdirmaAyarlari>(AyarDosyasi);

    /// <summary>Önce geçici dosyaya yazılır, sonra asıl dosyanın üzerine kopyalanır.</summary>
    public static void AyarKaydet(YazdirmaAyarlari ayar) => JsonDosyasi.Yaz(AyarDosyasi, ayar);

    // ------------------------------------------------------------------ hazır düzenler (ölçüler mm)

    private static XRLabel Yazi(string metin, float x, float y, float genislik, float punto = 8, bool kalin = false,
        StringAlignment hiza = StringAlignment.Near, float yukseklik = 0) =>
        new() { Text = metin, Left = x, Top = y, Width = genislik, Height = yukseklik > 0 ? yukseklik : punto * 0.5f + 0.5f,
                FontSize = punto, Bold = kalin, Alignment = hiza };

    private static Band Bant(BandKind tur, float yukseklik, params XRLabel[] yazilar) =>
        new() { Kind = tur, Height = yukseklik, Controls = [.. yazilar] };

    private static XtraReport Fis(bool detayli, bool uretim)
    {
        // Sizes are for 80 mm paper: X + G = 76 leaves 4 mm on each side, and Sag + SagG = 76
        // right-aligns the quantity column with the full width. A label's default height is punto
        // × 0.5 + 0.5, so 8 pt gives 4.5 mm.
        const float X = 4, G = 72, Sag = 50, SagG = 26;
        const StringAlignment Orta = StringAlignment.Center, Sona = StringAlignment.Far;
        var cizgi = new string('-', 60);
        var rapor = new XtraReport { PageWidth = 80, DataMember = nameof(SevkBelgesi.Satirlar) };
        rapor.Bands.Add(Bant(BandKind.ReportHeader, 36,
            Yazi("[Firma]", X, 2, G, 11, true, Orta),
            Yazi(uretim ? "ÜRETİM FİŞİ" : "SEVK FİŞİ", X, 9, G, 10, true, Orta),
            Yazi(uretim ? "İlk fiş: [BelgeNo]" : "Belge No: [BelgeNo]", X, 15, G),
            Yazi("Tarih: [Tarih:dd.MM.yyyy HH:mm]", X, 19.5f, G),
            Yazi(uretim ? "Üretim yeri: [Kaynak]" : "[Kaynak] → [Sube]", X, 24, G),
            Yazi("Personel: [Personel]", X, 28.5f, G),
            Yazi(cizgi, X, 33, G)));
        rapor.Bands.Add(detayli
            ? Bant(BandKind.Detail, 14,
                Yazi("[Urun]", X, 1, Sag - X, 9, true), Yazi("[MiktarMetni]", Sag, 1, SagG, 9, true, Sona),
                Yazi(uretim ? "Fiş: [BelgeNo]   Lot: [Lot]" : "[Kod]   Lot: [Lot]   [TalepEden]", X, 6, G, 7),
                Yazi("[TepsiMetni]", X, 10, G, 7))
            : Bant(BandKind.Detail, 5.5f, Yazi("[Urun]", X, 1, Sag - X), Yazi("[MiktarMetni]", Sag, 1, SagG, 8, false, Sona)));
        // The üretim footer is shorter because it has no amount, and its signature line moves up
        // to 10.
        rapor.Bands.Add(Bant(BandKind.ReportFooter, uretim ? 18 : 26,
            Yazi(cizgi, X, 0, G),
            Yazi("[ToplamMetni]", X, 4, G, 8, true),
            Yazi(uretim ? "" : "Tutar: [Toplam:#,0.00]", X, 9, G, 9, true),
            Yazi(uretim ? "Üreten" : "Teslim eden", X, uretim ? 10 : 16, 34, 8),
            Yazi(uretim ? "Kontrol" : "Teslim alan", 42, uretim ? 10 : 16, 34, 8, false, Sona)));
        return rapor;
    }

    private static XtraReport Etiket(bool uretim)
    {
        // Sizes are for a 40 mm wide label: X + G = 38 leaves 2 mm on each side.
        const float X = 2, G = 36;
        const StringAlignment Orta = StringAlignment.Center;
        var rapor = new XtraReport { PageWidth = 40, PageHeight = 60 };
        rapor.Bands.Add(Bant(BandKind.Detail, 60,
            Yazi("[Firma]", X, 2, G, 7, false, Orta),
            Yazi("[Urun]", X, 7, G, 11, true, Orta, 13),
            Yazi("[MiktarMetni]", X, 21, G, 14, true, Orta, 8),
            Yazi("Lot: [Lot]", X, 31, G, 8, false, Orta),
            Yazi(uretim ? "Üretim: [Tarih:dd.MM.yyyy HH:mm]" : "Sevk: [Tarih:dd.MM.yyyy]", X, 36, G, 7, false, Orta),
            Yazi(uretim ? "[Kaynak]" : "→ [Sube]", X, 41, G, 8, true, Orta),
            Yazi("[BelgeNo]", X, 53, 22, 7), Yazi("[Sira]", 24, 52, 14, 9, true, StringAlignment.Far)));
        return rapor;
    }
}
