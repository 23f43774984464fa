/*
 * Loads the saved application settings into editors for the database connection, station and
 * production defaults, the serial-port scale and the appearance, and lets the user list the
 * server's databases before saving. The constructor first builds the controls and their layout. It
 * then fills the fixed lists, wires the events and copies the config values into the editors, and
 * the database, permission and shortcut loads start together once the form is shown. Choosing a
 * theme applies it at once, and closing the form while `_kaydedildi` is still false puts back the
 * theme that was active on opening. The connection string is rebuilt from the saved one plus the
 * edited fields, so keywords the form does not show are kept.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using WelbeVan.Models;
using WelbeVan.Services;
using Microsoft.Data.SqlClient;

namespace WelbeVan.Forms;

/// <summary>
/// Uygulama ayarları: veritabanı bağlantı cümlesi + terazi seri portu.
/// </summary>
public partial class AyarlarForm : XtraForm
{
    /// <summary>
    /// Config source; its current Config is both what the editors are filled from and the base
    /// string that BaglantiCumlesiKur edits.
    /// </summary>
    private readonly IConfigService _ayarlar;
    private bool _listelerYuklendi;

    private IContainer components;
    private LabelControl lblBaslik;
    private XtraTabControl tabAyarlar;
    private XtraTabPage tabGenel;
    private XtraTabPage tabTerazi;
    private XtraTabPage tabGorunum;
    private XtraTabPage tabVeritabani;
    private GroupControl grpSp;
    private LabelControl lblSpAd;
    private LabelControl lblSpDurum;
    private SimpleButton btnSpKontrol;
    private SimpleButton btnSpOlustur;
    private GroupControl grpGorunum;
    private LabelControl lblTema;
    private ComboBoxEdit cmbTema;
    private LabelControl lblTemaBilgi;
    private CheckEdit chkMaliyetGoster;
    private GroupControl grpIstasyon;
    private LabelControl lblPc;
    private LookUpEdit lkpPc;
    private LabelControl lblLokasyon;
    private LookUpEdit lkpLokasyon;
    private LabelControl lblListeDurum;
    private GroupControl grpBaglanti;
    private LabelControl lblSunucu;
    private TextEdit txtSunucu;
    private LabelControl lblVeritabani;
    private ComboBoxEdit cmbVeritabani;
    private LabelControl lblKullanici;
    private TextEdit txtKullanici;
    private LabelControl lblSifre;
    private TextEdit txtSifre;
    private LabelControl lblZamanAsimi;
    private SpinEdit spnZamanAsimi;
    private SimpleButton btnTestEt;
    private LabelControl lblTestSonuc;
    private GroupControl grpUretim;
    private LabelControl lblUretimUyari;
    private LabelControl lblBelgeSeri;
    private TextEdit txtBelgeSeri;
    private LabelControl lblKasaAd;
    private LookUpEdit lkpKasa;
    private LabelControl lblCari;
    private LookUpEdit lkpCari;
    private LabelControl lblProje;
    private LookUpEdit lkpProje;
    private GroupControl grpTerazi;
    private GroupControl grpTeraziDenge;
    private LabelControl lblTeraziBilgi;
    private CheckEdit chkTeraziAktif;
    private LabelControl lblMarka;
    private ComboBoxEdit cmbMarka;
    private LabelControl lblModel;
    private ComboBoxEdit cmbModel;
    private LabelControl lblPort;
    private ComboBoxEdit cmbPort;
    private LabelControl lblBaud;
    private ComboBoxEdit cmbBaud;
    private LabelControl lblParity;
    private ComboBoxEdit cmbParity;
    private LabelControl lblDataBits;
    private ComboBoxEdit cmbDataBits;
    private LabelControl lblStopBits;
    private ComboBoxEdit cmbStopBits;
    private LabelControl lblDurum;
    private SimpleButton btnVazgec;
    private SimpleButton btnKaydet;
    private XtraTabPage tabHizliTus;
    private HizliTusPaneli hizliTusPaneli;
    private XtraTabPage tabNotlar;
    private NotlarPaneli notlarPaneli;
    private XtraTabPage tabYetkiler;
    private YetkilerPaneli yetkilerPaneli;
    private XtraTabPage tabLokasyonlar;
    private LokasyonlarPaneli lokasyonlarPaneli;
    private XtraTabPage tabTasarimlar;
    private TasarimlarPaneli tasarimlarPaneli;
    private CheckEdit chkSatirBirlestir;
    private CheckEdit chkAsamaKaydi;
    private LabelControl lblHedefTolerans;
    private SpinEdit spnHedefTolerans;
    private CheckEdit chkSipariseGore;
    private CheckEdit chkUretimYazdir;
    private CheckEdit chkBildirimAjani;
    private CheckEdit chkBildirimTikla;
    private SimpleButton btnSpGuncelle;
    private CheckEdit chkStabil;
    private LabelControl lblStabilSure;
    private LabelControl lblStabilTolerans;
    private LabelControl lblMaxAgirlik;
    private SpinEdit spnStabilSure;
    private SpinEdit spnStabilTolerans;
    private SpinEdit spnMaxAgirlik;
    private SimpleButton btnTeraziTest;
    private LabelControl lblTeraziTest;
    private LabelControl lblBaglantiAdi;
    private TextEdit txtBaglantiAdi;
    private GroupControl grpGuncelleme;
    private LabelControl lblGuncellemeAdres;
    private TextEdit txtGuncellemeAdres;
    private LabelControl lblGuncellemeBilgi;

    /// <summary>
    /// The designer-friendly constructor simply uses the application-wide config service.
    /// </summary>
    public AyarlarForm()
        : this(AppState.ConfigService)
    {
    }

    /// <summary>Form açılmadan önceki tema; kaydedilmeden kapatılınca geri dönülür.</summary>
    private readonly string _acilistakiTema = UserLookAndFeel.Default.SkinName;

    public AyarlarForm(IConfigService ayarlar)
    {
        _ayarlar = ayarlar;
        // Must run first: every later step reads or wires controls that this call creates.
        InitializeComponent();

        // XtraForm ikonu ShowIcon'dan okumaz, kendi IconOptions nesnesinden okur.
        if (Program.UygulamaIkonu is { } ikon)
        {
            IconOptions.Icon = ikon;
        }

        // Styling is applied before the custom layout and list filling so that they work on the
        // final fonts and sizes.
        Gorunum.TasarimiUygula(this);
        EkraniDoldur();
        // Liste içerikleri yalnız açılışta bir kez hazırlanır.
        ListeleriHazirla();

        OlaylariBagla();
        // Runs after the lists are prepared, so the combo boxes already hold the brand and theme
        // items that the saved values are checked against.
        AlanlariDoldur(_ayarlar.Config);
        notlarPaneli.Yukle();

        // Tasarımlar paneli yalnız ilgili sekme ilk kez seçildiğinde yüklenir.
        var tasarimlarYuklendi = false;
        // Lazy loading: the local flag captured by this closure makes the load happen only on the
        // first visit to the designs tab, and never again.
        tabAyarlar.SelectedPageChanged += (_, _) =>
        {
            // Any other tab, or a later return to this tab, leaves the handler without work.
            if (tasarimlarYuklendi || !ReferenceEquals(tabAyarlar.SelectedTabPage, tabTasarimlar))
            {
                return;
            }

            tasarimlarYuklendi = true;
            tasarimlarPaneli.Yukle();
        };

        // The database-backed loads start only after the window is visible, so a slow server does
        // not delay the form from appearing; all six run concurrently.
        Shown += async (_, _) =>
            await Task.WhenAll(
                ListeleriYukleAsync(AppState.BaglantiFabrikasi),
                VeritabanlariniYukleAsync(),
                SakliYordamiKontrolEtAsync(),
                hizliTusPaneli.YukleAsync(),
                yetkilerPaneli.YukleAsync(),
                lokasyonlarPaneli.YukleAsync()
            );
        btnSpKontrol.Click += async (_, _) => await SakliYordamiKontrolEtAsync();
        btnSpOlustur.Click += async (_, _) => await SakliYordamiOlusturAsync();
        btnTestEt.Click += async (_, _) => await BaglantiyiTestEtAsync();
        btnKaydet.Click += (_, _) => Kaydet();
        // Closing here triggers the FormClosed handler below, which reverts a theme that was only
        // previewed.
        btnVazgec.Click += (_, _) => Close();

        // Kaydedilmeden kapatınca panel açılmadan önceki temaya dönülür.
        FormClosed += (_, _) =>
        {
            // Without a save, the live preview from the theme combo would otherwise stay applied
            // to the whole application.
            if (!_kaydedildi)
            {
                Program.TemayiUygula(_acilistakiTema);
            }
        };
    }

    /// <summary>
    /// Tag that marks the extra refresh button on the database combo, so the ButtonClick handler
    /// can tell it apart from the drop-down button.
    /// </summary>
    private const string VeritabaniYenileEtiketi = "yenile";

    private bool _kaydedildi;

    /// <summary>
    /// Each entry pairs a main group with the groups shown beside it on the same page; the
    /// placement is redone whenever the tab control resizes and once when the form is first shown.
    /// </summary>
    private void EkraniDoldur()
    {
        (GroupControl, GroupControl[])[] sayfalar =
        [
            (grpIstasyon, [grpUretim, grpGuncelleme]),
            (grpBaglanti, [grpSp]),
            (grpTerazi, [grpTeraziDenge]),
            (grpGorunum, []),
        ];

        tabAyarlar.SizeChanged += (_, _) => AyarSayfalariniYerlestir(sayfalar);
        Shown += (_, _) => AyarSayfalariniYerlestir(sayfalar);
    }

    private void OlaylariBagla()
    {
        btnSpGuncelle.Click += async (_, _) => await SakliYordamiGuncelleAsync();
        // One chained assignment keeps both stability spins enabled exactly when waiting for a
        // stable weight is checked.
        chkStabil.CheckedChanged += (_, _) =>
            spnStabilSure.Enabled = spnStabilTolerans.Enabled = chkStabil.Checked;
        btnTeraziTest.Click += async (_, _) => await TeraziyiTestEtAsync();
    }

    private void ListeleriHazirla()
    {
        // Adds a refresh button to the database combo, so the user can list the databases again
        // after changing the server or credentials.
        cmbVeritabani.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Redo)
        {
            Tag = VeritabaniYenileEtiketi,
            ToolTip = "Veritabanı listesini yenile",
        });
        cmbVeritabani.ButtonClick += async (_, e) =>
        {
            // The tag is boxed as object, so Equals compares by value; clicks on the normal
            // drop-down button do not match and are ignored.
            if (Equals(e.Button.Tag, VeritabaniYenileEtiketi))
            {
                await VeritabanlariniYukleAsync();
            }
        };

        TeraziListeleriniHazirla();
        TemaListesiniHazirla();
    }

    /// <summary>En başa eklenir: varsayılan tema — kayıtlı değeri boş metindir.</summary>
    private const string VarsayilanTemaMetni = "(Varsayılan)";

    /// <summary>
    /// Tema listesi, SkinManager'a kayıtlı tüm skin adlarından sıralı olarak doldurulur.
    /// </summary>
    private void TemaListesiniHazirla()
    {
        // Duplicate skin names are removed and the rest are sorted in the current culture's order
        // for the drop-down.
        var skinIsimleri = SkinManager.Default.Skins.Cast<SkinContainer>()
            .Select(s => s.SkinName)
            .Distinct()
            .OrderBy(ad => ad, StringComparer.CurrentCulture)
            .ToList();

        var tema = cmbTema.Properties;
        tema.Items.Clear();
        // The placeholder stays at index 0, and SeciliTema turns it into an empty string when the
        // value is stored.
        tema.Items.Add(VarsayilanTemaMetni);
        tema.Items.AddRange(skinIsimleri);

        // A live preview: every selection change restyles the application at once, even before the
        // form is saved.
        cmbTema.SelectedIndexChanged += (_, _) => Program.TemayiUygula(SeciliTema());
    }

    /// <returns>Varsayılan seçiliyse <see cref="string.Empty"/>, değilse skin adı.</returns>
    private string SeciliTema()
    {
        var metin = cmbTema.Text;
        // For example, "(Varsayılan)" gives "", while any other text is returned unchanged as a
        // skin name.
        return metin == VarsayilanTemaMetni ? "" : metin;
    }

    private void ModelleriDoldur()
    {
        // The typed model is captured before Clear so that it can be kept if the new brand also
        // offers it.
        var secili = cmbModel.Text;
        var model = cmbModel.Properties;
        model.Items.Clear();
        // An unknown or empty brand leaves the model list empty.
        if (TeraziModelleri.TryGetValue(cmbMarka.Text, out var markaModelleri))
        {
            model.Items.AddRange(markaModelleri);
        }

        // Keeps the old model if the new list contains it, otherwise takes the first item, or ""
        // when the brand has no models.
        cmbModel.Text = model.Items.Contains(secili)
            ? secili
            : model.Items.Count > 0 ? (string)model.Items[0] : "";
    }

    private void TeraziListeleriniHazirla()
    {
        cmbMarka.Properties.Items.Clear();
        cmbMarka.Properties.Items.AddRange([.. TeraziModelleri.Keys]);
        cmbMarka.SelectedIndexChanged += (_, _) => ModelleriDoldur();

        cmbPort.Properties.Items.Clear();
        // Ports are read only once, when the form is built; a device plugged in later appears only
        // after the form is opened again.
        cmbPort.Properties.Items.AddRange(SeriPortlar());
    }

    /// <summary>
    /// Bağlı seri portlar (USB-seri dönüştürücüler dahil), Windows kayıt defterinden okunur.
    /// </summary>
    private static string[] SeriPortlar()
    {
        try
        {
            // Each value under this key holds a port name such as COM3 as its data; the value
            // names are not used.
            using var anahtar = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM");
            if (anahtar is null)
            {
                return [];
            }

            // Sorting by length and then by text gives the natural order, so COM2 comes before
            // COM10, whereas a plain text sort would put COM10 first.
            return
            [
                .. anahtar.GetValueNames()
                    .Select(ad => anahtar.GetValue(ad) as string)
                    .Where(port => !string.IsNullOrWhiteSpace(port))
                    .Select(port => port!)
                    .Distinct()
                    .OrderBy(port => port.Length)
                    .ThenBy(port => port),
            ];
        }
        catch (Exception ex)
        {
            // A registry failure leaves the port list empty rather than stopping the form from
            // opening.
            Logging.Log.Uyari("Terazi", "COM port listesi Windows kayıt defterinden okunamadı", ex);
            return [];
        }
    }

    private void AlanlariDoldur(AppConfig c)
    {
        // A string that cannot be parsed gives an empty builder, so the connection fields start
        // blank instead of throwing.
        var baglanti = BaglantiCozumle(c.ConnectionString);
        txtBaglantiAdi.Text = c.BaglantiAdi;
        txtSunucu.Text = baglanti.DataSource;
        cmbVeritabani.Text = baglanti.InitialCatalog;
        // With Windows authentication the user and password boxes stay blank, and
        // BaglantiCumlesiKur reads a blank user as Windows authentication again.
        txtKullanici.Text = baglanti.IntegratedSecurity ? "" : baglanti.UserID;
        txtSifre.Text = baglanti.IntegratedSecurity ? "" : baglanti.Password;
        // The stored timeout is kept within the spin's own range, so a value that is out of range
        // cannot be set on the editor.
        spnZamanAsimi.Value = Math.Clamp(c.KomutZamanAsimi, (int)spnZamanAsimi.Properties.MinValue,
            (int)spnZamanAsimi.Properties.MaxValue);
        txtBelgeSeri.Text = c.BelgeSeri;
        // No list is passed yet, so each lookup holds at most a single "ID n" entry for the saved
        // ID, and the box still shows something.
        SabitListeyiDoldur(lkpKasa, null, c.KasaAd);
        SabitListeyiDoldur(lkpCari, null, c.VarsayilanCari);
        SabitListeyiDoldur(lkpProje, null, c.VarsayilanProje);

        var tr = c.Terazi;
        chkTeraziAktif.Checked = tr.Aktif;
        cmbMarka.Text = tr.Marka;
        // The model list depends on the brand, so it is rebuilt explicitly before the saved model
        // is looked up.
        ModelleriDoldur(); // Marka atanınca model listesi olaydan gelmez; kaydedilmiş modeli doldurmalı
        if (cmbModel.Properties.Items.Contains(tr.Model))
        {
            cmbModel.Text = tr.Model; // Listede yoksa ModelleriDoldur'un ilk öğesi kalır
        }

        cmbPort.Text = tr.SeriPort;
        cmbBaud.Text = tr.BaudRate.ToString(System.Globalization.CultureInfo.InvariantCulture);
        cmbParity.Text = tr.Parity;
        cmbDataBits.Text = tr.DataBits.ToString(System.Globalization.CultureInfo.InvariantCulture);
        cmbStopBits.Text = tr.StopBits;
        chkStabil.Checked = tr.StabilBekle;
        // Out-of-range saved values are clamped into range: for example, a stored 50 ms becomes
        // 100, and 9000 becomes 5000.
        spnStabilSure.Value = Math.Clamp(tr.StabilSureMs, 100, 5000);
        spnStabilTolerans.Value = Math.Clamp(tr.StabilToleransGram, 0, 500);
        spnStabilSure.Enabled = spnStabilTolerans.Enabled = tr.StabilBekle;
        spnMaxAgirlik.Value = Math.Clamp(tr.MaxAgirlikKg, 0, 100000);

        // Skin artık bulunamıyorsa (skin kaldırılmış) varsayılana düşülür.
        cmbTema.Text = cmbTema.Properties.Items.Contains(c.Tema) ? c.Tema : VarsayilanTemaMetni;

        chkMaliyetGoster.Checked = c.ReceteMaliyetGoster;
        chkSatirBirlestir.Checked = c.SatirBirlestir;
        chkAsamaKaydi.Checked = c.AsamaKaydi;
        spnHedefTolerans.Value = c.HedefToleransYuzde;
        chkSipariseGore.Checked = c.SipariseGoreUret;
        chkUretimYazdir.Checked = c.UretimSonrasiYazdir;
        chkBildirimAjani.Checked = c.BildirimAjani;
        chkBildirimTikla.Checked = c.BildirimTiklaAc;
        txtGuncellemeAdres.Text = c.GuncellemeAdresi;
        // Sets the initial state; the handler on the next line then keeps the click option tied to
        // the agent checkbox.
        chkBildirimTikla.Enabled = chkBildirimAjani.Checked;
        chkBildirimAjani.CheckedChanged += (_, _) => chkBildirimTikla.Enabled = chkBildirimAjani.Checked;
    }

    /// <param name="secili">Kayıtlı değer listede yoksa "ID n" (liste verilmişse "ID n (listede yok)")
    /// olarak başa eklenir; böylece LookUpEdit boş kutu göstermez.</param>
    private static void SabitListeyiDoldur(LookUpEdit lkp, List<SecimOgesi>? liste, long secili)
    {
        // When a list is passed, the placeholder is inserted into that same list object; only a
        // null list gets a new empty list.
        var kaynak = liste ?? [];
        // An ID of zero or below means nothing is selected. For example, with secili = 7 and no
        // item whose Id is 7, the entry "ID 7 (listede yok)" is placed first.
        if (secili > 0 && kaynak.All(x => x.Id != secili))
        {
            kaynak.Insert(0, new SecimOgesi
            {
                Id = secili,
                Ad = liste is null ? $"ID {secili}" : $"ID {secili} (listede yok)",
            });
        }

        lkp.Properties.DataSource = kaynak;
        // No selection is shown as null, so the lookup shows its empty state instead of searching
        // for ID 0.
        lkp.EditValue = secili > 0 ? secili : null;
    }

    private static SqlConnectionStringBuilder BaglantiCozumle(string? baglantiCumlesi)
    {
        try
        {
            // A malformed string makes this constructor throw ArgumentException, which the catch
            // below handles.
            return new SqlConnectionStringBuilder(baglantiCumlesi);
        }
        catch (ArgumentException ex)
        {
            Logging.Log.Uyari("Ayarlar", "config.xml'deki bağlantı cümlesi çözümlenemedi", ex);
            return new SqlConnectionStringBuilder();
        }
    }

    private string BaglantiCumlesiKur()
    {
        // Starting from the saved string keeps keywords the form has no field for, such as
        // encryption or pooling options.
        var b = BaglantiCozumle(_ayarlar.Config.ConnectionString);
        b.DataSource = txtSunucu.Text.Trim();
        b.InitialCatalog = cmbVeritabani.Text.Trim();

        var kullanici = txtKullanici.Text.Trim();
        // A blank user is read as Windows authentication.
        if (kullanici.Length == 0)
        {
            // Kullanıcı alanı boşsa Windows kimliğiyle bağlanılır;
            // mevcut ConnectionString'deki IntegratedSecurity=False'un kalmaması gerekir.
            b.IntegratedSecurity = true;
            // Leftover SQL credentials are removed so that they are not saved with a
            // Windows-authentication connection.
            b.Remove("User ID");
            b.Remove("Password");
        }
        else
        {
            b.IntegratedSecurity = false; // Önceki Windows kimlikli ayardan kalan bayrak engel olmasın
            b.UserID = kullanici;
            // The password is not trimmed, because spaces may be part of it.
            b.Password = txtSifre.Text;
        }

        return b.ConnectionString;
    }

    private AppConfig? GeciciBaglantiAyari()
    {
        // Callers receive null after the status message is shown, and must stop there instead of
        // trying to connect.
        if (txtSunucu.Text.Trim().Length == 0 || cmbVeritabani.Text.Trim().Length == 0)
        {
            DurumGoster("Sunucu ve veritabanı adı boş olamaz.", true);
            return null;
        }

        return new AppConfig
        {
            ConnectionString = BaglantiCumlesiKur(),
            KomutZamanAsimi = (int)spnZamanAsimi.Value,
        };
    }

    /// <summary>
    /// Sunucudaki veritabanlarını listeye yükler; seçili ad korunur.
    /// Listeleyemezse operatör adı elle yazabilir.
    /// </summary>
    private async Task VeritabanlariniYukleAsync()
    {
        // Without a server there is nothing to connect to; the message goes to the same label that
        // the connection test uses.
        if (txtSunucu.Text.Trim().Length == 0)
        {
            lblTestSonuc.Appearance.ForeColor = Color.Firebrick;
            lblTestSonuc.Text = "Veritabanlarını listelemek için önce sunucuyu girin.";
            return;
        }

        // Uses the values currently typed in the editors, not the saved config, so the listing
        // reflects unsaved edits.
        var ayar = new AppConfig
        {
            ConnectionString = BaglantiCumlesiKur(),
            KomutZamanAsimi = (int)spnZamanAsimi.Value,
        };
        // The typed name is kept because clearing the items below would otherwise lose the user's
        // choice.
        var secili = cmbVeritabani.Text;

        cmbVeritabani.Properties.NullValuePrompt = "Veritabanları yükleniyor...";
        try
        {
            var veritabanlari = await SunucuService.VeritabanlariAsync(ayar);
            // The form may close while the query is running; its controls must not be touched
            // after disposal.
            if (IsDisposed)
            {
                return;
            }

            // The updates are batched into one repaint, and the finally block calls EndUpdate even
            // if adding the items throws.
            cmbVeritabani.Properties.Items.BeginUpdate();
            try
            {
                cmbVeritabani.Properties.Items.Clear();
                cmbVeritabani.Properties.Items.AddRange(veritabanlari);
            }
            finally
            {
                cmbVeritabani.Properties.Items.EndUpdate();
            }

            // Puts the remembered name back even if it is not in the returned list, so a name
            // typed by hand survives a refresh.
            cmbVeritabani.Text = secili;
            cmbVeritabani.Properties.NullValuePrompt =
                $"{veritabanlari.Count} veritabanı bulundu, seçin";
        }
        catch (Exception ex)
        {
            Logging.Log.Uyari("Ayarlar", "Sunucudaki veritabanı listesi alınamadı", ex);
            if (IsDisposed)
            {
                return;
            }

            cmbVeritabani.Properties.NullValuePrompt = "Liste alınamadı, adı elle yazın";
            lblTestSonuc.Appearance.ForeColor = Color.Firebrick;
            // The line breaks in the exception text are replaced by spaces so the message fits on
            // the single-line label.
            lblTestSonuc.Text = "✖ Veritabanları listelenemedi: " + ex.Message.Replace("\r\n", " ");
        }
    }
}
