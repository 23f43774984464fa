/*
 * Serves the dispatch screens: it lists branches, products and open request lines, creates and
 * accepts dispatch slips, and reports slips in transit and newly arrived. Every query is built by
 * concatenating constant SQL fragments: the K common table expression, the Yolda predicate, and
 * the FisBasligi header followed by FisKatilimlari. Values are passed as Dapper parameters, and
 * each call opens and disposes its own connection inside Task.Run. The prepared list lives only in
 * a local JSON file through the static ListeYukle and ListeKaydet. For notifications,
 * SonTeslimIdAsync and SonGelenSevkIdAsync give starting ids, and YeniTeslimlerAsync and
 * GelenSevklerAsync return only rows above a given id.
 */
using System.Data;
using System.Text.Json;
using Dapper;
using WelbeVan.Data;
using WelbeVan.Logging;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>
/// Lokasyona sevk: şubeler, ürünler, açık talep kalemleri, sevk fişi (FIS_TURU 13) ve şubenin
/// teslim alması (WF_SEVK_FISI_OLUSTUR / WF_SEVK_ONAYLA), yoldakiler, gelenler ve bildirimler.
/// Hazırlanan liste json/sevk_listesi.json'da durur.
/// </summary>
public sealed class SevkService
{
    /// <summary>
    /// File name only; Yol resolves it under the JSON folder, and both ListeYukle and ListeKaydet
    /// go through Yol.
    /// </summary>
    public const string DosyaAdi = "sevk_listesi.json";

    /// <summary>Onay kaydı olmayan aktif sevk fişi yoldadır.</summary>
    private const string Yolda = """
        F.FIS_TURU = 13 AND ISNULL(F.AKTIF, 1) = 1
          AND NOT EXISTS (SELECT 1 FROM ONAYLANAN_LOKASYON_FISLERI O WHERE O.FIS_CIKIS = F.ID)
        """;

    /// <summary>
    /// Kaynaktan istenen açık talep kalemleri; Gonderilen ve Stok LokasyonTalepService'teki gibi
    /// talep biriminde (taban miktar / CARPAN). Kalanı sıfırdan büyük satır açıktır.
    /// </summary>
    private const string AcikKalemler = """
        WITH K AS (
            SELECT D.ID AS TalepDetayId, T.ID AS TalepId, T.TARIH AS Tarih, T.LOKASYON AS SubeId,
                   ISNULL(C.AD, '') AS Personel, D.STOK AS StokId, D.STOK_BIRIM AS BirimId,
                   ISNULL(S.KOD, '') AS Kod, ISNULL(S.AD, '') AS Ad, ISNULL(B.AD, '') AS Birim,
                   ISNULL(NULLIF(SSB.CARPAN, 0), 1) AS Carpan,
                   ISNULL(D.MIKTAR, 0)
                     - ISNULL((SELECT SUM(X.MIKTAR_FIS) FROM FIS_DETAY_BELGE_DETAY X WHERE X.BELGE_DETAY = D.ID), 0)
                       / ISNULL(NULLIF(SSB.CARPAN, 0), 1) AS Kalan,
                   ISNULL((SELECT SUM(FD.MIKTAR_GIRIS - FD.MIKTAR_CIKIS) FROM FIS_DETAY FD
                           WHERE FD.STOK = D.STOK AND FD.LOKASYON = T.HANGI_LOKASYONDAN
                             AND FD.FATRALANDIRILMIS_IRSALIYEMI = 0), 0)
                     / ISNULL(NULLIF(SSB.CARPAN, 0), 1) AS Stok
            FROM LOKASYONTALEP_DETAY D
            JOIN LOKASYONTALEP T            ON T.ID = D.LOKASYONTALEP
            LEFT JOIN CARI C                ON C.ID = T.PERSONEL
            LEFT JOIN STOK S                ON S.ID = D.STOK
            LEFT JOIN STOK_BIRIM B          ON B.ID = D.STOK_BIRIM
            LEFT JOIN STOK_STOK_BIRIM SSB   ON SSB.STOK = D.STOK AND SSB.STOK_BIRIM = D.STOK_BIRIM
            WHERE T.ID > 0 AND ISNULL(T.AKTIF, 1) = 1 AND T.HANGI_LOKASYONDAN = @Kaynak)
        """;

