namespace WelbeVan.Models;

/// <summary>
/// Hangi yazıcıya, hangi tasarımla, kaç adet basılacağı.
/// </summary>
public sealed class YazdirmaAyarlari
{
    /// <summary>
    /// Printer names, looked up by a string key.
    /// </summary>
    public Dictionary<string, string> Yazicilar { get; set; } = new();
    public string SonTasarim { get; set; } = "";

    /// <summary>Üretim fişi etiketleri için ayrı tasarım.</summary>
    public string SonUretimTasarim { get; set; } = "";

    /// <summary>Fiş kaç kopya basılsın.</summary>
    public int FisKopya { get; set; } = 1;

    public EtiketAdetModu EtiketModu { get; set; }

    /// <summary>Etiket adeti.</summary>
    public int EtiketAdet { get; set; } = 1;
    public bool EtiketYatay { get; set; } = false;
}

/// <summary>
/// Etikete/fişe basılacak bir satırın verisi.
/// </summary>
public sealed class EtiketVerisi
{
    public string Firma { get; init; } = "";
    public string BelgeNo { get; init; } = "";
    public DateTime Tarih { get; init; }
    public string Personel { get; init; } = "";
    public string Kaynak { get; init; } = "";
    public string Sube { get; init; } = "";
    public string Urun { get; init; } = "";
    public string Kod { get; init; } = "";
    public string Lot { get; init; } = "";
    public string Birim { get; init; } = "";
    public decimal Miktar { get; init; }
    public string MiktarMetni { get; init; } = "";   // "3.250 kg" gibi birim ile birlikte
    public string Sira { get; init; } = "";           // "3/12" gibi sıra
}
