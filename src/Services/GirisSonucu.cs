using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>PIN girişinin sonucu: başarılı (kullanıcı ile), beklemede (daha uzun bir PIN olabilir) ya da hata (mesaj ile).</summary>
public sealed class GirisSonucu
{
    public bool Basarili { get; private init; }
    public bool Beklemede { get; private init; }
    public string Mesaj { get; private init; } = "";
    public Kullanici? Kullanici { get; private init; }

    public static GirisSonucu Hata(string mesaj) => new() { Mesaj = mesaj };
    public static GirisSonucu Beklemede_() => new() { Beklemede = true };
    public static GirisSonucu Basarili_(Kullanici kullanici) => new() { Basarili = true, Kullanici = kullanici };
}
