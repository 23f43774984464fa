// Stand-in for Microsoft.Data.SqlClient.SqlCommand (what Dapper uses): the T-SQL text is rewritten
// by TSqlCeviri and run through Npgsql. CREATE/ALTER PROCEDURE becomes a PL/pgSQL function recorded
// in sys.yordamlar (definition and dates for sys.procedures / sys.sql_modules); EXEC and
// CommandType.StoredProcedure call it and read back the result SELECTs from its cursors.
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;

namespace Microsoft.Data.SqlClient;

public sealed class SqlCommand : DbCommand
{
    private static readonly ConcurrentDictionary<string, string> Ceviriler = new();
    private static readonly Regex IlkKelime = new(@"^(?:\s+|--[^\n]*|/\*.*?\*/)*(\w+)", RegexOptions.Singleline);

    private readonly NpgsqlCommand _ic = new();
    private SqlConnection? _baglanti;
    private string _metin = "";

    public SqlCommand() { }
    public SqlCommand(string cmdText, SqlConnection connection) { _metin = cmdText; _baglanti = connection; }

    public override string CommandText { get => _metin; set => _metin = value ?? ""; }
    public override int CommandTimeout { get => _ic.CommandTimeout; set => _ic.CommandTimeout = value; }
    public override CommandType CommandType { get; set; } = CommandType.Text;
    public override bool DesignTimeVisible { get; set; }
    public override UpdateRowSource UpdatedRowSource { get; set; }
    protected override DbConnection? DbConnection { get => _baglanti; set => _baglanti = (SqlConnection?)value; }
    protected override DbParameterCollection DbParameterCollection => _ic.Parameters;
    /// <summary>
    /// Setting Transaction is ignored, and the command always runs in the connection's current
    /// transaction. SqlClient instead throws when a connection with a pending transaction runs a
    /// command whose Transaction is not set.
    /// </summary>
    protected override DbTransaction? DbTransaction { get => _baglanti?.Islem; set { } }
    protected override DbParameter CreateDbParameter() => _ic.CreateParameter();
    public override void Cancel() => _ic.Cancel();
    /// <summary>
    /// Does nothing here, while SqlClient marks the command to be prepared on the server.
    /// </summary>
    public override void Prepare() { }

    /// <summary>
    /// A missing connection gets the same message as a closed one, while SqlClient reports that the
    /// Connection property has not been initialized.
    /// </summary>
    private NpgsqlConnection IcBaglanti =>
        _baglanti?.Ic ?? throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");

    public override int ExecuteNonQuery()
    {
        using var okuyucu = ExecuteDbDataReader(CommandBehavior.Default);
        while (okuyucu.NextResult()) { }
        return okuyucu.RecordsAffected;
    }

    public override object? ExecuteScalar()
    {
        using var okuyucu = ExecuteDbDataReader(CommandBehavior.Default);
        return okuyucu.Read() ? okuyucu.GetValue(0) : null;
    }

    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
    {
        _ic.Connection = IcBaglanti;
        _ic.CommandType = CommandType.Text;
        // T-SQL'de bit sayıdır: C# bool parametreleri 0/1 olarak gider.
        foreach (NpgsqlParameter p in _ic.Parameters)
            if (p.Value is bool b) { p.Value = b ? 1 : 0; p.DbType = DbType.Int32; }
        try
        {
            // Stored procedure calls ignore the CommandBehavior, so flags such as CloseConnection
            // or SequentialAccess take effect only on plain text commands. Procedure results are
            // read in full into a DataSet before the reader is returned.
            if (CommandType == CommandType.StoredProcedure)
                return YordamCagir(_metin.Trim(), null);
            if (IlkKelime.Match(_metin).Groups[1].Value.ToUpperInvariant() is "EXEC" or "EXECUTE" or "DROP" or "CREATE" or "ALTER")
            {
                var jetonlar = TSqlCeviri.Jetonla(_metin);
                var anlamli = jetonlar.Where(x => x.Anlamli).ToList();
                if (anlamli.Count > 1 && (anlamli[0].Is("EXEC") || anlamli[0].Is("EXECUTE")))
                    return YordamCagir(null, jetonlar);
                if (anlamli.Count > 2 && anlamli[0].Is("DROP") && (anlamli[1].Is("PROC") || anlamli[1].Is("PROCEDURE")))
                    return Kaldir(anlamli);
                if (YordamCeviri.Cevir(_metin) is { } yordam)
                    return Tanimla(yordam);
            }
            _ic.CommandText = BosParametreler(Ceviriler.GetOrAdd(_metin, m => TSqlCeviri.Cevir(m)));
            return _ic.ExecuteReader(behavior);
        }
        catch (Exception ex) when (ex is NpgsqlException or NotSupportedException)
        {
            throw Cevir(ex, _baglanti?.DataSource ?? "");
        }
    }

