using System.Text.RegularExpressions;
using Dapper;
using WelbeVan.Data;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>Programın saklı yordamlarının veritabanındaki oluşturulma ve son değişiklik tarihi.</summary>
public sealed class SakliYordamDurumu
{
    /// <summary>
    /// Earliest create_date among the procedures, as the server reports it.
    /// </summary>
    public DateTime OlusturmaTarihi { get; init; }
    /// <summary>
    /// Latest modify_date among the procedures, so changing any one of them moves this value.
    /// </summary>
    public DateTime DegisiklikTarihi { get; init; }
}

/// <summary>
/// Programın fiş kesen saklı yordamları (dbo.WF_URETIM_FISI_OLUSTUR, WF_SEVK_FISI_OLUSTUR,
/// WF_SEVK_ONAYLA): Ayarlar ekranından kurulur, güncellenir, sürümü denetlenir. Sevk yordamlarının
/// metinleri SakliYordamService.Sevk.cs'tedir. Hepsi kaydedilmemiş bağlantı ayarıyla çalışır.
/// </summary>
public static partial class SakliYordamService
{
    /// <summary>
    /// Carries the schema for calling the procedure; Yordamlar and the sys.procedures queries use
    /// bare names because sys.procedures.name holds no schema.
    /// </summary>
    public const string UretimFisiOlustur = "dbo.WF_URETIM_FISI_OLUSTUR";

    /// <summary>Yordam adı (şemasız) ve programdaki metni; metinler CREATE PROCEDURE ile başlar.</summary>
    private static readonly (string Ad, string Metin)[] Yordamlar =
    [
        ("WF_URETIM_FISI_OLUSTUR", UretimFisiOlusturMetni),
        ("WF_SEVK_FISI_OLUSTUR", SevkFisiOlusturMetni),
        ("WF_SEVK_ONAYLA", SevkOnaylaMetni),
    ];

    private static readonly string[] Adlar = Yordamlar.Select(y => y.Ad).ToArray();

    /// <summary>
    /// With no matching row COUNT is 0 and MIN/MAX are NULL; DurumAsync relies on the count to know
    /// when the dates are present.
    /// </summary>
    private const string DurumSorgusu = """
        SELECT COUNT(*), MIN(create_date), MAX(modify_date) FROM sys.procedures WHERE name IN @Adlar
        """;

    /// <summary>
    /// sys.sql_modules.definition holds the procedure text as it was sent, header included; Komut
    /// evens out the header before comparing.
    /// </summary>
    private const string TanimSorgusu = """
        SELECT P.name, M.definition
        FROM sys.procedures P
        JOIN sys.sql_modules M ON M.object_id = P.object_id
        WHERE P.name IN @Adlar
        """;

    /// <summary>Başlık ("CREATE", "ALTER", "CREATE OR ALTER" PROCEDURE) ve satır sonları ne olursa olsun aynı metin.</summary>
    private static readonly Regex Baslik = new(@"^\s*(CREATE(\s+OR\s+ALTER)?|ALTER)\s+PROC(EDURE)?\b", RegexOptions.IgnoreCase);

    /// <summary>
    /// Without RegexOptions.Multiline, ^ matches only the start of the text, so only the leading
    /// header is rewritten. For example, "  create proc dbo.X …" becomes "CREATE OR ALTER PROCEDURE
    /// dbo.X …". The same form is executed and compared, so installed text matches the program's
    /// text.
    /// </summary>
    private static string Komut(string metin) => Baslik.Replace(metin.Replace("\r\n", "\n").Trim(), "CREATE OR ALTER PROCEDURE");

    /// <summary>
    /// Üç yordamı programdaki metinleriyle tek işlemde kurar ya da değiştirir; biri kurulamazsa
    /// hiçbiri değişmez.
    /// </summary>
    public static Task OlusturAsync(AppConfig ayar) => Task.Run(() =>
    {
        using var baglanti = new SqlConnectionFactory(ayar).Olustur();
        using var islem = baglanti.BeginTransaction();
        // One Execute per procedure, because CREATE OR ALTER PROCEDURE must be the first statement
        // of its batch. Each command has to carry the open transaction or the connection refuses
        // it.
        foreach (var y in Yordamlar)
            baglanti.Execute(Komut(y.Metin), transaction: islem, commandTimeout: ayar.KomutZamanAsimi);
        // Commit comes only after all three run; if one throws, the transaction is disposed
        // uncommitted and none of them is applied.
        islem.Commit();
    });

