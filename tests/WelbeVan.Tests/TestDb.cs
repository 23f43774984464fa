using WelbeVan.Data;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Tests;

/// <summary>
/// SQL Server stand-in'i (stubs/sqlserver/start) için ayar ve bağlantı fabrikası: start'ın yazdığı
/// stubs/sqlserver/config.xml test derlemesinin klasöründen yukarı doğru aranır.
/// </summary>
public static class TestDb
{
    public static string ConfigYolu { get; } = Bul();
    public static AppConfig Config { get; } = new ConfigService(ConfigYolu).Yukle();
    public static ISqlConnectionFactory Fabrika { get; } = new SqlConnectionFactory(Config);

    private static string Bul()
    {
        for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
        {
            var yol = Path.Combine(d.FullName, "stubs", "sqlserver", "config.xml");
            if (File.Exists(yol)) return yol;
        }
        throw new FileNotFoundException("stubs/sqlserver/config.xml yok; önce stubs/sqlserver/start çalıştırın.");
    }
}
