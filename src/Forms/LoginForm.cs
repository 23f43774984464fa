/*
 * Runs a full-screen PIN login window that tests the database connection when it is shown and
 * keeps the keypad disabled until that test succeeds. Digits come from on-screen buttons or the
 * keyboard and are kept in a private string, while the text box shows only dots. The PIN is
 * checked on Enter, or automatically by a timer 250 ms after the last change. Each check runs on a
 * pool thread. A busy flag and a comparison with the current PIN drop overlapping or outdated
 * results. On success the user is stored app-wide, the form hides and the main window opens
 * modally; when it closes, the session is cleared and this form shows again.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WelbeVan.Data;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;
using DevExpress.XtraEditors;

namespace WelbeVan.Forms
{
    public class LoginForm : XtraForm
    {
        /// <summary>
        /// Automatic checks on PINs shorter than this fail silently and keep the digits. From this
        /// length on, a rejection shows its message and clears the PIN. For example, pausing after
        /// "12" shows nothing, while a rejected "1234" is cleared with a message.
        /// </summary>
        private const int HataGostermeUzunlugu = 4;

        private readonly IAuthService _auth;
        private readonly ISqlConnectionFactory _fabrika;
        /// <summary>
        /// Every non-empty PinAta restarts this timer, and each tick stops it first, so it fires
        /// once, 250 ms after typing pauses; a WinForms timer ticks on the UI thread.
        /// </summary>
        private readonly System.Windows.Forms.Timer _otomatikKontrol = new System.Windows.Forms.Timer { Interval = 250 };
        private const char GizliKarakter = '●';

        /// <summary>
        /// Holds the real digits; txtPin only ever gets a same-length run of GizliKarakter, so the
        /// value is read from here, never from the box.
        /// </summary>
        private string _pin = "";
        /// <summary>
        /// True while a check is running; SonucuUygulaAsync returns at once if another check starts
        /// meanwhile.
        /// </summary>
        private bool _dogrulaniyor;
        /// <summary>
        /// Stays false until the connection test succeeds; RakamEkle, Dogrula and OtomatikDogrula
        /// all return early while it is false, so keyboard input is ignored too.
        /// </summary>
        private bool _baglantiHazir;

        private System.ComponentModel.IContainer components;
        private PanelControl panelGiris;
        private LabelControl lblBaslik;
        private LabelControl lblAltBaslik;
        private TextEdit txtPin;
        private SimpleButton btn1;
        private SimpleButton btn2;
        private SimpleButton btn3;
        private SimpleButton btn4;
        private SimpleButton btn5;
        private SimpleButton btn6;
        private SimpleButton btn7;
        private SimpleButton btn8;
        private SimpleButton btn9;
        private SimpleButton btn0;
        private SimpleButton btnTemizle;
        private LabelControl lblDurum;
        private LabelControl lblIstasyon;
        private SimpleButton btnKapat;
        private DevExpress.XtraWaitForm.ProgressPanel progressBaglanti;
        private LabelControl lblBaglanti;
        private SimpleButton btnTekrarDene;
        private PictureEdit pictureEdit1;
        private PictureEdit pictureEdit2;

        public LoginForm() : this(new AuthService(AppState.BaglantiFabrikasi), AppState.BaglantiFabrikasi)
        {
        }

        public LoginForm(IAuthService auth, ISqlConnectionFactory fabrika)
        {
            _auth = auth;
            _fabrika = fabrika;
            // Must run before any handler is attached, since the controls are null until it
            // creates them.
            InitializeComponent();
            var ikon = Program.UygulamaIkonu;
            if (ikon != null) IconOptions.Icon = ikon;
            Gorunum.TasarimiUygula(this);

            // Form normal acilirken veritabani acilmaz; veritabani ancak form gorundugunde baglanilir.
            Shown += async (_, _) => await BaglantiyiKurAsync();
            // Retry reruns the same routine, which resets the PIN and hides the keypad again
            // before testing.
            btnTekrarDene.Click += async (_, _) => await BaglantiyiKurAsync();

            foreach (SimpleButton tus in RakamTuslari())
                tus.Click += RakamTusu_Click;

            btnTemizle.Click += (_, _) => PinAta("");
            btnKapat.Click += (_, _) => Close();
            _otomatikKontrol.Tick += (_, _) => OtomatikDogrula();
            // The timer is not in the components container, so it is disposed here when the form
            // closes.
            FormClosed += (_, _) => _otomatikKontrol.Dispose();

            // Lets the form see key presses before any control; this is how typed digits, Enter,
            // Backspace and Escape reach LoginForm_KeyPress.
            KeyPreview = true;
            KeyPress += LoginForm_KeyPress;

            IstasyonBilgisiniGoster();
            LogolariHazirla();
        }

        // Form acilirken logolar yuklenir → logo.<ad>.png/jpg/jpeg/bmp (gomulu kaynak).
        // logo   → form uzerinde, kutunun SOL tarafindaki bosluga, dikey olarak ortali
        // logo2  → kutunun ustunde, kutuyla ayni genislikte
        // Yoksa gizlenir.
        private void LogolariHazirla()
        {
            // Pairs each picture box with its resource base name; a logo that is missing or fails
            // to load leaves its box hidden.
            foreach (var (pictureEdit, ad) in new[]
                     {
                         (pictureEdit1, "logo2"),
                         (pictureEdit2, "logo"),
                     })
            {
                var image = LogoYukle(ad);
                pictureEdit.Image = image;
                pictureEdit.Visible = image != null;
            }

            // Read once, at the designer position, so later SetBounds moves don't shift the
            // reference and the label can return to this column when there is room.
            var istasyonSolu = lblIstasyon.Left;

            // With no anchoring, WinForms won't shift these on resize; KonumlariAyarla places them
            // by hand.
            pictureEdit1.Anchor = AnchorStyles.None;
            pictureEdit2.Anchor = AnchorStyles.None;

            // Layout fires on every resize, and Shown covers the first display after the form
            // maximizes.
            Layout += (_, _) => KonumlariAyarla();
            Shown += (_, _) => KonumlariAyarla();

            void KonumlariAyarla()
            {
                // logo2: kutunun ustunde, kutu ile ayni hizada
                pictureEdit1.Width = panelGiris.Width;
                pictureEdit1.Left = panelGiris.Left;
                // Keeps at least 8 px from the top. A panel top of 93 with a 75 px logo gives 10;
                // a panel top of 50 would give -33, clamped to 8.
                pictureEdit1.Top = Math.Max(8, panelGiris.Top - pictureEdit1.Height - 8);

                // logo: panelGiris'in sol kenarinin SOLUNDAki bosluk; bu bosluk EN AZ bu kadar genis olsun, daha darsa sabit kalir
                const int LOGO_MIN_SLOT_GENISLIGI = 200;
                // Example with panelGiris.Left 631: slot 551, width (int)413.25 = 413, height
                // min(632-120, 247) = 247, left 40 + 69 = 109. With Left 200, the slot stays 200
                // and the width is 150.
                var slotGenisligi = Math.Max(LOGO_MIN_SLOT_GENISLIGI, panelGiris.Left - 80);
                pictureEdit2.Width = (int)(slotGenisligi * 0.75);
                const int MIN_UCLAR_ARASI_BOSLUK = 120;
                pictureEdit2.Height = Math.Min(ClientSize.Height - MIN_UCLAR_ARASI_BOSLUK, (int)(pictureEdit2.Width * 0.6));
                pictureEdit2.Left = 40 + ((slotGenisligi - pictureEdit2.Width) / 2);
                pictureEdit2.Top = (ClientSize.Height - pictureEdit2.Height) / 2;

                // Progress'i kutunun tam ortasina al.
                progressBaglanti.Left = panelGiris.Left + ((panelGiris.Width - progressBaglanti.Width) / 2);
                progressBaglanti.Top = panelGiris.Top + ((panelGiris.Height - progressBaglanti.Height) / 2);

                // Istasyon etiketi Baglanti etiketinin yanina sigiyorsa o hizada,
                // sigmiyorsa Baglanti etiketinin ustune (ekran sonuna kadar) tasinir.
                var istasyonGenisligi = TextRenderer.MeasureText(lblIstasyon.Text, lblIstasyon.Appearance.Font).Width + 8;
                var sagSinir = ClientSize.Width - 12;
                if (istasyonSolu + istasyonGenisligi <= sagSinir)
                {
                    lblIstasyon.SetBounds(istasyonSolu, lblBaglanti.Top, sagSinir - istasyonSolu, lblBaglanti.Height);
                }
                else
                {
                    // Moves the label one label-height above lblBaglanti with a 2 px gap,
                    // stretched from its left edge to the margin.
                    lblIstasyon.SetBounds(lblBaglanti.Left, lblBaglanti.Top - lblBaglanti.Height - 2,
                                         sagSinir - lblBaglanti.Left, lblBaglanti.Height);
                }
            }
        }

        // logo.<ad>.* gomulu kaynagini bulur ve KOPYASINI dondurur (stream hemen kapanir).
        private static Image LogoYukle(string ad)
        {
            var asm = typeof(LoginForm).Assembly;
            var kaynakAdi = new[] { ".png", ".jpg", ".jpeg", ".bmp" }
                .Select(uzanti => "logo." + ad + uzanti)
                .FirstOrDefault(k => asm.GetManifestResourceInfo(k) != null);
            if (kaynakAdi == null) return null;
            try
            {
                using var akim = asm.GetManifestResourceStream(kaynakAdi);
                using var orijinal = Image.FromStream(akim);
                return new Bitmap(orijinal);
            }
            catch (Exception ex)
            {
                Log.Uyari("Giris", "Logo açılamadı", ex, new { DosyaYolu = kaynakAdi });
                return null;
            }
        }

        /// <summary>
        /// Resets everything first (not ready, timer stopped, PIN cleared, keypad hidden, progress
        /// shown), so a retry starts from the same state as the first run.
        /// </summary>
        private async Task BaglantiyiKurAsync()
        {
            _baglantiHazir = false;
            _otomatikKontrol.Stop();
            PinAta("");
            panelGiris.Visible = false;
            btnTekrarDene.Visible = false;
            progressBaglanti.Visible = true;
            progressBaglanti.BringToFront();
            BaglantiDurumunuGoster(BaglantiOneki() + "Veritabanı bağlantısı kuruluyor...", Color.DimGray);

            (bool Basarili, string Mesaj) sonuc;
            try
            {
                // Any exception is turned into a failed result with its message, so the rest of
                // the method always runs on a (bool, string) pair.
                sonuc = await _fabrika.BaglantiyiTestEtAsync();
            }
            catch (Exception ex)
            {
                Log.Hata("Veritabani", "Açılış bağlantısı kurulamadı", ex);
                sonuc = (false, "Veritabanına bağlanılamadı: " + ex.Message);
            }

            if (sonuc.Basarili)
                Log.Bilgi("Veritabani", "Açılış bağlantısı kuruldu");
            else
                Log.Uyari("Veritabani", "Açılış bağlantısı kurulamadı, giriş kilitlendi", null, new { sonuc.Mesaj });

            // The form may close during the await; touching its controls after that would fail.
            if (IsDisposed) return;

            progressBaglanti.Visible = false;
            panelGiris.Visible = true;
            // The ready flag and the enabled state of the keypad are set together from the same
            // result.
            _baglantiHazir = sonuc.Basarili;
            PinGirisiniAc(sonuc.Basarili);

            if (sonuc.Basarili)
            {
                BaglantiDurumunuGoster("✔ " + BaglantiOneki() + sonuc.Mesaj, Color.SeaGreen);
                txtPin.Focus();
            }
            else
            {
                BaglantiDurumunuGoster("✖ " + BaglantiOneki() + sonuc.Mesaj, Color.Firebrick);
                lblDurum.Text = "Veritabanı bağlantısı olmadan giriş yapılamaz.";
                btnTekrarDene.Visible = true;
                btnTekrarDene.Focus();
            }
        }

        /// <summary>
        /// A display name "X" gives the prefix "X: "; null or empty gives no prefix.
        /// </summary>
        private static string BaglantiOneki()
        {
            var ad = AppState.Config.GorunenBaglantiAdi;
            return string.IsNullOrEmpty(ad) ? "" : ad + ": ";
        }

        private void BaglantiDurumunuGoster(string metin, Color renk)
        {
            lblBaglanti.Appearance.ForeColor = renk;
            // The label shows one line, with the full text kept in the tooltip. "\r\n" is replaced
            // first so CRLF becomes one space, not two.
            lblBaglanti.Text = metin.Replace("\r\n", " ").Replace('\n', ' ');
            lblBaglanti.ToolTip = metin;
        }

        private void PinGirisiniAc(bool acik)
        {
            foreach (SimpleButton tus in RakamTuslari())
                tus.Enabled = acik;
            btnTemizle.Enabled = acik;
            txtPin.Enabled = acik;
        }

        /// <summary>
        /// Builds a new array on each call; the order does not matter to callers.
        /// </summary>
        private SimpleButton[] RakamTuslari()
        {
            return new[] { btn0, btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9 };
        }

        /// <summary>
        /// Also called after each session ends, so the label shows the config as it is then.
        /// </summary>
        private void IstasyonBilgisiniGoster()
        {
            AppConfig cfg = AppState.Config;
            if (!cfg.IstasyonAyarlandiMi)
            {
                lblIstasyon.Appearance.ForeColor = Color.Firebrick;
                lblIstasyon.Text = "İstasyon ayarlanmamış — giriş yaptıktan sonra Ayarlar ekranından bilgisayar ve lokasyon seçin.";
                return;
            }
            lblIstasyon.Appearance.ForeColor = Color.DimGray;
            lblIstasyon.Text = $"İstasyon: {cfg.KodPcAdi}    •    Lokasyon: {cfg.VarsayilanLokasyonAdi}";
        }

        private void RakamTusu_Click(object gonderen, EventArgs e)
        {
            // Only digit buttons carry a string Tag (set in RakamTusunuHazirla), so other senders
            // are ignored.
            if (gonderen is SimpleButton tus && tus.Tag is string rakam)
                RakamEkle(rakam);
        }

        private void RakamEkle(string rakam)
        {
            if (!_baglantiHazir) return;
            // MaxLength (12 in the designer) caps _pin here, since txtPin is read-only and never
            // takes typed text.
            if (_pin.Length >= txtPin.Properties.MaxLength) return;
            PinAta(_pin + rakam);
        }

        private void SonKarakteriSil()
        {
            // The range drops the last digit; an empty PIN stays empty.
            PinAta(_pin.Length <= 0 ? "" : _pin[..^1]);
        }

        /// <summary>
        /// The single path for changing the PIN. It clears the status message, redraws the dots,
        /// puts the caret at the end and restarts the timer; an empty PIN leaves the timer stopped,
        /// so no automatic check runs.
        /// </summary>
        private void PinAta(string deger)
        {
            lblDurum.Text = "";
            _pin = deger;
            txtPin.Text = new string(GizliKarakter, deger.Length);
            txtPin.SelectionStart = txtPin.Text.Length;
            _otomatikKontrol.Stop();
            if (deger.Length > 0) _otomatikKontrol.Start();
        }

        /// <summary>
        /// Setting Handled stops further processing of the key. Enter, Backspace and Escape compare
        /// as '\r', 8 and 27.
        /// </summary>
        private void LoginForm_KeyPress(object gonderen, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar))
            {
                RakamEkle(e.KeyChar.ToString());
                e.Handled = true;
            }
            else if (e.KeyChar == (char)Keys.Enter)
            {
                Dogrula();
                e.Handled = true;
            }
            else if (e.KeyChar == (char)Keys.Back)
            {
                SonKarakteriSil();
                e.Handled = true;
            }
            else if (e.KeyChar == (char)Keys.Escape)
            {
                PinAta("");
                e.Handled = true;
            }
        }

        /// <summary>
        /// Manual check: an empty PIN gets a prompt, and any rejection is shown whatever the PIN
        /// length.
        /// </summary>
        private async void Dogrula()
        {
            _otomatikKontrol.Stop();
            if (!_baglantiHazir) return;

            // Copies the PIN so SonucuUygulaAsync can tell whether it changed during the check.
            var pin = _pin;
            if (pin.Length == 0)
            {
                lblDurum.Text = "PIN girin.";
                return;
            }
            await SonucuUygulaAsync(pin, () => _auth.PinIleGiris(pin), hataGoster: true);
        }

        private async void OtomatikDogrula()
        {
            _otomatikKontrol.Stop();
            if (!_baglantiHazir) return;

            var pin = _pin;
            if (pin.Length == 0) return;
            // Uses the automatic login call, and shows errors only from HataGostermeUzunlugu
            // digits on.
            await SonucuUygulaAsync(pin, () => _auth.PinIleOtomatikGiris(pin), hataGoster: pin.Length >= HataGostermeUzunlugu);
        }

        /// <summary>
        /// Runs the check on a pool thread. The finally block clears the busy flag and wait cursor
        /// even if the check throws; the exception then goes on to the async void caller.
        /// </summary>
        private async Task SonucuUygulaAsync(string pin, Func<GirisSonucu> dogrula, bool hataGoster)
        {
            if (_dogrulaniyor) return;
            _dogrulaniyor = true;
            UseWaitCursor = true;
            GirisSonucu sonuc;
            try
            {
                sonuc = await Task.Run(dogrula);
            }
            finally
            {
                _dogrulaniyor = false;
                if (!IsDisposed) UseWaitCursor = false;
            }

            // The PIN may have changed while the check ran on the pool thread; a result for an
            // older PIN is dropped so it never clears or logs in on the newer input; the timer
            // restarts, since the newer PIN's tick may have been ignored while this check ran.
            if (IsDisposed) return;
            if (_pin != pin)
            {
                if (_pin.Length > 0) _otomatikKontrol.Start();
                return;
            }

            // A pending result changes nothing: the PIN stays, and no message is shown.
            if (sonuc.Beklemede) return;

            if (!sonuc.Basarili)
            {
                // A silent rejection keeps the digits so the user can keep typing.
                if (!hataGoster) return;
                Log.Uyari("Oturum", "Giriş reddedildi", null, new { sonuc.Mesaj, PinUzunlugu = pin.Length });
                PinAta("");
                lblDurum.Text = sonuc.Mesaj;
                txtPin.Focus();
                return;
            }

            // The user must be set before OturumuAc, since the main window is created inside it.
            // The continuation then stays in ShowDialog until the session ends.
            AppState.Kullanici = sonuc.Kullanici;
            Log.Bilgi("Oturum", "Oturum açıldı");
            PinAta("");
            OturumuAc();
        }

        // Oturum basina bir ana pencere acar; ciktigimizda gizleyip geri donuyoruz, cunku oturum acma akisi tekrar bu ekrana ihtiyac duyuyor.
        // Her oturum icin yeni bir ana pencere olusturulur ve kapaninca serbest birakilir.
        private void OturumuAc()
        {
            Hide();
            try
            {
                using var anasayfa = new MainForm();
                anasayfa.ShowDialog(this);
            }
            finally
            {
                // Runs even if the main window throws, so the session is cleared and the login
                // screen returns in every case.
                Log.Bilgi("Oturum", "Oturum kapandı");
                AppState.OturumuKapat();
                IstasyonBilgisiniGoster();
                Show();
                txtPin.Focus();
            }
        }

        private void LoginForm_Load(object sender, EventArgs e)
        {
        }

        private void lblBaslik_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Digit buttons never take focus, so focus stays away from them. The Tag holds the digit
        /// that RakamTusu_Click reads.
        /// </summary>
        private static void RakamTusunuHazirla(SimpleButton tus, string ad, string rakam, Point konum, int sekmeSirasi)
        {
            tus.AllowFocus = false;
            tus.Appearance.BackColor = Color.FromArgb(100, 149, 237);
            tus.Appearance.Font = new Font("Segoe UI", 22F, FontStyle.Bold);
            tus.Appearance.ForeColor = Color.White;
            tus.Appearance.Options.UseBackColor = true;
            tus.Appearance.Options.UseFont = true;
            tus.Appearance.Options.UseForeColor = true;
            tus.Location = konum;
            tus.Name = ad;
            tus.Size = new Size(110, 75);
            tus.TabIndex = sekmeSirasi;
            tus.Tag = rakam;
            tus.Text = rakam;
        }

        /// <summary>
        /// Like the digit buttons but with no Tag, so RakamTusu_Click would ignore them.
        /// </summary>
        private static void IslemTusunuHazirla(SimpleButton tus, string ad, string metin, Color renk, Point konum, int sekmeSirasi)
        {
            tus.AllowFocus = false;
            tus.Appearance.BackColor = renk;
            tus.Appearance.Font = new Font("Segoe UI", 18F, FontStyle.Bold);
            tus.Appearance.ForeColor = Color.White;
            tus.Appearance.Options.UseBackColor = true;
            tus.Appearance.Options.UseFont = true;
            tus.Appearance.Options.UseForeColor = true;
            tus.Location = konum;
            tus.Name = ad;
            tus.Size = new Size(110, 75);
            tus.TabIndex = sekmeSirasi;
            tus.Text = metin;
        }

        /// <summary>
        /// Read-only, menu-less picture box that zooms the image to fit and takes no focus.
        /// </summary>
        private static void LogoKutusunuHazirla(PictureEdit kutu, string ad, Point konum, Size boyut, int sekmeSirasi)
        {
            kutu.Location = konum;
            kutu.Name = ad;
            kutu.Properties.AllowFocused = false;
            kutu.Properties.Appearance.BackColor = Color.Transparent;
            kutu.Properties.Appearance.Options.UseBackColor = true;
            kutu.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            kutu.Properties.ReadOnly = true;
            kutu.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            kutu.Properties.ShowMenu = false;
            kutu.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            kutu.Size = boyut;
            kutu.TabIndex = sekmeSirasi;
            kutu.TabStop = false;
        }

        /// <summary>
        /// Sets starting positions only. panelGiris is anchored right so it keeps its distance from
        /// the right edge when maximized, and KonumlariAyarla repositions the logos, progress panel
        /// and station label on every layout.
        /// </summary>
        private void InitializeComponent()
        {
            panelGiris = new PanelControl();
            lblBaslik = new LabelControl();
            lblAltBaslik = new LabelControl();
            txtPin = new TextEdit();
            btn7 = new SimpleButton();
            btn8 = new SimpleButton();
            btn9 = new SimpleButton();
            btn0 = new SimpleButton();
            btn4 = new SimpleButton();
            btn5 = new SimpleButton();
            btn6 = new SimpleButton();
            btnTemizle = new SimpleButton();
            btn1 = new SimpleButton();
            btn2 = new SimpleButton();
            btn3 = new SimpleButton();
            btnKapat = new SimpleButton();
            lblDurum = new LabelControl();
            lblIstasyon = new LabelControl();
            progressBaglanti = new DevExpress.XtraWaitForm.ProgressPanel();
            lblBaglanti = new LabelControl();
            btnTekrarDene = new SimpleButton();
            pictureEdit1 = new PictureEdit();
            pictureEdit2 = new PictureEdit();
            ((System.ComponentModel.ISupportInitialize)panelGiris).BeginInit();
            panelGiris.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtPin.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureEdit2.Properties).BeginInit();
            SuspendLayout();
            //
            // panelGiris
            //
            panelGiris.Anchor = AnchorStyles.Right;
            panelGiris.Controls.Add(lblBaslik);
            panelGiris.Controls.Add(lblAltBaslik);
            panelGiris.Controls.Add(txtPin);
            panelGiris.Controls.Add(btn7);
            panelGiris.Controls.Add(btn8);
            panelGiris.Controls.Add(btn9);
            panelGiris.Controls.Add(btn0);
            panelGiris.Controls.Add(btn4);
            panelGiris.Controls.Add(btn5);
            panelGiris.Controls.Add(btn6);
            panelGiris.Controls.Add(btnTemizle);
            panelGiris.Controls.Add(btn1);
            panelGiris.Controls.Add(btn2);
            panelGiris.Controls.Add(btn3);
            panelGiris.Controls.Add(btnKapat);
            panelGiris.Controls.Add(lblDurum);
            panelGiris.Location = new Point(631, 93);
            panelGiris.Name = "panelGiris";
            panelGiris.Size = new Size(506, 445);
            panelGiris.TabIndex = 0;
            //
            // lblBaslik
            //
            lblBaslik.Appearance.Font = new Font("Segoe UI Semibold", 20F, FontStyle.Bold);
            lblBaslik.Appearance.Options.UseFont = true;
            lblBaslik.Appearance.Options.UseTextOptions = true;
            lblBaslik.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            lblBaslik.AutoSizeMode = LabelAutoSizeMode.None;
            lblBaslik.Location = new Point(21, 19);
            lblBaslik.Name = "lblBaslik";
            lblBaslik.Size = new Size(465, 33);
            lblBaslik.TabIndex = 0;
            lblBaslik.Text = "Üretim12";
            lblBaslik.Click += lblBaslik_Click;
            //
            // lblAltBaslik
            //
            lblAltBaslik.Appearance.Font = new Font("Segoe UI", 11F);
            lblAltBaslik.Appearance.ForeColor = Color.DimGray;
            lblAltBaslik.Appearance.Options.UseFont = true;
            lblAltBaslik.Appearance.Options.UseForeColor = true;
            lblAltBaslik.Appearance.Options.UseTextOptions = true;
            lblAltBaslik.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            lblAltBaslik.AutoSizeMode = LabelAutoSizeMode.None;
            lblAltBaslik.Location = new Point(21, 55);
            lblAltBaslik.Name = "lblAltBaslik";
            lblAltBaslik.Size = new Size(465, 19);
            lblAltBaslik.TabIndex = 1;
            lblAltBaslik.Text = "PIN kodunuzu girin";
            //
            // txtPin
            //
            txtPin.Location = new Point(21, 83);
            txtPin.Name = "txtPin";
            txtPin.Properties.Appearance.Font = new Font("Segoe UI", 26F, FontStyle.Bold);
            txtPin.Properties.Appearance.Options.UseFont = true;
            txtPin.Properties.Appearance.Options.UseTextOptions = true;
            txtPin.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            txtPin.Properties.MaxLength = 12;
            txtPin.Properties.ReadOnly = true;
            txtPin.Size = new Size(465, 54);
            txtPin.TabIndex = 2;
            //
            // rakam ve islem tuslari
            //
            RakamTusunuHazirla(btn7, "btn7", "7", new Point(21, 149), 3);
            RakamTusunuHazirla(btn8, "btn8", "8", new Point(139, 149), 4);
            RakamTusunuHazirla(btn9, "btn9", "9", new Point(257, 149), 5);
            RakamTusunuHazirla(btn0, "btn0", "0", new Point(375, 149), 6);
            RakamTusunuHazirla(btn4, "btn4", "4", new Point(21, 232), 7);
            RakamTusunuHazirla(btn5, "btn5", "5", new Point(139, 232), 8);
            RakamTusunuHazirla(btn6, "btn6", "6", new Point(257, 232), 9);
            IslemTusunuHazirla(btnTemizle, "btnTemizle", "C", Color.FromArgb(188, 143, 143), new Point(375, 232), 10);
            RakamTusunuHazirla(btn1, "btn1", "1", new Point(21, 315), 11);
            RakamTusunuHazirla(btn2, "btn2", "2", new Point(139, 315), 12);
            RakamTusunuHazirla(btn3, "btn3", "3", new Point(257, 315), 13);
            IslemTusunuHazirla(btnKapat, "btnKapat", "Çıkış", Color.FromArgb(220, 20, 60), new Point(375, 315), 14);
            //
            // lblDurum
            //
            lblDurum.Appearance.Font = new Font("Segoe UI", 10F);
            lblDurum.Appearance.ForeColor = Color.Firebrick;
            lblDurum.Appearance.Options.UseFont = true;
            lblDurum.Appearance.Options.UseForeColor = true;
            lblDurum.Appearance.Options.UseTextOptions = true;
            lblDurum.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            lblDurum.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            lblDurum.AutoSizeMode = LabelAutoSizeMode.None;
            lblDurum.Location = new Point(21, 399);
            lblDurum.Name = "lblDurum";
            lblDurum.Size = new Size(465, 31);
            lblDurum.TabIndex = 15;
            //
            // lblIstasyon
            //
            lblIstasyon.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblIstasyon.Appearance.Font = new Font("Segoe UI", 10F);
            lblIstasyon.Appearance.ForeColor = Color.DimGray;
            lblIstasyon.Appearance.Options.UseFont = true;
            lblIstasyon.Appearance.Options.UseForeColor = true;
            lblIstasyon.Appearance.Options.UseTextOptions = true;
            lblIstasyon.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            lblIstasyon.AutoSizeMode = LabelAutoSizeMode.None;
            lblIstasyon.Location = new Point(540, 595);
            lblIstasyon.Name = "lblIstasyon";
            lblIstasyon.Size = new Size(489, 28);
            lblIstasyon.TabIndex = 2;
            //
            // progressBaglanti
            //
            progressBaglanti.Anchor = AnchorStyles.None;
            progressBaglanti.Appearance.BackColor = Color.Transparent;
            progressBaglanti.Appearance.Options.UseBackColor = true;
            progressBaglanti.AppearanceCaption.Font = new Font("Segoe UI Semibold", 16F, FontStyle.Bold);
            progressBaglanti.AppearanceCaption.Options.UseFont = true;
            progressBaglanti.AppearanceDescription.Font = new Font("Segoe UI", 12F);
            progressBaglanti.AppearanceDescription.Options.UseFont = true;
            progressBaglanti.Caption = "Lütfen bekleyin";
            progressBaglanti.Description = "Veritabanı bağlantısı kuruluyor...";
            progressBaglanti.Location = new Point(385, 263);
            progressBaglanti.Name = "progressBaglanti";
            progressBaglanti.Size = new Size(387, 104);
            progressBaglanti.TabIndex = 4;
            progressBaglanti.Visible = false;
            //
            // lblBaglanti
            //
            lblBaglanti.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblBaglanti.Appearance.Font = new Font("Segoe UI Semibold", 10F, FontStyle.Bold);
            lblBaglanti.Appearance.ForeColor = Color.DimGray;
            lblBaglanti.Appearance.Options.UseFont = true;
            lblBaglanti.Appearance.Options.UseForeColor = true;
            lblBaglanti.Appearance.Options.UseTextOptions = true;
            lblBaglanti.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            lblBaglanti.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            lblBaglanti.AutoSizeMode = LabelAutoSizeMode.None;
            lblBaglanti.Location = new Point(14, 595);
            lblBaglanti.Name = "lblBaglanti";
            lblBaglanti.Size = new Size(514, 28);
            lblBaglanti.TabIndex = 5;
            //
            // btnTekrarDene
            //
            btnTekrarDene.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnTekrarDene.Location = new Point(1042, 590);
            btnTekrarDene.Name = "btnTekrarDene";
            btnTekrarDene.Size = new Size(101, 31);
            btnTekrarDene.TabIndex = 6;
            btnTekrarDene.Text = "Tekrar Dene";
            btnTekrarDene.Visible = false;
            //
            // pictureEdit1, pictureEdit2
            //
            LogoKutusunuHazirla(pictureEdit1, "pictureEdit1", new Point(640, 12), new Size(476, 75), 7);
            LogoKutusunuHazirla(pictureEdit2, "pictureEdit2", new Point(40, 213), new Size(524, 230), 8);
            //
            // LoginForm
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1157, 632);
            Controls.Add(pictureEdit2);
            Controls.Add(pictureEdit1);
            Controls.Add(btnTekrarDene);
            Controls.Add(lblBaglanti);
            Controls.Add(progressBaglanti);
            Controls.Add(lblIstasyon);
            Controls.Add(panelGiris);
            FormBorderStyle = FormBorderStyle.None;
            Name = "LoginForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Giriş Yap";
            WindowState = FormWindowState.Maximized;
            Load += LoginForm_Load;
            ((System.ComponentModel.ISupportInitialize)panelGiris).EndInit();
            panelGiris.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtPin.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureEdit2.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
