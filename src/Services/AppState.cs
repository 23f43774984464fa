using WelbeVan.Data;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>Statik erişim noktası: ayarlar, bağlantı fabrikası ve oturumdaki kullanıcı.</summary>
public static class AppState
{
    /// <summary>
    /// Both fields are null until Baslat runs; the properties throw instead of returning null so
    /// misuse surfaces at the first access.
    /// </summary>
    private static IConfigService? _configService;
    private static ISqlConnectionFactory? _baglantiFabrikasi;

    public static IConfigService ConfigService =>
        _configService ?? throw new InvalidOperationException("AppState.Baslat cagrilmadi.");

    public static ISqlConnectionFactory BaglantiFabrikasi =>
        _baglantiFabrikasi ?? throw new InvalidOperationException("AppState.Baslat cagrilmadi.");

    /// <summary>ConfigService.Config kısayolu.</summary>
    public static AppConfig Config => ConfigService.Config;

    /// <summary>Giriş yapan personel; oturum yoksa null.</summary>
    public static Kullanici? Kullanici { get; set; }

    public static bool OturumVar => Kullanici is not null;

    /// <summary>Ayar servisini ve bağlantı fabrikasını kurar, ayarları yükler.</summary>
    public static void Baslat(IConfigService? configService = null)
    {
        _configService = configService ?? new ConfigService();
        // The factory is given the Config object before Yukle fills it, so it must read settings
        // lazily to see loaded values.
        _baglantiFabrikasi = new SqlConnectionFactory(_configService.Config);
        _configService.Yukle();
    }

    public static void OturumuKapat() => Kullanici = null;
}
