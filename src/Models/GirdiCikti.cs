/*
 * Input/output direction starting at 1, so default value 0 matches no member.
 */
namespace WelbeVan.Models;

public enum GirdiCikti
{
    Girdi = 1,
    Cikti = 2,
}
