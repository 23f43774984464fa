namespace WelbeVan.Services;

/// <summary>
/// Üretim notu ekranındaki hazır notlar (json/uretim_notlari.json); Ayarlar'daki Notlar
/// sekmesi yazar.
/// </summary>
public static class HazirNotService
{
    public static string DosyaYolu => JsonKlasoru.Yol("uretim_notlari.json");

    /// <summary>Kayıtlı notlar; dosya yoksa ya da okunamazsa boş liste.</summary>
    public static List<string> Yukle() => JsonDosyasi.Oku<List<string>>(DosyaYolu);

    /// <summary>Boş satırlar atılır, notlar kırpılarak yazılır; yazılamazsa hata fırlatır.</summary>
    public static void Kaydet(List<string> notlar) =>
        JsonDosyasi.Yaz(DosyaYolu, notlar.Where(n => !string.IsNullOrWhiteSpace(n)).Select(n => n.Trim()).ToList());
}
