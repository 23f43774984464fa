/*
 * Keeps a folder of small JPEG product images, named by stock id, in step with the RESIM table,
 * and loads them back for display. GuncelleAsync reads a JSON ledger that maps stock id to source
 * timestamp ticks and lists one image row per stock. It skips files the ledger does not know,
 * which count as placed by hand, and files whose stamp is unchanged. For the rest it fetches the
 * blob by IDX, shrinks it through KucultupKaydet and records the new stamp. The ledger is written
 * once after the loop, and Yukle reads a saved file back without keeping it locked.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.Json;
using Dapper;
using WelbeVan.Data;
using WelbeVan.Logging;

namespace WelbeVan.Services;

/// <summary>
/// Counts from one GuncelleAsync run; each listed stock falls into exactly one of them.
/// </summary>
public sealed record ResimGuncellemeSonucu(
    int Yeni, int Guncellenen, int Ayni, int ElleKorunan, int Hatali);

public static class UrunResimService
{
    public const string KlasorAdi = "URUN_RESIM";
    private const string KayitDosyasi = "_ralvanor.json";
    /// <summary>
    /// Largest width or height of a saved image, in pixels; smaller images keep their size.
    /// </summary>
    private const int AzamiBoyut = 200;

    /// <summary>
    /// Picks one image per stock: rows are numbered per ID by SIRA, with null counted as 0, then by
    /// IDX, and only the first is kept. The lowest SIRA wins and IDX breaks ties.
    /// </summary>
    private const string ListeSorgusu = """
        SELECT X.ID AS StokId, X.IDX AS Idx, X.TARIH AS Tarih
        FROM (
            SELECT ID, IDX, TARIH,
                   ROW_NUMBER() OVER (PARTITION BY ID ORDER BY ISNULL(SIRA, 0), IDX) AS SN
            FROM RESIM
            WHERE RESIM IS NOT NULL
        ) X
        WHERE X.SN = 1
        """;

    private const string ResimSorgusu = """
        SELECT RESIM FROM RESIM WHERE IDX = @Idx
        """;

    public static string Klasor => Path.Combine(AppContext.BaseDirectory, KlasorAdi);

    private static string KayitYolu => Path.Combine(Klasor, KayitDosyasi);

    public static string ResimYolu(long stokId) => Path.Combine(Klasor, $"{stokId}.jpg");

    // Dosya açık kalmasın diye bellekteki kopyadan yeni bir Bitmap yaratılıyor.
    public static Image? Yukle(long stokId)
    {
        // Returns null when the file is missing or cannot be decoded; the returned Bitmap is the
        // caller's to dispose.
        string yol = ResimYolu(stokId);
        if (!File.Exists(yol))
        {
            return null;
        }

        try
        {
            using var akis = new MemoryStream(File.ReadAllBytes(yol));
            using var kaynak = Image.FromStream(akis);
            return new Bitmap(kaynak);
        }
        catch (Exception ex)
        {
            Log.Uyari("UrunResim", "Ürün resmi açılamadı", ex, new { Yol = yol });
            return null;
        }
    }

    public static Task<ResimGuncellemeSonucu> GuncelleAsync(
        ISqlConnectionFactory fabrika, IProgress<string>? ilerleme = null)
    {
        return Task.Run(() =>
        {
            Directory.CreateDirectory(Klasor);
            var kayit = KayitOku();

            using var baglanti = fabrika.Olustur();
            var kaynaklar = baglanti.Query<ResimKaydi>(ListeSorgusu,
                commandTimeout: fabrika.KomutZamanAsimi).ToList();
            int yeni = 0, guncellenen = 0, ayni = 0, elleKorunan = 0, hatali = 0;
            for (int i = 0; i < kaynaklar.Count; i++)
            {
                var kaynak = kaynaklar[i];
                ilerleme?.Report($"{i + 1} / {kaynaklar.Count}");

                string yol = ResimYolu(kaynak.StokId);
                // A null TARIH gives stamp 0, which still matches a stored 0 on the next run.
                long damgaTicks = kaynak.Tarih?.Ticks ?? 0;
                bool dosyaVar = File.Exists(yol);

                // El ile koyulmuş olan dokunulmaz.
                if (dosyaVar && !kayit.ContainsKey(kaynak.StokId))
                {
                    elleKorunan++;
                    continue;
                }

                // Değişmemiş olan yeniden indirilmez.
                if (dosyaVar && kayit[kaynak.StokId] == damgaTicks)
                {
                    ayni++;
                    continue;
                }

                try
                {
                    var veri = baglanti.ExecuteScalar<byte[]?>(ResimSorgusu,
                        new { kaynak.Idx }, commandTimeout: fabrika.KomutZamanAsimi);
                    // An empty blob counts as faulty and gets no stamp, so it is tried again on
                    // the next run.
                    if (veri == null || veri.Length == 0)
                    {
                        hatali++;
                        continue;
                    }

                    KucultupKaydet(veri, yol);
                    kayit[kaynak.StokId] = damgaTicks;
                    // An existing file at this point means its ledger stamp differed. A ledger
                    // entry whose file was deleted is downloaded again and counted as new.
                    if (dosyaVar)
                    {
                        guncellenen++;
                    }
                    else
                    {
                        yeni++;
                    }
                }
                catch (Exception ex)
                {
                    // Açılamayan tek kayıt güncellemeyi durdurmuyor
                    hatali++;
                    Log.Uyari("UrunResim", "Ürün resmi indirilemedi", ex,
                        new { kaynak.StokId, kaynak.Idx });
                }
            }

            // Kayıt sonunda bir kez yazılıyor; damga almayanlar sonraki güncellemede yeniden denenir.
            KayitYaz(kayit);

            var sonuc = new ResimGuncellemeSonucu(yeni, guncellenen, ayni, elleKorunan, hatali);
            Log.Bilgi("UrunResim", "Ürün resimleri güncellendi", sonuc);
            return sonuc;
        });
    }

    private static void KucultupKaydet(byte[] veri, string yol)
    {
        using var akis = new MemoryStream(veri);
        using var ham = Image.FromStream(akis);

        // An 800×600 image gives oran 0.25 and is saved at 200×150. A 150×100 one gives oran 1 and
        // keeps its size, and Math.Max stops a very thin image from rounding to 0 pixels.
        double oran = Math.Min(1.0, AzamiBoyut / (double)Math.Max(ham.Width, ham.Height));
        int genislik = Math.Max(1, (int)Math.Round(ham.Width * oran));
        int yukseklik = Math.Max(1, (int)Math.Round(ham.Height * oran));

        using var kucuk = new Bitmap(genislik, yukseklik);
        using (var g = Graphics.FromImage(kucuk))
        {
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.DrawImage(ham, 0, 0, genislik, yukseklik);
        }

        var kodcu = ImageCodecInfo.GetImageEncoders()
            .First(c => c.FormatID == ImageFormat.Jpeg.Guid);
        using var parametre = new EncoderParameters(1);
        parametre.Param[0] = new EncoderParameter(Encoder.Quality, 85L);

        // Geçici isme yazıp kopyalıyor.
        string gecici = yol + ".tmp";
        // If encoding fails, the existing .jpg is left as it was and the exception reaches the
        // caller's catch.
        kucuk.Save(gecici, kodcu, parametre);
        File.Copy(gecici, yol, true);
        File.Delete(gecici);
    }

    /// <summary>
    /// A missing, null or unreadable ledger gives an empty one. After that, every existing file is
    /// treated as placed by hand and left alone.
    /// </summary>
    private static Dictionary<long, long> KayitOku()
    {
        if (!File.Exists(KayitYolu))
        {
            return new Dictionary<long, long>();
        }

        try
        {
            return JsonSerializer.Deserialize<Dictionary<long, long>>(File.ReadAllText(KayitYolu))
                   ?? new Dictionary<long, long>();
        }
        catch (Exception ex)
        {
            Log.Uyari("UrunResim", "_ralvanor.json okunamadı", ex, new { Yol = KayitYolu });
            return new Dictionary<long, long>();
        }
    }

    private static void KayitYaz(Dictionary<long, long> kayit)
    {
        string json = JsonSerializer.Serialize(kayit, new JsonSerializerOptions { WriteIndented = true });
        string gecici = KayitYolu + ".tmp";
        File.WriteAllText(gecici, json);
        File.Copy(gecici, KayitYolu, true);
        File.Delete(gecici);
    }

    private sealed class ResimKaydi
    {
        public long StokId { get; set; }
        public long Idx { get; set; }
        public DateTime? Tarih { get; set; }
    }
}
