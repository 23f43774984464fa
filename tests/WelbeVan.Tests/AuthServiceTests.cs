/*
 * Checks PIN login rules against the demo database through AuthService. Each row calls either the
 * manual or the automatic login method, then compares the pending flag, success and returned user
 * name.
 */
using WelbeVan.Services;

namespace WelbeVan.Tests;

public class AuthServiceTests
{
    // Demo PIN'leri: 1234 Ayşe Usta, 12345 Zeynep Kaya (1234 onun başı), 9999 dün ayrılan, 4444 pasif cari, 2222 iki kişide.
    [Theory]
    [InlineData("1234", false, "Ayşe Usta", false)]
    [InlineData("1234", true, null, true)]
    [InlineData("12345", true, "Zeynep Kaya", false)]
    [InlineData(" 5678 ", false, "Mehmet Şube", false)]
    [InlineData("0000", false, null, false)]
    [InlineData("9999", false, null, false)]
    [InlineData("4444", true, null, false)]
    [InlineData("2222", false, null, false)]
    public void PIN_ile_giris_kurallari(string pin, bool otomatik, string? beklenen, bool beklemede)
    {
        var servis = new AuthService(TestDb.Fabrika);
        // With automatic login, a PIN that starts a longer valid PIN ("1234") comes back pending,
        // with no user. Manual login accepts the same PIN outright.
        var sonuc = otomatik ? servis.PinIleOtomatikGiris(pin) : servis.PinIleGiris(pin);
        Assert.Equal(beklemede, sonuc.Beklemede);
        Assert.Equal(beklenen != null, sonuc.Basarili);
        Assert.Equal(beklenen, sonuc.Kullanici?.AdSoyad);
        // Only the PIN shared by two people is expected to explain the ambiguity in its message.
        if (pin == "2222") Assert.Contains("birden fazla", sonuc.Mesaj);
    }
}
