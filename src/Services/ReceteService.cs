using Dapper;
using WelbeVan.Data;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>Reçete listesi, reçete satırları ve barkoddan ürünün aktif reçeteleri.</summary>
public sealed class ReceteService(ISqlConnectionFactory fabrika) : IReceteService
{
    private const string ListeSorgusu = """
        SELECT
            R.ID                                 AS Id,
            ISNULL(R.STOK, 0)                    AS MamulId,
            ISNULL(R.MIKTAR, 0)                  AS BazMiktar,
            ISNULL(R.URETIM_SURESI, 0)           AS UretimSuresi,
            ISNULL(R.CALISACAK_ISCI_SAYISI, 0)   AS IsciSayisi,
            CAST(ISNULL(R.AKTIF, 1) AS BIT)      AS Aktif,
            CAST(ISNULL(R.ALT_RECETE, 0) AS BIT) AS AltRecete,
            R.TARIH                              AS Tarih,
            ISNULL(R.MAKINA_SAAT_UCRET, 0)       AS MakinaSaatUcret,
            ISNULL(R.ISCI_SAAT_UCRET, 0)         AS IsciSaatUcret,
            ISNULL(R.KOD, '')                    AS Kod,
            ISNULL(R.ACIKLAMA, '')               AS Aciklama,
            ISNULL(S.KOD, '')                    AS MamulKod,
            ISNULL(S.AD, '')                     AS MamulAd,
            ISNULL(B.AD, '')                     AS Birim,
            ISNULL(R.URETIM_TIPI, '')            AS UretimTipi,
            ISNULL(R.URETIM_MAKINASI, '')        AS UretimMakinasi
        FROM RECETE R
        LEFT JOIN STOK S        ON S.ID = R.STOK
        LEFT JOIN STOK_BIRIM B  ON B.ID = R.STOK_BIRIM
        WHERE (@PasiflerDahil = 1 OR ISNULL(R.AKTIF, 1) = 1)
        ORDER BY S.AD, R.TARIH DESC, R.ID DESC
        """;

    // Birimi stokta tanımlı olmayan satır fişe girmez; fiyat son alış fiyatının satır birimine çevrilmişidir.
    private const string SatirSorgusu = """
        SELECT
            ISNULL(D.RECETE_GIRDI_CIKTI, 1)      AS Tur,
            D.STOK                               AS StokId,
            ISNULL(S.KOD, '')                    AS StokKod,
            ISNULL(S.AD, '')                     AS StokAd,
            ISNULL(B.AD, '')                     AS Birim,
            ISNULL(S.STOK_CINSI, 0)              AS StokCinsi,
            ISNULL(D.MIKTAR, 0)                  AS Miktar,
            ISNULL(D.FIRE, 0)                    AS Fire,
            ISNULL(H.SON_ALIS_FIYAT, 0) * ISNULL(NULLIF(SB.CARPAN, 0), 1) AS Fiyat,
            CAST(CASE WHEN SB.STOK IS NULL THEN 0 ELSE 1 END AS BIT) AS FiseGirer
        FROM RECETE_DETAY D
        LEFT JOIN STOK S             ON S.ID = D.STOK
        LEFT JOIN STOK_BIRIM B       ON B.ID = D.STOK_BIRIM
        LEFT JOIN STOK_HAMMADDE H    ON H.ID = D.STOK
        LEFT JOIN STOK_STOK_BIRIM SB ON SB.STOK = D.STOK AND SB.STOK_BIRIM = D.STOK_BIRIM
        WHERE D.RECETE = @ReceteId
        ORDER BY ISNULL(D.RECETE_GIRDI_CIKTI, 1), D.ID
        """;

    private const string BarkodSorgusu = "SELECT TOP 1 STOK FROM STOK_BARKOD WHERE BARKOD = @Barkod";

    // Aynı ürünün aktif reçetelerinden en yeni TARIH, eşitlikte en büyük ID başa gelir.
    private const string AktifReceteSorgusu = """
        SELECT ID FROM RECETE
        WHERE STOK = @Stok AND ISNULL(AKTIF, 1) = 1
        ORDER BY TARIH DESC, ID DESC
        """;

    public Task<List<ReceteOzet>> ListeAsync(bool pasiflerDahil) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            return baglanti.Query<ReceteOzet>(ListeSorgusu, new { PasiflerDahil = pasiflerDahil }, commandTimeout: fabrika.KomutZamanAsimi).ToList();
        });

    public Task<List<ReceteSatir>> SatirlarAsync(long receteId) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            return baglanti.Query<ReceteSatir>(SatirSorgusu, new { ReceteId = receteId }, commandTimeout: fabrika.KomutZamanAsimi).ToList();
        });

    public Task<BarkodReceteSonucu> BarkodlaBulAsync(string barkod) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            var stok = baglanti.ExecuteScalar<long?>(BarkodSorgusu, new { Barkod = barkod.Trim() }, commandTimeout: fabrika.KomutZamanAsimi);
            return new BarkodReceteSonucu
            {
                BarkodBulundu = stok.HasValue,
                AktifReceteler = stok is { } s
                    ? baglanti.Query<long>(AktifReceteSorgusu, new { Stok = s }, commandTimeout: fabrika.KomutZamanAsimi).ToList()
                    : [],
            };
        });
}
