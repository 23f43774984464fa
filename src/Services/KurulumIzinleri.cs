using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

using WelbeVan.Logging;

namespace WelbeVan.Services;

/// <summary>
/// Uygulamanın çalışırken yazdığı exe klasörü altındaki klasörlere (json, log, tasarimlar,
/// URUN_RESIM) ve config.xml dosyasına "BUILTIN\Users" grubu için değiştirme (Modify) izni verir.
/// İzin belirli bir kullanıcıya değil, her Windows'ta aynı SID'e sahip yerleşik gruba verilir.
/// </summary>
public static class KurulumIzinleri
{
	/// <summary>
	/// Kurulum izinlerinin verilmesini isteyen komut satırı parametresi.
	/// </summary>
	public const string Parametre = "--kurulum";

	/// <summary>
	/// Klasörleri gerekirse oluşturur, izinleri ekler; config.xml yoksa varsayılan ayarlarla
	/// oluşturup ona da izin verir. Tek tek hatalar günlüğe yazılır, sonuç her zaman 0'dır.
	/// </summary>
	public static int Uygula()
	{
		string taban = AppContext.BaseDirectory;
		// BuiltinUsers has the same SID on every Windows install. The rule then needs no account
		// lookup and no group name that changes with the system language.
		var kullanicilar = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);

		string[] klasorler = { JsonKlasoru.Ad, "log", "tasarimlar", "URUN_RESIM" };
		foreach (string ad in klasorler)
		{
			try
			{
				string yol = Path.Combine(taban, ad);
				var di = new DirectoryInfo(yol);
				di.Create();

				DirectorySecurity guvenlik = di.GetAccessControl();
				// ContainerInherit and ObjectInherit make files and subfolders created later
				// inherit Modify too, not only the folder itself.
				guvenlik.AddAccessRule(new FileSystemAccessRule(
					kullanicilar,
					FileSystemRights.Modify,
					InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
					PropagationFlags.None,
					AccessControlType.Allow));
				di.SetAccessControl(guvenlik);
			}
			catch (Exception ex)
			{
				Log.Hata("Kurulum", "Klasör izni verilemedi", ex, new { Ad = ad });
			}
		}

		// config.xml dosyasına da aynı izin verilir.
		try
		{
			var cfgYol = new FileInfo(Path.Combine(taban, "config.xml"));
			if (!cfgYol.Exists)
			{
				// İzin eklenebilsin diye config.xml varsayılan ayarlarla oluşturulur.
				new ConfigService(cfgYol.FullName).Kaydet();
			}
			// The FileInfo was built before config.xml may have been created, and its cached state
			// would otherwise still say the file is missing.
			cfgYol.Refresh();

			FileSecurity guvenlik = cfgYol.GetAccessControl();
			// A file rule takes no inheritance flags, unlike the folder rules above.
			guvenlik.AddAccessRule(new FileSystemAccessRule(
				kullanicilar,
				FileSystemRights.Modify,
				AccessControlType.Allow));
			cfgYol.SetAccessControl(guvenlik);
		}
		catch (Exception ex)
		{
			Log.Hata("Kurulum", "config.xml izni verilemedi", ex);
		}

		Log.Bilgi("Kurulum", "Kurulum izinleri verildi", new { Taban = taban, Kullanici = Environment.UserName });
		// The result is 0 even when some steps failed; failures show only in the log.
		return 0;
	}
}
