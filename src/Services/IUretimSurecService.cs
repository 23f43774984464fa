/*
 * Production processes filtered by date range and optional location and stage, plus the step
 * history of one process.
 */
using Dapper;
using WelbeVan.Data;
using WelbeVan.Logging;
using WelbeVan.Models;

namespace WelbeVan.Services;

public interface IUretimSurecService
{
    Task<List<UretimSurec>> SureclerAsync(DateTime baslangic, DateTime bitis, long? lokasyon,
        long? asama);

    Task<List<UretimSurecAdimi>> GecmisAsync(long surecId);
}
