/*
 * These are data shapes for production work: draft production-list rows, scanned barcodes,
 * production-process records and their steps, permission definitions with default levels, locally
 * stored permission settings, and new-request summaries. Most members are plain properties.
 * Derived values such as target percentage, stage display text and waiting time are computed when
 * read from other properties and the current clock, and they are excluded from JSON where marked.
 * YetkiTanimi.Hepsi is the fixed catalogue of permissioned operations, and Bul looks an operation
 * up in it.
 */
using System.Text.Json.Serialization;

namespace WelbeVan.Models;

/// <summary>
/// Taslak üretim listesi satırı — listeye AYRI AYRI eklenir (aynı ürün iki kez de
/// olabilir).
/// </summary>
public sealed class UretimSatiri
{
    /// <summary>
    /// Defaults to the first 10 hex characters of a new GUID in upper case. Each new instance gets
    /// a fresh value, which a deserializer can then overwrite through the setter.
    /// </summary>
    public string Id { get; set; } = Guid.NewGuid().ToString("N")[..10].ToUpperInvariant();
    public long ReceteId { get; set; }
    public long StokId { get; set; }
    public string Urun { get; set; } = "";
    public string Birim { get; set; } = "";
    public decimal Miktar { get; set; }
    public bool Tartili { get; set; }
    /// <summary>
    /// Holds the individual weighings, one entry each, separate from Miktar.
    /// </summary>
    public List<decimal> Tartimlar { get; set; } = new();
    public decimal? Hedef { get; set; }
    /// <summary>Bu satırın kaynağı plan detayı — "Üretimi Başlat"tan atılırken doldurulur.</summary>
    public long? PlanDetayId { get; set; }
    public string Kaynak { get; set; } = "";
    public string KaynakAciklama { get; set; } = "";
    /// <summary>Satır hatalı olarak işaretlendi mi.</summary>
    public bool Hatali { get; set; }
    public string Durum { get; set; } = "";

    /// <summary>
    /// Computed properties are marked JsonIgnore, so they are not written to the stored JSON.
    /// </summary>
    [JsonIgnore]
    public bool Bekliyor => Miktar <= 0;
    [JsonIgnore]
    public decimal? HedefYuzdesi =>
        Hedef is > 0 ? Miktar * 100 / Hedef : null;
}

/// <summary>Etiketten taranan barkod kaydı (stok + dara, gram).</summary>
public sealed class BarkodKaydi
{
    public long StokId { get; init; }
    public decimal DaraGram { get; init; }
    public string Barkod { get; init; } = "";
}

/// <summary>RALVANOR fk_inv_sat_tur=1 fişi — üretim süreci (talep/sevk/üretim).</summary>
public sealed class UretimSurec
{
    public long Id { get; init; }
    public DateTime Tarih { get; init; }
    public string Asama { get; init; } = "";
    /// <summary>Aşama id'si.</summary>
    public long AsamaId { get; init; }
    /// <summary>
    /// Only the open-order and completed stage ids get a marker prefix; any other stage shows its
    /// plain name.
    /// </summary>
    public string AsamaGosterim =>
        AsamaId switch { UretimAsamasi.EmirVerildi => "● " + Asama, UretimAsamasi.Tamamlandi => "✔ " + Asama, _ => Asama };
    public string MamulKod { get; init; } = "";
    public string MamulAd { get; init; } = "";
    public string Birim { get; init; } = "";
    public decimal HedefMiktar { get; init; }
    /// <summary>Reçete — seçilince sağ üstte üretim süreci açılır.</summary>
    public long ReceteId { get; init; }
    public string Lokasyon { get; init; } = "";
    public string Personel { get; init; } = "";
    /// <summary>Üretim fişi numarası.</summary>
    public string FisNo { get; init; } = "";
    /// <summary>Üretim fişi id'si.</summary>
    public long? FisId { get; init; }
    /// <summary>Açık emir mi — bekleme süresi yalnız bunlar için sayılır.</summary>
    public bool AcikEmir => AsamaId == UretimAsamasi.EmirVerildi;
    /// <summary>Açık emirde geçen süre — her okumada yeniden hesaplanır.</summary>
    public double BeklemeDakika => AcikEmir ? Math.Max(0, (DateTime.Now - Tarih).TotalMinutes) : 0;
    /// <summary>Açık emirde geçen bekleme süresi gösterimi ("2 gün 5 sa", "35 dk").</summary>
    public string Bekleme
    {
        get
        {
            // Non-open orders show nothing, matching BeklemeDakika, which is 0 for them.
            if (!AcikEmir) return "";
            var zaman = TimeSpan.FromMinutes(BeklemeDakika);
            // Whole days are taken from TotalDays, and the leftover hours from Hours. For example,
            // 3000 minutes is 50 hours, which shows as "2 gün 2 sa".
            if (zaman.TotalHours >= 24)
                return $"{(int)zaman.TotalDays} gün {zaman.Hours} sa";
            // Between 1 and 24 hours, hours and minutes are shown. For example, 95 minutes shows
            // as "1 sa 35 dk". Below one hour only minutes are shown, such as "35 dk".
            if (zaman.TotalHours >= 1)
                return $"{(int)zaman.TotalHours} sa {zaman.Minutes} dk";
            return $"{zaman.Minutes} dk";
        }
    }
}

