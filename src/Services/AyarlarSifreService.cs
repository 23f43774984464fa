/*
 * Stores and checks the settings-button password as a salted PBKDF2 hash in a JSON file under
 * JsonKlasoru. Belirle writes a fresh record, and Dogrula recomputes the hash from a candidate and
 * compares the two. SifreVarMi and Dogrula both read through Oku, which treats any unreadable or
 * incomplete record as no password. SifirlamaIstendiyseSifirla removes the record when a trigger
 * file sits next to the exe.
 */
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using WelbeVan.Logging;

namespace WelbeVan.Services;

/// <summary>Ayarlar butonunun şifresi: JSON dosyasında tuzlu PBKDF2-HMAC-SHA256 özeti — şifre asla düz tutulmaz.
/// Kurtarma yolu exe'nin yanında <see cref="SifirlamaDosyaAdi"/> dosyası: bulunursa şifre siliniyor ve yeniden belirleniyor.</summary>
public static class AyarlarSifreService
{
    public const string DosyaAdi = "ayarlar_sifre.json";
    public const string SifirlamaDosyaAdi = "SIFRE_SIFIRLA";
    public const int EnAzUzunluk = 4;

    private const int Tekrar = 100_000;
    private const int TuzUzunluk = 16;
    private const int OzetUzunluk = 32;

    public static string DosyaYolu => JsonKlasoru.Yol(DosyaAdi);
    private static string SifirlamaYolu => Path.Combine(AppContext.BaseDirectory, SifirlamaDosyaAdi);

    /// <summary>Okunabilir ve sağlam bir kayıt varsa şifre var sayılır.</summary>
    public static bool SifreVarMi() => Oku() is not null;

    /// <summary>Exe yanında sıfırlama dosyası (uzantısız veya .txt) varsa şifre kaydı ve sıfırlama dosyası silinir.
    /// Silinemezse false döner.</summary>
    public static bool SifirlamaIstendiyseSifirla()
    {
        try
        {
            // Looks in AppContext.BaseDirectory for the trigger without an extension first, then
            // with .txt; the first one that exists is used.
            var kaynak = new[] { SifirlamaYolu, SifirlamaYolu + ".txt" }.FirstOrDefault(File.Exists);
            if (kaynak is null) return false;

            // The record is deleted before the trigger, so if deleting the record fails, the
            // trigger stays and a later call tries again.
            if (File.Exists(DosyaYolu)) File.Delete(DosyaYolu);
            File.Delete(kaynak);
            Log.Uyari("AyarlarSifre", "Ayarlar şifresi sıfırlama dosyasıyla sıfırlandı", ek: new { Kullanici = Environment.UserName, Makine = Environment.MachineName });
            return true;
        }
        catch (Exception ex)
        {
            Log.Hata("AyarlarSifre", "Ayarlar şifresi sıfırlanamadı", ex);
            return false;
        }
    }

    public static bool Dogrula(string sifre)
    {
        var kayit = Oku();
        if (kayit is null) return false;
        try
        {
            var tuz = Convert.FromBase64String(kayit.Tuz);
            var ozet = Convert.FromBase64String(kayit.Ozet);
            // Uses the iteration count and hash length stored in the record rather than the
            // constants, so a record written with other values still verifies; bad Base64 ends in
            // the catch and returns false.
            var hesaplanan = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(sifre), tuz, kayit.Tekrar, HashAlgorithmName.SHA256).GetBytes(ozet.Length);
            // FixedTimeEquals takes the same time wherever the bytes differ.
            return CryptographicOperations.FixedTimeEquals(hesaplanan, ozet);
        }
        catch (Exception ex)
        {
            Log.Hata("AyarlarSifre", "Şifre doğrulanamadı (kayıt bozuk)", ex, new { Dosya = DosyaYolu });
            return false;
        }
    }

    /// <summary>Tuzu her kayıtta yeniden üretir, geçici dosya üzerinden yazılır.</summary>
    public static void Belirle(string sifre)
    {
        // Length counts UTF-16 chars: "abc" throws, while "abcd" is accepted.
        if (sifre.Length < EnAzUzunluk)
            throw new ArgumentException($"Şifre en az {EnAzUzunluk} karakter olmalı.");

        // Sixteen random bytes, 100000 iterations and a 32-byte output are saved in the record so
        // Dogrula can repeat the same derivation.
        var tuz = RandomNumberGenerator.GetBytes(TuzUzunluk);
        var ozet = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(sifre), tuz, Tekrar, HashAlgorithmName.SHA256).GetBytes(OzetUzunluk);
        var kayit = new Kayit { Tekrar = Tekrar, Tuz = Convert.ToBase64String(tuz), Ozet = Convert.ToBase64String(ozet) };

        Directory.CreateDirectory(JsonKlasoru.Klasor);
        var gecici = DosyaYolu + ".tmp";
        File.WriteAllText(gecici, JsonSerializer.Serialize(kayit, new JsonSerializerOptions { WriteIndented = true }));
        // Writing to a .tmp file and then moving it over the old file means a failed write leaves
        // the previous record untouched.
        File.Move(gecici, DosyaYolu, overwrite: true);
        Log.Bilgi("AyarlarSifre", "Ayarlar şifresi belirlendi");
    }

    /// <summary>Bozuk/eksik/okunamayan kayıt "şifre yok" sayılır, log düşülür.</summary>
    private static Kayit? Oku()
    {
        try
        {
            if (!File.Exists(DosyaYolu)) return null;
            var kayit = JsonSerializer.Deserialize<Kayit>(File.ReadAllText(DosyaYolu));
            // Zero or negative iterations, or an empty salt or hash, count as damaged, so
            // SifreVarMi returns false and Dogrula rejects every password.
            if (kayit is null || kayit.Tekrar <= 0 || kayit.Tuz.Length == 0 || kayit.Ozet.Length == 0)
            {
                Log.Uyari("AyarlarSifre", "Şifre dosyası eksik/bozuk; yeni şifre istenecek", ek: new { Dosya = DosyaYolu });
                return null;
            }
            return kayit;
        }
        catch (Exception ex)
        {
            Log.Hata("AyarlarSifre", "Şifre dosyası okunamadı; yeni şifre istenecek", ex, new { Dosya = DosyaYolu });
            return null;
        }
    }

    private sealed class Kayit
    {
        public int Surum { get; set; } = 1;
        public string Algoritma { get; set; } = "PBKDF2-SHA256";
        public int Tekrar { get; set; }
        public string Tuz { get; set; } = "";
        public string Ozet { get; set; } = "";
    }
}
