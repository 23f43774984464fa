/*
 * Builds read-only reports over production and shipment records from SQL text constants. Most
 * production queries interpolate the shared Fisler fragment, which applies the date window, the
 * active flag and the optional location filter. Ekle inserts extra joins into that fragment before
 * a query runs. Most report methods run through Sorgula, which widens the date range to whole days
 * and runs Dapper on a thread-pool task. Several methods then add computed fields after the query:
 * percentage shares within the result, a share of the busiest hour, or week-over-week change.
 */
using Dapper;
using WelbeVan.Data;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>
/// Günlük / Ürün / Personel özetleri; salt okunur SELECT'ler. Adet = birimi KG içermeyen
/// satırlar (adet/paket/m/m²).
/// </summary>
public sealed class RaporService
{
    /// <summary>
    /// Every query here asks this factory for its connection and takes its command timeout from it.
    /// </summary>
    private readonly ISqlConnectionFactory _fabrika;

    private const string Fisler = """
        FROM FIS F
        JOIN FIS_DETAY D ON D.FIS = F.ID
        LEFT JOIN STOK_BIRIM B ON B.ID = D.STOK_BIRIM
        WHERE F.FIS_TURU = 24 AND ISNULL(F.AKTIF, 1) = 1
          AND F.FIS_TARIHI >= @Baslangic AND F.FIS_TARIHI < @BitisSonrasi
          AND (@Lokasyon IS NULL OR F.LOKASYON = @Lokasyon)
        """;
    /// <summary>
    /// Kg and Adet split each line's MIKTAR_GIRIS so that it lands in exactly one of the two. When
    /// the unit join finds no row, B.AD is NULL and the LIKE test is not true, so the first CASE
    /// gives 0 and the second counts the quantity as Adet.
    /// </summary>
    private const string Kg = "CASE WHEN B.AD LIKE N'%kg%' THEN D.MIKTAR_GIRIS ELSE 0 END";
    private const string Adet = "CASE WHEN B.AD LIKE N'%kg%' THEN 0 ELSE D.MIKTAR_GIRIS END";
    /// <summary>Haftanın Pazartesi'si — DATEFIRST'ten bağımsız; ERP ayarlı olsa da kayma olmasın.</summary>
    private const string HaftaBasi = "DATEADD(DAY, -((DATEPART(WEEKDAY, F.FIS_TARIHI) + @@DATEFIRST - 2) % 7), CAST(F.FIS_TARIHI AS DATE))";

    /// <summary>
    /// Üretim planı özeti. Plan, aynı ürünü birden çok kez satırlayabiliyor; önce tekilleştirilir,
    /// sonra tamamlanan fişler eklenir — join'lenseydi üretim katlanırdı.
    /// </summary>
    private const string PlanSorgusu = """
        WITH P AS (
            SELECT CAST(PL.TARIH AS DATE) AS Tarih, PL.LOKASYON, R.STOK, MIN(R.KOD) AS ReceteKod,
                   MIN(R.STOK_BIRIM) AS StokBirim, SUM(ISNULL(D.MIKTAR, 0) + ISNULL(D.EK_MIKTAR, 0)) AS Planlanan
            FROM URETIM_PLAN PL
            JOIN URETIM_PLAN_DETAY D ON D.URETIM_PLAN = PL.ID
            JOIN RECETE R            ON R.ID = D.FK_RECETE
            WHERE ISNULL(PL.AKTIF, 1) = 1
              AND PL.TARIH >= @Baslangic AND PL.TARIH < @BitisSonrasi
              AND (@Lokasyon IS NULL OR PL.LOKASYON = @Lokasyon)
            GROUP BY CAST(PL.TARIH AS DATE), PL.LOKASYON, R.STOK)
        SELECT P.Tarih, P.ReceteKod, ISNULL(S.KOD, '') AS Kod, ISNULL(S.AD, '') AS Urun, ISNULL(B.AD, '') AS Birim,
               ISNULL(L.AD, '') AS Lokasyon, P.Planlanan,
               ISNULL((SELECT SUM(FD.MIKTAR_GIRIS) FROM FIS F JOIN FIS_DETAY FD ON FD.FIS = F.ID
                       WHERE F.FIS_TURU = 24 AND ISNULL(F.AKTIF, 1) = 1 AND FD.URETILENMI = 1 AND FD.STOK = P.STOK
                         AND F.LOKASYON = P.LOKASYON
                         AND F.FIS_TARIHI >= P.Tarih AND F.FIS_TARIHI < DATEADD(DAY, 1, P.Tarih)), 0) AS Uretilen
        FROM P
        LEFT JOIN STOK S        ON S.ID = P.STOK
        LEFT JOIN STOK_BIRIM B  ON B.ID = P.StokBirim
        LEFT JOIN LOKASYON L    ON L.ID = P.LOKASYON
        ORDER BY P.Tarih, S.AD
        """;