    /// <summary>Üçü de varsa ilk oluşturulma ve son değişiklik tarihi; biri bile yoksa null.</summary>
    public static Task<SakliYordamDurumu?> DurumAsync(AppConfig ayar) => Task.Run(() =>
    {
        using var baglanti = new SqlConnectionFactory(ayar).Olustur();
        var (sayi, olusturma, degisiklik) = baglanti.QuerySingle<(int, DateTime?, DateTime?)>(
            DurumSorgusu, new { Adlar }, commandTimeout: ayar.KomutZamanAsimi);
        // Once the count reaches Yordamlar.Length, at least one row matched, so MIN/MAX are
        // non-null and the ! operators hold.
        return sayi < Yordamlar.Length ? null
            : new SakliYordamDurumu { OlusturmaTarihi = olusturma!.Value, DegisiklikTarihi = degisiklik!.Value };
    });

    /// <summary>Veritabanındaki metinlerin hepsi programdakilerle aynı mı.</summary>
    public static Task<bool> GuncelMiAsync(AppConfig ayar) => Task.Run(() =>
    {
        using var baglanti = new SqlConnectionFactory(ayar).Olustur();
        // Names are looked up ignoring case. If the same name exists in two schemas, both rows
        // come back and ToDictionary throws on the duplicate key.
        var tanimlar = baglanti.Query<(string Ad, string Tanim)>(TanimSorgusu, new { Adlar }, commandTimeout: ayar.KomutZamanAsimi)
            .ToDictionary(t => t.Ad, t => t.Tanim, StringComparer.OrdinalIgnoreCase);
        // A missing procedure gives false; both sides pass through Komut, so only the header
        // wording and CRLF versus LF are ignored.
        return Yordamlar.All(y => tanimlar.TryGetValue(y.Ad, out var t) && Komut(t) == Komut(y.Metin));
    });

