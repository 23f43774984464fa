using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace WelbeVan.Forms;

public partial class RaporlarForm
{
    private const string Miktar = "#,0.###", Para = "#,0.00", Gun = "dd.MM.yyyy", GunSaat = "dd.MM.yyyy HH:mm";

    private void InitializeComponent()
    {
        components = new Container();
        pnlUst = new PanelControl();
        lblBaslik = new LabelControl();
        dtBaslangic = new DateEdit();
        lblTire = new LabelControl();
        dtBitis = new DateEdit();
        btnBugun = new SimpleButton();
        btnDun = new SimpleButton();
        btnSon7Gun = new SimpleButton();
        btnBuAy = new SimpleButton();
        lkpLokasyon = new LookUpEdit();
        btnExcel = new SimpleButton();
        btnYazdir = new SimpleButton();
        btnPano = new SimpleButton();
        lblDurum = new LabelControl();
        btnGeri = new SimpleButton();
        tabRaporlar = new XtraTabControl();
        ((ISupportInitialize)pnlUst).BeginInit();
        pnlUst.SuspendLayout();
        ((ISupportInitialize)tabRaporlar).BeginInit();
        tabRaporlar.SuspendLayout();
        SuspendLayout();
        //
        // pnlUst
        //
        pnlUst.Controls.AddRange(new Control[] { lblBaslik, dtBaslangic, lblTire, dtBitis, btnBugun, btnDun, btnSon7Gun, btnBuAy,
            lkpLokasyon, btnExcel, btnYazdir, btnPano, lblDurum, btnGeri });
        pnlUst.Dock = DockStyle.Top;
        pnlUst.Name = "pnlUst";
        pnlUst.Size = new Size(1350, 128);
        lblBaslik.Appearance.Font = new Font("Segoe UI Semibold", 22f, FontStyle.Bold);
        lblBaslik.Appearance.Options.UseFont = true;
        lblBaslik.Location = new Point(24, 22);
        lblBaslik.Name = "lblBaslik";
        lblBaslik.Text = "RAPORLAR";
        Tarih(dtBaslangic, "dtBaslangic", 384);
        lblTire.Appearance.Font = new Font("Segoe UI", 16f);
        lblTire.Appearance.Options.UseFont = true;
        lblTire.Location = new Point(560, 26);
        lblTire.Name = "lblTire";
        lblTire.Text = "–";
        Tarih(dtBitis, "dtBitis", 576);
        Dugme(btnBugun, "btnBugun", "Bugün", new Rectangle(756, 18, 90, 48), Color.FromArgb(100, 149, 237));
        Dugme(btnDun, "btnDun", "Dün", new Rectangle(852, 18, 80, 48), Color.FromArgb(100, 149, 237));
        Dugme(btnSon7Gun, "btnSon7Gun", "Son 7 Gün", new Rectangle(938, 18, 130, 48), Color.FromArgb(100, 149, 237));
        Dugme(btnBuAy, "btnBuAy", "Bu Ay", new Rectangle(1074, 18, 100, 48), Color.FromArgb(100, 149, 237));
        lkpLokasyon.Location = new Point(24, 70);
        lkpLokasyon.Name = "lkpLokasyon";
        lkpLokasyon.Properties.Appearance.Font = new Font("Segoe UI", 14f);
        lkpLokasyon.Properties.Appearance.Options.UseFont = true;
        lkpLokasyon.Properties.AutoHeight = false;
        lkpLokasyon.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        lkpLokasyon.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Ad", "Lokasyon") });
        lkpLokasyon.Properties.DisplayMember = "Ad";
        lkpLokasyon.Properties.ValueMember = "Id";
        lkpLokasyon.Properties.DropDownRows = 12;
        lkpLokasyon.Properties.ShowFooter = false;
        lkpLokasyon.Properties.ShowHeader = false;
        lkpLokasyon.Size = new Size(316, 48);
        Dugme(btnExcel, "btnExcel", "Excel'e Aktar", new Rectangle(356, 70, 160, 48), Color.FromArgb(33, 115, 70));
        Dugme(btnYazdir, "btnYazdir", "Yazdır", new Rectangle(522, 70, 110, 48), Color.FromArgb(70, 90, 120));
        Dugme(btnPano, "btnPano", "Bant Panosu", new Rectangle(638, 70, 150, 48), Color.FromArgb(230, 126, 34));
        lblDurum.Appearance.Font = new Font("Segoe UI", 11f);
        lblDurum.Appearance.ForeColor = Color.DimGray;
        lblDurum.Appearance.Options.UseFont = true;
        lblDurum.Appearance.Options.UseForeColor = true;
        lblDurum.AutoSizeMode = LabelAutoSizeMode.None;
        lblDurum.Location = new Point(800, 84);
        lblDurum.Name = "lblDurum";
        lblDurum.Size = new Size(384, 24);
        Dugme(btnGeri, "btnGeri", "Geri", new Rectangle(1196, 16, 140, 70), Color.FromArgb(128, 128, 128));
        btnGeri.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        //
        // tabRaporlar: her sekmede ızgarayı dolduran bir GridControl
        //
        tabRaporlar.AppearancePage.Header.Font = new Font("Segoe UI Semibold", 11f, FontStyle.Bold);
        tabRaporlar.AppearancePage.Header.Options.UseFont = true;
        tabRaporlar.Dock = DockStyle.Fill;
        tabRaporlar.Name = "tabRaporlar";
        repPlanPay = Pay("repPlanPay");
        repUrunPay = Pay("repUrunPay");
        repPerPay = Pay("repPerPay");
        repHamPay = Pay("repHamPay");
        repSaatPay = Pay("repSaatPay");

        (tabGunluk, gridGunluk, gvGunluk) = Sekme("Gunluk", "Günlük Özet",
            colGunTarih = K("colGunTarih", "Tarih", "Tarih", 120, Gun),
            colGunGun = K("colGunGun", "Gun", "Gün", 120),
            colGunFis = K("colGunFis", "FisSayisi", "Fiş", 80),
            colGunCesit = K("colGunCesit", "UrunCesidi", "Ürün Çeşidi", 110),
            colGunKg = K("colGunKg", "ToplamKg", "Toplam Kg", 120, Miktar),
            colGunAdet = K("colGunAdet", "ToplamAdet", "Toplam Adet", 120, Miktar),
            colGunMaliyet = K("colGunMaliyet", "Maliyet", "Maliyet", 130, Para));
        (tabBenim, gridBenim, gvBenim) = Sekme("Benim", "Benim Üretimim",
            colBenTarih = K("colBenTarih", "Tarih", "Tarih", 150, GunSaat),
            colBenBelge = K("colBenBelge", "BelgeNo", "Belge No", 130),
            colBenKod = K("colBenKod", "Kod", "Kod", 110),
            colBenUrun = K("colBenUrun", "Urun", "Ürün", 260),
            colBenMiktar = K("colBenMiktar", "Miktar", "Miktar", 100, Miktar),
            colBenBirim = K("colBenBirim", "Birim", "Birim", 80),
            colBenKg = K("colBenKg", "Kg", "Kg", 90, Miktar),
            colBenAdet = K("colBenAdet", "Adet", "Adet", 90, Miktar),
            colBenAciklama = K("colBenAciklama", "Aciklama", "Açıklama", 260));
        (tabFisler, gridFisler, gvFisler) = Sekme("Fisler", "Fişler",
            colFisTarih = K("colFisTarih", "Tarih", "Tarih", 150, GunSaat),
            colFisBelge = K("colFisBelge", "BelgeNo", "Belge No", 130),
            colFisPersonel = K("colFisPersonel", "Personel", "Personel", 170),
            colFisKod = K("colFisKod", "Kod", "Kod", 110),
            colFisUrun = K("colFisUrun", "Urun", "Ürün", 240),
            colFisMiktar = K("colFisMiktar", "Miktar", "Miktar", 100, Miktar),
            colFisBirim = K("colFisBirim", "Birim", "Birim", 80),
            colFisKg = K("colFisKg", "Kg", "Kg", 90, Miktar),
            colFisAdet = K("colFisAdet", "Adet", "Adet", 90, Miktar),
            colFisAciklama = K("colFisAciklama", "Aciklama", "Açıklama", 240));
        (tabPlan, gridPlan, gvPlan) = Sekme("Plan", "Plan Takibi",
            colPlanTarih = K("colPlanTarih", "Tarih", "Tarih", 110, Gun),
            colPlanRecete = K("colPlanRecete", "ReceteKod", "Reçete", 110),
            colPlanUrun = K("colPlanUrun", "Urun", "Ürün", 240),
            colPlanLokasyon = K("colPlanLokasyon", "Lokasyon", "Lokasyon", 150),
            colPlanBirim = K("colPlanBirim", "Birim", "Birim", 80),
            colPlanPlanlanan = K("colPlanPlanlanan", "Planlanan", "Planlanan", 110, Miktar),
            colPlanUretilen = K("colPlanUretilen", "Uretilen", "Üretilen", 110, Miktar),
            colPlanKalan = K("colPlanKalan", "Kalan", "Kalan", 100, Miktar),
            colPlanDurum = K("colPlanDurum", "Durum", "Durum", 130),
            colPlanPay = K("colPlanPay", "Pay", "%", 140, "0.#", repPlanPay));
        (tabSiparis, gridSiparis, gvSiparis) = Sekme("Siparis", "Sipariş Terminleri",
            colSipTermin = K("colSipTermin", "Termin", "Termin", 110, Gun),
            colSipKalanGun = K("colSipKalanGun", "TerminDurumu", "Kalan Gün", 120),
            colSipBelge = K("colSipBelge", "BelgeNo", "Belge No", 120),
            colSipOnay = K("colSipOnay", "OnayMetni", "Onay", 90),
            colSipDurum2 = K("colSipDurum2", "SiparisDurumu", "Durum", 170),
            colSipMusteri = K("colSipMusteri", "Musteri", "Müşteri", 200),
            colSipUrun = K("colSipUrun", "Urun", "Ürün", 220),
            colSipBirim = K("colSipBirim", "Birim", "Birim", 70),
            colSipSiparis = K("colSipSiparis", "Siparis", "Sipariş", 90, Miktar),
            colSipTeslim = K("colSipTeslim", "Teslim", "Teslim", 90, Miktar),
            colSipKalan = K("colSipKalan", "Kalan", "Kalan", 90, Miktar),
            colSipStok = K("colSipStok", "Stok", "Stok", 90, Miktar),
            colSipLokasyon = K("colSipLokasyon", "Lokasyon", "Lokasyon", 140));
        (tabStok, gridStok, gvStok) = Sekme("Stok", "Hammadde Durumu",
            colStokKod = K("colStokKod", "Kod", "Kod", 110),
            colStokAd = K("colStokAd", "Ad", "Hammadde", 260),
            colStokBirim = K("colStokBirim", "Birim", "Birim", 80),
            colStokMiktar = K("colStokMiktar", "Stok", "Stok", 110, Miktar),
            colStokBugun = K("colStokBugun", "BugunTuketim", "Bugün Tüketim", 130, Miktar),
            colStokOrtalama = K("colStokOrtalama", "GunlukOrtalama", "Günlük Ort.", 120, Miktar),
            colStokKacGun = K("colStokKacGun", "KacGunMetin", "Kaç Gün Yeter", 130),
            colStokMin = K("colStokMin", "MinSeviye", "Min. Seviye", 110, Miktar));
        (tabUrun, gridUrun, gvUrun) = Sekme("Urun", "Ürün Bazında",
            colUrunKod = K("colUrunKod", "Kod", "Kod", 110),
            colUrunAd = K("colUrunAd", "Urun", "Ürün", 260),
            colUrunBirim = K("colUrunBirim", "Birim", "Birim", 80),
            colUrunMiktar = K("colUrunMiktar", "Miktar", "Miktar", 110, Miktar),
            colUrunFis = K("colUrunFis", "FisSayisi", "Fiş", 80),
            colUrunMaliyet = K("colUrunMaliyet", "Maliyet", "Maliyet", 120, Para),
            colUrunBirimMaliyet = K("colUrunBirimMaliyet", "BirimMaliyet", "Birim Maliyet", 120, Para),
            colUrunPay = K("colUrunPay", "Pay", "Pay %", 140, "0.#", repUrunPay));
        (tabPersonel, gridPersonel, gvPersonel) = Sekme("Personel", "Personel",
            colPerAd = K("colPerAd", "Personel", "Personel", 220),
            colPerFis = K("colPerFis", "FisSayisi", "Fiş", 80),
            colPerCesit = K("colPerCesit", "UrunCesidi", "Ürün Çeşidi", 110),
            colPerKg = K("colPerKg", "ToplamKg", "Toplam Kg", 110, Miktar),
            colPerAdet = K("colPerAdet", "ToplamAdet", "Toplam Adet", 110, Miktar),
            colPerIlk = K("colPerIlk", "IlkFis", "İlk Fiş", 150, GunSaat),
            colPerSon = K("colPerSon", "SonFis", "Son Fiş", 150, GunSaat),
            colPerPay = K("colPerPay", "Pay", "Pay %", 140, "0.#", repPerPay));
        (tabHammadde, gridHammadde, gvHammadde) = Sekme("Hammadde", "Hammadde Tüketimi",
            colHamKod = K("colHamKod", "Kod", "Kod", 110),
            colHamAd = K("colHamAd", "Hammadde", "Hammadde", 260),
            colHamBirim = K("colHamBirim", "Birim", "Birim", 80),
            colHamTuketim = K("colHamTuketim", "Tuketim", "Tüketim", 120, Miktar),
            colHamTutar = K("colHamTutar", "Tutar", "Tutar", 120, Para),
            colHamPay = K("colHamPay", "Pay", "Pay %", 140, "0.#", repHamPay));
        (tabSaatlik, gridSaatlik, gvSaatlik) = Sekme("Saatlik", "Saatlik Yoğunluk",
            colSaatAralik = K("colSaatAralik", "SaatAraligi", "Saat", 150),
            colSaatFis = K("colSaatFis", "FisSayisi", "Fiş", 80),
            colSaatKg = K("colSaatKg", "ToplamKg", "Toplam Kg", 110, Miktar),
            colSaatAdet = K("colSaatAdet", "ToplamAdet", "Toplam Adet", 110, Miktar),
            colSaatPay = K("colSaatPay", "Pay", "Yoğunluk %", 200, "0.#", repSaatPay));
        (tabHafta, gridHafta, gvHafta) = Sekme("Hafta", "Haftalık",
            colHaftaAd = K("colHaftaAd", "Hafta", "Hafta", 200),
            colHaftaFis = K("colHaftaFis", "FisSayisi", "Fiş", 80),
            colHaftaFisDeg = K("colHaftaFisDeg", "FisDegisim", "Fiş Değişim %", 130, "+0.#;-0.#;0"),
            colHaftaKg = K("colHaftaKg", "ToplamKg", "Toplam Kg", 110, Miktar),
            colHaftaKgDeg = K("colHaftaKgDeg", "KgDegisim", "Kg Değişim %", 130, "+0.#;-0.#;0"),
            colHaftaAdet = K("colHaftaAdet", "ToplamAdet", "Toplam Adet", 110, Miktar));
        (tabSevk, gridSevk, gvSevk) = Sekme("Sevk", "Sevk Özeti",
            colSevkSube = K("colSevkSube", "Sube", "Şube", 180),
            colSevkUrun = K("colSevkUrun", "Urun", "Ürün", 240),
            colSevkBirim = K("colSevkBirim", "Birim", "Birim", 80),
            colSevkFis = K("colSevkFis", "FisSayisi", "Fiş", 80),
            colSevkMiktar = K("colSevkMiktar", "Miktar", "Sevk", 100, Miktar),
            colSevkTeslim = K("colSevkTeslim", "TeslimMiktar", "Teslim Alınan", 120, Miktar),
            colSevkYolda = K("colSevkYolda", "YoldaMiktar", "Yolda", 100, Miktar),
            colSevkTutar = K("colSevkTutar", "Tutar", "Tutar", 120, Para));
        (tabTalepK, gridTalepK, gvTalepK) = Sekme("TalepK", "Talep Karşılama",
            colTlpSube = K("colTlpSube", "Sube", "Şube", 180),
            colTlpUrun = K("colTlpUrun", "Urun", "Ürün", 240),
            colTlpBirim = K("colTlpBirim", "Birim", "Birim", 80),
            colTlpSayi = K("colTlpSayi", "TalepSayisi", "Talep", 80),
            colTlpIstenen = K("colTlpIstenen", "Istenen", "İstenen", 100, Miktar),
            colTlpGonderilen = K("colTlpGonderilen", "Gonderilen", "Gönderilen", 110, Miktar),
            colTlpEksik = K("colTlpEksik", "Eksik", "Eksik", 100, Miktar),
            colTlpYuzde = K("colTlpYuzde", "KarsilamaYuzde", "Karşılama %", 120, "0.#"),
            colTlpSure = K("colTlpSure", "OrtSaat", "Ort. Süre (sa)", 120, "0.#"));
        (tabTeslim, gridTeslim, gvTeslim) = Sekme("Teslim", "Teslim Süresi",
            colTslBelge = K("colTslBelge", "BelgeNo", "Belge No", 130),
            colTslCikis = K("colTslCikis", "Cikis", "Çıkış", 150, GunSaat),
            colTslSube = K("colTslSube", "Sube", "Şube", 180),
            colTslKalem = K("colTslKalem", "KalemSayisi", "Kalem", 80),
            colTslToplam = K("colTslToplam", "Toplam", "Toplam", 120, Para),
            colTslTeslim = K("colTslTeslim", "Teslim", "Teslim", 150, GunSaat),
            colTslSure = K("colTslSure", "SureSaat", "Süre (sa)", 100, "0.#"),
            colTslDurum = K("colTslDurum", "Durum", "Durum", 130),
            colTslAlan = K("colTslAlan", "TeslimAlan", "Teslim Alan", 170));
        (tabOnay, gridOnay, gvOnay) = Sekme("Onay", "Yetkili Onayları",
            colOnyTarih = K("colOnyTarih", "Tarih", "Tarih", 150, GunSaat),
            colOnyIslem = K("colOnyIslem", "IslemAd", "İşlem", 220),
            colOnySonuc = K("colOnySonuc", "Sonuc", "Sonuç", 100),
            colOnyIsteyen = K("colOnyIsteyen", "Isteyen", "İsteyen", 160),
            colOnyOnaylayan = K("colOnyOnaylayan", "Onaylayan", "Onaylayan", 160),
            colOnyAyrinti = K("colOnyAyrinti", "Ayrinti", "Ayrıntı", 260),
            colOnyIstasyon = K("colOnyIstasyon", "Istasyon", "İstasyon", 120));
        (tabLot, gridLot, gvLot) = Sekme("Lot", "Lot Takibi",
            colLotNo = K("colLotNo", "Lot", "Lot", 130),
            colLotUrun = K("colLotUrun", "Urun", "Ürün", 220),
            colLotBirim = K("colLotBirim", "Birim", "Birim", 70),
            colLotUretim = K("colLotUretim", "Uretim", "Üretim", 150, GunSaat),
            colLotUreten = K("colLotUreten", "Ureten", "Üreten", 150),
            colLotUretilen = K("colLotUretilen", "Uretilen", "Üretilen", 100, Miktar),
            colLotSevk = K("colLotSevk", "Sevk", "Sevk", 90, Miktar),
            colLotKalan = K("colLotKalan", "Kalan", "Kalan", 90, Miktar),
            colLotSubeler = K("colLotSubeler", "Subeler", "Şubeler", 200),
            colLotBelge = K("colLotBelge", "BelgeNo", "Belge No", 130));
        //
        // RaporlarForm
        //
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1350, 729);
        Controls.Add(tabRaporlar);
        Controls.Add(pnlUst);
        FormBorderStyle = FormBorderStyle.None;
        KeyPreview = true;
        Name = "RaporlarForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Raporlar";
        WindowState = FormWindowState.Maximized;
        ((ISupportInitialize)pnlUst).EndInit();
        pnlUst.ResumeLayout(false);
        pnlUst.PerformLayout();
        ((ISupportInitialize)tabRaporlar).EndInit();
        tabRaporlar.ResumeLayout(false);
        ResumeLayout(false);
    }

    private static void Tarih(DateEdit dt, string ad, int x)
    {
        dt.Location = new Point(x, 18);
        dt.Name = ad;
        dt.Properties.Appearance.Font = new Font("Segoe UI", 14f);
        dt.Properties.Appearance.Options.UseFont = true;
        dt.Properties.AutoHeight = false;
        dt.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        dt.Size = new Size(170, 48);
    }

    private static void Dugme(SimpleButton b, string ad, string yazi, Rectangle yer, Color zemin)
    {
        b.Appearance.BackColor = zemin;
        b.Appearance.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
        b.Appearance.ForeColor = Color.White;
        b.Appearance.Options.UseBackColor = true;
        b.Appearance.Options.UseFont = true;
        b.Appearance.Options.UseForeColor = true;
        b.Bounds = yer;
        b.Name = ad;
        b.Text = yazi;
    }

    private static RepositoryItemProgressBar Pay(string ad) => new()
    {
        Name = ad, PercentView = true, ShowTitle = true, ProgressViewStyle = ProgressViewStyle.Broken,
        StartColor = Color.FromArgb(46, 139, 87), EndColor = Color.FromArgb(46, 139, 87)
    };

    /// <summary>Görünür kolon; biçim verilirse tarih ("d"/"H" içeren) ya da sayı biçimi.</summary>
    private static GridColumn K(string ad, string alan, string baslik, int genislik, string bicim = "", RepositoryItem? edit = null)
    {
        var k = new GridColumn { Name = ad, FieldName = alan, Caption = baslik, Width = genislik, ColumnEdit = edit };
        if (bicim.Length > 0)
        {
            k.DisplayFormat.FormatString = bicim;
            k.DisplayFormat.FormatType = bicim.Contains("d") || bicim.Contains("H") ? FormatType.DateTime : FormatType.Numeric;
        }
        return k;
    }

    /// <summary>Sekme sayfası, onu dolduran ızgara ve salt okunur görünümü; kolonlar sırayla görünür.</summary>
    private (XtraTabPage, GridControl, GridView) Sekme(string ad, string baslik, params GridColumn[] kolonlar)
    {
        var sayfa = new XtraTabPage { Name = "tab" + ad, Text = baslik };
        var izgara = new GridControl { Dock = DockStyle.Fill, Name = "grid" + ad };
        var gv = new GridView { Name = "gv" + ad };
        ((ISupportInitialize)izgara).BeginInit();
        gv.BeginInit();
        izgara.MainView = gv;
        izgara.ViewCollection.AddRange(new BaseView[] { gv });
        gv.GridControl = izgara;
        gv.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        gv.Appearance.HeaderPanel.Options.UseFont = true;
        gv.Appearance.Row.Font = new Font("Segoe UI", 13f);
        gv.Appearance.Row.Options.UseFont = true;
        gv.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        gv.OptionsBehavior.Editable = false;
        gv.OptionsBehavior.ReadOnly = true;
        gv.OptionsCustomization.AllowGroup = false;
        gv.OptionsSelection.EnableAppearanceFocusedCell = false;
        gv.OptionsView.ShowGroupPanel = false;
        gv.OptionsView.ShowIndicator = false;
        gv.RowHeight = 36;
        gv.Columns.AddRange(kolonlar);
        for (int i = 0; i < kolonlar.Length; i++) kolonlar[i].VisibleIndex = i;
        izgara.RepositoryItems.AddRange(kolonlar.Select(k => k.ColumnEdit).OfType<RepositoryItem>().ToArray());
        gv.EndInit();
        ((ISupportInitialize)izgara).EndInit();
        sayfa.Controls.Add(izgara);
        tabRaporlar.TabPages.Add(sayfa);
        return (sayfa, izgara, gv);
    }
}