    /// <summary>Açık siparişler — RP_SIPARIS_DURUM'dan; RP_DONUSTU=0 ve kalan > 0.</summary>
    internal const string SiparisSorgusu = """
        SELECT D.STOK AS StokId, D.LOKASYON AS LokasyonId,
               S.TERMIN_TARIHI AS Termin, ISNULL(S.BELGENO, '') AS BelgeNo, ISNULL(C.AD, '') AS Musteri,
               CAST(ISNULL(S.ONAYLI, 0) AS BIT) AS Onayli, ISNULL(BD.AD, '') AS BelgeDurumu,
               ISNULL(ST.KOD, '') AS Kod, ISNULL(ST.AD, '') AS Urun, ISNULL(B.AD, '') AS Birim,
               D.HMIKTAR_FIS + D.HMIKTAR_BEDELSIZ AS Siparis, D.HTESLIM + D.HTESLIM_BEDELSIZ AS Teslim,
               ISNULL((SELECT SUM(V.MIKTAR) FROM STOK_MIKTAR_STOK_LOKASYON V
                       WHERE V.STOK = D.STOK AND V.LOKASYON = D.LOKASYON), 0) AS Stok,
               ISNULL(L.AD, '') AS Lokasyon
        FROM RP_SIPARIS_DURUM D
        JOIN SIPARIS S                          ON S.ID = D.SIPARIS
        LEFT JOIN CARI C                        ON C.ID = D.CARI
        LEFT JOIN STOK ST                       ON ST.ID = D.STOK
        LEFT JOIN VARSAYILAN_STOK_STOK_BIRIM VB ON VB.STOK = D.STOK
        LEFT JOIN STOK_BIRIM B                  ON B.ID = VB.STOK_BIRIM
        LEFT JOIN BELGE_DURUM BD                ON BD.ID = S.BELGE_DURUM
        LEFT JOIN LOKASYON L                    ON L.ID = D.LOKASYON
        WHERE D.SIPARIS_TURU = 2 AND D.RP_DONUSTU = 0 AND ISNULL(D.AKTIF, 1) = 1 AND ISNULL(S.AKTIF, 1) = 1
          AND ISNULL(S.BELGE_DURUM, 0) <> 3   -- Red Edildi
          AND D.HMIKTAR_FIS + D.HMIKTAR_BEDELSIZ - D.HTESLIM - D.HTESLIM_BEDELSIZ > 0
          AND (@Lokasyon IS NULL OR D.LOKASYON = @Lokasyon)
          AND (@TerminSonu IS NULL OR S.TERMIN_TARIHI < @TerminSonu)
        ORDER BY S.TERMIN_TARIHI, S.BELGENO
        """;

    /// <summary>
    /// Rows are grouped by the name of the fiş's KARSI_LOKASYON, returned as Sube, together with
    /// product and unit. A fiş counts as delivered when its ID appears as FIS_CIKIS in
    /// ONAYLANAN_LOKASYON_FISLERI. The DISTINCT subquery stops several approval rows from
    /// multiplying detail lines. TeslimMiktar plus YoldaMiktar adds up to Miktar, for example 40 +
    /// 10 = 50.
    /// </summary>
    private const string SevkSorgusu = """
        SELECT ISNULL(L.AD, '') AS Sube, ISNULL(S.AD, '') AS Urun, ISNULL(B.AD, '') AS Birim,
               COUNT(DISTINCT F.ID) AS FisSayisi,
               SUM(D.MIKTAR_FIS) AS Miktar,
               SUM(CASE WHEN O.FIS_CIKIS IS NOT NULL THEN D.MIKTAR_FIS ELSE 0 END) AS TeslimMiktar,
               SUM(CASE WHEN O.FIS_CIKIS IS NULL THEN D.MIKTAR_FIS ELSE 0 END) AS YoldaMiktar,
               SUM(ISNULL(D.TUTAR, 0)) AS Tutar
        FROM FIS F
        JOIN FIS_DETAY D ON D.FIS = F.ID
        LEFT JOIN (SELECT DISTINCT FIS_CIKIS FROM ONAYLANAN_LOKASYON_FISLERI) O ON O.FIS_CIKIS = F.ID
        LEFT JOIN LOKASYON L    ON L.ID = F.KARSI_LOKASYON
        LEFT JOIN STOK S        ON S.ID = D.STOK
        LEFT JOIN STOK_BIRIM B  ON B.ID = D.STOK_BIRIM
        WHERE F.FIS_TURU = 13 AND ISNULL(F.AKTIF, 1) = 1
          AND F.FIS_TARIHI >= @Baslangic AND F.FIS_TARIHI < @BitisSonrasi
          AND (@Lokasyon IS NULL OR F.LOKASYON = @Lokasyon)
        GROUP BY L.AD, S.AD, B.AD
        ORDER BY L.AD, S.AD
        """;

