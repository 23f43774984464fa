/*
 * Recipe queries: summaries with optional inactive ones, the rows of one recipe by id, and lookup
 * by barcode.
 */
using Dapper;
using WelbeVan.Data;
using WelbeVan.Logging;
using WelbeVan.Models;

namespace WelbeVan.Services;

public interface IReceteService
{
    Task<List<ReceteOzet>> ListeAsync(bool pasiflerDahil);
    Task<List<ReceteSatir>> SatirlarAsync(long receteId);
    Task<BarkodReceteSonucu> BarkodlaBulAsync(string barkod);
}
