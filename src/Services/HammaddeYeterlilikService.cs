using Dapper;
using WelbeVan.Data;

namespace WelbeVan.Services;

/// <summary>
/// Üretilecek satırların reçete girdilerini lokasyonun stoğuyla karşılaştırır. Girdiler fişe
/// girecekleriyle aynıdır (WF_URETIM_FISI_OLUSTUR): çıktı satırları ve birimi stokta tanımlı
/// olmayan satırlar hariç, (miktar + fire) × birim çarpanı × üretim / reçete baz miktarı.
/// </summary>
public sealed class HammaddeYeterlilikService(ISqlConnectionFactory fabrika)
{
    /// <summary>
    /// Reçetenin bir biriminde girdinin temel birimden ihtiyacı ve lokasyondaki stoğu
    /// (Hammaddeler ekranındaki gibi FIS_DETAY toplamı).
    /// </summary>
    private const string GirdiSorgusu = """
        SELECT D.RECETE AS ReceteId, D.STOK AS StokId, ISNULL(S.AD, '') AS Ad, ISNULL(B.AD, '') AS Birim,
               ISNULL(L.AD, '') AS Lokasyon,
               (ISNULL(D.MIKTAR, 0) + ISNULL(D.FIRE, 0)) * ISNULL(NULLIF(SB.CARPAN, 0), 1)
                   / ISNULL(NULLIF(R.MIKTAR, 0), 1) AS BirimBasina,
               ISNULL((SELECT SUM(FD.MIKTAR_GIRIS - FD.MIKTAR_CIKIS) FROM FIS_DETAY FD
                       WHERE FD.STOK = D.STOK AND FD.LOKASYON = @Lokasyon
                         AND FD.FATRALANDIRILMIS_IRSALIYEMI = 0), 0) AS Stok
        FROM RECETE_DETAY D
        JOIN RECETE R                           ON R.ID = D.RECETE
        JOIN STOK_STOK_BIRIM SB                 ON SB.STOK = D.STOK AND SB.STOK_BIRIM = D.STOK_BIRIM
        LEFT JOIN STOK S                        ON S.ID = D.STOK
        LEFT JOIN VARSAYILAN_STOK_STOK_BIRIM VB ON VB.STOK = D.STOK
        LEFT JOIN STOK_BIRIM B                  ON B.ID = VB.STOK_BIRIM
        LEFT JOIN LOKASYON L                    ON L.ID = @Lokasyon
        WHERE D.RECETE IN @Receteler AND ISNULL(D.RECETE_GIRDI_CIKTI, 1) <> 2
        """;

    private sealed class Girdi
    {
        public long ReceteId { get; init; }
        public long StokId { get; init; }
        public string Ad { get; init; } = "";
        public string Birim { get; init; } = "";
        public string Lokasyon { get; init; } = "";
        public decimal BirimBasina { get; init; }
        public decimal Stok { get; init; }
    }

    /// <summary>
    /// Her hammaddenin tüm satırlardaki toplam ihtiyacı; yalnız stoğu yetmeyenler döner.
    /// </summary>
    public async Task<List<HammaddeEksigi>> EksikleriBulAsync(List<UretimTalebi> talepler, long lokasyon)
    {
        var girdiler = await Task.Run(() =>
        {
            using var baglanti = fabrika.Olustur();
            return baglanti.Query<Girdi>(GirdiSorgusu,
                new { Lokasyon = lokasyon, Receteler = talepler.Select(t => t.ReceteId).Distinct().ToList() },
                commandTimeout: fabrika.KomutZamanAsimi).ToLookup(g => g.ReceteId);
        });

        var eksikler = new Dictionary<long, HammaddeEksigi>();
        foreach (var t in talepler)
            foreach (var g in girdiler[t.ReceteId])
            {
                if (!eksikler.TryGetValue(g.StokId, out var e))
                    eksikler[g.StokId] = e = new HammaddeEksigi { StokId = g.StokId, Ad = g.Ad, Birim = g.Birim, Lokasyon = g.Lokasyon, Stok = g.Stok };
                e.Gereken += g.BirimBasina * t.Miktar;
            }
        return eksikler.Values.Where(e => e.Gereken > e.Stok).ToList();
    }
}