    /// <summary>
    /// Gonderilen divides the linked MIKTAR_FIS total by the unit's CARPAN, with a missing or zero
    /// CARPAN treated as 1. For example, 24 sent with CARPAN 12 gives 2. Eksik adds only positive
    /// shortfalls, so a line asking for 10 that received 12 adds 0, not -2. OrtSaat averages only
    /// lines that have an IlkSevk; 90 minutes becomes 1.5. The location filter uses
    /// HANGI_LOKASYONDAN, while grouping uses T.LOKASYON.
    /// </summary>
    private const string TalepSorgusu = """
        WITH K AS (
            SELECT T.ID AS TalepId, T.TARIH, T.LOKASYON AS Sube, D.STOK, D.STOK_BIRIM,
                   ISNULL(D.MIKTAR, 0) AS Istenen,
                   ISNULL((SELECT SUM(X.MIKTAR_FIS) FROM FIS_DETAY_BELGE_DETAY X WHERE X.BELGE_DETAY = D.ID), 0)
                     / ISNULL(NULLIF(SSB.CARPAN, 0), 1) AS Gonderilen,
                   (SELECT MIN(COALESCE(FC.FIS_TARIHI, F.FIS_TARIHI))
                    FROM FIS_DETAY_BELGE_DETAY X
                    JOIN FIS F ON F.ID = X.FIS
                    LEFT JOIN ONAYLANAN_LOKASYON_FISLERI O ON O.FIS_GIRIS = F.ID
                    LEFT JOIN FIS FC ON FC.ID = O.FIS_CIKIS
                    WHERE X.BELGE_DETAY = D.ID) AS IlkSevk
            FROM LOKASYONTALEP T
            JOIN LOKASYONTALEP_DETAY D ON D.LOKASYONTALEP = T.ID
            LEFT JOIN STOK_STOK_BIRIM SSB ON SSB.STOK = D.STOK AND SSB.STOK_BIRIM = D.STOK_BIRIM
            WHERE T.ID > 0 AND ISNULL(T.AKTIF, 1) = 1
              AND T.TARIH >= @Baslangic AND T.TARIH < @BitisSonrasi
              AND (@Lokasyon IS NULL OR T.HANGI_LOKASYONDAN = @Lokasyon)
        )
        SELECT ISNULL(L.AD, '') AS Sube, ISNULL(S.AD, '') AS Urun, ISNULL(B.AD, '') AS Birim,
               COUNT(DISTINCT K.TalepId) AS TalepSayisi,
               SUM(K.Istenen) AS Istenen,
               SUM(K.Gonderilen) AS Gonderilen,
               SUM(CASE WHEN K.Istenen > K.Gonderilen THEN K.Istenen - K.Gonderilen ELSE 0 END) AS Eksik,
               CAST(AVG(CASE WHEN K.IlkSevk IS NOT NULL
                             THEN DATEDIFF(MINUTE, K.TARIH, K.IlkSevk) / 60.0 END) AS DECIMAL(18,1)) AS OrtSaat
        FROM K
        LEFT JOIN LOKASYON L    ON L.ID = K.Sube
        LEFT JOIN STOK S        ON S.ID = K.STOK
        LEFT JOIN STOK_BIRIM B  ON B.ID = K.STOK_BIRIM
        GROUP BY L.AD, S.AD, B.AD
        ORDER BY L.AD, S.AD
        """;

