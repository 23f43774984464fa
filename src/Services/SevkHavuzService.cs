using WelbeVan.Logging;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>
/// Sevk havuzu: "ÜRET + Sevk Havuzu" ile üretilip henüz bir şubeye sevk edilmemiş parçalar
/// (json/sevk_havuzu.json, istasyona yerel). Lokasyona Sevk buradan parça alır.
/// </summary>
public static class SevkHavuzService
{
    /// <summary>Bu miktarın altında kalan parça bitmiş sayılır (ondalık artıkları).</summary>
    private const decimal Artik = 0.0005m;

    public static string DosyaYolu => JsonKlasoru.Yol("sevk_havuzu.json");

    /// <summary>Her çağrıda dosyadan yeni nesneler döner; okunamazsa boş liste.</summary>
    public static List<SevkHavuzParcasi> Yukle() => JsonDosyasi.Oku<List<SevkHavuzParcasi>>(DosyaYolu);

    /// <summary>
    /// Parçaları havuza ekler. Hata fırlatmaz: yazılamazsa günlüğe yazar ve false döner. Verilen
    /// listeye dokunmaz.
    /// </summary>
    public static bool Ekle(List<SevkHavuzParcasi> parcalar)
    {
        try
        {
            var havuz = Yukle();
            havuz.AddRange(parcalar);
            JsonDosyasi.Yaz(DosyaYolu, havuz);
            return true;
        }
        catch (Exception ex)
        {
            Log.Hata("SevkHavuzu", "Parçalar sevk havuzuna yazılamadı", ex, new { Parcalar = parcalar.Select(p => new { p.Id, p.Urun, p.Miktar }) });
            return false;
        }
    }

    /// <summary>Sevk edilen miktarları parçalardan düşer; biten parça havuzdan çıkar. Hata fırlatabilir.</summary>
    public static void Dus(List<HavuzKullanimi> kullanimlar)
    {
        var havuz = Yukle();
        foreach (var k in kullanimlar)
            foreach (var p in havuz.Where(p => p.Id == k.ParcaId))
                p.Miktar -= k.Miktar;
        JsonDosyasi.Yaz(DosyaYolu, havuz.Where(p => p.Miktar > Artik).ToList());
    }

    /// <summary>Seçilen parçaları havuzdan siler (ürün stokta kalır). Hata fırlatabilir.</summary>
    public static void Sil(IEnumerable<string> parcaIdleri)
    {
        var silinecek = parcaIdleri.ToHashSet();
        JsonDosyasi.Yaz(DosyaYolu, Yukle().Where(p => !silinecek.Contains(p.Id)).ToList());
    }
}
