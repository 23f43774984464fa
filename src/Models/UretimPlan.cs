namespace WelbeVan.Models;

/// <summary>dbo.uretiim_plan özeti — listeleme ekranı için.</summary>
public sealed class UretimPlanOzet
{
    public long Id { get; init; }
    public DateTime Tarih { get; init; }
    public long LokasyonId { get; init; }
    public string Lokasyon { get; init; } = "";
    public int KalemSayisi { get; init; }
    public string Hazirlayan { get; init; } = "";
    public string Proje { get; init; } = "";
    public string Aciklama { get; init; } = "";
}

/// <summary>dbo.uretiim_plan_detay — "Tüm İstekler" (Ürün Ekle) listesindeki bir satır.</summary>
public sealed class UretimPlanSatir
{
    /// <summary>Listeden toplu silme için işaretlenir (kalıcı DEĞİL, ekran hafızası).</summary>
    public bool Secili { get; set; }
    public long Id { get; init; }
    /// <summary>Reçete id'si.</summary>
    public long ReceteId { get; init; }
    public string ReceteKod { get; init; } = "";
    /// <summary>Mamul id'si.</summary>
    public long MamulId { get; init; }
    public string MamulKod { get; init; } = "";
    public string MamulAd { get; init; } = "";
    public string Birim { get; init; } = "";
    public decimal Miktar { get; init; }
    public decimal EkMiktar { get; init; }
    /// <summary>
    /// Toplam is the planned quantity plus the extra, for example 40 + 5 = 45; Kalan and Durum are
    /// both derived from it.
    /// </summary>
    public decimal Toplam => Miktar + EkMiktar;
    /// <summary>Sipariş termin tarihi.</summary>
    public DateTime? TerminTarihi { get; init; }
    public string Cari { get; init; } = "";
    public string SiparisNo { get; init; } = "";
    /// <summary>Bağlı sipariş onaylı mı; sipariş yoksa boş.</summary>
    public bool? SiparisOnayli { get; init; }
    public string SiparisOnayMetni => SiparisOnayli switch { true => "Onaylı", false => "Onaysız", _ => "" };
    /// <summary>Silinmiş / pasif reçete — plana eklenmiş ama artık üretilemiyor.</summary>
    public bool ReceteAktif { get; init; }
    public string SiparisDurumu { get; init; } = "";
    public string Aciklama { get; init; } = "";

    // ─── Dönüşüm — plan kapanmadan üretim nereye gelmişse ───
    /// <summary>Üretilen toplam adet.</summary>
    public decimal Uretilen { get; init; }
    /// <summary>
    /// Kalan is clamped at zero, so overproduction never shows as a negative remainder; with Toplam
    /// 45 and Uretilen 50, Kalan is 0 and the status is "Tamam ✔".
    /// </summary>
    public decimal Kalan => Math.Max(0, Toplam - Uretilen);
    /// <summary>
    /// An inactive recipe takes precedence over progress; when nothing has been produced yet, the
    /// status stays empty rather than "Devam ediyor".
    /// </summary>
    public string Durum => !ReceteAktif ? "Reçete yok"
        : Uretilen <= 0 ? ""
        : Kalan <= 0 ? "Tamam ✔"
        : "Devam ediyor";
}
