/*
 * Data carriers for production slips, recipes, stock-by-location views and the shipment flow from
 * preparing a list to receiving it. Most types are init-only snapshots that are filled once and
 * then read. The shipment editing types (SevkSatiri, SevkListesi, SevkHavuzParcasi,
 * HavuzKullanimi) and UretimFisiIstegi have setters, so they can be filled step by step and
 * round-tripped through System.Text.Json. Totals, status texts and wait times are computed
 * properties, so they always follow the stored fields. Values based on DateTime.Now are recomputed
 * on every read.
 */
using System.Text.Json.Serialization;

namespace WelbeVan.Models;

/// <summary>
/// Lokasyon ve stok bazında bekleyen toplam kalan.
/// </summary>
public sealed class PlanBekleyen
{
    public long LokasyonId { get; init; }
    public long StokId     { get; init; }
    public decimal Kalan   { get; init; }
}

/// <summary>
/// Bir lokasyondaki ürünün stok, sipariş ve termin durumu.
/// </summary>
public sealed class LokasyonUrunDurumu
{
    public long LokasyonId { get; init; }
    public long StokId     { get; init; }
    public string Kod      { get; init; } = "";
    public string Urun     { get; init; } = "";
    public string Birim    { get; init; } = "";
    public decimal Stok    { get; init; }
    public decimal Siparis { get; init; }
    public DateTime? Termin { get; init; }
    public decimal MinSeviye { get; init; }
}

/// <summary>
/// Summary row of a production slip for lists. MamulSayisi carries how many finished items the slip
/// has, and MamulAd turns that count into a name suffix.
/// </summary>
public sealed class UretimFisiOzet
{
    public long   Id          { get; init; }
    public string BelgeNo     { get; init; } = "";
    public DateTime Tarih     { get; init; }
    public string Lokasyon    { get; init; } = "";
    public string Personel    { get; init; } = "";
    public string Aciklama    { get; init; } = "";
    public string MamulKod    { get; init; } = "";
    public string MamulAdi    { get; init; } = "";
    public string Birim       { get; init; } = "";
    public decimal Maliyet    { get; init; }
    public decimal Miktar     { get; init; }
    public int MamulSayisi    { get; init; }
    /// <summary>
    /// Appends the count of extra finished items: MamulAdi "Ekmek" with MamulSayisi 3 shows "Ekmek
    /// (+2)". A count of 0 or 1 shows the bare name, so no "(+0)" or "(+-1)" suffix can appear.
    /// </summary>
    public string MamulAd => MamulSayisi <= 1 ? MamulAdi : $"{MamulAdi} (+{MamulSayisi - 1})";
    /// <summary>Fiş RALVANOR'den mi girildi; değilse Üretim12'den.</summary>
    public bool   ErpdenMi    { get; init; }
    /// <summary>
    /// Display label derived only from ErpdenMi, so it cannot disagree with the flag.
    /// </summary>
    public string Kaynak      => ErpdenMi ? "RALVANOR" : "Üretim12";
}

/// <summary>
/// Üretim fişinin bir satırı.
/// </summary>
public sealed class UretimFisiSatir
{
    public bool    Uretilen { get; init; }
    public string  Tur      { get; init; } = "";
    public string  StokKod  { get; init; } = "";
    public string  StokAd   { get; init; } = "";
    public string  Birim    { get; init; } = "";
    /// <summary>
    /// Incoming and outgoing quantities are separate columns rather than one signed value.
    /// </summary>
    public decimal MiktarGiris { get; init; }
    public decimal MiktarCikis { get; init; }
    public decimal Fiyat       { get; init; }
    public decimal Tutar       { get; init; }
    public bool    SupheliGiris { get; init; }
}

/// <summary>
/// Mutable request for creating a production slip. Unlike the snapshot types it has setters, so a
/// screen can fill it field by field, and any field left unset keeps the default below.
/// </summary>
public sealed class UretimFisiIstegi
{
    public long   ReceteId      { get; set; }
    public long   Lokasyon      { get; set; }
    public decimal UretimMiktari { get; set; }
    public long   KodPc         { get; set; }
    public long   Kullanici     { get; set; }
    /// <summary>
    /// The default account, project and KasaAd values are fixed ids applied when the caller does
    /// not set them. Nothing here looks them up or checks them.
    /// </summary>
    public long   VarsayilanCari { get; set; } = 437809;
    public long   VarsayilanProje { get; set; } = 75916;
    public string Seri          { get; set; } = "URT-";
    public long   KasaAd        { get; set; } = 75923;
    public string Aciklama      { get; set; } = "";
    public bool   AsamaKaydi    { get; set; } = true;
}

