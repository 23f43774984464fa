/*
 * Reads location requests and their detail lines for a date range, optionally filtered by the
 * location asked from and by personnel, and derives per-request figures from the lines. YukleAsync
 * runs the header and line queries on one connection with the same parameters, then matches lines
 * to headers by request id. AcikTalepSayisiAsync counts active requests that still have at least
 * one line with quantity left to send. SonTalepIdAsync returns the highest request id, a value
 * that fits the sonId of YeniTaleplerAsync, which returns only requests with a greater id. Each
 * method opens its own connection and runs its blocking Dapper call inside Task.Run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

using Dapper;

using WelbeVan.Data;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>
/// LOKASYONTALEP / LOKASYONTALEP_DETAY okuması. Talepler satırlarıyla birlikte okunur;
/// kalanı sıfırdan büyük satır açık kalem sayılır.
/// </summary>
public sealed class LokasyonTalepService : ILokasyonTalepService
{
	// Talep ve satır sorgularının ortak süzgeci: tarih aralığı, istenen yer ve personel.
	private const string Suzgec = """
		WHERE T.ID > 0
		  AND T.TARIH >= @Baslangic AND T.TARIH < @BitisSonrasi
		  AND (@IstenenYer IS NULL OR T.HANGI_LOKASYONDAN = @IstenenYer)
		  AND (@Personel IS NULL OR T.PERSONEL = @Personel)
		""";

	/// <summary>
	/// LEFT JOINs keep a request whose location, source location or personnel record is missing;
	/// its names come back empty and IstenenYerId becomes 0.
	/// </summary>
	private const string TalepSorgusu = """
		SELECT
		    T.ID                            AS Id,
		    T.TARIH                         AS Tarih,
		    ISNULL(L1.AD, '')               AS TalepEden,
		    ISNULL(T.HANGI_LOKASYONDAN, 0)  AS IstenenYerId,
		    ISNULL(L2.AD, '')               AS IstenenYer,
		    ISNULL(C.AD, '')                AS Personel,
		    ISNULL(T.ACIKLAMA, '')          AS Aciklama,
		    CAST(ISNULL(T.AKTIF, 1) AS BIT) AS Aktif
		FROM LOKASYONTALEP T
		LEFT JOIN LOKASYON L1   ON L1.ID = T.LOKASYON
		LEFT JOIN LOKASYON L2   ON L2.ID = T.HANGI_LOKASYONDAN
		LEFT JOIN CARI C        ON C.ID = T.PERSONEL
		WHERE T.ID > 0
		  AND T.TARIH >= @Baslangic AND T.TARIH < @BitisSonrasi
		  AND (@IstenenYer IS NULL OR T.HANGI_LOKASYONDAN = @IstenenYer)
		  AND (@Personel IS NULL OR T.PERSONEL = @Personel)
		ORDER BY T.TARIH, T.ID
		""";

	/// <summary>
	/// Gonderilen and Stok are divided by the unit multiplier to express them in the line's unit;
	/// NULLIF turns a zero multiplier into NULL so ISNULL falls back to 1. For example, 24 base
	/// units sent with CARPAN 12 gives Gonderilen 2. Stok is incoming minus outgoing at the source
	/// location, counting only rows whose FATRALANDIRILMIS_IRSALIYEMI is 0.
	/// </summary>
	private const string SatirSorgusu = """
		SELECT
		    D.ID                    AS Id,
		    T.ID                    AS TalepId,
		    T.TARIH                 AS Tarih,
		    ISNULL(L1.AD, '')       AS TalepEden,
		    ISNULL(S.KOD, '')       AS Kod,
		    ISNULL(S.AD, '')        AS Urun,
		    ISNULL(B.AD, '')        AS Birim,
		    ISNULL(D.MIKTAR, 0)     AS Istenen,
		    ISNULL((SELECT SUM(X.MIKTAR_FIS) FROM FIS_DETAY_BELGE_DETAY X WHERE X.BELGE_DETAY = D.ID), 0)
		        / ISNULL(NULLIF(SSB.CARPAN, 0), 1) AS Gonderilen,
		    ISNULL((SELECT SUM(FD.MIKTAR_GIRIS - FD.MIKTAR_CIKIS) FROM FIS_DETAY FD
		            WHERE FD.STOK = D.STOK AND FD.LOKASYON = T.HANGI_LOKASYONDAN
		              AND FD.FATRALANDIRILMIS_IRSALIYEMI = 0), 0)
		        / ISNULL(NULLIF(SSB.CARPAN, 0), 1) AS Stok,
		    CAST(ISNULL(T.AKTIF, 1) AS BIT) AS TalepAktif,
		    ISNULL(D.ACIKLAMA, '')  AS Aciklama
		FROM LOKASYONTALEP_DETAY D
		JOIN LOKASYONTALEP T            ON T.ID = D.LOKASYONTALEP
		LEFT JOIN LOKASYON L1           ON L1.ID = T.LOKASYON
		LEFT JOIN STOK S                ON S.ID = D.STOK
		LEFT JOIN STOK_BIRIM B          ON B.ID = D.STOK_BIRIM
		LEFT JOIN STOK_STOK_BIRIM SSB   ON SSB.STOK = D.STOK AND SSB.STOK_BIRIM = D.STOK_BIRIM
		WHERE T.ID > 0
		  AND T.TARIH >= @Baslangic AND T.TARIH < @BitisSonrasi
		  AND (@IstenenYer IS NULL OR T.HANGI_LOKASYONDAN = @IstenenYer)
		  AND (@Personel IS NULL OR T.PERSONEL = @Personel)
		ORDER BY T.TARIH, T.ID, D.ID
		""";

	private readonly ISqlConnectionFactory _fabrika;

	public LokasyonTalepService(ISqlConnectionFactory fabrika) => _fabrika = fabrika;

	public Task<(List<LokasyonTalepOzet> Ozetler, List<LokasyonTalepSatir> Satirlar)> YukleAsync(
		DateTime baslangic, DateTime bitis, long? istenenYer, long? personel)
	{
		return Task.Run(() =>
		{
			// Dates are truncated and the end is pushed one day forward so the query's < makes the
			// whole end day inclusive: bitis 5 March 17:30 gives TARIH < 6 March 00:00.
			var param = new { Baslangic = baslangic.Date, BitisSonrasi = bitis.Date.AddDays(1), IstenenYer = istenenYer, Personel = personel };
			using IDbConnection baglanti = _fabrika.Olustur();
			List<LokasyonTalepOzet> talepler = baglanti.Query<LokasyonTalepOzet>(TalepSorgusu, param, commandTimeout: _fabrika.KomutZamanAsimi).ToList();
			// The same parameters as the header query, so the lines belong to exactly the requests
			// just read.
			List<LokasyonTalepSatir> satirlar = baglanti.Query<LokasyonTalepSatir>(SatirSorgusu, param, commandTimeout: _fabrika.KomutZamanAsimi).ToList();

			// A lookup returns an empty sequence for a missing key, so a request with no lines
			// gets KalemSayisi 0, AcikKalem 0 and Gonderim false.
			ILookup<long, LokasyonTalepSatir> satirHaritasi = satirlar.ToLookup(s => s.TalepId);
			foreach (LokasyonTalepOzet talep in talepler)
			{
				List<LokasyonTalepSatir> kalemler = satirHaritasi[talep.Id].ToList();
				talep.KalemSayisi = kalemler.Count;
				talep.AcikKalem = kalemler.Count(s => s.Kalan > 0);
				talep.Gonderim = kalemler.Any(s => s.Gonderilen > 0);
			}

			// Satirlar is returned flat, ordered by date, request id and line id, alongside the
			// filled headers.
			return (talepler, satirlar);
		});
	}

	public Task<(int Talep, int Sube)> AcikTalepSayisiAsync(long? istenenYer)
	{
		return Task.Run(() =>
		{
			using IDbConnection baglanti = _fabrika.Olustur();
			// The first column is the number of open requests, the second the number of distinct
			// requesting locations. The division binds before the subtraction: MIKTAR 5, sent 48,
			// CARPAN 12 gives 5 - 4 = 1 > 0, so that request counts.
			return baglanti.QuerySingle<(int Talep, int Sube)>("""
				SELECT COUNT(*), COUNT(DISTINCT T.LOKASYON)
				FROM LOKASYONTALEP T
				WHERE T.ID > 0 AND ISNULL(T.AKTIF, 1) = 1
				  AND (@IstenenYer IS NULL OR T.HANGI_LOKASYONDAN = @IstenenYer)
				  AND EXISTS (
				      SELECT 1 FROM LOKASYONTALEP_DETAY D
				      LEFT JOIN STOK_STOK_BIRIM SSB ON SSB.STOK = D.STOK AND SSB.STOK_BIRIM = D.STOK_BIRIM
				      WHERE D.LOKASYONTALEP = T.ID
				        AND ISNULL(D.MIKTAR, 0)
				            - ISNULL((SELECT SUM(X.MIKTAR_FIS) FROM FIS_DETAY_BELGE_DETAY X WHERE X.BELGE_DETAY = D.ID), 0)
				              / ISNULL(NULLIF(SSB.CARPAN, 0), 1) > 0)
				""", new { IstenenYer = istenenYer }, commandTimeout: _fabrika.KomutZamanAsimi);
		});
	}

	public Task<long> SonTalepIdAsync()
	{
		return Task.Run(() =>
		{
			using IDbConnection baglanti = _fabrika.Olustur();
			// ISNULL makes an empty table return 0.
			return baglanti.ExecuteScalar<long>("SELECT ISNULL(MAX(ID), 0) FROM LOKASYONTALEP", commandTimeout: _fabrika.KomutZamanAsimi);
		});
	}

	/// <summary>sonId'den sonra eklenmiş aktif talepleri döndürür; her talebin özeti ilk üç
	/// kalemden oluşur, fazlası "+n" olarak eklenir.</summary>
	public Task<List<YeniTalep>> YeniTaleplerAsync(long sonId, long? istenenYer)
	{
		return Task.Run(() =>
		{
			using IDbConnection baglanti = _fabrika.Olustur();
			// The inner JOIN leaves out requests with no lines; columns map to the tuple by
			// position.
			return baglanti.Query<(long Id, string Sube, string Personel, string Urun, decimal Miktar, string Birim)>("""
				SELECT T.ID, ISNULL(L.AD, ''), ISNULL(P.AD, ''), ISNULL(S.AD, ''), ISNULL(D.MIKTAR, 0), ISNULL(B.AD, '')
				FROM LOKASYONTALEP T
				JOIN LOKASYONTALEP_DETAY D  ON D.LOKASYONTALEP = T.ID
				LEFT JOIN LOKASYON L        ON L.ID = T.LOKASYON
				LEFT JOIN CARI P            ON P.ID = T.PERSONEL
				LEFT JOIN STOK S            ON S.ID = D.STOK
				LEFT JOIN STOK_BIRIM B      ON B.ID = D.STOK_BIRIM
				WHERE T.ID > @SonId AND ISNULL(T.AKTIF, 1) = 1
				  AND (@IstenenYer IS NULL OR T.HANGI_LOKASYONDAN = @IstenenYer)
				ORDER BY T.ID, D.ID
				""", new { SonId = sonId, IstenenYer = istenenYer}, commandTimeout: _fabrika.KomutZamanAsimi)
				.ToList()
				.GroupBy(s => (s.Id, s.Sube, s.Personel))
				.Select(g =>
				{
					// Each line becomes "product quantity unit"; the quantity gets group
					// separators and at most three decimals, trailing zeros dropped.
					List<string> kalemler = g.Select(s => $"{s.Urun} {s.Miktar:#,0.###} {s.Birim}").ToList();
					string ozet = string.Join(", ", kalemler.Take(3));
					// With five lines the summary shows the first three and then " +2".
					if (kalemler.Count > 3) ozet += $" +{kalemler.Count - 3}";
					// Sube and Personel come from the request row, so grouping on them with Id
					// still yields one entry per request.
					return new YeniTalep { Id = g.Key.Id, Sube = g.Key.Sube, Personel = g.Key.Personel, KalemSayisi = kalemler.Count, Ozet = ozet };
				})
				.ToList();
		});
	}
}