    /// <summary>
    /// Teslim zamanı — onaylanan giriş fişinin ilk kalem ekleme kaydı (SEQUNCES_DEGISIKLIK), yoksa
    /// giriş fişinin tarihi. Onay kaydı yoksa teslim boş kalır.
    /// </summary>
    private const string TeslimSorgusu = """
        SELECT F.ID AS FisId, ISNULL(F.BELGENO, '') AS BelgeNo, F.FIS_TARIHI AS Cikis,
               ISNULL(L.AD, '') AS Sube,
               (SELECT COUNT(*) FROM FIS_DETAY D WHERE D.FIS = F.ID) AS KalemSayisi,
               ISNULL(F.GENELTOPLAM, 0) AS Toplam,
               CASE WHEN O.FIS_GIRIS IS NULL THEN NULL ELSE COALESCE(K.TARIH, G.FIS_TARIHI) END AS Teslim,
               ISNULL(C.AD, '') AS TeslimAlan
        FROM FIS F
        LEFT JOIN LOKASYON L ON L.ID = F.KARSI_LOKASYON
        OUTER APPLY (SELECT TOP 1 FIS_GIRIS FROM ONAYLANAN_LOKASYON_FISLERI WHERE FIS_CIKIS = F.ID ORDER BY ID DESC) O
        LEFT JOIN FIS G ON G.ID = O.FIS_GIRIS
        OUTER APPLY (
            SELECT TOP 1 S.KULLANICI, S.TARIH FROM SEQUNCES_DEGISIKLIK S
            JOIN FIS_DETAY D ON D.ID = S.SEQUNCES
            WHERE D.FIS = O.FIS_GIRIS AND S.TABLO = 'FIS_DETAY' AND S.ISLEM = 1
            ORDER BY S.TARIH
        ) K
        LEFT JOIN CARI C ON C.ID = COALESCE(K.KULLANICI, NULLIF(G.CARI_PERSONEL, 0))
        WHERE F.FIS_TURU = 13 AND ISNULL(F.AKTIF, 1) = 1
          AND F.FIS_TARIHI >= @Baslangic AND F.FIS_TARIHI < @BitisSonrasi
          AND (@Lokasyon IS NULL OR F.LOKASYON = @Lokasyon)
        ORDER BY F.FIS_TARIHI
        """;

    /// <summary>
    /// Sevk and Subeler look at every matching shipment line of the same stock and lot, with no
    /// date or location limit. Lots produced inside the window therefore show shipments made
    /// outside it. STUFF removes the leading ", " from the FOR XML list, so ", A, B" becomes "A,
    /// B". TYPE with .value returns the names as text rather than XML-escaped.
    /// </summary>
    private const string LotSorgusu = """
        SELECT D.PARTINO AS Lot, ISNULL(S.AD, '') AS Urun, ISNULL(B.AD, '') AS Birim,
               F.FIS_TARIHI AS Uretim, ISNULL(C.AD, '') AS Ureten, ISNULL(F.BELGENO, '') AS BelgeNo,
               D.MIKTAR_GIRIS AS Uretilen,
               ISNULL((SELECT SUM(D2.MIKTAR_CIKIS) FROM FIS F2 JOIN FIS_DETAY D2 ON D2.FIS = F2.ID
                       WHERE F2.FIS_TURU = 13 AND ISNULL(F2.AKTIF, 1) = 1
                         AND D2.STOK = D.STOK AND D2.PARTINO = D.PARTINO), 0) AS Sevk,
               ISNULL(STUFF((SELECT DISTINCT N', ' + L.AD FROM FIS F2 JOIN FIS_DETAY D2 ON D2.FIS = F2.ID
                             JOIN LOKASYON L ON L.ID = F2.KARSI_LOKASYON
                             WHERE F2.FIS_TURU = 13 AND ISNULL(F2.AKTIF, 1) = 1
                               AND D2.STOK = D.STOK AND D2.PARTINO = D.PARTINO
                             FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'), 1, 2, N''), N'') AS Subeler
        FROM FIS F
        JOIN FIS_DETAY D       ON D.FIS = F.ID
        LEFT JOIN STOK S       ON S.ID = D.STOK
        LEFT JOIN STOK_BIRIM B ON B.ID = D.STOK_BIRIM
        LEFT JOIN CARI C       ON C.ID = F.CARI_PERSONEL
        WHERE F.FIS_TURU = 24 AND ISNULL(F.AKTIF, 1) = 1 AND D.URETILENMI = 1
          AND ISNULL(D.PARTINO, '') <> ''
          AND F.FIS_TARIHI >= @Baslangic AND F.FIS_TARIHI < @BitisSonrasi
          AND (@Lokasyon IS NULL OR F.LOKASYON = @Lokasyon)
        ORDER BY F.FIS_TARIHI
        """;

