/*
 * Checks a server manifest for a newer release, downloads and hash-checks the installer, then
 * hands installation to an elevated PowerShell script. The script outlives this process and
 * relaunches it. All steps share one temp folder (Klasor) that holds the package, the script, the
 * msiexec log and the result file. The expected order is KontrolEtAsync, IndirAsync with the same
 * address, then KurulumuBaslat, after which the program closes. On the next start, SonucuAl reads
 * the exit code the script left and SonucMetni turns it into a message; YoneticiDurumunuAl reports
 * the current elevation state.
 */
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.Json;
using WelbeVan.Logging;

namespace WelbeVan.Services;

// Güncelleme: sunucudaki surum.json'a bakar; daha yeniyse kurulum paketini indirip SHA-256 ile
// doğrular, UAC isteyip kurar. Kurulum sonunda program yeniden açılır.
public static class GuncellemeService
{
    /// <summary>
    /// Reads the token elevation type. Type 2 means already elevated, and type 3 means a split
    /// admin token that needs consent. For any other value, or if the call fails, it falls back to
    /// the Administrator role check; an admin with UAC on gets 3, so the result is OnayIle.
    /// </summary>
    public static YoneticiDurumu YoneticiDurumunuAl()
    {
        // Disposed only at method end, because both the token read and the WindowsPrincipal built
        // in the switch still use this identity.
        using var kimlik = WindowsIdentity.GetCurrent();
        int tip;
        try
        {
            // The elevation type is an int-sized value, hence sizeof(int); a false return is
            // treated like type 1 so the role check decides.
            tip = GetTokenInformation(kimlik.Token, TokenElevationType, out var tamsayi, sizeof(int), out _)
                ? tamsayi
                : 1; // TokenElevationTypeDefault
        }
        catch (DllNotFoundException) { tip = 1; } // advapi32 yalnız Windows'ta (Mono/Linux): rol denetimine düşer

        return tip switch
        {
            2 => YoneticiDurumu.Yukseltilmis,   // TokenElevationTypeFull
            3 => YoneticiDurumu.OnayIle,        // TokenElevationTypeLimited
            _ => new WindowsPrincipal(kimlik).IsInRole(WindowsBuiltInRole.Administrator)
                ? YoneticiDurumu.Yukseltilmis
                : YoneticiDurumu.Yetkisiz,
        };
    }

    /// <summary>
    /// Index of TokenElevationType in the Windows TOKEN_INFORMATION_CLASS enumeration.
    /// </summary>
    private const int TokenElevationType = 18;

    [DllImport("advapi32.dll", SetLastError = true)]
    private static extern bool GetTokenInformation(IntPtr token, int sinif, out int bilgi, int uzunluk, out int donen);

    /// <summary>
    /// One shared client with no built-in timeout, so long downloads are not cut off;
    /// KontrolEtAsync adds its own 20-second limit.
    /// </summary>
    private static readonly HttpClient Http = new() { Timeout = Timeout.InfiniteTimeSpan };

    /// <summary>
    /// Fixed temp path, so a later run finds the result file and log that the script wrote.
    /// </summary>
    private static string Klasor => Path.Combine(Path.GetTempPath(), "Uretim12Guncelleme");

    private static string SonucDosyasi => Path.Combine(Klasor, "sonuc.txt");

    private static string KurulumLogu => Path.Combine(Klasor, "kurulum.log");

    /// <summary>
    /// With no entry assembly the version is taken as 1.0, which is normalised to 1.0.0.0.
    /// </summary>
    public static Version MevcutSurum =>
        Normallestir(Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(1, 0));

    // Sürüm "2026.7" olsa bile 2026.7.0.0 ile karşılaştırılsın diye dört parça.
    public static Version Normallestir(Version v) =>
        new(v.Major, v.Minor, Math.Max(0, v.Build), Math.Max(0, v.Revision));

    // Revision 0 ise üç parçalı gösterilir.
    public static string Yaz(Version v) => v.Revision <= 0 ? v.ToString(3) : v.ToString();

