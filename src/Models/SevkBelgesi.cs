/*
 * Printable shipment document: header fields plus lines. Kg, piece and tray totals are derived
 * from the lines, with weighed lines counting toward kg and the others toward pieces, so the two
 * totals never mix. ToplamMetni puts these totals into one summary line.
 */
namespace WelbeVan.Models;

/// <summary>
/// Basılacak sevk belgesi.
/// </summary>
public sealed class SevkBelgesi
{
    public string   BelgeNo { get; init; } = "";
    public DateTime Tarih { get; init; } = DateTime.Now;
    public string   Firma { get; init; } = "";
    public string   Kaynak { get; init; } = "";
    public string   Sube { get; init; } = "";
    public string   Personel { get; init; } = "";

    public bool Uretim { get; init; }
    public List<SevkBelgeSatiri> Satirlar { get; init; } = new();
    /// <summary>
    /// Set by the caller and never recomputed from the lines, unlike the kg, piece and tray totals.
    /// </summary>
    public decimal Toplam { get; init; }

    /// <summary>Tartılan ürünlerin toplam kg'si — içinde hiç tartı yoksa 0.</summary>
    public decimal ToplamKg => Satirlar.Where(s => s.Tartili).Sum(s => s.Miktar);
    /// <summary>
    /// Every line that is not weighed adds to the piece total, whatever its own unit name.
    /// </summary>
    public decimal ToplamAdet => Satirlar.Where(s => !s.Tartili).Sum(s => s.Miktar);

    public int TepsiSayisi => Satirlar.Sum(s => s.Tartimlar.Count);

    /// <summary>
    /// Always starts with the line count and adds kg, pieces and trays only when they are positive.
    /// Three lines with 12.5 kg, no pieces and 4 trays give "3 kalem · 12.500 kg · 4 tepsi", with
    /// wide spacing around each dot.
    /// </summary>
    public string ToplamMetni
    {
        get
        {
            var parca = new List<string> { $"{Satirlar.Count} kalem" };
            if (ToplamKg    > 0) parca.Add($"{ToplamKg:#,0.000} kg");
            if (ToplamAdet  > 0) parca.Add($"{ToplamAdet:#,0.###} adet");
            if (TepsiSayisi > 0) parca.Add($"{TepsiSayisi} tepsi");
            return string.Join("   ·   ", parca);
        }
    }
}

/// <summary>
/// Sevk belgesinin bir satırı.
/// </summary>
public sealed class SevkBelgeSatiri
{
    public string   BelgeNo { get; init; } = "";
    public string   Kod { get; init; } = "";
    public string   Lot { get; init; } = "";
    public string   Urun { get; init; } = "";
    public string   Birim { get; init; } = "";
    public bool     Tartili { get; init; }
    public decimal  Miktar { get; init; }
    /// <summary>
    /// Weighed amounts use three fixed decimals and others up to three, followed by the unit: a
    /// weighed 2.5 kg → "2.500 kg", a counted 12 adet → "12 adet".
    /// </summary>
    public string   MiktarMetni => $"{(Tartili ? Miktar.ToString("#,0.000") : Miktar.ToString("#,0.###"))} {Birim}";

    /// <summary>O satırdaki her tepsinin ayrı miktarı.</summary>
    public List<decimal> Tartimlar { get; init; } = new();

    /// <summary>"3 tepsi: 25.500 · 26.300 · 24.900"; tartım yoksa boş.</summary>
    public string TepsiMetni => Tartimlar.Count == 0
        ? "" : $"{Tartimlar.Count} tepsi: {string.Join(" · ", Tartimlar.Select(t => t.ToString("0.000")))}";

    /// <summary>Talebe göre sevk ise mağazanın adı — belgeye ve ekrana basılır.</summary>
    public string TalepEden { get; init; } = "";
}
