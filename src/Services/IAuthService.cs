/*
 * Login contract by PIN, with separate manual and automatic entry methods.
 */
using Dapper;
using WelbeVan.Data;
using WelbeVan.Logging;

namespace WelbeVan.Services;

public interface IAuthService
{
    GirisSonucu PinIleGiris(string pin);
    GirisSonucu PinIleOtomatikGiris(string pin);
}
