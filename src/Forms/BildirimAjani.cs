using WelbeVan.Logging;
using WelbeVan.Services;

namespace WelbeVan.Forms;

/// <summary>
/// Bildirim ajanı — görünmez bir uygulama (yardımcı yazılım gibi düşünün).
/// Belirlenen aralıkta veritabanına sorar, bir şey varsa bildirim gösterir.
///
/// İşletim:
///   * Sistem tepsisinde bir simge duruyor; sağ tıklayınca
///     "Üretim12'yi Aç", "Şimdi Kontrol Et" ve "Bildirimleri Kapat" seçenekleri gelir.
///   * Kapatma sinyali gelince ajan kendini kapatır.
/// </summary>
public sealed class BildirimAjani : ApplicationContext
{
    // 30 sn
    private const int AralikMs = 30_000;
    private const int IlkKontrolMs = 5_000; // açılışta hemen değil

    private readonly NotifyIcon _simge;
    private readonly System.Windows.Forms.Timer _zamanlayici = new()
    {
        Interval = IlkKontrolMs
    };
    /// <summary>
    /// Another process sets this handle to request shutdown before an update.
    /// </summary>
    private readonly EventWaitHandle _kapatSinyali = BildirimDenetci.AjanKapatmaOlayi();
    private readonly System.Windows.Forms.Timer _kapatDinle = new() { Interval = 1000 };

    private bool _kontrolSuruyor;
    private bool _hataBildirildi;

    /// <summary>Ajana ait günlükte tekrara düşmesin diye son bildirilen durum.</summary>
    private string _sonDurum = "";

    public BildirimAjani()
    {
        // ---- Sistem tepsisi simgesi ----
        var menu = new ContextMenuStrip();
        menu.Items.Add("Üretim12'yi Aç", null, (_, _) =>
            BildirimDenetci.AnaProgramiAc());
        menu.Items.Add("Şimdi Kontrol Et", null, async (_, _) => await KontrolEtAsync());
        menu.Items.Add(new ToolStripSeparator());
        menu.Items.Add("Bildirimleri Kapat (bir sonraki oturuma kadar)", null,
            (_, _) => ExitThread());

        _simge = new NotifyIcon
        {
            // Simgeyi Program.cs'deki EXE simgesiyle aynı yoldan alıyoruz.
            Icon = Program.UygulamaIkonu ?? SystemIcons.Application,
            Text = "Üretim12 bildirimleri",
            ContextMenuStrip = menu,
            Visible = true
        };
        _simge.MouseClick += (_, e) =>
        {
            // Sol tık → programı aç.
            if (e.Button == MouseButtons.Left)
            {
                BildirimDenetci.AnaProgramiAc();
            }
        };

        SevkBildirimForm.Tiklandi = () =>
        {
            if (AppState.Config.BildirimTiklaAc)
            {
                BildirimDenetci.AnaProgramiAc();
            }
        };

        // ---- Periyodik kontrol ----
        _zamanlayici.Tick += async (_, _) =>
        {
            // The first tick fires after IlkKontrolMs; switching here makes every later tick use
            // the 30 s period. Example: checks at 5 s, 35 s, 65 s.
            _zamanlayici.Interval = AralikMs;
            await KontrolEtAsync();
        };
        _zamanlayici.Start();

        // ---- Güncelleme için kendi kendini kapatma ----
        _kapatSinyali.Reset(); // her açılışta temiz başla
        _kapatDinle.Tick += (_, _) =>
        {
            // Zero timeout only polls the handle, so the UI thread never blocks; the close request
            // is seen within about one second.
            if (!_kapatSinyali.WaitOne(0))
            {
                return;
            }

            Log.Bilgi("Bildirim", "Güncelleme için ajan kapatılıyor");
            ExitThread();
        };
        _kapatDinle.Start();

        Log.Bilgi("Bildirim", "Bildirim ajanı çalışıyor");
    }

    private async Task KontrolEtAsync()
    {
        // A WinForms timer keeps ticking while an awaited check is pending, and the menu can start
        // one too, so a second entry returns here instead of overlapping.
        if (_kontrolSuruyor)
        {
            return;
        }

        _kontrolSuruyor = true;
        try
        {
            if (BildirimDenetci.AnaMenuAcikMi())
            {
                // Üretim12 açıkken bildirimleri o gösteriyor, ajan atlıyor.
                Durum("Üretim12 açık, bildirimleri o gösteriyor");
                return;
            }

            // Ayarlar değişmiş olabilir, o anda olanı al.
            AppState.ConfigService.Yukle();
            if (!AppState.Config.BildirimAjani)
            {
                // Seçenek kapatıldıysa ajan kapanıyor.
                ExitThread();
                return;
            }

            var config = AppState.Config;
            if (!config.BaglantiAyarlandiMi)
            {
                Durum("veritabanı ayarlanmamış");
                return;
            }

            // Zero or a negative default location means no location filter, passed as null.
            var lokasyon = config.VarsayilanLokasyon > 0
                ? (long?)config.VarsayilanLokasyon
                : null;
            await BildirimDenetci.KontrolEtAsync(AppState.BaglantiFabrikasi, lokasyon);
            Durum($"son kontrol {DateTime.Now:HH:mm}");
            // Cleared after a successful check so the next failure is logged again.
            _hataBildirildi = false;
        }
        catch (Exception ex)
        {
            // Hata günlüğe yalnız bir kez yazılır
            if (!_hataBildirildi)
            {
                Log.Uyari("Bildirim", "Bildirim kontrolü yapılamadı", ex);
            }
            // Set after logging so repeated failures on each 30 s tick stay out of the log until a
            // check succeeds.
            _hataBildirildi = true;
            Durum("veritabanına bağlanılamadı");
        }
        finally
        {
            _kontrolSuruyor = false;
        }
    }

    private void Durum(string metin)
    {
        // Every "son kontrol HH:mm" text maps to one state, so a successful check is logged only
        // when the state changes, not every tick.
        var gercek = metin.StartsWith("son kontrol") ? "çalışıyor" : metin;
        if (gercek != _sonDurum)
        {
            Log.Bilgi("Bildirim", "Ajan durumu: " + gercek);
        }
        _sonDurum = gercek;

        // NotifyIcon.Text .NET Framework'te (ve Mono'da) 63 karakterle sınırlı
        var tamMetin = "Üretim12 bildirimleri · " + metin;
        // Example: a 64-character text is cut to its first 63 characters.
        _simge.Text = tamMetin.Length > 63 ? tamMetin[..63] : tamMetin;
    }

    protected override void ExitThreadCore()
    {
        Log.Bilgi("Bildirim", "Bildirim ajanı kapandı");
        // Timers are disposed first so no tick runs against the disposed handle or icon.
        _zamanlayici.Dispose();
        _kapatDinle.Dispose();
        _kapatSinyali.Dispose();
        // Hiding before Dispose removes the icon from the tray at once instead of leaving it until
        // the mouse passes over it.
        _simge.Visible = false;
        _simge.Dispose();
        base.ExitThreadCore();
    }
}
