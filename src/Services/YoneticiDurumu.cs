/*
 * Manager status: elevated, approval required, or unauthorized, numbered 0 to 2.
 */
namespace WelbeVan.Services;

public enum YoneticiDurumu
{
    Yukseltilmis = 0,
    OnayIle = 1,
    Yetkisiz = 2,
}
