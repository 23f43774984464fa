/*
 * Starts the process in one of three modes chosen by command-line flags: --kurulum applies install
 * permissions and exits, --bildirim runs a single-instance notification agent, and otherwise the
 * main flow opens LoginForm. Both window modes follow the same order: logging and the JSON folder
 * first, then visual style and DPI, crash handlers, settings through AppState.Baslat, and the
 * theme through TemayiUygula. VarsayilanTema records the skin in effect just before the saved
 * theme is applied, so TemayiUygula can fall back to it later.
 */
using WelbeVan.Forms;
using WelbeVan.Logging;
using WelbeVan.Services;

namespace WelbeVan;

internal static class Program
{
    /// <summary>
    /// Cache behind UygulamaIkonu; the ??= assignment keeps only a non-null result, so while both
    /// sources fail, every access calls IkonYukle again.
    /// </summary>
    private static System.Drawing.Icon? _uygulamaIkonu;

    /// <summary>Gömülü ico dosyasını, o yoksa exe'deki ikonu döner.</summary>
    internal static System.Drawing.Icon UygulamaIkonu =>
        _uygulamaIkonu ??= IkonYukle();

    private static System.Drawing.Icon? IkonYukle()
    {
        // Gömülü ikon: logo.icon.ico
        try
        {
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

    /// <summary>Açılıştaki DevExpress teması; ayardaki tema boşsa buna dönülür.</summary>
    internal static string VarsayilanTema { get; private set; } = "";

    [STAThread]
    private static void Main(string[] args)
    {
        // Logging and the JSON folder are prepared before arguments are checked, so they are ready
        // in every mode, including --kurulum, which returns right after.
        Log.Baslat();
        JsonKlasoru.Hazirla();

        // Kurulumda çağrılır: izinleri uygular ve çıkar
        if (args.Any(a => string.Equals(a, "--kurulum", StringComparison.OrdinalIgnoreCase)))
        {
            // The permission result becomes the process exit code, and the method returns before
            // any visual-style or form setup runs.
            Environment.ExitCode = KurulumIzinleri.Uygula();
            return;
        }

        // Görsel stil ve DPI ayarları form oluşturulmadan önce yapılmalı
        ApplicationConfiguration.Initialize();

        // Bildirim ajanı: aynı exe, --bildirim argümanıyla
        if (args.Any(a => string.Equals(a, "--bildirim", StringComparison.OrdinalIgnoreCase)))
        {
            AjaniCalistir();
            return;
        }

        // The registration is held by using for the rest of Main and is disposed only after
        // Application.Run returns.
        using var bildirimKaydi = BildirimDenetci.ProgramKaydi();

        // Yakalanmamış tüm hatalar (UI + arka plan thread + gözlenmemiş task) log'a düşer
        Application.ThreadException += (_, e) =>
        {
            Log.Kritik("YakalanmamisHata", "Arayüz thread'inde yakalanmamış hata", e.Exception);
            HatayiGoster(e.Exception);
        };
        AppDomain.CurrentDomain.UnhandledException += (_, e) =>
        {
            // ExceptionObject is typed object and need not be an Exception; such throws are
            // neither logged nor shown.
            if (e.ExceptionObject is not Exception ex) return;
            Log.Kritik("YakalanmamisHata", e.IsTerminating
                ? "Program bu hata yüzünden kapanıyor" : "Arka plan thread'inde yakalanmamış hata", ex);
            HatayiGoster(ex);
        };
        TaskScheduler.UnobservedTaskException += (_, e) =>
        {
            Log.Hata("YakalanmamisHata", "Gözlenmeyen Task hatası", e.Exception);
            // Unlike the two handlers above, this one only logs and shows no message, then marks
            // the exception as observed.
            e.SetObserved();
        };

        try
        {
            AppState.Baslat();
        }
        catch (Exception ex)
        {
            // Bozuk xml → LoginForm yine de açılır
            Log.Hata("Ayarlar", "config.xml yüklenemedi, varsayılanlarla açılıyor", ex);
            // A load failure is reported but not fatal: startup continues to the theme, logging
            // and LoginForm with whatever settings AppState then holds.
            Mesaj.Uyari(null!,
                "Ayarlar yüklenemedi, uygulama varsayılanlarla açılıyor.\r\n\r\n" + ex.Message, "Üretim12");
        }

        // Görünüm ayarları
        VarsayilanTema = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
        // SkinName is read just before this call, so VarsayilanTema is the startup skin and not
        // the saved one.
        TemayiUygula(AppState.Config.Tema);

        Log.Bilgi("Program", "Program başladı", new
        {
            OS = Environment.OSVersion.VersionString,
            Runtime = Environment.Version.ToString(),
            BaseDir = AppContext.BaseDirectory,
            Tema = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName
        });
        Application.ApplicationExit += (_, _) => Log.Bilgi("Program", "Program kapandı");

        DonmaIzleyici.Baslat();

        BildirimDenetci.AjaniAyarla(AppState.Config.BildirimAjani);

        // Blocks until LoginForm, the main form, closes, which ends the message loop and raises
        // ApplicationExit.
        Application.Run(new LoginForm());
    }

    /// <summary>--bildirim ile açılan ajan modu.</summary>
    private static void AjaniCalistir()
    {
        // A null registration means another agent already holds it, so this instance quits before
        // reading settings or opening any window.
        using var tekKopya = BildirimDenetci.AjanKaydi();
        if (tekKopya is null) return; // zaten çalışan ajan var

        Application.ThreadException += (_, e) => Log.Hata("Bildirim", "Ajanda yakalanmamış hata", e.Exception);
        AppDomain.CurrentDomain.UnhandledException += (_, e) =>
        {
            if (e.ExceptionObject is Exception ex) Log.Kritik("Bildirim", "Ajan bu hata yüzünden kapanıyor", ex);
        };
        TaskScheduler.UnobservedTaskException += (_, e) =>
        {
            Log.Hata("Bildirim", "Ajanda gözlenmeyen Task hatası", e.Exception);
            e.SetObserved();
        };

        try { AppState.Baslat(); }
        catch (Exception ex) { Log.Uyari("Bildirim", "config.xml yüklenemedi (ajan)", ex); }

        VarsayilanTema = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
        TemayiUygula(AppState.Config.Tema);

        // Settings must be loaded first because the agent only runs when BildirimAjani is enabled;
        // with it off, the process ends here without a window.
        if (!AppState.Config.BildirimAjani) return;
        Application.Run(new BildirimAjani());
    }

    /// <summary>Skin listede yoksa (kapalı/farklı sürüm) uyarı loglanır ve mevcut temada kalınır.</summary>
    internal static void TemayiUygula(string tema)
    {
        // An empty or whitespace name falls back to the startup skin; for example, "" becomes
        // VarsayilanTema, and if that is empty too, nothing changes.
        if (string.IsNullOrWhiteSpace(tema)) tema = VarsayilanTema;
        if (string.IsNullOrWhiteSpace(tema)) return;
        // Only skin names registered in SkinManager are accepted, compared case-sensitively; an
        // unknown name is logged and the current skin stays.
        if (!DevExpress.Skins.SkinManager.Default.Skins.Cast<DevExpress.Skins.SkinContainer>().Any(s => s.SkinName == tema))
        {
            Log.Uyari("Tema", $"'{tema}' teması bu sürümde yok, varsayılan kullanılıyor");
            return;
        }
        DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(tema);
    }

    private static void HatayiGoster(Exception ex) =>
        Mesaj.Hata(null!, ex.Message, "Beklenmeyen hata");
}

/// <summary>Görsel stil, metin çizimi ve DPI ayarları.</summary>
internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.SetHighDpiMode(HighDpiMode.SystemAware);
    }
}

// net48'de HighDpiMode ve Application.SetHighDpiMode yok; SystemAware'in karşılığı user32'deki
// SetProcessDPIAware. Mono'da user32 ya da bu giriş noktası yoktur, ayar yapılmadan geçilir.
internal enum HighDpiMode { SystemAware }

internal static class HighDpiUyumu
{
    extension(Application)
    {
        public static bool SetHighDpiMode(HighDpiMode mod)
        {
            // Only a missing user32 or entry point is swallowed and reported as false; any other
            // exception reaches the caller.
            try { return SetProcessDPIAware(); }
            catch (Exception e) when (e is DllNotFoundException or EntryPointNotFoundException) { return false; }
        }
    }

    [System.Runtime.InteropServices.DllImport("user32.dll")]
    private static extern bool SetProcessDPIAware();
}
