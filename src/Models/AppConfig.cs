/*
 * Defines the application settings and the row and result shapes used by the rest of the program.
 * AppConfig and the settings classes use public setters and initialized defaults, so an instance
 * read from JSON keeps each default for any field the file leaves out. The classes with init-only
 * properties are read-only rows filled once when they are created. Their computed properties turn
 * the stored numbers into display text, statuses, ratios and clamped remainders. AppConfig turns
 * its stored connection string into a working one by filling in only the options the stored text
 * leaves out.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Microsoft.Data.SqlClient;

namespace WelbeVan.Models;

public sealed class AppConfig
{
    /// <summary>
    /// Uses the trimmed BaglantiAdi when it is not blank, otherwise the Initial Catalog parsed from
    /// ConnectionString; a string the builder rejects throws ArgumentException and yields "". For
    /// example, a blank name with "Server=s;Database=Uretim" gives "Uretim".
    /// </summary>
    public string GorunenBaglantiAdi
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(BaglantiAdi)) return BaglantiAdi.Trim();
            try { return new SqlConnectionStringBuilder(ConnectionString).InitialCatalog; }
            catch (ArgumentException) { return ""; }
        }
    }

    public string BaglantiAdi { get; set; } = "";
    public string ConnectionString { get; set; } = "";

    /// <summary>
    /// Passed as the Dapper commandTimeout when queries run, where the value is in seconds.
    /// </summary>
    public int KomutZamanAsimi { get; set; } = 60;

    public long KodPc { get; set; }
    public string KodPcAdi { get; set; } = "";
    public long VarsayilanLokasyon { get; set; }
    public string VarsayilanLokasyonAdi { get; set; } = "";

    public string BelgeSeri { get; set; } = "URT-";

    public long VarsayilanCari { get; set; } = 437809;

    public long VarsayilanProje { get; set; } = 75916;

    public bool ReceteMaliyetGoster { get; set; }

    public long KasaAd { get; set; } = 75923;

    public bool SatirBirlestir { get; set; } = true;

    public bool AsamaKaydi { get; set; } = true;

    public int HedefToleransYuzde { get; set; } = 10;

    public bool SipariseGoreUret { get; set; } = true;

    public string SevkSeri { get; set; } = "DCF-";

    public bool UretimSonrasiYazdir { get; set; } = true;

    public bool BildirimAjani { get; set; } = true;

    public bool BildirimTiklaAc { get; set; } = true;

    /// <summary>
    /// Initialized from the constant below, so settings without this field fall back to the
    /// built-in address.
    /// </summary>
    public string GuncellemeAdresi { get; set; } = VarsayilanGuncellemeAdresi;
    public const string VarsayilanGuncellemeAdresi = "https://updates.example/";

    public string Tema { get; set; } = "";

    /// <summary>
    /// Starts as a TeraziConfig carrying its own defaults, so a new config has a non-null scale
    /// section.
    /// </summary>
    public TeraziConfig Terazi { get; set; } = new();

    /// <summary>
    /// True only when ConnectionString has a non-whitespace character; BaglantiCumlesiOlustur
    /// refuses to build without it.
    /// </summary>
    public bool BaglantiAyarlandiMi => !string.IsNullOrWhiteSpace(ConnectionString);
    /// <summary>
    /// Both ids must be positive, so the default 0 in either one means the station is not set up.
    /// </summary>
    public bool IstasyonAyarlandiMi => KodPc > 0 && VarsayilanLokasyon > 0;

    /// <summary>
    /// Parses the stored string and adds defaults only for options its text does not mention. For
    /// example, "Server=s;Database=d;Encrypt=True" keeps Encrypt=True and adds
    /// TrustServerCertificate=True, Connect Timeout=15 and the application name.
    /// </summary>
    public string BaglantiCumlesiOlustur()
    {
        if (!BaglantiAyarlandiMi)
            throw new InvalidOperationException("Veritabani baglanti cumlesi tanimli degil. Ayarlar ekranindan girin.");

        // Kaydedilmis cumleden baslar ki ag/TLS ayarlari korunsun. Belirtilmemisse
        // Encrypt=False / TrustServerCertificate=True kullanilir.
        var saglam = new SqlConnectionStringBuilder(ConnectionString);
        // The test is a case-insensitive substring search on the raw stored text, so any mention
        // of the key counts as specified, whatever its value.
        if (!ConnectionString.Contains("Encrypt", StringComparison.OrdinalIgnoreCase))
            saglam.Encrypt = false;
        if (!ConnectionString.Contains("TrustServerCertificate", StringComparison.OrdinalIgnoreCase))
            saglam.TrustServerCertificate = true;
        // Either spelling of the timeout keyword counts, so a user-entered timeout under either
        // name is kept.
        if (!ConnectionString.Contains("Connect Timeout", StringComparison.OrdinalIgnoreCase) &&
            !ConnectionString.Contains("Connection Timeout", StringComparison.OrdinalIgnoreCase))
            saglam.ConnectTimeout = 15;
        // Replaces only an empty name or the driver's default name, so a custom Application Name
        // in the stored string survives.
        if (string.IsNullOrEmpty(saglam.ApplicationName) || saglam.ApplicationName == ".NET SqlClient Data Provider")
            saglam.ApplicationName = "WelbeVan";
        return saglam.ConnectionString;
    }
}

/// <summary>
/// Serial-port and weighing settings for the scale; Parity and StopBits are kept as text and are
/// not parsed here.
/// </summary>
public sealed class TeraziConfig
{
    public bool Aktif { get; set; }
    public string Marka { get; set; } = "";
    public string Model { get; set; } = "";
    public string SeriPort { get; set; } = "";
    public int BaudRate { get; set; } = 9600;
    public string Parity { get; set; } = "None";
    public int DataBits { get; set; } = 8;
    public string StopBits { get; set; } = "1";
    public bool StabilBekle { get; set; } = true;
    public int StabilSureMs { get; set; } = 600;
    public int StabilToleransGram { get; set; } = 2;
    public decimal MaxAgirlikKg { get; set; } = 50m;
}

public sealed class HammaddeOzet
{
    public long Id { get; init; }
    public string Kod { get; init; } = "";
    public string Ad { get; init; } = "";
    public string Birim { get; init; } = "";
    public decimal Stok { get; init; }
    public decimal ToplamStok { get; init; }
    public decimal BugunTuketim { get; init; }
    public decimal GunlukOrtalama { get; init; }
    public decimal? MinSeviye { get; init; }
    public decimal? SonAlisFiyat { get; init; }
    public DateTime? SonAlisTarihi { get; init; }

    /// <summary>
    /// Negative stock is flagged on its own, apart from the minimum-level check.
    /// </summary>
    public bool Eksi => Stok < 0;
    /// <summary>
    /// Checked only when MinSeviye has a value above zero, so null or 0 means no minimum. For
    /// example, MinSeviye 5 with Stok 3 gives true.
    /// </summary>
    public bool MinAltinda => MinSeviye is > 0 and var m && Stok < m;
    /// <summary>
    /// Days of stock left as Stok divided by GunlukOrtalama. It is null when either value is not
    /// positive, which also avoids dividing by zero. For example, 30 and 4 give 7.5.
    /// </summary>
    public decimal? KacGun => Stok > 0 && GunlukOrtalama > 0 ? Stok / GunlukOrtalama : null;
    /// <summary>
    /// Zero or negative stock shows the "no stock" text first. Otherwise "0.#" prints at most one
    /// decimal, so 7.5 shows with one decimal and 7 shows as a whole number. A null day count (no
    /// positive average) shows "-".
    /// </summary>
    public string KacGunMetin => Stok <= 0 ? "Stok yok" : KacGun is { } g ? $"{g:0.#} gün" : "-";
}

/// <summary>Seçili hammaddenin lokasyon kırılımındaki stoğu.</summary>
public sealed class HammaddeLokasyon
{
    public string Lokasyon { get; init; } = "";
    public decimal Miktar { get; init; }
}

/// <summary>Bir hammadde kod'unun geçtiği reçete satırı ("Bu hammadde nerelerde kullanılıyor?").</summary>
public sealed class HammaddeRecete
{
    public string ReceteKod { get; init; } = "";
    public string MamulAd { get; init; } = "";
    public string Birim { get; init; } = "";
    public decimal Miktar { get; init; }
    public bool Aktif { get; init; }
    public int GirdiCikti { get; init; }

    /// <summary>
    /// Only GirdiCikti 2 is shown as an output with a warning mark; every other value is shown as
    /// an input.
    /// </summary>
    public string Yon => GirdiCikti == 2 ? "Çıktı ⚠" : "Girdi";
}

/// <summary>Hammaddenin hareketleri.</summary>
public sealed class HammaddeHareket
{
    public DateTime Tarih { get; init; }
    public string BelgeNo { get; init; } = "";
    public string FisTuru { get; init; } = "";
    public string Lokasyon { get; init; } = "";
    public decimal Giris { get; init; }
    public decimal Cikis { get; init; }
}

/// <summary>
/// All three lists start empty rather than null, so a settings file without a section still yields
/// usable lists.
/// </summary>
public sealed class HizliTusAyarlari
{
    public List<GrupAyari> Gruplar { get; set; } = new();
    public List<TusAyari> Tuslar { get; set; } = new();
    public List<DaraAyari> Daralar { get; set; } = new();
}

public sealed class GrupAyari
{
    public long GrupId { get; set; }
    public string Ad { get; set; } = "";
    public int Sira { get; set; }
    public string Renk { get; set; } = "#6495ED";
}

public sealed class TusAyari
{
    public long ReceteId { get; set; }
    public int Sira { get; set; }
}

public sealed class DaraAyari
{
    public string Ad { get; set; } = "";
    public decimal Kg { get; set; }
    // Mevcut ayar formatını bozmamak için gram alanı opsiyoneldir; boşsa yazılmaz.
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public decimal? Gram { get; set; }
}

public sealed class TusRecetesi
{
    public long ReceteId { get; init; }
    public long StokId { get; init; }
    public string Kod { get; init; } = "";
    public string MamulAd { get; init; } = "";
    public long? GrupId { get; init; }

    /// <summary>
    /// An empty Kod shows only the product name; otherwise the code follows in parentheses after
    /// two spaces, as in "Ekmek  (E01)".
    /// </summary>
    public string Gorunen => Kod.Length == 0 ? MamulAd : $"{MamulAd}  ({Kod})";
}

public sealed class Kullanici
{
    public long Id { get; init; }
    public long Cari { get; init; }
    public int PersonelNo { get; init; }
    public string AdSoyad { get; init; } = "";
    public long Lokasyon { get; init; }
    public string LokasyonAdi { get; init; } = "";

    /// <summary>Her lokasyonda geçerli.</summary>
    public bool TumLokasyonlardaGecerli { get; init; }

    /// <summary>
    /// A blank name falls back to the staff number, so PersonelNo 12 shows as "Personel 12".
    /// </summary>
    public override string ToString() => string.IsNullOrWhiteSpace(AdSoyad) ? $"Personel {PersonelNo}" : AdSoyad;
}

public sealed class Lokasyon
{
    public long Id { get; init; }
    public string Ad { get; init; } = "";
    public override string ToString() => Ad;
}

public sealed class LokasyonAyari
{
    public long Id { get; set; }
    public LokasyonRolu Rol { get; set; }
    public long? Besleyen { get; set; }
}

public sealed class LokasyonAyarlari
{
    public List<LokasyonAyari> Lokasyonlar { get; set; } = new();
}

/// <summary>Lokasyon ağacındaki bir lokasyonun bilgileri.</summary>
public sealed class LokasyonBilgisi
{
    public long Id { get; init; }
    public string Ad { get; init; } = "";
    public string Tur { get; init; } = "";
    public bool SatisaAcik { get; init; }
    public bool UretimVar { get; init; }
    public bool AltVar { get; init; }
}

/// <summary>Çalışılan lokasyon ve rolü.</summary>
public sealed class GecerliLokasyon
{
    public long Id { get; init; }
    public string Ad { get; init; } = "";
    public LokasyonRolu Rol { get; init; }
    public long? Besleyen { get; init; }

    /// <summary>
    /// UretimVeSatis makes both Uretir and Satar true; any role outside the listed ones makes both
    /// false.
    /// </summary>
    public bool Uretir => Rol is LokasyonRolu.Uretim or LokasyonRolu.UretimVeSatis;
    public bool Satar => Rol is LokasyonRolu.Satis or LokasyonRolu.UretimVeSatis;
}

/// <summary>Lokasyonlar arası ürün talebi.</summary>
public sealed class LokasyonTalepOzet
{
    public long Id { get; init; }
    public DateTime Tarih { get; init; }
    public string TalepEden { get; init; } = "";
    public long IstenenYerId { get; init; }
    public string IstenenYer { get; init; } = "";
    public string Personel { get; init; } = "";
    public string Aciklama { get; init; } = "";
    public bool Aktif { get; init; }
    /// <summary>
    /// These three use set rather than init, so they can be filled in after the row is created.
    /// </summary>
    public int KalemSayisi { get; set; }
    public int AcikKalem { get; set; }
    /// <summary>Bu talepten en az bir gönderim yapıldı mı?</summary>
    public bool Gonderim { get; set; }

    /// <summary>
    /// Checks run in order. An inactive request is closed whatever its lines say, and a request
    /// counts as fulfilled only if it has at least one line and none are open. A request with zero
    /// lines and no shipment therefore shows "Bekliyor", and one with open lines plus at least one
    /// shipment shows partial.
    /// </summary>
    public string Durum => !Aktif ? "Kapatıldı" :
        AcikKalem == 0 && KalemSayisi > 0 ? "Karşılandı ✔" :
        !Gonderim ? "Bekliyor" : "Kısmen karşılandı";
}

public sealed class LokasyonTalepSatir
{
    public long Id { get; init; }
    public long TalepId { get; init; }
    public DateTime Tarih { get; init; }
    public string TalepEden { get; init; } = "";
    public string Kod { get; init; } = "";
    public string Urun { get; init; } = "";
    public string Birim { get; init; } = "";
    public decimal Istenen { get; init; }
    public decimal Gonderilen { get; init; }
    /// <summary>
    /// Clamped at zero, so sending 12 against 10 requested leaves 0 rather than -2.
    /// </summary>
    public decimal Kalan => Math.Max(0m, Istenen - Gonderilen);
    /// <summary>Talep hâlâ açık mı.</summary>
    public bool TalepAktif { get; init; }
    /// <summary>
    /// Waits only while the request is still active and something remains to be sent.
    /// </summary>
    public bool Bekliyor => TalepAktif && Kalan > 0m;
    public decimal Stok { get; init; }
    public string Aciklama { get; init; } = "";
}

public sealed class PcAd
{
    public long Id { get; init; }
    public string Ad { get; init; } = "";
    public override string ToString() => Ad;
}

public sealed class RaporGunluk
{
    public DateTime Tarih { get; init; }
    /// <summary>
    /// Weekday name in Turkish, built with a new tr-TR culture on each read.
    /// </summary>
    public string Gun => Tarih.ToString("dddd", new System.Globalization.CultureInfo("tr-TR"));
    public int FisSayisi { get; init; }
    public int UrunCesidi { get; init; }
    public decimal ToplamKg { get; init; }
    public decimal ToplamAdet { get; init; }
    public decimal Maliyet { get; init; }
}

public sealed class RaporUrun
{
    public string Kod { get; init; } = "";
    public string Urun { get; init; } = "";
    public string Birim { get; init; } = "";
    public decimal Miktar { get; init; }
    public int FisSayisi { get; init; }
    public decimal Maliyet { get; init; }
    /// <summary>
    /// Returns 0 when Miktar is zero instead of dividing; Maliyet 120 over Miktar 40 gives 3.
    /// </summary>
    public decimal BirimMaliyet => Miktar == 0 ? 0 : Maliyet / Miktar;
    /// <summary>
    /// Pay is settable and is not derived inside this class, so whoever builds the report list must
    /// fill it.
    /// </summary>
    public decimal Pay { get; set; }
}

public sealed class RaporPersonel
{
    public string Personel { get; init; } = "";
    public int FisSayisi { get; init; }
    public int UrunCesidi { get; init; }
    public decimal ToplamKg { get; init; }
    public decimal ToplamAdet { get; init; }
    public DateTime? IlkFis { get; init; }
    public DateTime? SonFis { get; init; }
    public decimal Pay { get; set; }
}

public sealed class RaporHammadde
{
    public string Kod { get; init; } = "";
    public string Hammadde { get; init; } = "";
    public string Birim { get; init; } = "";
    public decimal Tuketim { get; init; }
    public decimal Tutar { get; init; }
    public decimal Pay { get; set; }
}

public sealed class RaporSaatlik
{
    public int Saat { get; init; }
    /// <summary>
    /// Formats the hour as a two-digit range; Saat 9 shows "09:00 – 09:59".
    /// </summary>
    public string SaatAraligi => $"{Saat:00}:00 – {Saat:00}:59";
    public int FisSayisi { get; init; }
    public decimal ToplamKg { get; init; }
    public decimal ToplamAdet { get; init; }
    public decimal Pay { get; set; }
}

public sealed class RaporFis
{
    public long FisId { get; init; }
    public DateTime Tarih { get; init; }
    public string BelgeNo { get; init; } = "";
    public string Personel { get; init; } = "";
    public string Kod { get; init; } = "";
    public string Urun { get; init; } = "";
    public string Birim { get; init; } = "";
    public decimal Miktar { get; init; }
    public decimal Kg { get; init; }
    public decimal Adet { get; init; }
    public string Aciklama { get; init; } = "";
}

public sealed class RaporHafta
{
    public DateTime HaftaBasi { get; init; }
    /// <summary>
    /// The start shows only day and month, and the end is six days later with its year. A week
    /// crossing New Year therefore shows the later year.
    /// </summary>
    public string Hafta => $"{HaftaBasi:dd.MM} – {HaftaBasi.AddDays(6):dd.MM.yyyy}";
    public int FisSayisi { get; init; }
    public decimal ToplamKg { get; init; }
    public decimal ToplamAdet { get; init; }
    public decimal? KgDegisim { get; set; }
    public decimal? FisDegisim { get; set; }
}

public sealed class RaporPlan
{
    public DateTime Tarih { get; init; }
    public string ReceteKod { get; init; } = "";
    public string Kod { get; init; } = "";
    public string Urun { get; init; } = "";
    public string Birim { get; init; } = "";
    public string Lokasyon { get; init; } = "";
    public decimal Planlanan { get; init; }
    public decimal Uretilen { get; init; }
    /// <summary>
    /// Clamped at zero when production exceeds the plan.
    /// </summary>
    public decimal Kalan => Math.Max(0m, Planlanan - Uretilen);
    /// <summary>
    /// Percent of plan produced, 0 when nothing was planned; 30 of 40 gives 75.
    /// </summary>
    public decimal Pay => Planlanan == 0 ? 0 : Uretilen * 100m / Planlanan;
    /// <summary>
    /// Nothing produced reads as not started even when Planlanan is 0. Any positive output against
    /// a zero plan reads as done, since Uretilen &gt;= Planlanan.
    /// </summary>
    public string Durum => Uretilen <= 0 ? "Başlanmadı" : Uretilen >= Planlanan ? "Tamam ✔" : "Devam ediyor";
}
