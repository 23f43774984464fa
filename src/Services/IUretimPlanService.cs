/*
 * Production plans within a date range, optionally filtered by location, and the rows of one plan.
 */
using Dapper;
using WelbeVan.Data;
using WelbeVan.Logging;
using WelbeVan.Models;

namespace WelbeVan.Services;

public interface IUretimPlanService
{
    Task<List<UretimPlanOzet>> PlanlarAsync(DateTime baslangic, DateTime bitis, long? lokasyon);
    Task<List<UretimPlanSatir>> SatirlarAsync(long planId);
}
