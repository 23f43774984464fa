/*
 * Pairs a person's numeric key with a name; ToString shows the name alone.
 */
using Dapper;
using WelbeVan.Data;

namespace WelbeVan.Services;

public sealed class PersonelOzet
{
    public long Cari { get; init; }
    public string Ad { get; init; } = "";

    public override string ToString() => Ad;
}
