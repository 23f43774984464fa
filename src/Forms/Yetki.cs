using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms;

/// <summary>
/// Bir işlemin yetki kapısı. Seviye oturumdaki personel için <see cref="YetkiService.Seviye"/>'den
/// okunur: Serbest geçer, Yetkili onayı bir yetkilinin PIN'ini (ya da Ayarlar şifresini) ister,
/// Yasak uyarıp reddeder. Onay ve ret kararları onay kayıtlarına yazılır.
/// </summary>
internal static class Yetki
{
    /// <summary>İşleme izin varsa true.</summary>
    public static bool Iste(IWin32Window sahip, YetkiIslemi islem, string ayrinti)
    {
        var tanim = YetkiTanimi.Bul(islem);
        switch (YetkiService.Seviye(AppState.Kullanici?.Cari ?? 0, islem))
        {
            case YetkiSeviyesi.Serbest:
                return true;
            case YetkiSeviyesi.Yasak:
                Kaydet(tanim, "Yasak", ayrinti);
                Mesaj.Uyari(sahip, $"Bu işlem için yetkiniz yok:\r\n{tanim.Ad}", "Yetki");
                return false;
            default:
                using (var form = new YetkiliOnayForm(tanim, ayrinti))
                {
                    var onay = form.ShowDialog(sahip) == DialogResult.OK;
                    Kaydet(tanim, onay ? "Onaylandı" : "İptal", ayrinti, form.OnaylayanCari, form.OnaylayanAd);
                    return onay;
                }
        }
    }

    /// <summary>Serbestse soruyu sorar (Evet = devam), değilse yetkili onayı ister.</summary>
    public static bool Sor(IWin32Window sahip, YetkiIslemi islem, string mesaj, string baslik) =>
        YetkiService.Seviye(AppState.Kullanici?.Cari ?? 0, islem) == YetkiSeviyesi.Serbest
            ? Mesaj.Sor(sahip, mesaj, baslik)
            : Iste(sahip, islem, mesaj);

    private static void Kaydet(YetkiTanimi tanim, string sonuc, string ayrinti, long onaylayanCari = 0, string onaylayan = "") =>
        OnayKayitService.Yaz(new OnayKaydi
        {
            IsteyenCari = AppState.Kullanici?.Cari ?? 0,
            Isteyen = AppState.Kullanici?.ToString() ?? "",
            OnaylayanCari = onaylayanCari,
            Onaylayan = onaylayan,
            Islem = tanim.Islem.ToString(),
            IslemAd = tanim.Ad,
            Sonuc = sonuc,
            Ayrinti = ayrinti ?? "",
            Istasyon = AppState.Config.KodPcAdi,
        });
}
