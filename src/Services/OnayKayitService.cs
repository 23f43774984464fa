using WelbeVan.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;

namespace WelbeVan.Services
{
    /// <summary>
    /// Onay kayıtlarının JSON satır dosyasına (json/onay_kayitlari.jsonl) yazıldığı servis.
    /// Dosya uzadıkça eski kayıtlar ~400 gün sonra atılır.
    /// Eşzamanlı erişimlerde dosya bozulmasın diye erişim kilitlenerek yapılır.
    /// </summary>
    public static class OnayKayitService
    {
        public const string DosyaAdi = "onay_kayitlari.jsonl";
        private const int SaklamaGun = 400;
        private static readonly object Kilit = new();
        private static DateTime _sonTemizlik = DateTime.MinValue;

        private static readonly JsonSerializerOptions JsonAyari = new()
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        private static string Yol => JsonKlasoru.Yol(DosyaAdi);

        /// <summary>
        /// Tek bir kaydı dosyaya ekler (jsonl: bir satır bir onay). Yazma hatasında
        /// onay akışı kesilmez; sadece loglanır.
        /// </summary>
        public static void Yaz(OnayKaydi kayit)
        {
            try
            {
                lock (Kilit)
                {
                    Directory.CreateDirectory(JsonKlasoru.Klasor);
                    File.AppendAllText(Yol, JsonSerializer.Serialize(kayit, JsonAyari) + Environment.NewLine);
                    if (DateTime.Now - _sonTemizlik > TimeSpan.FromDays(1))
                    {
                        Temizle();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only Islem and Sonuc are logged, and the exception is swallowed so the approval
                // goes on.
                Logging.Log.Uyari("OnayKayit", "Onay kaydı yazılamadı", ex, new { kayit.Islem, kayit.Sonuc });
            }
        }

        /// <summary>
        /// "bas" ile "bit" arası (bit dâhil) kayıtlar, tarihe göre sıralı.
        /// </summary>
        public static Task<List<OnayKaydi>> OkuAsync(DateTime bas, DateTime bit)
        {
            return Task.Run(() =>
            {
                // Reading holds the same lock as Yaz, so a prune cannot rewrite the file mid-read.
                lock (Kilit)
                {
                    if (!File.Exists(Yol))
                    {
                        return new List<OnayKaydi>();
                    }

                    // The end date is made exclusive at the next midnight so every record on "bit"
                    // counts; a bit of 5 March 14:00 gives a limit of 6 March 00:00.
                    var son = bit.Date.AddDays(1);
                    return File.ReadLines(Yol)
                               .Select(Coz)
                               .Where(k => k != null && k.Tarih >= bas.Date && k.Tarih < son)
                               .Select(k => k!)
                               .OrderBy(k => k.Tarih)
                               .ToList();
                }
            });
        }

        private static OnayKaydi? Coz(string satir)
        {
            if (string.IsNullOrWhiteSpace(satir)) return null;
            try
            {
                // The same options as Yaz, so the relaxed escaping used on write is matched on
                // read; a line that fails to parse yields null instead of throwing.
                return JsonSerializer.Deserialize<OnayKaydi>(satir, JsonAyari);
            }
            catch
            {
                return null; // bozuk satır atlanır
            }
        }

        /// <summary>400 günden eski kayıtları atar (dosya kilidi zaten tutuluyor).</summary>
        private static void Temizle()
        {
            // The timestamp is set before the file work, so a failed prune is not retried until a
            // day later.
            _sonTemizlik = DateTime.Now;
            var sinir = DateTime.Now.AddDays(-SaklamaGun);
            var satirlar = File.ReadAllLines(Yol);
            // Unparsable lines are dropped here too, so a prune also removes corrupt lines, not
            // only old ones.
            var tutulan = satirlar.Where(s => Coz(s) is { } k && k.Tarih >= sinir).ToList();
            // Nothing to drop means no rewrite, which avoids replacing the whole file on every
            // daily check.
            if (tutulan.Count == satirlar.Length) return;
            File.WriteAllLines(Yol, tutulan);
        }
    }
}
