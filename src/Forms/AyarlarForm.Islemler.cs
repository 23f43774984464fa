/*
 * Runs the settings form's background work and its save step. It loads the PC, location, cash box,
 * account and project lookup lists from SQL, tests the typed connection and a serial scale, and
 * checks, creates or replaces three stored procedures using the connection fields as they stand.
 * Kaydet validates every tab and writes the panel JSON files and then config.xml. It then restarts
 * the process. The _listelerYuklendi flag is shared between list loading and saving, and every
 * step that follows an await checks IsDisposed before touching controls, because the form may have
 * been closed while the await was pending.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WelbeVan.Data;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms
{
    /// <summary>
    /// Bağlantı / üretim / terazi ayarları (config.xml) + hızlı tuş ekranı + hazır
    /// not listesi. Kaydedince program yeniden başlatılır.
    /// </summary>
    public partial class AyarlarForm : XtraForm
    {
        /// <summary>KOD_PC ve LOKASYON listelerini SQL'den okur.</summary>
        private async Task ListeleriYukleAsync(ISqlConnectionFactory fabrika)
        {
            // The flag is cleared first, so a save attempted during a reload does not demand or
            // write PC and location values from a list that is being replaced.
            _listelerYuklendi = false;
            lblListeDurum.Appearance.ForeColor = Color.DimGray;
            lblListeDurum.Text = "Listeler yükleniyor...";
            grpIstasyon.Enabled = false;

            // EditValue is a long only when something is selected. Otherwise the saved config
            // value is used, so on first open with nothing selected KodPc comes from config.
            long seciliPc = lkpPc.EditValue is long p ? p : _ayarlar.Config.KodPc;
            long seciliLokasyon = lkpLokasyon.EditValue is long l ? l : _ayarlar.Config.VarsayilanLokasyon;

            var servis = new IstasyonService(fabrika);
            // The cash, account and project lists start before the try, so they load alongside the
            // PC and location queries. They are awaited on both the failure and success paths, so
            // their label updates finish before this method returns.
            var sabitGorevi = SabitListeleriniYukleAsync(servis);
            List<PcAd> pcler;
            List<Lokasyon> lokasyonlar;
            try
            {
                // Both queries start before either is awaited, so they run concurrently instead of
                // one after the other.
                var pcGorevi = servis.PcListesiAsync();
                var lokasyonGorevi = servis.LokasyonListesiAsync();
                pcler = await pcGorevi;
                lokasyonlar = await lokasyonGorevi;
            }
            catch (Exception ex)
            {
                Log.Uyari("Ayarlar", "PC_AD / LOKASYON listeleri yüklenemedi", ex);
                // The form may have been closed during the awaits, and its controls must not be
                // touched after disposal.
                if (IsDisposed) return;
                lblListeDurum.Appearance.ForeColor = Color.Firebrick;
                // Newlines are turned into spaces so the SQL error message stays readable in the
                // single-line status label.
                lblListeDurum.Text = "Listeler yüklenemedi; önce bağlantı bilgilerini düzeltip test edin. "
                                     + ex.Message.Replace("\r\n", " ");
                await sabitGorevi;
                return;
            }

            await sabitGorevi;
            if (IsDisposed) return;

            lkpPc.Properties.DataSource = pcler;
            lkpLokasyon.Properties.DataSource = lokasyonlar;
            grpIstasyon.Enabled = true;
            // This flag is what makes Kaydet insist on a PC and location selection and write them
            // into config. If loading failed, the flag stays false and those config values are
            // kept unchanged.
            _listelerYuklendi = true;

            var notlar = new List<string>();

            // Kayıtlı bir bilgisayar yoksa Windows makine adına uyan kayıt seçilir.
            if (seciliPc == 0)
            {
                // The match trims the list entry and ignores case. For example, a stored name "
                // pc1 " matches a machine named "PC1".
                var makineAdi = Environment.MachineName;
                var makineEsleme = pcler.FirstOrDefault(
                    x => string.Equals(x.Ad.Trim(), makineAdi, StringComparison.OrdinalIgnoreCase));
                if (makineEsleme != null)
                {
                    seciliPc = makineEsleme.Id;
                    notlar.Add($"Bu bilgisayarın adı ({makineAdi}) listede bulundu ve seçildi.");
                }
            }

            // Sec returns null for an ID that has vanished from the list. That clears the lookup,
            // so Kaydet blocks saving until the user picks a new entry.
            lkpPc.EditValue = Sec(pcler.Select(x => x.Id), seciliPc, "Kayıtlı bilgisayar", notlar);
            lkpLokasyon.EditValue = Sec(lokasyonlar.Select(x => x.Id), seciliLokasyon, "Kayıtlı lokasyon", notlar);

            // The count summary is inserted at index 0 so it is shown before any selection notes
            // when all notes are joined into the label.
            notlar.Insert(0,
                $"{pcler.Count} bilgisayar, {lokasyonlar.Count} aktif lokasyon listelendi. " +
                $"Windows adı: {Environment.MachineName}");
            lblListeDurum.Text = string.Join(" ", notlar);
        }

        /// <summary>
        /// Kasa, cari ve proje listelerini doldurur. Bir listenin yüklenememesi
        /// diğerlerini engellemez; hatalar uyarı etiketinde toplanır.
        /// </summary>
        private async Task SabitListeleriniYukleAsync(IIstasyonService servis)
        {
            // The remembered selections are read before any await, so they reflect what the form
            // held before the lists are refilled.
            long kasaSecili = LookUpLong(lkpKasa, _ayarlar.Config.KasaAd);
            long cariSecili = LookUpLong(lkpCari, _ayarlar.Config.VarsayilanCari);
            long projeSecili = LookUpLong(lkpProje, _ayarlar.Config.VarsayilanProje);

            // All three loads are started before the first await, so the sequential awaits below
            // still let them run in parallel. Dene turns each failure into a message instead of an
            // exception.
            var kasaGorevi = Dene(servis.KasaListesiAsync);
            var cariGorevi = Dene(servis.CariListesiAsync);
            var projeGorevi = Dene(servis.ProjeListesiAsync);

            var (kasalar, kasaHata) = await kasaGorevi;
            var (cariler, cariHata) = await cariGorevi;
            var (projeler, projeHata) = await projeGorevi;
            // This check sits before any control is touched, in case the form closed while the
            // three awaits were pending.
            if (IsDisposed) return;

            SabitListeyiDoldur(lkpKasa, kasalar, kasaSecili);
            SabitListeyiDoldur(lkpCari, cariler, cariSecili);
            SabitListeyiDoldur(lkpProje, projeler, projeSecili);

            // Only failed lists produce a line. For example, if only the account list throws
            // "timeout", the result is the single entry "Cari listesi yüklenemedi: timeout".
            var hatalar = new[] { ("Kasa", kasaHata), ("Cari", cariHata), ("Proje", projeHata) }
                .Where(x => x.Item2 != null)
                .Select(x => x.Item1 + " listesi yüklenemedi: " + x.Item2)
                .ToList();

            if (hatalar.Count == 0)
            {
                lblUretimUyari.Appearance.ForeColor = Color.DarkOrange;
                lblUretimUyari.Text = "Bu değerler ERP kurulumuna özeldir. Emin değilseniz değiştirmeyin.";
                // The tooltip is cleared so an error text from an earlier failed load does not
                // remain after a successful reload.
                lblUretimUyari.ToolTip = "";
            }
            else
            {
                // Several failures are joined into one line with bullet separators. The same text
                // goes into the tooltip so a long message can still be read in full.
                var metin = string.Join(" • ", hatalar);
                lblUretimUyari.Appearance.ForeColor = Color.Firebrick;
                lblUretimUyari.Text = metin;
                lblUretimUyari.ToolTip = metin;
            }
        }

        /// <summary>
        /// Returns the list with a null error on success. On failure it logs a warning and returns
        /// a null list with the exception message flattened to one line, so the caller can continue
        /// with the other lists.
        /// </summary>
        private static async Task<(List<SecimOgesi> Oge, string Hata)> Dene(Func<Task<List<SecimOgesi>>> yukle)
        {
            try { return (await yukle(), null); }
            catch (Exception ex)
            {
                Log.Uyari("Ayarlar", "Sabit listesi (kasa/cari/proje) yüklenemedi", ex);
                return (null, ex.Message.Replace("\r\n", " "));
            }
        }

        /// <summary>
        /// KOD_PC / LOKASYON gibi "seçimsiz geçilemez" listeler için: kayıtlı değer
        /// listede yoksa null döner ve notlara bir uyarı ekler.
        /// </summary>
        private static object Sec(IEnumerable<long> idler, long secili, string ad, List<string> notlar)
        {
            // An ID of 0 means nothing was saved, so null is returned without a note. A saved ID
            // of 5 against a list of 1, 2 and 3 adds "… (ID 5) artık listede yok …" and also
            // returns null.
            if (secili == 0) return null;
            if (idler.Contains(secili)) return secili;
            notlar.Add($"{ad} (ID {secili}) artık listede yok, yeniden seçin.");
            return null;
        }

        private async Task BaglantiyiTestEtAsync()
        {
            // A null result stops the test before anything is changed on the form.
            var ayar = GeciciBaglantiAyari();
            if (ayar == null) return;

            // The button stays disabled while the test runs so tests cannot overlap. The finally
            // block turns it back on unless the form has closed.
            btnTestEt.Enabled = false;
            lblTestSonuc.Appearance.ForeColor = Color.DimGray;
            lblTestSonuc.Text = "Bağlanılıyor...";

            try
            {
                // The factory is built from the temporary settings, so the test uses the values
                // currently typed in rather than the saved config.
                var fabrika = new SqlConnectionFactory(ayar);
                var (basarili, mesaj) = await fabrika.BaglantiyiTestEtAsync();

                if (IsDisposed) return;

                lblTestSonuc.Appearance.ForeColor = basarili ? Color.SeaGreen : Color.Firebrick;
                lblTestSonuc.Text = (basarili ? "✔ " : "✖ ") + mesaj;

                if (basarili)
                {
                    // Only after a successful connection are the lookup lists reloaded and the
                    // stored procedure status checked. Both run together, and WhenAll waits for
                    // both.
                    await Task.WhenAll(ListeleriYukleAsync(fabrika),
                        SakliYordamiKontrolEtAsync());
                }
            }
            finally
            {
                if (!IsDisposed) btnTestEt.Enabled = true;
            }
        }

        private async Task TeraziyiTestEtAsync()
        {
            // A test needs a non-empty port and a baud rate that parses as a positive integer.
            // Otherwise a message is shown and no port is opened.
            if (cmbPort.Text.Trim().Length == 0
                || !int.TryParse(cmbBaud.Text.Trim(), out var baud) || baud <= 0)
            {
                TeraziTestSonucu("Önce port ve baud rate girin.", Color.Firebrick);
                return;
            }

            // The scale settings are built from the form controls without saving them. Data bits
            // fall back to 8 when the text does not parse.
            var ayar = new TeraziConfig
            {
                SeriPort = cmbPort.Text.Trim(),
                BaudRate = baud,
                Parity = cmbParity.Text,
                DataBits = int.TryParse(cmbDataBits.Text, out var db) ? db : 8,
                StopBits = cmbStopBits.Text,
                StabilBekle = chkStabil.Checked,
                StabilSureMs = (int)spnStabilSure.Value,
                StabilToleransGram = (int)spnStabilTolerans.Value
            };

            btnTeraziTest.Enabled = false;
            TeraziTestSonucu(ayar.SeriPort + " dinleniyor...", Color.DimGray);

            try
            {
                TeraziOkuma son = null;
                var satirSayisi = 0;

                using (var terazi = new TeraziService(ayar))
                {
                    // The handler keeps the last reading and counts the lines. Interlocked keeps
                    // the count consistent if readings arrive on a thread other than the UI
                    // thread.
                    terazi.Okundu += o =>
                    {
                        son = o;
                        Interlocked.Increment(ref satirSayisi);
                    };

                    // Opening the port runs on the thread pool so the UI stays responsive.
                    // Readings are then collected for a fixed 3-second window, and the service is
                    // disposed when the using block ends.
                    await Task.Run(terazi.Ac);
                    await Task.Delay(3000);
                }

                if (IsDisposed) return;

                // A null last reading means no line was turned into a reading during the window.
                // The message then points to baud rate and parity.
                if (son == null)
                    TeraziTestSonucu(
                        "✖ Port açıldı ama 3 saniyede okunabilir satır gelmedi. " +
                        "Baud rate / parity'yi kontrol edin.",
                        Color.Firebrick);
                else
                    TeraziTestSonucu(
                        $"✔ {satirSayisi} satır. Son: \u0022{son.HamSatir}\u0022 → " +
                        $"{son.Kg:0.000} kg, {(son.Stabil ? "dengede" : "dengede değil")}",
                        Color.SeaGreen);
            }
            catch (Exception ex)
            {
                // The port and baud rate are attached to the log entry so a failed test can be
                // traced to its settings.
                Log.Uyari("Terazi", "Terazi testi başarısız", ex, new { ayar.SeriPort, ayar.BaudRate });
                if (!IsDisposed) TeraziTestSonucu("✖ " + ex.Message.Replace("\r\n", " "), Color.Firebrick);
            }
            finally
            {
                if (!IsDisposed) btnTeraziTest.Enabled = true;
            }
        }

        private void TeraziTestSonucu(string metin, Color renk)
        {
            lblTeraziTest.Appearance.ForeColor = renk;
            lblTeraziTest.Text = metin;
        }

        private async Task SakliYordamiGuncelleAsync()
        {
            var ayar = GeciciBaglantiAyari();
            if (ayar == null) return;

            // Replacing the procedures needs explicit confirmation that names the target server
            // and database. Declining changes nothing.
            if (!Mesaj.Sor(this,
                    "dbo.WF_URETIM_FISI_OLUSTUR / WF_SEVK_FISI_OLUSTUR / WF_SEVK_ONAYLA programdaki sürümle değiştirilecek.\r\n\r\n" +
                    $"Sunucu: {txtSunucu.Text.Trim()}\r\nVeritabanı: {cmbVeritabani.Text.Trim()}\r\n\r\n" +
                    "Üretim sürerken yapmayın. Devam edilsin mi?",
                    "Stored procedure güncelle"))
                return;

            // Both the update and check buttons are disabled so neither can start while the
            // replacement is running.
            btnSpGuncelle.Enabled = false;
            btnSpKontrol.Enabled = false;
            SpDurumu("Güncelleniyor...", Color.DimGray);

            try
            {
                await SakliYordamService.OlusturAsync(ayar);
                Log.Bilgi("SakliYordam", "WF_URETIM_FISI_OLUSTUR / WF_SEVK_FISI_OLUSTUR / WF_SEVK_ONAYLA güncellendi",
                    new { Sunucu = txtSunucu.Text.Trim(), Veritabani = cmbVeritabani.Text.Trim() });
            }
            catch (Exception ex)
            {
                Log.Hata("SakliYordam", "WF_URETIM_FISI_OLUSTUR / WF_SEVK_FISI_OLUSTUR / WF_SEVK_ONAYLA güncellenemedi", ex,
                    new { Sunucu = txtSunucu.Text.Trim(), Veritabani = cmbVeritabani.Text.Trim() });
                if (IsDisposed) return;
                // The catch returns early, so the status re-check below runs only after a
                // successful replacement.
                SpDurumu("✖ Güncellenemedi (eski sürüm yerinde): " + ex.Message.Replace("\r\n", " "),
                    Color.Firebrick);
                return;
            }
            finally
            {
                if (!IsDisposed)
                {
                    btnSpGuncelle.Enabled = true;
                    btnSpKontrol.Enabled = true;
                }
            }

            if (IsDisposed) return;
            // The re-check refreshes the status label and the visible buttons so they reflect the
            // procedure that was just installed.
            await SakliYordamiKontrolEtAsync();
        }

        private async Task SakliYordamiKontrolEtAsync()
        {
            // Sonuç belirinceye kadar oluştur/güncelle butonları gizli kalır.
            btnSpOlustur.Visible = false;
            // Hiding both buttons first means Olustur appears only when the procedure is missing
            // and Guncelle only when it exists.
            btnSpGuncelle.Visible = false;

            var ayar = GeciciBaglantiAyari();
            if (ayar == null)
            {
                SpDurumu("Önce sunucu ve veritabanı bilgilerini girin.", Color.DimGray);
                return;
            }

            btnSpKontrol.Enabled = false;
            SpDurumu("Kontrol ediliyor...", Color.DimGray);

            try
            {
                // A null status means the procedure does not exist in this database. Otherwise it
                // carries the creation and last-change times.
                var durum = await SakliYordamService.DurumAsync(ayar);

                if (IsDisposed) return;

                if (durum != null)
                {
                    btnSpGuncelle.Visible = true;

                    var tarihler = $"Oluşturulma: {durum.OlusturmaTarihi:dd.MM.yyyy HH:mm}  •  " +
                                   $"Son değişiklik: {durum.DegisiklikTarihi:dd.MM.yyyy HH:mm}";
                    // The version comparison is tri-state. True means identical and false means
                    // different. Null means the definition could not be read, and that case is
                    // logged and shown as a plain green "Var." without any claim about the
                    // version.
                    var guncel = (bool?)null;
                    try
                    {
                        guncel = await SakliYordamService.GuncelMiAsync(ayar);
                    }
                    catch (Exception ex)
                    {
                        Log.Uyari("SakliYordam", "SP tanımı okunamadı, sürüm karşılaştırılamadı", ex);
                    }

                    if (IsDisposed) return;

                    // Only a definite mismatch produces the orange warning asking for Güncelle.
                    // True and null both take the green branch.
                    if (guncel == false)
                        SpDurumu($"⚠ Var ama programdaki sürümden farklı. " +
                                 $"\u0022Güncelle\u0022 ile programdakini yükleyin.  " + tarihler,
                            Color.DarkOrange);
                    else
                        SpDurumu($"{(guncel == true ? "✔ Var, programdaki sürümle aynı.  " : "✔ Var.  ")}" +
                                 tarihler, Color.SeaGreen);
                }
                else
                {
                    SpDurumu(
                        $"✖ Bu veritabanında yok. Bu stored procedure olmadan üretim fişi kesilemez. " +
                        $"\u0022Oluştur\u0022 ile kurabilirsiniz.",
                        Color.Firebrick);
                    // The create button is offered only in the missing branch. A failed check
                    // leaves both buttons hidden.
                    btnSpOlustur.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Log.Uyari("SakliYordam", "WF_URETIM_FISI_OLUSTUR / WF_SEVK_FISI_OLUSTUR / WF_SEVK_ONAYLA kontrol edilemedi", ex);
                if (IsDisposed) return;
                SpDurumu("✖ Kontrol edilemedi: " + ex.Message.Replace("\r\n", " "), Color.Firebrick);
                return;
            }
            finally
            {
                if (!IsDisposed) btnSpKontrol.Enabled = true;
            }
        }

        private async Task SakliYordamiOlusturAsync()
        {
            var ayar = GeciciBaglantiAyari();
            if (ayar == null) return;

            // Creation also needs confirmation showing the server and database. Declining returns
            // without touching the buttons.
            if (!Mesaj.Sor(this,
                    "dbo.WF_URETIM_FISI_OLUSTUR / WF_SEVK_FISI_OLUSTUR / WF_SEVK_ONAYLA stored procedure\r\n\r\n" +
                    $"Sunucu: {txtSunucu.Text.Trim()}\r\nVeritabanı: {cmbVeritabani.Text.Trim()}\r\n\r\n" +
                    "üzerinde oluşturulacak. Devam edilsin mi?",
                    "Stored procedure oluştur"))
                return;

            btnSpOlustur.Enabled = false;
            btnSpKontrol.Enabled = false;
            SpDurumu("Oluşturuluyor...", Color.DimGray);

            try
            {
                await SakliYordamService.OlusturAsync(ayar);
            }
            catch (Exception ex)
            {
                Log.Hata("SakliYordam", "WF_URETIM_FISI_OLUSTUR / WF_SEVK_FISI_OLUSTUR / WF_SEVK_ONAYLA oluşturulamadı", ex,
                    new { Sunucu = txtSunucu.Text.Trim(), Veritabani = cmbVeritabani.Text.Trim() });
                if (IsDisposed) return;
                SpDurumu("✖ Oluşturulamadı (hiçbir değişiklik yapılmadı): " +
                         ex.Message.Replace("\r\n", " "), Color.Firebrick);
                // The buttons are re-enabled inside the catch because this method has no finally
                // block.
                btnSpOlustur.Enabled = true;
                btnSpKontrol.Enabled = true;
                return;
            }

            Log.Bilgi("SakliYordam", "WF_URETIM_FISI_OLUSTUR / WF_SEVK_FISI_OLUSTUR / WF_SEVK_ONAYLA oluşturuldu",
                new { Sunucu = txtSunucu.Text.Trim(), Veritabani = cmbVeritabani.Text.Trim() });

            if (IsDisposed) return;
            // After a successful creation, the check call re-enables btnSpKontrol in its own
            // finally block and decides again which buttons are visible.
            btnSpOlustur.Enabled = true;
            await SakliYordamiKontrolEtAsync();
        }

        private void SpDurumu(string metin, Color renk)
        {
            lblSpDurum.Appearance.ForeColor = renk;
            lblSpDurum.Text = metin;
        }

        /// <summary>
        /// Tüm bölümleri doğrulayıp hepsini birlikte diske yazar ve programı yeniden başlatır.
        /// </summary>
        private void Kaydet()
        {
            // Clears any earlier status message before validation starts.
            DurumGoster("", false);

            // Invalid connection fields stop the save before any file is written.
            if (GeciciBaglantiAyari() == null)
                return;

            if (!SecimOku(lkpKasa, "Kasa", out var kasaAd)) return;
            if (!SecimOku(lkpCari, "Varsayılan cari", out var varsayilanCari)) return;
            if (!SecimOku(lkpProje, "Varsayılan proje", out var varsayilanProje)) return;

            var belgeSeri = txtBelgeSeri.Text.Trim();
            if (belgeSeri.Length == 0)
            {
                DurumGoster("Belge serisi boş olamaz.", true);
                return;
            }

            // PC and location are required only when the lists actually loaded. If loading failed,
            // saving is still allowed and the stored PC and location are left as they were.
            if (_listelerYuklendi && (!(lkpPc.EditValue is long) || !(lkpLokasyon.EditValue is long)))
            {
                DurumGoster("Bilgisayar ve lokasyon seçilmeden kaydedilemez.", true);
                return;
            }

            // A bad baud rate switches to the scale tab so the user sees the field that needs
            // fixing.
            if (!int.TryParse(cmbBaud.Text.Trim(), out var baud) || baud <= 0)
            {
                tabAyarlar.SelectedTabPage = tabTerazi;
                DurumGoster("Terazi baud rate pozitif bir sayı olmalı.", true);
                return;
            }

            // Both panels are validated before anything is written, so a validation error never
            // leaves some files updated and others not.
            var lokasyonHata = lokasyonlarPaneli.Dogrula();
            if (lokasyonHata != null)
            {
                tabAyarlar.SelectedTabPage = tabLokasyonlar;
                DurumGoster(lokasyonHata, true);
                return;
            }

            var tusHata = hizliTusPaneli.Dogrula();
            if (tusHata != null)
            {
                tabAyarlar.SelectedTabPage = tabHizliTus;
                DurumGoster(tusHata, true);
                return;
            }

            // The four JSON files are written in a fixed order, and each failure returns
            // immediately. Files written by earlier steps in the sequence stay written, while
            // config.xml is not touched.
            try { hizliTusPaneli.Kaydet(); }
            catch (Exception ex)
            {
                Log.Hata("Ayarlar", "hizli_tuslar.json yazılamadı", ex, new { HizliTusService.DosyaYolu });
                tabAyarlar.SelectedTabPage = tabHizliTus;
                DurumGoster("Hızlı tuşlar kaydedilemedi (" + HizliTusService.DosyaYolu + "): " + ex.Message,
                    true);
                return;
            }
            try { notlarPaneli.Kaydet(); }
            catch (Exception ex)
            {
                Log.Hata("Ayarlar", "uretim_notlari.json yazılamadı", ex, new { HazirNotService.DosyaYolu });
                tabAyarlar.SelectedTabPage = tabNotlar;
                DurumGoster("Hazır notlar kaydedilemedi (" + HazirNotService.DosyaYolu + "): " + ex.Message,
                    true);
                return;
            }
            try { yetkilerPaneli.Kaydet(); }
            catch (Exception ex)
            {
                Log.Hata("Ayarlar", "yetkiler.json yazılamadı", ex, new { YetkiService.DosyaYolu });
                tabAyarlar.SelectedTabPage = tabYetkiler;
                DurumGoster("Yetkiler kaydedilemedi (" + YetkiService.DosyaYolu + "): " + ex.Message,
                    true);
                return;
            }
            try { lokasyonlarPaneli.Kaydet(); }
            catch (Exception ex)
            {
                Log.Hata("Ayarlar", "lokasyonlar.json yazılamadı", ex, new { LokasyonAyarService.DosyaYolu });
                tabAyarlar.SelectedTabPage = tabLokasyonlar;
                DurumGoster("Lokasyonlar kaydedilemedi (" + LokasyonAyarService.DosyaYolu + "): " + ex.Message,
                    true);
                return;
            }

            var config = _ayarlar.Config;
            // A copy of the current config is taken first. If writing config.xml fails, Geri
            // receives this copy so the values assigned below can be put back.
            var onceki = Kopyala(config);
            config.BaglantiAdi = txtBaglantiAdi.Text.Trim();
            config.ConnectionString = BaglantiCumlesiKur();
            config.KomutZamanAsimi = (int)spnZamanAsimi.Value;
            config.BelgeSeri = belgeSeri;
            config.KasaAd = kasaAd;
            config.VarsayilanCari = varsayilanCari;
            config.VarsayilanProje = varsayilanProje;
            config.Tema = SeciliTema();
            config.ReceteMaliyetGoster = chkMaliyetGoster.Checked;
            config.SatirBirlestir = chkSatirBirlestir.Checked;
            config.AsamaKaydi = chkAsamaKaydi.Checked;
            config.HedefToleransYuzde = (int)spnHedefTolerans.Value;
            config.SipariseGoreUret = chkSipariseGore.Checked;
            config.UretimSonrasiYazdir = chkUretimYazdir.Checked;
            config.BildirimAjani = chkBildirimAjani.Checked;
            config.BildirimTiklaAc = chkBildirimTikla.Checked;
            config.GuncellemeAdresi = txtGuncellemeAdres.Text.Trim();
            // The scale settings are replaced as a whole new object built from the scale tab.
            config.Terazi = new TeraziConfig
            {
                Aktif = chkTeraziAktif.Checked,
                Marka = cmbMarka.Text.Trim(),
                Model = cmbModel.Text.Trim(),
                SeriPort = cmbPort.Text.Trim(),
                BaudRate = baud,
                Parity = cmbParity.Text,
                DataBits = int.TryParse(cmbDataBits.Text, out var dataBits) ? dataBits : 8,
                StopBits = cmbStopBits.Text,
                StabilBekle = chkStabil.Checked,
                StabilSureMs = (int)spnStabilSure.Value,
                StabilToleransGram = (int)spnStabilTolerans.Value,
                MaxAgirlikKg = spnMaxAgirlik.Value
            };

            if (_listelerYuklendi)
            {
                // The casts depend on the check above, which under the same flag required both
                // EditValues to be long.
                config.KodPc = (long)lkpPc.EditValue;
                config.KodPcAdi = lkpPc.Text;
                config.VarsayilanLokasyon = (long)lkpLokasyon.EditValue;
                config.VarsayilanLokasyonAdi = lkpLokasyon.Text;
            }

            // config.xml is written last, after all the panel files have been written
            // successfully.
            try { _ayarlar.Kaydet(); }
            catch (Exception ex)
            {
                Log.Hata("Ayarlar", "config.xml yazılamadı", ex, new { _ayarlar.DosyaYolu });
                Geri(onceki, config);
                DurumGoster("Ayarlar kaydedilemedi (" + _ayarlar.DosyaYolu + "): " + ex.Message, true);
                return;
            }

            // The notification agent setting is applied only after the config has been written to
            // disk.
            BildirimDenetci.AjaniAyarla(config.BildirimAjani);

            _kaydedildi = true;
            Log.Bilgi("Ayarlar", "Ayarlar kaydedildi, program yeniden başlatılıyor",
                new { config.KodPcAdi, config.VarsayilanLokasyonAdi, Sunucu = txtSunucu.Text.Trim() + " / " + cmbVeritabani.Text.Trim(), config.Tema, Terazi = config.Terazi.Marka });
            // Restart launches a new instance so the saved settings are loaded from disk at
            // startup.
            Application.Restart();
            // Mono: Application.Exit leaves the main menu's modal loop waiting with every form
            // closed, so this copy would stay on hidden; the new one is already started.
            Environment.Exit(0);
        }

        /// <summary>
        /// Seçilmesi zorunlu bir listeden pozitif ID okur; seçim yoksa uyarı gösterip
        /// listeye odaklanır.
        /// </summary>
        private bool SecimOku(LookUpEdit lkp, string ad, out long deger)
        {
            // Only a positive long counts as a selection. Null, 0 or a negative ID shows the "…
            // seçilmeden kaydedilemez." message and moves focus to the lookup.
            if (lkp.EditValue is long l && l > 0)
            {
                deger = l;
                return true;
            }
            deger = 0;
            DurumGoster(ad + " seçilmeden kaydedilemez.", true);
            lkp.Focus();
            return false;
        }
    }
}