    /// <summary>
    /// Bir reçete satırının üretim fişi (FIS_TURU 24): başlık, girdi/çıktı satırları (fire ve birim
    /// çarpanıyla, son alış fiyatından maliyet), üretilen satır (lotlu, reçete biriminde) ve
    /// AsamaKaydi ise tamamlanmış üretim süreci. Açıklama (satır ve plan işaretleri) olduğu gibi
    /// yazılır. Fiş no = seri + BELGE_SERI'deki sıradaki numara (URT-000004), lot = L + yyMMdd-numara.
    /// </summary>
    public const string UretimFisiOlusturMetni = """
        CREATE PROCEDURE dbo.WF_URETIM_FISI_OLUSTUR
            @ReceteId BIGINT,
            @Lokasyon BIGINT,
            @UretimMiktari DECIMAL(18, 4),
            @KodPc BIGINT,
            @Kullanici BIGINT,
            @VarsayilanCari BIGINT,
            @VarsayilanProje BIGINT,
            @KasaAd BIGINT,
            @Seri NVARCHAR(20),
            @Aciklama NVARCHAR(1000),
            @AsamaKaydi BIT
        AS
        BEGIN
            SET XACT_ABORT ON;
            DECLARE @Mamul BIGINT, @Birim BIGINT, @Baz DECIMAL(18, 8), @Tarih DATETIME;
            DECLARE @FisId BIGINT, @SurecId BIGINT, @No BIGINT, @BelgeNo NVARCHAR(50), @Lot NVARCHAR(50), @Maliyet DECIMAL(18, 4);

            SELECT @Mamul = STOK, @Birim = STOK_BIRIM, @Baz = ISNULL(NULLIF(MIKTAR, 0), 1)
            FROM RECETE WHERE ID = @ReceteId AND ISNULL(AKTIF, 1) = 1;
            IF @Mamul IS NULL
                THROW 50001, N'Reçete bulunamadı ya da aktif değil.', 1;
            SET @Tarih = GETDATE();

            BEGIN TRAN;

            INSERT INTO FIS (FIS_TURU, FIS_TARIHI, LOKASYON, CARI_PERSONEL, CARI, PROJE, KASA, KOD_PC, ACIKLAMA, GENELTOPLAM, AKTIF)
            VALUES (24, @Tarih, @Lokasyon, @Kullanici, @VarsayilanCari, @VarsayilanProje, @KasaAd, @KodPc, @Aciklama, 0, 1);
            SET @FisId = SCOPE_IDENTITY();

            -- Belge numarası serinin sıradaki numarası; seri yoksa 1'den başlar.
            UPDATE BELGE_SERI SET SON_NO = SON_NO + 1 WHERE SERI = @Seri;
            SELECT @No = SON_NO FROM BELGE_SERI WHERE SERI = @Seri;
            IF @No IS NULL
            BEGIN
                SET @No = 1;
                INSERT INTO BELGE_SERI (SERI, SON_NO) VALUES (@Seri, @No);
            END
            SET @BelgeNo = @Seri + RIGHT(N'000000' + CAST(@No AS NVARCHAR(20)), 6);
            SET @Lot = N'L' + RIGHT(CAST(YEAR(@Tarih) * 10000 + MONTH(@Tarih) * 100 + DAY(@Tarih) AS NVARCHAR(8)), 6) + N'-' + CAST(@No AS NVARCHAR(20));

            -- Girdiler stoktan çıkar, çıktı satırları (RECETE_GIRDI_CIKTI = 2) girer; birimi stokta tanımlı olmayan satır fişe girmez.
            INSERT INTO FIS_DETAY (FIS, STOK, STOK_BIRIM, LOKASYON, MIKTAR_FIS, MIKTAR_GIRIS, MIKTAR_CIKIS, FIYAT, TUTAR, URETILENMI, FATRALANDIRILMIS_IRSALIYEMI)
            SELECT @FisId, G.STOK, G.STOK_BIRIM, @Lokasyon, G.MIKTAR,
                   CASE WHEN G.YON = 2 THEN G.TEMEL ELSE 0 END,
                   CASE WHEN G.YON = 2 THEN 0 ELSE G.TEMEL END,
                   G.FIYAT,
                   CASE WHEN G.YON = 2 THEN 0 ELSE G.TEMEL * G.FIYAT END,
                   0, 0
            FROM (SELECT D.STOK, D.STOK_BIRIM, ISNULL(D.RECETE_GIRDI_CIKTI, 1) AS YON,
                         (ISNULL(D.MIKTAR, 0) + ISNULL(D.FIRE, 0)) * @UretimMiktari / @Baz AS MIKTAR,
                         (ISNULL(D.MIKTAR, 0) + ISNULL(D.FIRE, 0)) * ISNULL(NULLIF(SB.CARPAN, 0), 1) * @UretimMiktari / @Baz AS TEMEL,
                         ISNULL(H.SON_ALIS_FIYAT, 0) AS FIYAT
                  FROM RECETE_DETAY D
                  JOIN STOK_STOK_BIRIM SB ON SB.STOK = D.STOK AND SB.STOK_BIRIM = D.STOK_BIRIM
                  LEFT JOIN STOK_HAMMADDE H ON H.ID = D.STOK
                  WHERE D.RECETE = @ReceteId) G;

            SELECT @Maliyet = ISNULL(SUM(TUTAR), 0) FROM FIS_DETAY WHERE FIS = @FisId;

            INSERT INTO FIS_DETAY (FIS, STOK, STOK_BIRIM, LOKASYON, MIKTAR_FIS, MIKTAR_GIRIS, MIKTAR_CIKIS, FIYAT, TUTAR, URETILENMI, PARTINO, FATRALANDIRILMIS_IRSALIYEMI)
            VALUES (@FisId, @Mamul, @Birim, @Lokasyon, @UretimMiktari, @UretimMiktari, 0, @Maliyet / @UretimMiktari, @Maliyet, 1, @Lot, 0);

            UPDATE FIS SET BELGENO = @BelgeNo, GENELTOPLAM = @Maliyet WHERE ID = @FisId;

            IF @AsamaKaydi = 1
            BEGIN
                INSERT INTO RECETE_URETIM_SUREC (TARIH, RECETE_URETIM_ASAMASI, RECETE, HEDEFLENEN_MIKTAR, LOKASYON, FK_PERSONEL)
                VALUES (@Tarih, 2, @ReceteId, @UretimMiktari, @Lokasyon, @Kullanici);
                SET @SurecId = SCOPE_IDENTITY();
                INSERT INTO FIS_RECETE (FIS, RECETE_URETIM_SUREC) VALUES (@FisId, @SurecId);
            END

            COMMIT TRAN;

            SELECT @FisId AS FisId, @BelgeNo AS BelgeNo, @Lot AS Lot, @Maliyet AS ToplamMaliyet;
        END
        """;
}
