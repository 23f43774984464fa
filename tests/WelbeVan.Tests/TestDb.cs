using System.Diagnostics;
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

    /// <summary>
    /// Veritabanlarını demo verisiyle baştan kurar (stubs/sqlserver/start); başka testlerin yazdıkları
    /// ve kurdukları yordamlar silinir.
    /// </summary>
    public static void DemoyuYukle()
    {
        var bilgi = new ProcessStartInfo("bash", $"\"{Path.Combine(Path.GetDirectoryName(ConfigYolu)!, "start")}\"")
            { UseShellExecute = false, RedirectStandardOutput = true };
        using var surec = Process.Start(bilgi)!;
        surec.StandardOutput.ReadToEnd();
        surec.WaitForExit();
        if (surec.ExitCode != 0) throw new InvalidOperationException("stubs/sqlserver/start başarısız.");
        Microsoft.Data.SqlClient.SqlConnection.ClearAllPools();
    }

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