/// <summary>
/// Values handed back after a production slip is written: the new slip id, its document number, its
/// lot and its total cost.
/// </summary>
public sealed class UretimFisiSonuc
{
    public long   FisId    { get; init; }
    public string BelgeNo  { get; init; } = "";
    public string Lot      { get; init; } = "";
    public decimal ToplamMaliyet { get; init; }
}

public sealed class Recete
{
    public long   Id   { get; init; }
    public string StokKod { get; init; } = "";
    public string StokAd  { get; init; } = "";
    public long   Stok    { get; init; }
    public decimal Miktar { get; init; }
    public string StokBirimAd { get; init; } = "";
    public long   StokBirim { get; init; }
    public long   IscilikUcretiMasrafKarti { get; init; }
    public long   MakinaUcretiMasrafKarti  { get; init; }
    public decimal UretimSuresi     { get; init; }
    public decimal IsciSaatUcret    { get; init; }
    public decimal MakinaSaatUcret  { get; init; }
    public decimal CalisacakIsciSayisi { get; init; }
    public bool   Aktif { get; init; }

    /// <summary>
    /// Text used wherever the recipe is shown as a string, code and name joined by an em dash, e.g.
    /// "M001 — Ekmek".
    /// </summary>
    public override string ToString() => $"{StokKod} — {StokAd}";
}

/// <summary>
/// Reçetenin bir detay satırı: Miktar + Fire = fire dahil miktar.
/// </summary>
public sealed class ReceteDetay
{
    public long    Id     { get; init; }
    public long    Recete { get; init; }
    public long    Stok   { get; init; }
    public GirdiCikti ReceteGirdiCikti { get; init; }
    public decimal Miktar { get; init; }
    public decimal Fire   { get; init; }
    public long    StokBirim { get; init; }
    public decimal MaliyetOrani { get; init; }
    public decimal Kab    { get; init; }
    public decimal SonAlisFiyat { get; init; }
    /// <summary>
    /// Waste is added as an absolute quantity, not a percentage: Miktar 10 and Fire 0.5 give 10.5.
    /// </summary>
    public decimal MiktarFireDahil => Miktar + Fire;
    /// <summary>
    /// True only for input rows; any other GirdiCikti value counts as not an input.
    /// </summary>
    public bool    GirdiMi => ReceteGirdiCikti == GirdiCikti.Girdi;
    public string  StokKod { get; init; } = "";
    public string  StokAd  { get; init; } = "";
    public string  StokBirimAd { get; init; } = "";
}

/// <summary>
/// Reçete listesinde gösterilen özet.
/// </summary>
public sealed class ReceteOzet
{
    public long    Id         { get; init; }
    public long    MamulId    { get; init; }
    public decimal BazMiktar  { get; init; }
    public decimal UretimSuresi { get; init; }
    public int     IsciSayisi { get; init; }
    public bool    Aktif      { get; init; }
    public bool    AltRecete  { get; init; }
    public DateTime? Tarih    { get; init; }
    public decimal MakinaSaatUcret { get; init; }
    public decimal IsciSaatUcret   { get; init; }
    public string  Kod        { get; init; } = "";
    public string  Aciklama   { get; init; } = "";
    public string  MamulKod   { get; init; } = "";
    public string  MamulAd    { get; init; } = "";
    public string  Birim      { get; init; } = "";
    public string  UretimTipi { get; init; } = "";
    public string  UretimMakinasi { get; init; } = "";
}