/// <summary>Üretim sürecindeki bir aşama satırı (talep → sevk → üretim → etiket fişi).</summary>
public sealed class UretimSurecAdimi
{
    public DateTime? Tarih { get; init; }
    public string Asama { get; init; } = "";
    public long AsamaId { get; init; }
    public decimal Miktar { get; init; }
    public string Personel { get; init; } = "";
}

/// <summary>Yetki tanımı — ürün programındaki bir işlem ve VARSAYILAN davranışı.</summary>
public sealed record YetkiTanimi(YetkiIslemi Islem, string Ad, string Aciklama, YetkiSeviyesi Varsayilan)
{
    /// <summary>
    /// Every entry pairs an operation with its label, its description and the level that applies
    /// when no setting overrides it.
    /// </summary>
    public static readonly IReadOnlyList<YetkiTanimi> Hepsi = new[]
    {
        new YetkiTanimi(YetkiIslemi.ElleMiktarKg, "Elle miktar (kg ürün)",
            "Listede kg satırının miktarını Miktar tuşuyla değiştirmek (terazi kapalıyken).",
            YetkiSeviyesi.YetkiliOnayi),
        new YetkiTanimi(YetkiIslemi.ElleMiktarAdet, "Elle miktar (adet ürün)",
            "Listede adet satırının miktarını Miktar tuşuyla değiştirmek.",
            YetkiSeviyesi.Serbest),
        new YetkiTanimi(YetkiIslemi.TartilanMiktarDegistir, "Tartılan miktarı değiştirmek",
            "Terazi açıkken brütü elle yazmak ya da tartılmış satırın miktarını değiştirmek.",
            YetkiSeviyesi.Yasak),
        new YetkiTanimi(YetkiIslemi.StabilOlmayanTartim, "Dengede olmayan tartım",
            "Terazi dengeye gelmeden okunan ağırlığı kabul etmek.",
            YetkiSeviyesi.YetkiliOnayi),
        new YetkiTanimi(YetkiIslemi.MaxAgirlikAsimi, "Maksimum ağırlık aşımı",
            "Ayarlardaki maksimum ağırlığı aşan tartımla devam etmek.",
            YetkiSeviyesi.YetkiliOnayi),
        new YetkiTanimi(YetkiIslemi.HedefSapmasi, "Hedeften sapma",
            "Plan hedefinden izin verilenden fazla sapan miktarı üretmek.",
            YetkiSeviyesi.YetkiliOnayi),
        new YetkiTanimi(YetkiIslemi.TartimGeriAl, "Tartımı geri almak",
            "Satırdaki bir tepsinin tartımını ÜRET'ten önce geri almak.",
            YetkiSeviyesi.YetkiliOnayi),
        new YetkiTanimi(YetkiIslemi.TartiliSatirSil, "Tartılmış satırı silmek",
            "Tartımı olan satırı silmek ya da listeyi temizlemek.",
            YetkiSeviyesi.YetkiliOnayi),
        new YetkiTanimi(YetkiIslemi.DaraDegistir, "Dara değiştirmek",
            "Tartımda darayı değiştirmek.",
            YetkiSeviyesi.Serbest),
        new YetkiTanimi(YetkiIslemi.PlanDisiUretim, "Plan dışı üretim",
            "Bugünün planında olmayan ürünü üretmek.",
            YetkiSeviyesi.Serbest),
        new YetkiTanimi(YetkiIslemi.OnaysizSiparisUretimi, "Onaysız sipariş üretimi",
            "RALVANOR'de onaylanmamış alınan siparişin miktarını Üretime Gönder ile üretime almak.",
            YetkiSeviyesi.Yasak),
        new YetkiTanimi(YetkiIslemi.YetersizHammadde, "Yetersiz hammadde ile üretim",
            "ÜRET'te reçeteye göre hammadde stoğu yetmiyorsa yine de üretmek (Serbest: yalnız uyarı sorulur; Yasak: üretilmez).",
            YetkiSeviyesi.YetkiliOnayi),
        new YetkiTanimi(YetkiIslemi.KabulEdilmemisSiparisUretimi, "Kabul edilmemiş sipariş üretimi",
            "RALVANOR'de belge durumu \"Kabul Edildi\" olmayan (Beklemede) alınan siparişin miktarını Üretime Gönder ile üretime almak.",
            YetkiSeviyesi.Yasak),
        new YetkiTanimi(YetkiIslemi.TalepsizSevk, "Talepsiz sevk",
            "Şubenin talebi olmayan ürünü Lokasyona Sevk ekranından göndermek.",
            YetkiSeviyesi.YetkiliOnayi),
        new YetkiTanimi(YetkiIslemi.TalepFazlasiSevk, "Talepten fazla sevk",
            "Şube talebindeki kalan miktardan fazlasını göndermek.",
            YetkiSeviyesi.YetkiliOnayi),
        new YetkiTanimi(YetkiIslemi.EksiStokSevk, "Stokta olmayanı sevk etmek",
            "Kaynak lokasyonun stoğundan fazlasını göndermek (stok eksiye düşer).",
            YetkiSeviyesi.Yasak),
        new YetkiTanimi(YetkiIslemi.SevkOnayla, "Sevki teslim almak (onay)",
            "Yoldaki sevki şube adına onaylamak: şubeye depo giriş fişi yazılır (normalde şube POS/RALVANOR'den onaylar).",
            YetkiSeviyesi.YetkiliOnayi),
        new YetkiTanimi(YetkiIslemi.UretVeSevkHavuzu, "Üret + sevk havuzu",
            "Üretime Başla'da üretilenleri tartımlarıyla sevk havuzuna atmak (Lokasyona Sevk'te şubelere dağıtılır).",
            YetkiSeviyesi.Serbest),
        new YetkiTanimi(YetkiIslemi.SevkStokGor, "Sevkte stok miktarını görmek",
            "Lokasyona Sevk ve Ürün Ekle ekranlarında Stok sütununu görmek. Yalnız Serbest olan görür (onay sorulmaz); diğerlerinde sütun gizlenir.",
            YetkiSeviyesi.Yasak),
    };

