namespace WelbeVan.Models;

/// <summary>
/// The numbering starts at 1, so a default value of zero has no member.
/// </summary>
public enum ReceteSatirTuru
{
    Girdi = 1,
    Cikti = 2,
    Iscilik = 3,
    Makine = 4,
}

/// <summary>
/// Üretim aşaması kodları: 1 = Emir Verildi, 2 = Tamamlandı.
/// </summary>
public static class UretimAsamasi
{
    /// <summary>
    /// The values are long so that they match the long asama filter in the process service.
    /// </summary>
    public const long EmirVerildi = 1;
    public const long Tamamlandi = 2;
}
