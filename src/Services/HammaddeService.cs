/*
 * Read-only raw-material queries run through Dapper. Each method opens its own connection from the
 * factory, runs the synchronous query inside Task.Run so the caller's thread is not blocked, and
 * disposes the connection. A null location means all locations; otherwise stock, consumption,
 * minimum level and movements are limited to that location.
 */
using Dapper;
using WelbeVan.Data;
using WelbeVan.Models;

namespace WelbeVan.Services;

public sealed class HammaddeService(ISqlConnectionFactory fabrika)
{
    public const long HammaddeCinsi = 8; // STOK.STOK_CINSI değeri

    private const int UretimFisTuru = 24; // üretim fişi türü

    /// <summary>
    /// Stok is entries minus exits on movement lines whose FATRALANDIRILMIS_IRSALIYEMI is 0.
    /// ToplamStok ignores location. Consumption counts exits on slips whose null AKTIF is treated
    /// as active. GunlukOrtalama spans today plus the previous six days and divides by 7, so 140
    /// consumed gives 20. Recipe lines whose RECETE_GIRDI_CIKTI is 2 do not qualify a card.
    /// </summary>
    private const string ListeSorgusu = """
        SELECT
            S.ID                    AS Id,
            ISNULL(S.KOD, '')       AS Kod,
            ISNULL(S.AD, '')        AS Ad,
            ISNULL(B.AD, '')        AS Birim,
            ISNULL((SELECT SUM(D.MIKTAR_GIRIS - D.MIKTAR_CIKIS) FROM FIS_DETAY D
                    WHERE D.STOK = S.ID AND D.FATRALANDIRILMIS_IRSALIYEMI = 0
                      AND (@Lokasyon IS NULL OR D.LOKASYON = @Lokasyon)), 0) AS Stok,
            ISNULL((SELECT SUM(M.MIKTAR) FROM STOK_MIKTAR_STOK M WHERE M.STOK = S.ID), 0) AS ToplamStok,
            ISNULL((SELECT SUM(D.MIKTAR_CIKIS) FROM FIS_DETAY D JOIN FIS F ON F.ID = D.FIS
                    WHERE D.STOK = S.ID AND F.FIS_TURU = @UretimFisTuru AND ISNULL(F.AKTIF, 1) = 1
                      AND F.FIS_TARIHI >= CAST(GETDATE() AS DATE)
                      AND (@Lokasyon IS NULL OR D.LOKASYON = @Lokasyon)), 0) AS BugunTuketim,
            ISNULL((SELECT SUM(D.MIKTAR_CIKIS) FROM FIS_DETAY D JOIN FIS F ON F.ID = D.FIS
                    WHERE D.STOK = S.ID AND F.FIS_TURU = @UretimFisTuru AND ISNULL(F.AKTIF, 1) = 1
                      AND F.FIS_TARIHI >= DATEADD(DAY, -6, CAST(GETDATE() AS DATE))
                      AND (@Lokasyon IS NULL OR D.LOKASYON = @Lokasyon)), 0) / 7 AS GunlukOrtalama,
            (SELECT TOP 1 V.[MIN] FROM STOK_SEVIYE V
             WHERE V.STOK = S.ID AND (@Lokasyon IS NULL OR V.LOKASYON = @Lokasyon)) AS MinSeviye,
            H.SON_ALIS_FIYAT        AS SonAlisFiyat,
            H.SON_ALIS_TARIHI       AS SonAlisTarihi
        FROM STOK S
        LEFT JOIN STOK_HAMMADDE H               ON H.ID = S.ID
        LEFT JOIN VARSAYILAN_STOK_STOK_BIRIM VB ON VB.STOK = S.ID
        LEFT JOIN STOK_BIRIM B                  ON B.ID = VB.STOK_BIRIM
        -- Hammadde kartlari + aktif recetede girdi olarak kullanilan diger kartlar (ornek yari mamul Serbet)
        WHERE ISNULL(S.AKTIF, 1) = 1
          AND (S.STOK_CINSI = @Cins
               OR EXISTS (SELECT 1 FROM RECETE_DETAY RD JOIN RECETE R ON R.ID = RD.RECETE
                          WHERE RD.STOK = S.ID AND ISNULL(RD.RECETE_GIRDI_CIKTI, 1) <> 2 AND ISNULL(R.AKTIF, 1) = 1))
        ORDER BY S.AD
        """;

