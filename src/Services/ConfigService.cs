/*
 * Reads config.xml into one shared AppConfig and writes it back. Yukle overlays values from the
 * file onto the object's current values: a missing file leaves them all as they are, and a missing
 * section, an empty element or an unparsable number keeps the current value. Any XML load failure
 * is rethrown as InvalidDataException that names the file. Kaydet always writes every section and
 * element in a fixed layout with invariant-culture numbers and "true"/"false" booleans, so the
 * next Yukle can read it back.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>
/// Tüm ayarları config.xml dosyasından okuyup yazar.
/// Kaydet() önce geçici dosyaya yazar, sonra asıl dosyanın üzerine kopyalar.
/// </summary>
public sealed class ConfigService : IConfigService
{
    private const string DosyaAdi = "config.xml";

    public string DosyaYolu { get; }
    /// <summary>
    /// The same instance is changed by Yukle and read by Kaydet, so callers editing it and then
    /// calling Kaydet save their edits.
    /// </summary>
    public AppConfig Config { get; } = new();

    public ConfigService(string? dosyaYolu = null)
    {
        // Without an explicit path the file sits next to the application binaries.
        DosyaYolu = dosyaYolu ?? Path.Combine(AppContext.BaseDirectory, DosyaAdi);
    }

    public AppConfig Yukle()
    {
        // No file means the defaults are returned and nothing is created; the file appears only on
        // Kaydet.
        if (!File.Exists(DosyaYolu))
            return Config;

        XElement kok;
        // A document without a root element throws inside the try, so it is wrapped the same way
        // as a parse error.
        try { kok = XDocument.Load(DosyaYolu).Root ?? throw new InvalidDataException("Kok eleman yok."); }
        catch (Exception ex) { throw new InvalidDataException($"{DosyaAdi} okunamadi ({DosyaYolu}): {ex.Message}", ex); }

        // Veritabani baglanti grubu
        var vtBaglanti = kok.Element("VeritabaniBaglanti");
        if (vtBaglanti is not null)
        {
            // Two layouts are accepted: an add element with name/connectionString attributes, or a
            // ConnectionString child element; with add, a missing attribute gives an empty string
            // instead of keeping the current value.
            var add = vtBaglanti.Element("add");
            if (add is not null)
            {
                Config.BaglantiAdi = add.Attribute("name")?.Value.Trim() ?? "";
                Config.ConnectionString = add.Attribute("connectionString")?.Value.Trim() ?? "";
            }
            else
            {
                Config.ConnectionString = Metin(vtBaglanti, "ConnectionString", Config.ConnectionString);
            }
            // Read in both layouts, as a child of VeritabaniBaglanti.
            Config.KomutZamanAsimi = TamSayi(vtBaglanti, "KomutZamanAsimi", Config.KomutZamanAsimi);
        }

        // Istasyon ayarlari
        var istasyon = kok.Element("Istasyon");
        if (istasyon is not null)
        {
            Config.KodPc = UzunSayi(istasyon, "KodPc", Config.KodPc);
            Config.KodPcAdi = Metin(istasyon, "KodPcAdi", Config.KodPcAdi);
            Config.VarsayilanLokasyon = UzunSayi(istasyon, "VarsayilanLokasyon", Config.VarsayilanLokasyon);
            Config.VarsayilanLokasyonAdi = Metin(istasyon, "VarsayilanLokasyonAdi", Config.VarsayilanLokasyonAdi);
        }

        // Uretim ayarlari
        var uretimElem = kok.Element("Uretim");
        if (uretimElem is not null)
        {
            Config.BelgeSeri = Metin(uretimElem, "BelgeSeri", Config.BelgeSeri);
            Config.VarsayilanCari = UzunSayi(uretimElem, "VarsayilanCari", Config.VarsayilanCari);
            Config.VarsayilanProje = UzunSayi(uretimElem, "VarsayilanProje", Config.VarsayilanProje);
            Config.KasaAd = UzunSayi(uretimElem, "KasaAd", Config.KasaAd);
            Config.SatirBirlestir = Mantiksal(uretimElem, "SatirBirlestir", Config.SatirBirlestir);
            Config.AsamaKaydi = Mantiksal(uretimElem, "AsamaKaydi", Config.AsamaKaydi);
            // Kept within 0–100: 150 becomes 100 and -5 becomes 0.
            Config.HedefToleransYuzde = Math.Clamp(TamSayi(uretimElem, "HedefToleransYuzde", Config.HedefToleransYuzde), 0, 100);
            Config.SipariseGoreUret = Mantiksal(uretimElem, "SipariseGoreUret", Config.SipariseGoreUret);
            Config.SevkSeri = Metin(uretimElem, "SevkSeri", Config.SevkSeri);
            Config.UretimSonrasiYazdir = Mantiksal(uretimElem, "UretimSonrasiYazdir", Config.UretimSonrasiYazdir);
            Config.BildirimAjani = Mantiksal(uretimElem, "BildirimAjani", Config.BildirimAjani);
            Config.BildirimTiklaAc = Mantiksal(uretimElem, "BildirimTiklaAc", Config.BildirimTiklaAc);
        }

        // Gorunum
        var gorunum = kok.Element("Gorunum");
        if (gorunum is not null)
        {
            Config.Tema = Metin(gorunum, "Tema", Config.Tema);
            Config.ReceteMaliyetGoster = Mantiksal(gorunum, "ReceteMaliyetGoster", Config.ReceteMaliyetGoster);
        }

        // Guncelleme
        var guncelleme = kok.Element("Guncelleme");
        if (guncelleme is not null)
        {
            // Unlike Metin, an existing but empty Adres element sets an empty address instead of
            // keeping the current one.
            Config.GuncellemeAdresi = guncelleme.Element("Adres")?.Value.Trim() ?? Config.GuncellemeAdresi;
        }

        // Terazi
        var terazi = kok.Element("Terazi");
        if (terazi is not null)
        {
            Config.Terazi.Marka = Metin(terazi, "Marka", Config.Terazi.Marka);
            Config.Terazi.Model = Metin(terazi, "Model", Config.Terazi.Model);
            Config.Terazi.SeriPort = Metin(terazi, "SeriPort", Config.Terazi.SeriPort);
            Config.Terazi.BaudRate = TamSayi(terazi, "BaudRate", Config.Terazi.BaudRate);
            Config.Terazi.Parity = Metin(terazi, "Parity", Config.Terazi.Parity);
            Config.Terazi.DataBits = TamSayi(terazi, "DataBits", Config.Terazi.DataBits);
            Config.Terazi.StopBits = Metin(terazi, "StopBits", Config.Terazi.StopBits);
            Config.Terazi.Aktif = Mantiksal(terazi, "Aktif", Config.Terazi.Aktif);
            Config.Terazi.StabilBekle = Mantiksal(terazi, "StabilBekle", Config.Terazi.StabilBekle);
            Config.Terazi.StabilSureMs = TamSayi(terazi, "StabilSureMs", Config.Terazi.StabilSureMs);
            Config.Terazi.StabilToleransGram = TamSayi(terazi, "StabilToleransGram", Config.Terazi.StabilToleransGram);
            // Parsed with the invariant culture; an empty or unparsable value keeps the current
            // maximum.
            Config.Terazi.MaxAgirlikKg = decimal.TryParse(Metin(terazi, "MaxAgirlikKg", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out var maxK) ? maxK : Config.Terazi.MaxAgirlikKg;
        }

        return Config;
    }

    public void Kaydet()
    {
        // Root element name is not checked by Yukle, which only looks up child sections.
        var kok = new XDocument(
            new XDeclaration("1.0", "utf-8", null),
            new XElement("UretimFisiConfig",
                new XElement("VeritabaniBaglanti",
                    new XElement("add",
                        new XAttribute("name", Config.BaglantiAdi),
                        new XAttribute("connectionString", Config.ConnectionString)),
                    new XElement("KomutZamanAsimi", Yaz(Config.KomutZamanAsimi))),
                new XElement("Istasyon",
                    new XElement("KodPc", Yaz(Config.KodPc)),
                    new XElement("KodPcAdi", Config.KodPcAdi),
                    new XElement("VarsayilanLokasyon", Yaz(Config.VarsayilanLokasyon)),
                    new XElement("VarsayilanLokasyonAdi", Config.VarsayilanLokasyonAdi)),
                new XElement("Uretim",
                    new XElement("BelgeSeri", Config.BelgeSeri),
                    new XElement("VarsayilanCari", Yaz(Config.VarsayilanCari)),
                    new XElement("VarsayilanProje", Yaz(Config.VarsayilanProje)),
                    new XElement("KasaAd", Yaz(Config.KasaAd)),
                    new XElement("SatirBirlestir", Config.SatirBirlestir ? "true" : "false"),
                    new XElement("AsamaKaydi", Config.AsamaKaydi ? "true" : "false"),
                    new XElement("HedefToleransYuzde", Config.HedefToleransYuzde.ToString(CultureInfo.InvariantCulture)),
                    new XElement("SipariseGoreUret", Config.SipariseGoreUret ? "true" : "false"),
                    new XElement("SevkSeri", Config.SevkSeri),
                    new XElement("UretimSonrasiYazdir", Config.UretimSonrasiYazdir ? "true" : "false"),
                    new XElement("BildirimAjani", Config.BildirimAjani ? "true" : "false"),
                    new XElement("BildirimTiklaAc", Config.BildirimTiklaAc ? "true" : "false")),
                new XElement("Gorunum",
                    new XElement("Tema", Config.Tema),
                    new XElement("ReceteMaliyetGoster", Config.ReceteMaliyetGoster ? "true" : "false")),
                new XElement("Guncelleme",
                    new XElement("Adres", Config.GuncellemeAdresi)),
                new XElement("Terazi",
                    new XElement("Marka", Config.Terazi.Marka),
                    new XElement("Model", Config.Terazi.Model),
                    new XElement("SeriPort", Config.Terazi.SeriPort),
                    new XElement("BaudRate", Yaz(Config.Terazi.BaudRate)),
                    new XElement("Parity", Config.Terazi.Parity),
                    new XElement("DataBits", Yaz(Config.Terazi.DataBits)),
                    new XElement("StopBits", Config.Terazi.StopBits),
                    new XElement("Aktif", Config.Terazi.Aktif ? "true" : "false"),
                    new XElement("StabilBekle", Config.Terazi.StabilBekle ? "true" : "false"),
                    new XElement("StabilSureMs", Yaz(Config.Terazi.StabilSureMs)),
                    new XElement("StabilToleransGram", Yaz(Config.Terazi.StabilToleransGram)),
                    new XElement("MaxAgirlikKg", Config.Terazi.MaxAgirlikKg.ToString(CultureInfo.InvariantCulture)))));

        var dizin = Path.GetDirectoryName(DosyaYolu);
        if (!string.IsNullOrEmpty(dizin)) Directory.CreateDirectory(dizin);
        // The temporary file is written in the system temp folder under a unique name, copied over
        // the target and then deleted.
        var gecici = Path.Combine(Path.GetTempPath(), $"uretim12_config_{Guid.NewGuid():N}.tmp");
        kok.Save(gecici);
        File.Copy(gecici, DosyaYolu, overwrite: true);
        File.Delete(gecici);
    }

    /// <summary>
    /// A missing, empty or whitespace-only element yields the default; anything else is trimmed.
    /// </summary>
    private static string Metin(XElement ebeveyn, string ad, string varsayilan)
    {
        var v = ebeveyn.Element(ad)?.Value;
        return string.IsNullOrWhiteSpace(v) ? varsayilan : v.Trim();
    }

    /// <summary>
    /// Example: " 30 " gives 30; "abc" or a missing element gives varsayilan.
    /// </summary>
    private static int TamSayi(XElement ebeveyn, string ad, int varsayilan)
        => int.TryParse(Metin(ebeveyn, ad, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : varsayilan;

    private static long UzunSayi(XElement ebeveyn, string ad, long varsayilan)
        => long.TryParse(Metin(ebeveyn, ad, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out long v) ? v : varsayilan;

    /// <summary>
    /// "true"/"false" in any case go through bool.TryParse; otherwise only exactly "1", "yes" or
    /// "evet" mean true, and any other text gives false, not the default, so "Evet" gives false.
    /// </summary>
    private static bool Mantiksal(XElement ebeveyn, string ad, bool varsayilan)
    {
        var deger = Metin(ebeveyn, ad, "");
        return deger.Length == 0 ? varsayilan
            : bool.TryParse(deger, out var p) ? p
            : deger is "1" || deger == "yes" || deger == "evet";
    }

    /// <summary>
    /// Also serves int values, which widen to long.
    /// </summary>
    private static string Yaz(long deger) => deger.ToString(CultureInfo.InvariantCulture);
}
