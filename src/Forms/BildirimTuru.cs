/*
 * Three notification kinds with explicit integer values 0 through 2.
 */
namespace WelbeVan.Forms;

public enum BildirimTuru
{
    Teslim = 0,
    Talep = 1,
    GelenSevk = 2,
}
