namespace WelbeVan.Models;

/// <summary>
/// Bir baskı tasarımı: tasarimlar klasöründeki düzen dosyası ve hangi belge için olduğu.
/// </summary>
public sealed class BaskiTasarimi
{
    /// <summary>Dosya adı (uzantısız); yazıcı seçimi ve son tasarım bu kodla hatırlanır.</summary>
    public string Kod { get; init; } = "";
    public string Ad { get; init; } = "";
    public string Aciklama { get; init; } = "";
    public string Yol { get; init; } = "";

    /// <summary>Etiket (her sayfa bir etiket) mi, rulo fiş mi.</summary>
    public bool Etiket { get; init; }

    /// <summary>Üretim belgesi için mi, sevk belgesi için mi.</summary>
    public bool Uretim { get; init; }

    /// <summary>Listeler DisplayMember vermeden bağlar, görünen ad budur.</summary>
    public override string ToString() => Ad;
}
