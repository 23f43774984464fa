using System.Data;
using Dapper;
using WelbeVan.Data;
using WelbeVan.Logging;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>
/// Üretime Başla: bekleyen üretim listesi (json/uretim_listesi.json, Plan ve Bekleyen ekranları da
/// ekler), barkodlar ve üretim fişinin dbo.WF_URETIM_FISI_OLUSTUR ile kesilmesi.
/// </summary>
public static class UretimeBaslaService
{
    public static string DosyaYolu => JsonKlasoru.Yol("uretim_listesi.json");

    /// <summary>
    /// Satır işaretini ("[satırId]") açıklamasında taşıyan aktif üretim fişi. LIKE kullanılmaz:
    /// köşeli parantez LIKE'ta karakter kümesi sayılır.
    /// </summary>
    private const string IsaretliFis = """
        FROM FIS F
        WHERE F.FIS_TURU = 24 AND ISNULL(F.AKTIF, 1) = 1 AND CHARINDEX(@Isaret, F.ACIKLAMA) > 0
        """;

    private const string BelgeSorgusu = $"SELECT TOP 1 ISNULL(F.BELGENO, '') {IsaretliFis} ORDER BY F.ID";

    private const string LotSorgusu = $"""
        SELECT TOP 1 ISNULL(D.PARTINO, '')
        FROM FIS_DETAY D
        WHERE D.URETILENMI = 1 AND D.FIS IN (SELECT F.ID {IsaretliFis})
        ORDER BY D.ID
        """;

    private const string BarkodSorgusu = """
        SELECT B.STOK AS StokId, ISNULL(B.DARA_GRAM, 0) AS DaraGram, B.BARKOD AS Barkod
        FROM STOK_BARKOD B
        JOIN STOK S ON S.ID = B.STOK
        WHERE ISNULL(S.AKTIF, 1) = 1 AND ISNULL(B.BARKOD, '') <> ''
        """;

    /// <summary>Kayıtlı liste; dosya yoksa ya da okunamazsa boş (değiştirilebilir) liste. Hata fırlatmaz.</summary>
    public static List<UretimSatiri> ListeYukle() => JsonDosyasi.Oku<List<UretimSatiri>>(DosyaYolu);

    /// <summary>
    /// Listeyi yazar. Her düzenlemede ve üretim döngüsünün içinde çağrıldığından hata fırlatmaz,
    /// yalnız günlüğe yazar.
    /// </summary>
    public static void ListeKaydet(IEnumerable<UretimSatiri> liste)
    {
        try { JsonDosyasi.Yaz(DosyaYolu, liste.ToList()); }
        catch (Exception ex) { Log.Hata("UretimeBasla", "Üretim listesi kaydedilemedi", ex, new { DosyaYolu }); }
    }

    /// <summary>
    /// Plan/Bekleyen satırlarını listeye ekler; listede zaten olan satır ikinci kez eklenmez:
    /// plan satırı aynı plan detayıyla, diğerleri aynı kaynak ve reçeteyle aranır. Yazılamazsa hata
    /// fırlatır.
    /// </summary>
    public static (int Eklenen, int Zaten) ListeyeEkle(List<UretimSatiri> satirlar)
    {
        var liste = ListeYukle();
        int eklenen = 0, zaten = 0;
        foreach (var s in satirlar)
        {
            if (liste.Any(x => s.PlanDetayId is { } pd
                    ? x.PlanDetayId == pd
                    : x.PlanDetayId == null && x.Kaynak == s.Kaynak && x.ReceteId == s.ReceteId))
            {
                zaten++;
                continue;
            }
            liste.Add(s);
            eklenen++;
        }
        if (eklenen > 0) JsonDosyasi.Yaz(DosyaYolu, liste);
        return (eklenen, zaten);
    }

    /// <summary>Aktif ürünlerin barkodları ve daraları (gram).</summary>
    public static Task<List<BarkodKaydi>> BarkodlariGetirAsync(ISqlConnectionFactory fabrika) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            return baglanti.Query<BarkodKaydi>(BarkodSorgusu, commandTimeout: fabrika.KomutZamanAsimi).ToList();
        });

    /// <summary>Bu işaretle daha önce kesilmiş üretim fişinin belge numarası; yoksa null.</summary>
    public static Task<string?> DahaOnceKesilenBelgeAsync(ISqlConnectionFactory fabrika, string isaret) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            return baglanti.QueryFirstOrDefault<string?>(BelgeSorgusu, new { Isaret = isaret }, commandTimeout: fabrika.KomutZamanAsimi);
        });

    /// <summary>Bu işaretle kesilmiş fişin üretilen satırının lotu; yoksa boş.</summary>
    public static Task<string> LotBulAsync(ISqlConnectionFactory fabrika, string isaret) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            return baglanti.QueryFirstOrDefault<string?>(LotSorgusu, new { Isaret = isaret }, commandTimeout: fabrika.KomutZamanAsimi) ?? "";
        });

    /// <summary>
    /// Bir satırın üretim fişini dbo.WF_URETIM_FISI_OLUSTUR ile keser (isteğin alanları yordamın
    /// parametreleridir). Kesilemezse hata fırlatır.
    /// </summary>
    public static Task<UretimFisiSonuc> FisOlusturAsync(ISqlConnectionFactory fabrika, UretimFisiIstegi istek) =>
        Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            return baglanti.QuerySingle<UretimFisiSonuc>(SakliYordamService.UretimFisiOlustur, istek,
                commandType: CommandType.StoredProcedure, commandTimeout: fabrika.KomutZamanAsimi);
        });
}
