/*
 * Holds a production request and a per-material shortage row whose missing amount is derived.
 */
using WelbeVan.Logging;

namespace WelbeVan.Services;

public sealed record UretimTalebi(long ReceteId, decimal Miktar);

public sealed class HammaddeEksigi
{
    public long StokId { get; init; }
    public string Ad { get; init; } = "";
    public string Birim { get; init; } = "";
    public string Lokasyon { get; init; } = "";
    public decimal Gereken { get; set; }
    public decimal Stok { get; init; }
    /// <summary>
    /// Negative stock counts as zero: needing 10 with stock -3 gives 10, and with stock 4 gives 6.
    /// </summary>
    public decimal Eksik => Gereken - Math.Max(0, Stok);
}
