/*
 * Resolves a permission level per staff member and operation from a JSON file sealed with an HMAC,
 * and caches it in a static field under a lock. The first read of Ayarlar loads and verifies the
 * file; a missing file, a bad read or a wrong seal falls back to new YetkiAyarlari. A seal failure
 * or a read failure sets MuhurBozuk. Editors take a deep copy through Kopya and pass it to Kaydet,
 * which reseals and writes the file, then replaces the cache. AktifPersonelAsync lists currently
 * employed staff from the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Dapper;
using WelbeVan.Logging;
using WelbeVan.Models;

namespace WelbeVan.Services;

public static class YetkiService
{
    public const string DosyaAdi = "yetkiler.json";
    private static YetkiAyarlari? _ayar;
    public static string DosyaYolu => JsonKlasoru.Yol(DosyaAdi);
    /// <summary>
    /// Set when the last load failed or its seal did not match; each load and each save clears it
    /// first.
    /// </summary>
    public static bool MuhurBozuk { get; private set; }

    public static YetkiAyarlari Ayarlar
    {
        // Loads lazily under the lock, so the file is read once and later calls return the cached
        // instance.
        get { lock (Kilit) return _ayar ??= Oku(); }
    }

    /// <summary>
    /// A staff member's own entry wins, then the file-wide default, then the built-in default of
    /// the operation's definition.
    /// </summary>
    public static YetkiSeviyesi Seviye(long personelCari, YetkiIslemi islem)
    {
        var a = Ayarlar;
        var k = islem.ToString();
        if (a.Personel.TryGetValue(Anahtar(personelCari), out var p) && p.TryGetValue(k, out var ps))
            return ps;
        if (a.Varsayilan.TryGetValue(k, out var v))
            return v;
        return YetkiTanimi.Bul(islem).Varsayilan;
    }

    public static YetkiSeviyesi VarsayilanSeviye(YetkiIslemi islem) =>
        Ayarlar.Varsayilan.TryGetValue(islem.ToString(), out var v) ? v : YetkiTanimi.Bul(islem).Varsayilan;

    /// <summary>
    /// Invariant culture keeps the staff keys identical whatever the machine's culture.
    /// </summary>
    public static string Anahtar(long personelCari) => personelCari.ToString(CultureInfo.InvariantCulture);

    public static void Kaydet(YetkiAyarlari ayar)
    {
        // The seal is computed before serializing, so the written Muhur matches the written
        // content.
        ayar.Muhur = MuhurHesapla(ayar);
        Directory.CreateDirectory(JsonKlasoru.Klasor);
        // Writes to a temporary file and then moves it over the target with overwrite, so the old
        // file is replaced in one step.
        var gecici = DosyaYolu + ".tmp";
        File.WriteAllText(gecici, JsonSerializer.Serialize(ayar, JsonAyari));
        File.Move(gecici, DosyaYolu, true);
        // The cache is swapped only after the write succeeds; if writing throws, the previous
        // settings stay in force.
        lock (Kilit) { _ayar = ayar; MuhurBozuk = false; }
    }

    /// <summary>
    /// Copies each dictionary so edits do not touch the cached settings; Muhur is left out because
    /// Kaydet recomputes it.
    /// </summary>
    public static YetkiAyarlari Kopya()
    {
        var a = Ayarlar;
        return new YetkiAyarlari
        {
            Surum = a.Surum,
            Varsayilan = new Dictionary<string, YetkiSeviyesi>(a.Varsayilan),
            Personel = a.Personel.ToDictionary(p => p.Key, p => new Dictionary<string, YetkiSeviyesi>(p.Value))
        };
    }

    private static YetkiAyarlari Oku()
    {
        MuhurBozuk = false;
        try
        {
            // A missing file yields defaults without setting MuhurBozuk.
            if (!File.Exists(DosyaYolu)) return new YetkiAyarlari();
            var okunan = JsonSerializer.Deserialize<YetkiAyarlari>(File.ReadAllText(DosyaYolu), JsonAyari)
                ?? new YetkiAyarlari();
            var beklenen = MuhurHesapla(okunan);
            // Compares hex bytes in constant time; a null Muhur is compared as an empty string,
            // and a length mismatch returns false.
            if (!CryptographicOperations.FixedTimeEquals(Encoding.ASCII.GetBytes(beklenen),
                                                         Encoding.ASCII.GetBytes(okunan.Muhur ?? "")))
            {
                MuhurBozuk = true;
                Log.Uyari("Yetki", "yetkiler.json program dışında değiştirilmiş (mühür tutmuyor); fabrika varsayılanları uygulanıyor", null, DosyaYolu);
                return new YetkiAyarlari();
            }
            return okunan;
        }
        catch (Exception ex)
        {
            MuhurBozuk = true;
            Log.Hata("Yetki", "yetkiler.json okunamadı; fabrika varsayılanları uygulanıyor", ex, DosyaYolu);
            return new YetkiAyarlari();
        }
    }

    /// <summary>
    /// Builds a canonical text with ordinal-sorted keys, so dictionary order does not change the
    /// seal. Muhur is not part of that text, and the HMAC-SHA256 result is returned as hex.
    /// </summary>
    private static string MuhurHesapla(YetkiAyarlari a)
    {
        var s = new StringBuilder();
        s.Append("S=").Append(a.Surum).Append('\n');
        foreach (var kv in a.Varsayilan.OrderBy(x => x.Key, StringComparer.Ordinal))
            s.Append("V|").Append(kv.Key).Append('=').Append(kv.Value).Append('\n');
        foreach (var per in a.Personel.OrderBy(x => x.Key, StringComparer.Ordinal))
            foreach (var kv in per.Value.OrderBy(x => x.Key, StringComparer.Ordinal))
                s.Append("P|").Append(per.Key).Append('|').Append(kv.Key).Append('=').Append(kv.Value).Append('\n');
        return Convert.ToHexString(new HMACSHA256(MuhurAnahtari).ComputeHash(Encoding.UTF8.GetBytes(s.ToString())));
    }

    /// <summary>
    /// Runs the synchronous Dapper query on the thread pool. Null AKTIF counts as active, and null
    /// entry or exit dates count as open-ended. DISTINCT collapses several personnel rows of one
    /// person.
    /// </summary>
    public static Task<List<PersonelOzet>> AktifPersonelAsync()
    {
        return Task.Run(() =>
        {
            using var cn = AppState.BaglantiFabrikasi.Olustur();
            const string sql = """
                SELECT DISTINCT P.CARI AS Cari, ISNULL(C.AD, '') AS Ad FROM CARI_PERSONEL P
                INNER JOIN CARI C ON C.ID = P.CARI
                LEFT JOIN LOKASYON L ON L.ID = P.LOKASYON
                WHERE ISNULL(C.AKTIF, 1) = 1
                  AND (P.TARIH_GIRIS IS NULL OR P.TARIH_GIRIS <= CAST(GETDATE() AS DATE))
                  AND (P.TARIH_CIKIS IS NULL OR P.TARIH_CIKIS >= CAST(GETDATE() AS DATE)) ORDER BY Ad
                """;
            return cn.Query<PersonelOzet>(sql, commandTimeout: AppState.BaglantiFabrikasi.KomutZamanAsimi).ToList();
        });
    }

    /// <summary>
    /// The HMAC key is fixed once per process by hashing a constant text.
    /// </summary>
    private static readonly byte[] MuhurAnahtari = SHA256.HashData(Encoding.UTF8.GetBytes("<MUHUR_ANAHTARI>"));
    private static readonly JsonSerializerOptions JsonAyari = new() { WriteIndented = true };
    /// <summary>
    /// Guards the lazy load and the cache swap in Kaydet.
    /// </summary>
    private static readonly object Kilit = new();
}
