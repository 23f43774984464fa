namespace WelbeVan.Services;

/// <summary>Barkod aramasının sonucu: barkod bulundu mu ve o stoğun aktif reçeteleri (en yenisi başta).</summary>
public sealed class BarkodReceteSonucu
{
    public bool BarkodBulundu { get; init; }
    public IReadOnlyList<long> AktifReceteler { get; init; } = [];
}