/// <summary>
/// Bir reçete satırı: Miktar + Fire = toplam.
/// </summary>
public sealed class ReceteSatir
{
    public ReceteSatirTuru Tur { get; init; }
    /// <summary>
    /// Turkish direction label for each row type. An enum value outside the four listed gives an
    /// empty string instead of throwing.
    /// </summary>
    public string Yon => Tur switch
    {
        ReceteSatirTuru.Girdi   => "Girdi",
        ReceteSatirTuru.Cikti   => "Çıktı",
        ReceteSatirTuru.Iscilik => "İşçilik",
        ReceteSatirTuru.Makine  => "Makine",
        _ => "",
    };
    public long   StokId   { get; init; }
    public string StokKod  { get; init; } = "";
    public string StokAd   { get; init; } = "";
    public string Birim    { get; init; } = "";
    public long   StokCinsi { get; init; }
    public decimal Miktar  { get; init; }
    public decimal Fire    { get; init; }
    /// <summary>
    /// Waste-inclusive quantity, as in ReceteDetay: Miktar 2 and Fire 0.1 give 2.1.
    /// </summary>
    public decimal ToplamMiktar => Miktar + Fire;
    public decimal Fiyat   { get; init; }
    /// <summary>
    /// Cost uses the waste-inclusive quantity: Fiyat 50 × ToplamMiktar 2.1 = 105.
    /// </summary>
    public decimal Tutar   => Fiyat * ToplamMiktar;
    /// <summary>
    /// Defaults to true, so a row goes onto the slip unless whoever builds it sets false.
    /// </summary>
    public bool FiseGirer  { get; init; } = true;
    /// <summary>
    /// Flags only output rows with StokCinsi 8. Input, labour and machine rows are never flagged,
    /// whatever their StokCinsi.
    /// </summary>
    public bool SupheliCikti => Tur == ReceteSatirTuru.Cikti && StokCinsi == 8;
}

/// <summary>
/// Sevk listesindeki bir satır: ürün, miktar, varsa talep bağlantısı ve tartımlar.
/// </summary>
public sealed class SevkSatiri
{
    /// <summary>
    /// Selection is screen state only. It is left out of JSON, so a reloaded list comes back with
    /// nothing selected.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public bool Secili { get; set; }
    /// <summary>
    /// Local id made from the first 10 hex characters of a new GUID, upper-cased, e.g.
    /// "3F2A9C01BD". When the object is deserialized, the saved value replaces the generated one.
    /// </summary>
    public string Id { get; set; } = System.Guid.NewGuid().ToString("N")[..10].ToUpperInvariant();
    public long StokId { get; set; }
    public long BirimId { get; set; }
    public string Kod { get; set; } = "";
    public string Urun { get; set; } = "";
    public string Birim { get; set; } = "";
    public decimal Carpan { get; set; } = 1;
    public bool Tartili { get; set; }
    /// <summary>
    /// Defaults to the local time at creation; a loaded value overwrites it.
    /// </summary>
    public System.DateTime Tarih { get; set; } = System.DateTime.Now;
    public string Personel { get; set; } = "";

    public decimal Miktar { get; set; }

    /// <summary>Zorunlu değil — sevk talep dışı da çıkar.</summary>
    public long TalepDetayId { get; set; }
    public long TalepId { get; set; }
    /// <summary>
    /// Remaining requested quantity. Null means no request balance is known: TalepMetni then shows
    /// "talepsiz" and Durum skips the request checks.
    /// </summary>
    public decimal? TalepKalan { get; set; }

    public string Lot { get; set; } = "";

    /// <summary>
    /// One entry per weighing, one for each tray; TepsiSayisi is the length of this list.
    /// </summary>
    public System.Collections.Generic.List<decimal> Tartimlar { get; set; } = new();
    [JsonIgnore]
    public int TepsiSayisi => Tartimlar.Count;
    [JsonIgnore]
    public decimal TalepGirilen { get; set; }
    [JsonIgnore]
    public decimal Stok { get; set; }

    /// <summary>
    /// Amounts this line takes from pool pieces; the list starts empty.
    /// </summary>
    public System.Collections.Generic.List<HavuzKullanimi> Havuzdan { get; set; } = new();

    /// <summary>
    /// Only a positive TalepDetayId counts as linked to a request; 0 is the default for a line
    /// without a request.
    /// </summary>
    public bool Talepli => TalepDetayId > 0;
    /// <summary>
    /// Weighed lines show three fixed decimals (12.5 → "12.500"). Counted lines show up to three
    /// decimals with digit grouping (1250 → "1,250" or "1.250" depending on the current culture).
    /// </summary>
    public string TalepMetni => TalepKalan is { } k
        ? (Tartili ? k.ToString("0.000") : k.ToString("#,0.###")) : "talepsiz";
    /// <summary>
    /// Checks run in a fixed order and the first match wins: no quantity, then not enough stock,
    /// then over or under the request. An empty string means no issue. The request check compares
    /// TalepGirilen, not Miktar: Miktar 5, Stok 10, TalepKalan 4 and TalepGirilen 5 give "talepten
    /// fazla".
    /// </summary>
    public string Durum
    {
        get
        {
            if (Miktar <= 0) return Tartili ? "tartılmadı" : "girilmedi";
            if (Miktar > Stok) return "stok yetmiyor";
            if (TalepKalan is { } k)
            {
                if (TalepGirilen > k) return "talepten fazla";
                if (TalepGirilen < k) return "eksik";
            }
            return "";
        }
    }
}

