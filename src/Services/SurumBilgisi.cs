/*
 * Release record mapped to JSON through lowercase property names; SurumNo parses the version text,
 * falls back to 0.0 when it cannot, and passes the result through GuncellemeService.Normallestir.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text.Json.Serialization;

namespace WelbeVan.Services;

/// <summary>
/// Yayımlanmış bir program sürümünün bilgisi.
/// </summary>
public sealed class SurumBilgisi
{
    [JsonPropertyName("surum")] public string Surum { get; init; } = "";

    /// <summary>
    /// Computed on each read and excluded from JSON.
    /// </summary>
    [JsonIgnore]
    public Version SurumNo => GuncellemeService.Normallestir(Version.TryParse(Surum, out var v) ? v : new Version(0, 0));

    [JsonPropertyName("dosya")] public string Dosya { get; init; } = "";
    [JsonPropertyName("sha256")] public string Sha256 { get; init; } = "";
    [JsonPropertyName("notlar")] public string Notlar { get; init; } = "";
    [JsonPropertyName("tarih")] public string Tarih { get; init; } = "";
    [JsonPropertyName("zorunlu")] public bool Zorunlu { get; init; }
}
