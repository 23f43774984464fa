/*
 * Loads the report for the selected tab from the date range and location, binds it to that tab's
 * grid, and writes a row count plus a per-report summary to the status label. A request counter
 * drops stale results: each load bumps it, and a load shows its data only if no newer load has
 * started and the form is still alive. RenkleriBagla attaches row and cell styling handlers to the
 * report grids; the stock list is sorted by the same Kritik rule that colours it. Excel export and
 * printing both work on the selected report's grid and view, with file name and print header built
 * from the date pickers, falling back to today.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms;

/// <summary>Raporlar ekranı: seçili sekmenin raporunu yükler, renklendirir, Excel'e aktarır ve yazdırır.</summary>
public partial class RaporlarForm : XtraForm
{
    /// <summary>
    /// Loading needs both pickers to hold a DateTime; if either is empty it only shows a prompt and
    /// fetches nothing.
    /// </summary>
    private async Task RaporuYukleAsync()
    {
        if (dtBaslangic.EditValue is not DateTime bas || dtBitis.EditValue is not DateTime bit)
        {
            Durum("Tarih aralığı seçin.", Color.DimGray);
            return;
        }

        // Location and tab are read before any await, so the branch, the scroll choice, the empty
        // text and the error log all refer to the tab that started this load.
        var lokasyon = SeciliLokasyon;
        var sayfa = tabRaporlar.SelectedTabPage;

        // Each call takes its own number from the shared counter; if load 5 is still awaiting when
        // load 6 starts, load 5 finds 6 != 5 after its await and discards its data.
        int istek = ++_istekNo;
        Durum("Rapor hazırlanıyor...", Color.DimGray);
        try
        {
            object? veri;
            // The slip tabs share FislerAsync, narrowed to Personel on tabBenim and unfiltered
            // (null) on tabFisler. Orders and stock ignore the dates, approvals ignore the
            // location, stock is re-sorted before binding, and any tab not listed here, tabGunluk
            // included, falls through to GunlukAsync.
            if (sayfa == tabBenim)
                veri = await _servis.FislerAsync(bas, bit, lokasyon, Personel);
            else if (sayfa == tabFisler)
                veri = await _servis.FislerAsync(bas, bit, lokasyon, null);
            else if (sayfa == tabPlan)
                veri = await _servis.PlanAsync(bas, bit, lokasyon);
            else if (sayfa == tabSiparis)
                veri = await _servis.SiparislerAsync(lokasyon);
            else if (sayfa == tabStok)
                veri = StokSirala(await _hammadde.ListeAsync(lokasyon));
            else if (sayfa == tabUrun)
                veri = await _servis.UrunAsync(bas, bit, lokasyon);
            else if (sayfa == tabPersonel)
                veri = await _servis.PersonelAsync(bas, bit, lokasyon);
            else if (sayfa == tabHammadde)
                veri = await _servis.HammaddeAsync(bas, bit, lokasyon);
            else if (sayfa == tabSaatlik)
                veri = await _servis.SaatlikAsync(bas, bit, lokasyon);
            else if (sayfa == tabHafta)
                veri = await _servis.HaftalikAsync(bas, bit, lokasyon);
            else if (sayfa == tabSevk)
                veri = await _servis.SevkAsync(bas, bit, lokasyon);
            else if (sayfa == tabTalepK)
                veri = await _servis.TalepAsync(bas, bit, lokasyon);
            else if (sayfa == tabTeslim)
                veri = await _servis.TeslimAsync(bas, bit, lokasyon);
            else if (sayfa == tabOnay)
                veri = await OnayKayitService.OkuAsync(bas, bit);
            else if (sayfa == tabLot)
                veri = await _servis.LotAsync(bas, bit, lokasyon);
            else
                veri = await _servis.GunlukAsync(bas, bit, lokasyon);

            // The check follows the await so a result that arrives late never overwrites a newer
            // report or touches a disposed form.
            if (IsDisposed || istek != _istekNo) return; // arada yeni istek / ekran kapanmış
            // Önce veri atanır, sonra son satıra gidilir
            SeciliRapor.Izgara.DataSource = veri;
            // These tabs scroll to the last row, which only works after the data source is set,
            // since the view has no rows before binding.
            if (sayfa == tabGunluk || sayfa == tabFisler || sayfa == tabBenim || sayfa == tabPlan
                || sayfa == tabHafta || sayfa == tabTeslim || sayfa == tabOnay || sayfa == tabLot)
                Gorunum.SonaGit(SeciliRapor.Gorunum);

            // Counting through non-generic ICollection lets one line serve every list type the
            // branches return.
            int n = ((System.Collections.ICollection)veri).Count;
            // Zero rows gives the tab's own empty message; otherwise "<n> satır · HH:mm
            // itibarıyla", plus "anlık durum" on tabs without a date range, plus Ek's warning
            // summary for orders, stock, deliveries, requests or approvals.
            Durum(n == 0
                    ? BosMetni(sayfa)
                    : $"{n} satır  ·  {DateTime.Now:HH:mm} itibarıyla" + (TarihsizSekme ? "  ·  anlık durum" : "") + Ek(veri),
                Color.DimGray);
        }
        catch (Exception ex)
        {
            // The failure is logged before the staleness check, so errors of superseded loads are
            // still recorded; only their status text is suppressed.
            Log.Hata("Rapor", "Rapor hazırlanamadı", ex, new { Sekme = sayfa.Text, bas, bit, Lokasyon = lokasyon });
            if (IsDisposed || istek != _istekNo) return;
            // Line breaks in the exception message become spaces to keep the status label on one
            // line.
            Durum("✖ Rapor hazırlanamadı: " + ex.Message.Replace("\r\n", " "), Color.Firebrick);
        }
    }

    /// <summary>
    /// tabSevk and tabTeslim share one empty message; every unlisted tab gets the generic
    /// production message.
    /// </summary>
    private string BosMetni(DevExpress.XtraTab.XtraTabPage? sayfa) =>
        sayfa == tabBenim ? "Bu aralıkta sizin üretiminiz yok." :
        sayfa == tabPlan ? "Bu aralıkta üretim planı yok." :
        sayfa == tabSiparis ? "Açık alınan sipariş yok." :
        sayfa == tabStok ? "Hammadde kartı yok." :
        sayfa == tabSevk || sayfa == tabTeslim ? "Bu aralıkta sevk yok." :
        sayfa == tabTalepK ? "Bu aralıkta şube talebi yok." :
        sayfa == tabOnay ? "Bu aralıkta yetkili onayı kaydı yok (bu istasyon)." :
        sayfa == tabLot ? "Bu aralıkta lotlu üretim yok." :
        "Bu aralıkta üretim yok.";   // üretim / fiş / ürün / personel / hammadde / saatlik / hafta

    /// <summary>Durum şeridine eklenen özet: gecikme / kritik / yolda / karşılanma / onay sayıları.</summary>
    private static string Ek(object? veri) =>
        veri is List<RaporSiparis> s && s.Count(x => x.Gecikti) is var g && g > 0 ? $"  ·  ⚠ {g} kalem gecikti" :
        veri is List<HammaddeOzet> h && h.Count(Kritik) is var k && k > 0 ? $"  ·  ⚠ {k} kritik" :
        veri is List<RaporTeslim> t && t.Count(x => x.Teslim is null) is var y && y > 0 ? $"  ·  ⚠ {y} yolda" :
        veri is List<RaporTalep> r && r.Sum(x => x.Istenen) is var ist && ist > 0
            ? $"  ·  %{(ist - r.Sum(x => x.Eksik)) * 100 / ist:0} karşılandı" :
        veri is List<OnayKaydi> o
            ? $"  ·  {o.Count(x => x.Sonuc == "Onaylandı")} onay, {o.Count(x => x.Sonuc == "Yasak")} yasak"
              + (o.Count(x => x.KendiOnayi) is var ko && ko > 0 ? $", ⚠ {ko} kendi onayı" : "") : "";

    /// <summary>Kritik: stok sıfır ya da altında, veya kendi eşiğinin altında, veya bitmeye 3 günden az kala.</summary>
    private static bool Kritik(HammaddeOzet h) => h.Stok <= 0 || h.MinAltinda || h.KacGun is < 3;

    /// <summary>Stok: önce kritikler → tükenmişler üstte → az kalanlar → ad sırası.</summary>
    private static List<HammaddeOzet> StokSirala(List<HammaddeOzet> liste) =>
        liste.OrderByDescending(Kritik)
             .ThenBy(h => h.Stok <= 0 ? 0 : 1)
             .ThenBy(h => h.KacGun ?? -1)
             .ThenBy(h => h.Ad)
             .ToList();

    /// <summary>Rapor ızgaralarının satır ve hücre renklendirmeleri.</summary>
    private void RenkleriBagla()
    {
        // SİPARİŞLER: gecikme bandı kırmızı, en çok 1 gün kala turuncu;
        // stok yetmiyor / onaysız ise metin kırmızı. Normal satır renksiz kalır.
        gvSiparis.RowStyle += (_, e) =>
        {
            // Negative row handles are not data rows, and the type check skips anything that is
            // not an order, so neither gets colour.
            if (e.RowHandle < 0 || gvSiparis.GetRow(e.RowHandle) is not RaporSiparis s) return;
            // Delay wins over the near-deadline band; the pattern `is <= 1` is false for a null
            // KalanGun, so orders without a remaining-day value stay uncoloured, while 0 or
            // negative days turn orange.
            if (s.Gecikti) SatirRenginiAyarla(e, KirmiziZemin, Color.Firebrick);
            else if (s.KalanGun is <= 1) SatirRenginiAyarla(e, TuruncuZemin, Color.DarkOrange);
        };
        // The cell handler has no row-handle guard; the `is RaporSiparis` test alone filters out
        // non-data rows.
        gvSiparis.RowCellStyle += (_, e) =>
        {
            if (e.Column == colSipStok && gvSiparis.GetRow(e.RowHandle) is RaporSiparis s && s.StokYetmez)
                e.Appearance.ForeColor = Color.Firebrick;                  // stok yetmiyor
            if (e.Column == colSipOnay && gvSiparis.GetRow(e.RowHandle) is RaporSiparis o && !o.Onayli)
            {
                e.Appearance.ForeColor = Color.Firebrick;                  // yetki onayı gerekli, henüz yok
                // A new bold Font is built from the cell's current font, so the family and size
                // are kept.
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }
        };

        // ÜRETİM PLANI: %100 tamamlanan satır → yeşil; hiç üretilmemiş + tarihi geçmiş → kırmızı.
        gvPlan.RowStyle += (_, e) =>
        {
            if (e.RowHandle < 0 || gvPlan.GetRow(e.RowHandle) is not RaporPlan p) return;
            // Requiring Planlanan > 0 stops a zero-plan row with zero output from counting as
            // complete (0 >= 0). Red needs no output and a date before today, so today's unstarted
            // plan stays plain.
            if (p.Uretilen >= p.Planlanan && p.Planlanan > 0) SatirRenginiAyarla(e, YesilZemin, Color.DarkGreen);
            else if (p.Uretilen <= 0 && p.Tarih < DateTime.Today) SatirRenginiAyarla(e, KirmiziZemin, Color.Firebrick);
        };

        // STOK: tükenmiş → kırmızı; kritik (min altında / bitmeye 3 günden az kala) → turuncu.
        gvStok.RowStyle += (_, e) =>
        {
            if (e.RowHandle < 0 || gvStok.GetRow(e.RowHandle) is not HammaddeOzet h) return;
            // Out-of-stock is tested first because Kritik is also true for Stok <= 0; without this
            // order those rows would turn orange instead of red.
            if (h.Stok <= 0) SatirRenginiAyarla(e, KirmiziZemin, Color.Firebrick);
            else if (Kritik(h)) SatirRenginiAyarla(e, TuruncuZemin, Color.DarkOrange);
        };

        // ŞUBE TESLİM: 8 saat ve üstü bekleme → kırmızı; teslim alınmamış ya da 4 saat ve üstü → turuncu.
        gvTeslim.RowStyle += (_, e) =>
        {
            if (e.RowHandle < 0 || gvTeslim.GetRow(e.RowHandle) is not RaporTeslim t) return;
            // Thresholds are checked from high to low: 9 hours waiting is red, 5 hours is orange,
            // and an undelivered row at 2 hours is still orange because Teslim is null.
            if (t.BeklemeSaat >= 8) SatirRenginiAyarla(e, KirmiziZemin, Color.Firebrick);
            else if (t.Teslim is null || t.BeklemeSaat >= 4) SatirRenginiAyarla(e, TuruncuZemin, Color.DarkOrange);
        };

        // ŞUBE TALEPLERİ: hiç gönderilmemiş → kırmızı; kısmen karşılanmış → turuncu; tam → yeşil.
        gvTalepK.RowStyle += (_, e) =>
        {
            if (e.RowHandle < 0 || gvTalepK.GetRow(e.RowHandle) is not RaporTalep t) return;
            // A request with nothing sent is red whatever Eksik says; rows fully met fall to
            // green, so every request row gets a colour.
            if (t.Gonderilen <= 0) SatirRenginiAyarla(e, KirmiziZemin, Color.Firebrick);
            else if (t.Eksik > 0) SatirRenginiAyarla(e, TuruncuZemin, Color.DarkOrange);
            else SatirRenginiAyarla(e, YesilZemin, Color.DarkGreen);
        };

        // ONAY KAYITLARI: yasak → kırmızı; iptal → soluk; kendi kendine onay → turuncu.
        gvOnay.RowStyle += (_, e) =>
        {
            if (e.RowHandle < 0 || gvOnay.GetRow(e.RowHandle) is not OnayKaydi o) return;
            // Results are matched as exact strings; "İptal" only greys the text with no
            // background, and self-approval turns orange only when the result is neither "Yasak"
            // nor "İptal".
            if (o.Sonuc == "Yasak") SatirRenginiAyarla(e, KirmiziZemin, Color.Firebrick);
            else if (o.Sonuc == "İptal") e.Appearance.ForeColor = Color.Gray;
            else if (o.KendiOnayi) SatirRenginiAyarla(e, TuruncuZemin, Color.DarkOrange);
        };

        // ŞUBE SEVKİYAT: sevk edildiği halde henüz teslim alınmamış (yolda) miktar → turuncu.
        gvSevk.RowCellStyle += (_, e) =>
        {
            // Only the in-transit column is tinted, and only when the quantity is above zero.
            if (e.Column == colSevkYolda && gvSevk.GetRow(e.RowHandle) is RaporSevk r && r.YoldaMiktar > 0)
                e.Appearance.ForeColor = Color.DarkOrange;
        };

        // HAFTA KARŞILAŞTIRMA: değişim kolonlarında düşüş kırmızı, artış yeşil.
        gvHafta.RowCellStyle += (_, e) =>
        {
            // Only the two change columns are styled; a cell value that is not a boxed decimal,
            // such as null, stays uncoloured, and zero counts as an increase (green) because only
            // d < 0 is red.
            if (e.Column != colHaftaKgDeg && e.Column != colHaftaFisDeg) return;
            if (gvHafta.GetRowCellValue(e.RowHandle, e.Column) is decimal d) e.Appearance.ForeColor = d < 0 ? Color.Firebrick : Color.DarkGreen;
        };
    }

    /* ---------------------------------------------------------------- Bant Panosu ---------------------------------------------------------------- */

    private void PanoyuAc()
    {
        // The location caption is passed only when a location is selected, otherwise an empty
        // string; `using` disposes the board once its modal dialog closes.
        using var pano = new BantPanosuForm(SeciliLokasyon, SeciliLokasyon.HasValue ? lkpLokasyon.Text : "");
        pano.ShowDialog(this);
    }

    /* ---------------------------------------------------------------- Excel'e aktar (seçili rapor) ---------------------------------------------------------------- */

    private string DosyaAdi(string rapor) =>
        $"Uretim12_{rapor}_{(dtBaslangic.EditValue is DateTime b ? b : DateTime.Today):yyyyMMdd}-" +
        $"{(dtBitis.EditValue is DateTime s ? s : DateTime.Today):yyyyMMdd}.xlsx";

    /// <summary>
    /// Exports the selected report's view to .xlsx, starting in Documents with a name carrying both
    /// range ends as yyyyMMdd.
    /// </summary>
    private void ExceleAktar()
    {
        var (_, gorunum, rapor) = SeciliRapor;
        using var sfd = new SaveFileDialog
        {
            Filter = "Excel dosyası (*.xlsx)|*.xlsx",
            FileName = DosyaAdi(rapor),
            InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)
        };
        // Cancelling the dialog returns before anything is written or logged.
        if (sfd.ShowDialog(this) != DialogResult.OK) return;
        try
        {
            gorunum.ExportToXlsx(sfd.FileName);
            Log.Bilgi("Rapor", "Rapor Excel'e aktarıldı", new { Rapor = rapor, Dosya = sfd.FileName });
            // On "yes" the file is opened through the shell, so the system's handler for .xlsx
            // opens it.
            if (Mesaj.Sor(this, "Rapor kaydedildi:\r\n" + sfd.FileName + "\r\n\r\nŞimdi açılsın mı?", "Excel'e Aktar"))
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(sfd.FileName) { UseShellExecute = true });
        }
        catch (Exception ex)
        {
            // Both the log and the message include the chosen path, which shows where the write
            // failed.
            Log.Hata("Rapor", "Excel'e aktarılamadı", ex, new { Rapor = rapor, Dosya = sfd.FileName });
            Mesaj.Hata(this, "Excel'e aktarılamadı: " + ex.Message, "Excel'e Aktar");
        }
    }

    /* ---------------------------------------------------------------- Baskı (seçili rapor — aynı ızgarayı sayfaya sığdırarak basar) ---------------------------------------------------------------- */

    private void Yazdir()
    {
        var (izgara, gorunum, rapor) = SeciliRapor;
        try
        {
            // The link prints the grid control itself on landscape A4 with its own printing
            // system, disposed at the end of the block.
            using var link = new DevExpress.XtraPrinting.PrintableComponentLink(new DevExpress.XtraPrinting.PrintingSystem()) { Component = izgara,
                Landscape = true, PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4 };

            // Yazdırılan rapora seçili aralık yazılır; seçim yoksa bugün
            string rBas = dtBaslangic.EditValue is DateTime c ? c.ToString("dd.MM.yyyy") : DateTime.Today.ToString("dd.MM.yyyy");
            string rBit = dtBitis.EditValue is DateTime d ? d.ToString("dd.MM.yyyy") : DateTime.Today.ToString("dd.MM.yyyy");

            // The header joins the tab caption and the location text, then the current time on
            // tabs without a date range or the chosen range otherwise, with "Üretim12" as its last
            // item; the footer carries a page-of-pages field.
            link.PageHeaderFooter = new DevExpress.XtraPrinting.PageHeaderFooter(
                new DevExpress.XtraPrinting.PageHeaderArea([tabRaporlar.SelectedTabPage.Text + "  ·  " + lkpLokasyon.Text + (TarihsizSekme
                    ? $"  ·  {DateTime.Now:dd.MM.yyyy HH:mm}" : $"  ·  {rBas} – {rBit}"), "", "Üretim12"],
                    (DevExpress.Drawing.DXFont)new Font("Segoe UI", 11F, FontStyle.Bold), DevExpress.XtraPrinting.BrickAlignment.Near),
                new DevExpress.XtraPrinting.PageFooterArea(["", "", "[Page # of Pages #]"],
                    (DevExpress.Drawing.DXFont)new Font("Segoe UI", 9F), DevExpress.XtraPrinting.BrickAlignment.Near));

            // Row height is set to -1 (automatic) only while the document is built, and the
            // finally block restores it, so the on-screen grid keeps its height even if building
            // throws.
            int eskiSatir = gorunum.RowHeight;
            gorunum.RowHeight = -1; // belge oluşturulurken otomatik satır yüksekliği
            try { link.CreateDocument(); }
            finally { gorunum.RowHeight = eskiSatir; }
            using var arac = new DevExpress.XtraPrinting.PrintTool(link.PrintingSystem);
            arac.PreviewForm.Owner = this;
            // SaveState = false keeps the preview window from storing its layout.
            arac.PreviewForm.SaveState = false;
            // Once the preview is shown, its main menu is undocked, made visible, brought to front
            // and placed at the fixed point (8, 34).
            arac.PreviewForm.Shown += (_, _) =>
            {
                var menu = arac.PreviewForm.MainMenu;
                if (menu is not null)
                {
                    menu.Dock = DockStyle.None; menu.Visible = true; menu.BringToFront();
                    menu.Location = new Point(8, 34);
                }
            };
            arac.ShowPreviewDialog();
        }
        catch (Exception ex)
        {
            Log.Hata("Rapor", "Baskı önizlemesi açılamadı", ex, new { Rapor = rapor });
            Mesaj.Hata(this, "Baskı önizlemesi açılamadı: " + ex.Message, "Yazdır");
        }
    }

    /// <summary>
    /// Colour is set before text, so the new message appears already in its colour.
    /// </summary>
    private void Durum(string metin, Color renk) { lblDurum.Appearance.ForeColor = renk; lblDurum.Text = metin; }

    protected override void Dispose(bool disposing)
    {
        // The designer's component container is disposed only on explicit disposal, before the
        // base form releases its own resources.
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }
}