/// <summary>
/// Bekleyen bir talep kalemi: kim istedi, ne zaman, ne kadar kaldı.
/// </summary>
public sealed class SevkTalepKalemi
{
    public long TalepDetayId { get; init; }
    public long TalepId { get; init; }
    public System.DateTime Tarih { get; init; }
    public string Personel { get; init; } = "";
    public long StokId { get; init; }
    public long BirimId { get; init; }
    public string Kod { get; init; } = "";
    public string Ad { get; init; } = "";
    public string Birim { get; init; } = "";
    public decimal Carpan { get; init; } = 1;
    /// <summary>
    /// Kalan and Stok are init-only values taken when the request list is read.
    /// </summary>
    public decimal Kalan { get; init; }
    public decimal Stok { get; init; }
}

/// <summary>
/// Bir mağazaya hazırlanan/gönderilen sevkiyat listesi.
/// </summary>
public sealed class SevkListesi
{
    /// <summary>
    /// Made the same way as the line ids: 10 upper-case hex characters from a new GUID. A
    /// deserialized list keeps its saved code.
    /// </summary>
    public string IslemKodu { get; set; } = System.Guid.NewGuid().ToString("N")[..10].ToUpperInvariant();
    public long SubeId { get; set; }
    public string SubeAd { get; set; } = "";
    public System.Collections.Generic.List<SevkSatiri> Satirlar { get; set; } = new();
}

/// <summary>
/// Gönderilmiş ama henüz teslim alınmamış bir sevkiyat.
/// </summary>
public sealed class YoldakiSevk
{
    public long     FisId     { get; init; }
    public string   BelgeNo   { get; init; } = "";
    public System.DateTime Tarih { get; init; }
    public string   Kaynak    { get; init; } = "";
    public string   Sube      { get; init; } = "";
    public string   Aciklama  { get; init; } = "";
    public int      KalemSayisi { get; init; }
    public decimal  Toplam    { get; init; }

    /// <summary>
    /// Hours since Tarih by the local clock. The value is recomputed on each read, so it keeps
    /// growing while the object is shown.
    /// </summary>
    public double BeklemeSaat => (System.DateTime.Now - Tarih).TotalHours;
    /// <summary>
    /// Under one hour it shows whole minutes, truncated (0.75 h → "45 dk"); from one hour up it
    /// shows hours with at most one decimal (1.5 → "1.5 sa").
    /// </summary>
    public string Bekleme => BeklemeSaat < 1 ? $"{(int)(BeklemeSaat * 60)} dk" : $"{BeklemeSaat:0.#} sa";
}

/// <summary>Sevk kaydının sonucu; Tekrar, aynı işlemin daha önce yazılmış olduğunu gösterir.</summary>
public sealed class SevkSonuc
{
    public long    FisId   { get; init; }
    public string  BelgeNo { get; init; } = "";
    public decimal Toplam  { get; init; }
    public bool    Tekrar  { get; init; }
}

/// <summary>
/// Summary of an accepted shipment: slip id, document number, branch, the person who received it
/// and the item count.
/// </summary>
public sealed class SevkTeslim
{
    public long   Id          { get; init; }
    public string BelgeNo     { get; init; } = "";
    public string Sube        { get; init; } = "";
    public string TeslimAlan  { get; init; } = "";
    public int    KalemSayisi { get; init; }
}

/// <summary>Sevk yapılabilecek bir şube.</summary>
public sealed class SevkSube
{
    public long Id { get; init; }
    public string Ad { get; init; } = "";
    /// <summary>Açık talep kalemi sayısı.</summary>
    public int AcikKalem { get; set; }
    /// <summary>Bu lokasyondan gidip henüz teslim alınmamış sevkiyat sayısı.</summary>
    public int Yoldaki   { get; set; }

    /// <summary>Açılır listede "ADANA  (10 talep)" gibi gösterilir; boşken sadece ad.</summary>
    public string Gosterim => AcikKalem > 0 ? $"{Ad}  ({AcikKalem} talep)" : Ad;