    public RaporService(ISqlConnectionFactory fabrika) => _fabrika = fabrika;

    /// <summary>
    /// Both ends are cut to midnight and the end is pushed one day forward, so the end day is fully
    /// included. A call from Monday 14:30 to Wednesday 09:00 queries Monday 00:00 up to, but not
    /// including, Thursday 00:00.
    /// </summary>
    private Task<List<T>> Sorgula<T>(string sql, DateTime bas, DateTime bit, long? lokasyon)
        => Task.Run(() =>
        {
            // The connection is disposed when the lambda returns. ToList has already read every
            // row by then.
            using var baglanti = _fabrika.Olustur();
            return baglanti.Query<T>(sql, new { Baslangic = bas.Date, BitisSonrasi = bit.Date.AddDays(1), Lokasyon = lokasyon },
                commandTimeout: _fabrika.KomutZamanAsimi).ToList();
        });

    /// <summary>
    /// Replace puts the extra joins right after the unit join, before the WHERE that Fisler opens,
    /// so the appended conditions can use the new aliases. The anchor must match the Fisler text
    /// character for character; if it does not, the SQL comes back unchanged.
    /// </summary>
    private static string Ekle(string sql, string join)
        => sql.Replace("LEFT JOIN STOK_BIRIM B ON B.ID = D.STOK_BIRIM", "LEFT JOIN STOK_BIRIM B ON B.ID = D.STOK_BIRIM\n" + join);

    /// <summary>
    /// Produced lines are grouped per calendar day.
    /// </summary>
    public Task<List<RaporGunluk>> GunlukAsync(DateTime bas, DateTime bit, long? lokasyon)
        => Sorgula<RaporGunluk>(GunlukSorgusu, bas, bit, lokasyon);

    public async Task<List<RaporUrun>> UrunAsync(DateTime bas, DateTime bit, long? lokasyon)
    {
        // The inserted join supplies the S alias that UrunSorgusu selects and groups by.
        var liste = await Sorgula<RaporUrun>(Ekle(UrunSorgusu, "LEFT JOIN STOK S ON S.ID = D.STOK"), bas, bit, lokasyon);
        // Shares are computed within one unit at a time, so kg and piece quantities are never
        // summed together. Kg rows of 30 and 70 get 30 and 70, and a lone row in another unit gets
        // 100. A zero unit total gives 0 and avoids a division by zero.
        foreach (var birimKumesi in liste.GroupBy(u => u.Birim))
        {
            var toplam = birimKumesi.Sum(u => u.Miktar);
            foreach (var u in birimKumesi) u.Pay = toplam == 0 ? 0 : u.Miktar * 100 / toplam;
        }
        return liste;
    }

    public async Task<List<RaporPersonel>> PersonelAsync(DateTime bas, DateTime bit, long? lokasyon)
    {
        // The inserted join supplies the C alias that PersonelSorgusu groups by.
        var liste = await Sorgula<RaporPersonel>(Ekle(PersonelSorgusu, "LEFT JOIN CARI C ON C.ID = F.CARI_PERSONEL"), bas, bit, lokasyon);
        var toplam = liste.Sum(p => p.FisSayisi);
        // Pay is each person's share of all fiş counts. The decimal cast keeps the division from
        // being whole-number: 1 of 3 gives 33.33…, not 33.
        foreach (var p in liste) p.Pay = toplam == 0 ? 0 : (decimal)p.FisSayisi * 100 / toplam;
        return liste;
    }

    /// <summary>
    /// Ham madde tüketimi — üretilen satırlar ve STOK_CINSI = 4 olan kalemler hariç; pay tutar üstünden.
    /// </summary>
    public async Task<List<RaporHammadde>> HammaddeAsync(DateTime bas, DateTime bit, long? lokasyon)
    {
        // The three joins supply S for the stock code, name and STOK_CINSI filter, and HB for the
        // default unit name shown as Birim.
        var liste = await Sorgula<RaporHammadde>(Ekle(HammaddeSorgusu, """
            LEFT JOIN STOK S ON S.ID = D.STOK
            LEFT JOIN VARSAYILAN_STOK_STOK_BIRIM VB ON VB.STOK = D.STOK
            LEFT JOIN STOK_BIRIM HB ON HB.ID = VB.STOK_BIRIM
            """), bas, bit, lokasyon);
        var toplam = liste.Sum(h => h.Tutar);
        // The share is based on Tutar, not quantity. With a total of 200, a row of 50 gets 25; a
        // zero total gives 0.
        foreach (var h in liste) h.Pay = toplam == 0 ? 0 : h.Tutar * 100 / toplam;
        return liste;
    }

