using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

using Dapper;

using WelbeVan.Data;
using WelbeVan.Logging;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>
/// Lokasyonların üretim ekranındaki rolü (üretim yeri, satış yeri, ikisi birden ya da hesaba
/// girmez) ve satış yerlerini besleyen üretim lokasyonu tek yerde tutulur. Liste iki kaynaktan
/// kurulur:
///   1) veritabanından gelen tüm aktif lokasyonlar (ad, tür, satışa açık mı, üretim fişi var mı,
///      altında aktif lokasyon var mı);
///   2) JsonKlasoru'ndaki lokasyonlar.json — her Id için kaydedilmiş rol. Dosyada kaydı olmayan
///      lokasyon için varsayılan rol üretilir.
/// Aynı Id dosyada birden fazla kez geçerse en sonuncusu kullanılır.
/// </summary>
public sealed class LokasyonAyarService
{
	public const string DosyaAdi = "lokasyonlar.json";

	// FIS_TURU = 24 olan fişi bulunan lokasyonlar UretimVar ile işaretlenir.
	private const string LokasyonSorgusu = """
		SELECT L.ID AS Id, ISNULL(L.AD, '') AS Ad, ISNULL(T.AD, '') AS Tur,
		       CAST(ISNULL(L.SATISA_ACIK, 0) AS BIT) AS SatisaAcik,
		       CAST(CASE WHEN EXISTS (SELECT 1 FROM FIS F WHERE F.LOKASYON = L.ID AND F.FIS_TURU = 24)
		                 THEN 1 ELSE 0 END AS BIT) AS UretimVar,
		       CAST(CASE WHEN EXISTS (SELECT 1 FROM LOKASYON C WHERE C.USTID = L.ID AND ISNULL(C.AKTIF, 1) = 1)
		                 THEN 1 ELSE 0 END AS BIT) AS AltVar
		FROM LOKASYON L
		LEFT JOIN LOKASYON_TURU T ON T.ID = L.LOKASYON_TURU
		WHERE ISNULL(L.AKTIF, 1) = 1
		ORDER BY L.AD
		""";

	private readonly ISqlConnectionFactory _fabrika;

	/// <summary>Rol seçeneklerinin ekranda ve dosyada kullanılacak metinleri (enum sırası).</summary>
	public static readonly string[] RolMetinleri = [RolMetni(LokasyonRolu.Uretim), RolMetni(LokasyonRolu.Satis), RolMetni(LokasyonRolu.UretimVeSatis), RolMetni(LokasyonRolu.Haric)];

	public static string DosyaYolu => JsonKlasoru.Yol(DosyaAdi);

	public LokasyonAyarService(ISqlConnectionFactory fabrika)
	{
		_fabrika = fabrika;
	}

	public Task<List<LokasyonBilgisi>> LokasyonlarAsync()
	{
		return Task.Run(() =>
		{
			using IDbConnection baglanti = _fabrika.Olustur();
			return baglanti.Query<LokasyonBilgisi>(LokasyonSorgusu, commandTimeout: _fabrika.KomutZamanAsimi).ToList();
		});
	}

	public static LokasyonAyarlari Yukle()
	{
		// A missing file is not an error; every location then takes its default role.
		if (!File.Exists(DosyaYolu))
			return new LokasyonAyarlari();

		try
		{
			return JsonSerializer.Deserialize<LokasyonAyarlari>(File.ReadAllText(DosyaYolu), JsonAyari) ?? new LokasyonAyarlari();
		}
		catch (Exception ex)
		{
			// An unreadable file is logged and treated like a missing one, so the screen still
			// opens with default roles.
			Log.Hata("LokasyonAyar", "lokasyonlar.json okunamadı, varsayılan rollerle devam ediliyor", ex, new { DosyaYolu });
			return new LokasyonAyarlari();
		}
	}

	/// <summary>Ayarları json klasörüne yazar: önce geçici dosyaya, sonra asıl dosyanın
	/// üzerine kopyalanır ve geçici dosya silinir.</summary>
	public static void Kaydet(LokasyonAyarlari ayar)
	{
		Directory.CreateDirectory(JsonKlasoru.Klasor);
		string gecici = DosyaYolu + ".tmp";
		// Writing to .tmp first means a failed serialize or write leaves the existing
		// lokasyonlar.json untouched.
		File.WriteAllText(gecici, JsonSerializer.Serialize(ayar, JsonAyari));
		File.Copy(gecici, DosyaYolu, overwrite: true);
		File.Delete(gecici);
	}

