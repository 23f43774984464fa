namespace WelbeVan.Models;

/// <summary>
/// Ürünlerim ekranındaki bir satır: bir mamulün (grup ürünü) ihtiyaç hesabı.
/// Alt detayı (stok havuzları, siparişler, reçete kırılımı) Ürünlerim ekranında
/// satır çift tıklanınca açılır.
/// </summary>
public sealed class UretimIhtiyaci
{
    /// <summary>Raporda işaretli mi (işaretliler → Plana gönder).</summary>
    public bool Secili { get; set; }
    /// <summary>
    /// The first check wins: a product without a recipe shows "Reçete yok" even when Uretilecek is
    /// positive, and the unapproved-order note takes precedence over the not-accepted one.
    /// </summary>
    public long StokId { get; init; }
    public string Kod { get; init; } = "";
    public string Urun { get; init; } = "";
    public string Birim { get; init; } = "";

    /// <summary>Aktif (ihtiyaç uygun) bir reçetesi var mı.</summary>
    public bool ReceteVar { get; init; }

    // ─── İhtiyaç kalemleri (detaydaki toplam satırları) ───
    /// <summary>Şubelerin gönderme talepleri toplamı, kalan miktar.</summary>
    public decimal Satistan { get; set; }
    /// <summary>Müşteri siparişlerinden gelen ihtiyaç.</summary>
    public decimal Siparisten { get; set; }
    /// <summary>Onaylanmamış siparişlerden gelen miktar.</summary>
    public decimal OnaysizSiparis { get; set; }
    /// <summary>Kabul edilmemiş (Beklemede) siparişlerden gelen miktar.</summary>
    public decimal KabulsuzSiparis { get; set; }
    /// <summary>Hem onaysız hem kabul edilmemiş siparişler: iki kovada da sayılır,
    /// ikisi birden elenince bir kez düşülür.</summary>
    public decimal OnaysizKabulsuzSiparis { get; set; }

    /// <summary>Verilen izinlere göre üretime alınamayan sipariş miktarı.</summary>
    public decimal EngelliSiparis(bool onaysizIzni, bool kabulsuzIzni)
        => (onaysizIzni ? 0 : OnaysizSiparis) + (kabulsuzIzni ? 0 : KabulsuzSiparis)
           - (!onaysizIzni && !kabulsuzIzni ? OnaysizKabulsuzSiparis : 0);

    /// <summary>Minimum stok seviyesi eksiği.</summary>
    public decimal MinSeviyeden { get; set; }

    /// <summary>Reçetelerden gelen ihtiyaç.</summary>
    public decimal Receteden { get; set; }

    /// <summary>Reçete zincirindeki seviye.</summary>
    public int Seviye { get; set; }

    // ─── Toplam ihtiyaç ───
    public decimal Toplam => Satistan + Siparisten + MinSeviyeden + Receteden;

    // ─── Sevk hesabı ───
    /// <summary>A deposu (Merkez) stoğu — elimizdeki ürün miktarı.</summary>
    public decimal Merkezde { get; set; }
    /// <summary>Seçilen şubelere sevk.</summary>
    public decimal Sevk { get; set; }
    /// <summary>Zaten plana eklenmiş (Tüm İstekler'deki mamul satırı).</summary>
    public decimal Planda { get; set; }
    /// <summary>Üretilecek adet.</summary>
    public decimal Uretilecek { get; set; }

    // ─── En yakın termin ───
    public DateTime? EnYakinTermin { get; set; }
    /// <summary>
    /// Whole calendar days from today to the due date, ignoring time of day; a due date of
    /// yesterday 23:59 gives -1, and no date gives null so the text below is empty.
    /// </summary>
    public int? TermineGun => EnYakinTermin is { } d ? (d.Date - DateTime.Today).Days : null;
    /// <summary>
    /// Negative values become "N gün gecikti": a due date three days past shows "3 gün gecikti".
    /// </summary>
    public string TerminMetni => TermineGun switch
    {
        null => "",
        < 0 => $"{-TermineGun} gün gecikti",
        0 => "Bugün",
        1 => "Yarın",
        _ => $"{TermineGun} gün",
    };

    // ─── Durum ───
    public string Durum => !ReceteVar ? "Reçete yok"
        : Uretilecek > 0 && OnaysizSiparis > 0 ? "Üretilecek (onaysız sipariş var)"
        : Uretilecek > 0 && KabulsuzSiparis > 0 ? "Üretilecek (kabul edilmemiş sipariş var)"
        : Uretilecek > 0 ? "Üretilecek"
        : Sevk > 0 ? "Sevk et"
        : Planda > 0 ? "Planda var"
        : "Karşılanıyor";

    // ─── Döküm (detay) ───
    public List<IhtiyacDokumu> Dokum { get; } = new();
}

/// <summary>İhtiyaç stok dökümü satırı: stok pozisyonu, siparis veya reçete.</summary>
public sealed class IhtiyacDokumu
{
    /// <summary>
    /// A single row type serves stock positions, orders and recipe lines; SiparisSatiri tells an
    /// order row apart, and the fields that do not apply keep zero or an empty string.
    /// </summary>
    public decimal Stok { get; init; }
    public decimal Siparis { get; init; }
    public decimal MinSeviye { get; init; }
    public decimal Ihtiyac { get; init; }
    public string Lokasyon { get; init; } = "";
    public string Rol { get; init; } = "";
    public DateTime? Termin { get; init; }
    public string Musteri { get; init; } = "";
    public bool SiparisSatiri { get; init; }

    /// <summary>Bu stok satırı için önerilen karar (sipariş satırlarında gösterilmez).</summary>
    public string Onay { get; init; } = "";
    /// <summary>Sipariş durumu (Beklemede / Iptal Edildi / Kapandi).</summary>
    public string SiparisDurumu { get; init; } = "";
    /// <summary>Satırın açıklama etiketi.</summary>
    public string Aciklama { get; init; } = "";
}
