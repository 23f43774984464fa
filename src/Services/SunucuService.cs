/*
 * Finds the user databases the configured login can open by pointing a copy of the app's
 * connection string at master and running a catalog query on a thread-pool thread.
 */
#nullable enable
using Dapper;
using WelbeVan.Models;
using Microsoft.Data.SqlClient;

namespace WelbeVan.Services;

public static class SunucuService
{
    /// <summary>master üzerinden kullanıcı veritabanlarını bulur.</summary>
    public static Task<List<string>> VeritabanlariAsync(AppConfig ayar) =>
        Task.Run(() =>
        {
            var sb = new SqlConnectionStringBuilder(ayar.BaglantiCumlesiOlustur()) { InitialCatalog = "master" };
            using var c = new SqlConnection(sb.ConnectionString);
            c.Open();
            return c.Query<string>(VeritabaniSorgusu, commandTimeout: ayar.KomutZamanAsimi).ToList();
        });

    /// <summary>
    /// database_id above 4 skips the four system databases, state 0 keeps only online ones, and
    /// HAS_DBACCESS drops databases the login cannot enter.
    /// </summary>
    private const string VeritabaniSorgusu = """
        SELECT name
        FROM sys.databases
        WHERE database_id > 4
          AND state = 0
          AND HAS_DBACCESS(name) = 1
        ORDER BY name
        """;
}
