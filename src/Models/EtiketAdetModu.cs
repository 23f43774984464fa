/*
 * Label count mode: as much as was shipped, or fixed per row.
 */
namespace WelbeVan.Models;

public enum EtiketAdetModu
{
    SevkEdilenKadar = 0,
    SatirBasinaSabit = 1,
}
