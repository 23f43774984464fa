/*
 * Reads production slips for a date range and the lines of a single slip. Each method runs one
 * fixed parameterised query on its own connection inside Task.Run. The header query takes the
 * lowest-id produced line as the slip's representative product, and counts produced lines and sums
 * their cost. The line query sorts produced lines first and classifies every row.
 */
using Dapper;
using WelbeVan.Data;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>
/// Üretim fişleri (FIS_TURU 24) ve satırları. Üretim12'nin kestiği fişin açıklamasında satırın
/// "[XXXXXXXXXX]" işareti (10 karakter) bulunur; bulunmayan fiş ERP'den (RALVANOR) girilmiştir.
/// </summary>
public sealed class UretimFisiService(ISqlConnectionFactory fabrika) : IUretimFisiService
{
    /// <summary>
    /// In the LIKE pattern, "[[]" matches a literal "[", the ten underscores match any ten
    /// characters, and then "]" follows. So "x [ABCDEFGHIJ]" gives ErpdenMi 0, while "[ABC]" or an
    /// empty description gives 1. Miktar and Birim come from the first produced line only, even
    /// when MamulSayisi is above 1.
    /// </summary>
    private const string FisSorgusu = """
        SELECT
            F.ID                        AS Id,
            ISNULL(F.BELGENO, '')       AS BelgeNo,
            F.FIS_TARIHI                AS Tarih,
            ISNULL(L.AD, '')            AS Lokasyon,
            ISNULL(C.AD, '')            AS Personel,
            ISNULL(F.ACIKLAMA, '')      AS Aciklama,
            ISNULL(U.KOD, '')           AS MamulKod,
            ISNULL(U.AD, '')            AS MamulAdi,
            ISNULL(U.BIRIM, '')         AS Birim,
            ISNULL(U.MIKTAR_GIRIS, 0)   AS Miktar,
            (SELECT COUNT(*) FROM FIS_DETAY D WHERE D.FIS = F.ID AND D.URETILENMI = 1) AS MamulSayisi,
            ISNULL((SELECT SUM(D.TUTAR) FROM FIS_DETAY D WHERE D.FIS = F.ID AND D.URETILENMI = 1), 0) AS Maliyet,
            CAST(CASE WHEN ISNULL(F.ACIKLAMA, '') LIKE '%[[]__________]%' THEN 0 ELSE 1 END AS BIT) AS ErpdenMi
        FROM FIS F
        LEFT JOIN LOKASYON L ON L.ID = F.LOKASYON
        LEFT JOIN CARI C     ON C.ID = F.CARI_PERSONEL
        OUTER APPLY (
            SELECT TOP 1 S.KOD, S.AD, B.AD AS BIRIM, D.MIKTAR_GIRIS
            FROM FIS_DETAY D
            LEFT JOIN STOK S       ON S.ID = D.STOK
            LEFT JOIN STOK_BIRIM B ON B.ID = D.STOK_BIRIM
            WHERE D.FIS = F.ID AND D.URETILENMI = 1
            ORDER BY D.ID
        ) U
        WHERE F.FIS_TURU = 24 AND ISNULL(F.AKTIF, 1) = 1
          AND F.FIS_TARIHI >= @Baslangic AND F.FIS_TARIHI < @BitisSonrasi
          AND (@Lokasyon IS NULL OR F.LOKASYON = @Lokasyon)
        ORDER BY F.FIS_TARIHI, F.ID
        """;

    // Üretilmeyen satıra stok girmişse (reçetede "Çıktı" tanımlı hammadde) şüphelidir.
    private const string SatirSorgusu = """
        SELECT
            CAST(ISNULL(D.URETILENMI, 0) AS BIT) AS Uretilen,
            CASE WHEN D.URETILENMI = 1 THEN N'Üretilen'
                 WHEN ISNULL(D.MIKTAR_GIRIS, 0) > 0 THEN N'Çıktı' ELSE N'Girdi' END AS Tur,
            ISNULL(S.KOD, '')           AS StokKod,
            ISNULL(S.AD, '')            AS StokAd,
            ISNULL(B.AD, '')            AS Birim,
            ISNULL(D.MIKTAR_GIRIS, 0)   AS MiktarGiris,
            ISNULL(D.MIKTAR_CIKIS, 0)   AS MiktarCikis,
            ISNULL(D.TUTAR, 0) / ISNULL(NULLIF(ISNULL(D.MIKTAR_GIRIS, 0) + ISNULL(D.MIKTAR_CIKIS, 0), 0), 1) AS Fiyat,
            ISNULL(D.TUTAR, 0)          AS Tutar,
            CAST(CASE WHEN ISNULL(D.URETILENMI, 0) = 0 AND ISNULL(D.MIKTAR_GIRIS, 0) > 0 AND S.STOK_CINSI = 8
                      THEN 1 ELSE 0 END AS BIT) AS SupheliGiris
        FROM FIS_DETAY D
        LEFT JOIN STOK S       ON S.ID = D.STOK
        LEFT JOIN STOK_BIRIM B ON B.ID = D.STOK_BIRIM
        WHERE D.FIS = @FisId
        ORDER BY D.URETILENMI DESC, D.ID
        """;

    /// <summary>
    /// A null lokasyon returns slips from every location. The lower bound is truncated to the start
    /// of its day.
    /// </summary>
    public Task<List<UretimFisiOzet>> FislerAsync(DateTime baslangic, DateTime bitis, long? lokasyon) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            // Bitiş günü bütünüyle dahil: üst sınır ertesi günün başı.
            return baglanti.Query<UretimFisiOzet>(FisSorgusu,
                new { Baslangic = baslangic.Date, BitisSonrasi = bitis.Date.AddDays(1), Lokasyon = lokasyon },
                commandTimeout: fabrika.KomutZamanAsimi).ToList();
        });

    /// <summary>
    /// Fiyat is Tutar divided by the incoming plus outgoing quantity, and a zero sum divides by 1.
    /// For example, Tutar 30 with 0 in and 6 out gives 5. Lines with URETILENMI = 1 sort first.
    /// </summary>
    public Task<List<UretimFisiSatir>> SatirlarAsync(long fisId) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            // ToList materialises the rows before the connection is disposed.
            return baglanti.Query<UretimFisiSatir>(SatirSorgusu, new { FisId = fisId }, commandTimeout: fabrika.KomutZamanAsimi).ToList();
        });
}
