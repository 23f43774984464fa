/*
 * Builds a list of product lines for one destination chosen in lkpSube, weighs or counts each
 * line, and turns the list into a document through SevkService. Lines come from open request
 * items, barcode scans, manual product picks and pool parts. The list in _liste is loaded when the
 * form is created and saved by Kaydet after every change, so it survives a restart; it belongs to
 * one destination id and is replaced when another destination is chosen. Each quantity entry is
 * pushed onto _eklemeler so GeriAl can undo the latest one, and Yenile recomputes per-request
 * totals and labels. _hazir blocks destination-change handling while lists load, and _gonderiliyor
 * locks editing while a document is being written.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms;

public partial class SevkForm : XtraForm
{
    private readonly SevkService _servis;
    /// <summary>
    /// Source location id from config; zero or less means none is set, and YukleAsync then disables
    /// the buttons and the lookup.
    /// </summary>
    private readonly long _kaynak;

    /// <summary>
    /// Parameterless constructor: builds the service on the shared connection factory.
    /// </summary>
    public SevkForm() : this(new SevkService(AppState.BaglantiFabrikasi)) { }

    public SevkForm(SevkService servis)
    {
        _servis = servis;
        // The source is read once, so a settings change takes effect only on a new form.
        _kaynak = AppState.Config.VarsayilanLokasyon;
        // InitializeComponent must run first: theming, Gorunum.SeridiSigdir and TuslariSigdir read
        // the designed controls and their bounds.
        InitializeComponent();
        var ikon = Program.UygulamaIkonu; if (ikon != null) IconOptions.Icon = ikon;
        Gorunum.TasarimiUygula(this);
        Gorunum.SeridiSigdir(pnlUst, btnGeri);
        TuslariSigdir();

        // The label shows the configured name only when a source id exists; otherwise it points
        // the user to settings.
        lblKaynak.Text = _kaynak > 0
            ? "Kaynak: " + AppState.Config.VarsayilanLokasyonAdi
            : "Kaynak: istasyon lokasyonu ayarlanmamış (Ayarlar)";

        // Şube lookup'ı: görünen ad, secim = id.
        var lkp = lkpSube.Properties;
        // The lookup's EditValue is SevkSube.Id, a long; SubeDegisiyor, SubeDegistiAsync and
        // SeciliSube all test it with `is long`.
        lkp.DisplayMember = nameof(SevkSube.Gosterim);
        lkp.ValueMember = nameof(SevkSube.Id);
        lkp.Columns.Clear();
        lkp.Columns.Add(new LookUpColumnInfo(nameof(SevkSube.Gosterim), "Şube"));

        // Row colouring handlers are attached once here and read each row on every repaint.
        RenkleriKur();
        // The stock column shows only when the user's level for SevkStokGor is Serbest.
        colStok.Visible = StokGorebilir();

        // Toggling a selection box resets _sonIslenenId, so the next TART / SAY starts over within
        // the new candidate set.
        Gorunum.SecimSutunuKur(gvSevk, colSec, () => { _sonIslenenId = null; Ozetle(); });
        // An empty placeholder list is bound until a destination is chosen; Ozetle then shows
        // "Şube seçin".
        gridSevk.DataSource = new List<SevkSatiri>();
        Ozetle();

        // Loading waits for Shown so the form paints first; YukleAsync catches its own load
        // errors.
        Shown += async (_, _) => await YukleAsync();
        // Changing can cancel the switch; Changed then swaps or reloads the list.
        lkpSube.EditValueChanging += (_, e) => SubeDegisiyor(e);
        lkpSube.EditValueChanged += async (_, _) => await SubeDegistiAsync();

        // A button press is not silent, so an empty result is reported as a warning.
        btnTalepleriGetir.Click += async (_, _) => await TalepleriGetirAsync(sessiz: false);
        btnUrunEkle.Click += (_, _) => UrunEkle();
        btnTart.Click += (_, _) => SiradakiniTart();
        btnMiktar.Click += (_, _) => MiktarDegistir();
        btnGeriAl.Click += (_, _) => GeriAl();
        btnSil.Click += (_, _) => Sil();
        btnTemizle.Click += (_, _) => Temizle();
        btnSevkEt.Click += async (_, _) => await SevkEtAsync();
        btnSevkYazdir.Click += async (_, _) => await SevkEtAsync(yazdir: true);
        btnYoldakiler.Click += async (_, _) => await YoldakileriAcAsync();
        btnHavuz.Click += (_, _) => HavuzdanEkle();
        HavuzYazisi();

        // Double-click weighs or counts the focused row without moving the TART / SAY sequence.
        gvSevk.DoubleClick += (_, _) => TartSecili();
        txtBarkod.KeyDown += async (_, e) =>
        {
            // Only Enter ends a scan; other keys type into the box as usual.
            if (e.KeyCode != Keys.Enter) return;
            e.SuppressKeyPress = true;     // "ding" çalmasın
            await BarkodOkutAsync();
        };
        btnGeri.Click += (_, _) => Close();
        // KeyPreview is set in the designer, so Escape reaches the form even while a child control
        // has focus.
        KeyDown += (_, e) => { if (e.KeyCode == Keys.Escape) Close(); };
    }

    /// <summary>
    /// Loads destinations, products, the display name and last lots, then enables destination
    /// handling.
    /// </summary>
    private async Task YukleAsync()
    {
        // Without a source nothing can be loaded, so the buttons and the lookup stay disabled and
        // _hazir stays false.
        if (_kaynak <= 0)
        {
            Durum("✖ Bu istasyonun lokasyonu ayarlanmamış: Ayarlar > Genel'den istasyon seçin.", Color.Firebrick);
            pnlTuslar.Enabled = lkpSube.Enabled = false;
            return;
        }
        Durum("Şubeler yükleniyor...", Color.DimGray);
        try
        {
            // Both requests start before either is awaited, so they run at the same time.
            var subelerGorevi = _servis.SubelerAsync(_kaynak);
            var urunGorevi = _servis.UrunlerAsync(_kaynak);
            _subeler = await subelerGorevi;
            // A failure here is only logged: _firma stays "" and printing still works.
            try { _firma = await new FirmaService(AppState.BaglantiFabrikasi).TabelaAdiAsync(); }
            catch (Exception ex) { Log.Uyari("Sevk", "Tabela adı alınamadı", ex); }
            _urunler = await urunGorevi;
            // A failure here leaves _sonLot empty, so new lines get an empty lot.
            try { _sonLot = await _servis.SonLotlarAsync(_kaynak); }
            catch (Exception ex) { Log.Uyari("Sevk", "Son lotlar alınamadı", ex); }
        }
        catch (Exception ex)
        {
            Log.Hata("Sevk", "Şube/ürün listesi yüklenemedi", ex, new { Kaynak = _kaynak });
            // The form may have closed during the awaits, so no control is touched after disposal.
            if (IsDisposed) return;
            Durum("✖ Şubeler yüklenemedi: " + ex.Message.Replace("\r\n", " "), Color.Firebrick);
            return;
        }
        if (IsDisposed) return;

        // Binding the data source sets no EditValue, and _hazir is still false, so no change
        // handler runs yet.
        lkpSube.Properties.DataSource = _subeler;
        // Lines restored from a saved list get current stock figures.
        StoklariGuncelle();
        YoldakiYazisi();

        if (_subeler.Count == 0)
            Durum("⚠ Sevk edilecek şube yok: Ayarlar > Lokasyonlar'da satış yeri tanımlayın.", Color.DarkOrange);
        else
            Durum($"{_subeler.Count} şube · {_subeler.Count(s => s.AcikKalem > 0)} şubenin açık talebi var. Şube seçin.", Color.DimGray);

        // A restored list for a destination that is not yet selected is announced but not shown;
        // choosing that destination brings it back.
        if (_liste.SubeId > 0 && _liste.Satirlar.Count > 0)
            Durum($"\"{_liste.SubeAd}\" için {_liste.Satirlar.Count} satırlık liste bekliyor; o şubeyi seçince devam eder.", Color.DarkOrange);

        // Set last, so lookup events raised while loading are ignored.
        _hazir = true;
        txtBarkod.Focus();
    }

    // ---- şube -------------------------------------------------------

    /// <summary>Listede miktar girilmiş satırlar varken şube değişmesin — başka
    /// şubenin talepleriyle karışmasın. Hiç miktar girilmemişse sormadan geçilir.</summary>
    private void SubeDegisiyor(ChangingEventArgs e)
    {
        // Before loading, and while a document is being written, every change passes without a
        // question.
        if (!_hazir || _gonderiliyor) return;
        // Asks only when the new id differs and at least one line has a quantity; refusing sets
        // Cancel and keeps the current destination.
        if (e.NewValue is long yeni && yeni != _liste.SubeId
            && _liste.Satirlar.Any(s => s.Miktar > 0)
            && !Mesaj.Sor(this,
                $"Liste \"{_liste.SubeAd}\" için hazırlanmış ve girilmiş miktarlar var.\r\n\r\n" +
                "Liste temizlenip yeni şubeye geçilsin mi?", "Şube Değiştir"))
            e.Cancel = true;
    }

    private async Task SubeDegistiAsync()
    {
        // Runs only for a long id that is in the loaded list; a cleared lookup does nothing.
        if (!_hazir || lkpSube.EditValue is not long id) return;
        var sube = _subeler.FirstOrDefault(s => s.Id == id);
        if (sube == null) return;

        // Şube değiştiyse liste o şubeye aittir; farklıysa yeni liste açılır.
        if (_liste.SubeId != id)
        {
            _liste = new SevkListesi { SubeId = id, SubeAd = sube.Ad };
            _eklemeler.Clear();
            _sonIslenenId = null;
            Kaydet();
        }
        // Rebinds every time, because _liste may be a new object.
        gridSevk.DataSource = _liste.Satirlar;

        // Boş liste → talepler kendiliğinden gelir.
        if (_liste.Satirlar.Count == 0 && sube.AcikKalem > 0)
            await TalepleriGetirAsync(sessiz: true);
        else
            Ozetle();
        txtBarkod.Focus();
    }

    /// <summary>
    /// Adds open request items for the selected destination; items already in the list are skipped.
    /// </summary>
    private async Task TalepleriGetirAsync(bool sessiz)
    {
        var sube = SeciliSube();
        if (sube == null) { Uyar("Önce şube seçin."); return; }

        List<SevkTalepKalemi> kalemler;
        try { kalemler = await _servis.TalepKalemleriAsync(_kaynak, sube.Id); }
        catch (Exception ex)
        {
            Log.Hata("Sevk", "Talep kalemleri yüklenemedi", ex, new { Kaynak = _kaynak, Sube = sube.Id });
            if (!IsDisposed) Durum("✖ Talepler yüklenemedi: " + ex.Message.Replace("\r\n", " "), Color.Firebrick);
            return;
        }
        if (IsDisposed) return;

        int eklenen = 0;
        // Dedup by TalepDetayId: if 5 items come back and 3 are already in the list, 2 are added
        // and the status says 3 were already there.
        foreach (var k in kalemler.Where(k => _liste.Satirlar.All(s => s.TalepDetayId != k.TalepDetayId)))
        {
            _liste.Satirlar.Add(new SevkSatiri
            {
                StokId = k.StokId, Kod = k.Kod, Urun = k.Ad,
                BirimId = k.BirimId, Birim = k.Birim, Carpan = k.Carpan, Tartili = KgMi(k.Birim),
                TalepDetayId = k.TalepDetayId, TalepId = k.TalepId,
                Tarih = k.Tarih, Personel = k.Personel, TalepKalan = k.Kalan, Stok = k.Stok,
                Lot = _sonLot.GetValueOrDefault(k.StokId, ""),
            });
            eklenen++;
        }
        // The open-item count is set to what the service just returned, so the auto-fetch check in
        // SubeDegistiAsync uses the new value.
        sube.AcikKalem = kalemler.Count;
        Yenile();
        Kaydet();

        // In silent mode an empty result stays quiet; the status line keeps its earlier text.
        if (kalemler.Count == 0)
        {
            if (!sessiz) Uyar(sube.Ad + ": açık talep yok. Ürün Ekle ya da barkodla talepsiz sevk hazırlayabilirsiniz (yetki ister).");
        }
        else
            Durum($"{sube.Ad}: {kalemler.Count} açık talep kalemi" +
                  (eklenen < kalemler.Count ? $" ({kalemler.Count - eklenen} tanesi zaten listede)" : "") + ". Satırı seçip TART / SAY ile girin.",
                  Color.DimGray);
    }

    private void UrunEkle()
    {
        if (SeciliSube() == null) { Uyar("Önce şube seçin."); return; }
        // The picker gets the product list loaded for the source; cancelling or choosing nothing
        // changes nothing.
        using var f = new SevkUrunSecForm(_urunler);
        if (f.ShowDialog(this) != DialogResult.OK || f.Secilen == null) return;
        // An existing line for the product is reused, so it is not listed twice.
        var s = SatiraGit(f.Secilen);
        // Talepsiz ürün de en az bir kez tartılsın/sayılsın.
        TartVeyaSay(s);
    }

    // ---- barkod -----------------------------------------------------

    private async Task BarkodOkutAsync()
    {
        // The box is cleared before the lookup awaits, so the next scan starts in an empty field.
        var barkod = txtBarkod.Text.Trim();
        txtBarkod.Text = "";
        if (barkod.Length == 0) return;
        if (SeciliSube() == null) { Uyar("Önce şube seçin."); return; }

        SevkUrun? urun;
        try { urun = await _servis.BarkodAsync(barkod, _kaynak); }
        catch (Exception ex) { Log.Hata("Sevk", "Barkod aranamadı", ex, new { Barkod = barkod }); Uyar("Barkod aranamadı: " + ex.Message); return; }
        // The form may have closed during the lookup.
        if (IsDisposed) return;
        if (urun == null) { Uyar("Barkod bulunamadı: " + barkod); return; }

        // The line is found or created and focused before any quantity is entered.
        var satir = SatiraGit(urun);

        // Tartılan ürün → tartım ekranı; sayılan ürün → 1'er artar (barkod tabancasıyla hızlı).
        if (satir.Tartili) TartVeyaSay(satir);
        else Ekle(satir, 1);
    }

    /// <summary>Ürünü listede bulur (talepli satır önce) ya da listenin sonuna
    /// yeni talepsiz satır olarak ekler.</summary>
    private SevkSatiri SatiraGit(SevkUrun u)
    {
        // Among lines with the same StokId, a line with a request comes first, because descending
        // order on a bool puts true first.
        var satir = _liste.Satirlar.Where(x => x.StokId == u.StokId).OrderByDescending(x => x.Talepli).FirstOrDefault();
        if (satir == null)
        {
            satir = new SevkSatiri
            {
                StokId = u.StokId, Kod = u.Kod, Urun = u.Ad, BirimId = u.BirimId,
                Birim = u.Birim, Carpan = u.Carpan, Tartili = KgMi(u.Birim), Stok = u.Stok,
                Lot = _sonLot.GetValueOrDefault(u.StokId, ""),
            };
            // A new line has no request fields, and it goes to the end of the list.
            _liste.Satirlar.Add(satir);
            // Yenile runs before Sec so the grid already holds the new row when it is focused.
            Yenile();
        }
        Sec(satir);
        return satir;
    }

    /// <summary>Havuzdan gelen parça için satır: aynı ürünün aynı lottaki satırı ya da
    /// aynı üründe henüz boş bir satır kullanılır; yoksa aynı ürünün talep bilgisiyle
    /// yeni satır açılır.</summary>
    private SevkSatiri HavuzSatiri(SevkUrun u, string lot)
    {
        // Pool matches for the product, lines with a request first.
        var eslesen = _liste.Satirlar.Where(x => x.StokId == u.StokId)
            .OrderByDescending(x => x.Talepli).ToList();

        // A line already carrying this lot is used first; otherwise an untouched line (no
        // quantity, no weighings, no pool usage) is used and takes the lot.
        var satir = eslesen.FirstOrDefault(x => x.Lot == lot)
                    ?? eslesen.FirstOrDefault(x => x.Miktar <= 0 && x.Tartimlar.Count == 0 && x.Havuzdan.Count == 0);
        if (satir != null)
        {
            satir.Lot = lot;
            Sec(satir);
            return satir;
        }

        // Aynı üründeki ilk satırın bilgileriyle devam; yoksa serbest, talepsiz bir satır açılıyor.
        var onceki = eslesen.FirstOrDefault();
        satir = new SevkSatiri
        {
            StokId = u.StokId,
            Kod = onceki?.Kod ?? u.Kod,
            Urun = onceki?.Urun ?? u.Ad,
            BirimId = onceki?.BirimId ?? u.BirimId,
            Birim = onceki?.Birim ?? u.Birim,
            Carpan = onceki?.Carpan ?? u.Carpan,
            Tartili = onceki?.Tartili ?? KgMi(u.Birim),
            Stok = onceki?.Stok ?? u.Stok,
            TalepDetayId = onceki?.TalepDetayId ?? 0,
            TalepId = onceki?.TalepId ?? 0,
            TalepKalan = onceki?.TalepKalan,
            Tarih = onceki?.Tarih ?? DateTime.Now,
            Personel = onceki?.Personel ?? "",
            Lot = lot,
        };
        // Aynı ürünün son satırının hemen altına; ürün listede yoksa sona.
        var sonEslesen = eslesen.LastOrDefault();
        // Inserted after the last line of the same product: in [A, B, A, C] a new A line goes to
        // index 3.
        var konum = sonEslesen == null ? _liste.Satirlar.Count : _liste.Satirlar.IndexOf(sonEslesen) + 1;
        _liste.Satirlar.Insert(konum, satir);
        Yenile();
        Sec(satir);
        return satir;
    }

    /// <summary>
    /// Weighs or counts the focused row; an empty grid only warns.
    /// </summary>
    private void TartSecili()
    {
        var s = SeciliSatir();
        if (s == null) { Uyar("Önce listeden bir satır seçin."); return; }
        TartVeyaSay(s);
    }

    /// <summary>Satırlar sırayla tartılır/sayılır: seçili satır varsa yalnız onlar,
    /// yoksa tüm liste dolaşılır. Sıra bitince bir daha basınca baştan başlar.</summary>
    private void SiradakiniTart()
    {
        // Pressing during sending does nothing, not even a warning.
        if (_gonderiliyor) return;
        var aday = Adaylar();
        if (aday.Count == 0) { Uyar("Liste boş: önce Talepleri Getir ya da Ürün Ekle."); return; }

        // The next line is found within the candidates, which are the ticked rows or else the
        // whole list.
        var siradaki = Siradaki(aday);
        if (siradaki == null)
        {
            // Sıra bitti; bir daha basınca baştan başlasın.
            _sonIslenenId = null;
            Durum("Sıra bitti; bir daha basınca baştan başlanır.", Color.SeaGreen);
            // The end of the sequence wraps: the marker is cleared, and the next press starts from
            // the first unfilled candidate.
            Sec(aday[0]);
            return;
        }
        Sec(siradaki);
        // Cancelling leaves _sonIslenenId as it was, so the next press offers the same line again.
        if (!TartVeyaSay(siradaki)) return;    // vazgeçildi: sıra aynı satırda bekler
        _sonIslenenId = siradaki.Id;

        // Tartım bitince bir sonraki öğe otomatik gösterilsin.
        var sonraki = Siradaki(Adaylar());
        if (sonraki != null)
        {
            Sec(sonraki);
            Durum("Sıradaki: " + sonraki.Urun + (sonraki.Personel.Length > 0 ? " (" + sonraki.Personel + ")" : ""), Color.DimGray);
        }
        else
        {
            Durum("Sıra bitti. Kontrol edip SEVK ET'e basın.", Color.SeaGreen);
            // The sound plays only when this entry finished the sequence.
            Ses.Bildirim();
        }
    }

    /// <summary>
    /// Returns copies, so later edits to _liste do not change a candidate list being walked.
    /// </summary>
    private List<SevkSatiri> Adaylar()
    {
        var secililer = _liste.Satirlar.Where(x => x.Secili).ToList();
        return secililer.Count > 0 ? secililer : _liste.Satirlar.ToList();
    }

    /// <summary>
    /// Precondition: aday is not empty, because the fallback reads aday[0].
    /// </summary>
    private SevkSatiri? Siradaki(List<SevkSatiri> aday)
    {
        // The marker counts only if it is in the current candidates; an unticked or deleted line
        // gives -1.
        int i = _sonIslenenId == null ? -1 : aday.FindIndex(x => x.Id == _sonIslenenId);
        if (i >= 0)
            return i + 1 < aday.Count ? aday[i + 1] : null;
        // İşlenmemiş satırların başladığı yer: listede miktarı yazılmayanın 1. satırı.
        return aday.FirstOrDefault(x => x.Miktar <= 0) ?? aday[0];
    }

    /// <summary>Tartımı/miktarı girdirir; false → vazgeçildi.</summary>
    private bool TartVeyaSay(SevkSatiri s)
    {
        // Returns false while sending, so the TART / SAY sequence does not advance.
        if (_gonderiliyor) return false;     // sevk sürerken düzenleme kilitli
        if (s.Tartili)
        {
            // The weighing dialog starts at 0 and offers the tare presets from the quick-key
            // settings.
            using var t = new TartimForm(Baslik(s), 0m, _tusAyari.Daralar);
            // A net weight of zero or less counts as cancelling, as does closing the dialog.
            if (t.ShowDialog(this) != DialogResult.OK || t.Net <= 0) return false;
            Ekle(s, t.Net, tartim: true);
        }
        else
        {
            // Count lines ask for a number in the line's unit; zero or less also counts as
            // cancelling.
            using var g = new SayiGirisForm("Adet", Baslik(s) + "\r\nKaç " + s.Birim + "?");
            if (g.ShowDialog(this) != DialogResult.OK || g.Deger <= 0) return false;
            Ekle(s, g.Deger);
        }
        return true;
    }

    /// <summary>Satıra miktar ekler; geri alınabilmesi için girişi yığına yazar.</summary>
    private void Ekle(SevkSatiri s, decimal miktar, bool tartim = false, string? havuzParcasi = null)
    {
        // Only weighings are kept in Tartimlar; counts add to Miktar alone.
        if (tartim) s.Tartimlar.Add(miktar);
        // A pool part records its id and amount, so the list's usage can be subtracted from the
        // pool and the pool can be reduced after sending.
        if (havuzParcasi != null) s.Havuzdan.Add(new HavuzKullanimi { ParcaId = havuzParcasi, Miktar = miktar });
        s.Miktar += miktar;
        // Each entry is pushed with the line id, the amount and whether it was weighed; GeriAl
        // pops it in reverse order.
        _eklemeler.Push((s.Id, miktar, tartim));
        Yenile();
        Sec(s);
        // Saved on every entry, so a crash loses at most the entry in progress.
        Kaydet();
    }

    private string Baslik(SevkSatiri s)
    {
        // Weighed lines use the kg format; count lines use up to 3 decimals.
        string Yaz(decimal d) => s.Tartili ? Sayi.Kg(d) : Sayi.Yaz(d, 3);
        // The dialog title shows the remaining request only for lines that have one.
        return s.TalepKalan != null
            ? $"{s.Urun}  —  talep {Yaz(s.TalepKalan.Value)}, girilen {Yaz(s.Miktar)} {s.Birim}"
            : $"{s.Urun}  —  girilen {Yaz(s.Miktar)} {s.Birim}";
    }

    private void MiktarDegistir()
    {
        // Sending and an empty focus give the same warning.
        if (_gonderiliyor || SeciliSatir() is not { } s)
        { Uyar("Önce listeden bir satır seçin."); return; }
        // Tartımı olan, tartılan ve sayılan satır ayrı yetkiyle değiştirilir.
        var islem = s.Tartimlar.Count > 0 ? YetkiIslemi.TartilanMiktarDegistir : s.Tartili ? YetkiIslemi.ElleMiktarKg : YetkiIslemi.ElleMiktarAdet;
        if (!Yetki.Iste(this, islem, $"{s.Urun}: {Sayi.Yaz(s.Miktar, 3)} {s.Birim}"))
            return;
        using var f = new SayiGirisForm("Miktar", Baslik(s) + "\r\nGönderilecek " + s.Birim + "?", s.Miktar, s.Tartili);
        if (f.ShowDialog(this) != DialogResult.OK) return;
        Log.Bilgi("Sevk", "Miktar elle değiştirildi", new { s.Urun, Eski = s.Miktar, Yeni = f.Deger, s.Tartimlar.Count });
        // Negative input is clamped to 0, and the manual amount replaces all weighings and pool
        // usage of the line.
        s.Miktar = Math.Max(0, f.Deger);
        s.Tartimlar.Clear();     // elle girilen miktar artık tartımlardan gelmiyor
        // Pool usage is cleared as well, so none of this line's parts is subtracted from the pool
        // after sending.
        s.Havuzdan.Clear();
        Yenile();
        Kaydet();
    }

    /// <summary>Son eklenen tartım/miktar geri alınır.</summary>
    private void GeriAl()
    {
        // Undoes the newest entry that still applies to the list.
        if (_gonderiliyor) return;

        // Satırı silinmiş ya da miktarı sonradan elle azaltılmış girişler atlanır.
        while (_eklemeler.Count > 0)
        {
            // Peek rather than Pop, so a refused permission leaves the entry on the stack for a
            // later try.
            var (id, miktar, tartim) = _eklemeler.Peek();
            var s = _liste.Satirlar.FirstOrDefault(x => x.Id == id);
            // Entries for deleted lines, or larger than the line's current amount (for example
            // after a manual reduction), are dropped and the loop moves on.
            if (s == null || s.Miktar < miktar) { _eklemeler.Pop(); continue; }
            // Undoing a weighing needs TartimGeriAl permission; undoing a count needs none.
            if (tartim && !Yetki.Iste(this, YetkiIslemi.TartimGeriAl,
                    $"{s.Urun}: {Sayi.Kg(miktar)} {s.Birim}")) return;
            _eklemeler.Pop();
            s.Miktar -= miktar;
            if (tartim)
            {
                // The last weighing of equal value is removed: with weighings [2.5, 3, 2.5],
                // undoing 2.5 leaves [2.5, 3].
                int i = s.Tartimlar.LastIndexOf(miktar);
                if (i >= 0) s.Tartimlar.RemoveAt(i);
            }
            // Pool usage is found by amount, so a manual count equal to a pool part's amount also
            // removes that part's usage.
            int h = s.Havuzdan.FindLastIndex(x => x.Miktar == miktar);
            if (h >= 0) s.Havuzdan.RemoveAt(h);
            Yenile();
            Sec(s);
            Kaydet();
            return;
        }
        Uyar("Geri alınacak giriş yok.");
    }

    /// <summary>
    /// Removes the focused line; its undo entries stay but are skipped later, because the id no
    /// longer matches.
    /// </summary>
    private void Sil()
    {
        if (_gonderiliyor || SeciliSatir() is not { } s)
        { Uyar("Önce listeden bir satır seçin."); return; }
        // Weighed lines need TartiliSatirSil permission; counted lines with a quantity ask for
        // confirmation; empty lines go without asking.
        if (s.Tartimlar.Count > 0 && !Yetki.Iste(this, YetkiIslemi.TartiliSatirSil, $"{s.Urun}: {Sayi.Kg(s.Miktar)} {s.Birim}"))
            return;
        if (s.Tartimlar.Count == 0 && s.Miktar > 0
            && !Mesaj.Sor(this, s.Urun + " satırı silinsin mi?", "Sil"))
            return;
        _liste.Satirlar.Remove(s);
        Yenile();
        Kaydet();
    }

    private void Temizle()
    {
        // An empty list, or sending in progress, is a silent no-op.
        if (_gonderiliyor || _liste.Satirlar.Count == 0) return;
        if (SeciliSube() == null) { Uyar("Önce şube seçin."); return; }
        // Permission is needed only if some line has weighings, and a confirmation is asked in any
        // case.
        if (_liste.Satirlar.Any(s => s.Tartimlar.Count > 0)
            && !Yetki.Iste(this, YetkiIslemi.TartiliSatirSil, "Sevk listesindeki tüm satırlar (tartılmış satır var)")) return;
        if (!Mesaj.Sor(this, "Sevk listesi temizlensin mi?", "Temizle")) return;
        // The destination and the list object stay; only the lines, the undo stack and the
        // sequence marker are reset.
        _liste.Satirlar.Clear();
        _eklemeler.Clear();
        _sonIslenenId = null;
        Yenile();
        Kaydet();
    }

    /// <summary>Yazdırma formuna verilen belge: fiş sonucu, şube ve gönderilen satırlar.</summary>
    private SevkBelgesi Belge(SevkSonuc sonuc, SevkSube sube, List<SevkSatiri> gidecek) =>
        new()
        {
            BelgeNo = sonuc.BelgeNo, Tarih = DateTime.Now,
            Firma = _firma, Kaynak = AppState.Config.VarsayilanLokasyonAdi, Sube = sube.Ad,
            Personel = AppState.Kullanici?.AdSoyad ?? "", Toplam = sonuc.Toplam,
            Satirlar = gidecek.Select(s => new SevkBelgeSatiri
            {
                Kod = s.Kod, Urun = s.Urun, Birim = s.Birim, Tartili = s.Tartili,
                Miktar = s.Miktar, Tartimlar = s.Tartimlar.ToList(),
                TalepEden = s.Personel,
                Lot = s.Lot,
            }).ToList(),
        };

    /// <summary>
    /// Checks run in order: unrequested lines, over request, over stock, then a final confirmation;
    /// refusing any step returns with the list unchanged.
    /// </summary>
    private async Task SevkEtAsync(bool yazdir = false)
    {
        if (_gonderiliyor) return;
        var sube = SeciliSube();
        if (sube == null) { Uyar("Önce şube seçin."); return; }

        // Lines with no quantity are not sent; after success they disappear with the replaced
        // list.
        var gidecek = _liste.Satirlar.Where(s => s.Miktar > 0).ToList();
        if (gidecek.Count == 0) { Uyar("Gönderilecek miktar yok: satırları TART / SAY ile girin."); return; }

        // Talepsiz ürün yetki ister.
        var talepsiz = gidecek.Where(s => !s.Talepli).ToList();
        if (talepsiz.Count > 0 && !Yetki.Iste(this, YetkiIslemi.TalepsizSevk,
                sube.Ad + " şubesinin talebi olmayan ürünler:\r\n" + string.Join("\r\n", talepsiz.Select(KalemSatiri))))
            return;

        // Talepten fazla gönderim yetki ister.
        var talepFazlasi = gidecek.Where(s => s.Talepli).GroupBy(s => s.TalepDetayId)
            .Select(g => (Satir: g.First(), Toplam: g.Sum(s => s.Miktar)))
            .Where(x => x.Satir.TalepKalan is { } kalan && x.Toplam > kalan)
            .ToList();
        if (talepFazlasi.Count > 0 && !Yetki.Iste(this, YetkiIslemi.TalepFazlasiSevk,
                "Talepten fazla gönderilecekler:\r\n" + string.Join("\r\n", talepFazlasi.Select(x =>
                    $"• {x.Satir.Urun}: talep {Sayi.Yaz(x.Satir.TalepKalan.GetValueOrDefault(), 3)}, gönderilen {Sayi.Yaz(x.Toplam, 3)} {x.Satir.Birim}"))))
            return;

        // Stoktan fazla gönderim yetki ister.
        var stokFazlasi = gidecek.GroupBy(s => s.StokId)
            .Select(g => (Urun: g.First().Urun, Birim: g.First().Birim, Miktar: g.Sum(s => s.Miktar), Stok: g.First().Stok))
            .Where(x => x.Miktar > x.Stok)
            .ToList();
        if (stokFazlasi.Count > 0 && !Yetki.Iste(this, YetkiIslemi.EksiStokSevk,
                AppState.Config.VarsayilanLokasyonAdi + " stoğundan fazla gönderilecekler:\r\n" + string.Join("\r\n", stokFazlasi.Select(x =>
                    $"• {x.Urun}: stok {Sayi.Yaz(x.Stok, 3)}, gönderilen {Sayi.Yaz(x.Miktar, 3)} {x.Birim}"))))
            return;

        // The count of unfilled lines, shown in the confirmation because they will be dropped.
        int silinecek = _liste.Satirlar.Count - gidecek.Count;
        if (!Mesaj.Sor(this,
            $"{sube.Ad} şubesine {gidecek.Count} kalem gönderilsin mi?\r\n\r\n" +
            string.Join("\r\n", gidecek.Select(KalemSatiri)) +
            (silinecek > 0 ? $"\r\n\r\n{silinecek} satırın miktarı girilmedi; onlar gönderilmez (listeden silinir)." : ""),
            "Sevk Et")) return;

        // Locking comes before the first await, so a second click or an edit cannot start during
        // the write.
        _gonderiliyor = true;
        pnlTuslar.Enabled = false;
        Durum("Sevk fişi yazılıyor...", Color.DimGray);
        // The list's operation code identifies this list, both for the earlier-document check and
        // as the document's note.
        var kod = _liste.IslemKodu;
        try
        {
            // Bu listenin işlem koduyla daha önce fiş kesilmişse tekrar kesilmez;
            // aynı mal iki kez şubeye gönderilmesin.
            var oncekiBelge = await _servis.DahaOnceKesilenBelgeAsync(kod);
            SevkSonuc sonuc;
            if (!string.IsNullOrEmpty(oncekiBelge))
            {
                Log.Uyari("Sevk", "Bu liste daha önce fişe dönüşmüş, tekrar kesilmedi", null, new { Kod = kod, Belge = oncekiBelge });
                // A repeated send reuses the earlier number and sets Tekrar; Toplam is not filled,
                // which is why the message for this case does not show it.
                sonuc = new SevkSonuc { BelgeNo = oncekiBelge, Tekrar = true };
            }
            else
                sonuc = await _servis.FisOlusturAsync(_kaynak, sube.Id, gidecek, "[" + kod + "]", kod);
            Log.Bilgi("Sevk", "Sevk fişi kesildi", new
            {
                sonuc.FisId, sonuc.BelgeNo, sonuc.Tekrar,
                SrcLokasyon = _kaynak, DestShube = sube.Id, Kod = kod,
                Satirlar = gidecek.Select(s => new { s.StokId, s.Urun, s.Miktar, s.Birim, s.TalepDetayId, s.Tartimlar.Count }),
            });

            // Havuzdan gelen parçalar: sevk edilen miktar havuzdan düşülür.
            var havuzdan = gidecek.SelectMany(s => s.Havuzdan).ToList();
            // A failure to reduce the pool does not undo the document; the user is told to remove
            // the parts by hand.
            if (havuzdan.Count > 0)
            {
                try { SevkHavuzService.Dus(havuzdan); }
                catch (Exception hex)
                {
                    Log.Hata("Sevk", "Sevk edilen parçalar havuzdan düşülemedi", hex, new { havuzdan });
                    Mesaj.Hata(this,
                        "Sevk fişi kesildi ama gönderilen parçalar sevk havuzundan düşülemedi.\r\n" +
                        "Sevk Havuzu'nda bu parçaları elle silin (Havuzdan Sil).",
                        "Sevk Havuzu");
                }
            }

            // Liste fişe dönüştü.
            _liste = new SevkListesi { SubeId = sube.Id, SubeAd = sube.Ad };
            _eklemeler.Clear();
            _sonIslenenId = null;
            gridSevk.DataSource = _liste.Satirlar;
            Kaydet();
            Yenile();
            // The success sound plays only for a newly written document.
            if (!sonuc.Tekrar) Ses.Basari();
            Durum("✔ " + sonuc.BelgeNo + " → " + sube.Ad, Color.SeaGreen);
            if (yazdir)
            {
                // gidecek was captured before the list was replaced, so the printout lists exactly
                // what was sent.
                using var y = new SevkYazdirForm(Belge(sonuc, sube, gidecek));
                y.ShowDialog(this);
            }
            else
                Mesaj.Bilgi(this,
                    (sonuc.Tekrar ? "Bu liste daha önce " + sonuc.BelgeNo + " numarasıyla gönderilmiş; tekrar kesilmedi."
                     : $"{sube.Ad} şubesine sevk fişi kesildi: {sonuc.BelgeNo}\r\n" +
                       $"Toplam {sonuc.Toplam:#,0.00} TL (KDV dahil)\r\n\r\n" +
                       "Mal yolda görünür; şube teslim alınca onaylanır."),
                    "Sevk Et");
        }
        catch (Exception ex)
        {
            // On failure the list is kept with the same operation code, so a retry goes through
            // the same earlier-document check.
            Log.Hata("Sevk", "Sevk fişi kesilemedi", ex, new { Kaynak = _kaynak, Sube = sube.Id, Kod = kod });
            if (!IsDisposed)
            {
                Durum("✖ Sevk fişi kesilemedi", Color.Firebrick);
                Mesaj.Hata(this, "Sevk fişi kesilemedi:\r\n" + ex.Message + "\r\n\r\nListe duruyor; tekrar deneyebilirsiniz.",
                    "Sevk Et");
            }
        }
        finally
        {
            // Runs on success and failure alike, so the buttons are never left disabled on an open
            // form.
            _gonderiliyor = false;
            if (!IsDisposed) pnlTuslar.Enabled = true;
        }
        if (IsDisposed) return;
        // Destination counts, stock and lots are refreshed after every attempt.
        await SayilariYenileAsync();
    }

    /// <summary>Yoldaki sevkler penceresi; kapanınca şube sayıları tazelenir.</summary>
    private async Task YoldakileriAcAsync()
    {
        // The in-transit window gets null instead of an unset source id.
        using var f = new SevkYoldakilerForm(_servis, _kaynak <= 0 ? null : _kaynak);
        f.ShowDialog(this);
        await SayilariYenileAsync();
    }

    /// <summary>Şube, ürün ve lot listeleri yenilenir; seçili şube korunur.</summary>
    private async Task SayilariYenileAsync()
    {
        try
        {
            // The selection is saved so it can be restored after the lookup's data source is
            // replaced.
            var secili = lkpSube.EditValue;
            // With _hazir false, restoring EditValue does not re-run SubeDegistiAsync and rebuild
            // the list.
            _hazir = false; // EditValue ataması SubeDegistiAsync'i tetiklemesin
            _subeler = await _servis.SubelerAsync(_kaynak);
            _urunler = await _servis.UrunlerAsync(_kaynak);
            _sonLot = await _servis.SonLotlarAsync(_kaynak);
            // The finally block still restores _hazir when this returns early.
            if (IsDisposed) return;
            lkpSube.Properties.DataSource = _subeler;
            lkpSube.EditValue = secili;
            StoklariGuncelle();
            YoldakiYazisi();
        }
        catch (Exception ex)
        {
            // A failure keeps the earlier lists and is only logged; _hazir is restored in any
            // case.
            Log.Uyari("Sevk", "Şube sayıları yenilenemedi", ex);
        }
        finally { _hazir = true; }
    }

    // ---- görünüm ----------------------------------------------------

    private static readonly Color EksikZemin = ColorTranslator.FromHtml("#FFF8E1"); // talebin altında
    /// <summary>
    /// Row background colours; RenkleriKur picks one per row by stock and request state.
    /// </summary>
    private static readonly Color TamamZemin = ColorTranslator.FromHtml("#A5D6A7"); // talep karşılanmış
    private static readonly Color HataZemin = ColorTranslator.FromHtml("#FDECEA");  // stoktan fazla
    private static readonly Color FazlaZemin = ColorTranslator.FromHtml("#FFE0B2"); // talepten fazla

    private void RenkleriKur()
    {
        // Satır zemini girilen miktarın stok ve talebe göre durumunu gösterir.
        gvSevk.RowStyle += (_, e) =>
        {
            // Negative handles are group or special rows, which get no colour.
            if (e.RowHandle < 0 || gvSevk.GetRow(e.RowHandle) is not SevkSatiri s) return;
            // Priority: no quantity gives no colour and grey text; over stock is next, then over
            // request, under request, and otherwise full (also for lines without a request). Stock
            // 4 with amount 5 shows the stock colour even if the request is met.
            var zemin = s.Miktar <= 0 ? (System.Drawing.Color?)null
                : s.Miktar > s.Stok ? HataZemin
                : s.TalepKalan != null && s.TalepGirilen > s.TalepKalan ? FazlaZemin
                : s.TalepKalan != null && s.TalepGirilen < s.TalepKalan ? EksikZemin
                : TamamZemin;
            if (zemin != null) e.Appearance.BackColor = zemin.Value;
            if (s.Miktar <= 0) e.Appearance.ForeColor = System.Drawing.Color.Gray;
        };
        // Talepsiz ve stoktan fazla olan hücreler ayrıca vurgulansın.
        gvSevk.RowCellStyle += (_, e) =>
        {
            if (gvSevk.GetRow(e.RowHandle) is not SevkSatiri s) return;
            if (e.Column == colTalep && !s.Talepli) e.Appearance.ForeColor = Color.DarkOrange;
            // Stock turns red when it is below the larger of the amount and the remaining request.
            if (e.Column == colStok && s.Stok < Math.Max(s.Miktar, s.TalepKalan ?? 0))
                e.Appearance.ForeColor = Color.Firebrick;
        };
        // Adet satırları 0,000 göstermesin; tartım sayısı sıfırsa boş kalsın.
        gvSevk.CustomColumnDisplayText += (_, e) =>
        {
            // Count lines drop trailing zeros: 2 shows as "2", not "2,000" or "2.000" depending on
            // culture.
            if (e.Column == colMiktar && e.ListSourceRowIndex >= 0
                && gvSevk.GetRow(gvSevk.GetRowHandle(e.ListSourceRowIndex)) is SevkSatiri s && !s.Tartili
                && e.Value is decimal d) e.DisplayText = d.ToString("#,0.###");
            // A tare count of 0 shows as an empty cell.
            if (e.Column == colTepsi && e.Value is int tepsi && tepsi == 0) e.DisplayText = "";
        };
    }

    // ---- yardımcılar ------------------------------------------------

    /// <summary>Listedeki satırların stoğu güncel ürün listesinden tazelenir.</summary>
    private void StoklariGuncelle()
    {
        // Keyed by StokId; a duplicate StokId in _urunler would make ToDictionary throw.
        var stok = _urunler.ToDictionary(u => u.StokId);
        foreach (var s in _liste.Satirlar)
            if (stok.TryGetValue(s.StokId, out var u))
                // Farklı birimde ise stok satır birimine çevrilir.
                s.Stok = u.Carpan == s.Carpan || s.Carpan == 0 ? u.Stok : u.Stok * u.Carpan / s.Carpan;
        Yenile();
    }

    /// <summary>Sevk havuzundan parça ekler; bu listede zaten kullanılan miktar düşülür.</summary>
    private void HavuzdanEkle()
    {
        // Adds selected pool parts to the list; nothing happens while sending.
        if (_gonderiliyor) return;
        if (SeciliSube() is not { } sube) { Uyar("Önce şube seçin."); return; }

        // The amount of each pool part already used by lines in this list, keyed by part id.
        var kullanilan = _liste.Satirlar.SelectMany(s => s.Havuzdan)
            .GroupBy(k => k.ParcaId).ToDictionary(g => g.Key, g => g.Sum(k => k.Miktar));
        // Each part's amount is reduced by its use in this list; remainders up to 0.0005 are
        // treated as used up.
        var parcalar = SevkHavuzService.Yukle()
            .Select(p => { p.Miktar -= kullanilan.GetValueOrDefault(p.Id); return p; })
            .Where(p => p.Miktar > 0.0005m).ToList();
        if (parcalar.Count == 0) { Uyar("Sevk havuzu boş (ya da tamamı bu listede)."); return; }

        // Ürün başına talebin henüz karşılanmamış kısmı.
        var talepKalanByStok = _liste.Satirlar.Where(s => s.TalepKalan != null)
            .GroupBy(s => s.StokId)
            .Select(g => (StokId: g.Key, Kalan: g.Sum(s => s.TalepKalan!.Value - s.Miktar)))
            .Where(x => x.Kalan > 0)
            .ToDictionary(x => x.StokId, x => x.Kalan);
        using var f = new SevkHavuzForm(parcalar, talepKalanByStok, sube.Ad);
        // Cancelling still refreshes the pool button text.
        if (f.ShowDialog(this) != DialogResult.OK)
        {
            HavuzYazisi();
            return;
        }

        // The oldest parts are added first.
        foreach (var p in f.Secilenler.OrderBy(p => p.Tarih))
        {
            // A product missing from the loaded list gets a minimal record with only id, name and
            // unit.
            var urun = _urunler.FirstOrDefault(u => u.StokId == p.StokId) ?? new SevkUrun
            { StokId = p.StokId, Ad = p.Urun, Birim = p.Birim };
            var satir = HavuzSatiri(urun, p.Lot);
            // A weighed part is added whole as one weighing, with no question asked.
            if (p.Tartili)
                Ekle(satir, p.Miktar, tartim: true, havuzParcasi: p.Id);
            else
            {
                // Suggested count: part 20, remaining 12, already entered 5 gives min(20, 7) = 7;
                // with nothing remaining, the whole part is suggested.
                decimal onerilen = satir.TalepKalan is { } kalan && kalan - satir.Miktar > 0
                    ? Math.Min(p.Miktar, kalan - satir.Miktar)
                    : p.Miktar;
                using var g = new SayiGirisForm("Adet",
                    $"{p.Urun}: havuzda {Sayi.Yaz(p.Miktar, 3)} {p.Birim}\r\nKaç {p.Birim} gönderilsin?", onerilen);
                // Skipping one part does not stop the rest of the loop.
                if (g.ShowDialog(this) != DialogResult.OK || g.Deger <= 0) continue;
                // The entered count is capped at the amount the part still holds.
                Ekle(satir, Math.Min(g.Deger, p.Miktar), havuzParcasi: p.Id);
            }
        }
        Log.Bilgi("Sevk", "Havuzdan eklendi", new { Sube = sube.Id, Parcalar = f.Secilenler.Select(p => new { p.Id, p.Urun, p.Miktar }) });
        HavuzYazisi();
    }

    /// <summary>Havuz düğmesinde bu listede kullanılmamış parça sayısı gösterilir.</summary>
    private void HavuzYazisi()
    {
        var kullanilan = _liste.Satirlar.SelectMany(s => s.Havuzdan)
            .GroupBy(k => k.ParcaId).ToDictionary(g => g.Key, g => g.Sum(k => k.Miktar));
        // Counts parts that still have more than 0.0005 left after this list's use; the pool is
        // read again on every call.
        int sayi = SevkHavuzService.Yukle().Count(p => p.Miktar - kullanilan.GetValueOrDefault(p.Id) > 0.0005m);
        btnHavuz.Text = sayi > 0 ? $"Sevk Havuzu ({sayi})" : "Sevk Havuzu";
    }

    private void YoldakiYazisi()
    {
        // Sum of in-transit counts over all destinations from the last load.
        int toplam = _subeler.Sum(s => s.Yoldaki);
        btnYoldakiler.Text = toplam > 0 ? $"Yoldakiler ({toplam})" : "Yoldakiler";
    }

    /// <summary>
    /// Recomputes derived totals, then refreshes the grid, the summary label and the pool button.
    /// </summary>
    private void Yenile()
    {
        // Talepli satırlarda "girilen", aynı talep detayına ait tüm satırların toplamıdır.
        foreach (var g in _liste.Satirlar.GroupBy(s => s.Talepli ? s.TalepDetayId : -s.GetHashCode()))
        {
            var toplam = g.Sum(s => s.Miktar);
            // Lines of 6 and 5 for one request both show a total of 11.
            foreach (var s in g) s.TalepGirilen = toplam;
        }

        gvSevk.RefreshData();
        Ozetle();
        // This reads the pool again, so Yenile also reflects changes made outside the form.
        HavuzYazisi();
    }

    private void Ozetle()
    {
        // With no destination, no totals are shown.
        if (SeciliSube() == null) { lblToplam.Text = "Şube seçin"; return; }
        var satirlar = _liste.Satirlar;
        // Weighed and counted amounts are summed apart, because they are in different units.
        decimal kg = satirlar.Where(s => s.Tartili).Sum(s => s.Miktar);
        decimal adet = satirlar.Where(s => !s.Tartili).Sum(s => s.Miktar);
        int girilen = satirlar.Count(s => s.Miktar > 0);
        lblToplam.Text = satirlar.Count == 0
            ? "Liste boş"
            : $"{satirlar.Count} satır · {girilen} girildi"
              + (kg > 0 ? " · " + Sayi.Kg(kg) + " kg" : "")
              + (adet > 0 ? $" · {adet:#,0.###} adet" : "")
              + (satirlar.Any(s => !s.Talepli) ? " · talepsiz satır var" : "");
    }

    /// <summary>Her değişiklik kaydedilir: program kapansa da liste kalır.</summary>
    private void Kaydet() => SevkService.ListeKaydet(_liste);

    /// <summary>
    /// False during loading and during SayilariYenileAsync; both destination handlers check it.
    /// </summary>
    private bool _hazir;    // şubeler yüklenmeden şube-değişimi işlenmesin
    private bool _gonderiliyor; // sevk sürerken düzenleme kilitli
    /// <summary>
    /// Quick-key settings are read once, when the form is created; they supply the tare presets.
    /// </summary>
    private readonly WelbeVan.Models.HizliTusAyarlari _tusAyari = WelbeVan.Services.HizliTusService.Yukle();
    /// <summary>
    /// Field initializers run before the constructor body, so the saved list exists before any
    /// handler is attached.
    /// </summary>
    private SevkListesi _liste = SevkService.ListeYukle();
    private List<SevkSube> _subeler = new();
    private List<SevkUrun> _urunler = new();
    private string _firma = "";
    /// <summary>
    /// Id of the last line entered by TART / SAY; null means start from the first unfilled
    /// candidate.
    /// </summary>
    private string? _sonIslenenId;       // Tartı/Say'da sıradaki öğeyi bulmak için
    private Dictionary<long, string> _sonLot = new(); // ürün kimliğinden son giriş lotu
    /// <summary>
    /// Entries name lines by Id, so they still work after lines are inserted or moved.
    /// </summary>
    private readonly Stack<(string Id, decimal Miktar, bool Tartim)> _eklemeler = new();

    /// <summary>
    /// Returns null when nothing is selected or when the selected id is no longer in the loaded
    /// list.
    /// </summary>
    private SevkSube? SeciliSube()
    {
        if (lkpSube.EditValue is not long id) return null;
        return _subeler.FirstOrDefault(s => s.Id == id);
    }

    private SevkSatiri? SeciliSatir() => gvSevk.GetFocusedRow() as SevkSatiri;
    /// <summary>
    /// Focuses the grid row that shows the given line; a line not in the list is ignored.
    /// </summary>
    private void Sec(SevkSatiri s)
    {
        int idx = _liste.Satirlar.IndexOf(s);
        if (idx >= 0) gvSevk.FocusedRowHandle = gvSevk.GetRowHandle(idx);
    }

    /// <summary>
    /// Substring test, ignoring case: any unit containing "kg" is weighed, every other unit is
    /// counted.
    /// </summary>
    private static bool KgMi(string birim) =>
        birim.Contains("kg", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// One line per item for permission prompts and the send confirmation.
    /// </summary>
    internal static string KalemSatiri(SevkSatiri s) => $"• {s.Urun}: {Sayi.Yaz(s.Miktar, 3)} {s.Birim}";

    /// <summary>
    /// False when no user is signed in.
    /// </summary>
    internal static bool StokGorebilir() =>
        AppState.Kullanici is { } k && YetkiService.Seviye(k.Cari, YetkiIslemi.SevkStokGor) == YetkiSeviyesi.Serbest;

    /// <summary>
    /// Fits the right-hand buttons to the panel height, measured from the designed layout.
    /// </summary>
    private void TuslariSigdir()
    {
        // Snapshot of the designed bounds; every later layout is computed from it, never from the
        // current positions.
        var tasarim = pnlTuslar.Controls.Cast<Control>().ToDictionary(c => c, c => c.Bounds);
        // Design height is the lowest bottom plus 14: the send button ends at 491 + 96 = 587,
        // which gives 601, the panel's designed height.
        int tasarimBoy = tasarim.Values.Max(b => b.Bottom) + 14;
        var dipte = new HashSet<Control> { btnSevkYazdir, btnSevkEt };
        // Anchors are reset so anchoring does not move the controls as well.
        foreach (var c in tasarim.Keys) c.Anchor = AnchorStyles.Top | AnchorStyles.Left;

        void Yeniden()
        {
            int h = pnlTuslar.ClientSize.Height;
            if (h <= 0) return;
            // The layout only shrinks: at a height of 500 the ratio is about 0.83, and the weigh
            // button's top moves from 186 to 154.
            float oran = Math.Min(1f, h / (float)tasarimBoy);
            // At a height of 700 there are 99 spare pixels; the ratio stays 1 and only the two
            // bottom buttons move down by 99.
            int bosluk = Math.Max(0, h - tasarimBoy); // artan yükseklik yalnız en alttaki sevk düğmelerine eklenir
            foreach (var (c, b) in tasarim)
                c.SetBounds(
                    b.X,
                    (int)(b.Y * oran) + (dipte.Contains(c) ? bosluk : 0),
                    b.Width,
                    Math.Max(24, (int)(b.Height * oran)));
        }
        // Resizing and first display both re-run the layout; Shown covers the size the maximized
        // window finally takes.
        pnlTuslar.Resize += (_, _) => Yeniden();
        Shown += (_, _) => Yeniden();
    }

    /// <summary>
    /// Warnings also play the error sound and return focus to the barcode box, ready for the next
    /// scan.
    /// </summary>
    private void Uyar(string metin)
    {
        Durum("⚠ " + metin, Color.DarkOrange);
        Ses.Hata();
        txtBarkod.Focus();
    }

    private void Durum(string metin, Color renk)
    {
        // The colour is set before the text, so the new message shows in its own colour.
        lblDurum.Appearance.ForeColor = renk;
        lblDurum.Text = metin;
    }
}
