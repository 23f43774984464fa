/*
 * Asynchronous lookup lists for station setup: PCs and locations, plus selection items for cash
 * boxes, accounts and projects.
 */
using WelbeVan.Models;

namespace WelbeVan.Services;

public interface IIstasyonService
{
    Task<List<PcAd>> PcListesiAsync();
    Task<List<Lokasyon>> LokasyonListesiAsync();
    Task<List<SecimOgesi>> KasaListesiAsync();
    Task<List<SecimOgesi>> CariListesiAsync();
    Task<List<SecimOgesi>> ProjeListesiAsync();
}
