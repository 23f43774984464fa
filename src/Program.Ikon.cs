using WelbeVan.Logging;

namespace WelbeVan;

// The icon part of Program, in a file of its own so that the dialogs can use it while
// Program.cs (start-up modes) is still out of the build.
internal static partial class Program
{
    private static System.Drawing.Icon? _uygulamaIkonu;

    /// <summary>Gömülü ico dosyasını, o yoksa exe'deki ikonu döner.</summary>
    internal static System.Drawing.Icon UygulamaIkonu =>
        _uygulamaIkonu ??= IkonYukle();

    /// <summary>
    /// Returns null only when both the embedded resource and the exe icon fail; the lazy property
    /// then retries on the next access because null is not cached.
    /// </summary>
    private static System.Drawing.Icon? IkonYukle()
    {
        // Gömülü ikon: logo.icon.ico
        try
        {
            // A missing resource gives a null stream rather than an exception, so the fallback is
            // reached without a log entry in that case.
            using var stream = typeof(Program).Assembly.GetManifestResourceStream("logo.icon.ico");
            if (stream is not null)
                return new System.Drawing.Icon(stream);
        }
        catch (Exception ex)
        {
            Log.Uyari("Program", "Gömülü uygulama ikonu okunamadı, exe'deki ikon kullanılıyor", ex);
        }

        // Fallback: Application.ExecutablePath üzerinden exe'deki ikon
        try
        {
            return System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }
        catch (Exception ex)
        {
            Log.Uyari("Program", "Exe ikonu okunamadı", ex);
            return null;
        }
    }
}