    /// <summary>Satılan ürünler (ticari mal, hazır mamul, yarı mamul) varsayılan birimlerinde, kaynaktaki stokla.</summary>
    private const string UrunSorgusu = """
        SELECT S.ID AS StokId, ISNULL(VB.STOK_BIRIM, 0) AS BirimId, ISNULL(S.KOD, '') AS Kod, ISNULL(S.AD, '') AS Ad,
               ISNULL(B.AD, '') AS Birim, ISNULL(NULLIF(SSB.CARPAN, 0), 1) AS Carpan,
               ISNULL((SELECT SUM(FD.MIKTAR_GIRIS - FD.MIKTAR_CIKIS) FROM FIS_DETAY FD
                       WHERE FD.STOK = S.ID AND FD.LOKASYON = @Kaynak AND FD.FATRALANDIRILMIS_IRSALIYEMI = 0), 0)
                 / ISNULL(NULLIF(SSB.CARPAN, 0), 1) AS Stok
        FROM STOK S
        LEFT JOIN VARSAYILAN_STOK_STOK_BIRIM VB ON VB.STOK = S.ID
        LEFT JOIN STOK_BIRIM B                  ON B.ID = VB.STOK_BIRIM
        LEFT JOIN STOK_STOK_BIRIM SSB           ON SSB.STOK = S.ID AND SSB.STOK_BIRIM = VB.STOK_BIRIM
        WHERE S.STOK_CINSI IN (1, 2, 3) AND ISNULL(S.AKTIF, 1) = 1
        """;

    /// <summary>Sevk fişinin başlığı: gönderen/şube adları, gönderen personel, kalem sayısı.</summary>
    private const string FisBasligi = """
        SELECT F.ID AS FisId, F.ID AS Id, ISNULL(F.BELGENO, '') AS BelgeNo, F.FIS_TARIHI AS Tarih,
               ISNULL(LK.AD, '') AS Kaynak, ISNULL(LK.AD, '') AS Gonderen, ISNULL(LS.AD, '') AS Sube,
               ISNULL(C.AD, '') AS Personel, ISNULL(F.ACIKLAMA, '') AS Aciklama, ISNULL(F.GENELTOPLAM, 0) AS Toplam,
               (SELECT COUNT(*) FROM FIS_DETAY D WHERE D.FIS = F.ID) AS KalemSayisi
        """;

    /// <summary>
    /// FROM clause whose aliases F, LK, LS and C are the ones FisBasligi's columns use, so the
    /// header must always be followed by this fragment. GelenSevkiyatlarAsync inserts extra columns
    /// between the two, which works only because FisBasligi ends in its select list. LK is the
    /// sending location (F.LOKASYON) and LS the receiving one (F.KARSI_LOKASYON). NULLIF turns a
    /// personnel id of 0 into no match, leaving the name empty.
    /// </summary>
    private const string FisKatilimlari = """
        FROM FIS F
        LEFT JOIN LOKASYON LK   ON LK.ID = F.LOKASYON
        LEFT JOIN LOKASYON LS   ON LS.ID = F.KARSI_LOKASYON
        LEFT JOIN CARI C        ON C.ID = NULLIF(F.CARI_PERSONEL, 0)
        """;

    /// <summary>
    /// Supplies both the connections and the command timeout used by every query here, and is
    /// passed on to LokasyonAyarService in SubelerAsync.
    /// </summary>
    private readonly ISqlConnectionFactory _fabrika;

    public SevkService(ISqlConnectionFactory fabrika) => _fabrika = fabrika;

    private static string Yol => JsonKlasoru.Yol(DosyaAdi);

    /// <summary>
    /// Runs the query synchronously on a thread-pool thread. ToList materialises every row before
    /// the using block disposes the connection.
    /// </summary>
    private Task<List<T>> Sorgula<T>(string sql, object? param = null) => Task.Run(() =>
    {
        using var baglanti = _fabrika.Olustur();
        return baglanti.Query<T>(sql, param, commandTimeout: _fabrika.KomutZamanAsimi).ToList();
    });

