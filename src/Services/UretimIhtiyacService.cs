/*
 * Computes how much a production site must produce for each product, using stock, open customer
 * orders, minimum levels, pending plans and active recipe inputs read from the database through
 * Dapper. HesaplaAsync runs all queries and combines the rows of the production site with those of
 * the sales locations it feeds. For each location, Ayir splits the need into a negative-stock
 * part, an order part and a minimum-level part. Hesapla turns a product's accumulated totals and
 * its recipe demand into shipment and production quantities. Production of recipe products is
 * exploded into input demand over repeated rounds, each round feeding Hesapla the previous round's
 * demand. This stops when the demand stops changing or after ten rounds, and the method then adds
 * breakdown lines and levels to the result rows.
 */
using System.Data;
using Dapper;
using WelbeVan.Data;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>
/// Üretim ihtiyaç planını hazırlar: üretim yeri ile bu yerin beslediği satış lokasyonlarındaki ihtiyaçları
/// ürün bazında toplar, reçeteli ürünlerin girdilerinden doğan talebi en çok 10 turda, doygunluğa ulaşana
/// kadar yayar.
///
/// Sayılanlar (miktarlar temel stok biriminde):
///   - mevcut stok, eksiye düşmüş miktarlar dahil;
///   - bekleyen müşteri siparişleri;
///   - minimum stok seviyeleri;
///   - plandaki, henüz fişle üretilmemiş miktar.
/// </summary>
public sealed class UretimIhtiyacService
{
    /// <summary>Lokasyon ve stok bazında stok, açık sipariş, minimum seviye ve reçete var mı bilgisi; kayıt yoksa değerler 0 döner (ISNULL).</summary>
    private const string DurumSorgusu = @"WITH U AS (
    SELECT S.ID AS STOK,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM RECETE R WHERE R.STOK = S.ID AND ISNULL(R.AKTIF, 1) = 1)
                     THEN 1 ELSE 0 END AS BIT) AS ReceteVar
    FROM STOK S
    WHERE S.STOK_CINSI IN (1, 2, 3) AND ISNULL(S.AKTIF, 1) = 1),   -- ticari mal, hazir mamul, yari mamul
ST AS (
    SELECT V.LOKASYON, V.STOK, SUM(V.MIKTAR) AS Miktar
    FROM STOK_MIKTAR_STOK_LOKASYON V JOIN U ON U.STOK = V.STOK
    GROUP BY V.LOKASYON, V.STOK),
SP AS (
    SELECT D.LOKASYON, D.STOK,
           SUM(D.HMIKTAR_FIS + D.HMIKTAR_BEDELSIZ - D.HTESLIM - D.HTESLIM_BEDELSIZ) AS Kalan,
           SUM(CASE WHEN ISNULL(S.ONAYLI, 0) = 0
                    THEN D.HMIKTAR_FIS + D.HMIKTAR_BEDELSIZ - D.HTESLIM - D.HTESLIM_BEDELSIZ ELSE 0 END) AS Onaysiz,
           -- BELGE_DURUM 2 = Kabul Edildi; digerleri (Beklemede / bos) kabul edilmemis
           SUM(CASE WHEN ISNULL(S.BELGE_DURUM, 1) <> 2
                    THEN D.HMIKTAR_FIS + D.HMIKTAR_BEDELSIZ - D.HTESLIM - D.HTESLIM_BEDELSIZ ELSE 0 END) AS Kabulsuz,
           SUM(CASE WHEN ISNULL(S.ONAYLI, 0) = 0 AND ISNULL(S.BELGE_DURUM, 1) <> 2
                    THEN D.HMIKTAR_FIS + D.HMIKTAR_BEDELSIZ - D.HTESLIM - D.HTESLIM_BEDELSIZ ELSE 0 END) AS OnaysizKabulsuz,
           MIN(S.TERMIN_TARIHI) AS Termin
    FROM RP_SIPARIS_DURUM D
    JOIN SIPARIS S ON S.ID = D.SIPARIS
    JOIN U ON U.STOK = D.STOK
    -- BELGE_DURUM 3 = Red Edildi: acik sayilmaz
    WHERE D.SIPARIS_TURU = 2 AND D.RP_DONUSTU = 0 AND ISNULL(D.AKTIF, 1) = 1 AND ISNULL(S.AKTIF, 1) = 1
      AND ISNULL(S.BELGE_DURUM, 0) <> 3
      AND D.HMIKTAR_FIS + D.HMIKTAR_BEDELSIZ - D.HTESLIM - D.HTESLIM_BEDELSIZ > 0
    GROUP BY D.LOKASYON, D.STOK),
