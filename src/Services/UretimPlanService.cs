/*
 * Reads production plans for a date range and the lines of one plan. PlanlarAsync returns plan
 * headers with their line count, and SatirlarAsync takes one of their Ids and returns that plan's
 * lines. Each call runs a Dapper query on a thread pool thread, over a connection that it opens
 * and disposes itself, using the factory's command timeout.
 */
using Dapper;
using WelbeVan.Data;
using WelbeVan.Models;

namespace WelbeVan.Services;

public sealed class UretimPlanService : IUretimPlanService
{
    private const string PlanSorgusu = """
        SELECT
            P.ID                        AS Id,
            P.TARIH                     AS Tarih,
            ISNULL(P.LOKASYON, 0)       AS LokasyonId,
            ISNULL(L.AD, '')            AS Lokasyon,
            ISNULL(C.AD, '')            AS Hazirlayan,
            ISNULL(PR.AD, '')           AS Proje,
            ISNULL(P.ACIKLAMA, '')      AS Aciklama,
            (SELECT COUNT(*) FROM URETIM_PLAN_DETAY D WHERE D.URETIM_PLAN = P.ID) AS KalemSayisi
        FROM URETIM_PLAN P
        LEFT JOIN LOKASYON L    ON L.ID = P.LOKASYON
        LEFT JOIN CARI C        ON C.ID = P.CARI_PERSONEL
        LEFT JOIN PROJE PR      ON PR.ID = P.PROJE
        WHERE P.TARIH >= @Baslangic
          AND P.TARIH <  @BitisSonrasi
          AND (@Lokasyon IS NULL OR P.LOKASYON = @Lokasyon)
          AND ISNULL(P.AKTIF, 1) = 1
        ORDER BY P.TARIH, P.ID
        """;

    private const string SatirSorgusu = """
        SELECT
            D.ID                        AS Id,
            ISNULL(D.FK_RECETE, 0)      AS ReceteId,
            ISNULL(R.STOK, 0)           AS MamulId,
            ISNULL(R.KOD, '')           AS ReceteKod,
            ISNULL(S.KOD, '')           AS MamulKod,
            ISNULL(S.AD, '')            AS MamulAd,
            ISNULL(D.MIKTAR, 0)         AS Miktar,
            ISNULL(D.EK_MIKTAR, 0)      AS EkMiktar,
            ISNULL(B.AD, '')            AS Birim,
            ISNULL(C.AD, '')            AS Cari,
            ISNULL(SP.BELGENO, '')      AS SiparisNo,
            SP.TERMIN_TARIHI            AS TerminTarihi,
            CAST(CASE WHEN SP.ID IS NULL THEN NULL ELSE ISNULL(SP.ONAYLI, 0) END AS BIT) AS SiparisOnayli,
            ISNULL(BD.AD, '')           AS SiparisDurumu,
            ISNULL(D.ACIKLAMA, '')      AS Aciklama,
            CAST(ISNULL(R.AKTIF, 0) AS BIT) AS ReceteAktif,
            ISNULL((SELECT SUM(FD.MIKTAR_GIRIS) FROM FIS F JOIN FIS_DETAY FD ON FD.FIS = F.ID
                    WHERE F.FIS_TURU = 24 AND ISNULL(F.AKTIF, 1) = 1 AND FD.URETILENMI = 1
                      AND CHARINDEX('[P:' + CAST(D.ID AS VARCHAR(20)) + ']', F.ACIKLAMA) > 0), 0) AS Uretilen
        FROM URETIM_PLAN_DETAY D
        LEFT JOIN RECETE R          ON R.ID = D.FK_RECETE
        LEFT JOIN STOK S            ON S.ID = R.STOK
        LEFT JOIN STOK_BIRIM B      ON B.ID = R.STOK_BIRIM
        LEFT JOIN CARI C            ON C.ID = D.FK_CARI
        LEFT JOIN SIPARIS_DETAY SD  ON SD.ID = D.SIPARIS_DETAY
        LEFT JOIN SIPARIS SP        ON SP.ID = SD.SIPARIS
        LEFT JOIN BELGE_DURUM BD    ON BD.ID = SP.BELGE_DURUM
        WHERE D.URETIM_PLAN = @Id
        ORDER BY D.ID
        """;

    private readonly ISqlConnectionFactory _fabrika;

    public UretimPlanService(ISqlConnectionFactory fabrika)
    {
        _fabrika = fabrika;
    }

    /// <summary>
    /// The end day is inclusive: bitis is cut to midnight and moved one day on, and the query keeps
    /// dates strictly below that. A plan at any time on the last day is returned, but one at
    /// midnight of the next day is not.
    /// </summary>
    public Task<List<UretimPlanOzet>> PlanlarAsync(DateTime baslangic, DateTime bitis, long? lokasyon)
    {
        return Task.Run(() =>
        {
            using var baglanti = _fabrika.Olustur();
            return baglanti
                .Query<UretimPlanOzet>(PlanSorgusu, new
                {
                    Baslangic = baslangic.Date,
                    BitisSonrasi = bitis.Date.AddDays(1),
                    Lokasyon = lokasyon
                },
                commandTimeout: _fabrika.KomutZamanAsimi)
                .ToList();
        });
    }

    public Task<List<UretimPlanSatir>> SatirlarAsync(long planId)
    {
        return Task.Run(() =>
        {
            using var baglanti = _fabrika.Olustur();
            return baglanti
                .Query<UretimPlanSatir>(SatirSorgusu, new { Id = planId },
                commandTimeout: _fabrika.KomutZamanAsimi)
                .ToList();
        });
    }
}
