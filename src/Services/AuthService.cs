/*
 * Checks a typed PIN against active personnel rows and turns the outcome into a GirisSonucu. Both
 * public methods open a fresh connection from the injected factory on each call, run the PIN query
 * with the factory's command timeout, and pass the rows to Degerlendir. Database errors are logged
 * and returned as a Hata result rather than thrown. The automatic variant also asks whether a
 * longer active PIN starts with the typed one, and defers if so.
 */
using System.Linq;
using Dapper;
using WelbeVan.Data;
using WelbeVan.Logging;
using WelbeVan.Models;

namespace WelbeVan.Services;

public sealed class AuthService : IAuthService
{
    /// <summary>Aktif personel koşulu.</summary>
    internal const string AktifPersonel = """
FROM CARI_PERSONEL P
INNER JOIN CARI C ON C.ID = P.CARI
LEFT JOIN LOKASYON L ON L.ID = P.LOKASYON
WHERE ISNULL(C.AKTIF, 1) = 1
  AND (P.TARIH_GIRIS IS NULL OR P.TARIH_GIRIS <= CAST(GETDATE() AS DATE))
  AND (P.TARIH_CIKIS IS NULL OR P.TARIH_CIKIS >= CAST(GETDATE() AS DATE))
""";

    /// <summary>
    /// TOP 2 is enough to tell none, one and several matches apart, which is all Degerlendir needs;
    /// the WHERE keeps only active cari rows whose hire and leave dates enclose today.
    /// </summary>
    private const string Sorgu = """
SELECT TOP 2
    P.ID                                  AS Id,
    P.CARI                                AS Cari,
    ISNULL(P.PERSONEL_NO, 0)              AS PersonelNo,
    ISNULL(C.AD, '')                      AS AdSoyad,
    ISNULL(P.LOKASYON, 0)                 AS Lokasyon,
    ISNULL(L.AD, '')                      AS LokasyonAdi,
    ISNULL(P.SIFRE_TUM_LOKASYONLARDA_KULLANILIR, 0) AS TumLokasyonlardaGecerli
FROM CARI_PERSONEL P
INNER JOIN CARI C ON C.ID = P.CARI
LEFT JOIN LOKASYON L ON L.ID = P.LOKASYON
WHERE ISNULL(C.AKTIF, 1) = 1
  AND (P.TARIH_GIRIS IS NULL OR P.TARIH_GIRIS <= CAST(GETDATE() AS DATE))
  AND (P.TARIH_CIKIS IS NULL OR P.TARIH_CIKIS >= CAST(GETDATE() AS DATE))
  AND P.SIFRE = @Pin
""";

    /// <summary>Girilen PIN, daha uzun bir aktif PIN'in başı mı?</summary>
    private const string DahaUzunPinSorgusu = """
SELECT CASE WHEN EXISTS (
    SELECT 1
    FROM CARI_PERSONEL P
INNER JOIN CARI C ON C.ID = P.CARI
LEFT JOIN LOKASYON L ON L.ID = P.LOKASYON
WHERE ISNULL(C.AKTIF, 1) = 1
  AND (P.TARIH_GIRIS IS NULL OR P.TARIH_GIRIS <= CAST(GETDATE() AS DATE))
  AND (P.TARIH_CIKIS IS NULL OR P.TARIH_CIKIS >= CAST(GETDATE() AS DATE))
      AND P.SIFRE LIKE @Onek
) THEN 1 ELSE 0 END
""";

    private readonly ISqlConnectionFactory _fabrika;

    public AuthService(ISqlConnectionFactory fabrika)
    {
        _fabrika = fabrika;
    }

    /// <summary>Login akışı: SIFRE eşleşen tek satır bekleniyor (birebir eşit karşılaştırma).
    /// AKTIF=1 (CARI.AKTIF) + TARIH_GIRIS/TARIH_CIKIS aralığı – yalnızca o an çalışan personel kabul edilir.
    /// 0 satır: PIN hatalı veya personel aktif değil; 2+: aynı şifre birden fazla aktif personelde var, hata olarak ele al.</summary>
    public GirisSonucu PinIleGiris(string pin)
    {
        // Null becomes empty and surrounding spaces are removed, so " 1234 " is matched as "1234";
        // an empty PIN never reaches the database.
        pin = (pin ?? "").Trim();
        if (pin.Length == 0)
            return GirisSonucu.Hata("PIN girin.");

        List<Kullanici> bulunanlar;
        try
        {
            using var c = _fabrika.Olustur();
            bulunanlar = c.Query<Kullanici>(Sorgu, new { Pin = pin }, commandTimeout: _fabrika.KomutZamanAsimi).AsList();
        }
        catch (Exception ex)
        {
            Log.Hata("Giris", "PIN sorgusu çalıştırılamadı", ex);
            return GirisSonucu.Hata("Veritabanina ulasilamadi.\r\n" + ex.Message);
        }

        return Degerlendir(bulunanlar);
    }

    /// <summary>Yazılırken otomatik giriş: PIN yalnızca rakamsa ve daha uzun bir aktif PIN'in başı değilse eşleşme değerlendirilir,
    /// aksi halde karar ertelenir.</summary>
    public GirisSonucu PinIleOtomatikGiris(string pin)
    {
        pin = (pin ?? "").Trim();
        // Anything other than ASCII digits defers instead of failing, which also keeps LIKE
        // wildcard characters out of the prefix pattern built below.
        if (pin.Length == 0 || !pin.All(char.IsAsciiDigit))
            return GirisSonucu.Beklemede_();

        List<Kullanici> bulunanlar;
        bool dahaUzunPinVar;
        try
        {
            using var c = _fabrika.Olustur();
            bulunanlar = c.Query<Kullanici>(Sorgu, new { Pin = pin }, commandTimeout: _fabrika.KomutZamanAsimi).AsList();
            // The pattern needs at least one more character: for pin "12", "12_%" matches "123"
            // and "1234" but not "12" itself.
            dahaUzunPinVar = c.ExecuteScalar<int>(DahaUzunPinSorgusu, new { Onek = pin + "_%" }, commandTimeout: _fabrika.KomutZamanAsimi) == 1;
        }
        catch (Exception ex)
        {
            Log.Hata("Giris", "Otomatik PIN sorgusu çalıştırılamadı", ex);
            return GirisSonucu.Hata("Veritabanina ulasilamadi.\r\n" + ex.Message);
        }

        // This is checked before the match count, so a PIN that begins another active PIN is never
        // accepted automatically, even with exactly one exact match; with "12" and "123" both
        // active, typing "12" waits.
        if (dahaUzunPinVar) return GirisSonucu.Beklemede_();
        return Degerlendir(bulunanlar);
    }

    private static GirisSonucu Degerlendir(List<Kullanici> bulunanlar)
    {
        // Because the query returns at most two rows, the default arm covers exactly the case
        // where two or more active personnel share the PIN.
        return bulunanlar.Count switch
        {
            0 => GirisSonucu.Hata("PIN hatali veya personel aktif degil."),
            1 => GirisSonucu.Basarili_(bulunanlar[0]),
            _ => GirisSonucu.Hata("Bu PIN birden fazla personele tanimli. Yoneticinize bildirin."),
        };
    }
}