    public async Task<List<RaporSaatlik>> SaatlikAsync(DateTime bas, DateTime bit, long? lokasyon)
    {
        var liste = await Sorgula<RaporSaatlik>(SaatlikSorgusu, bas, bit, lokasyon);
        // Hours are scaled against the busiest hour rather than the total, so the peak shows 100.
        // With a peak of 8, an hour with 2 gets 25. The empty check is needed because Max throws
        // on an empty sequence.
        var enFazla = liste.Count == 0 ? 0 : liste.Max(s => s.FisSayisi);
        foreach (var s in liste) s.Pay = enFazla == 0 ? 0 : (decimal)s.FisSayisi * 100 / enFazla;
        return liste;
    }

    public Task<List<RaporFis>> FislerAsync(DateTime bas, DateTime bit, long? lokasyon, long? personel, int ust = 1000)
        => Task.Run(() =>
        {
            using var baglanti = _fabrika.Olustur();
            // S and C are inserted for the product and personnel columns of FisSorgusu.
            var sql = Ekle(FisSorgusu, "LEFT JOIN STOK S ON S.ID = D.STOK\nLEFT JOIN CARI C ON C.ID = F.CARI_PERSONEL");
            // Sorgu tarih-azalan döner (TOP son fişleri alsın diye); burada artan düzene çevrilir,
            // en yeni fiş listenin altında.
            return baglanti.Query<RaporFis>(sql,
                new { Baslangic = bas.Date, BitisSonrasi = bit.Date.AddDays(1), Lokasyon = lokasyon, Personel = personel, Ust = ust },
                commandTimeout: _fabrika.KomutZamanAsimi).Reverse().ToList();
        });

    /// <summary>
    /// The formula steps back to Monday, matching the HaftaBasi SQL expression. Sunday (0) gives
    /// (0+6)%7 = 6 days back, and Wednesday (3) gives 9%7 = 2 days back.
    /// </summary>
    public async Task<List<RaporHafta>> HaftalikAsync(DateTime bas, DateTime bit, long? lokasyon)
    {
        // Bir önceki hafta da sorgulanır: ilk haftanın değişimi için kıyas satırı.
        var pazartesi = bas.Date.AddDays(-(((int)bas.DayOfWeek + 6) % 7));
        // The start moves one week earlier, and the end stays whole-day inclusive through Sorgula.
        var liste = await Sorgula<RaporHafta>(HaftaSorgusu, pazartesi.AddDays(-7), bit, lokasyon);

        // Önceki hafta yalnızca kıyas için; sonuçta gösterilmez.
        for (int i = 1; i < liste.Count; i++)
            if (liste[i - 1].HaftaBasi == liste[i].HaftaBasi.AddDays(-7))
            {
                // A change is set only when the previous row is exactly seven days earlier. After
                // a week with no fiş rows, the changes stay null.
                liste[i].KgDegisim = Degisim(liste[i].ToplamKg, liste[i - 1].ToplamKg);
                liste[i].FisDegisim = Degisim(liste[i].FisSayisi, liste[i - 1].FisSayisi);
            }
        // Dropping rows before pazartesi removes the extra comparison week. Its values still feed
        // the first shown week's change.
        return liste.Where(h => h.HaftaBasi >= pazartesi).OrderBy(h => h.HaftaBasi).ToList();
    }

    /// <summary>
    /// The change is a percentage of the previous value: 120 against 100 gives 20, and 80 against
    /// 100 gives -20. A zero previous value gives null instead of dividing by zero.
    /// </summary>
    private static decimal? Degisim(decimal simdi, decimal onceki)
        => onceki == 0 ? null : (simdi - onceki) * 100 / onceki;

    /// <summary>
    /// Uretilen is looked up per plan row by stock, location and that single day, using only
    /// produced lines. A plan row whose LOKASYON is NULL never matches the equality test, so its
    /// Uretilen stays 0.
    /// </summary>
    public Task<List<RaporPlan>> PlanAsync(DateTime bas, DateTime bit, long? lokasyon)
        => Sorgula<RaporPlan>(PlanSorgusu, bas, bit, lokasyon);

