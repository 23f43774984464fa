// Stand-in for Microsoft.Data.SqlClient.SqlConnection: a SQL Server connection string is turned into
// a PostgreSQL one (Data Source "host,port" → Host/Port, Initial Catalog → Database) and the work is
// handed to Npgsql. Commands go through SqlCommand, which rewrites T-SQL.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Microsoft.Data.SqlClient;

public sealed class SqlConnection : DbConnection
{
    static SqlConnection()
    {
        // SQL Server'ın datetime'ı saat dilimsizdir; Npgsql'in eski davranışı DateTime'ı timestamp olarak yollar.
        AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
    }

    private string _baglantiCumlesi = "";

    public SqlConnection() { }
    public SqlConnection(string connectionString) => _baglantiCumlesi = connectionString ?? "";

    internal NpgsqlConnection? Ic { get; private set; }
    internal SqlTransaction? Islem { get; set; }

    public override string ConnectionString
    {
        get => _baglantiCumlesi;
        set => _baglantiCumlesi = value ?? "";
    }

    private SqlConnectionStringBuilder Ayar => new(_baglantiCumlesi);
    public override string Database => Ayar.InitialCatalog;
    public override string DataSource => Ayar.DataSource;
    public override string ServerVersion => Ic?.PostgreSqlVersion.ToString() ?? "";
    public override ConnectionState State => Ic?.State ?? ConnectionState.Closed;

    /// <summary>SQL Server bağlantı cümlesini Npgsql'inkine çevirir.</summary>
    internal static string NpgsqlCumlesi(string sqlServerCumlesi)
    {
        var a = new SqlConnectionStringBuilder(sqlServerCumlesi);
        var kaynak = a.DataSource.Trim();
        if (kaynak.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase)) kaynak = kaynak.Substring(4);
        var port = 1433;
        var virgul = kaynak.IndexOf(',');
        if (virgul >= 0)
        {
            port = int.Parse(kaynak.Substring(virgul + 1).Trim());
            kaynak = kaynak.Substring(0, virgul);
        }
        // The instance name after a backslash is dropped and only the host and port are used,
        // whereas SqlClient looks the named instance up.
        var ters = kaynak.IndexOf('\\');
        if (ters >= 0) kaynak = kaynak.Substring(0, ters);
        if (kaynak is "" or "." or "(local)") kaynak = "127.0.0.1";
        // Integrated Security logs in as sa here instead of using Windows authentication as
        // SqlClient does.
        var n = new NpgsqlConnectionStringBuilder
        {
            Host = kaynak,
            Port = port,
            Database = a.InitialCatalog.Length == 0 ? "master" : a.InitialCatalog,
            Username = a.IntegratedSecurity || a.UserID.Length == 0 ? "sa" : a.UserID,
            Password = a.Password,
            Timeout = Math.Max(1, Math.Min(a.ConnectTimeout, 1024)),
            ApplicationName = a.ApplicationName,
            Pooling = a.Pooling,
            IncludeErrorDetail = true,
        };
        return n.ConnectionString;
    }

    public override void Open()
    {
        // Opening an already open connection returns quietly here, while SqlClient throws
        // InvalidOperationException.
        if (State == ConnectionState.Open) return;
        try
        {
            Ic = new NpgsqlConnection(NpgsqlCumlesi(_baglantiCumlesi));
            Ic.Open();
        }
        catch (Exception ex) when (ex is NpgsqlException or System.Net.Sockets.SocketException or TimeoutException or FormatException)
        {
            Ic?.Dispose();
            Ic = null;
            throw SqlCommand.Cevir(ex, DataSource);
        }
    }

    public override void Close()
    {
        Islem = null;
        Ic?.Dispose();
        Ic = null;
    }

    /// <summary>
    /// SqlClient switches database on the open connection and throws when it is closed. This closes
    /// and reopens instead, dropping any open transaction.
    /// </summary>
    public override void ChangeDatabase(string databaseName)
    {
        var a = Ayar;
        a.InitialCatalog = databaseName;
        Close();
        _baglantiCumlesi = a.ConnectionString;
        Open();
    }

    protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
    {
        if (Ic is null) throw new InvalidOperationException("Bağlantı açık değil.");
        return Islem = new SqlTransaction(this, Ic.BeginTransaction(isolationLevel));
    }

    public new SqlTransaction BeginTransaction() => (SqlTransaction)BeginDbTransaction(IsolationLevel.Unspecified);

    protected override DbCommand CreateDbCommand() => new SqlCommand { Connection = this };
    public new SqlCommand CreateCommand() => (SqlCommand)CreateDbCommand();

    public static void ClearAllPools() => NpgsqlConnection.ClearAllPools();

    protected override void Dispose(bool disposing)
    {
        if (disposing) Close();
        base.Dispose(disposing);
    }
}

public sealed class SqlTransaction : DbTransaction
{
    private readonly SqlConnection _baglanti;
    internal SqlTransaction(SqlConnection baglanti, NpgsqlTransaction ic) { _baglanti = baglanti; Ic = ic; }
    internal NpgsqlTransaction Ic { get; }
    protected override DbConnection DbConnection => _baglanti;
    public override IsolationLevel IsolationLevel => Ic.IsolationLevel;
    public override void Commit() { Ic.Commit(); Bitir(); }
    public override void Rollback() { Ic.Rollback(); Bitir(); }
    private void Bitir() { if (_baglanti.Islem == this) _baglanti.Islem = null; }
    protected override void Dispose(bool disposing)
    {
        if (disposing) { Ic.Dispose(); Bitir(); }
        base.Dispose(disposing);
    }
}
