/*
 * Operations that can require authorization, numbered 0 to 18. They cover manual quantity entry,
 * weighing exceptions, production outside plan or order, and shipment checks.
 */
namespace WelbeVan.Models;

public enum YetkiIslemi
{
    ElleMiktarKg = 0,
    ElleMiktarAdet = 1,
    TartilanMiktarDegistir = 2,
    StabilOlmayanTartim = 3,
    MaxAgirlikAsimi = 4,
    HedefSapmasi = 5,
    TartimGeriAl = 6,
    TartiliSatirSil = 7,
    DaraDegistir = 8,
    PlanDisiUretim = 9,
    OnaysizSiparisUretimi = 10,
    YetersizHammadde = 11,
    KabulEdilmemisSiparisUretimi = 12,
    TalepsizSevk = 13,
    TalepFazlasiSevk = 14,
    EksiStokSevk = 15,
    SevkOnayla = 16,
    UretVeSevkHavuzu = 17,
    SevkStokGor = 18,
}
