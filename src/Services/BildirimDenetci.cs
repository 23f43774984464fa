/*
 * Polls the database for new records and shows a notification form for each one. Each round
 * compares the last seen ids of branch deliveries, branch requests and shipments arriving at a
 * location against a JSON state file. When that file is missing, unreadable or belongs to another
 * server/database, the round only records the current ids and announces nothing. Named mutexes
 * tell processes whether the main menu, the main program or the notification agent is running. The
 * agent is started with a command-line argument and optionally registered in the current user's
 * Run key, and a named event tells it to stop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using WelbeVan.Data;
using WelbeVan.Forms;
using WelbeVan.Logging;
using Microsoft.Data.SqlClient;
using Microsoft.Win32;

namespace WelbeVan.Services;

/// <summary>
/// Şube sevk teslimlerini, şube taleplerini ve lokasyona gelen sevkleri arka planda izler;
/// yeni kayıtlar için bildirim gösterir.
/// </summary>
public static class BildirimDenetci
{
    /// <summary>
    /// Name of the state file; Yol resolves it through JsonKlasoru.
    /// </summary>
    public const string DosyaAdi    = "bildirim_durumu.json";
    /// <summary>
    /// Command-line argument that marks a process as the agent, used both in the Run value and when
    /// AjaniAyarla starts the agent directly.
    /// </summary>
    public const string AjanParametresi = "--bildirim";

    /// <summary>Ana Menü açıkken tutulan mutex.</summary>
    private const string AnaMenuMutexAdi = @"Local\Uretim12_AnaMenu";

    /// <summary>Ana program açıkken tutulan mutex.</summary>
    private const string ProgramMutexAdi = @"Local\Uretim12_Program";

    /// <summary>
    /// AjanKaydi creates this mutex owned, and AjanCalisiyorMu only checks that it exists.
    /// </summary>
    private const string AjanMutexAdi   = @"Local\Uretim12_BildirimAjani";
    private const string RunAnahtari    = @"Software\Microsoft\Windows\CurrentVersion\Run";
    private const string RunDegeri      = "Uretim12Bildirim";

    /// <summary>Ajana "kapan" diyen paylaşılan olay.</summary>
    private const string AjanKapatOlayAdi = @"Local\Uretim12_AjanKapat";

    /// <summary>
    /// Persisted cursor state: the database key it was recorded for and the highest id already
    /// announced for each kind of record.
    /// </summary>
    private sealed class Durum
    {
        public string Veritabani { get; set; } = "";
        public long SonTeslimId { get; set; }
        public long SonTalepId { get; set; }
        /// <summary>
        /// Nullable so that a state file without this field reads as null, which KontrolEtAsync
        /// then fills in without notifying.
        /// </summary>
        public long? SonGelenSevkId { get; set; }
    }

    // Turlar üst üste binmesin; kilit elde değilse yeni tur atlanır.
    private static readonly SemaphoreSlim Kilit = new(1, 1);
    /// <summary>
    /// The relaxed encoder writes non-ASCII text unescaped; the same options are used for reading
    /// and writing.
    /// </summary>
    private static readonly JsonSerializerOptions JsonAyari = new()
    { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    private static string Yol => JsonKlasoru.Yol(DosyaAdi);

    /// <summary>
    /// One notification round; kaynak is passed to every query, and when it is null incoming
    /// shipments are not checked at all.
    /// </summary>
    public static async Task KontrolEtAsync(ISqlConnectionFactory fabrika, long? kaynak)
    {
        // A zero timeout makes a second concurrent call return at once instead of queueing behind
        // the running round.
        if (!await Kilit.WaitAsync(0)) return; // önceki tur bitmedi — üst üste binme
        try
        {
            var sevk = new SevkService(fabrika);
            var talep = new LokasyonTalepService(fabrika);
            string anahtar = VeritabaniAnahtari();
            var d = Oku();

            // Veritabanı değiştiyse o ana kadarını say, bildirim ÜRETME (geri dolgu fırtınası önlenir).
            if (d == null || d.Veritabani != anahtar)
            {
                // Example: on first start there is no file, so Oku returns null, the current
                // highest ids are stored and existing records produce no notification.
                Yaz(new Durum
                {
                    Veritabani      = anahtar,
                    SonTeslimId     = await sevk.SonTeslimIdAsync(),
                    SonTalepId      = await talep.SonTalepIdAsync(),
                    SonGelenSevkId  = await sevk.SonGelenSevkIdAsync()
                });
                // Returning here also skips the sound.
                return;
            }
            // Eski durum dosyasında SonGelenSevkId null kalmışsa güncel id'ye çek (bildirim üretmeden).
            if (d.SonGelenSevkId is null)
            {
                // Saved right away, so the filled id survives even if a later query in this round
                // throws.
                d.SonGelenSevkId = await sevk.SonGelenSevkIdAsync();
                Yaz(d);
            }

            // Each query receives the last recorded id of its kind as its starting point.
            var teslimler = await sevk.YeniTeslimlerAsync(d.SonTeslimId, kaynak);
            var talepler  = await talep.YeniTaleplerAsync(d.SonTalepId, kaynak);
            // SonGelenSevkId was given a value just above if it was null, which the .Value access
            // relies on.
            var gelen     = kaynak is long k ? await sevk.GelenSevklerAsync(d.SonGelenSevkId!.Value, k) : new();
            // With nothing new, the state file is not rewritten and no sound plays.
            if (teslimler.Count == 0 && talepler.Count == 0 && gelen.Count == 0) return;

            // Each cursor moves to the largest id returned; for deliveries with ids 41 and 43,
            // SonTeslimId becomes 43.
            if (teslimler.Count > 0)
                d.SonTeslimId = teslimler.Max(t => t.Id);
            if (talepler.Count > 0)
                d.SonTalepId = talepler.Max(t => t.Id);
            if (gelen.Count > 0)
                d.SonGelenSevkId = gelen.Max(t => t.Id);
            // State is saved before any form is shown, so if showing a form throws, these records
            // are not announced again next round.
            Yaz(d);

            // Notifications are shown in this order: incoming shipments, then deliveries, then
            // requests.
            foreach (var s in gelen)
            {
                Log.Bilgi("Bildirim", "Lokasyona sevk geldi",
                    new { Sevk = s.Id, s.BelgeNo, s.Gonderen, s.KalemSayisi, s.Personel });
                // The person is added in parentheses only when the name is non-empty, e.g. "Branch
                // (Ali) B-12".
                var pers = s.Personel.Length == 0 ? "" : $" ({s.Personel})";
                SevkBildirimForm.Goster(BildirimTuru.GelenSevk,
                    $"{s.Gonderen}{pers} {s.BelgeNo} sevkini gönderdi ({s.KalemSayisi} kalem)");
            }
            foreach (var teslim in teslimler)
            {
                Log.Bilgi("Bildirim", "Şube sevki teslim aldı",
                    new { teslim.Sube, teslim.BelgeNo, teslim.KalemSayisi, teslim.TeslimAlan });
                var pers = teslim.TeslimAlan.Length == 0 ? "" : $" ({teslim.TeslimAlan})";
                SevkBildirimForm.Goster(BildirimTuru.Teslim,
                    $"{teslim.Sube}{pers}, {teslim.BelgeNo} sevkini teslim aldı ({teslim.KalemSayisi} kalem)");
            }
            foreach (var tlp in talepler)
            {
                Log.Bilgi("Bildirim", "Şubeden yeni talep",
                    new { tlp.Id, tlp.Sube, tlp.KalemSayisi });
                var pers = tlp.Personel.Length == 0 ? "" : $" ({tlp.Personel})";
                SevkBildirimForm.Goster(BildirimTuru.Talep,
                    $"{tlp.Sube}{pers} talep gönderdi: {tlp.Ozet}");
            }
            // One sound per round, however many notifications were shown.
            Ses.Bildirim();
        }
        finally { Kilit.Release(); }
    }

    // Bağlantı dizesinden sunucu/veritabanı anahtarı (DataSource/InitialCatalog).
    private static string VeritabaniAnahtari()
    {
        try
        {
            var b = new SqlConnectionStringBuilder(AppState.Config.ConnectionString);
            // Example: server "srv" and catalog "Db" give "SRV/DB"; a connection string that
            // cannot be parsed gives an empty key, which is compared like any other key.
            return $"{b.DataSource}/{b.InitialCatalog}".ToUpperInvariant();
        }
        catch { return ""; }
    }

    /// <summary>
    /// Null for a missing or unreadable file; KontrolEtAsync treats both like a database change and
    /// resets the cursors silently.
    /// </summary>
    private static Durum? Oku()
    {
        try
        {
            return File.Exists(Yol)
                ? JsonSerializer.Deserialize<Durum>(File.ReadAllText(Yol), JsonAyari)
                : null;
        }
        catch (Exception ex)
        {
            Log.Uyari("Bildirim", "bildirim_durumu.json okunamadı, baştan başlanıyor", ex);
            return null;
        }
    }

    /// <summary>
    /// The JSON goes to a temporary file that then replaces the real one, so a failed write does
    /// not leave partial JSON at Yol.
    /// </summary>
    private static void Yaz(Durum d)
    {
        Directory.CreateDirectory(JsonKlasoru.Klasor);
        var gecici = Yol + ".tmp";
        File.WriteAllText(gecici, JsonSerializer.Serialize(d, JsonAyari));
        File.Move(gecici, Yol, true);
    }

    /// <summary>
    /// Only tests whether some process created the named mutex; the opened handle is disposed at
    /// once so this check keeps nothing alive.
    /// </summary>
    private static bool Var(string ad)
    {
        if (!Mutex.TryOpenExisting(ad, out var m)) return false;
        m.Dispose();
        return true;
    }

    /// <summary>Ana Menü açık mı.</summary>
    public static bool AnaMenuAcikMi() => Var(AnaMenuMutexAdi);

    /// <summary>Ana program açık mı.</summary>
    public static bool ProgramAcikMi() => Var(ProgramMutexAdi);

    public static bool AjanCalisiyorMu() => Var(AjanMutexAdi);

    /// <summary>Ana Menü açıkken tutulur.</summary>
    public static IDisposable AnaMenuKaydi() => new Mutex(false, AnaMenuMutexAdi);

    /// <summary>Ana program açıkken tutulur.</summary>
    public static IDisposable ProgramKaydi() => new Mutex(false, ProgramMutexAdi);

    /// <summary>
    /// Ajan olduğunu ilan eder. Zaten biri varsa <c>null</c> — çağıran burada çekilmeli.
    /// </summary>
    public static Mutex? AjanKaydi()
    {
        // The mutex is created owned; yeni is false when another process already created it, so
        // this handle is released and null tells the caller to exit.
        var m = new Mutex(true, AjanMutexAdi, out bool yeni);
        if (yeni) return m;
        m.Dispose();
        return null;
    }

    /// <summary>
    /// The WinForms executable path: under Mono Environment.ProcessPath gives the mono binary, while
    /// Mono starts a managed exe given by its own path through the runtime.
    /// </summary>
    private static string ExeYolu => Application.ExecutablePath;

    /// <summary>Ayar sekmesi anahtarı: Windows'a girişte bildirim ajanını başlatır. Ajanı da hemen başlatır.</summary>
    public static void AjaniAyarla(bool acik)
    {
        try
        {
            using var anahtar = Registry.CurrentUser.CreateSubKey(RunAnahtari);
            // The path is quoted so spaces in it survive, followed by the agent argument.
            if (acik) anahtar.SetValue(RunDegeri, $"\"{ExeYolu}\" {AjanParametresi}");
            else      anahtar.DeleteValue(RunDegeri, throwOnMissingValue: false);
        }
        catch (Exception ex)
        {
            // Anahtar yazılamadı; açık istenmişse bu oturum için ajan yine de başlatılır.
            Log.Uyari("Bildirim", "Windows açılışı kaydı yazılamadı", ex, new { acik });
        }
        // The agent is started here even if the registry write failed, but only when no agent
        // mutex exists yet.
        if (acik && !AjanCalisiyorMu())
        {
            try
            {
                Process.Start(new ProcessStartInfo(ExeYolu, AjanParametresi)
                {
                    UseShellExecute = false,
                    WorkingDirectory = AppContext.BaseDirectory
                });
                Log.Bilgi("Bildirim", "Bildirim ajanı başlatıldı");
            }
            catch (Exception ex)
            {
                Log.Uyari("Bildirim", "Bildirim ajanı başlatılamadı", ex);
            }
        }
    }

    /// <summary>Ajanın beklediği kapatma sinyali.</summary>
    public static EventWaitHandle AjanKapatmaOlayi() =>
        new(false, EventResetMode.ManualReset, AjanKapatOlayAdi);

    /// <summary>
    /// Ajana kapanmasını söyler. Ajan çalışmıyorsa olay yoktur ve hiçbir şey yapılmaz.
    /// </summary>
    public static void AjaniKapat()
    {
        try
        {
            // With a manual-reset event, Set leaves it signaled until reset, so the agent can see
            // it whenever it waits; the local handle is disposed right after.
            if (EventWaitHandle.TryOpenExisting(AjanKapatOlayAdi, out var h))
                using (h) h.Set();
        }
        catch (Exception ex)
        {
            Log.Uyari("Bildirim", "Ajana kapanma sinyali verilemedi", ex);
        }
    }

    /// <summary>
    /// Starts the executable without the agent argument, unless the program mutex shows the main
    /// program is already open.
    /// </summary>
    public static void AnaProgramiAc()
    {
        if (ProgramAcikMi()) return;
        try
        {
            Process.Start(new ProcessStartInfo(ExeYolu)
            {
                UseShellExecute = false,
                WorkingDirectory = AppContext.BaseDirectory
            });
        }
        catch (Exception ex) { Log.Uyari("Bildirim", "Ana program açılamadı", ex); }
    }
}
