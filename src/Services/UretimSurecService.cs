/*
 * Reads production process records, with optional location, stage and date filters, and the step
 * history of one process. SureclerAsync returns the processes with their latest linked FIS, and
 * GecmisAsync takes one of their Ids and returns its RECETE_URETIM_SUREC_DETAY rows. Both run a
 * Dapper query on a thread pool thread, over a connection opened and disposed within the call.
 */
using Dapper;
using WelbeVan.Data;
using WelbeVan.Models;

namespace WelbeVan.Services;

public sealed class UretimSurecService : IUretimSurecService
{
    private const string SurecSorgusu = """
        SELECT
            S.ID                                AS Id,
            S.TARIH                             AS Tarih,
            ISNULL(S.RECETE_URETIM_ASAMASI, 0)  AS AsamaId,
            ISNULL(A.AD, '')                    AS Asama,
            ISNULL(S.RECETE, 0)                 AS ReceteId,
            ISNULL(ST.KOD, '')                  AS MamulKod,
            ISNULL(ST.AD, '')                   AS MamulAd,
            ISNULL(S.HEDEFLENEN_MIKTAR, 0)      AS HedefMiktar,
            ISNULL(B.AD, '')                    AS Birim,
            ISNULL(L.AD, '')                    AS Lokasyon,
            ISNULL(C.AD, '')                    AS Personel,
            F.ID                                AS FisId,
            ISNULL(F.BELGENO, '')               AS FisNo
        FROM RECETE_URETIM_SUREC S
        LEFT JOIN RECETE_URETIM_ASAMASI A   ON A.ID = S.RECETE_URETIM_ASAMASI
        LEFT JOIN RECETE R                  ON R.ID = S.RECETE
        LEFT JOIN STOK ST                   ON ST.ID = R.STOK
        LEFT JOIN STOK_BIRIM B              ON B.ID = R.STOK_BIRIM
        LEFT JOIN LOKASYON L                ON L.ID = S.LOKASYON
        LEFT JOIN CARI C                    ON C.ID = S.FK_PERSONEL
        OUTER APPLY (
            SELECT TOP 1 FIS.ID, FIS.BELGENO
            FROM FIS_RECETE FR
            INNER JOIN FIS ON FIS.ID = FR.FIS
            WHERE FR.RECETE_URETIM_SUREC = S.ID
            ORDER BY FIS.ID DESC
        ) F
        WHERE (@Lokasyon IS NULL OR S.LOKASYON = @Lokasyon)
          AND (@Asama IS NULL OR S.RECETE_URETIM_ASAMASI = @Asama)
          AND (@TarihSuzulsun = 0 OR (S.TARIH >= @Baslangic AND S.TARIH < @BitisSonrasi))
        ORDER BY S.TARIH, S.ID
        """;

    /// <summary>
    /// Ordering by TARIH and then ID gives steps recorded at the same moment a fixed order.
    /// </summary>
    private const string GecmisSorgusu = """
        SELECT
            D.TARIH                             AS Tarih,
            ISNULL(D.RECETE_URETIM_ASAMASI, 0)  AS AsamaId,
            ISNULL(A.AD, '')                    AS Asama,
            ISNULL(C.AD, '')                    AS Personel,
            ISNULL(D.MIKTAR, 0)                 AS Miktar
        FROM RECETE_URETIM_SUREC_DETAY D
        LEFT JOIN RECETE_URETIM_ASAMASI A   ON A.ID = D.RECETE_URETIM_ASAMASI
        LEFT JOIN CARI C                    ON C.ID = D.PERSONEL
        WHERE D.RECETE_URETIM_SUREC = @Id
        ORDER BY D.TARIH, D.ID
        """;

    private readonly ISqlConnectionFactory _fabrika;

    public UretimSurecService(ISqlConnectionFactory fabrika)
    {
        _fabrika = fabrika;
    }

    public Task<List<UretimSurec>> SureclerAsync(DateTime baslangic, DateTime bitis, long? lokasyon, long? asama)
    {
        return Task.Run(() =>
        {
            using var baglanti = _fabrika.Olustur();
            // TarihSuzulsun is true when asama is null or is any stage other than
            // UretimAsamasi.EmirVerildi, so the date range applies in those cases. The end day is
            // made inclusive by comparing against midnight of the following day.
            return baglanti
                .Query<UretimSurec>(SurecSorgusu, new
                {
                    Baslangic = baslangic.Date,
                    BitisSonrasi = bitis.Date.AddDays(1),
                    Lokasyon = lokasyon,
                    Asama = asama,
                    // Aşama 1 seçiliyken tarih süzülmez.
                    TarihSuzulsun = asama != UretimAsamasi.EmirVerildi
                },
                commandTimeout: _fabrika.KomutZamanAsimi)
                .ToList();
        });
    }

    /// <summary>
    /// An unknown surecId gives an empty list.
    /// </summary>
    public Task<List<UretimSurecAdimi>> GecmisAsync(long surecId)
    {
        return Task.Run(() =>
        {
            using var baglanti = _fabrika.Olustur();
            return baglanti
                .Query<UretimSurecAdimi>(GecmisSorgusu, new { Id = surecId },
                commandTimeout: _fabrika.KomutZamanAsimi)
                .ToList();
        });
    }
}