    public Task<List<RaporLot>> LotAsync(DateTime bas, DateTime bit, long? lokasyon)
        => Sorgula<RaporLot>(LotSorgusu, bas, bit, lokasyon);

    public Task<List<RaporSevk>> SevkAsync(DateTime bas, DateTime bit, long? lokasyon)
        => Sorgula<RaporSevk>(SevkSorgusu, bas, bit, lokasyon);

    public Task<List<RaporTalep>> TalepAsync(DateTime bas, DateTime bit, long? lokasyon)
        => Sorgula<RaporTalep>(TalepSorgusu, bas, bit, lokasyon);

    /// <summary>
    /// The first OUTER APPLY keeps one row per outgoing fiş even when several approvals exist,
    /// taking the one with the highest ID. KalemSayisi is a subquery so detail lines do not
    /// multiply rows. TeslimAlan falls back from the log user to the incoming fiş's CARI_PERSONEL,
    /// with 0 treated as missing.
    /// </summary>
    public Task<List<RaporTeslim>> TeslimAsync(DateTime bas, DateTime bit, long? lokasyon)
        => Sorgula<RaporTeslim>(TeslimSorgusu, bas, bit, lokasyon);

    /// <summary>
    /// No date window applies here. terminSonu is exclusive, and null disables that filter. Stok
    /// sums STOK_MIKTAR_STOK_LOKASYON for the order line's stock and location.
    /// </summary>
    public Task<List<RaporSiparis>> SiparislerAsync(long? lokasyon, DateTime? terminSonu = null)
        => Task.Run(() =>
        {
            using var baglanti = _fabrika.Olustur();
            return baglanti.Query<RaporSiparis>(SiparisSorgusu,
                new { Lokasyon = lokasyon, TerminSonu = terminSonu }, commandTimeout: _fabrika.KomutZamanAsimi).ToList();
        });

    public Task<PanoOzet> PanoAsync(long? lokasyon)
        => Task.Run(() =>
        {
            using var baglanti = _fabrika.Olustur();
            // The read window runs from yesterday midnight to tomorrow midnight. PanoSorgusu then
            // splits it: today counts from midnight, and yesterday counts only up to this same
            // clock time. Yesterday's rows after that time fall into neither column.
            var simdi = DateTime.Now;
            var bugun = simdi.Date;
            var dun = bugun.AddDays(-1);
            // An aggregate without GROUP BY returns one row even with no matches, which
            // QuerySingle requires. ISNULL turns the resulting NULL sums into 0.
            return baglanti.QuerySingle<PanoOzet>(PanoSorgusu, new
            {
                Baslangic = dun,
                BitisSonrasi = bugun.AddDays(1),
                Lokasyon = lokasyon,
                DunAyniSaat = simdi.AddDays(-1),
                Bugun = bugun,
            }, commandTimeout: _fabrika.KomutZamanAsimi);
        });

    private const string GunlukSorgusu = $"""
        SELECT CAST(F.FIS_TARIHI AS DATE) AS Tarih, COUNT(DISTINCT F.ID) AS FisSayisi,
               COUNT(DISTINCT D.STOK) AS UrunCesidi, SUM({Kg}) AS ToplamKg, SUM({Adet}) AS ToplamAdet,
               SUM(ISNULL(D.TUTAR, 0)) AS Maliyet
        {Fisler} AND D.URETILENMI = 1
        GROUP BY CAST(F.FIS_TARIHI AS DATE)
        ORDER BY Tarih
        """;

    /// <summary>
    /// Miktar sums raw quantities per product and unit. The ordering mixes units, so UrunAsync
    /// computes shares per unit afterwards.
    /// </summary>
    private const string UrunSorgusu = $"""
        SELECT ISNULL(S.KOD, '') AS Kod, ISNULL(S.AD, '') AS Urun, ISNULL(B.AD, '') AS Birim,
               SUM(D.MIKTAR_GIRIS) AS Miktar, COUNT(DISTINCT F.ID) AS FisSayisi, SUM(ISNULL(D.TUTAR, 0)) AS Maliyet
        {Fisler} AND D.URETILENMI = 1
        GROUP BY S.KOD, S.AD, B.AD
        ORDER BY Miktar DESC
        """;

