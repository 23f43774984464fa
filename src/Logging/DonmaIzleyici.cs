/*
 * Detects UI freezes. A WinForms timer on the UI thread records the latest heartbeat time from a
 * shared Stopwatch every 200 ms, along with the active form's name. A background thread polls that
 * timestamp and logs one warning per freeze: the freeze is marked when the gap passes one second
 * and reported when the gap closes. Baslat must run on the UI thread, because a WinForms timer
 * ticks on the thread that created it.
 */
using System.Diagnostics;

namespace WelbeVan.Logging;

/// <summary>
/// Arayüz donma tespiti: arayüzün KENDİ timer'ı (yalnız ana iş parçacığı) her 200 ms'de
/// <see cref="Saat"/>'i okuyup nabız yazıyor; ayrı bir okuyucu iş parçacığı nabza bakıyor,
/// <c>Control</c> nesnesine HİÇ dokunmuyor.
/// </summary>
public static class DonmaIzleyici
{
    private const int EsikMs = 1000;
    private const int NabizMs = 200;
    private static readonly Stopwatch Saat = Stopwatch.StartNew();
    private static volatile string _aktifForm = "";
    private static long _sonNabizMs;
    private static System.Windows.Forms.Timer? _nabiz;

    /// <summary>Arayüz iş parçacığında, form tanıtıldığında çağrılır.</summary>
    public static void Baslat()
    {
        // Seeds the heartbeat before the watcher starts, so the first poll sees a small gap rather
        // than the time since the Stopwatch started.
        Interlocked.Exchange(ref _sonNabizMs, Saat.ElapsedMilliseconds);

        _nabiz = new System.Windows.Forms.Timer { Interval = NabizMs };
        _nabiz.Tick += (_, _) =>
        {
            Interlocked.Exchange(ref _sonNabizMs, Saat.ElapsedMilliseconds);
            // Read on the UI thread, so the watcher thread can use the form name without touching
            // any control.
            _aktifForm = System.Windows.Forms.Form.ActiveForm?.Name ?? "";
        };
        _nabiz.Start();

        new Thread(Izle) { IsBackground = true, Name = "DonmaIzleyici" }.Start();
    }

    private static void Izle()
    {
        bool donuk = false;
        long donmaBaslangic = 0;
        string form = "";

        while (true)
        {
            Thread.Sleep(NabizMs);
            long simdi = Saat.ElapsedMilliseconds;
            long son = Interlocked.Read(ref _sonNabizMs);
            long bosluk = simdi - son;

            if (!donuk && bosluk > EsikMs)
            {
                donuk = true;
                donmaBaslangic = son;
                form = _aktifForm;
            }
            else if (donuk && bosluk < EsikMs)
            {
                donuk = false;
                // The duration runs from the last heartbeat before the freeze to the first one
                // after it. For example, a last beat at 5000 ms is seen frozen at 6200 ms; a beat
                // at 8400 ms then gives 3400 ms.
                long suren = son - donmaBaslangic;
                Log.Uyari("Donma",
                    $"Arayüz {suren} ms boyunca cevap vermedi",
                    istisna: null,
                    new { sure_ms = suren, form, ne_zaman = DateTimeOffset.Now.AddMilliseconds(-(simdi - donmaBaslangic)).ToString("yyyy-MM-ddTHH:mm:ss.fffzzz") });
            }
        }
    }
}
