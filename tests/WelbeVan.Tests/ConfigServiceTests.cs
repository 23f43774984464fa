using WelbeVan.Services;

namespace WelbeVan.Tests;

public class ConfigServiceTests
{
    [Fact]
    public void Kaydet_sonra_Yukle_ayni_degerleri_verir()
    {
        var yol = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "config.xml");
        Directory.CreateDirectory(Path.GetDirectoryName(yol)!);
        var yazan = new ConfigService(yol);
        yazan.Config.ConnectionString = "Server=127.0.0.1;Database=ERP";
        yazan.Config.KomutZamanAsimi = 45;
        yazan.Kaydet();

        var okuyan = new ConfigService(yol);
        okuyan.Yukle();
        Assert.Equal("Server=127.0.0.1;Database=ERP", okuyan.Config.ConnectionString);
        Assert.Equal(45, okuyan.Config.KomutZamanAsimi);
    }
}
