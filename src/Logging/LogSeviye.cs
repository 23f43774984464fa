/*
 * Log severity levels ascending by value, from Bilgi 0 to Kritik 3.
 */
namespace WelbeVan.Logging;

public enum LogSeviye
{
    Bilgi = 0,
    Uyari = 1,
    Hata = 2,
    Kritik = 3,
}
