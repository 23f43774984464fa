// Stand-in for Microsoft.Data.SqlClient.SqlConnectionStringBuilder: the SQL Server keywords WelbeVan
// reads and sets (AppConfig, AyarlarForm, MainForm, Log, SunucuService), each under its synonyms.
using System.Data.Common;

namespace Microsoft.Data.SqlClient;

/// <summary>
/// Each synonym is folded into one keyword before the base dictionary is touched, and the typed
/// properties parse the stored text; unlike the library, which throws ArgumentException for an
/// unknown keyword, this stub stores any keyword.
/// </summary>
public sealed class SqlConnectionStringBuilder : DbConnectionStringBuilder
{
    // Eş anlamlı anahtarlar tek ada indirilir ("Server" → "Data Source").
    private static readonly Dictionary<string, string> Esler = new(StringComparer.OrdinalIgnoreCase)
    {
        ["Server"] = "Data Source", ["Address"] = "Data Source", ["Addr"] = "Data Source",
        ["Network Address"] = "Data Source", ["Database"] = "Initial Catalog", ["UID"] = "User ID",
        ["User"] = "User ID", ["PWD"] = "Password", ["Trusted_Connection"] = "Integrated Security",
        ["Connection Timeout"] = "Connect Timeout", ["Timeout"] = "Connect Timeout", ["App"] = "Application Name",
    };

    private static string Ad(string anahtar) => Esler.TryGetValue(anahtar.Trim(), out var a) ? a : anahtar.Trim();

    public SqlConnectionStringBuilder() { }
    public SqlConnectionStringBuilder(string? connectionString) => ConnectionString = connectionString ?? "";

    public override object this[string keyword]
    {
        get => base[Ad(keyword)];
        set => base[Ad(keyword)] = value;
    }

    public override bool Remove(string keyword) => base.Remove(Ad(keyword));
    public override bool ContainsKey(string keyword) => base.ContainsKey(Ad(keyword));
    public override bool TryGetValue(string keyword, out object value) => base.TryGetValue(Ad(keyword), out value);

    private string Metin(string anahtar) => TryGetValue(anahtar, out var d) ? Convert.ToString(d) ?? "" : "";

    private bool Mantik(string anahtar, bool varsayilan)
    {
        var d = Metin(anahtar).Trim().ToLowerInvariant();
        return d.Length == 0 ? varsayilan : d is "true" or "yes" or "sspi" or "mandatory" or "strict";
    }

    public string DataSource { get => Metin("Data Source"); set => this["Data Source"] = value; }
    public string InitialCatalog { get => Metin("Initial Catalog"); set => this["Initial Catalog"] = value; }
    public string UserID { get => Metin("User ID"); set => this["User ID"] = value; }
    public string Password { get => Metin("Password"); set => this["Password"] = value; }
    public string ApplicationName { get => Metin("Application Name"); set => this["Application Name"] = value; }
    public bool IntegratedSecurity { get => Mantik("Integrated Security", false); set => this["Integrated Security"] = value; }
    public bool Encrypt { get => Mantik("Encrypt", true); set => this["Encrypt"] = value; }
    public bool TrustServerCertificate { get => Mantik("TrustServerCertificate", false); set => this["TrustServerCertificate"] = value; }
    public bool Pooling { get => Mantik("Pooling", true); set => this["Pooling"] = value; }

    public int ConnectTimeout
    {
        get => int.TryParse(Metin("Connect Timeout"), out var s) ? s : 15;
        set => this["Connect Timeout"] = value;
    }
}
