namespace WelbeVan.Data;

/// <summary>
/// Sağlık kontrolünün sonucu: başarı durumu, süre (ms), hata mesajı ve varsa istisna.
/// </summary>
public sealed record SaglikSonucu(bool Basarili, long Milisaniye, string? Hata,
                                  Exception? Istisna = null);