	/// <summary>Dosyada henüz kaydı olmayan lokasyon için önerilen rol: istasyonun lokasyonu
	/// → Üretim; altında lokasyon varsa → Hariç; satışa açık ise → Satış; değilse → Hariç.</summary>
	public static LokasyonRolu VarsayilanRol(LokasyonBilgisi l, long istasyonLokasyonu)
	{
		// Order matters: the station's location is Uretim even if it is not open for sales or has
		// child locations.
		if (l.Id == istasyonLokasyonu)
			return LokasyonRolu.Uretim;
		if (l.AltVar)
			return LokasyonRolu.Haric;
		return l.SatisaAcik ? LokasyonRolu.Satis : LokasyonRolu.Haric;
	}

	/// <summary>Veritabanındaki lokasyonlarla dosyadaki rolleri birleştirir. Satış yerinin
	/// besleyeni dosyada kayıtlı ve üretim yeri olan lokasyondur; yoksa istasyonun lokasyonu
	/// (üretim yeriyse), o da değilse ilk üretim yeri kullanılır; hiç üretim yeri yoksa null kalır.</summary>
	public static List<GecerliLokasyon> Gecerli(IEnumerable<LokasyonBilgisi> lokasyonlar, LokasyonAyarlari ayar, long istasyonLokasyonu)
	{
		// GroupBy keeps file order, so Last picks the latest entry for an Id. ToDictionary alone
		// would throw on a repeated Id.
		Dictionary<long, LokasyonAyari> dosya = ayar.Lokasyonlar.GroupBy(a => a.Id).ToDictionary(g => g.Key, g => g.Last());
		List<(LokasyonBilgisi Lokasyon, LokasyonRolu Rol)> birlesik = lokasyonlar
			.Select(l => (Lokasyon: l, Rol: dosya.TryGetValue(l.Id, out LokasyonAyari? a) ? a.Rol : VarsayilanRol(l, istasyonLokasyonu)))
			.ToList();

		HashSet<long> uretimYerleri = birlesik.Where(r => r.Rol is LokasyonRolu.Uretim or LokasyonRolu.UretimVeSatis).Select(r => r.Lokasyon.Id).ToHashSet();
		// The station's own location is preferred as feeder only if it ended up a production
		// place. Otherwise the first member of the set is used, and null when there is none.
		long? varsayilanBesleyen = uretimYerleri.Contains(istasyonLokasyonu)
			? istasyonLokasyonu
			: (uretimYerleri.Count > 0 ? uretimYerleri.First() : null);

		return birlesik.Select(r => new GecerliLokasyon
		{
			Id = r.Lokasyon.Id,
			Ad = r.Lokasyon.Ad,
			Rol = r.Rol,
			Besleyen = r.Rol == LokasyonRolu.Satis
				? (dosya.TryGetValue(r.Lokasyon.Id, out LokasyonAyari? a) && a.Besleyen is long k && uretimYerleri.Contains(k) ? k : varsayilanBesleyen)
				: null
		}).ToList();
	}

	public static LokasyonRolu RolCoz(string? metin)
	{
		// Text matching no role, including null, yields the enum's default value (0).
		return Enum.GetValues<LokasyonRolu>().FirstOrDefault(r => RolMetni(r) == metin);
	}

	public static string RolMetni(LokasyonRolu rol)
	{
		return rol switch
		{
			LokasyonRolu.Uretim => "Üretim yeri",
			LokasyonRolu.Satis => "Satış yeri",
			LokasyonRolu.UretimVeSatis => "Üretim + satış",
			_ => "Hesaba girmez"
		};
	}

	// Türkçe karakterler kaçışsız ve elle düzenlenebilsin diye girintili (indented) yazılır.
	private static readonly JsonSerializerOptions JsonAyari = new()
	{
		WriteIndented = true,
		Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
		Converters = { new JsonStringEnumConverter() }
	};
}