MS AS (
    SELECT V.LOKASYON, V.STOK, MAX(ISNULL(V.[MIN], 0)) AS MinSeviye
    FROM STOK_SEVIYE V JOIN U ON U.STOK = V.STOK
    WHERE ISNULL(V.[MIN], 0) > 0
    GROUP BY V.LOKASYON, V.STOK),
K AS (
    SELECT LOKASYON, STOK FROM ST UNION SELECT LOKASYON, STOK FROM SP UNION SELECT LOKASYON, STOK FROM MS)
SELECT K.LOKASYON AS LokasyonId, K.STOK AS StokId, ISNULL(S.KOD, '') AS Kod, ISNULL(S.AD, '') AS Urun,
       ISNULL(B.AD, '') AS Birim, U.ReceteVar, ISNULL(ST.Miktar, 0) AS Stok, ISNULL(SP.Kalan, 0) AS Siparis, ISNULL(SP.Onaysiz, 0) AS SiparisOnaysiz, ISNULL(SP.Kabulsuz, 0) AS SiparisKabulsuz,
       ISNULL(SP.OnaysizKabulsuz, 0) AS SiparisOnaysizKabulsuz,
       SP.Termin, ISNULL(MS.MinSeviye, 0) AS MinSeviye
FROM K
JOIN U                                  ON U.STOK = K.STOK
JOIN STOK S                             ON S.ID = K.STOK
LEFT JOIN VARSAYILAN_STOK_STOK_BIRIM VB ON VB.STOK = K.STOK
LEFT JOIN STOK_BIRIM B                  ON B.ID = VB.STOK_BIRIM
LEFT JOIN ST ON ST.LOKASYON = K.LOKASYON AND ST.STOK = K.STOK
LEFT JOIN SP ON SP.LOKASYON = K.LOKASYON AND SP.STOK = K.STOK
LEFT JOIN MS ON MS.LOKASYON = K.LOKASYON AND MS.STOK = K.STOK";

    /// <summary>Plandaki üretim: bugün ve sonrasındaki planların fişle kapatılmamış miktarı (aynı lokasyon, tarih ve stok).</summary>
    private const string PlanSorgusu = @"WITH P AS (
    SELECT CAST(PL.TARIH AS DATE) AS Tarih, PL.LOKASYON, R.STOK,
           SUM(ISNULL(D.MIKTAR, 0) + ISNULL(D.EK_MIKTAR, 0)) AS Planlanan
    FROM URETIM_PLAN PL
    JOIN URETIM_PLAN_DETAY D ON D.URETIM_PLAN = PL.ID
    JOIN RECETE R            ON R.ID = D.FK_RECETE
    WHERE ISNULL(PL.AKTIF, 1) = 1 AND PL.TARIH >= @Bugun
    GROUP BY CAST(PL.TARIH AS DATE), PL.LOKASYON, R.STOK)
SELECT P.LOKASYON AS LokasyonId, P.STOK AS StokId,
       SUM(CASE WHEN P.Planlanan > X.Uretilen THEN P.Planlanan - X.Uretilen ELSE 0 END) AS Kalan
FROM P
CROSS APPLY (
    SELECT ISNULL(SUM(FD.MIKTAR_GIRIS), 0) AS Uretilen
    FROM FIS F JOIN FIS_DETAY FD ON FD.FIS = F.ID
    WHERE F.FIS_TURU = 24 AND ISNULL(F.AKTIF, 1) = 1 AND FD.URETILENMI = 1 AND FD.STOK = P.STOK
      AND F.LOKASYON = P.LOKASYON
      AND F.FIS_TARIHI >= P.Tarih AND F.FIS_TARIHI < DATEADD(DAY, 1, P.Tarih)) X
