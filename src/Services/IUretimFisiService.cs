/*
 * Production slips within a date range, optionally filtered by location, and the rows of one slip.
 */
using Dapper;
using WelbeVan.Data;
using WelbeVan.Logging;
using WelbeVan.Models;

namespace WelbeVan.Services;

public interface IUretimFisiService
{
    Task<List<UretimFisiOzet>> FislerAsync(DateTime baslangic, DateTime bitis, long? lokasyon);
    Task<List<UretimFisiSatir>> SatirlarAsync(long fisId);
}
