namespace WelbeVan.Services;

/// <summary>Sevk fişini kesen ve şubenin teslim almasını yazan iki saklı yordamın metni.</summary>
public static partial class SakliYordamService
{
    /// <summary>
    /// Kaynaktan şubeye sevk fişi (FIS_TURU 13): satırlar satır biriminde (MIKTAR_FIS) ve taban
    /// birimde (MIKTAR_CIKIS) lotlarıyla; talep satırları FIS_DETAY_BELGE_DETAY'a taban birimde
    /// bağlanır. Belge no = seri + BELGE_SERI'deki sıradaki numara. Fiyat, ürünün taban birim satış
    /// fiyatıdır; Tutar KDV hariç, GENELTOPLAM KDV dahil. Açıklamada [kod] olan fiş varsa yenisi
    /// yazılmaz; o fiş Tekrar=1 ile döner.
    /// </summary>
    internal const string SevkFisiOlusturMetni = """
        CREATE PROCEDURE dbo.WF_SEVK_FISI_OLUSTUR
            @Kaynak BIGINT,
            @Sube BIGINT,
            @Personel BIGINT,
            @Seri NVARCHAR(20),
            @Aciklama NVARCHAR(1000),
            @Kod NVARCHAR(50),
            @Satirlar NVARCHAR(MAX)
        AS
        BEGIN
            DECLARE @FisId BIGINT;
            DECLARE @No BIGINT;
            DECLARE @Tekrar BIT;
            SET @Tekrar = 0;
            BEGIN TRAN;
            SELECT @FisId = MAX(ID) FROM FIS WHERE FIS_TURU = 13 AND CHARINDEX(N'[' + @Kod + N']', ACIKLAMA) > 0;
            IF @FisId IS NOT NULL
            BEGIN
                SET @Tekrar = 1;
            END
            ELSE
            BEGIN
                UPDATE BELGE_SERI SET SON_NO = SON_NO + 1 WHERE SERI = @Seri;
                SELECT @No = SON_NO FROM BELGE_SERI WHERE SERI = @Seri;
                IF @No IS NULL
                BEGIN
                    SET @No = 1;
                    INSERT INTO BELGE_SERI (SERI, SON_NO) VALUES (@Seri, @No);
                END
                INSERT INTO FIS (FIS_TURU, FIS_TARIHI, BELGENO, LOKASYON, KARSI_LOKASYON, CARI_PERSONEL, ACIKLAMA, GENELTOPLAM, AKTIF)
                VALUES (13, GETDATE(), @Seri + RIGHT(N'000000' + CAST(@No AS NVARCHAR(20)), 6), @Kaynak, @Sube, @Personel, @Aciklama, 0, 1);
                SET @FisId = SCOPE_IDENTITY();
                INSERT INTO FIS_DETAY (FIS, STOK, STOK_BIRIM, LOKASYON, MIKTAR_FIS, MIKTAR_GIRIS, MIKTAR_CIKIS, FIYAT, KDV_ORANI, TUTAR,
                                       URETILENMI, PARTINO, FATRALANDIRILMIS_IRSALIYEMI)
                SELECT @FisId, J.StokId, J.BirimId, @Kaynak, J.Miktar, 0, J.Miktar * J.Carpan, ISNULL(S.SATIS_FIYATI, 0) * J.Carpan,
                       S.KDV_ORANI, J.Miktar * J.Carpan * ISNULL(S.SATIS_FIYATI, 0), 0, J.Lot, 0
                FROM OPENJSON(@Satirlar) WITH (StokId BIGINT '$.StokId', BirimId BIGINT '$.BirimId', Miktar DECIMAL(18,4) '$.Miktar',
                                              Carpan DECIMAL(18,6) '$.Carpan', Lot NVARCHAR(50) '$.Lot') J
                LEFT JOIN STOK S ON S.ID = J.StokId;
                INSERT INTO FIS_DETAY_BELGE_DETAY (FIS, BELGE_DETAY, MIKTAR_FIS)
                SELECT @FisId, J.TalepDetayId, J.Miktar * J.Carpan
                FROM OPENJSON(@Satirlar) WITH (Miktar DECIMAL(18,4) '$.Miktar', Carpan DECIMAL(18,6) '$.Carpan',
                                              TalepDetayId BIGINT '$.TalepDetayId') J
                WHERE J.TalepDetayId > 0;
                UPDATE FIS SET GENELTOPLAM = (SELECT ISNULL(SUM(D.TUTAR * (1 + ISNULL(D.KDV_ORANI, 0) / 100)), 0) FROM FIS_DETAY D WHERE D.FIS = @FisId)
                WHERE ID = @FisId;
            END
            COMMIT;
            SELECT F.ID AS FisId, F.BELGENO AS BelgeNo, ISNULL(F.GENELTOPLAM, 0) AS Toplam, @Tekrar AS Tekrar FROM FIS F WHERE F.ID = @FisId;
        END
        """;