    /// <summary>
    /// ExecuteScalar reads the first column of the first row. A NULL or an empty result becomes
    /// default(T), which is null for string? and 0 for the numeric callers.
    /// </summary>
    private Task<T> Tekil<T>(string sql, object? param = null) => Task.Run(() =>
    {
        using var baglanti = _fabrika.Olustur();
        return baglanti.ExecuteScalar<T>(sql, param, commandTimeout: _fabrika.KomutZamanAsimi);
    });

    /// <summary>Hazırlanan liste; dosya yoksa ya da okunamazsa boş yeni liste.</summary>
    public static SevkListesi ListeYukle() => JsonDosyasi.Oku<SevkListesi>(Yol);

    /// <summary>Her düzenlemede çağrılır; yazılamazsa yalnız günlüğe yazar.</summary>
    public static void ListeKaydet(SevkListesi liste)
    {
        // Failure is only logged, so an unsaved edit is lost silently and the on-screen list stays
        // as it is.
        try { JsonDosyasi.Yaz(Yol, liste); }
        catch (Exception ex) { Log.Hata("Sevk", "Sevk listesi kaydedilemedi", ex, new { Yol }); }
    }

    /// <summary>
    /// Satış yeri olan lokasyonlar (Ayarlar > Lokasyonlar), kaynağın kendisi hariç; açık talep
    /// kalemi ve yoldaki sevk sayılarıyla.
    /// </summary>
    public async Task<List<SevkSube>> SubelerAsync(long kaynak)
    {
        // The location list comes from the settings service, using the same connection factory.
        var lokasyonlar = await new LokasyonAyarService(_fabrika).LokasyonlarAsync();
        // Counts open request lines per requesting branch for this source. The tuple is filled by
        // column position (SubeId, then COUNT), and a branch with no open lines has no entry at
        // all.
        var acik = (await Sorgula<(long Sube, int Sayi)>(AcikKalemler + " SELECT K.SubeId, COUNT(*) FROM K WHERE K.Kalan > 0 GROUP BY K.SubeId",
            new { Kaynak = kaynak })).ToDictionary(x => x.Sube, x => x.Sayi);
        // Counts slips from this source that are still in transit, grouped by destination.
        var yolda = (await Sorgula<(long Sube, int Sayi)>("SELECT F.KARSI_LOKASYON, COUNT(*) FROM FIS F WHERE " + Yolda +
            " AND F.LOKASYON = @Kaynak GROUP BY F.KARSI_LOKASYON", new { Kaynak = kaynak })).ToDictionary(x => x.Sube, x => x.Sayi);
        // A location absent from either dictionary gets 0 through GetValueOrDefault. Only
        // locations whose role is Satis or UretimVeSatis are kept, and the source itself is always
        // excluded.
        return LokasyonAyarService.Gecerli(lokasyonlar, LokasyonAyarService.Yukle(), kaynak)
            .Where(l => l.Id != kaynak && l.Rol is LokasyonRolu.Satis or LokasyonRolu.UretimVeSatis)
            .Select(l => new SevkSube
            {
                Id = l.Id, Ad = l.Ad,
                AcikKalem = acik.GetValueOrDefault(l.Id), Yoldaki = yolda.GetValueOrDefault(l.Id)
            })
            .ToList();
    }

    /// <summary>
    /// Stock is shown in the product's default unit, as the base quantity divided by CARPAN, where
    /// a CARPAN of 0 or NULL counts as 1. For example, 120 in base units with CARPAN 12 shows as
    /// 10.
    /// </summary>
    public Task<List<SevkUrun>> UrunlerAsync(long kaynak)
        => Sorgula<SevkUrun>(UrunSorgusu + " ORDER BY S.AD", new { Kaynak = kaynak });