GROUP BY P.LOKASYON, P.STOK";

    /// <summary>Aktif reçetelerin girdileri, fire dahil temel birimde; yalnız kendi aktif reçetesi olan girdiler gelir.
    /// RECETE_GIRDI_CIKTI = 2 olan satırlar girdi sayılmaz.</summary>
    private const string ReceteGirdiSorgusu = @"SELECT R.ID AS ReceteId, R.STOK AS MamulId, R.TARIH AS Tarih,
       CAST(ISNULL(NULLIF(R.MIKTAR, 0), 1) AS DECIMAL(18,8)) AS BazMiktar,
       CAST(ISNULL(NULLIF(RS.CARPAN, 0), 1) AS DECIMAL(18,8)) AS MamulCarpan,
       D.STOK AS GirdiId, ISNULL(S.KOD, '') AS Kod, ISNULL(S.AD, '') AS Ad, ISNULL(B.AD, '') AS Birim,
       CAST((ISNULL(D.MIKTAR, 0) + ISNULL(D.FIRE, 0)) * ISNULL(SB.CARPAN, 1) AS DECIMAL(18,8)) AS TemelMiktar
FROM RECETE R
JOIN RECETE_DETAY D                     ON D.RECETE = R.ID
JOIN STOK S                             ON S.ID = D.STOK
LEFT JOIN STOK_STOK_BIRIM SB            ON SB.STOK = D.STOK AND SB.STOK_BIRIM = D.STOK_BIRIM
LEFT JOIN STOK_STOK_BIRIM RS            ON RS.STOK = R.STOK AND RS.STOK_BIRIM = R.STOK_BIRIM
LEFT JOIN VARSAYILAN_STOK_STOK_BIRIM VB ON VB.STOK = D.STOK
LEFT JOIN STOK_BIRIM B                  ON B.ID = VB.STOK_BIRIM
WHERE ISNULL(R.AKTIF, 1) = 1 AND ISNULL(D.RECETE_GIRDI_CIKTI, 1) <> 2
  AND EXISTS (SELECT 1 FROM RECETE R2 WHERE R2.STOK = D.STOK AND ISNULL(R2.AKTIF, 1) = 1)";

    /// <summary>
    /// Creates the connection and supplies the command timeout used by every query in HesaplaAsync.
    /// </summary>
    private readonly ISqlConnectionFactory _fabrika;

    public UretimIhtiyacService(ISqlConnectionFactory fabrika)
    {
        _fabrika = fabrika;
    }

    /// <summary>
    /// One row of ReceteGirdiSorgusu, one per input line of an active recipe; Dapper maps the
    /// columns by alias, so these property names must match the query's aliases.
    /// </summary>
    private sealed class ReceteGirdisi
    {
        public long ReceteId { get; init; }
        public long MamulId { get; init; }
        /// <summary>
        /// Recipe date; together with ReceteId it picks the newest recipe when a product has
        /// several.
        /// </summary>
        public DateTime? Tarih { get; init; }
        /// <summary>
        /// Product quantity the recipe is written for; the query turns null or zero into 1, so
        /// dividing by it cannot fail.
        /// </summary>
        public decimal BazMiktar { get; init; }
        /// <summary>
        /// Unit factor of the recipe's product unit, likewise forced to 1 when null or zero.
        /// </summary>
        public decimal MamulCarpan { get; init; }
        public long GirdiId { get; init; }
        public string Kod { get; init; } = "";
        public string Ad { get; init; } = "";
        public string Birim { get; init; } = "";
        /// <summary>
        /// Input quantity plus waste, already multiplied by the input unit's factor into the base
        /// unit.
        /// </summary>
        public decimal TemelMiktar { get; init; }
    }

    /// <summary>
    /// One row of DurumSorgusu per location and stock that has stock, an open order or a minimum
    /// level; parts that are absent come back as 0.
    /// </summary>
    private sealed class DurumSatiri
    {
        public long LokasyonId { get; init; }
        public long StokId { get; init; }
        public bool ReceteVar { get; init; }
        /// <summary>
        /// Can be negative when stock has gone below zero; Ayir treats the negative part as a need
        /// of its own.
        /// </summary>
        public decimal Stok { get; init; }
        public decimal Siparis { get; init; }
        /// <summary>
        /// Unapproved, not-accepted, and both-at-once portions of Siparis, each summed from the
        /// same open quantities.
        /// </summary>
        public decimal SiparisOnaysiz { get; init; }
        public decimal SiparisKabulsuz { get; init; }
        public decimal SiparisOnaysizKabulsuz { get; init; }
        /// <summary>
        /// Earliest due date among the open orders; null when there are none.
        /// </summary>
        public DateTime? Termin { get; init; }
        public decimal MinSeviye { get; init; }
        public string Kod { get; init; } = "";
        public string Urun { get; init; } = "";
        public string Birim { get; init; } = "";
    }

    /// <summary>Bir ürünün ihtiyaç hesabı: hesap turları boyunca biriktirilen değerler.</summary>
    private sealed class Baglam
    {
        public Baglam(UretimIhtiyaci satir) => Satir = satir;

        public UretimIhtiyaci Satir { get; }
        /// <summary>
        /// Need at the production site itself, as totalled by Ayir.
        /// </summary>
        public decimal MerkezIhtiyaci { get; set; }
        /// <summary>
        /// Stock at the production site left over after its orders (stock mode only) and its
        /// minimum level, floored at 0; it can cover recipe demand and shipments to branches.
        /// </summary>
        public decimal MerkezFazlasi { get; set; }
        /// <summary>
        /// Sum of the needs of all branches fed by the production site.
        /// </summary>
        public decimal SubeIhtiyaci { get; set; }
        /// <summary>
        /// Part of the branch need that may be covered by shipping from the production site's
        /// surplus.
        /// </summary>
        public decimal SubeSevkEdilebilir { get; set; }
    }

    /// <summary>
    /// Hesap turu: reçeteden gelen talep önce merkezdeki fazlalıktan karşılanır, şubelere sevk kalan
    /// fazlalıktan yapılır; kalan ihtiyaçtan plandaki üretim düşülerek üretilecek miktar bulunur.
    /// </summary>
    private static void Hesapla(Baglam b, decimal bagimli)
    {
        var s = b.Satir;
        // Recipe demand is served first from the surplus. Example: bagimli 40 and surplus 30 give
        // fazlaKullanim 30 and fazla 0, so nothing is shipped and 10 units go into production.
        var fazlaKullanim = Math.Min(bagimli, b.MerkezFazlasi);
        var fazla = b.MerkezFazlasi - fazlaKullanim;
        s.Receteden = bagimli;
        s.Sevk = Math.Min(b.SubeSevkEdilebilir, fazla);
        // Production site need plus uncovered recipe demand plus branch need, minus what is
        // shipped from surplus and what is already planned, floored at 0. Example: 5 + 10 + 8 - 0
        // - 3 = 20.
        s.Uretilecek = Math.Max(0m, b.MerkezIhtiyaci + (bagimli - fazlaKullanim) + b.SubeIhtiyaci - s.Sevk - s.Planda);
    }

    /// <summary>Bir lokasyondaki ihtiyacı eksi stok, sipariş ve minimum seviye paylarına ayırır.</summary>
    private static (decimal Satistan, decimal Siparisten, decimal MinSeviyeden) Ayir(DurumSatiri d, bool sipariseGore)
    {
        // To-order mode: the full order always counts, and minimum level is measured against
        // non-negative stock. Example: stock -5, order 10, min 3 gives (5, 10, 3); stock 8 gives
        // (0, 10, 0).
        if (sipariseGore)
            return (Math.Max(0m, -d.Stok), d.Siparis, Math.Max(0m, d.MinSeviye - Math.Max(0m, d.Stok)));

        // Stock mode: the net shortfall is split in the order negative stock, orders, minimum.
        // Example: stock -5, order 10, min 3 gives a total of 18, split as (5, 10, 3). Stock 20,
        // order 10, min 15 gives a total of 5, split as (0, 5, 0).
        var toplam = Math.Max(0m, d.Siparis + d.MinSeviye - d.Stok);
        var satistan = Math.Min(toplam, Math.Max(0m, -d.Stok));
        var siparisten = Math.Min(toplam - satistan, d.Siparis);
        return (satistan, siparisten, toplam - satistan - siparisten);
    }

    /// <summary>
    /// Builds the note for a breakdown line from the nonzero parts, joined with commas; the surplus
    /// amount is shown with up to three decimals.
    /// </summary>
    private static string Aciklama(decimal satistan, decimal siparisten, decimal minden, bool sipariseGore, decimal fazla)
    {
        var parcalar = new List<string>();
        if (satistan > 0) parcalar.Add("eksiye düşmüş");
        if (siparisten > 0) parcalar.Add(sipariseGore ? "sipariş (siparişe göre üretim)" : "sipariş stoktan fazla");
        if (minden > 0) parcalar.Add("min. seviyenin altında");
        if (fazla > 0) parcalar.Add($"{fazla:#,0.###} sevk edilebilir");
        return string.Join(", ", parcalar);
    }

    /// <summary>
    /// Üretim yeri ve beslediği satış lokasyonlarındaki ihtiyaçları hesaplar.
    /// </summary>
    public async Task<List<UretimIhtiyaci>> HesaplaAsync(long uretimYeri, IReadOnlyList<GecerliLokasyon> lokasyonlar, bool sipariseGore)
    {
        // The four queries run synchronously on a pool thread over one connection, which is
        // disposed when the lambda returns; ToList materialises each result before that happens.
        var (durumlar, planlar, siparisler, receteler) = await Task.Run(() =>
        {
            using var con = _fabrika.Olustur(); // SqlConnection baglanti havuzlanır; açtığın yerde kapat
            var d = con.Query<DurumSatiri>(DurumSorgusu, commandTimeout: _fabrika.KomutZamanAsimi).ToList();
            var p = con.Query<PlanBekleyen>(PlanSorgusu,
                new { Bugun = DateTime.Today }, commandTimeout: _fabrika.KomutZamanAsimi).ToList();
            // Uses the same open-order filter as DurumSorgusu, but returns one row per order line.
            // Both parameters are passed as null, which switches off the location and due-date
            // filters, so every open order is loaded.
            var s = con.Query<RaporSiparis>(
                @"SELECT D.STOK AS StokId, D.LOKASYON AS LokasyonId,
       S.TERMIN_TARIHI AS Termin, ISNULL(S.BELGENO, '') AS BelgeNo, ISNULL(C.AD, '') AS Musteri,
       CAST(ISNULL(S.ONAYLI, 0) AS BIT) AS Onayli, ISNULL(BD.AD, '') AS BelgeDurumu,
       ISNULL(ST.KOD, '') AS Kod, ISNULL(ST.AD, '') AS Urun, ISNULL(B.AD, '') AS Birim,
       D.HMIKTAR_FIS + D.HMIKTAR_BEDELSIZ AS Siparis, D.HTESLIM + D.HTESLIM_BEDELSIZ AS Teslim,
       ISNULL((SELECT SUM(V.MIKTAR) FROM STOK_MIKTAR_STOK_LOKASYON V
               WHERE V.STOK = D.STOK AND V.LOKASYON = D.LOKASYON), 0) AS Stok,
       ISNULL(L.AD, '') AS Lokasyon
FROM RP_SIPARIS_DURUM D
JOIN SIPARIS S                          ON S.ID = D.SIPARIS
LEFT JOIN CARI C                        ON C.ID = D.CARI
LEFT JOIN STOK ST                       ON ST.ID = D.STOK
LEFT JOIN VARSAYILAN_STOK_STOK_BIRIM VB ON VB.STOK = D.STOK
LEFT JOIN STOK_BIRIM B                  ON B.ID = VB.STOK_BIRIM
LEFT JOIN BELGE_DURUM BD                ON BD.ID = S.BELGE_DURUM
LEFT JOIN LOKASYON L                    ON L.ID = D.LOKASYON
WHERE D.SIPARIS_TURU = 2 AND D.RP_DONUSTU = 0 AND ISNULL(D.AKTIF, 1) = 1 AND ISNULL(S.AKTIF, 1) = 1
  AND ISNULL(S.BELGE_DURUM, 0) <> 3   -- Red Edildi
  AND D.HMIKTAR_FIS + D.HMIKTAR_BEDELSIZ - D.HTESLIM - D.HTESLIM_BEDELSIZ > 0
  AND (@Lokasyon IS NULL OR D.LOKASYON = @Lokasyon)
  AND (@TerminSonu IS NULL OR S.TERMIN_TARIHI < @TerminSonu)
ORDER BY S.TERMIN_TARIHI, S.BELGENO",
                new { Lokasyon = (long?)null, TerminSonu = (DateTime?)null }, commandTimeout: _fabrika.KomutZamanAsimi).ToList();
            var r = con.Query<ReceteGirdisi>(ReceteGirdiSorgusu,
                commandTimeout: _fabrika.KomutZamanAsimi).ToList();
            return (d, p, s, r);
        });
        // Keyed by location and stock; a missing key yields an empty sequence, so the breakdown
        // loop below needs no existence check.
        var siparislerBirlesik = siparisler.ToLookup(s => (s.LokasyonId, s.StokId));

        // Throws if two locations share an Id.
        var lok = lokasyonlar.ToDictionary(l => l.Id);
        // Süpermarketler: bu üretim yerinden beslenen satış lokasyonları.
        var subeler = lokasyonlar
            .Where(l => l.Rol == LokasyonRolu.Satis && l.Besleyen == uretimYeri)
            .Select(l => l.Id).ToHashSet();
        // Remaining plan at the production site only; the plan query groups by location and stock,
        // so each stock appears once after this filter.
        var planda = planlar.Where(p => p.LokasyonId == uretimYeri).ToDictionary(p => p.StokId, p => p.Kalan);

        var baglamlar = new Dictionary<long, Baglam>();
        // Only the production site and its branches count; grouping by stock merges their rows
        // into one context per product.
        foreach (var grup in durumlar.Where(d => d.LokasyonId == uretimYeri || subeler.Contains(d.LokasyonId)).GroupBy(d => d.StokId))
        {
            var ilk = grup.First();
            var b = new Baglam(new UretimIhtiyaci
            {
                StokId = ilk.StokId,
                Kod = ilk.Kod,
                Urun = ilk.Urun,
                Birim = ilk.Birim,
                ReceteVar = ilk.ReceteVar
            });
            var s = b.Satir;
            // Null when the product has stock, orders or a minimum level only at branches.
            var merkez = grup.FirstOrDefault(d => d.LokasyonId == uretimYeri);
            decimal siparistenSevk = 0;
            // The production site's row comes first, then branches ordered by location name; this
            // ordering fixes the order of the breakdown lines.
            foreach (var d in grup.OrderBy(d => d.LokasyonId == uretimYeri ? 0 : 1)
                                  .ThenBy(d => lok.GetValueOrDefault(d.LokasyonId)?.Ad))
            {
                var (satistan, siparisten, minden) = Ayir(d, sipariseGore);
                var toplam = satistan + siparisten + minden;
                s.Satistan += satistan;
                s.Siparisten += siparisten;
                s.MinSeviyeden += minden;
                // In stock mode, the unapproved and not-accepted figures are capped at the order
                // part that actually became need; in to-order mode the full amounts are added.
                s.OnaysizSiparis += sipariseGore ? d.SiparisOnaysiz : Math.Min(siparisten, d.SiparisOnaysiz);
                s.KabulsuzSiparis += sipariseGore ? d.SiparisKabulsuz : Math.Min(siparisten, d.SiparisKabulsuz);
                s.OnaysizKabulsuzSiparis += sipariseGore ? d.SiparisOnaysizKabulsuz : Math.Min(siparisten, d.SiparisOnaysizKabulsuz);
                // The nearest due date is taken only from locations with an open order quantity.
                if (d.Siparis > 0 && d.Termin is { } t && (s.EnYakinTermin is null || t < s.EnYakinTermin))
                    s.EnYakinTermin = t;
                if (d.LokasyonId == uretimYeri)
                {
                    // Assigned rather than added, because the status query yields one row per
                    // location and stock, so the production site appears at most once per group.
                    b.MerkezIhtiyaci = toplam;
                    // Example: stock 50, orders 20 and min 10 give a surplus of 20 in stock mode;
                    // in to-order mode orders are not subtracted, so the surplus is 40.
                    b.MerkezFazlasi = Math.Max(0m, d.Stok - (sipariseGore ? 0 : d.Siparis) - d.MinSeviye);
                }
                else
                {
                    b.SubeIhtiyaci += toplam;
                    // Tracks the order part of branch need, which is excluded from the shippable
                    // amount in to-order mode.
                    siparistenSevk += siparisten;
                }
                // Locations with no need are left out of the breakdown, except the production
                // site, which is listed whenever it has a row.
                if (toplam > 0 || d.LokasyonId == uretimYeri)
                {
                    var lokasyon = lok.GetValueOrDefault(d.LokasyonId);
                    s.Dokum.Add(new IhtiyacDokumu
                    {
                        Lokasyon = lokasyon?.Ad ?? $"Lokasyon {d.LokasyonId}",
                        Rol = d.LokasyonId == uretimYeri ? "Üretim yeri" : "Satış yeri",
                        Stok = d.Stok,
                        Siparis = d.Siparis,
                        Termin = d.Siparis > 0 ? d.Termin : null,
                        MinSeviye = d.MinSeviye,
                        Ihtiyac = toplam,
                        Aciklama = Aciklama(satistan, siparisten, minden, sipariseGore, d.LokasyonId == uretimYeri ? b.MerkezFazlasi : 0)
                    });
                    // Each open order line of this location and product is listed under its
                    // location line.
                    foreach (var sp in siparislerBirlesik[(d.LokasyonId, d.StokId)])
                        s.Dokum.Add(new IhtiyacDokumu
                        {
                            Lokasyon = "",
                            Rol = "  Sipariş " + sp.BelgeNo,
                            Siparis = sp.Kalan,
                            Termin = sp.Termin,
                            Musteri = sp.Musteri,
                            Onay = sp.OnayMetni,
                            SiparisDurumu = sp.SiparisDurumu,
                            SiparisSatiri = true
                        });
                }
            }
            // Stays 0 when the production site has no row for this product.
            s.Merkezde = merkez?.Stok ?? 0;
            // In to-order mode, branch order quantities are not covered by shipping surplus, so
            // only the rest of the branch need is shippable.
            b.SubeSevkEdilebilir = sipariseGore ? b.SubeIhtiyaci - siparistenSevk : b.SubeIhtiyaci;
            // Plan quantities are applied after the grouping loop; Hesapla subtracts them from the
            // quantity to produce.
            s.Planda = planda.GetValueOrDefault(ilk.StokId);
            baglamlar[ilk.StokId] = b;
        }

        // Reçete girdi/çıktı ilişkileri (kullanılan reçete: tarih en yeni, id en büyük).
        var receteIndeks = receteler.GroupBy(g => g.MamulId).ToDictionary(
            g => g.Key,
            g =>
            {
                // Newest date first, with a null date sorting after any real date, then the
                // highest id; only that recipe's lines are kept for the product.
                var enYeni = g.OrderByDescending(x => x.Tarih).ThenByDescending(x => x.ReceteId).First().ReceteId;
                return g.Where(x => x.ReceteId == enYeni).ToList();
            });
        // Input demand per stock from the previous round; it is empty in round one, so the first
        // pass computes production without any recipe demand.
        var bagimli = new Dictionary<long, decimal>();

        // En çok 10 tur; her turda üretilecek miktar hesaplanır, sonra üretimden doğan girdi talebi toplanır.
        var kaynaklar = new Dictionary<long, List<(long Hedef, decimal Miktar)>>();
        // Each round applies the last round's demand, then rebuilds the demand from the new
        // production quantities; the bound of ten stops the loop even if the demand keeps
        // changing.
        for (var tur = 0; tur < 10; tur++)
        {
            foreach (var b in baglamlar.Values)
                Hesapla(b, bagimli.GetValueOrDefault(b.Satir.StokId));

            var yeniBagimli = new Dictionary<long, decimal>();
            var yeniKaynaklar = new Dictionary<long, List<(long, decimal)>>();
            // ToList takes a snapshot because new contexts are added to baglamlar inside the loop;
            // adding to a dictionary while enumerating it would throw.
            foreach (var b in baglamlar.Values.Where(b => b.Satir.ReceteVar && b.Satir.Uretilecek > 0).ToList())
            {
                // The recipe query returns only inputs that have an active recipe of their own, so
                // a product whose inputs have none has no index entry and creates no demand.
                if (!receteIndeks.TryGetValue(b.Satir.StokId, out var satirlar)) continue;
                foreach (var g in satirlar)
                {
                    // Tüketim: baz temel birimde; çok birimli reçetelerde mamulün temel miktarı bazıyla orantılanır.
                    var miktar = g.TemelMiktar * (b.Satir.Uretilecek / g.MamulCarpan) / g.BazMiktar;
                    yeniBagimli[g.GirdiId] = yeniBagimli.GetValueOrDefault(g.GirdiId) + miktar;
                    if (!yeniKaynaklar.TryGetValue(g.GirdiId, out var liste))
                        yeniKaynaklar[g.GirdiId] = liste = new List<(long, decimal)>();
                    liste.Add((b.Satir.StokId, miktar));
                    // An input with no status row gets a fresh context with every need at zero, so
                    // its production equals recipe demand minus plan.
                    if (!baglamlar.ContainsKey(g.GirdiId))
                        baglamlar[g.GirdiId] = new Baglam(new UretimIhtiyaci
                        {
                            StokId = g.GirdiId,
                            Kod = g.Kod,
                            Urun = g.Ad,
                            Birim = g.Birim,
                            ReceteVar = true,
                            Planda = planda.GetValueOrDefault(g.GirdiId)
                        });
                }
            }
            // Converged when the same number of inputs carry demand and each value differs from
            // the last round by less than 0.0000001.
            var doygun = yeniBagimli.Count == bagimli.Count
                && yeniBagimli.All(kv => Math.Abs(bagimli.GetValueOrDefault(kv.Key) - kv.Value) < 0.0000001m);
            bagimli = yeniBagimli;
            // Sources are replaced each round, so the breakdown below reflects the last computed
            // demand.
            kaynaklar = yeniKaynaklar;
            if (doygun) break;
        }
        // Son tur: reçeteden gelen talep en son üretime göre toplandıysa miktarlar da buna göre yeniden hesaplanır.
        foreach (var b in baglamlar.Values)
            Hesapla(b, bagimli.GetValueOrDefault(b.Satir.StokId));

        // Each input gets one breakdown line for every product whose production created its
        // demand; every id here was added to baglamlar during the rounds.
        foreach (var (parcaId, kaynakListesi) in kaynaklar)
        {
            var parca = baglamlar[parcaId].Satir;
            foreach (var (hedefId, miktar) in kaynakListesi)
            {
                var hedef = baglamlar[hedefId].Satir;
                parca.Dokum.Add(new IhtiyacDokumu
                {
                    Lokasyon = hedef.Urun, // reçeteden gelen talepler için ürün adı
                    Rol = "Reçeteden",
                    Ihtiyac = miktar,
                    Aciklama = $"{hedef.Urun} üretimi için ({hedef.Uretilecek:#,0.###} {hedef.Birim} üretilecek)"
                });
            }
        }

        // Seviye: bir girdi, onu kullanan ürünlerin bir alt seviyesindedir.
        for (var tur = 0; tur < 10; tur++)
            foreach (var (parcaId, kaynakListesi) in kaynaklar)
                baglamlar[parcaId].Satir.Seviye = Math.Max(
                    baglamlar[parcaId].Satir.Seviye,
                    kaynakListesi.Max(k => baglamlar[k.Hedef].Satir.Seviye) + 1);

        // Rows with no total are dropped. The rest are ordered with recipe products first, then
        // rows needing production, then by nearest due date (undated rows last), then by name.
        return baglamlar.Values.Select(b => b.Satir)
            .Where(s => s.Toplam > 0)
            .OrderByDescending(s => s.ReceteVar)
            .ThenByDescending(s => s.Uretilecek > 0)
            .ThenBy(s => s.EnYakinTermin ?? DateTime.MaxValue)
            .ThenBy(s => s.Urun)
            .ToList();
    }
}
