using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

namespace WelbeVan.Logging;

/// <summary>
/// Uygulama logu — yayında sessiz kalan her hatanın tek okunabilir defteri.
///
/// Nasıl:  Uygulama dizininin altına (`log\`) günlük JSONL dosyası olarak yazılır; kurulum klasörü
///         salt-okunursa (Program Files gibi) yerel uygulama verisine düşülür.
///
/// Parmak izi (her kayda iliştirilen): makine, Windows kullanıcısı, personel, ayarlardaki
/// istasyon/lokasyon, sürüm, UI thread'inde miyiz. Böylece dosya paylaşılsa bile hata kimin
/// oturumundan geldiği okunur.
///
/// I/O hatası logu durdurmaz — tüm yazım sessizce yutuluyor.
/// </summary>
public static class Log
{
    private static readonly object Kilit = new();
    private static readonly JsonSerializerOptions JsonAyar = new()
    {
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, // türkçe karakterler \u00e7 diye kaçmasın
    };
    /// <summary>
    /// The version is read once; an assembly without a version gives an empty string.
    /// </summary>
    private static readonly string Surum =
        System.Reflection.Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? "";

    private const int SaklamaGunu = 30;          // bundan eski günlük dosyalar Baslat'ta silinir

    private static string? _klasor;              // null'sa Baslat çağrılmadı / klasör hiç yazılamadı

    /// <summary>Log klasörünün tam yolu — "logu göster" komutu ve destek için.</summary>
    public static string Klasor => _klasor ?? "";

    /// <summary>
    /// Uygulama açılışında bir kez. Klasörü kurar, eski dosyaları siler.
    /// Buradan çıktıktan sonra her şey try/catch içinde — log ASLA uygulamayı düşürmez.
    /// </summary>
    public static void Baslat()
    {
        // Uygulamanın yanı birincil; yazılamazsa (Program Files, salt-okunur dağıtım) yerel veriye.
        _klasor = YazilabilirKlasor(Path.Combine(AppContext.BaseDirectory, "log"))
               ?? YazilabilirKlasor(Path.Combine(
                      Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                      "WelbeVan", "log"));

        // Cleanup runs only here, so a session that stays open for weeks does not prune its own
        // old files.
        EskileriSil();
    }

    // ------------------------------------------------------------------ seviye kısayolları

    public static void Bilgi(string kategori, string mesaj, object? ek = null) => Yaz(LogSeviye.Bilgi, kategori, mesaj, null, ek);

    public static void Uyari(string kategori, string mesaj, Exception? istisna = null, object? ek = null)
        => Yaz(LogSeviye.Uyari, kategori, mesaj, istisna, ek);

    /// <summary>Yutulan hatalar bunu çağırır — ekranda çıkmıyor ama NEDEN sorulduğunda iz var.</summary>
    public static void Hata(string kategori, string mesaj, Exception? istisna = null, object? ek = null)
        => Yaz(LogSeviye.Hata, kategori, mesaj, istisna, ek);

    public static void Kritik(string kategori, string mesaj, Exception? istisna = null, object? ek = null)
        => Yaz(LogSeviye.Kritik, kategori, mesaj, istisna, ek);

    // ------------------------------------------------------------------ çekirdek

    public static void Yaz(LogSeviye seviye, string kategori, string mesaj, Exception? istisna, object? ek)
    {
        // Before Baslat, or when neither folder could be written, every call returns here and the
        // entry is dropped.
        if (_klasor == null) return;   // ilk Baslat daha çağrılmadı / yazılamadı

        try
        {
            var kayit = new Dictionary<string, object?>
            {
                ["zaman"]    = DateTimeOffset.Now.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz"),
                ["seviye"]   = seviye.ToString(),
                ["kategori"] = kategori,
                ["mesaj"]    = mesaj,
            };
            if (istisna != null) kayit["istisna"] = IstisnaBilgisi(istisna);
            if (ek != null)      kayit["ek"]       = ek;
            kayit["baglam"] = Baglam();

            var json = JsonSerializer.Serialize(kayit, JsonAyar);
            // The file name comes from the local date at write time, so an entry written just
            // after midnight starts the next day's file even within one session.
            var yol  = Path.Combine(_klasor, DateTime.Now.ToString("yyyy-MM-dd") + ".jsonl");

            // The lock only orders appends within this process; another instance writing the same
            // day file is not covered by it, and any I/O failure falls into the catch below.
            lock (Kilit)
                File.AppendAllText(yol, json + Environment.NewLine);
        }
        catch
        {
            // log asla çağıran kodun davranışını bozmaz
        }
    }

