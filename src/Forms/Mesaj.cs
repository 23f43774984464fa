/*
 * Shows modal message dialogs of four kinds through one shared helper that builds a MesajForm,
 * shows it owned by the given window or unowned when that is null, and disposes it once it closes;
 * warning and error variants call Ses.Hata first.
 */
using System.Windows.Forms;
using WelbeVan.Services;

namespace WelbeVan.Forms;

internal static class Mesaj
{
    public static bool Sor(IWin32Window sahip, string mesaj, string baslik)
    {
        // Only the Evet button yields Yes, so Hayır, Escape or closing the window all return
        // false.
        return Goster(sahip, mesaj, baslik, MesajTuru.Soru) == DialogResult.Yes;
    }

    public static void Bilgi(IWin32Window sahip, string mesaj, string baslik)
    {
        Goster(sahip, mesaj, baslik, MesajTuru.Bilgi);
    }

    public static void Uyari(IWin32Window sahip, string mesaj, string baslik)
    {
        Ses.Hata();
        Goster(sahip, mesaj, baslik, MesajTuru.Uyari);
    }

    public static void Hata(IWin32Window sahip, string mesaj, string baslik)
    {
        Ses.Hata();
        Goster(sahip, mesaj, baslik, MesajTuru.Hata);
    }

    private static DialogResult Goster(IWin32Window sahip, string mesaj, string baslik, MesajTuru tur)
    {
        using var form = new MesajForm(mesaj, baslik, tur);
        return sahip == null ? form.ShowDialog() : form.ShowDialog(sahip);
    }
}
