using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace WelbeVan.Forms;

public partial class AyarlarForm
{
    private void InitializeComponent()
    {
        lblBaslik = new LabelControl();
        tabAyarlar = new XtraTabControl();
        tabGenel = new XtraTabPage();
        tabTerazi = new XtraTabPage();
        tabGorunum = new XtraTabPage();
        tabVeritabani = new XtraTabPage();
        grpSp = new GroupControl();
        grpGuncelleme = new GroupControl();
        lblGuncellemeAdres = new LabelControl();
        txtGuncellemeAdres = new TextEdit();
        lblGuncellemeBilgi = new LabelControl();
        lblSpAd = new LabelControl();
        lblSpDurum = new LabelControl();
        btnSpKontrol = new SimpleButton();
        btnSpOlustur = new SimpleButton();
        grpGorunum = new GroupControl();
        lblTema = new LabelControl();
        cmbTema = new ComboBoxEdit();
        lblTemaBilgi = new LabelControl();
        chkMaliyetGoster = new CheckEdit();
        grpIstasyon = new GroupControl();
        lblPc = new LabelControl();
        lkpPc = new LookUpEdit();
        lblLokasyon = new LabelControl();
        lkpLokasyon = new LookUpEdit();
        lblListeDurum = new LabelControl();
        grpBaglanti = new GroupControl();
        lblSunucu = new LabelControl();
        txtSunucu = new TextEdit();
        lblVeritabani = new LabelControl();
        cmbVeritabani = new ComboBoxEdit();
        lblKullanici = new LabelControl();
        txtKullanici = new TextEdit();
        lblSifre = new LabelControl();
        txtSifre = new TextEdit();
        lblZamanAsimi = new LabelControl();
        spnZamanAsimi = new SpinEdit();
        btnTestEt = new SimpleButton();
        lblTestSonuc = new LabelControl();
        grpUretim = new GroupControl();
        lblUretimUyari = new LabelControl();
        lblBelgeSeri = new LabelControl();
        txtBelgeSeri = new TextEdit();
        lblKasaAd = new LabelControl();
        lkpKasa = new LookUpEdit();
        lblCari = new LabelControl();
        lkpCari = new LookUpEdit();
        lblProje = new LabelControl();
        lkpProje = new LookUpEdit();
        grpTerazi = new GroupControl();
        grpTeraziDenge = new GroupControl();
        lblTeraziBilgi = new LabelControl();
        chkTeraziAktif = new CheckEdit();
        lblMarka = new LabelControl();
        cmbMarka = new ComboBoxEdit();
        lblModel = new LabelControl();
        cmbModel = new ComboBoxEdit();
        lblPort = new LabelControl();
        cmbPort = new ComboBoxEdit();
        lblBaud = new LabelControl();
        cmbBaud = new ComboBoxEdit();
        lblParity = new LabelControl();
        cmbParity = new ComboBoxEdit();
        lblDataBits = new LabelControl();
        cmbDataBits = new ComboBoxEdit();
        lblStopBits = new LabelControl();
        cmbStopBits = new ComboBoxEdit();
        lblDurum = new LabelControl();
        btnVazgec = new SimpleButton();
        btnKaydet = new SimpleButton();
        tabHizliTus = new XtraTabPage();
        hizliTusPaneli = new HizliTusPaneli();
        tabNotlar = new XtraTabPage();
        notlarPaneli = new NotlarPaneli();
        tabYetkiler = new XtraTabPage();
        yetkilerPaneli = new YetkilerPaneli();
        tabLokasyonlar = new XtraTabPage();
        lokasyonlarPaneli = new LokasyonlarPaneli();
        tabTasarimlar = new XtraTabPage();
        tasarimlarPaneli = new TasarimlarPaneli();
        chkSatirBirlestir = new CheckEdit();
        chkAsamaKaydi = new CheckEdit();
        lblHedefTolerans = new LabelControl();
        spnHedefTolerans = new SpinEdit();
        chkSipariseGore = new CheckEdit();
        chkUretimYazdir = new CheckEdit();
        chkBildirimAjani = new CheckEdit();
        chkBildirimTikla = new CheckEdit();
        btnSpGuncelle = new SimpleButton();
        chkStabil = new CheckEdit();
        lblStabilSure = new LabelControl();
        lblStabilTolerans = new LabelControl();
        lblMaxAgirlik = new LabelControl();
        spnStabilSure = new SpinEdit();
        spnStabilTolerans = new SpinEdit();
        spnMaxAgirlik = new SpinEdit();
        btnTeraziTest = new SimpleButton();
        lblTeraziTest = new LabelControl();
        lblBaglantiAdi = new LabelControl();
        txtBaglantiAdi = new TextEdit();
        ((System.ComponentModel.ISupportInitialize)tabAyarlar).BeginInit();
        tabAyarlar.SuspendLayout();
        tabGenel.SuspendLayout();
        tabTerazi.SuspendLayout();
        tabGorunum.SuspendLayout();
        tabVeritabani.SuspendLayout();
        tabHizliTus.SuspendLayout();
        tabNotlar.SuspendLayout();
        tabYetkiler.SuspendLayout();
        tabLokasyonlar.SuspendLayout();
        tabTasarimlar.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)grpSp).BeginInit();
        grpSp.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)grpGuncelleme).BeginInit();
        grpGuncelleme.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)grpGorunum).BeginInit();
        grpGorunum.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)cmbTema.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chkMaliyetGoster.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)grpIstasyon).BeginInit();
        grpIstasyon.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)lkpPc.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)lkpLokasyon.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)grpBaglanti).BeginInit();
        grpBaglanti.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)txtSunucu.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cmbVeritabani.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtKullanici.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtSifre.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spnZamanAsimi.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)grpUretim).BeginInit();
        grpUretim.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)txtBelgeSeri.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)lkpKasa.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)lkpCari.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)lkpProje.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)grpTerazi).BeginInit();
        grpTerazi.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)grpTeraziDenge).BeginInit();
        grpTeraziDenge.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)chkTeraziAktif.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cmbMarka.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cmbModel.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cmbPort.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cmbBaud.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cmbParity.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cmbDataBits.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cmbStopBits.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chkSatirBirlestir.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chkAsamaKaydi.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spnHedefTolerans.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chkSipariseGore.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chkUretimYazdir.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chkBildirimAjani.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chkBildirimTikla.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chkStabil.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spnStabilSure.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spnStabilTolerans.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)spnMaxAgirlik.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtBaglantiAdi.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtGuncellemeAdres.Properties).BeginInit();
        SuspendLayout();
        // 
        // lblBaslik
        // 
        lblBaslik.Appearance.Font = new Font("Segoe UI Semibold", 22F, FontStyle.Bold);
        lblBaslik.Appearance.Options.UseFont = true;
        lblBaslik.Location = new Point(40, 24);
        lblBaslik.Name = "lblBaslik";
        lblBaslik.Size = new Size(120, 40);
        lblBaslik.TabIndex = 0;
        lblBaslik.Text = "AYARLAR";
        // 
        // tabAyarlar
        // 
        tabAyarlar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        tabAyarlar.AppearancePage.Header.Font = new Font("Segoe UI Semibold", 14F, FontStyle.Bold);
        tabAyarlar.AppearancePage.Header.Options.UseFont = true;
        tabAyarlar.Location = new Point(33, 70);
        tabAyarlar.Name = "tabAyarlar";
        tabAyarlar.SelectedTabPage = tabGenel;
        tabAyarlar.Size = new Size(1284, 544);
        tabAyarlar.TabIndex = 1;
        tabAyarlar.TabPages.AddRange(new XtraTabPage[] { tabGenel, tabVeritabani, tabTerazi, tabGorunum, tabHizliTus, tabNotlar, tabYetkiler, tabLokasyonlar, tabTasarimlar });
        // 
        // tabGenel
        // 
        tabGenel.AutoScroll = true;
        tabGenel.Controls.Add(grpIstasyon);
        tabGenel.Controls.Add(grpUretim);
        tabGenel.Controls.Add(grpGuncelleme);
        tabGenel.Name = "tabGenel";
        tabGenel.Size = new Size(1282, 505);
        tabGenel.Text = "Genel";
        // 
        // tabTerazi
        // 
        tabTerazi.AutoScroll = true;
        tabTerazi.Controls.Add(grpTerazi);
        tabTerazi.Controls.Add(grpTeraziDenge);
        tabTerazi.Name = "tabTerazi";
        tabTerazi.Size = new Size(1282, 505);
        tabTerazi.Text = "Terazi";
        // 
        // tabVeritabani
        // 
        tabVeritabani.AutoScroll = true;
        tabVeritabani.Controls.Add(grpBaglanti);
        tabVeritabani.Controls.Add(grpSp);
        tabVeritabani.Name = "tabVeritabani";
        tabVeritabani.Size = new Size(1282, 505);
        tabVeritabani.Text = "Veritabanı";
        // 
        // grpSp
        // 
        grpSp.AppearanceCaption.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Bold);
        grpSp.AppearanceCaption.Options.UseFont = true;
        grpSp.Controls.Add(lblSpAd);
        grpSp.Controls.Add(lblSpDurum);
        grpSp.Controls.Add(btnSpKontrol);
        grpSp.Controls.Add(btnSpOlustur);
        grpSp.Controls.Add(btnSpGuncelle);
        grpSp.Location = new Point(650, 10);
        grpSp.Name = "grpSp";
        grpSp.Size = new Size(620, 270);
        grpSp.TabIndex = 1;
        grpSp.Text = "Stored Procedure";
        // 
        // grpGuncelleme
        // 
        grpGuncelleme.AppearanceCaption.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Bold);
        grpGuncelleme.AppearanceCaption.Options.UseFont = true;
        grpGuncelleme.Controls.Add(lblGuncellemeAdres);
        grpGuncelleme.Controls.Add(txtGuncellemeAdres);
        grpGuncelleme.Controls.Add(lblGuncellemeBilgi);
        grpGuncelleme.Location = new Point(650, 244);
        grpGuncelleme.Name = "grpGuncelleme";
        grpGuncelleme.Size = new Size(620, 206);
        grpGuncelleme.TabIndex = 2;
        grpGuncelleme.Text = "Program Güncelleme";
        // 
        // lblGuncellemeAdres
        // 
        lblGuncellemeAdres.Appearance.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        lblGuncellemeAdres.Appearance.Options.UseFont = true;
        lblGuncellemeAdres.Location = new Point(20, 44);
        lblGuncellemeAdres.Name = "lblGuncellemeAdres";
        lblGuncellemeAdres.Size = new Size(160, 21);
        lblGuncellemeAdres.TabIndex = 0;
        lblGuncellemeAdres.Text = "Güncelleme adresi";
        // 
        // txtGuncellemeAdres
        // 
        txtGuncellemeAdres.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtGuncellemeAdres.Location = new Point(20, 72);
        txtGuncellemeAdres.Name = "txtGuncellemeAdres";
        txtGuncellemeAdres.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        txtGuncellemeAdres.Properties.Appearance.Options.UseFont = true;
        txtGuncellemeAdres.Properties.AutoHeight = false;
        txtGuncellemeAdres.Properties.NullValuePrompt = "boş = güncelleme kapalı (varsayılan: https://guncelleme.example/)";
        txtGuncellemeAdres.Size = new Size(580, 40);
        txtGuncellemeAdres.TabIndex = 1;
        // 
        // lblGuncellemeBilgi
        // 
        lblGuncellemeBilgi.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblGuncellemeBilgi.Appearance.Font = new Font("Segoe UI", 10.5F);
        lblGuncellemeBilgi.Appearance.ForeColor = Color.DimGray;
        lblGuncellemeBilgi.Appearance.Options.UseFont = true;
        lblGuncellemeBilgi.Appearance.Options.UseForeColor = true;
        lblGuncellemeBilgi.Appearance.Options.UseTextOptions = true;
        lblGuncellemeBilgi.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        lblGuncellemeBilgi.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblGuncellemeBilgi.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblGuncellemeBilgi.Location = new Point(20, 122);
        lblGuncellemeBilgi.Name = "lblGuncellemeBilgi";
        lblGuncellemeBilgi.Size = new Size(580, 70);
        lblGuncellemeBilgi.TabIndex = 2;
        lblGuncellemeBilgi.Text = "Bu adresteki surum.json okunur; yeni sürüm varsa ana menüdeki Güncelle tuşu yanar. Kurulum yönetici yetkisi ister. Boş = güncelleme kapalı.";
        // 
        // lblSpAd
        // 
        lblSpAd.Appearance.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        lblSpAd.Appearance.Options.UseFont = true;
        lblSpAd.Location = new Point(20, 42);
        lblSpAd.Name = "lblSpAd";
        lblSpAd.Size = new Size(300, 21);
        lblSpAd.TabIndex = 0;
        lblSpAd.Text = "dbo.WF_* (üretim + sevk, 3 yordam)";
        // 
        // lblSpDurum
        // 
        lblSpDurum.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblSpDurum.Appearance.Font = new Font("Segoe UI", 12F);
        lblSpDurum.Appearance.ForeColor = Color.DimGray;
        lblSpDurum.Appearance.Options.UseFont = true;
        lblSpDurum.Appearance.Options.UseForeColor = true;
        lblSpDurum.Appearance.Options.UseTextOptions = true;
        lblSpDurum.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        lblSpDurum.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblSpDurum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblSpDurum.Location = new Point(20, 74);
        lblSpDurum.Name = "lblSpDurum";
        lblSpDurum.Size = new Size(580, 90);
        lblSpDurum.TabIndex = 1;
        // 
        // btnSpKontrol
        // 
        btnSpKontrol.Appearance.BackColor = Color.FromArgb(100, 149, 237);
        btnSpKontrol.Appearance.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
        btnSpKontrol.Appearance.ForeColor = Color.White;
        btnSpKontrol.Appearance.Options.UseBackColor = true;
        btnSpKontrol.Appearance.Options.UseFont = true;
        btnSpKontrol.Appearance.Options.UseForeColor = true;
        btnSpKontrol.Location = new Point(20, 180);
        btnSpKontrol.Name = "btnSpKontrol";
        btnSpKontrol.Size = new Size(200, 70);
        btnSpKontrol.TabIndex = 2;
        btnSpKontrol.Text = "Kontrol Et";
        // 
        // btnSpOlustur
        // 
        btnSpOlustur.Appearance.BackColor = Color.FromArgb(46, 139, 87);
        btnSpOlustur.Appearance.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
        btnSpOlustur.Appearance.ForeColor = Color.White;
        btnSpOlustur.Appearance.Options.UseBackColor = true;
        btnSpOlustur.Appearance.Options.UseFont = true;
        btnSpOlustur.Appearance.Options.UseForeColor = true;
        btnSpOlustur.Location = new Point(240, 180);
        btnSpOlustur.Name = "btnSpOlustur";
        btnSpOlustur.Size = new Size(200, 70);
        btnSpOlustur.TabIndex = 3;
        btnSpOlustur.Text = "Oluştur";
        btnSpOlustur.Visible = false;
        // 
        // tabGorunum
        // 
        tabGorunum.AutoScroll = true;
        tabGorunum.Controls.Add(grpGorunum);
        tabGorunum.Name = "tabGorunum";
        tabGorunum.Size = new Size(1282, 505);
        tabGorunum.Text = "Görünüm";
        // 
        // grpGorunum
        // 
        grpGorunum.AppearanceCaption.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Bold);
        grpGorunum.AppearanceCaption.Options.UseFont = true;
        grpGorunum.Controls.Add(lblTema);
        grpGorunum.Controls.Add(cmbTema);
        grpGorunum.Controls.Add(lblTemaBilgi);
        grpGorunum.Controls.Add(chkMaliyetGoster);
        grpGorunum.Controls.Add(chkSatirBirlestir);
        grpGorunum.Controls.Add(chkAsamaKaydi);
        grpGorunum.Controls.Add(lblHedefTolerans);
        grpGorunum.Controls.Add(spnHedefTolerans);
        grpGorunum.Controls.Add(chkSipariseGore);
        grpGorunum.Controls.Add(chkUretimYazdir);
        grpGorunum.Controls.Add(chkBildirimAjani);
        grpGorunum.Controls.Add(chkBildirimTikla);
        grpGorunum.Location = new Point(10, 10);
        grpGorunum.Name = "grpGorunum";
        grpGorunum.Size = new Size(620, 550);
        grpGorunum.TabIndex = 0;
        grpGorunum.Text = "Tema";
        // 
        // lblTema
        // 
        lblTema.Appearance.Font = new Font("Segoe UI", 11F);
        lblTema.Appearance.Options.UseFont = true;
        lblTema.Location = new Point(20, 42);
        lblTema.Name = "lblTema";
        lblTema.Size = new Size(140, 21);
        lblTema.TabIndex = 0;
        lblTema.Text = "DevExpress teması";
        // 
        // cmbTema
        // 
        cmbTema.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbTema.Location = new Point(20, 68);
        cmbTema.Name = "cmbTema";
        cmbTema.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        cmbTema.Properties.Appearance.Options.UseFont = true;
        cmbTema.Properties.AutoHeight = false;
        cmbTema.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        cmbTema.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        cmbTema.Properties.AppearanceDropDown.Options.UseFont = true;
        cmbTema.Properties.DropDownRows = 15;
        cmbTema.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        cmbTema.Size = new Size(580, 40);
        cmbTema.TabIndex = 1;
        // 
        // lblTemaBilgi
        // 
        lblTemaBilgi.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTemaBilgi.Appearance.Font = new Font("Segoe UI", 11F);
        lblTemaBilgi.Appearance.ForeColor = Color.DimGray;
        lblTemaBilgi.Appearance.Options.UseFont = true;
        lblTemaBilgi.Appearance.Options.UseForeColor = true;
        lblTemaBilgi.Appearance.Options.UseTextOptions = true;
        lblTemaBilgi.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblTemaBilgi.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblTemaBilgi.Location = new Point(20, 122);
        lblTemaBilgi.Name = "lblTemaBilgi";
        lblTemaBilgi.Size = new Size(580, 60);
        lblTemaBilgi.TabIndex = 2;
        lblTemaBilgi.Text = "Seçtiğiniz tema hemen önizlenir. Kaydet'e basınca kalıcı olur ve program o temayla açılır; Vazgeç eski temaya döner.";
        // 
        // chkMaliyetGoster
        // 
        chkMaliyetGoster.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        chkMaliyetGoster.Location = new Point(20, 196);
        chkMaliyetGoster.Name = "chkMaliyetGoster";
        chkMaliyetGoster.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        chkMaliyetGoster.Properties.Appearance.Options.UseFont = true;
        chkMaliyetGoster.Properties.AutoHeight = false;
        chkMaliyetGoster.Properties.Caption = "Maliyetleri ve alış fiyatlarını göster (reçete, üretim listesi, hammaddeler, raporlar)";
        chkMaliyetGoster.Size = new Size(580, 34);
        chkMaliyetGoster.TabIndex = 3;
        // 
        // grpIstasyon
        // 
        grpIstasyon.AppearanceCaption.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Bold);
        grpIstasyon.AppearanceCaption.Options.UseFont = true;
        grpIstasyon.Controls.Add(lblPc);
        grpIstasyon.Controls.Add(lkpPc);
        grpIstasyon.Controls.Add(lblLokasyon);
        grpIstasyon.Controls.Add(lkpLokasyon);
        grpIstasyon.Controls.Add(lblListeDurum);
        grpIstasyon.Location = new Point(10, 10);
        grpIstasyon.Name = "grpIstasyon";
        grpIstasyon.Size = new Size(620, 262);
        grpIstasyon.TabIndex = 0;
        grpIstasyon.Text = "İstasyon";
        // 
        // lblPc
        // 
        lblPc.Appearance.Font = new Font("Segoe UI", 11F);
        lblPc.Appearance.Options.UseFont = true;
        lblPc.Location = new Point(20, 42);
        lblPc.Name = "lblPc";
        lblPc.Size = new Size(140, 21);
        lblPc.TabIndex = 0;
        lblPc.Text = "Bu bilgisayar (PC_AD)";
        // 
        // lkpPc
        // 
        lkpPc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lkpPc.Location = new Point(20, 68);
        lkpPc.Name = "lkpPc";
        lkpPc.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        lkpPc.Properties.Appearance.Options.UseFont = true;
        lkpPc.Properties.AutoHeight = false;
        lkpPc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        lkpPc.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        lkpPc.Properties.AppearanceDropDown.Options.UseFont = true;
        lkpPc.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Ad", "Ad") });
        lkpPc.Properties.DisplayMember = "Ad";
        lkpPc.Properties.DropDownRows = 10;
        lkpPc.Properties.NullText = "Seçin...";
        lkpPc.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
        lkpPc.Properties.ShowFooter = false;
        lkpPc.Properties.ShowHeader = false;
        lkpPc.Properties.ValueMember = "Id";
        lkpPc.Size = new Size(580, 40);
        lkpPc.TabIndex = 1;
        // 
        // lblLokasyon
        // 
        lblLokasyon.Appearance.Font = new Font("Segoe UI", 11F);
        lblLokasyon.Appearance.Options.UseFont = true;
        lblLokasyon.Location = new Point(20, 124);
        lblLokasyon.Name = "lblLokasyon";
        lblLokasyon.Size = new Size(140, 21);
        lblLokasyon.TabIndex = 2;
        lblLokasyon.Text = "Varsayılan lokasyon";
        // 
        // lkpLokasyon
        // 
        lkpLokasyon.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lkpLokasyon.Location = new Point(20, 150);
        lkpLokasyon.Name = "lkpLokasyon";
        lkpLokasyon.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        lkpLokasyon.Properties.Appearance.Options.UseFont = true;
        lkpLokasyon.Properties.AutoHeight = false;
        lkpLokasyon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        lkpLokasyon.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        lkpLokasyon.Properties.AppearanceDropDown.Options.UseFont = true;
        lkpLokasyon.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Ad", "Ad") });
        lkpLokasyon.Properties.DisplayMember = "Ad";
        lkpLokasyon.Properties.DropDownRows = 10;
        lkpLokasyon.Properties.NullText = "Seçin...";
        lkpLokasyon.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
        lkpLokasyon.Properties.ShowFooter = false;
        lkpLokasyon.Properties.ShowHeader = false;
        lkpLokasyon.Properties.ValueMember = "Id";
        lkpLokasyon.Size = new Size(580, 40);
        lkpLokasyon.TabIndex = 3;
        // 
        // lblListeDurum
        // 
        lblListeDurum.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblListeDurum.Appearance.Font = new Font("Segoe UI", 11F);
        lblListeDurum.Appearance.ForeColor = Color.DimGray;
        lblListeDurum.Appearance.Options.UseFont = true;
        lblListeDurum.Appearance.Options.UseForeColor = true;
        lblListeDurum.Appearance.Options.UseTextOptions = true;
        lblListeDurum.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblListeDurum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblListeDurum.Location = new Point(20, 204);
        lblListeDurum.Name = "lblListeDurum";
        lblListeDurum.Size = new Size(580, 44);
        lblListeDurum.TabIndex = 4;
        // 
        // grpBaglanti
        // 
        grpBaglanti.AppearanceCaption.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Bold);
        grpBaglanti.AppearanceCaption.Options.UseFont = true;
        grpBaglanti.Controls.Add(lblSunucu);
        grpBaglanti.Controls.Add(txtSunucu);
        grpBaglanti.Controls.Add(lblVeritabani);
        grpBaglanti.Controls.Add(cmbVeritabani);
        grpBaglanti.Controls.Add(lblKullanici);
        grpBaglanti.Controls.Add(txtKullanici);
        grpBaglanti.Controls.Add(lblSifre);
        grpBaglanti.Controls.Add(txtSifre);
        grpBaglanti.Controls.Add(lblZamanAsimi);
        grpBaglanti.Controls.Add(spnZamanAsimi);
        grpBaglanti.Controls.Add(btnTestEt);
        grpBaglanti.Controls.Add(lblTestSonuc);
        grpBaglanti.Controls.Add(lblBaglantiAdi);
        grpBaglanti.Controls.Add(txtBaglantiAdi);
        grpBaglanti.Location = new Point(10, 10);
        grpBaglanti.Name = "grpBaglanti";
        grpBaglanti.Size = new Size(620, 486);
        grpBaglanti.TabIndex = 2;
        grpBaglanti.Text = "Veritabanı Bağlantısı";
        // 
        // lblSunucu
        // 
        lblSunucu.Appearance.Font = new Font("Segoe UI", 11F);
        lblSunucu.Appearance.Options.UseFont = true;
        lblSunucu.Location = new Point(20, 42);
        lblSunucu.Name = "lblSunucu";
        lblSunucu.Size = new Size(140, 21);
        lblSunucu.TabIndex = 0;
        lblSunucu.Text = "Sunucu (adres,port)";
        // 
        // txtSunucu
        // 
        txtSunucu.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtSunucu.Location = new Point(20, 68);
        txtSunucu.Name = "txtSunucu";
        txtSunucu.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        txtSunucu.Properties.Appearance.Options.UseFont = true;
        txtSunucu.Properties.AutoHeight = false;
        txtSunucu.Size = new Size(580, 40);
        txtSunucu.TabIndex = 1;
        // 
        // lblVeritabani
        // 
        lblVeritabani.Appearance.Font = new Font("Segoe UI", 11F);
        lblVeritabani.Appearance.Options.UseFont = true;
        lblVeritabani.Location = new Point(20, 124);
        lblVeritabani.Name = "lblVeritabani";
        lblVeritabani.Size = new Size(140, 21);
        lblVeritabani.TabIndex = 2;
        lblVeritabani.Text = "Veritabanı";
        // 
        // cmbVeritabani
        // 
        cmbVeritabani.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbVeritabani.Location = new Point(20, 150);
        cmbVeritabani.Name = "cmbVeritabani";
        cmbVeritabani.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        cmbVeritabani.Properties.Appearance.Options.UseFont = true;
        cmbVeritabani.Properties.AutoHeight = false;
        cmbVeritabani.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        cmbVeritabani.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        cmbVeritabani.Properties.AppearanceDropDown.Options.UseFont = true;
        cmbVeritabani.Properties.DropDownRows = 10;
        cmbVeritabani.Size = new Size(580, 40);
        cmbVeritabani.TabIndex = 3;
        // 
        // lblKullanici
        // 
        lblKullanici.Appearance.Font = new Font("Segoe UI", 11F);
        lblKullanici.Appearance.Options.UseFont = true;
        lblKullanici.Location = new Point(20, 206);
        lblKullanici.Name = "lblKullanici";
        lblKullanici.Size = new Size(140, 21);
        lblKullanici.TabIndex = 4;
        lblKullanici.Text = "Kullanıcı";
        // 
        // txtKullanici
        // 
        txtKullanici.Location = new Point(20, 232);
        txtKullanici.Name = "txtKullanici";
        txtKullanici.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        txtKullanici.Properties.Appearance.Options.UseFont = true;
        txtKullanici.Properties.AutoHeight = false;
        txtKullanici.Size = new Size(280, 40);
        txtKullanici.TabIndex = 5;
        // 
        // lblSifre
        // 
        lblSifre.Appearance.Font = new Font("Segoe UI", 11F);
        lblSifre.Appearance.Options.UseFont = true;
        lblSifre.Location = new Point(320, 206);
        lblSifre.Name = "lblSifre";
        lblSifre.Size = new Size(140, 21);
        lblSifre.TabIndex = 6;
        lblSifre.Text = "Şifre";
        // 
        // txtSifre
        // 
        txtSifre.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtSifre.Location = new Point(320, 232);
        txtSifre.Name = "txtSifre";
        txtSifre.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        txtSifre.Properties.Appearance.Options.UseFont = true;
        txtSifre.Properties.AutoHeight = false;
        txtSifre.Properties.PasswordChar = '●';
        txtSifre.Size = new Size(280, 40);
        txtSifre.TabIndex = 7;
        // 
        // lblZamanAsimi
        // 
        lblZamanAsimi.Appearance.Font = new Font("Segoe UI", 11F);
        lblZamanAsimi.Appearance.Options.UseFont = true;
        lblZamanAsimi.Location = new Point(20, 288);
        lblZamanAsimi.Name = "lblZamanAsimi";
        lblZamanAsimi.Size = new Size(200, 21);
        lblZamanAsimi.TabIndex = 8;
        lblZamanAsimi.Text = "Komut zaman aşımı (sn)";
        // 
        // spnZamanAsimi
        // 
        spnZamanAsimi.EditValue = new decimal(new int[] { 60, 0, 0, 0 });
        spnZamanAsimi.Location = new Point(20, 314);
        spnZamanAsimi.Name = "spnZamanAsimi";
        spnZamanAsimi.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        spnZamanAsimi.Properties.Appearance.Options.UseFont = true;
        spnZamanAsimi.Properties.AutoHeight = false;
        spnZamanAsimi.Properties.IsFloatValue = false;
        spnZamanAsimi.Properties.MaxValue = new decimal(new int[] { 600, 0, 0, 0 });
        spnZamanAsimi.Properties.MinValue = new decimal(new int[] { 5, 0, 0, 0 });
        spnZamanAsimi.Size = new Size(160, 40);
        spnZamanAsimi.TabIndex = 9;
        // 
        // btnTestEt
        // 
        btnTestEt.Appearance.BackColor = Color.FromArgb(100, 149, 237);
        btnTestEt.Appearance.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
        btnTestEt.Appearance.ForeColor = Color.White;
        btnTestEt.Appearance.Options.UseBackColor = true;
        btnTestEt.Appearance.Options.UseFont = true;
        btnTestEt.Appearance.Options.UseForeColor = true;
        btnTestEt.Location = new Point(20, 378);
        btnTestEt.Name = "btnTestEt";
        btnTestEt.Size = new Size(220, 70);
        btnTestEt.TabIndex = 10;
        btnTestEt.Text = "Bağlantıyı Test Et";
        // 
        // lblTestSonuc
        // 
        lblTestSonuc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTestSonuc.Appearance.Font = new Font("Segoe UI", 11F);
        lblTestSonuc.Appearance.Options.UseFont = true;
        lblTestSonuc.Appearance.Options.UseTextOptions = true;
        lblTestSonuc.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        lblTestSonuc.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblTestSonuc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblTestSonuc.Location = new Point(256, 366);
        lblTestSonuc.Name = "lblTestSonuc";
        lblTestSonuc.Size = new Size(344, 104);
        lblTestSonuc.TabIndex = 11;
        // 
        // grpUretim
        // 
        grpUretim.AppearanceCaption.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Bold);
        grpUretim.AppearanceCaption.Options.UseFont = true;
        grpUretim.Controls.Add(lblUretimUyari);
        grpUretim.Controls.Add(lblBelgeSeri);
        grpUretim.Controls.Add(txtBelgeSeri);
        grpUretim.Controls.Add(lblKasaAd);
        grpUretim.Controls.Add(lkpKasa);
        grpUretim.Controls.Add(lblCari);
        grpUretim.Controls.Add(lkpCari);
        grpUretim.Controls.Add(lblProje);
        grpUretim.Controls.Add(lkpProje);
        grpUretim.Location = new Point(650, 10);
        grpUretim.Name = "grpUretim";
        grpUretim.Size = new Size(620, 224);
        grpUretim.TabIndex = 1;
        grpUretim.Text = "Üretim Fişi Sabitleri";
        // 
        // lblUretimUyari
        // 
        lblUretimUyari.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblUretimUyari.Appearance.Font = new Font("Segoe UI", 11F);
        lblUretimUyari.Appearance.ForeColor = Color.DarkOrange;
        lblUretimUyari.Appearance.Options.UseFont = true;
        lblUretimUyari.Appearance.Options.UseForeColor = true;
        lblUretimUyari.Appearance.Options.UseTextOptions = true;
        lblUretimUyari.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblUretimUyari.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblUretimUyari.Location = new Point(20, 36);
        lblUretimUyari.Name = "lblUretimUyari";
        lblUretimUyari.Size = new Size(580, 26);
        lblUretimUyari.TabIndex = 0;
        lblUretimUyari.Text = "Bu değerler ERP kurulumuna özeldir. Emin değilseniz değiştirmeyin.";
        // 
        // lblBelgeSeri
        // 
        lblBelgeSeri.Appearance.Font = new Font("Segoe UI", 11F);
        lblBelgeSeri.Appearance.Options.UseFont = true;
        lblBelgeSeri.Location = new Point(20, 66);
        lblBelgeSeri.Name = "lblBelgeSeri";
        lblBelgeSeri.Size = new Size(140, 21);
        lblBelgeSeri.TabIndex = 1;
        lblBelgeSeri.Text = "Belge serisi";
        // 
        // txtBelgeSeri
        // 
        txtBelgeSeri.Location = new Point(20, 92);
        txtBelgeSeri.Name = "txtBelgeSeri";
        txtBelgeSeri.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        txtBelgeSeri.Properties.Appearance.Options.UseFont = true;
        txtBelgeSeri.Properties.AutoHeight = false;
        txtBelgeSeri.Size = new Size(160, 40);
        txtBelgeSeri.TabIndex = 2;
        // 
        // lblKasaAd
        // 
        lblKasaAd.Appearance.Font = new Font("Segoe UI", 11F);
        lblKasaAd.Appearance.Options.UseFont = true;
        lblKasaAd.Location = new Point(200, 66);
        lblKasaAd.Name = "lblKasaAd";
        lblKasaAd.Size = new Size(140, 21);
        lblKasaAd.TabIndex = 3;
        lblKasaAd.Text = "Kasa";
        // 
        // lkpKasa
        // 
        lkpKasa.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lkpKasa.Location = new Point(200, 92);
        lkpKasa.Name = "lkpKasa";
        lkpKasa.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        lkpKasa.Properties.Appearance.Options.UseFont = true;
        lkpKasa.Properties.AutoHeight = false;
        lkpKasa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        lkpKasa.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        lkpKasa.Properties.AppearanceDropDown.Options.UseFont = true;
        lkpKasa.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Ad", "Ad"), new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Id", "ID", 90) });
        lkpKasa.Properties.DisplayMember = "Ad";
        lkpKasa.Properties.DropDownRows = 10;
        lkpKasa.Properties.NullText = "Seçin...";
        lkpKasa.Properties.PopupWidth = 520;
        lkpKasa.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
        lkpKasa.Properties.ShowFooter = false;
        lkpKasa.Properties.ShowHeader = false;
        lkpKasa.Properties.ValueMember = "Id";
        lkpKasa.Size = new Size(400, 40);
        lkpKasa.TabIndex = 4;
        // 
        // lblCari
        // 
        lblCari.Appearance.Font = new Font("Segoe UI", 11F);
        lblCari.Appearance.Options.UseFont = true;
        lblCari.Location = new Point(20, 140);
        lblCari.Name = "lblCari";
        lblCari.Size = new Size(140, 21);
        lblCari.TabIndex = 5;
        lblCari.Text = "Varsayılan cari";
        // 
        // lkpCari
        // 
        lkpCari.Location = new Point(20, 166);
        lkpCari.Name = "lkpCari";
        lkpCari.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        lkpCari.Properties.Appearance.Options.UseFont = true;
        lkpCari.Properties.AutoHeight = false;
        lkpCari.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        lkpCari.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        lkpCari.Properties.AppearanceDropDown.Options.UseFont = true;
        lkpCari.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Ad", "Ad"), new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Id", "ID", 90) });
        lkpCari.Properties.DisplayMember = "Ad";
        lkpCari.Properties.DropDownRows = 10;
        lkpCari.Properties.NullText = "Seçin...";
        lkpCari.Properties.PopupWidth = 520;
        lkpCari.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
        lkpCari.Properties.ShowFooter = false;
        lkpCari.Properties.ShowHeader = false;
        lkpCari.Properties.ValueMember = "Id";
        lkpCari.Size = new Size(280, 40);
        lkpCari.TabIndex = 6;
        // 
        // lblProje
        // 
        lblProje.Appearance.Font = new Font("Segoe UI", 11F);
        lblProje.Appearance.Options.UseFont = true;
        lblProje.Location = new Point(320, 140);
        lblProje.Name = "lblProje";
        lblProje.Size = new Size(140, 21);
        lblProje.TabIndex = 7;
        lblProje.Text = "Varsayılan proje";
        // 
        // lkpProje
        // 
        lkpProje.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lkpProje.Location = new Point(320, 166);
        lkpProje.Name = "lkpProje";
        lkpProje.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        lkpProje.Properties.Appearance.Options.UseFont = true;
        lkpProje.Properties.AutoHeight = false;
        lkpProje.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        lkpProje.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        lkpProje.Properties.AppearanceDropDown.Options.UseFont = true;
        lkpProje.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Ad", "Ad"), new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Id", "ID", 90) });
        lkpProje.Properties.DisplayMember = "Ad";
        lkpProje.Properties.DropDownRows = 10;
        lkpProje.Properties.NullText = "Seçin...";
        lkpProje.Properties.PopupWidth = 520;
        lkpProje.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
        lkpProje.Properties.ShowFooter = false;
        lkpProje.Properties.ShowHeader = false;
        lkpProje.Properties.ValueMember = "Id";
        lkpProje.Size = new Size(280, 40);
        lkpProje.TabIndex = 8;
        // 
        // grpTeraziDenge
        // 
        grpTeraziDenge.AppearanceCaption.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Bold);
        grpTeraziDenge.AppearanceCaption.Options.UseFont = true;
        grpTeraziDenge.Controls.Add(chkStabil);
        grpTeraziDenge.Controls.Add(lblStabilSure);
        grpTeraziDenge.Controls.Add(spnStabilSure);
        grpTeraziDenge.Controls.Add(lblStabilTolerans);
        grpTeraziDenge.Controls.Add(spnStabilTolerans);
        grpTeraziDenge.Controls.Add(lblMaxAgirlik);
        grpTeraziDenge.Controls.Add(spnMaxAgirlik);
        grpTeraziDenge.Controls.Add(btnTeraziTest);
        grpTeraziDenge.Controls.Add(lblTeraziTest);
        grpTeraziDenge.Location = new Point(650, 10);
        grpTeraziDenge.Name = "grpTeraziDenge";
        grpTeraziDenge.Size = new Size(620, 240);
        grpTeraziDenge.TabIndex = 1;
        grpTeraziDenge.Text = "Denge, Sınır ve Test";
        // 
        // grpTerazi
        // 
        grpTerazi.AppearanceCaption.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Bold);
        grpTerazi.AppearanceCaption.Options.UseFont = true;
        grpTerazi.Controls.Add(lblTeraziBilgi);
        grpTerazi.Controls.Add(chkTeraziAktif);
        grpTerazi.Controls.Add(lblMarka);
        grpTerazi.Controls.Add(cmbMarka);
        grpTerazi.Controls.Add(lblModel);
        grpTerazi.Controls.Add(cmbModel);
        grpTerazi.Controls.Add(lblPort);
        grpTerazi.Controls.Add(cmbPort);
        grpTerazi.Controls.Add(lblBaud);
        grpTerazi.Controls.Add(cmbBaud);
        grpTerazi.Controls.Add(lblParity);
        grpTerazi.Controls.Add(cmbParity);
        grpTerazi.Controls.Add(lblDataBits);
        grpTerazi.Controls.Add(cmbDataBits);
        grpTerazi.Controls.Add(lblStopBits);
        grpTerazi.Controls.Add(cmbStopBits);
        grpTerazi.Location = new Point(10, 10);
        grpTerazi.Name = "grpTerazi";
        grpTerazi.Size = new Size(620, 384);
        grpTerazi.TabIndex = 0;
        grpTerazi.Text = "Terazi (RS232)";
        // 
        // lblTeraziBilgi
        // 
        lblTeraziBilgi.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTeraziBilgi.Appearance.Font = new Font("Segoe UI", 11F);
        lblTeraziBilgi.Appearance.ForeColor = Color.DarkOrange;
        lblTeraziBilgi.Appearance.Options.UseFont = true;
        lblTeraziBilgi.Appearance.Options.UseForeColor = true;
        lblTeraziBilgi.Appearance.Options.UseTextOptions = true;
        lblTeraziBilgi.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblTeraziBilgi.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblTeraziBilgi.Location = new Point(20, 36);
        lblTeraziBilgi.Name = "lblTeraziBilgi";
        lblTeraziBilgi.Size = new Size(580, 44);
        lblTeraziBilgi.TabIndex = 0;
        lblTeraziBilgi.Text = "Terazi açıksa tartımda brüt ağırlık teraziden otomatik gelir. CAS ER JR (S = dengede, U = dengede değil) çıktısı desteklenir.";
        // 
        // chkTeraziAktif
        // 
        chkTeraziAktif.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        chkTeraziAktif.Location = new Point(20, 86);
        chkTeraziAktif.Name = "chkTeraziAktif";
        chkTeraziAktif.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        chkTeraziAktif.Properties.Appearance.Options.UseFont = true;
        chkTeraziAktif.Properties.AutoHeight = false;
        chkTeraziAktif.Properties.Caption = "Terazi kullanılsın";
        chkTeraziAktif.Size = new Size(580, 30);
        chkTeraziAktif.TabIndex = 1;
        // 
        // lblMarka
        // 
        lblMarka.Appearance.Font = new Font("Segoe UI", 11F);
        lblMarka.Appearance.Options.UseFont = true;
        lblMarka.Location = new Point(20, 128);
        lblMarka.Name = "lblMarka";
        lblMarka.Size = new Size(140, 21);
        lblMarka.TabIndex = 2;
        lblMarka.Text = "Marka";
        // 
        // cmbMarka
        // 
        cmbMarka.Location = new Point(20, 154);
        cmbMarka.Name = "cmbMarka";
        cmbMarka.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        cmbMarka.Properties.Appearance.Options.UseFont = true;
        cmbMarka.Properties.AutoHeight = false;
        cmbMarka.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        cmbMarka.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        cmbMarka.Properties.AppearanceDropDown.Options.UseFont = true;
        cmbMarka.Properties.DropDownRows = 10;
        cmbMarka.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        cmbMarka.Size = new Size(280, 40);
        cmbMarka.TabIndex = 3;
        // 
        // lblModel
        // 
        lblModel.Appearance.Font = new Font("Segoe UI", 11F);
        lblModel.Appearance.Options.UseFont = true;
        lblModel.Location = new Point(320, 128);
        lblModel.Name = "lblModel";
        lblModel.Size = new Size(140, 21);
        lblModel.TabIndex = 4;
        lblModel.Text = "Model";
        // 
        // cmbModel
        // 
        cmbModel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbModel.Location = new Point(320, 154);
        cmbModel.Name = "cmbModel";
        cmbModel.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        cmbModel.Properties.Appearance.Options.UseFont = true;
        cmbModel.Properties.AutoHeight = false;
        cmbModel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        cmbModel.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        cmbModel.Properties.AppearanceDropDown.Options.UseFont = true;
        cmbModel.Properties.DropDownRows = 10;
        cmbModel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        cmbModel.Size = new Size(280, 40);
        cmbModel.TabIndex = 5;
        // 
        // lblPort
        // 
        lblPort.Appearance.Font = new Font("Segoe UI", 11F);
        lblPort.Appearance.Options.UseFont = true;
        lblPort.Location = new Point(20, 210);
        lblPort.Name = "lblPort";
        lblPort.Size = new Size(140, 21);
        lblPort.TabIndex = 6;
        lblPort.Text = "Seri port";
        // 
        // cmbPort
        // 
        cmbPort.Location = new Point(20, 236);
        cmbPort.Name = "cmbPort";
        cmbPort.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        cmbPort.Properties.Appearance.Options.UseFont = true;
        cmbPort.Properties.AutoHeight = false;
        cmbPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        cmbPort.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        cmbPort.Properties.AppearanceDropDown.Options.UseFont = true;
        cmbPort.Properties.DropDownRows = 10;
        cmbPort.Size = new Size(280, 40);
        cmbPort.TabIndex = 7;
        // 
        // lblBaud
        // 
        lblBaud.Appearance.Font = new Font("Segoe UI", 11F);
        lblBaud.Appearance.Options.UseFont = true;
        lblBaud.Location = new Point(320, 210);
        lblBaud.Name = "lblBaud";
        lblBaud.Size = new Size(140, 21);
        lblBaud.TabIndex = 8;
        lblBaud.Text = "Baud rate";
        // 
        // cmbBaud
        // 
        cmbBaud.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbBaud.Location = new Point(320, 236);
        cmbBaud.Name = "cmbBaud";
        cmbBaud.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        cmbBaud.Properties.Appearance.Options.UseFont = true;
        cmbBaud.Properties.AutoHeight = false;
        cmbBaud.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        cmbBaud.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        cmbBaud.Properties.AppearanceDropDown.Options.UseFont = true;
        cmbBaud.Properties.DropDownRows = 10;
        cmbBaud.Properties.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
        cmbBaud.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        cmbBaud.Size = new Size(280, 40);
        cmbBaud.TabIndex = 9;
        // 
        // lblParity
        // 
        lblParity.Appearance.Font = new Font("Segoe UI", 11F);
        lblParity.Appearance.Options.UseFont = true;
        lblParity.Location = new Point(20, 292);
        lblParity.Name = "lblParity";
        lblParity.Size = new Size(140, 21);
        lblParity.TabIndex = 10;
        lblParity.Text = "Parity";
        // 
        // cmbParity
        // 
        cmbParity.Location = new Point(20, 318);
        cmbParity.Name = "cmbParity";
        cmbParity.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        cmbParity.Properties.Appearance.Options.UseFont = true;
        cmbParity.Properties.AutoHeight = false;
        cmbParity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        cmbParity.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        cmbParity.Properties.AppearanceDropDown.Options.UseFont = true;
        cmbParity.Properties.DropDownRows = 10;
        cmbParity.Properties.Items.AddRange(new object[] { "None", "Odd", "Even", "Mark", "Space" });
        cmbParity.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        cmbParity.Size = new Size(180, 40);
        cmbParity.TabIndex = 11;
        // 
        // lblDataBits
        // 
        lblDataBits.Appearance.Font = new Font("Segoe UI", 11F);
        lblDataBits.Appearance.Options.UseFont = true;
        lblDataBits.Location = new Point(220, 292);
        lblDataBits.Name = "lblDataBits";
        lblDataBits.Size = new Size(140, 21);
        lblDataBits.TabIndex = 12;
        lblDataBits.Text = "Data bits";
        // 
        // cmbDataBits
        // 
        cmbDataBits.Location = new Point(220, 318);
        cmbDataBits.Name = "cmbDataBits";
        cmbDataBits.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        cmbDataBits.Properties.Appearance.Options.UseFont = true;
        cmbDataBits.Properties.AutoHeight = false;
        cmbDataBits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        cmbDataBits.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        cmbDataBits.Properties.AppearanceDropDown.Options.UseFont = true;
        cmbDataBits.Properties.DropDownRows = 10;
        cmbDataBits.Properties.Items.AddRange(new object[] { "7", "8" });
        cmbDataBits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        cmbDataBits.Size = new Size(180, 40);
        cmbDataBits.TabIndex = 13;
        // 
        // lblStopBits
        // 
        lblStopBits.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblStopBits.Appearance.Font = new Font("Segoe UI", 11F);
        lblStopBits.Appearance.Options.UseFont = true;
        lblStopBits.Location = new Point(420, 292);
        lblStopBits.Name = "lblStopBits";
        lblStopBits.Size = new Size(140, 21);
        lblStopBits.TabIndex = 14;
        lblStopBits.Text = "Stop bits";
        // 
        // cmbStopBits
        // 
        cmbStopBits.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbStopBits.Location = new Point(420, 318);
        cmbStopBits.Name = "cmbStopBits";
        cmbStopBits.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        cmbStopBits.Properties.Appearance.Options.UseFont = true;
        cmbStopBits.Properties.AutoHeight = false;
        cmbStopBits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        cmbStopBits.Properties.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        cmbStopBits.Properties.AppearanceDropDown.Options.UseFont = true;
        cmbStopBits.Properties.DropDownRows = 10;
        cmbStopBits.Properties.Items.AddRange(new object[] { "1", "1.5", "2" });
        cmbStopBits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        cmbStopBits.Size = new Size(180, 40);
        cmbStopBits.TabIndex = 15;
        // 
        // lblDurum
        // 
        lblDurum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        lblDurum.Appearance.Font = new Font("Segoe UI Semibold", 11F, FontStyle.Bold);
        lblDurum.Appearance.ForeColor = Color.Firebrick;
        lblDurum.Appearance.Options.UseFont = true;
        lblDurum.Appearance.Options.UseForeColor = true;
        lblDurum.Appearance.Options.UseTextOptions = true;
        lblDurum.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        lblDurum.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblDurum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblDurum.Location = new Point(40, 624);
        lblDurum.Name = "lblDurum";
        lblDurum.Size = new Size(880, 80);
        lblDurum.TabIndex = 2;
        // 
        // btnVazgec
        // 
        btnVazgec.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnVazgec.Appearance.BackColor = Color.FromArgb(128, 128, 128);
        btnVazgec.Appearance.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
        btnVazgec.Appearance.ForeColor = Color.White;
        btnVazgec.Appearance.Options.UseBackColor = true;
        btnVazgec.Appearance.Options.UseFont = true;
        btnVazgec.Appearance.Options.UseForeColor = true;
        btnVazgec.Location = new Point(970, 624);
        btnVazgec.Name = "btnVazgec";
        btnVazgec.Size = new Size(160, 80);
        btnVazgec.TabIndex = 4;
        btnVazgec.Text = "Vazgeç";
        // 
        // btnKaydet
        // 
        btnKaydet.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnKaydet.Appearance.BackColor = Color.FromArgb(46, 139, 87);
        btnKaydet.Appearance.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
        btnKaydet.Appearance.ForeColor = Color.White;
        btnKaydet.Appearance.Options.UseBackColor = true;
        btnKaydet.Appearance.Options.UseFont = true;
        btnKaydet.Appearance.Options.UseForeColor = true;
        btnKaydet.Location = new Point(1150, 624);
        btnKaydet.Name = "btnKaydet";
        btnKaydet.Size = new Size(160, 80);
        btnKaydet.TabIndex = 3;
        btnKaydet.Text = "Kaydet";
        // 
        // tabHizliTus
        // 
        tabHizliTus.Controls.Add(hizliTusPaneli);
        tabHizliTus.Name = "tabHizliTus";
        tabHizliTus.Size = new Size(1282, 505);
        tabHizliTus.Text = "Hızlı Tuşlar";
        // 
        // hizliTusPaneli
        // 
        hizliTusPaneli.Dock = DockStyle.Fill;
        hizliTusPaneli.Location = new Point(0, 0);
        hizliTusPaneli.Name = "hizliTusPaneli";
        hizliTusPaneli.Size = new Size(1282, 505);
        hizliTusPaneli.TabIndex = 0;
        // 
        // tabNotlar
        // 
        tabNotlar.Controls.Add(notlarPaneli);
        tabNotlar.Name = "tabNotlar";
        tabNotlar.Size = new Size(1282, 505);
        tabNotlar.Text = "Notlar";
        // 
        // notlarPaneli
        // 
        notlarPaneli.Dock = DockStyle.Fill;
        notlarPaneli.Location = new Point(0, 0);
        notlarPaneli.Name = "notlarPaneli";
        notlarPaneli.Size = new Size(1282, 505);
        notlarPaneli.TabIndex = 0;
        // 
        // tabYetkiler
        // 
        tabYetkiler.Controls.Add(yetkilerPaneli);
        tabYetkiler.Name = "tabYetkiler";
        tabYetkiler.Size = new Size(1282, 505);
        tabYetkiler.Text = "Yetkiler";
        // 
        // yetkilerPaneli
        // 
        yetkilerPaneli.Dock = DockStyle.Fill;
        yetkilerPaneli.Location = new Point(0, 0);
        yetkilerPaneli.Name = "yetkilerPaneli";
        yetkilerPaneli.Size = new Size(1282, 505);
        yetkilerPaneli.TabIndex = 0;
        // 
        // tabTasarimlar
        // 
        tabTasarimlar.Controls.Add(tasarimlarPaneli);
        tabTasarimlar.Name = "tabTasarimlar";
        tabTasarimlar.Size = new Size(1282, 505);
        tabTasarimlar.Text = "Tasarımlar";
        // 
        // tasarimlarPaneli
        // 
        tasarimlarPaneli.Dock = DockStyle.Fill;
        tasarimlarPaneli.Location = new Point(0, 0);
        tasarimlarPaneli.Name = "tasarimlarPaneli";
        tasarimlarPaneli.Size = new Size(1282, 505);
        tasarimlarPaneli.TabIndex = 0;
        // 
        // tabLokasyonlar
        // 
        tabLokasyonlar.Controls.Add(lokasyonlarPaneli);
        tabLokasyonlar.Name = "tabLokasyonlar";
        tabLokasyonlar.Size = new Size(1282, 505);
        tabLokasyonlar.Text = "Lokasyonlar";
        // 
        // lokasyonlarPaneli
        // 
        lokasyonlarPaneli.Dock = DockStyle.Fill;
        lokasyonlarPaneli.Location = new Point(0, 0);
        lokasyonlarPaneli.Name = "lokasyonlarPaneli";
        lokasyonlarPaneli.Size = new Size(1282, 505);
        lokasyonlarPaneli.TabIndex = 0;
        // 
        // chkSatirBirlestir
        // 
        chkSatirBirlestir.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        chkSatirBirlestir.Location = new Point(20, 240);
        chkSatirBirlestir.Name = "chkSatirBirlestir";
        chkSatirBirlestir.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        chkSatirBirlestir.Properties.Appearance.Options.UseFont = true;
        chkSatirBirlestir.Properties.AutoHeight = false;
        chkSatirBirlestir.Properties.Caption = "Üretime Başla'da aynı ürünü tek satırda topla";
        chkSatirBirlestir.Size = new Size(580, 34);
        chkSatirBirlestir.TabIndex = 4;
        // 
        // chkAsamaKaydi
        // 
        chkAsamaKaydi.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        chkAsamaKaydi.Location = new Point(20, 284);
        chkAsamaKaydi.Name = "chkAsamaKaydi";
        chkAsamaKaydi.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        chkAsamaKaydi.Properties.Appearance.Options.UseFont = true;
        chkAsamaKaydi.Properties.AutoHeight = false;
        chkAsamaKaydi.Properties.Caption = "Üretim aşamalarını kaydet (RALVANOR 'Üret' tuşu gibi)";
        chkAsamaKaydi.Size = new Size(580, 34);
        chkAsamaKaydi.TabIndex = 5;
        // 
        // lblHedefTolerans
        // 
        lblHedefTolerans.Appearance.Font = new Font("Segoe UI", 14F);
        lblHedefTolerans.Appearance.Options.UseFont = true;
        lblHedefTolerans.Location = new Point(24, 336);
        lblHedefTolerans.Name = "lblHedefTolerans";
        lblHedefTolerans.TabIndex = 6;
        lblHedefTolerans.Text = "Plan hedefinden sapma payı (%)";
        lblHedefTolerans.ToolTip = "Hedeften bu yüzdeden fazla sapan satır ÜRET'te \"Hedeften sapma\" yetkisine sorulur. 0 = her sapmada sorulur.";
        // 
        // spnHedefTolerans
        // 
        spnHedefTolerans.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
        spnHedefTolerans.Location = new Point(330, 330);
        spnHedefTolerans.Name = "spnHedefTolerans";
        spnHedefTolerans.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        spnHedefTolerans.Properties.Appearance.Options.UseFont = true;
        spnHedefTolerans.Properties.AutoHeight = false;
        spnHedefTolerans.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        spnHedefTolerans.Properties.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        spnHedefTolerans.Properties.IsFloatValue = false;
        spnHedefTolerans.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
        spnHedefTolerans.Properties.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        spnHedefTolerans.Size = new Size(120, 40);
        spnHedefTolerans.TabIndex = 7;
        // 
        // chkSipariseGore
        // 
        chkSipariseGore.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        chkSipariseGore.Location = new Point(20, 380);
        chkSipariseGore.Name = "chkSipariseGore";
        chkSipariseGore.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        chkSipariseGore.Properties.Appearance.Options.UseFont = true;
        chkSipariseGore.Properties.AutoHeight = false;
        chkSipariseGore.Properties.Caption = "Siparişe göre üret (alınan sipariş stoktan düşülmez)";
        chkSipariseGore.Size = new Size(580, 34);
        chkSipariseGore.TabIndex = 8;
        chkSipariseGore.ToolTip = "Açık: Üretim Bekleyenler'de alınan sipariş miktarı stok olsa da üretilecek sayılır (taze üretim). Kapalı: lokasyonda stok varsa sipariş stoktan karşılanır.";
        // 
        // chkUretimYazdir
        // 
        chkUretimYazdir.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        chkUretimYazdir.Location = new Point(20, 420);
        chkUretimYazdir.Name = "chkUretimYazdir";
        chkUretimYazdir.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        chkUretimYazdir.Properties.Appearance.Options.UseFont = true;
        chkUretimYazdir.Properties.AutoHeight = false;
        chkUretimYazdir.Properties.Caption = "ÜRET'ten sonra yazdırma penceresini aç (fiş / tepsi etiketi)";
        chkUretimYazdir.Size = new Size(580, 34);
        chkUretimYazdir.TabIndex = 9;
        chkUretimYazdir.ToolTip = "Açık: Üretime Başla'da ÜRET bitince yazdırma penceresi açılır, tasarım seçilip basılır (Kapat = basmadan geç). Kapalı: hiç açılmaz.";
        // 
        // chkBildirimAjani
        // 
        chkBildirimAjani.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        chkBildirimAjani.Location = new Point(20, 460);
        chkBildirimAjani.Name = "chkBildirimAjani";
        chkBildirimAjani.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        chkBildirimAjani.Properties.Appearance.Options.UseFont = true;
        chkBildirimAjani.Properties.AutoHeight = false;
        chkBildirimAjani.Properties.Caption = "Program kapalıyken de bildirim göster (Windows açılınca başlar)";
        chkBildirimAjani.Size = new Size(580, 34);
        chkBildirimAjani.TabIndex = 10;
        chkBildirimAjani.ToolTip = "Açık: Windows oturumu açılınca saatin yanında Üretim12 simgesi durur; şube teslim / talep bildirimleri Üretim12 kapalıyken de sol üstte çıkar. Kapalı: bildirim yalnız Üretim12 açıkken.";
        // 
        // chkBildirimTikla
        // 
        chkBildirimTikla.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        chkBildirimTikla.Location = new Point(44, 500);
        chkBildirimTikla.Name = "chkBildirimTikla";
        chkBildirimTikla.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        chkBildirimTikla.Properties.Appearance.Options.UseFont = true;
        chkBildirimTikla.Properties.AutoHeight = false;
        chkBildirimTikla.Properties.Caption = "Üretim12 kapalıyken bildirime tıklayınca Üretim12'yi aç";
        chkBildirimTikla.Size = new Size(556, 34);
        chkBildirimTikla.TabIndex = 11;
        chkBildirimTikla.ToolTip = "Açık: Üretim12 kapalıyken gelen bildirim kartına dokununca Üretim12 açılır. Kapalı: kart yalnız kapanır. (Üretim12 açıkken kart her zaman yalnız kapanır.)";
        // 
        // btnSpGuncelle
        // 
        btnSpGuncelle.Appearance.BackColor = Color.FromArgb(232, 137, 12);
        btnSpGuncelle.Appearance.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
        btnSpGuncelle.Appearance.ForeColor = Color.White;
        btnSpGuncelle.Appearance.Options.UseBackColor = true;
        btnSpGuncelle.Appearance.Options.UseFont = true;
        btnSpGuncelle.Appearance.Options.UseForeColor = true;
        btnSpGuncelle.Location = new Point(240, 180);
        btnSpGuncelle.Name = "btnSpGuncelle";
        btnSpGuncelle.Size = new Size(200, 70);
        btnSpGuncelle.TabIndex = 4;
        btnSpGuncelle.Text = "Güncelle";
        btnSpGuncelle.Visible = false;
        // 
        // chkStabil
        // 
        chkStabil.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        chkStabil.Location = new Point(20, 42);
        chkStabil.Name = "chkStabil";
        chkStabil.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        chkStabil.Properties.Appearance.Options.UseFont = true;
        chkStabil.Properties.AutoHeight = false;
        chkStabil.Properties.Caption = "Stabil bekle (terazi dengeye gelmeden ağırlığı alma)";
        chkStabil.Size = new Size(580, 34);
        chkStabil.TabIndex = 16;
        // 
        // lblStabilSure
        // 
        lblStabilSure.Appearance.Font = new Font("Segoe UI", 11F);
        lblStabilSure.Appearance.Options.UseFont = true;
        lblStabilSure.Location = new Point(20, 88);
        lblStabilSure.Name = "lblStabilSure";
        lblStabilSure.TabIndex = 17;
        lblStabilSure.Text = "Stabil süresi (ms)";
        // 
        // lblStabilTolerans
        // 
        lblStabilTolerans.Appearance.Font = new Font("Segoe UI", 11F);
        lblStabilTolerans.Appearance.Options.UseFont = true;
        lblStabilTolerans.Location = new Point(220, 88);
        lblStabilTolerans.Name = "lblStabilTolerans";
        lblStabilTolerans.TabIndex = 19;
        lblStabilTolerans.Text = "Tolerans (gram)";
        // 
        // lblMaxAgirlik
        // 
        lblMaxAgirlik.Appearance.Font = new Font("Segoe UI", 11F);
        lblMaxAgirlik.Appearance.Options.UseFont = true;
        lblMaxAgirlik.Location = new Point(420, 88);
        lblMaxAgirlik.Name = "lblMaxAgirlik";
        lblMaxAgirlik.TabIndex = 21;
        lblMaxAgirlik.Text = "Maksimum ağırlık (kg)";
        // 
        // spnStabilSure
        // 
        spnStabilSure.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        spnStabilSure.Location = new Point(20, 114);
        spnStabilSure.Name = "spnStabilSure";
        spnStabilSure.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        spnStabilSure.Properties.Appearance.Options.UseFont = true;
        spnStabilSure.Properties.AutoHeight = false;
        spnStabilSure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        spnStabilSure.Properties.Increment = new decimal(new int[] { 100, 0, 0, 0 });
        spnStabilSure.Properties.IsFloatValue = false;
        spnStabilSure.Properties.MaxValue = new decimal(new int[] { 5000, 0, 0, 0 });
        spnStabilSure.Properties.MinValue = new decimal(new int[] { 100, 0, 0, 0 });
        spnStabilSure.Size = new Size(180, 40);
        spnStabilSure.TabIndex = 18;
        // 
        // spnStabilTolerans
        // 
        spnStabilTolerans.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        spnStabilTolerans.Location = new Point(220, 114);
        spnStabilTolerans.Name = "spnStabilTolerans";
        spnStabilTolerans.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        spnStabilTolerans.Properties.Appearance.Options.UseFont = true;
        spnStabilTolerans.Properties.AutoHeight = false;
        spnStabilTolerans.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        spnStabilTolerans.Properties.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        spnStabilTolerans.Properties.IsFloatValue = false;
        spnStabilTolerans.Properties.MaxValue = new decimal(new int[] { 500, 0, 0, 0 });
        spnStabilTolerans.Properties.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        spnStabilTolerans.Size = new Size(180, 40);
        spnStabilTolerans.TabIndex = 20;
        // 
        // spnMaxAgirlik
        // 
        spnMaxAgirlik.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        spnMaxAgirlik.Location = new Point(420, 114);
        spnMaxAgirlik.Name = "spnMaxAgirlik";
        spnMaxAgirlik.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        spnMaxAgirlik.Properties.Appearance.Options.UseFont = true;
        spnMaxAgirlik.Properties.AutoHeight = false;
        spnMaxAgirlik.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        spnMaxAgirlik.Properties.DisplayFormat.FormatString = "0.###";
        spnMaxAgirlik.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        spnMaxAgirlik.Properties.EditFormat.FormatString = "0.###";
        spnMaxAgirlik.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        spnMaxAgirlik.Properties.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        spnMaxAgirlik.Properties.IsFloatValue = true;
        spnMaxAgirlik.Properties.MaxValue = new decimal(new int[] { 100000, 0, 0, 0 });
        spnMaxAgirlik.Properties.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        spnMaxAgirlik.Size = new Size(180, 40);
        spnMaxAgirlik.TabIndex = 22;
        spnMaxAgirlik.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        // 
        // btnTeraziTest
        // 
        btnTeraziTest.Appearance.BackColor = Color.FromArgb(100, 149, 237);
        btnTeraziTest.Appearance.Font = new Font("Segoe UI", 13F, FontStyle.Bold);
        btnTeraziTest.Appearance.ForeColor = Color.White;
        btnTeraziTest.Appearance.Options.UseBackColor = true;
        btnTeraziTest.Appearance.Options.UseFont = true;
        btnTeraziTest.Appearance.Options.UseForeColor = true;
        btnTeraziTest.Location = new Point(20, 172);
        btnTeraziTest.Name = "btnTeraziTest";
        btnTeraziTest.Size = new Size(200, 48);
        btnTeraziTest.TabIndex = 23;
        btnTeraziTest.Text = "Teraziyi Test Et";
        // 
        // lblTeraziTest
        // 
        lblTeraziTest.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTeraziTest.Appearance.Font = new Font("Segoe UI", 11F);
        lblTeraziTest.Appearance.Options.UseFont = true;
        lblTeraziTest.Appearance.Options.UseTextOptions = true;
        lblTeraziTest.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        lblTeraziTest.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lblTeraziTest.Location = new Point(236, 172);
        lblTeraziTest.Name = "lblTeraziTest";
        lblTeraziTest.Size = new Size(364, 48);
        lblTeraziTest.TabIndex = 24;
        // 
        // lblBaglantiAdi
        // 
        lblBaglantiAdi.Appearance.Font = new Font("Segoe UI", 11F);
        lblBaglantiAdi.Appearance.Options.UseFont = true;
        lblBaglantiAdi.Location = new Point(320, 288);
        lblBaglantiAdi.Name = "lblBaglantiAdi";
        lblBaglantiAdi.TabIndex = 12;
        lblBaglantiAdi.Text = "Bağlantı adı (giriş ekranında görünür)";
        // 
        // txtBaglantiAdi
        // 
        txtBaglantiAdi.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtBaglantiAdi.Location = new Point(320, 314);
        txtBaglantiAdi.Name = "txtBaglantiAdi";
        txtBaglantiAdi.Properties.Appearance.Font = new Font("Segoe UI", 14F);
        txtBaglantiAdi.Properties.Appearance.Options.UseFont = true;
        txtBaglantiAdi.Properties.AutoHeight = false;
        txtBaglantiAdi.Properties.NullValuePrompt = "ör. SUNUCU01-Merkez";
        txtBaglantiAdi.Size = new Size(280, 40);
        txtBaglantiAdi.TabIndex = 13;
        // 
        // AyarlarForm
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1350, 729);
        Controls.Add(lblBaslik);
        Controls.Add(tabAyarlar);
        Controls.Add(lblDurum);
        Controls.Add(btnKaydet);
        Controls.Add(btnVazgec);
        FormBorderStyle = FormBorderStyle.None;
        Name = "AyarlarForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Ayarlar";
        WindowState = FormWindowState.Maximized;
        ((System.ComponentModel.ISupportInitialize)tabAyarlar).EndInit();
        tabAyarlar.ResumeLayout(false);
        tabGenel.ResumeLayout(false);
        tabTerazi.ResumeLayout(false);
        tabGorunum.ResumeLayout(false);
        tabVeritabani.ResumeLayout(false);
        tabHizliTus.ResumeLayout(false);
        tabNotlar.ResumeLayout(false);
        tabYetkiler.ResumeLayout(false);
        tabLokasyonlar.ResumeLayout(false);
        tabTasarimlar.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)grpSp).EndInit();
        grpSp.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)grpGuncelleme).EndInit();
        grpGuncelleme.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)grpGorunum).EndInit();
        grpGorunum.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)cmbTema.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)chkMaliyetGoster.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)grpIstasyon).EndInit();
        grpIstasyon.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)lkpPc.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)lkpLokasyon.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)grpBaglanti).EndInit();
        grpBaglanti.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)txtSunucu.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)cmbVeritabani.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtKullanici.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtSifre.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)spnZamanAsimi.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)grpUretim).EndInit();
        grpUretim.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)txtBelgeSeri.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)lkpKasa.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)lkpCari.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)lkpProje.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)grpTerazi).EndInit();
        grpTerazi.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)grpTeraziDenge).EndInit();
        grpTeraziDenge.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)chkTeraziAktif.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)cmbMarka.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)cmbModel.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)cmbPort.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)cmbBaud.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)cmbParity.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)cmbDataBits.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)cmbStopBits.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)chkSatirBirlestir.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)chkAsamaKaydi.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)spnHedefTolerans.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)chkSipariseGore.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)chkUretimYazdir.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)chkBildirimAjani.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)chkBildirimTikla.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)chkStabil.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)spnStabilSure.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)spnStabilTolerans.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)spnMaxAgirlik.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtBaglantiAdi.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtGuncellemeAdres.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
