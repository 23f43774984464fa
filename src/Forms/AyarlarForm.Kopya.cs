/*
 * Supports a settings form by copying AppConfig values and reporting status. Kopyala and Geri
 * carry the same 22 properties: one builds a new AppConfig from an existing one, the other writes
 * one instance's values onto another. A property added to AppConfig must be added to both, or it
 * is silently left out. DurumGoster writes a message to lblDurum, and Dispose releases the form's
 * components.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms
{
    public partial class AyarlarForm : XtraForm
    {
        /// <summary>
        /// Returns a separate instance, so setting a property on the copy leaves c's own property
        /// unchanged. A null c throws NullReferenceException.
        /// </summary>
        private static AppConfig Kopyala(AppConfig c) => new AppConfig
        {
            BaglantiAdi = c.BaglantiAdi, ConnectionString = c.ConnectionString,
            KomutZamanAsimi = c.KomutZamanAsimi,
            KodPc = c.KodPc, KodPcAdi = c.KodPcAdi, VarsayilanLokasyon = c.VarsayilanLokasyon, VarsayilanLokasyonAdi = c.VarsayilanLokasyonAdi,
            BelgeSeri = c.BelgeSeri, VarsayilanCari = c.VarsayilanCari, VarsayilanProje = c.VarsayilanProje, KasaAd = c.KasaAd, Terazi = c.Terazi, Tema = c.Tema,
            ReceteMaliyetGoster = c.ReceteMaliyetGoster, SatirBirlestir = c.SatirBirlestir, AsamaKaydi = c.AsamaKaydi,
            HedefToleransYuzde = c.HedefToleransYuzde, SipariseGoreUret = c.SipariseGoreUret,
            UretimSonrasiYazdir = c.UretimSonrasiYazdir, BildirimAjani = c.BildirimAjani, BildirimTiklaAc = c.BildirimTiklaAc, GuncellemeAdresi = c.GuncellemeAdresi,
        };

        /// <summary>
        /// Assigns onto the existing hedef object rather than replacing it, so every holder of a
        /// reference to hedef sees the new values.
        /// </summary>
        private static void Geri(AppConfig kaynak, AppConfig hedef)
        {
            hedef.BaglantiAdi = kaynak.BaglantiAdi; hedef.ConnectionString = kaynak.ConnectionString;
            hedef.KomutZamanAsimi = kaynak.KomutZamanAsimi;
            hedef.KodPc = kaynak.KodPc; hedef.KodPcAdi = kaynak.KodPcAdi;
            hedef.VarsayilanLokasyon = kaynak.VarsayilanLokasyon; hedef.VarsayilanLokasyonAdi = kaynak.VarsayilanLokasyonAdi;
            hedef.BelgeSeri = kaynak.BelgeSeri; hedef.VarsayilanCari = kaynak.VarsayilanCari; hedef.VarsayilanProje = kaynak.VarsayilanProje;
            hedef.KasaAd = kaynak.KasaAd; hedef.Terazi = kaynak.Terazi; hedef.Tema = kaynak.Tema;
            hedef.ReceteMaliyetGoster = kaynak.ReceteMaliyetGoster; hedef.SatirBirlestir = kaynak.SatirBirlestir; hedef.AsamaKaydi = kaynak.AsamaKaydi;
            hedef.HedefToleransYuzde = kaynak.HedefToleransYuzde; hedef.SipariseGoreUret = kaynak.SipariseGoreUret;
            hedef.UretimSonrasiYazdir = kaynak.UretimSonrasiYazdir; hedef.BildirimAjani = kaynak.BildirimAjani; hedef.BildirimTiklaAc = kaynak.BildirimTiklaAc; hedef.GuncellemeAdresi = kaynak.GuncellemeAdresi;
        }

        private void DurumGoster(string metin, bool hata)
        {
            // The hata flag picks the color: true gives Firebrick for an error, false gives
            // SeaGreen.
            lblDurum.Appearance.ForeColor = hata ? Color.Firebrick : Color.SeaGreen;
            lblDurum.Text = metin;
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when no component was created, so the check avoids a
            // NullReferenceException.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
