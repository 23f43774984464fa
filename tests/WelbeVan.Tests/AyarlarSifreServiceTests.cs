/*
 * Exercises the settings password kept as a file record. The tests set, replace and check it,
 * verify a hand-written PBKDF2-SHA256 record, treat an unreadable record as no password, and clear
 * it through a reset file. Dispose deletes the record and both reset file names after each test,
 * so no test sees another's password or reset request.
 */
using WelbeVan.Services;

namespace WelbeVan.Tests;

public class AyarlarSifreServiceTests : IDisposable
{
    /// <summary>
    /// The reset file is looked for beside the test binaries, under the name the service exposes;
    /// the reset test also tries it with a ".txt" suffix.
    /// </summary>
    private static readonly string Sifirlama = Path.Combine(AppContext.BaseDirectory, AyarlarSifreService.SifirlamaDosyaAdi);

    // PBKDF2-HMAC-SHA256("passwordPASSWORDpassword", "saltSALTsaltSALTsaltSALTsaltSALTsalt", 4096 tekrar, 40 bayt),
    // the RFC 6070 inputs with SHA-256. (net48's Rfc2898DeriveBytes refuses salts under 8 bytes, so RFC 7914's "salt" can't be used.)
    private const string Tuz = "c2FsdFNBTFRzYWx0U0FMVHNhbHRTQUxUc2FsdFNBTFRzYWx0";
    private const string Ozet = "NIyJ28vTKy8y2BS4EW6EzysXNH68GAAYHE4qH7jdU+HGNVGMfaxH6Q==";
    private const string Sifre = "passwordPASSWORDpassword";

    public void Dispose()
    {
        foreach (var f in new[] { AyarlarSifreService.DosyaYolu, Sifirlama, Sifirlama + ".txt" })
            File.Delete(f);
    }

    [Fact]
    public void Belirlenen_sifre_dogrulanir_yanlisi_reddedilir()
    {
        // A three-character password is rejected with ArgumentException and writes no record, so
        // SifreVarMi stays false afterwards.
        Assert.Throws<ArgumentException>(() => AyarlarSifreService.Belirle("123"));
        Assert.False(AyarlarSifreService.SifreVarMi());

        AyarlarSifreService.Belirle("9876");
        Assert.True(AyarlarSifreService.SifreVarMi());
        // A second Belirle replaces the record, so only the newer password verifies.
        AyarlarSifreService.Belirle("4321");   // değiştirme: kayıt üzerine yazılır
        Assert.True(AyarlarSifreService.Dogrula("4321"));
        Assert.False(AyarlarSifreService.Dogrula("9876"));
        // The record on disk must not hold the password as plain text.
        Assert.DoesNotContain("4321", File.ReadAllText(AyarlarSifreService.DosyaYolu));
    }

    /// <summary>
    /// Each row writes the record by hand. The matching password verifies, but a one-letter change,
    /// a zero iteration count or an undecodable digest must make Dogrula return false rather than
    /// throw.
    /// </summary>
    [Theory]
    [InlineData(4096, Ozet, Sifre, true)]
    [InlineData(4096, Ozet, "PasswordPASSWORDpassword", false)]
    [InlineData(0, Ozet, Sifre, false)]
    [InlineData(4096, "bozuk!", Sifre, false)]
    public void Kayittaki_PBKDF2_SHA256_ozeti_ile_dogrular(int tekrar, string ozet, string sifre, bool beklenen)
    {
        Directory.CreateDirectory(JsonKlasoru.Klasor);
        File.WriteAllText(AyarlarSifreService.DosyaYolu,
            $$"""{"Surum":1,"Algoritma":"PBKDF2-SHA256","Tekrar":{{tekrar}},"Tuz":"{{Tuz}}","Ozet":"{{ozet}}"}""");
        Assert.Equal(beklenen, AyarlarSifreService.Dogrula(sifre));
    }

    [Fact]
    public void Bozuk_kayit_sifre_yok_sayilir()
    {
        Directory.CreateDirectory(JsonKlasoru.Klasor);
        File.WriteAllText(AyarlarSifreService.DosyaYolu, "{bozuk");
        Assert.False(AyarlarSifreService.SifreVarMi());
        Assert.False(AyarlarSifreService.Dogrula("passwd"));
    }

    [Theory]
    [InlineData("")]
    [InlineData(".txt")]
    public void Sifirlama_dosyasi_sifreyi_ve_kendini_siler(string uzanti)
    {
        AyarlarSifreService.Belirle("4321");
        // Without the reset file the call returns false and keeps the password. Once the file
        // exists, even empty, the call returns true, removes the password and deletes the file
        // itself.
        Assert.False(AyarlarSifreService.SifirlamaIstendiyseSifirla());
        Assert.True(AyarlarSifreService.SifreVarMi());

        File.WriteAllText(Sifirlama + uzanti, "");
        Assert.True(AyarlarSifreService.SifirlamaIstendiyseSifirla());
        Assert.False(AyarlarSifreService.SifreVarMi());
        Assert.False(File.Exists(Sifirlama + uzanti));
    }
}