    /// <summary>İç içe (AggregateException, Data sözlüğü, SQL hata detayı) tüm istisnayı döker.</summary>
    private static Dictionary<string, object?> IstisnaBilgisi(Exception ex, int derinlik = 0)
    {
        var kayit = new Dictionary<string, object?>
        {
            ["tur"]    = ex.GetType().FullName,
            ["mesaj"]  = ex.Message,
            ["kaynak"] = ex.Source,
            ["hresult"]= ex.HResult,
            ["yigin"]  = ex.StackTrace,
        };

        // SQL Server hatalarında prosedür ve satır bilgisi teşhisin yarısı.
        if (ex is SqlException sql)
        {
            kayit["sql"] = new
            {
                numara    = sql.Number,
                durum     = sql.State,
                seviye    = sql.Class,
                sunucu    = sql.Server,
                prosedur  = sql.Procedure,
                satir     = sql.LineNumber,
                baglanti  = sql.ClientConnectionId,
                hatalar   = sql.Errors.Cast<SqlError>().Select(e => new
                                { e.Number, e.State, e.Class, e.Procedure, e.LineNumber, e.Message }).ToList(),
            };
        }

        // Keys and values of the Data dictionary are written as strings, so any object there
        // appears only as its ToString text.
        if (ex.Data.Count > 0)
            kayit["veri"] = ex.Data.Cast<DictionaryEntry>()
                                   .ToDictionary(d => d.Key.ToString() ?? "", d => d.Value?.ToString());

        // Nesting is capped at eight levels so a very deep chain cannot make an entry grow without
        // limit; anything deeper is left out.
        if (derinlik < 8)
        {
            // AggregateException goes through InnerExceptions, because InnerException holds only
            // its first element and the others would be lost.
            if (ex is AggregateException ae)
                kayit["icHatalar"] = ae.InnerExceptions.Select(i => IstisnaBilgisi(i, derinlik + 1)).ToList();
            else if (ex.InnerException != null)
                kayit["icHata"] = IstisnaBilgisi(ex.InnerException, derinlik + 1);
        }
        return kayit;
    }

    /// <summary>Her kaydın yanına — hatanın hangi oturumdan ve ayardan geldiği anlaşılsın.</summary>
    private static Dictionary<string, object?> Baglam()
    {
        var ozet = new Dictionary<string, object?>
        {
            ["makine"]          = Environment.MachineName,
            ["windowsKullanici"]= Environment.UserName,
            ["surum"]           = Surum,
            ["processId"]       = Environment.ProcessId,
            ["threadId"]        = Environment.CurrentManagedThreadId,
            ["uiThread"]        = SynchronizationContext.Current is WindowsFormsSynchronizationContext,
            ["bellekMB"]        = Math.Round(Process.GetCurrentProcess().WorkingSet64 / 1048576.0, 1),
        };
        // If the settings cannot be read, this part of the context is skipped and the entry is
        // still written.
        try
        {
            // Ayar okunamazsa bağlamın bu kısmı atlanır; kayıt yine yazılır.
            var c = Services.AppState.Config;
            // Zero means no workstation is set, so the field is written as null instead of a code
            // with an empty name.
            ozet["istasyon"]      = c.KodPc == 0 ? null : new { kod = c.KodPc, adi = c.KodPcAdi };
            ozet["lokasyon"]      = c.VarsayilanLokasyon == 0 ? null : new { kod = c.VarsayilanLokasyon, adi = c.VarsayilanLokasyonAdi };
            ozet["veritabani"]    = VeritabaniOzeti(c.ConnectionString);
        }
        catch { }
        var kul = Services.AppState.Kullanici;
        ozet["personel"] = kul == null ? null : new { cari = kul.Cari, personelNo = kul.PersonelNo, adSoyad = kul.AdSoyad };
        return ozet;
    }

    /// <summary>Sunucu/veritabanı — şifre ASLA logda değil.</summary>
    private static string? VeritabaniOzeti(string? baglantiCumlesi)
    {
        try
        {
            var b = new SqlConnectionStringBuilder(baglantiCumlesi);
            // Only the server and catalog are taken from the connection string, so credentials in
            // it never reach the log; an unparsable string gives null.
            return $"{b.DataSource} / {b.InitialCatalog}";
        }
        catch { return null; }
    }

    private static string? YazilabilirKlasor(string yol)
    {
        try
        {
            Directory.CreateDirectory(yol);
            // Directory izni Program Files'ta görünür ama dosya açmak yine de reddedilebilir — gerçekten dene.
            var sinama = Path.Combine(yol, ".yazma-testi");
            // Writing and deleting a real file proves write access; CreateDirectory alone can
            // succeed where creating a file is refused.
            File.WriteAllText(sinama, "");
            File.Delete(sinama);
            return yol;
        }
        catch { return null; }
    }

    /// <summary>Açılışta bir kez — saklama süresinden eski günlük dosyaları siler.</summary>
    private static void EskileriSil()
    {
        if (_klasor == null) return;
        try
        {
            // Age is judged by last write time, not by the date in the file name. Started at 09:00
            // on the 31st, a file last written before 09:00 on the 1st is deleted.
            var esik = DateTime.Now.AddDays(-SaklamaGunu);
            foreach (var dosya in Directory.GetFiles(_klasor, "*.jsonl"))
                if (File.GetLastWriteTime(dosya) < esik) File.Delete(dosya);
        }
        catch { }
    }
}
