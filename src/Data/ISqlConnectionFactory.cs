using System.Data;

namespace WelbeVan.Data;

/// <summary>
/// Everything goes through Olustur, so the configured command timeout has to be passed to each
/// query separately.
/// </summary>
public interface ISqlConnectionFactory
{
    /// <summary>Açık bir bağlantı döner. Çağıran using içinde kapatmalı.</summary>
    IDbConnection Olustur();

    /// <summary>Sorgu zaman aşımı süresi (saniye).</summary>
    int KomutZamanAsimi { get; }

    (bool Basarili, string Mesaj) BaglantiyiTestEt();
    System.Threading.Tasks.Task<(bool Basarili, string Mesaj)> BaglantiyiTestEtAsync(
        System.Threading.CancellationToken iptal = default);

    /// <summary>
    /// Arka plan sağlık kontrolü için hafif sorgu.
    /// </summary>
    System.Threading.Tasks.Task<SaglikSonucu> SaglikKontroluAsync();
}
