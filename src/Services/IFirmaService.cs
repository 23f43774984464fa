/*
 * Supplies a single display name as a string, asynchronously.
 */
namespace WelbeVan.Services;

public interface IFirmaService
{
    Task<string> TabelaAdiAsync();
}
