using Dapper;
using WelbeVan.Data;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>
/// Üretime Başla'nın hızlı tuşları, grupları ve daraları (json/hizli_tuslar.json) ile tuşlara
/// atanabilecek reçeteler ve ERP'deki ürün grupları.
/// </summary>
public static class HizliTusService
{
    /// <summary>Aktif reçeteler, ürünün stok grubuyla (grupsuz ürünlerde GrupId boş).</summary>
    private const string ReceteSorgusu = """
        SELECT R.ID AS ReceteId, ISNULL(R.STOK, 0) AS StokId, ISNULL(R.KOD, '') AS Kod,
               ISNULL(S.AD, '') AS MamulAd, S.STOK_GRUP AS GrupId
        FROM RECETE R
        LEFT JOIN STOK S ON S.ID = R.STOK
        WHERE ISNULL(R.AKTIF, 1) = 1
        ORDER BY S.AD, R.ID
        """;

    private const string GrupSorgusu = """
        SELECT ID AS Id, ISNULL(AD, '') AS Ad FROM STOK_GRUP ORDER BY AD
        """;

    public static string DosyaYolu => JsonKlasoru.Yol("hizli_tuslar.json");

    /// <summary>Kayıtlı tuş ayarı; dosya yoksa ya da okunamazsa boş ayar (hata fırlatmaz).</summary>
    public static HizliTusAyarlari Yukle() => JsonDosyasi.Oku<HizliTusAyarlari>(DosyaYolu);

    /// <summary>Yazılamazsa hata fırlatır; eski dosya yerinde kalır.</summary>
    public static void Kaydet(HizliTusAyarlari ayar) => JsonDosyasi.Yaz(DosyaYolu, ayar);

    public static Task<List<TusRecetesi>> ReceteleriGetirAsync(ISqlConnectionFactory fabrika) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            return baglanti.Query<TusRecetesi>(ReceteSorgusu, commandTimeout: fabrika.KomutZamanAsimi).ToList();
        });

    public static Task<List<SecimOgesi>> GruplariGetirAsync(ISqlConnectionFactory fabrika) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            return baglanti.Query<SecimOgesi>(GrupSorgusu, commandTimeout: fabrika.KomutZamanAsimi).ToList();
        });
}
