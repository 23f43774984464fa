using Dapper;
using WelbeVan.Data;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>İstasyon ayarlarının seçim listeleri: bilgisayarlar (KOD_PC), aktif lokasyonlar, kasalar, cariler, projeler.</summary>
public sealed class IstasyonService(ISqlConnectionFactory fabrika) : IIstasyonService
{
    private const string PcSorgusu = "SELECT ID AS Id, ISNULL(PC_AD, '') AS Ad FROM KOD_PC WHERE ISNULL(AKTIF, 1) = 1 ORDER BY PC_AD";
    private const string LokasyonSorgusu = "SELECT ID AS Id, ISNULL(AD, '') AS Ad FROM LOKASYON WHERE ISNULL(AKTIF, 1) = 1 ORDER BY AD";
    private const string KasaSorgusu = "SELECT ID AS Id, ISNULL(AD, '') AS Ad FROM KASA WHERE ISNULL(AKTIF, 1) = 1 ORDER BY AD";
    private const string ProjeSorgusu = "SELECT ID AS Id, ISNULL(AD, '') AS Ad FROM PROJE WHERE ISNULL(AKTIF, 1) = 1 ORDER BY AD";

    // Personel kartları cari listesine girmez.
    private const string CariSorgusu = """
        SELECT C.ID AS Id, ISNULL(C.AD, '') AS Ad FROM CARI C
        WHERE ISNULL(C.AKTIF, 1) = 1 AND NOT EXISTS (SELECT 1 FROM CARI_PERSONEL P WHERE P.CARI = C.ID)
        ORDER BY C.AD
        """;

    public Task<List<PcAd>> PcListesiAsync() => Liste<PcAd>(PcSorgusu);
    public Task<List<Lokasyon>> LokasyonListesiAsync() => Liste<Lokasyon>(LokasyonSorgusu);
    public Task<List<SecimOgesi>> KasaListesiAsync() => Liste<SecimOgesi>(KasaSorgusu);
    public Task<List<SecimOgesi>> CariListesiAsync() => Liste<SecimOgesi>(CariSorgusu);
    public Task<List<SecimOgesi>> ProjeListesiAsync() => Liste<SecimOgesi>(ProjeSorgusu);

    private Task<List<T>> Liste<T>(string sql) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            return baglanti.Query<T>(sql, commandTimeout: fabrika.KomutZamanAsimi).ToList();
        });
}
