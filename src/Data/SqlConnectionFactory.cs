/*
 * Creates SQL Server connections from a connection string rebuilt from the config on every call,
 * and provides two reachability probes plus a health check. BaglantiyiTestEt reports the first
 * line of the server version. The async variant runs a separate private probe on the thread pool
 * that reports the data source and database name instead. The health check uses a fixed
 * five-second connect and command timeout, and clears every connection pool when it fails.
 */
using System;
using System.Data;
using System.Diagnostics;
using Dapper;
using Microsoft.Data.SqlClient;
using WelbeVan.Logging;
using WelbeVan.Models;

namespace WelbeVan.Data;

/// <summary>
/// SQL Server bağlantısı üretir. Bağlantı cümlesi ayarlardaki değerlerden her seferinde
/// yeniden oluşturulur.
/// </summary>
public sealed class SqlConnectionFactory : ISqlConnectionFactory
{
    private readonly AppConfig _config;

    public SqlConnectionFactory(AppConfig config)
    {
        _config = config;
    }

    public int KomutZamanAsimi => _config.KomutZamanAsimi;

    public IDbConnection Olustur()
    {
        var baglanti = new SqlConnection(_config.BaglantiCumlesiOlustur());
        baglanti.Open();
        return baglanti;
    }

    /// <summary>
    /// Bağlantıyı bir kez açıp kapatarak gerçekten ulaşılabildiğini sınar; hata olursa
    /// mesajı döndürür.
    /// </summary>
    public (bool Basarili, string Mesaj) BaglantiyiTestEt()
    {
        try
        {
            using var baglanti = new SqlConnection(_config.BaglantiCumlesiOlustur());
            baglanti.Open();

            // Null becomes an empty string so Split cannot throw; only the first line of the
            // multi-line version text is kept, and Trim removes a trailing carriage return.
            var surum = (baglanti.ExecuteScalar<string>("SELECT @@VERSION", commandTimeout: _config.KomutZamanAsimi) ?? "").Split('\n')[0].Trim();
            return (true, $"Baglanti basarili.\r\n{surum}");
        }
        catch (Exception ex)
        {
            Log.Hata("Veritabani", "Bağlantı testi başarısız", ex);
            return (false, $"Baglanti kurulamadi:\r\n{ex.Message}");
        }
    }

    /// <summary>
    /// This runs BaglantiyiTestEtKontrollu, not BaglantiyiTestEt, so its success message differs;
    /// the token only stops the task if it is cancelled before the task starts.
    /// </summary>
    public System.Threading.Tasks.Task<(bool Basarili, string Mesaj)> BaglantiyiTestEtAsync(
        System.Threading.CancellationToken iptal = default)
        => System.Threading.Tasks.Task.Run(BaglantiyiTestEtKontrollu, iptal);

    /// <summary>
    /// Value in seconds, used for both the connect and the command timeout of the health check
    /// regardless of the configured KomutZamanAsimi.
    /// </summary>
    private const int SaglikZamanAsimi = 5;

    /// <summary>
    /// Hafif sağlık kontrolü: <see cref="SaglikZamanAsimi"/> saniyelik bağlantı ve komut
    /// zaman aşımıyla çalışır. Hata durumunda bağlantı havuzu temizlenir.
    /// </summary>
    public System.Threading.Tasks.Task<SaglikSonucu> SaglikKontroluAsync()
        => System.Threading.Tasks.Task.Run(() =>
        {
            var kronometre = Stopwatch.StartNew();

            try
            {
                // Parses the configured string and overrides only ConnectTimeout, keeping every
                // other setting.
                var csb = new SqlConnectionStringBuilder(_config.BaglantiCumlesiOlustur())
                {
                    ConnectTimeout = SaglikZamanAsimi
                };

                using var baglanti = new SqlConnection(csb.ConnectionString);
                baglanti.Open();
                // The result is discarded; reaching the next line without an exception is the
                // success test.
                baglanti.ExecuteScalar<int>("SELECT 1", commandTimeout: SaglikZamanAsimi);
                return new SaglikSonucu(true, kronometre.ElapsedMilliseconds, "", null);
            }
            catch (Exception ex)
            {
                // Başarısız bağlantı havuza kalmış olabilir; bir sonraki deneme temiz başlasın.
                SqlConnection.ClearAllPools();
                return new SaglikSonucu(false, kronometre.ElapsedMilliseconds, ex.Message, ex);
            }
        });

    private (bool Basarili, string Mesaj) BaglantiyiTestEtKontrollu()
    {
        try
        {
            using var baglanti = new SqlConnection(_config.BaglantiCumlesiOlustur());
            baglanti.Open();
            baglanti.ExecuteScalar<int>("SELECT 1", commandTimeout: _config.KomutZamanAsimi);

            // DataSource and Database are read from the open connection, so they show the values
            // actually in use.
            return (true, $"Veritabanı bağlantısı başarılı ({baglanti.DataSource} / {baglanti.Database})");
        }
        catch (Exception ex)
        {
            Log.Hata("Veritabani", "Bağlantı testi başarısız", ex);
            return (false, "Veritabanına bağlanılamadı: " + ex.Message);
        }
    }
}