    // Lokasyon adı yoksa "Lokasyon <id>" yazılır.
    private const string LokasyonSorgusu = """
        SELECT ISNULL(L.AD, CONCAT('Lokasyon ', V.LOKASYON)) AS Lokasyon, V.MIKTAR AS Miktar
        FROM STOK_MIKTAR_STOK_LOKASYON V
        LEFT JOIN LOKASYON L ON L.ID = V.LOKASYON
        WHERE V.STOK = @Id AND V.MIKTAR <> 0
        ORDER BY V.MIKTAR DESC
        """;

    /// <summary>
    /// Lists every recipe line using the stock, inactive ones included and active first. Here a
    /// null AKTIF counts as inactive, unlike the list query.
    /// </summary>
    private const string ReceteSorgusu = """
        SELECT ISNULL(R.KOD, '') AS ReceteKod, ISNULL(M.AD, '') AS MamulAd, ISNULL(D.MIKTAR, 0) AS Miktar,
               ISNULL(B.AD, '') AS Birim, CAST(ISNULL(R.AKTIF, 0) AS BIT) AS Aktif,
               ISNULL(D.RECETE_GIRDI_CIKTI, 1) AS GirdiCikti
        FROM RECETE_DETAY D
        JOIN RECETE R           ON R.ID = D.RECETE
        LEFT JOIN STOK M        ON M.ID = R.STOK
        LEFT JOIN STOK_BIRIM B  ON B.ID = D.STOK_BIRIM
        WHERE D.STOK = @Id
        ORDER BY R.AKTIF DESC, M.AD, R.KOD
        """;

    /// <summary>
    /// TOP 200 applies after sorting newest first, with line ID breaking ties within a date.
    /// </summary>
    private const string HareketSorgusu = """
        SELECT TOP 200
            F.FIS_TARIHI                AS Tarih,
            ISNULL(F.BELGENO, '')       AS BelgeNo,
            ISNULL(T.AD, '')            AS FisTuru,
            ISNULL(L.AD, '')            AS Lokasyon,
            ISNULL(D.MIKTAR_GIRIS, 0)   AS Giris,
            ISNULL(D.MIKTAR_CIKIS, 0)   AS Cikis
        FROM FIS_DETAY D
        JOIN FIS F              ON F.ID = D.FIS
        LEFT JOIN FIS_TURU T    ON T.ID = F.FIS_TURU
        LEFT JOIN LOKASYON L    ON L.ID = D.LOKASYON
        WHERE D.STOK = @Id AND D.FATRALANDIRILMIS_IRSALIYEMI = 0
          AND (@Lokasyon IS NULL OR D.LOKASYON = @Lokasyon)
        ORDER BY F.FIS_TARIHI DESC, D.ID DESC
        """;

    /// <summary>
    /// Anonymous property names match the SQL placeholders; UretimFisTuru binds by the constant's
    /// name.
    /// </summary>
    public Task<List<HammaddeOzet>> ListeAsync(long? lokasyon) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            return baglanti.Query<HammaddeOzet>(ListeSorgusu,
                    new { Lokasyon = lokasyon, Cins = HammaddeCinsi, UretimFisTuru }, commandTimeout: fabrika.KomutZamanAsimi)
                .ToList();
        });

    /// <summary>
    /// Locations with zero quantity are excluded, largest quantity first.
    /// </summary>
    public Task<List<HammaddeLokasyon>> LokasyonlarAsync(long id) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            return baglanti.Query<HammaddeLokasyon>(LokasyonSorgusu, new { Id = id }, commandTimeout: fabrika.KomutZamanAsimi).ToList();
        });

    public Task<List<HammaddeRecete>> RecetelerAsync(long id) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            return baglanti.Query<HammaddeRecete>(ReceteSorgusu, new { Id = id }, commandTimeout: fabrika.KomutZamanAsimi).ToList();
        });

    // Sorgu son 200 hareketi yeniden eskiye getirir; liste eskiden yeniye döndürülür.
    public Task<List<HammaddeHareket>> HareketlerAsync(long id, long? lokasyon) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            // Reversed after fetching, so the newest 200 rows come back oldest first.
            return baglanti.Query<HammaddeHareket>(HareketSorgusu, new { Id = id, Lokasyon = lokasyon }, commandTimeout: fabrika.KomutZamanAsimi)
                .Reverse().ToList();
        });
}