    /// <summary>
    /// First throws InvalidOperationException when no entry matches, so every YetkiIslemi value
    /// passed here needs a row in Hepsi.
    /// </summary>
    public static YetkiTanimi Bul(YetkiIslemi islem) => Hepsi.First(t => t.Islem == islem);
}

/// <summary>Yerelde tutulan yetki ayarları: işlem başına varsayılan + personel istisnaları.</summary>
public sealed class YetkiAyarlari
{
    /// <summary>
    /// Starts at 1 for newly created settings.
    /// </summary>
    public int Surum { get; set; } = 1;
    /// <summary>
    /// Maps string keys to levels for the default layer.
    /// </summary>
    public Dictionary<string, YetkiSeviyesi> Varsayilan { get; set; } = new();
    /// <summary>
    /// Nested the same way as Varsayilan: each outer string key holds its own map of string keys to
    /// levels.
    /// </summary>
    public Dictionary<string, Dictionary<string, YetkiSeviyesi>> Personel { get; set; } = new();
    /// <summary>Bütünlük kodu — elle dosya düzenleyip yetkilendirmeyi atlamayı engeller.</summary>
    public string Muhur { get; set; } = "";
}

/// <summary>Şubelerden gelen, RALVANOR'de henüz fişe çevrilmemiş talep listesi özeti.</summary>
public sealed class YeniTalep
{
    public long Id { get; init; }
    public string Sube { get; init; } = "";
    public string Personel { get; init; } = "";
    public int KalemSayisi { get; init; }
    public string Ozet { get; init; } = "";
}
