/*
 * Report rows and dashboard totals. Their inputs are set once, and derived columns (open quantity,
 * days to deadline, delay, transit hours, lot balance, fill rate) are computed on each read from
 * those inputs and the local clock. Because DateTime.Today and DateTime.Now are read each time,
 * day and hour columns shift over time without a reload. OnayKaydi alone has setters, so it can be
 * built field by field.
 */
namespace WelbeVan.Models;

/// <summary>
/// Açık sipariş satırı: termin, kalan miktar ve stok durumu.
/// </summary>
public sealed class RaporSiparis
{
    public long   StokId  { get; init; }
    public long   LokasyonId { get; init; }
    public string Kod     { get; init; } = "";
    public string Urun    { get; init; } = "";
    public string Birim   { get; init; } = "";
    public string Lokasyon { get; init; } = "";
    public DateTime? Termin { get; init; }
    public decimal Siparis { get; init; }
    public decimal Teslim  { get; init; }
    /// <summary>
    /// Open quantity: 100 ordered and 30 delivered give 70. Delivering more than ordered gives a
    /// negative value.
    /// </summary>
    public decimal Kalan   => Siparis - Teslim;
    public decimal Stok    { get; init; }
    /// <summary>
    /// Whole calendar days from today to the deadline, ignoring the time of day: a deadline
    /// yesterday at 23:00 gives -1. No deadline gives null.
    /// </summary>
    public int?   KalanGun => Termin is { } t ? (t.Date - DateTime.Today).Days : null;
    /// <summary>
    /// Lifted comparison: null &lt; 0 is false, so an order without a deadline never counts as
    /// late.
    /// </summary>
    public bool   Gecikti  => KalanGun < 0;
    /// <summary>
    /// Stock equal to the open quantity counts as enough; only a strictly smaller stock sets this.
    /// </summary>
    public bool   StokYetmez => Stok < Kalan;
    public string BelgeNo  { get; init; } = "";
    public string Musteri  { get; init; } = "";
    public string BelgeDurumu { get; init; } = "";
    public bool   Onayli      { get; init; }
    public string OnayMetni   => Onayli ? "Onaylı" : "Onaysız";
    public string TeslimDurumu => Teslim > 0 ? "Kısmen teslim" : "Açık";
    public string SiparisDurumu => BelgeDurumu.Length > 0 ? $"{BelgeDurumu} · {TeslimDurumu}" : TeslimDurumu;
    /// <summary>
    /// KalanGun -3 → "3 gün gecikti", 0 → "Bugün", 1 → "Yarın", 5 → "5 gün", null → "-".
    /// </summary>
    public string TerminDurumu => KalanGun switch
    {
        null => "-",
        < 0  => $"{-KalanGun} gün gecikti",
        0    => "Bugün",
        1    => "Yarın",
        _    => $"{KalanGun} gün",
    };
}

/// <summary>
/// Panodaki bugün/dün fiş, kg ve adet toplamları.
/// </summary>
public sealed class PanoOzet
{
    public int     BugunFis  { get; init; }
    public decimal BugunKg   { get; init; }
    public decimal BugunAdet { get; init; }
    public int     DunFis    { get; init; }
    public decimal DunKg     { get; init; }
    public decimal DunAdet   { get; init; }
}

/// <summary>
/// Bir onay isteğinin kaydı: kim istedi, kim onayladı, sonuç ne oldu.
/// </summary>
public sealed class OnayKaydi
{
    public long     IsteyenCari   { get; set; }
    public long     OnaylayanCari { get; set; }
    /// <summary>
    /// True only when Sonuc is exactly "Onaylandı" and the approver is a non-zero account equal to
    /// the requester. A rejected or pending record never counts, and neither does an approver id of
    /// 0.
    /// </summary>
    public bool     KendiOnayi => Sonuc == "Onaylandı" && OnaylayanCari != 0 && OnaylayanCari == IsteyenCari;
    public DateTime Tarih     { get; set; } = DateTime.Now;
    public string   Islem     { get; set; } = "";
    public string   IslemAd   { get; set; } = "";
    public string   Sonuc     { get; set; } = "";
    public string   Isteyen   { get; set; } = "";
    public string   Onaylayan { get; set; } = "";
    public string   Ayrinti   { get; set; } = "";
    public string   Istasyon  { get; set; } = "";
}

/// <summary>
/// Şube ve ürün bazında sevk özeti.
/// </summary>
public sealed class RaporSevk
{
    public int FisSayisi { get; init; }
    public string Sube   { get; init; } = "";
    public string Urun   { get; init; } = "";
    public string Birim  { get; init; } = "";
    public decimal Miktar { get; init; }
    public decimal TeslimMiktar { get; init; }   // kabule giren kısım
    public decimal YoldaMiktar  { get; init; }   // henüz teslim alınmamış
    public decimal Tutar { get; init; }
}

/// <summary>
/// Bir sevk fişinin çıkıştan teslime kadar geçen süresi.
/// </summary>
public sealed class RaporTeslim
{
    public long     FisId { get; init; }
    public string   BelgeNo { get; init; } = "";
    public DateTime Cikis { get; init; }
    public DateTime? Teslim { get; init; }
    public string   Sube { get; init; } = "";
    public string   TeslimAlan { get; init; } = "";
    public int      KalemSayisi { get; init; }
    public decimal  Toplam { get; init; }

    /// <summary>Teslim alınmadıysa null.</summary>
    public decimal? SureSaat => Teslim is { } t
        ? (decimal)Math.Round(Math.Max(0, (t - Cikis).TotalHours), 1) : null;
    /// <summary>
    /// Like SureSaat, but it measures up to now while the slip is still in transit. Negative spans
    /// become 0 and the result is rounded to one decimal: 2 h 20 min → 2.3.
    /// </summary>
    public decimal BeklemeSaat => (decimal)Math.Round(Math.Max(0,
        ((Teslim ?? DateTime.Now) - Cikis).TotalHours), 1);
    public string Durum => Teslim is null ? "Yolda" : "Teslim alındı";
}

/// <summary>
/// Bir lotun izi: kim üretti, ne kadar sevk edildi, hangi şubelere gitti.
/// </summary>
public sealed class RaporLot
{
    public string   Lot { get; init; } = "";
    public string   Urun { get; init; } = "";
    public string   Birim { get; init; } = "";
    public DateTime Uretim { get; init; }
    public string   Ureten { get; init; } = "";
    public string   BelgeNo { get; init; } = "";
    public decimal  Uretilen { get; init; }
    public decimal  Sevk { get; init; }
    /// <summary>
    /// Lot balance: 500 produced and 320 shipped leave 180.
    /// </summary>
    public decimal  Kalan => Uretilen - Sevk;
    public string   Subeler { get; init; } = "";
}

/// <summary>
/// Şube ve ürün bazında talep karşılama özeti: ne istendi, ne kadar gitti, ne kadar eksik.
/// </summary>
public sealed class RaporTalep
{
    public string  Sube   { get; init; } = "";
    public int     TalepSayisi { get; init; }
    public string  Urun   { get; init; } = "";
    public string  Birim  { get; init; } = "";
    public decimal Istenen { get; init; }
    public decimal Gonderilen { get; init; }
    public decimal Eksik  { get; init; }
    public decimal? OrtSaat { get; init; }

    /// <summary>
    /// Share of the request that was met, based on Eksik rather than Gonderilen: Istenen 200 and
    /// Eksik 50 give 75. It is null when nothing was requested, which avoids dividing by zero.
    /// </summary>
    public decimal? KarsilamaYuzde => Istenen > 0
        ? (Istenen - Eksik) * 100 / Istenen : null;
}
