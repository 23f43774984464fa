/*
 * Exposes the config file path and the current settings, with load and save.
 */
using WelbeVan.Models;

namespace WelbeVan.Services;

public interface IConfigService
{
    string DosyaYolu { get; }
    AppConfig Config { get; }

    AppConfig Yukle();
    void Kaydet();
}
