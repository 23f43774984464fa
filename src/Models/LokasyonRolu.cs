/*
 * Location roles; Haric 0 is the default, and UretimVeSatis 3 equals Uretim 1 plus Satis 2.
 */
namespace WelbeVan.Models;

public enum LokasyonRolu
{
    Haric = 0,
    Uretim = 1,
    Satis = 2,
    UretimVeSatis = 3,
}
