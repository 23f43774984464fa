/*
 * Reads the sign name from the first FIRMA_SABITERI row on a thread-pool thread; a NULL column, no
 * row or a null result yields an empty string, otherwise the trimmed text.
 */
using System.Threading.Tasks;
using Dapper;
using WelbeVan.Data;

namespace WelbeVan.Services;

public sealed class FirmaService : IFirmaService
{
    private const string TabelaSorgusu = """
        SELECT TOP 1 ISNULL(TABELE_ADI, '')
        FROM FIRMA_SABITERI
        """;

    private readonly ISqlConnectionFactory _fabrika;

    public FirmaService(ISqlConnectionFactory fabrika) => _fabrika = fabrika;

    public Task<string> TabelaAdiAsync() => Task.Run(() =>
    {
        using var db = _fabrika.Olustur();
        return db.ExecuteScalar<string>(TabelaSorgusu, commandTimeout: _fabrika.KomutZamanAsimi) is { } s
            ? s.Trim()
            : "";
    });
}
