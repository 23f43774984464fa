using System;
using System.IO;

using WelbeVan.Logging;

namespace WelbeVan.Services;

/// <summary>
/// Json ayar dosyalarının (hizli_tuslar.json, uretim_notlari.json, uretim_listesi.json)
/// tutulduğu, exe klasörü altındaki ortak klasör.
/// Exe'nin yanında kalmış eski dosyalar Hazirla ile buraya taşınır.
/// </summary>
public static class JsonKlasoru
{
	public const string Ad = "json";

	private static readonly string[] EskiDosyalar = { "hizli_tuslar.json", "uretim_notlari.json", "uretim_listesi.json" };

	public static string Klasor => Path.Combine(AppContext.BaseDirectory, Ad);

	public static string Yol(string dosyaAdi) => Path.Combine(Klasor, dosyaAdi);

	/// <summary>
	/// json klasörünü oluşturur ve exe'nin yanındaki eski json dosyalarını buraya taşır.
	/// Klasör oluşturulamaz ya da bir dosya taşınamazsa hata günlüğe yazılır ve devam edilir.
	/// </summary>
	public static void Hazirla()
	{
		try
		{
			Directory.CreateDirectory(Klasor);
		}
		catch (Exception ex)
		{
			Log.Hata("JsonKlasoru", "json klasörü oluşturulamadı", ex, new { Klasor });
			// Without the folder no move can succeed, so the file loop is skipped altogether.
			return;
		}

		foreach (string ad in EskiDosyalar)
		{
			string eski = Path.Combine(AppContext.BaseDirectory, ad);
			string yeni = Yol(ad);
			// Each file has its own try, so one failed move does not stop the other files from
			// moving.
			try
			{
				if (!File.Exists(eski))
					continue;
				// If a file of the same name is already in the json folder, that file is kept. The
				// old copy stays beside the exe, so neither file is overwritten.
				if (File.Exists(yeni))
				{
					Log.Uyari("JsonKlasoru", "Eski dosya taşınmadı: json klasöründe aynı adlı dosya var", null, new { Eski = eski, Yeni = yeni });
					continue;
				}
				File.Move(eski, yeni);
				Log.Bilgi("JsonKlasoru", "Dosya json klasörüne taşındı", new { Eski = eski, Yeni = yeni });
			}
			catch (Exception ex)
			{
				Log.Hata("JsonKlasoru", "Dosya json klasörüne taşınamadı", ex, new { Eski = eski, Yeni = yeni });
			}
		}
	}
}