    /// <summary>PostgreSQL hatası → SqlException. THROW'un numarası DETAIL'de gelir.</summary>
    internal static SqlException Cevir(Exception ex, string sunucu)
    {
        if (ex is PostgresException pg)
        {
            // Any PostgreSQL state not listed here becomes number 50000 unless DETAIL holds a
            // number, whereas SQL Server gives each error its own number.
            var numara = int.TryParse(pg.Detail, out var n) ? n
                : pg.SqlState switch { "42P01" => 208, "42703" => 207, "23505" => 2627, "42883" => 2812, "57014" => -2, _ => 50000 };
            return new SqlException(pg.MessageText, numara, sunucu, pg.Routine ?? "", ex);
        }
        var zaman = ex is TimeoutException || ex.InnerException is TimeoutException;
        return new SqlException(ex.Message, ex is NotSupportedException ? 102 : zaman ? -2 : -1, sunucu, "", ex);
    }

    /// <summary>
    /// Tipi verilmemiş boş parametre (Dapper boş DateTime? için DbType vermez) PostgreSQL'de
    /// "@p IS NULL" içinde tipsiz kalır; metinde NULL olarak yazılır.
    /// </summary>
    private string BosParametreler(string sql)
    {
        var bos = _ic.Parameters.Where(p => p.Value is null or DBNull && p.NpgsqlDbType == NpgsqlTypes.NpgsqlDbType.Unknown)
            .Select(p => "@" + p.ParameterName.TrimStart('@')).ToList();
        return bos.Count == 0 ? sql : string.Concat(TSqlCeviri.Jetonla(sql).Select(j =>
            j.Tur == JTur.Degisken && bos.Contains(j.Metin, StringComparer.OrdinalIgnoreCase) ? "NULL" : j.Yaz()));
    }

    private object? Tek(string sql, string ad)
    {
        using var k = new NpgsqlCommand(sql, IcBaglanti);
        k.Parameters.AddWithValue("ad", ad.ToLowerInvariant());
        return k.ExecuteScalar();
    }

    private void Calistir(string sql, params (string Ad, object Deger)[] parametreler)
    {
        using var k = new NpgsqlCommand(sql, IcBaglanti);
        foreach (var (ad, deger) in parametreler) k.Parameters.AddWithValue(ad, deger);
        k.ExecuteNonQuery();
    }

    private static string Ad(string ad) => ad.Replace("[", "").Replace("]", "").Split('.').Last().Trim();

    private T Islemde<T>(Func<T> yap)
    {
        var kendi = _baglanti!.Islem is null ? IcBaglanti.BeginTransaction() : null;
        try
        {
            var sonuc = yap();
            kendi?.Commit();
            return sonuc;
        }
        catch
        {
            kendi?.Rollback();
            throw;
        }
        finally { kendi?.Dispose(); }
    }

    private DbDataReader Tanimla(Yordam y) => Islemde(() =>
    {
        var mevcut = Tek("SELECT count(*) FROM sys.yordamlar WHERE anahtar = @ad", y.Ad) is long s && s > 0;
        if (y.Yeni && mevcut) throw new SqlException($"There is already an object named '{y.Ad}' in the database.", 2714);
        if (y.Degisiklik && !mevcut) throw new SqlException($"Invalid object name '{y.Ad}'.", 208);
        Calistir($"DROP FUNCTION IF EXISTS {y.Fonksiyon}");
        Calistir(y.Sql);
        Calistir("""
            INSERT INTO sys.yordamlar (anahtar, ad, tanim, imza) VALUES (@anahtar, @ad, @tanim, @imza)
            ON CONFLICT (anahtar) DO UPDATE SET ad = EXCLUDED.ad, tanim = EXCLUDED.tanim, imza = EXCLUDED.imza,
                degisiklik = localtimestamp
            """, ("anahtar", y.Ad.ToLowerInvariant()), ("ad", y.Ad), ("tanim", y.Tanim), ("imza", y.Imza));
        return Bos();
    });

