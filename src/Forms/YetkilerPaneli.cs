/*
 * Builds a three-grid permission editor: per-operation defaults, a staff list, and the selected
 * person's overrides with the level that results for them. YukleAsync copies the settings into
 * _ayar, fills the default rows, then loads staff asynchronously and focuses a person, which
 * rebuilds the override grid. Cell edits in either editable grid write straight into _ayar, and
 * the text shown in each cell is turned into a level by Coz. Nothing reaches disk until Kaydet,
 * which first commits any open editor and then drops people left with no overrides.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms;

/// <summary>
/// Yetki ve onay ayarları sekmesi.
///
/// Yetkiler İKİ KADEMELİDİR: herkes için varsayılan (bir işlem için tek seçtiğiniz değer) ve onun üstüne
/// kişiye özel istisnalar. Kişiye özel girmediğiniz her işlem varsayılanı miras alır — böylece bir kişinin
/// bir işlemini Serbest yapmak, o işlemin varsayılanı Yasak/Yetkili onayı olan tüm personeli serbest
/// bırakmaz.
/// </summary>
public sealed class YetkilerPaneli : DevExpress.XtraEditors.XtraUserControl
{
    /// <summary>
    /// Combo text meaning "no override"; Coz maps it to null, which removes the person's entry so
    /// the operation inherits the default again.
    /// </summary>
    private const string VarsayilanMetni = "Varsayılan";

    /// <summary>
    /// Null while no staff row is focused; override-grid edits are ignored then.
    /// </summary>
    private long? _seciliCari;

    private IContainer components;
    private PanelControl pnlUst;
    private LabelControl lblBilgi;
    private SimpleButton btnSifre;
    private TableLayoutPanel tablo;
    private GroupControl grpVarsayilan;
    private GridControl grdVarsayilan;
    private GridView gvVarsayilan;
    private RepositoryItemComboBox repSeviye;
    private GridColumn colVarAd;
    private GridColumn colVarSeviye;
    private GridColumn colVarAciklama;
    private GroupControl grpPersonel;
    private GridControl grdPersonel;
    private GridView gvPersonel;
    private GridColumn colPerAd;
    private GridColumn colPerOzel;
    private GroupControl grpKisi;
    private GridControl grdKisi;
    private GridView gvKisi;
    private RepositoryItemComboBox repKisiSeviye;
    private GridColumn colKisiAd;
    private GridColumn colKisiSeviye;
    private GridColumn colKisiGecerli;

    /// <summary>Ayarların kopyası; Kaydet'e kadar diske yazılmaz.</summary>
    private YetkiAyarlari _ayar = new();

    /// <summary>
    /// Row lists bound to the three grids; each is rebuilt from _ayar and is never the source of
    /// truth.
    /// </summary>
    private readonly BindingList<VarsayilanSatiri> _varsayilanlar = new();
    private readonly BindingList<PersonelSatiri> _personel = new();
    private readonly BindingList<KisiSatiri> _kisi = new();

    public YetkilerPaneli()
    {
        InitializeComponent();
        Gorunum.TasarimiUygula(this);

        grdVarsayilan.DataSource = _varsayilanlar;
        grdPersonel.DataSource = _personel;
        grdKisi.DataSource = _kisi;

        // Posting on every selection raises CellValueChanged as soon as a value is picked, not
        // only when the cell loses focus, so _ayar and the "effective" column update immediately.
        repSeviye.SelectedIndexChanged += (_, _) => gvVarsayilan.PostEditor();
        repKisiSeviye.SelectedIndexChanged += (_, _) => gvKisi.PostEditor();

        gvVarsayilan.CellValueChanged += (_, e) =>
        {
            if (gvVarsayilan.GetRow(e.RowHandle) is not VarsayilanSatiri s)
            {
                return;
            }
            // An unrecognised text gives null from Coz, so the built-in default of the operation
            // definition is stored instead.
            _ayar.Varsayilan[s.Islem.ToString()] = Coz(s.Seviye) ?? YetkiTanimi.Bul(s.Islem).Varsayilan;
            // Rebuilt because the selected person's effective levels depend on the default that
            // just changed.
            KisiyiDoldur(); // istisnası yoksa geçerli seviye buradan gelir
        };

        gvPersonel.FocusedRowChanged += (_, _) => PersonelSecildi();

        gvKisi.CellValueChanged += (_, e) =>
        {
            if (gvKisi.GetRow(e.RowHandle) is not KisiSatiri s || _seciliCari is not { } c)
            {
                return;
            }
            var yeni = Coz(s.Seviye);
            KisiSeviyesiAta(c, s.Islem, yeni);
            // The effective level is the person's override, else the stored default, else the
            // definition default. Example: switching to "Varsayılan" while the default is stored
            // as Yasak shows "Yasak".
            s.Gecerli = Metin(yeni ?? (_ayar.Varsayilan.TryGetValue(s.Islem.ToString(), out var v) ? v : YetkiTanimi.Bul(s.Islem).Varsayilan));
            gvKisi.RefreshRow(e.RowHandle);
            OzelSayilariniGuncelle();
        };

        btnSifre.Click += (_, _) =>
        {
            if (SifreForm.SifreDegistir(FindForm()))
            {
                Mesaj.Bilgi(FindForm(), "Ayarlar şifresi değiştirildi.", "Şifre");
            }
        };
    }

    public async Task YukleAsync()
    {
        // Edits stay in this copy until Kaydet writes it.
        _ayar = YetkiService.Kopya();
        BilgiYazisiniGoster();
        _varsayilanlar.Clear();
        foreach (var t in YetkiTanimi.Hepsi)
        {
            _varsayilanlar.Add(new VarsayilanSatiri
            {
                Islem = t.Islem,
                Ad = t.Ad,
                Aciklama = t.Aciklama,
                Seviye = Metin(_ayar.Varsayilan.TryGetValue(t.Islem.ToString(), out var v) ? v : t.Varsayilan)
            });
        }
        KisiyiDoldur();

        // RALVANOR'deki aktif personel; ayarlar dosyasında olup RALVANOR'de artık olmayanlar da listede kalır.
        List<PersonelOzet> personel;
        try
        {
            personel = await YetkiService.AktifPersonelAsync();
        }
        catch (System.Exception ex)
        {
            // Ayarlar ekranı RALVANOR'ye ulaşılamasa bile açılmalı.
            Log.Hata("Yetki", "Personel listesi alınamadı", ex);
            // With an empty list, only people who already have overrides in the settings are
            // listed below.
            personel = [];
            if (!IsDisposed) grpKisi.Text = "Kişiye özel — personel listesi alınamadı: " + ex.Message;
        }
        // The control may have been closed while the await was pending; touching the grids after
        // that is avoided.
        if (IsDisposed)
        {
            return;
        }
        _personel.Clear();
        var gormusCari = new HashSet<long>();
        foreach (var p in personel)
        {
            gormusCari.Add(p.Cari);
            // A blank name is shown by number, e.g. cari 42 becomes "#42".
            _personel.Add(new PersonelSatiri { Cari = p.Cari, Ad = p.Ad.Length > 0 ? p.Ad : $"#{p.Cari}" });
        }
        foreach (var anahtar in _ayar.Personel.Keys)
        {
            // Keys that do not parse as numbers are skipped, and HashSet.Add returns false for
            // people already listed, so each person appears once.
            if (long.TryParse(anahtar, out var cari) && gormusCari.Add(cari))
            {
                _personel.Add(new PersonelSatiri { Cari = cari, Ad = $"#{cari} (RALVANOR'de aktif değil)" });
            }
        }
        OzelSayilariniGuncelle();
        PersonelSecildi();
    }

    /// <summary>Yetki dosyasının mührü bozuksa uyarıyı kalın ve kırmızı gösterir.</summary>
    private void BilgiYazisiniGoster()
    {
        var bozuk = YetkiService.MuhurBozuk;
        // A new Font derived from the current one changes only the style and keeps family and
        // size.
        lblBilgi.Appearance.Font = new Font(lblBilgi.Appearance.Font, bozuk ? FontStyle.Bold : FontStyle.Regular);
        lblBilgi.Appearance.ForeColor = bozuk ? Color.Firebrick : Color.DimGray;
        lblBilgi.Text = bozuk
            ? "⚠ yetkiler.json program dışında değiştirilmiş ya da okunamadı. Şu an fabrika varsayılanları geçerli; yetkileri ayarlayıp Kaydet'e basınca dosya yeniden mühürlenir."
            : "Serbest: yapabilir ve bu işlem için başkasına onay verebilir · Yetkili onayı: işlemde Serbest olan biri PIN'iyle onaylar (yoksa Ayarlar şifresiyle) · Yasak: yapamaz.";
    }

    /// <summary>Açık editörleri kapatır, boş kalan kişi kayıtlarını temizler ve ayarları kaydeder.
    /// Kayıt hataları çağırana fırlatılır.</summary>
    public void Kaydet()
    {
        // Committing open editors fires CellValueChanged, so a value still being edited reaches
        // _ayar before it is saved.
        gvVarsayilan.CloseEditor();
        gvVarsayilan.UpdateCurrentRow();
        gvKisi.CloseEditor();
        gvKisi.UpdateCurrentRow();
        // Keys are copied with ToList first, because removing from the dictionary while
        // enumerating it would throw.
        foreach (var bos in _ayar.Personel.Where(p => p.Value.Count == 0).Select(p => p.Key).ToList())
        {
            _ayar.Personel.Remove(bos);
        }
        YetkiService.Kaydet(_ayar);
        Log.Bilgi("Yetki", "yetkiler.json kaydedildi", new
        {
            Varsayilan = _ayar.Varsayilan.ToDictionary(v => v.Key, v => v.Value.ToString()),
            Kisi = _ayar.Personel.Count
        });
    }

    // ---- kişiye özel tablosu --------------------------------------------------------------------

    private void PersonelSecildi()
    {
        gvKisi.CloseEditor(); // Açık editörün değeri yeni seçilen kişiye yazılmasın.
        var satir = gvPersonel.GetFocusedRow() as PersonelSatiri;
        _seciliCari = satir?.Cari;
        grpKisi.Text = satir is not null ? "Kişiye özel — " + satir.Ad : "Kişiye özel";
        KisiyiDoldur();
    }

    private void KisiyiDoldur()
    {
        // Change notifications are paused while rows are rebuilt, and ResetBindings then refreshes
        // the grid once instead of once per row.
        _kisi.RaiseListChangedEvents = false;
        _kisi.Clear();
        if (_seciliCari is { } cari)
        {
            // istisna stays null when the person has no override entry.
            _ayar.Personel.TryGetValue(YetkiService.Anahtar(cari), out var istisna);
            foreach (var t in YetkiTanimi.Hepsi)
            {
                var varsayilan = _ayar.Varsayilan.TryGetValue(t.Islem.ToString(), out var v) ? v : t.Varsayilan;
                // An override is used only if the person has an entry for this exact operation;
                // otherwise the row shows "Varsayılan".
                var ozel = istisna is not null && istisna.TryGetValue(t.Islem.ToString(), out var o) ? (YetkiSeviyesi?)o : null;
                _kisi.Add(new KisiSatiri
                {
                    Islem = t.Islem,
                    Ad = t.Ad,
                    Seviye = ozel is { } oz ? Metin(oz) : VarsayilanMetni,
                    Gecerli = Metin(ozel ?? varsayilan)
                });
            }
        }
        _kisi.RaiseListChangedEvents = true;
        _kisi.ResetBindings();
        OzelSayilariniGuncelle();
    }

    /// <summary>Kişiye özel istisna satırı ekler/kaldırır. null ise o işlem yeniden varsayılanı
    /// miras alır; boş kalan kişi kayıtları Kaydet'te silinir.</summary>
    private void KisiSeviyesiAta(long cari, YetkiIslemi islem, YetkiSeviyesi? seviye)
    {
        var anahtar = YetkiService.Anahtar(cari);
        // The person's entry is created even when seviye is null, which can leave an empty entry;
        // Kaydet removes those.
        if (!_ayar.Personel.TryGetValue(anahtar, out var istisna))
        {
            _ayar.Personel[anahtar] = istisna = new();
        }
        if (seviye is { } s)
        {
            istisna[islem.ToString()] = s;
        }
        else
        {
            istisna.Remove(islem.ToString());
        }
    }

    private void OzelSayilariniGuncelle()
    {
        foreach (var p in _personel)
        {
            // The "Özel" column shows how many operations this person overrides; people with no
            // entry show 0.
            p.OzelSayisi = _ayar.Personel.TryGetValue(YetkiService.Anahtar(p.Cari), out var x) ? x.Count : 0;
        }
        gvPersonel.RefreshData();
    }

    /// <summary>
    /// Any level other than Serbest or YetkiliOnayi is displayed as "Yasak".
    /// </summary>
    private static string Metin(YetkiSeviyesi s) => s switch
    {
        YetkiSeviyesi.Serbest => "Serbest",
        YetkiSeviyesi.YetkiliOnayi => "Yetkili onayı",
        _ => "Yasak"
    };

    /// <summary>
    /// Inverse of Metin; "Varsayılan" and any other text give null.
    /// </summary>
    private static YetkiSeviyesi? Coz(string metin) => metin switch
    {
        "Serbest" => YetkiSeviyesi.Serbest,
        "Yetkili onayı" => YetkiSeviyesi.YetkiliOnayi,
        "Yasak" => YetkiSeviyesi.Yasak,
        _ => null
    };

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a top strip with the info label and password button, above a one-row table whose
    /// columns take 42, 22 and 36 percent for the defaults, staff and override groups.
    /// </summary>
    private void InitializeComponent()
    {
        pnlUst = new PanelControl();
        lblBilgi = new LabelControl();
        btnSifre = new SimpleButton();
        tablo = new TableLayoutPanel();
        grpVarsayilan = new GroupControl();
        grdVarsayilan = new GridControl();
        gvVarsayilan = new GridView();
        repSeviye = new RepositoryItemComboBox();
        colVarAd = new GridColumn();
        colVarSeviye = new GridColumn();
        colVarAciklama = new GridColumn();
        grpPersonel = new GroupControl();
        grdPersonel = new GridControl();
        gvPersonel = new GridView();
        colPerAd = new GridColumn();
        colPerOzel = new GridColumn();
        grpKisi = new GroupControl();
        grdKisi = new GridControl();
        gvKisi = new GridView();
        repKisiSeviye = new RepositoryItemComboBox();
        colKisiAd = new GridColumn();
        colKisiSeviye = new GridColumn();
        colKisiGecerli = new GridColumn();
        ((ISupportInitialize)pnlUst).BeginInit();
        pnlUst.SuspendLayout();
        ((ISupportInitialize)grpVarsayilan).BeginInit();
        grpVarsayilan.SuspendLayout();
        ((ISupportInitialize)grdVarsayilan).BeginInit();
        ((ISupportInitialize)gvVarsayilan).BeginInit();
        ((ISupportInitialize)repSeviye).BeginInit();
        ((ISupportInitialize)grpPersonel).BeginInit();
        grpPersonel.SuspendLayout();
        ((ISupportInitialize)grdPersonel).BeginInit();
        ((ISupportInitialize)gvPersonel).BeginInit();
        ((ISupportInitialize)grpKisi).BeginInit();
        grpKisi.SuspendLayout();
        ((ISupportInitialize)grdKisi).BeginInit();
        ((ISupportInitialize)gvKisi).BeginInit();
        ((ISupportInitialize)repKisiSeviye).BeginInit();
        tablo.SuspendLayout();
        SuspendLayout();
        //
        // pnlUst
        //
        pnlUst.BorderStyle = BorderStyles.NoBorder;
        pnlUst.Dock = DockStyle.Top;
        pnlUst.Name = "pnlUst";
        pnlUst.Size = new Size(1280, 66);
        pnlUst.Location = new Point(0, 0);
        pnlUst.TabIndex = 1;
        pnlUst.Controls.Add(lblBilgi);
        pnlUst.Controls.Add(btnSifre);
        //
        // lblBilgi
        //
        lblBilgi.Appearance.Font = new Font("Segoe UI", 11F);
        lblBilgi.Appearance.ForeColor = Color.DimGray;
        lblBilgi.Appearance.Options.UseFont = true;
        lblBilgi.Appearance.Options.UseForeColor = true;
        lblBilgi.Appearance.Options.UseTextOptions = true;
        lblBilgi.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        lblBilgi.AutoSizeMode = LabelAutoSizeMode.None;
        lblBilgi.Location = new Point(8, 8);
        lblBilgi.Name = "lblBilgi";
        lblBilgi.Size = new Size(990, 50);
        lblBilgi.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblBilgi.TabIndex = 0;
        //
        // btnSifre
        //
        btnSifre.Appearance.BackColor = Color.FromArgb(128, 128, 128);
        btnSifre.Appearance.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
        btnSifre.Appearance.ForeColor = Color.White;
        btnSifre.Appearance.Options.UseBackColor = true;
        btnSifre.Appearance.Options.UseFont = true;
        btnSifre.Appearance.Options.UseForeColor = true;
        btnSifre.Location = new Point(1012, 8);
        btnSifre.Name = "btnSifre";
        btnSifre.Size = new Size(260, 50);
        btnSifre.Text = "Ayarlar Şifresini Değiştir";
        btnSifre.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnSifre.TabIndex = 1;
        //
        // tablo
        //
        tablo.ColumnCount = 3;
        tablo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 42F));
        tablo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
        tablo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 36F));
        tablo.Controls.Add(grpVarsayilan, 0, 0);
        tablo.Controls.Add(grpPersonel, 1, 0);
        tablo.Controls.Add(grpKisi, 2, 0);
        tablo.Dock = DockStyle.Fill;
        tablo.Location = new Point(0, 66);
        tablo.Name = "tablo";
        tablo.RowCount = 1;
        tablo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tablo.Size = new Size(1280, 494);
        tablo.TabIndex = 0;
        //
        // grpVarsayilan
        //
        grpVarsayilan.AppearanceCaption.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Bold);
        grpVarsayilan.AppearanceCaption.Options.UseFont = true;
        grpVarsayilan.Dock = DockStyle.Fill;
        grpVarsayilan.Name = "grpVarsayilan";
        grpVarsayilan.Text = "Herkes için (varsayılan)";
        grpVarsayilan.Location = new Point(3, 3);
        grpVarsayilan.Size = new Size(531, 488);
        grpVarsayilan.TabIndex = 0;
        grpVarsayilan.Controls.Add(grdVarsayilan);
        //
        // grdVarsayilan
        //
        grdVarsayilan.MainView = gvVarsayilan;
        grdVarsayilan.Name = "grdVarsayilan";
        grdVarsayilan.ViewCollection.AddRange(new BaseView[] { gvVarsayilan });
        grdVarsayilan.Dock = DockStyle.Fill;
        grdVarsayilan.Location = new Point(2, 31);
        grdVarsayilan.RepositoryItems.AddRange(new RepositoryItem[] { repSeviye });
        grdVarsayilan.Size = new Size(527, 455);
        grdVarsayilan.TabIndex = 0;
        //
        // gvVarsayilan
        //
        gvVarsayilan.Columns.AddRange(new GridColumn[] { colVarAd, colVarSeviye, colVarAciklama });
        gvVarsayilan.GridControl = grdVarsayilan;
        gvVarsayilan.Name = "gvVarsayilan";
        gvVarsayilan.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        gvVarsayilan.Appearance.HeaderPanel.Options.UseFont = true;
        gvVarsayilan.Appearance.Row.Font = new Font("Segoe UI", 13F);
        gvVarsayilan.Appearance.Row.Options.UseFont = true;
        gvVarsayilan.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        gvVarsayilan.OptionsBehavior.Editable = false;
        gvVarsayilan.OptionsBehavior.ReadOnly = true;
        gvVarsayilan.OptionsCustomization.AllowGroup = false;
        gvVarsayilan.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvVarsayilan.OptionsView.ShowGroupPanel = false;
        gvVarsayilan.OptionsView.ShowIndicator = false;
        gvVarsayilan.RowHeight = 40;
        gvVarsayilan.OptionsBehavior.Editable = true;
        gvVarsayilan.OptionsBehavior.ReadOnly = false;
        //
        // repSeviye
        //
        repSeviye.Appearance.Font = new Font("Segoe UI", 12F);
        repSeviye.Appearance.Options.UseFont = true;
        repSeviye.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        repSeviye.AppearanceDropDown.Options.UseFont = true;
        repSeviye.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        repSeviye.Items.AddRange(new object[] { "Serbest", "Yetkili onayı", "Yasak" });
        repSeviye.Name = "repSeviye";
        repSeviye.TextEditStyle = TextEditStyles.DisableTextEditor;
        //
        // colVarAd
        //
        colVarAd.Caption = "İşlem";
        colVarAd.FieldName = "Ad";
        colVarAd.Name = "colVarAd";
        colVarAd.Visible = true;
        colVarAd.VisibleIndex = 0;
        colVarAd.Width = 220;
        colVarAd.OptionsColumn.AllowEdit = false;
        //
        // colVarSeviye
        //
        colVarSeviye.Caption = "Seviye";
        colVarSeviye.FieldName = "Seviye";
        colVarSeviye.Name = "colVarSeviye";
        colVarSeviye.Visible = true;
        colVarSeviye.VisibleIndex = 1;
        colVarSeviye.Width = 150;
        colVarSeviye.ColumnEdit = repSeviye;
        //
        // colVarAciklama
        //
        colVarAciklama.Caption = "Açıklama";
        colVarAciklama.FieldName = "Aciklama";
        colVarAciklama.Name = "colVarAciklama";
        colVarAciklama.Visible = true;
        colVarAciklama.VisibleIndex = 2;
        colVarAciklama.Width = 300;
        colVarAciklama.OptionsColumn.AllowEdit = false;
        //
        // grpPersonel
        //
        grpPersonel.AppearanceCaption.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Bold);
        grpPersonel.AppearanceCaption.Options.UseFont = true;
        grpPersonel.Dock = DockStyle.Fill;
        grpPersonel.Name = "grpPersonel";
        grpPersonel.Text = "Personel (RALVANOR)";
        grpPersonel.Location = new Point(540, 3);
        grpPersonel.Size = new Size(275, 488);
        grpPersonel.TabIndex = 1;
        grpPersonel.Controls.Add(grdPersonel);
        //
        // grdPersonel
        //
        grdPersonel.MainView = gvPersonel;
        grdPersonel.Name = "grdPersonel";
        grdPersonel.ViewCollection.AddRange(new BaseView[] { gvPersonel });
        grdPersonel.Dock = DockStyle.Fill;
        grdPersonel.Location = new Point(2, 31);
        grdPersonel.Size = new Size(271, 455);
        grdPersonel.TabIndex = 0;
        //
        // gvPersonel
        //
        gvPersonel.Columns.AddRange(new GridColumn[] { colPerAd, colPerOzel });
        gvPersonel.GridControl = grdPersonel;
        gvPersonel.Name = "gvPersonel";
        gvPersonel.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        gvPersonel.Appearance.HeaderPanel.Options.UseFont = true;
        gvPersonel.Appearance.Row.Font = new Font("Segoe UI", 13F);
        gvPersonel.Appearance.Row.Options.UseFont = true;
        gvPersonel.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        gvPersonel.OptionsBehavior.Editable = false;
        gvPersonel.OptionsBehavior.ReadOnly = true;
        gvPersonel.OptionsCustomization.AllowGroup = false;
        gvPersonel.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvPersonel.OptionsView.ShowGroupPanel = false;
        gvPersonel.OptionsView.ShowIndicator = false;
        gvPersonel.RowHeight = 40;
        //
        // colPerAd
        //
        colPerAd.Caption = "Ad";
        colPerAd.FieldName = "Ad";
        colPerAd.Name = "colPerAd";
        colPerAd.Visible = true;
        colPerAd.VisibleIndex = 0;
        colPerAd.Width = 180;
        //
        // colPerOzel
        //
        colPerOzel.Caption = "Özel";
        colPerOzel.FieldName = "OzelSayisi";
        colPerOzel.Name = "colPerOzel";
        colPerOzel.Visible = true;
        colPerOzel.VisibleIndex = 1;
        colPerOzel.Width = 50;
        //
        // grpKisi
        //
        grpKisi.AppearanceCaption.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Bold);
        grpKisi.AppearanceCaption.Options.UseFont = true;
        grpKisi.Dock = DockStyle.Fill;
        grpKisi.Name = "grpKisi";
        grpKisi.Text = "Kişiye özel";
        grpKisi.Location = new Point(821, 3);
        grpKisi.Size = new Size(456, 488);
        grpKisi.TabIndex = 2;
        grpKisi.Controls.Add(grdKisi);
        //
        // grdKisi
        //
        grdKisi.MainView = gvKisi;
        grdKisi.Name = "grdKisi";
        grdKisi.ViewCollection.AddRange(new BaseView[] { gvKisi });
        grdKisi.Dock = DockStyle.Fill;
        grdKisi.Location = new Point(2, 31);
        grdKisi.RepositoryItems.AddRange(new RepositoryItem[] { repKisiSeviye });
        grdKisi.Size = new Size(452, 455);
        grdKisi.TabIndex = 0;
        //
        // gvKisi
        //
        gvKisi.Columns.AddRange(new GridColumn[] { colKisiAd, colKisiSeviye, colKisiGecerli });
        gvKisi.GridControl = grdKisi;
        gvKisi.Name = "gvKisi";
        gvKisi.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold);
        gvKisi.Appearance.HeaderPanel.Options.UseFont = true;
        gvKisi.Appearance.Row.Font = new Font("Segoe UI", 13F);
        gvKisi.Appearance.Row.Options.UseFont = true;
        gvKisi.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        gvKisi.OptionsBehavior.Editable = false;
        gvKisi.OptionsBehavior.ReadOnly = true;
        gvKisi.OptionsCustomization.AllowGroup = false;
        gvKisi.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvKisi.OptionsView.ShowGroupPanel = false;
        gvKisi.OptionsView.ShowIndicator = false;
        gvKisi.RowHeight = 40;
        gvKisi.OptionsBehavior.Editable = true;
        gvKisi.OptionsBehavior.ReadOnly = false;
        //
        // repKisiSeviye
        //
        repKisiSeviye.Appearance.Font = new Font("Segoe UI", 12F);
        repKisiSeviye.Appearance.Options.UseFont = true;
        repKisiSeviye.AppearanceDropDown.Font = new Font("Segoe UI", 14F);
        repKisiSeviye.AppearanceDropDown.Options.UseFont = true;
        repKisiSeviye.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        repKisiSeviye.Items.AddRange(new object[] { VarsayilanMetni, "Serbest", "Yetkili onayı", "Yasak" });
        repKisiSeviye.Name = "repKisiSeviye";
        repKisiSeviye.TextEditStyle = TextEditStyles.DisableTextEditor;
        //
        // colKisiAd
        //
        colKisiAd.Caption = "İşlem";
        colKisiAd.FieldName = "Ad";
        colKisiAd.Name = "colKisiAd";
        colKisiAd.Visible = true;
        colKisiAd.VisibleIndex = 0;
        colKisiAd.Width = 200;
        colKisiAd.OptionsColumn.AllowEdit = false;
        //
        // colKisiSeviye
        //
        colKisiSeviye.Caption = "Bu kişi için";
        colKisiSeviye.FieldName = "Seviye";
        colKisiSeviye.Name = "colKisiSeviye";
        colKisiSeviye.Visible = true;
        colKisiSeviye.VisibleIndex = 1;
        colKisiSeviye.Width = 140;
        colKisiSeviye.ColumnEdit = repKisiSeviye;
        //
        // colKisiGecerli
        //
        colKisiGecerli.Caption = "Geçerli";
        colKisiGecerli.FieldName = "Gecerli";
        colKisiGecerli.Name = "colKisiGecerli";
        colKisiGecerli.Visible = true;
        colKisiGecerli.VisibleIndex = 2;
        colKisiGecerli.Width = 120;
        colKisiGecerli.OptionsColumn.AllowEdit = false;
        //
        // YetkilerPaneli
        //
        Controls.Add(tablo);
        Controls.Add(pnlUst);
        AutoScaleMode = AutoScaleMode.Inherit;
        Name = "YetkilerPaneli";
        Size = new Size(1280, 560);
        ((ISupportInitialize)pnlUst).EndInit();
        pnlUst.ResumeLayout(false);
        ((ISupportInitialize)grpVarsayilan).EndInit();
        grpVarsayilan.ResumeLayout(false);
        ((ISupportInitialize)grdVarsayilan).EndInit();
        ((ISupportInitialize)gvVarsayilan).EndInit();
        ((ISupportInitialize)repSeviye).EndInit();
        ((ISupportInitialize)grpPersonel).EndInit();
        grpPersonel.ResumeLayout(false);
        ((ISupportInitialize)grdPersonel).EndInit();
        ((ISupportInitialize)gvPersonel).EndInit();
        ((ISupportInitialize)grpKisi).EndInit();
        grpKisi.ResumeLayout(false);
        ((ISupportInitialize)grdKisi).EndInit();
        ((ISupportInitialize)gvKisi).EndInit();
        ((ISupportInitialize)repKisiSeviye).EndInit();
        tablo.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// One row of the defaults grid; Seviye holds display text, which the edit handler converts
    /// with Coz.
    /// </summary>
    private sealed class VarsayilanSatiri
    {
        public YetkiIslemi Islem { get; init; }
        public string Ad { get; init; } = "";
        public string Aciklama { get; init; } = "";
        public string Seviye { get; set; } = "";
    }

    /// <summary>
    /// One staff row; OzelSayisi is recomputed by OzelSayilariniGuncelle rather than edited.
    /// </summary>
    private sealed class PersonelSatiri
    {
        public long Cari { get; init; }
        public int OzelSayisi { get; set; }
        public string Ad { get; init; } = "";
    }

    /// <summary>
    /// One row of the override grid: Seviye is the person's own choice or "Varsayılan", and Gecerli
    /// is the resulting level as text.
    /// </summary>
    private sealed class KisiSatiri
    {
        public YetkiIslemi Islem { get; init; }
        public string Ad { get; init; } = "";
        public string Seviye { get; set; } = VarsayilanMetni;
        public string Gecerli { get; set; } = "";
    }
}
