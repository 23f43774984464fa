/*
 * Loads location requests within a date range, optionally filtered by requested place and person,
 * returning summaries and rows together.
 */
using Dapper;
using WelbeVan.Data;
using WelbeVan.Logging;
using WelbeVan.Models;

namespace WelbeVan.Services;

public interface ILokasyonTalepService
{
    Task<(List<LokasyonTalepOzet> Ozetler, List<LokasyonTalepSatir> Satirlar)>
        YukleAsync(DateTime baslangic, DateTime bitis, long? istenenYer, long? personel);
}