    private DbDataReader Kaldir(List<Jeton> anlamli) => Islemde(() =>
    {
        bool varsa = anlamli[2].Is("IF") && anlamli[3].Is("EXISTS");
        var ad = Ad(string.Concat(anlamli.Skip(varsa ? 4 : 2).TakeWhile(x => !x.Isr(";")).Select(x => x.Metin)));
        var mevcut = Tek("SELECT count(*) FROM sys.yordamlar WHERE anahtar = @ad", ad) is long s && s > 0;
        if (!mevcut && !varsa) throw new SqlException($"Cannot drop the procedure '{ad}', because it does not exist or you do not have permission.", 3701);
        Calistir($"DROP FUNCTION IF EXISTS {ad.ToLowerInvariant()}");
        Calistir("DELETE FROM sys.yordamlar WHERE anahtar = @anahtar", ("anahtar", ad.ToLowerInvariant()));
        return Bos();
    });

    /// <summary>EXEC ad @p = değer, … ya da StoredProcedure komutu: imzadaki tiplere CAST ederek çağırır,
    /// dönen imleçleri okuyup tablolara alır.</summary>
    private DbDataReader YordamCagir(string? adMetni, List<Jeton>? jetonlar)
    {
        var baglar = new List<(string? Ad, string Deger)>();
        if (jetonlar != null)
        {
            int i = TSqlCeviri.Ileri(jetonlar, TSqlCeviri.Ileri(jetonlar, -1));
            var adJ = new List<Jeton>();
            while (i < jetonlar.Count && (jetonlar[i].Tur == JTur.Kelime || jetonlar[i].Isr("."))) { adJ.Add(jetonlar[i]); i = TSqlCeviri.Ileri(jetonlar, i); }
            adMetni = string.Concat(adJ.Select(x => x.Metin));
            var son = jetonlar.FindIndex(i, x => x.Isr(";"));
            if (i < jetonlar.Count && (son < 0 || son > i))
                foreach (var (b, s) in TSqlCeviri.Bol(jetonlar, i, son < 0 ? jetonlar.Count : son))
                {
                    var parca = jetonlar.GetRange(b, s - b);
                    int ilk = TSqlCeviri.Ileri(parca, -1), esit = TSqlCeviri.Ileri(parca, ilk);
                    bool adli = parca[ilk].Tur == JTur.Degisken && esit < parca.Count && parca[esit].Isr("=");
                    baglar.Add((adli ? parca[ilk].Metin : null, TSqlCeviri.Cevir(adli ? parca.Skip(esit + 1).ToList() : parca, false).Trim()));
                }
        }
        else
            foreach (NpgsqlParameter p in _ic.Parameters)
                baglar.Add((p.ParameterName, "@" + p.ParameterName.TrimStart('@', ':')));

        var ad = Ad(adMetni!);
        return Islemde(() =>
        {
            if (Tek("SELECT imza FROM sys.yordamlar WHERE anahtar = @ad", ad) is not string imzaMetni)
                throw new SqlException($"Could not find stored procedure '{adMetni}'.", 2812);
            var imza = imzaMetni.Split(['\n'], StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split('\t')).ToList();
            var bagimsiz = baglar.Select((b, sira) =>
            {
                var p = b.Ad is null ? (sira < imza.Count ? imza[sira] : null)
                    : imza.FirstOrDefault(x => x[0] == TSqlCeviri.DegiskenAdi(b.Ad));
                if (p is null) throw new SqlException($"{b.Ad ?? "#" + (sira + 1)} is not a parameter for procedure {ad}.", 8145);
                return $"{p[0]} => CAST({b.Deger} AS {p[1]})";
            });
            _ic.CommandText = $"SELECT * FROM {ad.ToLowerInvariant()}({string.Join(", ", bagimsiz)})";
            var imlecler = new List<string>();
            using (var r = _ic.ExecuteReader())
                while (r.Read()) imlecler.Add(r.GetString(0));
            var ds = new DataSet();
            foreach (var imlec in imlecler)
            {
                using var f = new NpgsqlCommand($"FETCH ALL FROM \"{imlec.Replace("\"", "\"\"")}\"", IcBaglanti);
                using var r = f.ExecuteReader();
                var tablo = new DataTable();
                for (int k = 0; k < r.FieldCount; k++)
                {
                    // A repeated column name gets an underscore appended, so a second Id becomes
                    // Id_, while SqlDataReader keeps duplicate names as they are.
                    var sutun = r.GetName(k);
                    while (tablo.Columns.Contains(sutun)) sutun += "_";
                    tablo.Columns.Add(sutun, r.GetFieldType(k));
                }
                var satir = new object[r.FieldCount];
                while (r.Read()) { r.GetValues(satir); tablo.Rows.Add(satir); }
                ds.Tables.Add(tablo);
            }
            return ds.Tables.Count == 0 ? Bos() : ds.CreateDataReader();
        });
    }

    private static DbDataReader Bos() => new DataTable().CreateDataReader();
}