    /// <summary>
    /// An address not ending in ".json" is treated as a folder: trailing slashes are trimmed and
    /// "/surum.json" is appended. The result also serves as the base for resolving the package
    /// path.
    /// </summary>
    private static Uri JsonAdresi(string adres)
    {
        adres = adres.Trim();
        if (!adres.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
            adres = adres.TrimEnd('/') + "/surum.json";
        return new Uri(adres);
    }

    public static async Task<SurumBilgisi?> KontrolEtAsync(string adres, CancellationToken iptal = default)
    {
        // Linked so the caller's token still cancels, while CancelAfter caps the check at 20
        // seconds regardless.
        using var zaman = CancellationTokenSource.CreateLinkedTokenSource(iptal);
        zaman.CancelAfter(TimeSpan.FromSeconds(20));

        // Önbelleğe takılmasın diye sorguya zaman damgası eklenir.
        var istekAdresi = new UriBuilder(JsonAdresi(adres))
        {
            Query = "t=" + DateTime.UtcNow.Ticks,
        };
        // GetStringAsync throws on a non-success status, so the caller sees HTTP errors as
        // exceptions rather than null.
        var metin = await Http.GetStringAsync(istekAdresi.Uri, zaman.Token);
        metin = metin.TrimStart('\uFEFF');   // BOM bazı araçlardan kaçıyor
        var bilgi = JsonSerializer.Deserialize<SurumBilgisi>(metin)
                    ?? throw new InvalidDataException("surum.json boş.");
        if (string.IsNullOrWhiteSpace(bilgi.Dosya) || string.IsNullOrWhiteSpace(bilgi.Sha256))
            throw new InvalidDataException("surum.json eksik: dosya / sha256 yok.");
        // Null means the server version is not newer, including equal or older.
        return bilgi.SurumNo > MevcutSurum ? bilgi : null;
    }

    public static async Task<string> IndirAsync(
        string adres, SurumBilgisi s, IProgress<(long inen, long? toplam)> ilerleme,
        CancellationToken iptal = default)
    {
        Directory.CreateDirectory(Klasor);
        // Only the last segment of Dosya becomes the local name, so the package is written
        // directly into Klasor.
        var hedef = Path.Combine(Klasor, Path.GetFileName(s.Dosya));
        // A relative Dosya is resolved against the manifest's folder; an absolute URI in Dosya
        // replaces the base entirely.
        var adresi = new Uri(JsonAdresi(adres), s.Dosya);

        // ResponseHeadersRead streams the body instead of buffering it all. The using block closes
        // the file before it is reopened for hashing.
        using (var cevap = await Http.GetAsync(adresi, HttpCompletionOption.ResponseHeadersRead, iptal))
        {
            cevap.EnsureSuccessStatusCode();
            // Null when the server sends no length; progress then reports the byte count with a
            // null total.
            var toplam = cevap.Content.Headers.ContentLength;
            using var kaynak = await cevap.Content.ReadAsStreamAsync(iptal);
            using var dosya = File.Create(hedef);

            var tampon = new byte[1024 * 80];
            var inen = 0L;
            int n;
            while ((n = await kaynak.ReadAsync(tampon, iptal)) > 0)
            {
                await dosya.WriteAsync(tampon.AsMemory(0, n), iptal);
                inen += n;
                ilerleme.Report((inen, toplam));
            }
        }

        // Hashed from the file on disk after writing. ToHexString gives uppercase, so the
        // comparison ignores case and trims the manifest value.
        string ozet;
        using (var akis = File.OpenRead(hedef))
            ozet = Convert.ToHexString(await SHA256.HashDataAsync(akis, iptal));
        if (!ozet.Equals(s.Sha256.Trim(), StringComparison.OrdinalIgnoreCase))
        {
            // The mismatching file is removed so it cannot be passed to KurulumuBaslat.
            File.Delete(hedef);
            throw new InvalidDataException("İndirilen dosya doğrulanamadı (SHA-256 tutmuyor). Dosya bozuk ya da değiştirilmiş.");
        }
        return hedef;
    }

    /// <summary>
    /// Writes a script that runs msiexec through Start-Process -Verb RunAs and waits for it. The
    /// script stores the exit code in the result file, or 1223 if Start-Process throws, as when
    /// elevation is refused, and then restarts the program. This method only launches the script
    /// and returns.
    /// </summary>
    public static void KurulumuBaslat(string msi)
    {
        // powershell.exe ve msiexec yalnız Windows'ta var (Mono/Linux'ta indirme yapılır, kurulum yapılamaz).
        if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            throw new PlatformNotSupportedException("Kurulum Windows ister (powershell.exe, msiexec). İndirilen paket: " + msi);
        Directory.CreateDirectory(Klasor);
        // File.Delete does not throw when the file is absent, so this is safe on a first update.
        File.Delete(SonucDosyasi);     // eski sonuç yeni kurulumdan önce okunmasın
        var calisan = Environment.ProcessPath ?? System.Windows.Forms.Application.ExecutablePath;

        // Inside a single-quoted PowerShell literal a quote is doubled, e.g. a path with it's
        // becomes it''s.
        string T(string s) => s.Replace("'", "''");   // PowerShell tek tırnağı iki tırnak ister

        // The package and log paths are wrapped in double quotes inside the single-quoted argument
        // list so spaces survive. /qb! shows basic progress without a cancel button, and /l*v
        // writes a verbose log.
        var kabuk =
            "$kod = 1\n" +
            "try {\n" +
            $"    $p = Start-Process -FilePath 'msiexec.exe' -ArgumentList '/i \"{T(msi)}\" /qb! /norestart /l*v \"{T(KurulumLogu)}\"' -Verb RunAs -Wait -PassThru\n" +
            "    $kod = $p.ExitCode\n" +
            "} catch { $kod = 1223 }\n" +
            $"Set-Content -LiteralPath '{T(SonucDosyasi)}' -Value $kod\n" +
            $"Start-Process -FilePath '{T(calisan)}'";
        var betik = Path.Combine(Klasor, "kur.ps1");
        // Written with a BOM so Windows PowerShell reads non-ASCII paths as UTF-8.
        File.WriteAllText(betik, kabuk, new UTF8Encoding(encoderShouldEmitUTF8Identifier: true));

        BildirimDenetci.AjaniKapat();
        var psi = new ProcessStartInfo(
            "powershell.exe",
            "-NoProfile -ExecutionPolicy Bypass -WindowStyle Hidden -File \"" + betik + "\"")
        {
            UseShellExecute = false,
            CreateNoWindow = true,
        };
        // Not awaited: the script keeps running after this process exits.
        Process.Start(psi);
        Log.Bilgi("Guncelleme", "Kurulum başlatıldı, program kapanıyor", new { Msi = msi, MevcutSurum = Yaz(MevcutSurum) });
    }

    /// <summary>
    /// Returns null when no result is pending. Otherwise it deletes the file so each outcome is
    /// reported once, and returns the code (or -1 if the text is not a number) together with the
    /// log path. Read errors are logged and also yield null.
    /// </summary>
    public static (int kod, string log)? SonucuAl()
    {
        try
        {
            if (!File.Exists(SonucDosyasi)) return null;
            var metin = File.ReadAllText(SonucDosyasi).Trim();
            File.Delete(SonucDosyasi);
            return (int.TryParse(metin, out var kod) ? kod : -1, KurulumLogu);
        }
        catch (Exception ex)
        {
            Log.Uyari("Guncelleme", "Güncelleme sonucu okunamadı", ex);
            return null;
        }
    }

    /// <summary>
    /// 3010 is counted as success alongside 0; any code not listed is shown with its number.
    /// </summary>
    public static string SonucMetni(int kod) => kod switch
    {
        0 or 3010 => "Güncelleme tamamlandı.",
        1223 or 1602 => "Güncelleme iptal edildi: yönetici onayı verilmedi.",
        1618 => "Güncelleme yapılamadı: başka bir kurulum çalışıyor. Biraz sonra tekrar deneyin.",
        1638 => "Güncelleme yapılamadı: bu sürüm zaten kurulu.",
        _ => $"Güncelleme yapılamadı (Windows Installer kodu {kod}).",
    };
}
