/*
 * Runs T-SQL statements and a stored procedure through SqlClient against the test database
 * configured in TestDb and compares what comes back. The theory sends each statement with one Ust
 * parameter of 1 and reads the first column of the first row as a string. The fact creates a
 * procedure and calls it, then checks its raised errors, its stored definition and its creation
 * and modification dates. A finally block drops the procedure and deletes the rows it wrote.
 */
using System.Data;
using Dapper;
using Microsoft.Data.SqlClient;

namespace WelbeVan.Tests;

/// <summary>Programın kullandığı T-SQL yapıları ve yordamlar SQL Server stand-in'inde.</summary>
public class TSqlCeviriTests
{
    /// <summary>
    /// Opens a new connection on each call from the test config; callers dispose it with using.
    /// </summary>
    private static SqlConnection Ac()
    {
        var baglanti = new SqlConnection(TestDb.Config.BaglantiCumlesiOlustur());
        baglanti.Open();
        return baglanti;
    }

    /// <summary>
    /// DATEDIFF counts minute boundaries, so 10:00:59 to 10:01:00 gives 1, and a day after
    /// 2024-02-28 is the leap day. 2024-06-02 is a Sunday, weekday 1 under DATEFIRST 7, so 1 + 7 +
    /// 2024 = 2032. STUFF drops the leading comma and space. OUTER APPLY with TOP 1 keeps exactly
    /// one row per location, so 6 is the location count. CROSS APPLY drops locations without a
    /// child. CHARINDEX is 1-based.
    /// </summary>
    [Theory]
    [InlineData("SELECT TOP 1 AD FROM STOK_BIRIM ORDER BY ID DESC", "PAKET")]
    [InlineData("SELECT TOP (@Ust) BELGENO FROM SIPARIS ORDER BY TERMIN_TARIHI", "SIP-0004")]
    [InlineData("SELECT COUNT(*) FROM STOK_BIRIM B WHERE B.AD LIKE N'%kg%'", "1")]
    [InlineData("SELECT DATEDIFF(MINUTE, '2024-01-01 10:00:59', '2024-01-01 10:01:00')", "1")]
    [InlineData("SELECT CONVERT(VARCHAR(10), DATEADD(DAY, 1, CAST('2024-02-28' AS DATE)), 120)", "2024-02-29")]
    [InlineData("SELECT DATEPART(WEEKDAY, CAST('2024-06-02' AS DATE)) + @@DATEFIRST + YEAR('2024-06-02')", "2032")]
    [InlineData("SELECT STUFF((SELECT DISTINCT N', ' + AD FROM LOKASYON_TURU FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'), 1, 2, N'')", "Depo, Mağaza, Üretim")]
    [InlineData("SELECT COUNT(*) FROM LOKASYON L OUTER APPLY (SELECT TOP 1 C.AD FROM LOKASYON C WHERE C.USTID = L.ID) X", "6")]
    [InlineData("SELECT X.AD FROM LOKASYON L CROSS APPLY (SELECT TOP 1 C.AD FROM LOKASYON C WHERE C.USTID = L.ID) X", "SOĞUK HAVA DEPOSU")]
    [InlineData("SELECT CHARINDEX('[P:310]', ACIKLAMA) FROM dbo.FIS WHERE ID = 500", "20")]
    [InlineData("SELECT IIF(ISNULL(NULL, 1) = 1, N'a, ' + N'b', 'c')", "a, b")]
    [InlineData("SELECT SUM(J.M) FROM OPENJSON(N'[{\"M\":1},{\"M\":2}]') WITH (M INT '$.M') AS J", "3")]
    public void TSql_yapisi_PostgreSQLde_ayni_sonucu_verir(string sql, string beklenen)
    {
        using var baglanti = Ac();
        // Every case gets the same anonymous parameter object; only the TOP (@Ust) statement uses
        // it.
        Assert.Equal(beklenen, baglanti.ExecuteScalar<string>(sql, new { Ust = 1 }));
    }