    /// <summary>
    /// Barkod tablosunda arar; 13 haneli 27'li tartım barkodunda ürün ilk 7 hanedir
    /// (üretim ekranındaki gibi).
    /// </summary>
    public async Task<SevkUrun?> BarkodAsync(string barkod, long kaynak)
    {
        // For example, "2712345000123" gives the short code "2712345". Any other length or prefix
        // keeps the whole barcode.
        var kisa = barkod.Length == 13 && barkod.StartsWith("27") ? barkod[..7] : barkod;
        // UrunSorgusu already has a WHERE clause, so the filter is appended with AND. Matching
        // either the full or the short code also finds a 27-prefixed barcode that is stored in
        // full.
        var urunler = await Sorgula<SevkUrun>(UrunSorgusu +
            " AND EXISTS (SELECT 1 FROM STOK_BARKOD X WHERE X.STOK = S.ID AND X.BARKOD IN (@Barkod, @Kisa))",
            new { Kaynak = kaynak, Barkod = barkod, Kisa = kisa });
        // Null when no product matches. If several match, the query sets no order for which one
        // comes first.
        return urunler.FirstOrDefault();
    }

    /// <summary>Ürün → kaynakta en son üretilen lot (FIS_TURU 24, üretilen satır).</summary>
    public async Task<Dictionary<long, string>> SonLotlarAsync(long kaynak)
    {
        // ROW_NUMBER numbers each product's produced lines newest first, by slip date and then by
        // detail id. Keeping SN = 1 leaves one lot per product, and lines with an empty or NULL
        // lot are never considered.
        var lotlar = await Sorgula<(long Stok, string Lot)>("""
            SELECT X.Stok, X.Lot FROM (
                SELECT D.STOK AS Stok, D.PARTINO AS Lot,
                       ROW_NUMBER() OVER (PARTITION BY D.STOK ORDER BY F.FIS_TARIHI DESC, D.ID DESC) AS SN
                FROM FIS F
                JOIN FIS_DETAY D ON D.FIS = F.ID
                WHERE F.FIS_TURU = 24 AND ISNULL(F.AKTIF, 1) = 1 AND D.URETILENMI = 1
                  AND F.LOKASYON = @Kaynak AND ISNULL(D.PARTINO, '') <> '') X
            WHERE X.SN = 1
            """, new { Kaynak = kaynak });
        // After the SN = 1 filter each Stok occurs once, so ToDictionary meets no duplicate key.
        return lotlar.ToDictionary(x => x.Stok, x => x.Lot);
    }

    /// <summary>
    /// Remaining quantity is the requested amount minus delivered base units over CARPAN, because
    /// division binds first. For example, 5 boxes requested, 24 units delivered and CARPAN 12 give
    /// Kalan = 5 − 2 = 3. SELECT * maps the K columns onto SevkTalepKalemi by name, oldest request
    /// first.
    /// </summary>
    public Task<List<SevkTalepKalemi>> TalepKalemleriAsync(long kaynak, long subeId)
        => Sorgula<SevkTalepKalemi>(AcikKalemler + " SELECT * FROM K WHERE K.SubeId = @Sube AND K.Kalan > 0 ORDER BY K.Tarih, K.TalepDetayId",
            new { Kaynak = kaynak, Sube = subeId });

    /// <summary>Bu işlem koduyla kesilmiş sevk fişinin numarası; yoksa null.</summary>
    public Task<string?> DahaOnceKesilenBelgeAsync(string kod)
        => Tekil<string?>("SELECT TOP 1 BELGENO FROM FIS WHERE FIS_TURU = 13 AND CHARINDEX(@Isaret, ACIKLAMA) > 0 ORDER BY ID DESC",
            new { Isaret = "[" + kod + "]" });

