namespace WelbeVan.Models;

/// <summary>
/// Basit ad/id öğesi (combo'lar için).
/// </summary>
public sealed class SecimOgesi
{
    public long   Id { get; init; }
    public string Ad { get; init; } = "";

    /// <summary>
    /// Combo boxes show the item through this.
    /// </summary>
    public override string ToString() => Ad;
}