    /// <summary>
    /// A missing or non-positive user fails with 50001 before any transaction starts. The insert
    /// adds one change row per JSON element, and 50002 is raised when none arrive; CATCH rolls back
    /// and rethrows. The transaction stays open after TRY, so the count and the update commit
    /// together. When more than one row exists for the table, the last insert is set to ISLEM 9;
    /// otherwise Adet becomes -1. Kod is T plus the date in style 112, yyyymmdd.
    /// </summary>
    private const string Yordam = """
        CREATE PROCEDURE dbo.WF_TEST_KAYIT
            @Kullanici BIGINT,
            @Satirlar NVARCHAR(MAX),
            @Tablo NVARCHAR(100) = N'WF_TEST'
        AS
        BEGIN
            SET NOCOUNT ON;
            DECLARE @Adet INT = 0, @SonId BIGINT, @Kod NVARCHAR(20) = N'T' + CONVERT(VARCHAR(8), GETDATE(), 112);
            IF @Kullanici IS NULL OR @Kullanici <= 0
                THROW 50001, N'Kullanıcı yok', 1;
            BEGIN TRY
                BEGIN TRAN;
                INSERT INTO SEQUNCES_DEGISIKLIK (TABLO, SEQUNCES, ISLEM, KULLANICI, TARIH)
                SELECT @Tablo, J.StokId, J.Islem, @Kullanici, GETDATE()
                FROM OPENJSON(@Satirlar) WITH (StokId BIGINT '$.StokId', Islem INT '$.Islem') AS J;
                IF @@ROWCOUNT = 0 THROW 50002, N'Satır yok', 1;
                SET @SonId = SCOPE_IDENTITY();
            END TRY
            BEGIN CATCH
                IF @@TRANCOUNT > 0 ROLLBACK;
                THROW;
            END CATCH
            SELECT @Adet = COUNT(*) FROM SEQUNCES_DEGISIKLIK WHERE TABLO = @Tablo;
            IF @Adet > 1
            BEGIN
                UPDATE SEQUNCES_DEGISIKLIK SET ISLEM = 9 WHERE ID = @SonId;
            END
            ELSE
                SET @Adet = -1;
            COMMIT;
            SELECT @SonId AS SonId, @Adet AS Adet, @Kod AS Kod;
        END
        """;

    [Fact]
    public void Yordam_olusturulur_cagrilir_tanimi_ve_tarihleri_okunur()
    {
        using var baglanti = Ac();
        // Removes any leftover from an interrupted run, so the CREATE below does not fail with
        // 2714.
        baglanti.Execute("DROP PROCEDURE IF EXISTS dbo.WF_TEST_KAYIT");
        try
        {
            baglanti.Execute(Yordam);
            // @Tablo falls back to WF_TEST. Two JSON elements give two rows, so Adet is 2 and the
            // last inserted row gets ISLEM 9.
            var sonuc = baglanti.QuerySingle<(long SonId, int Adet, string Kod)>("dbo.WF_TEST_KAYIT",
                new { Kullanici = 10L, Satirlar = """[{"StokId":100,"Islem":1},{"StokId":101,"Islem":1}]""" },
                commandType: CommandType.StoredProcedure);
            Assert.Equal((2, "T" + DateTime.Today.ToString("yyyyMMdd")), (sonuc.Adet, sonuc.Kod));
            Assert.Equal(9, baglanti.ExecuteScalar<int>("SELECT ISLEM FROM SEQUNCES_DEGISIKLIK WHERE ID = @Id", new { Id = sonuc.SonId }));

            // User 0 fails the first check, and the message comes from THROW.
            var hata = Assert.Throws<SqlException>(() => baglanti.Execute("EXEC dbo.WF_TEST_KAYIT @Kullanici = 0, @Satirlar = N'[]'"));
            Assert.Equal((50001, "Kullanıcı yok"), (hata.Number, hata.Message));
            // An empty array inserts nothing, so 50002 is raised inside TRY, and CATCH rolls back
            // and rethrows it.
            Assert.Equal(50002, Assert.Throws<SqlException>(() => baglanti.Execute("EXEC dbo.WF_TEST_KAYIT 10, N'[]'")).Number);
            // Creating again while the procedure exists fails with 2714.
            Assert.Equal(2714, Assert.Throws<SqlException>(() => baglanti.Execute(Yordam)).Number);

            // The definition must come back exactly as sent.
            Assert.Equal(Yordam, baglanti.ExecuteScalar<string>("SELECT OBJECT_DEFINITION(OBJECT_ID(N'dbo.WF_TEST_KAYIT'))"));
            var ilk = baglanti.QuerySingle<(DateTime Olusturma, DateTime Degisiklik)>(
                "SELECT create_date, modify_date FROM sys.procedures WHERE name = 'WF_TEST_KAYIT'");
            // CREATE OR ALTER keeps the object, so create_date stays the same while modify_date
            // moves forward.
            baglanti.Execute(Yordam.Replace("CREATE PROCEDURE", "CREATE OR ALTER PROCEDURE"));
            var sonra = baglanti.QuerySingle<(DateTime Olusturma, DateTime Degisiklik)>(
                "SELECT P.create_date, P.modify_date FROM sys.procedures P JOIN sys.sql_modules M ON M.object_id = P.object_id WHERE P.name = 'WF_TEST_KAYIT'");
            Assert.Equal(ilk.Olusturma, sonra.Olusturma);
            Assert.True(sonra.Degisiklik > ilk.Degisiklik);
        }
        finally
        {
            // Cleanup runs even when an assertion fails. Rows are matched by the default table
            // name.
            baglanti.Execute("DROP PROCEDURE dbo.WF_TEST_KAYIT");
            baglanti.Execute("DELETE FROM SEQUNCES_DEGISIKLIK WHERE TABLO = 'WF_TEST'");
        }
        // OBJECT_ID returns null once the procedure is gone.
        Assert.Null(baglanti.ExecuteScalar<int?>("SELECT OBJECT_ID('dbo.WF_TEST_KAYIT', 'P')"));
    }
}