    /// <summary>
    /// Missing and empty personnel names are both shown as "(personel yok)".
    /// </summary>
    private const string PersonelSorgusu = $"""
        SELECT ISNULL(NULLIF(C.AD, ''), '(personel yok)') AS Personel, COUNT(DISTINCT F.ID) AS FisSayisi,
               COUNT(DISTINCT D.STOK) AS UrunCesidi, SUM({Kg}) AS ToplamKg, SUM({Adet}) AS ToplamAdet,
               MIN(F.FIS_TARIHI) AS IlkFis, MAX(F.FIS_TARIHI) AS SonFis
        {Fisler} AND D.URETILENMI = 1
        GROUP BY C.AD
        ORDER BY FisSayisi DESC
        """;

    /// <summary>
    /// Tuketim is net: outgoing minus incoming per line. A line with 10 out and 2 in contributes 8.
    /// </summary>
    private const string HammaddeSorgusu = $"""
        SELECT ISNULL(S.KOD, '') AS Kod, ISNULL(S.AD, '') AS Hammadde, ISNULL(HB.AD, '') AS Birim,
               SUM(ISNULL(D.MIKTAR_CIKIS, 0) - ISNULL(D.MIKTAR_GIRIS, 0)) AS Tuketim, SUM(ISNULL(D.TUTAR, 0)) AS Tutar
        {Fisler} AND D.URETILENMI = 0 AND ISNULL(S.STOK_CINSI, 0) <> 4
        GROUP BY S.KOD, S.AD, HB.AD
        ORDER BY Tutar DESC, Tuketim DESC
        """;

    /// <summary>
    /// Hours come from DATEPART, so days in the range fold together. Hours with no rows are absent
    /// rather than 0.
    /// </summary>
    private const string SaatlikSorgusu = $"""
        SELECT DATEPART(HOUR, F.FIS_TARIHI) AS Saat, COUNT(DISTINCT F.ID) AS FisSayisi,
               SUM({Kg}) AS ToplamKg, SUM({Adet}) AS ToplamAdet
        {Fisler} AND D.URETILENMI = 1
        GROUP BY DATEPART(HOUR, F.FIS_TARIHI)
        ORDER BY Saat
        """;

    /// <summary>Fiş kırılımı — kalem başına bir satır. "Hangi ürünü kim girdi" sorusu bu listeden okunur.</summary>
    private const string FisSorgusu = $"""
        SELECT TOP (@Ust) F.ID AS FisId, F.FIS_TARIHI AS Tarih, ISNULL(F.BELGENO, '') AS BelgeNo,
               ISNULL(C.AD, '') AS Personel, ISNULL(S.KOD, '') AS Kod, ISNULL(S.AD, '') AS Urun,
               D.MIKTAR_GIRIS AS Miktar, ISNULL(B.AD, '') AS Birim, {Kg} AS Kg, {Adet} AS Adet,
               ISNULL(F.ACIKLAMA, '') AS Aciklama
        {Fisler} AND D.URETILENMI = 1 AND (@Personel IS NULL OR F.CARI_PERSONEL = @Personel)
        ORDER BY F.FIS_TARIHI DESC, F.ID DESC, D.ID
        """;

    private const string HaftaSorgusu = $"""
        SELECT {HaftaBasi} AS HaftaBasi, COUNT(DISTINCT F.ID) AS FisSayisi,
               SUM({Kg}) AS ToplamKg, SUM({Adet}) AS ToplamAdet
        {Fisler} AND D.URETILENMI = 1
        GROUP BY {HaftaBasi}
        ORDER BY HaftaBasi
        """;

    /// <summary>Bugün ve dün aynı saate kadar — tek sorguda. Kg/Adet birimin kg içerip içermediğine göre.</summary>
    private const string PanoSorgusu = $"""
        SELECT
            COUNT(DISTINCT CASE WHEN F.FIS_TARIHI >= @Bugun THEN F.ID END) AS BugunFis,
            ISNULL(SUM(CASE WHEN F.FIS_TARIHI >= @Bugun THEN {Kg} END), 0) AS BugunKg,
            ISNULL(SUM(CASE WHEN F.FIS_TARIHI >= @Bugun THEN {Adet} END), 0) AS BugunAdet,
            COUNT(DISTINCT CASE WHEN F.FIS_TARIHI < @DunAyniSaat THEN F.ID END) AS DunFis,
            ISNULL(SUM(CASE WHEN F.FIS_TARIHI < @DunAyniSaat THEN {Kg} END), 0) AS DunKg,
            ISNULL(SUM(CASE WHEN F.FIS_TARIHI < @DunAyniSaat THEN {Adet} END), 0) AS DunAdet
        {Fisler} AND D.URETILENMI = 1
        """;
}
