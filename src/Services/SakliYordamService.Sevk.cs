namespace WelbeVan.Services;

// Yer tutucu: sevk yordamlarının metinlerini shipsvc bu dosyaya yazar (dosyanın tamamı onundur).
public static partial class SakliYordamService
{
    public const string SevkFisiOlusturMetni = "";
    public const string SevkOnaylaMetni = "";
}
