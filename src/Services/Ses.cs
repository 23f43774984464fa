using System.Media;

namespace WelbeVan.Services;

/// <summary>
/// Kısa uyarı sesleri. Sistem sesini çalar, arayüzü bekletmez ve hiçbir hatayı dışarı
/// vermez (catch bloklarından ve daha form yokken de çağrılır).
/// </summary>
public static class Ses
{
    public static void Basari() => Cal(SystemSounds.Asterisk);
    public static void Hata() => Cal(SystemSounds.Hand);
    public static void Bildirim() => Cal(SystemSounds.Exclamation);
    public static void Tartim() => Cal(SystemSounds.Beep);

    private static void Cal(SystemSound ses)
    {
        try { ses.Play(); }
        catch { /* ses çalınamazsa sessiz geçilir */ }
    }
}
