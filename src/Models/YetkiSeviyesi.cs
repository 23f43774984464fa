/*
 * Permission levels, written to and read from JSON by member name rather than number.
 */
using System.Text.Json.Serialization;

namespace WelbeVan.Models;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum YetkiSeviyesi
{
    Serbest = 0,
    YetkiliOnayi = 1,
    Yasak = 2,
}