    /// <summary>
    /// Sevk fişini WF_SEVK_FISI_OLUSTUR keser: satırlar tek JSON parametresiyle gider, belge
    /// serisi ayarlardaki SevkSeri'dir. Aynı kodla kesilmiş fiş varsa yenisi yazılmaz (Tekrar).
    /// </summary>
    public Task<SevkSonuc> FisOlusturAsync(long kaynak, long subeId, List<SevkSatiri> satirlar, string aciklama, string kod)
    {
        // Only these six fields are sent, serialised on the calling thread before the work moves
        // to the pool. The property names stay as they are in SevkSatiri.
        var json = JsonSerializer.Serialize(satirlar.Select(s => new { s.StokId, s.BirimId, s.Miktar, s.Carpan, s.Lot, s.TalepDetayId }));
        return Task.Run(() =>
        {
            using var baglanti = _fabrika.Olustur();
            // Personel is the signed-in user's Cari, or 0 when nobody is signed in. The duplicate
            // check looks for "[" + kod + "]" in ACIKLAMA, the same marker
            // DahaOnceKesilenBelgeAsync searches for. QuerySingle throws unless the procedure
            // returns exactly one row.
            return baglanti.QuerySingle<SevkSonuc>("dbo.WF_SEVK_FISI_OLUSTUR", new
            {
                Kaynak = kaynak, Sube = subeId, Personel = AppState.Kullanici?.Cari ?? 0,
                Seri = AppState.Config.SevkSeri, Aciklama = aciklama, Kod = kod, Satirlar = json
            }, commandType: CommandType.StoredProcedure, commandTimeout: _fabrika.KomutZamanAsimi);
        });
    }

    /// <summary>Şubenin teslim alması: WF_SEVK_ONAYLA giriş fişini yazar; giriş fişinin numarasını döner.</summary>
    public Task<string> OnaylaAsync(long fisId) => Task.Run(() =>
    {
        using var baglanti = _fabrika.Olustur();
        // QuerySingle throws unless the procedure returns exactly one value row.
        return baglanti.QuerySingle<string>("dbo.WF_SEVK_ONAYLA", new { FisId = fisId, Personel = AppState.Kullanici?.Cari ?? 0 },
            commandType: CommandType.StoredProcedure, commandTimeout: _fabrika.KomutZamanAsimi);
    });

    /// <summary>
    /// A null kaynak lists in-transit slips from every source, oldest first.
    /// </summary>
    public Task<List<YoldakiSevk>> YoldakilerAsync(long? kaynak)
        => Sorgula<YoldakiSevk>(FisBasligi + " " + FisKatilimlari + " WHERE " + Yolda +
            " AND (@Kaynak IS NULL OR F.LOKASYON = @Kaynak) ORDER BY F.FIS_TARIHI", new { Kaynak = kaynak });

    /// <summary>
    /// Uses the same predicate as YoldakilerAsync, returning only the count.
    /// </summary>
    public Task<int> YoldakiSayisiAsync(long? kaynak)
        => Tekil<int>("SELECT COUNT(*) FROM FIS F WHERE " + Yolda + " AND (@Kaynak IS NULL OR F.LOKASYON = @Kaynak)", new { Kaynak = kaynak });

    /// <summary>
    /// Counts by destination rather than by source, for the receiving branch.
    /// </summary>
    public Task<int> GelenYoldakiSayisiAsync(long hedef)
        => Tekil<int>("SELECT COUNT(*) FROM FIS F WHERE " + Yolda + " AND F.KARSI_LOKASYON = @Hedef", new { Hedef = hedef });

    /// <summary>
    /// Hedefe gelen sevkler: teslim bekleyenler her zaman, teslim alınanlar başlangıçtan beri
    /// çıkanlar (başlangıç yoksa hiçbiri). Teslim alan, giriş fişinin personelidir.
    /// </summary>
    public Task<List<GelenSevkiyat>> GelenSevkiyatlarAsync(long hedef, DateTime? baslangic)
        => Sorgula<GelenSevkiyat>(FisBasligi + " " + """
            , CAST(CASE WHEN G.ID IS NULL THEN 0 ELSE 1 END AS BIT) AS TeslimAlindi, G.FIS_TARIHI AS TeslimTarihi,
              ISNULL(G.BELGENO, '') AS GirisBelgeNo, ISNULL(GC.AD, '') AS TeslimAlan
            """ + " " + FisKatilimlari + " " + """
            OUTER APPLY (SELECT TOP 1 FIS_GIRIS FROM ONAYLANAN_LOKASYON_FISLERI WHERE FIS_CIKIS = F.ID ORDER BY ID DESC) O
            LEFT JOIN FIS G     ON G.ID = O.FIS_GIRIS
            LEFT JOIN CARI GC   ON GC.ID = NULLIF(G.CARI_PERSONEL, 0)
            WHERE F.FIS_TURU = 13 AND ISNULL(F.AKTIF, 1) = 1 AND F.KARSI_LOKASYON = @Hedef
              AND (G.ID IS NULL OR F.FIS_TARIHI >= @Baslangic)
            ORDER BY F.FIS_TARIHI DESC
            """, new { Hedef = hedef, Baslangic = baslangic });