    /// <summary>
    /// Returning Gosterim makes every text display of a branch include its open request count.
    /// Yoldaki is not part of that text.
    /// </summary>
    public override string ToString() => Gosterim;
}

/// <summary>Sevke eklenebilecek bir ürün.</summary>
public sealed class SevkUrun
{
    public long    StokId  { get; init; }
    public long    BirimId { get; init; }
    public string  Kod     { get; init; } = "";
    public string  Ad      { get; init; } = "";
    public string  Birim   { get; init; } = "";
    public decimal Carpan  { get; init; } = 1;
    public decimal Stok    { get; init; }

    public override string ToString() => Ad;
}

/// <summary>
/// Gelen bir sevkiyat: kim gönderdi, ne zaman, teslim alındı mı.
/// </summary>
public sealed class GelenSevkiyat
{
    public long     FisId     { get; init; }
    public string   BelgeNo   { get; init; } = "";
    public System.DateTime Tarih { get; init; }
    public string   Gonderen  { get; init; } = "";
    public string   Personel  { get; init; } = "";
    public string   Aciklama  { get; init; } = "";
    public int      KalemSayisi { get; init; }
    public decimal  Toplam   { get; init; }
    public bool     TeslimAlindi { get; init; }
    public System.DateTime? TeslimTarihi { get; init; }

    public double BeklemeSaat => (System.DateTime.Now - Tarih).TotalHours;
    /// <summary>
    /// Received: a check mark, then the receipt time as day.month hour:minute if it is known, then
    /// " · " and TeslimAlan if that is not empty. Not received: "Yolda · " plus the wait, formatted
    /// as in YoldakiSevk. TeslimAlan is declared below but is read like any other property.
    /// </summary>
    public string Durum => TeslimAlindi
        ? $"✔ Alındı{(TeslimTarihi is { } t ? $" {t:dd.MM HH:mm}" : "")}" +
          (TeslimAlan.Length > 0 ? $" · {TeslimAlan}" : "")
        : "Yolda · " + (BeklemeSaat < 1 ? $"{(int)(BeklemeSaat * 60)} dk" : $"{BeklemeSaat:0.#} sa");
    public string GirisBelgeNo { get; init; } = "";
    public string TeslimAlan { get; init; } = "";
}

/// <summary>
/// Gelen sevk fişinin bir satırı.
/// </summary>
public sealed class GelenSevkSatiri
{
    public string   Kod     { get; init; } = "";
    public string   Urun    { get; init; } = "";
    public decimal  Miktar  { get; init; }
    public string   Birim   { get; init; } = "";
    public string   Lot     { get; init; } = "";
    public decimal  Tutar   { get; init; }
}

/// <summary>Gelen bir sevk fişinin başlığı.</summary>
public sealed class GelenSevk
{
    public long   Id              { get; init; }
    public string BelgeNo         { get; init; } = "";
    public string Gonderen        { get; init; } = "";
    public string Personel        { get; init; } = "";
    public int    KalemSayisi     { get; init; }
}

/// <summary>Sevk havuzunda bekleyen bir parça.</summary>
public sealed class SevkHavuzParcasi
{
    /// <summary>
    /// Left out of JSON like SevkSatiri.Secili, so selection does not survive saving and loading.
    /// </summary>
    [JsonIgnore]
    public bool    Secili  { get; set; }
    /// <summary>
    /// Id made like SevkSatiri.Id and overwritten by a loaded value.
    /// </summary>
    public string  Id      { get; set; } = System.Guid.NewGuid().ToString("N")[..10].ToUpperInvariant();
    public System.DateTime Tarih { get; set; } = System.DateTime.Now;
    public long    StokId  { get; set; }
    public string  Urun    { get; set; } = "";
    public string  Birim   { get; set; } = "";
    public bool    Tartili { get; set; }
    public decimal Miktar  { get; set; }
    public string  BelgeNo { get; set; } = "";
    public string  Lot     { get; set; } = "";
}

/// <summary>Bir sevk satırının havuzdaki bir parçadan kullandığı miktar.</summary>
public sealed class HavuzKullanimi
{
    /// <summary>
    /// Empty by default, so an unset usage points at no piece id.
    /// </summary>
    public string  ParcaId { get; set; } = "";
    public decimal Miktar  { get; set; }
}