    /// <summary>
    /// Şube sevki teslim alır: şubeye depo giriş fişi (FIS_TURU 14, seri DG-) satırları taban birimde
    /// MIKTAR_GIRIS olarak, ve ONAYLANAN_LOKASYON_FISLERI kaydı. Daha önce onaylanmışsa o giriş
    /// fişi döner. Sonuç giriş fişinin belge numarasıdır.
    /// </summary>
    internal const string SevkOnaylaMetni = """
        CREATE PROCEDURE dbo.WF_SEVK_ONAYLA
            @FisId BIGINT,
            @Personel BIGINT
        AS
        BEGIN
            DECLARE @GirisId BIGINT;
            DECLARE @Sube BIGINT;
            DECLARE @No BIGINT;
            BEGIN TRAN;
            SELECT @GirisId = MAX(FIS_GIRIS) FROM ONAYLANAN_LOKASYON_FISLERI WHERE FIS_CIKIS = @FisId;
            IF @GirisId IS NULL
            BEGIN
                SELECT @Sube = KARSI_LOKASYON FROM FIS WHERE ID = @FisId AND FIS_TURU = 13;
                IF @Sube IS NULL
                BEGIN
                    THROW 50001, N'Sevk fişi bulunamadı.', 1;
                END
                UPDATE BELGE_SERI SET SON_NO = SON_NO + 1 WHERE SERI = N'DG-';
                SELECT @No = SON_NO FROM BELGE_SERI WHERE SERI = N'DG-';
                IF @No IS NULL
                BEGIN
                    SET @No = 1;
                    INSERT INTO BELGE_SERI (SERI, SON_NO) VALUES (N'DG-', @No);
                END
                INSERT INTO FIS (FIS_TURU, FIS_TARIHI, BELGENO, LOKASYON, KARSI_LOKASYON, CARI_PERSONEL, GENELTOPLAM, AKTIF)
                SELECT 14, GETDATE(), N'DG-' + RIGHT(N'000000' + CAST(@No AS NVARCHAR(20)), 6), KARSI_LOKASYON, LOKASYON, @Personel,
                       GENELTOPLAM, 1
                FROM FIS WHERE ID = @FisId;
                SET @GirisId = SCOPE_IDENTITY();
                INSERT INTO FIS_DETAY (FIS, STOK, STOK_BIRIM, LOKASYON, MIKTAR_FIS, MIKTAR_GIRIS, MIKTAR_CIKIS, FIYAT, KDV_ORANI, TUTAR,
                                       URETILENMI, PARTINO, FATRALANDIRILMIS_IRSALIYEMI)
                SELECT @GirisId, STOK, STOK_BIRIM, @Sube, MIKTAR_FIS, MIKTAR_CIKIS, 0, FIYAT, KDV_ORANI, TUTAR, 0, PARTINO, 0
                FROM FIS_DETAY WHERE FIS = @FisId;
                INSERT INTO ONAYLANAN_LOKASYON_FISLERI (FIS_CIKIS, FIS_GIRIS) VALUES (@FisId, @GirisId);
            END
            COMMIT;
            SELECT BELGENO AS BelgeNo FROM FIS WHERE ID = @GirisId;
        END
        """;
}