    /// <summary>
    /// Lines come back in insertion order. Miktar is the slip's own quantity (MIKTAR_FIS) in the
    /// line's unit, not in the base unit.
    /// </summary>
    public Task<List<GelenSevkSatiri>> FisSatirlariAsync(long fisId)
        => Sorgula<GelenSevkSatiri>("""
            SELECT ISNULL(S.KOD, '') AS Kod, ISNULL(S.AD, '') AS Urun, ISNULL(D.MIKTAR_FIS, 0) AS Miktar,
                   ISNULL(B.AD, '') AS Birim, ISNULL(D.PARTINO, '') AS Lot, ISNULL(D.TUTAR, 0) AS Tutar
            FROM FIS_DETAY D
            LEFT JOIN STOK S        ON S.ID = D.STOK
            LEFT JOIN STOK_BIRIM B  ON B.ID = D.STOK_BIRIM
            WHERE D.FIS = @FisId
            ORDER BY D.ID
            """, new { FisId = fisId });

    // ---- bildirim eşikleri -------------------------------------------

    public Task<long> SonTeslimIdAsync()
        => Tekil<long>("SELECT ISNULL(MAX(ID), 0) FROM ONAYLANAN_LOKASYON_FISLERI");

    /// <summary>
    /// The maximum includes inactive type 13 slips and is 0 when there are none. GelenSevklerAsync
    /// then returns only slips with a higher F.ID.
    /// </summary>
    public Task<long> SonGelenSevkIdAsync()
        => Tekil<long>("SELECT ISNULL(MAX(ID), 0) FROM FIS WHERE FIS_TURU = 13");

    /// <summary>sonId'den sonraki teslim onayları; kaynak verilmişse yalnız oradan çıkan sevkler.</summary>
    public Task<List<SevkTeslim>> YeniTeslimlerAsync(long sonId, long? kaynak)
        => Sorgula<SevkTeslim>("""
            SELECT O.ID AS Id, ISNULL(F.BELGENO, '') AS BelgeNo, ISNULL(L.AD, '') AS Sube, ISNULL(C.AD, '') AS TeslimAlan,
                   (SELECT COUNT(*) FROM FIS_DETAY D WHERE D.FIS = F.ID) AS KalemSayisi
            FROM ONAYLANAN_LOKASYON_FISLERI O
            JOIN FIS F          ON F.ID = O.FIS_CIKIS
            LEFT JOIN FIS G     ON G.ID = O.FIS_GIRIS
            LEFT JOIN LOKASYON L ON L.ID = F.KARSI_LOKASYON
            LEFT JOIN CARI C    ON C.ID = NULLIF(G.CARI_PERSONEL, 0)
            WHERE O.ID > @SonId AND F.FIS_TURU = 13 AND (@Kaynak IS NULL OR F.LOKASYON = @Kaynak)
            ORDER BY O.ID
            """, new { SonId = sonId, Kaynak = kaynak });

    /// <summary>sonId'den sonra hedefe çıkmış sevk fişleri.</summary>
    public Task<List<GelenSevk>> GelenSevklerAsync(long sonId, long hedef)
        => Sorgula<GelenSevk>(FisBasligi + " " + FisKatilimlari + " " + """
            WHERE F.ID > @SonId AND F.FIS_TURU = 13 AND ISNULL(F.AKTIF, 1) = 1 AND F.KARSI_LOKASYON = @Hedef
            ORDER BY F.ID
            """, new { SonId = sonId, Hedef = hedef });
}
