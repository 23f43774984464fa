/*
 * Edits one station's quick-key settings: an ordered list of recipe keys, the colours and order of
 * the product groups, and the tare keys with their weights. YukleAsync first fills three bound
 * lists from the saved settings, then fetches the active recipes and the ERP groups in parallel,
 * merges the groups and relabels the keys. The grids edit those lists in place, Dogrula checks
 * them, and Kaydet writes them back with each list's order as its 1-based sequence. A separate
 * button downloads product images into the image folder and reports progress on its own label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Data;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms
{
    /// <summary>
    /// Hızlı tuş ayarları: bu istasyonda hangi tuşlar olacak + grup renkleri + dara tuşları.
    /// Sol taraf: o anki aktif reçetelerden aday liste (arama ile).
    /// Orta: ekle / kaldır / ▲ ▼ . Sağ: bu istasyonda olacak tuşlar (sırası önemli).
    /// </summary>
    public sealed partial class HizliTusPaneli : XtraUserControl
    {
        /// <summary>
        /// Fallback colour for a group whose stored colour cannot be parsed.
        /// </summary>
        private static readonly Color MaviRenk = ColorTranslator.FromHtml("#6495ED");
        /// <summary>
        /// Colours handed out in turn to groups that first appear from the ERP list.
        /// </summary>
        private static readonly string[] Palet =
        {
            "#6495ED", "#BC8F8F", "#8FBC8F", "#DDA0DD", "#F4A460",
            "#87CEEB", "#E9967A", "#9ACD32", "#B0C4DE", "#D2B48C"
        };

        /// <summary>
        /// Editable group row; GrupId is shown but not editable in the grid, while Ad and Renk can
        /// be edited.
        /// </summary>
        private sealed class GrupSatiri
        {
            public long GrupId { get; set; }
            public string Ad { get; set; } = "";
            public Color Renk { get; set; }
        }

        /// <summary>
        /// Key row; only ReceteId and the order are saved, and Urun, Grup and GrupId are rebuilt
        /// from the loaded recipes by TuslariYenile.
        /// </summary>
        private sealed class TusSatiri
        {
            public long ReceteId { get; set; }
            public string Urun { get; set; } = "";
            public string Grup { get; set; } = "";
            public long? GrupId { get; set; }
        }

        private sealed class DaraSatiri
        {
            public string Ad { get; set; } = "";
            public decimal Kg { get; set; }
        }

        /// <summary>
        /// The three BindingLists are the grids' data sources, so each add, remove or swap shows at
        /// once and their order is the order that gets saved.
        /// </summary>
        private readonly BindingList<GrupSatiri> _gruplar = new BindingList<GrupSatiri>();
        private readonly BindingList<TusSatiri> _tuslar = new BindingList<TusSatiri>();
        private readonly BindingList<DaraSatiri> _daralar = new BindingList<DaraSatiri>();
        /// <summary>
        /// Empty until loading succeeds; while it is empty no key is marked inactive.
        /// </summary>
        private List<TusRecetesi> _receteler = new List<TusRecetesi>();

        public HizliTusPaneli()
        {
            // Controls must exist before events are bound to them, so this stays first.
            InitializeComponent();
            Gorunum.TasarimiUygula(this);
            OlaylariBagla();
            Gorunum.TuslariYay(pnlGrupAlt);   // Yukarı | Aşağı | Sil
            Gorunum.TuslariYay(pnlDaraAlt);   // Ekle | Sil
        }

        private void OlaylariBagla()
        {
            // Bind the lists before any rows are added so later changes go straight to the grids.
            grdTuslar.DataSource = _tuslar;
            grdGruplar.DataSource = _gruplar;
            grdDaralar.DataSource = _daralar;

            // Replaced by ResimDurumu once an image update or folder open reports a result.
            lblResimDurum.Text = $"Resim klasörü: {UrunResimService.Klasor}  —  dosya adı stok ID'si (ör. 438412.jpg). Elle konan resimlerin üzerine yazılmaz.";

            // The async lambda lets the UI thread stay free during the download; errors are caught
            // inside ResimleriGuncelleAsync.
            btnResimGuncelle.Click += async (_, _) => await ResimleriGuncelleAsync();
            btnKlasor.Click += (_, _) => KlasoruAc();

            gvReceteler.DoubleClick += (_, _) => Ekle();
            gvTuslar.DoubleClick += (_, _) => Kaldir();
            btnTusEkle.Click += (_, _) => Ekle();
            btnTusKaldir.Click += (_, _) => Kaldir();
            // -1 moves the focused key up and +1 moves it down; the list order becomes the saved
            // Sira.
            btnTusYukari.Click += (_, _) => Tasi(gvTuslar, _tuslar, -1);
            btnTusAsagi.Click += (_, _) => Tasi(gvTuslar, _tuslar, 1);

            // Reçetesi aktif olmayan tuş kırmızı yazılır; değilse satır grup rengini alır
            gvTuslar.RowCellStyle += (_, e) =>
            {
                // Only an inactive recipe gets red text, and only once recipes are loaded;
                // otherwise the row's background takes its group colour, and a key with no group
                // keeps the default look.
                if (gvTuslar.GetRow(e.RowHandle) is not TusSatiri t) return;
                if (_receteler.Count > 0 && _receteler.All(r => r.ReceteId != t.ReceteId))
                    e.Appearance.ForeColor = Color.Firebrick;
                else if (GrupRengi(t.GrupId) is { } renk)
                    e.Appearance.BackColor = renk;
            };

            // Reçete listesi, orta panel dışındaki alanın yarısı; en az 200px
            grpTuslar.Resize += (_, _) =>
            {
                // With the group at 760 and the middle panel at 120, each side gets (760-120)/2 =
                // 320; at a width of 500 the result of 190 is raised to 200.
                grdReceteler.Width = Math.Max(200, (grpTuslar.Width - pnlTusOrta.Width) / 2);
            };

            // Grup hücresi değişince tuşların grup kolonu ve renkleri yenilensin
            gvGruplar.CellValueChanged += (_, _) => TuslariYenile();
            btnGrupYukari.Click += (_, _) => Tasi(gvGruplar, _gruplar, -1);
            btnGrupAsagi.Click += (_, _) => Tasi(gvGruplar, _gruplar, 1);
            btnGrupSil.Click += (_, _) => SatirSil(gvGruplar, _gruplar);

            // Kilogram sütunu: ondalık noktalı kilogram gösterilir ve yazılır (0.200 = 200 gram);
            // girişte virgül de kabul edilir, noktaya çevrilir.
            repKg.ParseEditValue += (_, e) =>
            {
                // Only text that KgCoz accepts becomes a decimal; anything else is left as a
                // string for ValidatingEditor to reject.
                if (e.Value is string s && KgCoz(s) is { } kg) { e.Value = kg; e.Handled = true; }
            };
            repKg.FormatEditValue += (_, e) =>
            {
                // In the editor the value shows as, for example, 0.2 → "0.200".
                if (e.Value is decimal kg) { e.Value = KgYaz(kg); e.Handled = true; }
            };
            gvDaralar.CustomColumnDisplayText += (_, e) =>
            {
                // Outside the editor the cell reads "0.200 kg".
                if (e.Column == colDaraKg && e.Value is decimal kg)
                    e.DisplayText = KgYaz(kg) + " kg";
            };
            gvDaralar.ValidatingEditor += (_, e) =>
            {
                // Only the Kg column is checked; names are free text until Dogrula.
                if (gvDaralar.FocusedColumn != colDaraKg) return;
                if (e.Value is string s && KgCoz(s) is null)
                {
                    e.Valid = false;
                    e.ErrorText = "Kilogram girin: 0.200 = 200 gram, 2 = 2 kg";
                }
            };
            btnDaraEkle.Click += (_, _) =>
            {
                // The new row starts with an empty name and 0 kg, which Dogrula rejects until the
                // user fills both in.
                _daralar.Add(new DaraSatiri { Ad = "", Kg = 0m });
                // Focus the new last row and open its editor so typing can start at once.
                gvDaralar.FocusedRowHandle = gvDaralar.GetRowHandle(_daralar.Count - 1);
                gvDaralar.ShowEditor();
            };
            btnDaraSil.Click += (_, _) => SatirSil(gvDaralar, _daralar);

            // İlk gösterimde bölücüyü orana çek (sol %60 tuşlar / sağ %40 gruplar-daralar)
            bool oranlandi = false;
            // Split by ratio only on the first time the control is visible with a real width; the
            // captured flag stops later shows from resetting a splitter the user moved. At 1280
            // wide the main split is at 768, and at 506 high the right split is at 278.
            VisibleChanged += (_, _) =>
            {
                if (oranlandi || !Visible || Width == 0) return;
                oranlandi = true;
                splitAna.SplitterPosition = (int)(splitAna.Width * 0.6);
                splitSag.SplitterPosition = (int)(splitSag.Height * 0.55);
            };
        }

        // ------------------------------------------------------------------ yükleme

        public async Task YukleAsync()
        {
            // Saved settings are applied before any network call, so the stored keys show as
            // "Reçete {id}" even if the fetch below fails.
            var ayar = HizliTusService.Yukle();

            // Rows are appended, so the lists are expected to be empty when this runs.
            foreach (var g in ayar.Gruplar.OrderBy(x => x.Sira))
                _gruplar.Add(new GrupSatiri { GrupId = g.GrupId, Ad = g.Ad, Renk = RenkCoz(g.Renk) });

            foreach (var t in ayar.Tuslar.OrderBy(x => x.Sira))
                _tuslar.Add(new TusSatiri { ReceteId = t.ReceteId, Urun = $"Reçete {t.ReceteId}" });

            foreach (var d in ayar.Daralar)
                _daralar.Add(new DaraSatiri { Ad = d.Ad, Kg = d.Kg });

            try
            {
                var fabrika = AppState.BaglantiFabrikasi;
                // Both queries start before either is awaited, so they run at the same time.
                var receteGorevi = HizliTusService.ReceteleriGetirAsync(fabrika);
                var grupGorevi = HizliTusService.GruplariGetirAsync(fabrika);
                _receteler = await receteGorevi;
                var erpGruplari = await grupGorevi;
                // The panel may have been closed while waiting; its controls must not be touched
                // then.
                if (IsDisposed) return;

                grdReceteler.DataSource = _receteler;
                var yeniGrupSayisi = GruplariBirlestir(erpGruplari);
                TuslariYenile();   // satırları reçete adıyla adlandır
                // Counts saved keys whose recipe is not among the active ones, which are the same
                // rows the red style marks.
                var yok = _tuslar.Count(t => _receteler.All(r => r.ReceteId != t.ReceteId));
                DurumGoster(
                    $"{_receteler.Count} aktif reçete, {_gruplar.Count} grup." +
                    (yeniGrupSayisi > 0 ? $" RALVANOR'den {yeniGrupSayisi} yeni grup eklendi." : "") +
                    (yok > 0 ? $" {yok} tuşun reçetesi artık aktif değil (kırmızı)." : ""),
                    yok > 0 ? Color.Firebrick : Color.SeaGreen);
            }
            catch (Exception ex)
            {
                Log.Uyari("HizliTus", "Reçete/grup listeleri yüklenemedi", ex);
                if (IsDisposed) return;
                // The saved lists stay as they were, so saving still writes the user's keys.
                DurumGoster("Reçeteler yüklenemedi; kayıtlı tuşlar korunuyor. " +
                    ex.Message.Replace("\r\n", " "), Color.Firebrick);
            }
        }

        /// <summary>
        /// RALVANOR'deki ürün grupları yerel listeye birleştirilir: yerelde olmayan grup paletten bir
        /// renkle eklenir, renk hep yereldir. Yerelde adı boş kalmışsa ERP adıyla doldurulur —
        /// elle girilen ad asla ezilmez. Eklenen grup sayısını döndürür.
        /// </summary>
        private int GruplariBirlestir(List<SecimOgesi> erp)
        {
            int eklenen = 0;
            foreach (var g in erp)
            {
                // Groups are matched by id; local groups that the ERP no longer returns are kept.
                var yerel = _gruplar.FirstOrDefault(x => x.GrupId == g.Id);
                if (yerel is not null)
                {
                    if (yerel.Ad.Length == 0 && g.Ad.Length > 0) yerel.Ad = g.Ad;
                }
                else
                {
                    _gruplar.Add(new GrupSatiri
                    {
                        GrupId = g.Id,
                        Ad = g.Ad.Length > 0 ? g.Ad : OrnekAd(g.Id),
                        Renk = ColorTranslator.FromHtml(Palet[_gruplar.Count % Palet.Length])
                    });
                    eklenen++;
                }
            }
            return eklenen;
        }

        /// <summary>ERP'de adı olmayan grup için ad önerisi: o gruptaki ilk aktif reçetenin ürün adı,
        /// grubu ayırt etmek için örnek olarak gösterilir; kullanıcı "Grup adı" hücresini elle düzeltir.</summary>
        private string OrnekAd(long grupId)
        {
            // Picks the first loaded recipe in that group, giving "Grup 12 (name...)", or just
            // "Grup 12" when none matches.
            var ornek = _receteler.FirstOrDefault(r => r.GrupId == grupId)?.MamulAd;
            return ornek is null ? $"Grup {grupId}" : $"Grup {grupId} ({ornek}...)";
        }

        /// <summary>Satır etiketini (reçete aktif değilse "aktif değil" notuyla) ve grup adını yeniden yaz.</summary>
        private void TuslariYenile()
        {
            foreach (var t in _tuslar)
            {
                // A key whose recipe is not loaded gets the "aktif değil" label and a null GrupId,
                // so it gets no group colour or group name.
                var recete = _receteler.FirstOrDefault(x => x.ReceteId == t.ReceteId);
                t.Urun = recete?.Gorunen ?? $"Reçete {t.ReceteId} (aktif değil)";
                t.GrupId = recete?.GrupId;
                t.Grup = _gruplar.FirstOrDefault(g => g.GrupId == recete?.GrupId)?.Ad ?? "";
            }
            // The rows are plain objects without change notification, so the view must be told to
            // repaint.
            gvTuslar.RefreshData();
        }

        private Color? GrupRengi(long? grupId) =>
            grupId is null ? null : _gruplar.FirstOrDefault(g => g.GrupId == grupId)?.Renk;

        // ------------------------------------------------------------------ tuş listesi düzenleme

        private void Ekle()
        {
            if (gvReceteler.GetFocusedRow() is not TusRecetesi recete) return;
            // The same recipe may appear only once among the keys.
            if (_tuslar.Any(t => t.ReceteId == recete.ReceteId))
            {
                DurumGoster($"\"{recete.MamulAd}\" zaten tuşlarda.", Color.DarkOrange);
                return;
            }

            // Only the id is set here; TuslariYenile fills in the label and group from the recipe.
            _tuslar.Add(new TusSatiri { ReceteId = recete.ReceteId });
            TuslariYenile();

            gvTuslar.FocusedRowHandle = gvTuslar.GetRowHandle(_tuslar.Count - 1);
            DurumGoster($"\"{recete.MamulAd}\" eklendi. Kalıcı olması için Kaydet.", Color.SeaGreen);
        }

        private void Kaldir() => SatirSil(gvTuslar, _tuslar);

        /// <summary>Odaktaki satırı yukarı (-1) / aşağı (+1) taşır; öğe tipinden bağımsız çalışır.</summary>
        private static void Tasi<T>(GridView gv, BindingList<T> liste, int yon)
        {
            // The row handle is turned into a list index; with no focused row the index is
            // negative and nothing moves.
            int kaynak = gv.GetDataSourceRowIndex(gv.FocusedRowHandle);
            int hedef = kaynak + yon;
            // Moving the first row up or the last row down is a no-op.
            if (kaynak < 0 || hedef < 0 || hedef >= liste.Count) return;

            (liste[kaynak], liste[hedef]) = (liste[hedef], liste[kaynak]);
            // Keep focus on the moved item so repeated presses keep moving it.
            gv.FocusedRowHandle = gv.GetRowHandle(hedef);
        }

        private static void SatirSil<T>(GridView gv, BindingList<T> liste)
        {
            // Removes by list index, not by handle; with no focused row this does nothing.
            int kaynak = gv.GetDataSourceRowIndex(gv.FocusedRowHandle);
            if (kaynak < 0 || kaynak >= liste.Count) return;
            liste.RemoveAt(kaynak);
        }

        // ------------------------------------------------------------------ kaydet / doğrula

        /// <summary>Null → geçerli; değilse hata metni. Dara/grup düzenlenirken de çalışsın diye önce tamamlanır.</summary>
        public string? Dogrula()
        {
            // Commit any cell still being edited into its row object, otherwise a just-typed name
            // or weight would be missed by the checks.
            gvGruplar.CloseEditor();
            gvGruplar.UpdateCurrentRow();
            gvDaralar.CloseEditor();
            gvDaralar.UpdateCurrentRow();

            // Checks run in order and only the first failure is returned.
            if (_daralar.Any(d => string.IsNullOrWhiteSpace(d.Ad)))
                return "Dara tuşlarında adı boş satır var.";
            // KgCoz accepts 0, but a saved tare must be above zero.
            if (_daralar.Any(d => d.Kg <= 0))
                return "Dara tuşlarının ağırlığı sıfırdan büyük olmalı (kg: 0.200 = 200 gram).";
            if (_gruplar.Any(g => string.IsNullOrWhiteSpace(g.Ad)))
                return "Grup adı boş olamaz.";
            return null;
        }

        public void Kaydet()
        {
            // Each list's position becomes its Sira, starting at 1.
            var ayar = new HizliTusAyarlari
            {
                Gruplar = _gruplar.Select((g, i) => new GrupAyari
                {
                    GrupId = g.GrupId,
                    Ad = g.Ad.Trim(),
                    Renk = ColorTranslator.ToHtml(Color.FromArgb(g.Renk.R, g.Renk.G, g.Renk.B)),
                    Sira = i + 1
                }).ToList(),
                Tuslar = _tuslar.Select((t, i) => new TusAyari
                {
                    ReceteId = t.ReceteId,
                    Sira = i + 1
                }).ToList(),
                Daralar = _daralar.Select(d => new DaraAyari
                {
                    Ad = d.Ad.Trim(),
                    Kg = d.Kg
                }).ToList()
            };

            HizliTusService.Kaydet(ayar);
            Log.Bilgi("HizliTus", "hizli_tuslar.json kaydedildi", new { Tuslar = ayar.Tuslar.Count, Gruplar = ayar.Gruplar.Count, Daralar = ayar.Daralar.Count });
        }

        // ------------------------------------------------------------------ ürün resimleri (ikinci ayar)

        /// <summary>Ürün resimlerini RALVANOR'den resim klasörüne indirir; elle konan resimlerin üzerine
        /// yazılmaz. Hata olsa bile ayar kaydetme akışı etkilenmez.</summary>
        private async Task ResimleriGuncelleAsync()
        {
            // Disabled while running so a second click cannot start another download.
            btnResimGuncelle.Enabled = false;
            ResimDurumu("Resim listesi alınıyor...", Color.DimGray);
            try
            {
                // Progress is created on the UI thread, so its callback updates the label on that
                // thread.
                var ilerleme = new Progress<string>(m => ResimDurumu("İndiriliyor: " + m, Color.DimGray));
                var sonuc = await UrunResimService.GuncelleAsync(AppState.BaglantiFabrikasi, ilerleme);
                // The control may be gone by the time the download ends.
                if (IsDisposed) return;

                ResimDurumu(
                    $"✔ {sonuc.Yeni} yeni, {sonuc.Guncellenen} güncellendi, {sonuc.Ayni} zaten güncel, {sonuc.ElleKorunan} elle konmuş resim korundu" +
                    (sonuc.Hatali > 0 ? $", {sonuc.Hatali} hatalı (log'a bakın)." : "."),
                    sonuc.Hatali > 0 ? Color.DarkOrange : Color.SeaGreen);
            }
            catch (Exception ex)
            {
                Log.Hata("UrunResim", "Ürün resimleri güncellenemedi", ex);
                if (IsDisposed) return;
                ResimDurumu("✖ Güncellenemedi: " + ex.Message.Replace("\r\n", " "), Color.Firebrick);
            }
            finally
            {
                // Runs on success and on failure, so the button always comes back on a live panel.
                if (!IsDisposed) btnResimGuncelle.Enabled = true;
            }
        }

        private void KlasoruAc()
        {
            try
            {
                // Creates the folder if it is missing, so explorer always gets an existing path.
                Directory.CreateDirectory(UrunResimService.Klasor);
                Process.Start("explorer.exe", UrunResimService.Klasor);
            }
            catch (Exception ex)
            {
                Log.Uyari("UrunResim", "Resim klasörü açılamadı", ex, new { UrunResimService.Klasor });
                ResimDurumu("✖ Klasör açılamadı: " + ex.Message, Color.Firebrick);
            }
        }

        // ------------------------------------------------------------------ dara kilogramı (metin giriş kutusu)

        /// <summary>Operatör yazısını kilograma çözer: "0.200" (= 200 gram), "0,2", "2 kg" gibi.
        /// Boşluk ve "kg" atılır, virgül noktaya çevrilir. 0 ile 1000 arası değilse veya geçersizse null.</summary>
        private static decimal? KgCoz(string metin)
        {
            // Spaces and "kg" in any case are removed and commas become dots, so "2 Kg" → "2" and
            // "0,2" → "0.2".
            string s = System.Text.RegularExpressions.Regex.Replace(metin.Trim().Replace(" ", ""), "kg", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Replace(',', '.');
            // AllowDecimalPoint with the invariant culture rejects signs and thousand separators;
            // values from 0 up to but not including 1000 pass.
            return decimal.TryParse(s, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var v) && v >= 0 && v < 1000 ? v : null;
        }

        /// <summary>Ekranda gösterim: ondalık noktalı, üç haneli kilogram.</summary>
        private static string KgYaz(decimal kg) => kg.ToString("0.000", CultureInfo.InvariantCulture);

        /// <summary>Dosyadaki renk bozuksa renk seçici çökmesin.</summary>
        private static Color RenkCoz(string hex)
        {
            // Bad text falls back to the default blue, so one broken entry does not stop the load.
            try { return ColorTranslator.FromHtml(hex); }
            catch (Exception ex)
            {
                Log.Uyari("HizliTus", "Grup rengi çözümlenemedi, varsayılan kullanılıyor", ex, new { hex });
                return MaviRenk;
            }
        }

        private void DurumGoster(string metin, Color renk)
        {
            // Colour is set before text so the message appears in its colour straight away.
            lblDurum.Appearance.ForeColor = renk;
            lblDurum.Text = metin;
        }

        private void ResimDurumu(string metin, Color renk)
        {
            lblResimDurum.Appearance.ForeColor = renk;
            lblResimDurum.Text = metin;
        }
    }
}
