/*
 * Reads weights from a serial-port scale and raises Okundu for each line it understands. Ac opens
 * the port and subscribes VeriGeldi, which buffers incoming text until a line break and passes
 * each complete line to Coz. Coz takes stability from the scale's flag, or from a time window of
 * recent weights when there is no flag. Dispose detaches and closes the port, and Ac must run
 * before any readings arrive.
 */
#nullable enable
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using WelbeVan.Logging;
using WelbeVan.Models;

namespace WelbeVan.Services;

/// <summary>Bir terazi okuması.</summary>
public sealed record TeraziOkuma(decimal Kg, bool Stabil, string HamSatir);

public sealed class TeraziService : IDisposable
{
    private readonly TeraziConfig _ayar;
    private SerialPort? _port;

    public event Action<TeraziOkuma>? Okundu;
    public event Action<string>? HataOldu;

    public TeraziService(TeraziConfig ayar) => _ayar = ayar;

    public void Ac()
    {
        // The parity name matches case-insensitively, and an unknown value falls back to None.
        var parity = Enum.TryParse<Parity>(_ayar.Parity, true, out var p) ? p : Parity.None;
        // Only "1.5" and "2" are recognised; anything else, including "1", gives one stop bit.
        var stopBits = _ayar.StopBits switch
        {
            "1.5" => StopBits.OnePointFive,
            "2" => StopBits.Two,
            _ => StopBits.One,
        };

        _port = new SerialPort(_ayar.SeriPort, _ayar.BaudRate, parity, _ayar.DataBits, stopBits)
        {
            Encoding = Encoding.ASCII,
            ReadTimeout = 500,
        };

        // Satırlar parçalı gelebilir —
        // DataReceived'da bir StringBuilder'da biriktirip yalnız '\r'/'\n' ile ayrılanı çözüyoruz.
        _port.DataReceived += VeriGeldi;
        _port.ErrorReceived += (_, e) => Log.Uyari("Terazi", "Seri port hata bildirdi", null, e.EventType.ToString());
        _port.Open();
        Log.Bilgi("Terazi", "Terazi portu açıldı", new { _ayar.SeriPort, _ayar.BaudRate, _ayar.Marka, _ayar.Model });
    }

    private readonly StringBuilder _tampon = new();
    /// <summary>
    /// Timestamped weights for the software stability check, filled only by lines without an S/U
    /// flag.
    /// </summary>
    private readonly List<(DateTime Zaman, decimal Kg)> _pencere = new();

    private void VeriGeldi(object s, SerialDataReceivedEventArgs e)
    {
        try
        {
            var gelen = _port?.ReadExisting() ?? "";
            lock (_tampon)
            {
                _tampon.Append(gelen);
                var metin = _tampon.ToString();
                // Example: the buffer "12.3kg\r\n+12." is cut at the last '\n', so "12.3kg" is
                // parsed now and "+12." waits for the next event.
                var son = Math.Max(metin.LastIndexOf('\n'), metin.LastIndexOf('\r'));
                if (son < 0)
                {
                    if (_tampon.Length > 512) _tampon.Clear(); // satır gelmiyorsa tamponu taşırma
                    return;
                }
                _tampon.Clear().Append(metin[(son + 1)..]); // son ayraçtan sonrası yeniden deneme için kalsın
                var satirlar = metin[..son].Split(['\r', '\n'], StringSplitOptions.RemoveEmptyEntries);
                foreach (var satir in satirlar)
                {
                    var okuma = Coz(satir);
                    // Subscribers run on the serial port's event thread while the buffer lock is
                    // held.
                    if (okuma is not null) Okundu?.Invoke(okuma);
                }
            }
        }
        catch (Exception ex)
        {
            // A parse overflow also lands here, and the rest of that batch is lost because the
            // buffer was already trimmed.
            Log.Uyari("Terazi", "Teraziden okuma hatası", ex);
            HataOldu?.Invoke(ex.Message);
        }
    }

    /// <summary>Bir satırı ayrıştırır. Tanıyamadıklarını atlar.</summary>
    public TeraziOkuma? Coz(string satir)
    {
        var m = SatirDeseni.Match(satir);
        if (!m.Success) return null;

        // Commas become dots before invariant parsing, grams are divided down (for example "1234.5
        // g" gives 1.2345 kg), and the sign is applied last.
        var sayi = decimal.Parse(m.Groups["sayi"].Value.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
        if (m.Groups["birim"].Value.Equals("g", StringComparison.OrdinalIgnoreCase))
            sayi /= 1000m;
        if (m.Groups["isaret"].Value == "-")
            sayi = -sayi;

        // Bayrak "S"/"ST" ise stabil, "U"/"US" ise stabil değil; bayrak hiç yoksa
        // elimizdeki örneklerden tolerans kontrolü yapıyoruz.
        var bayrak = m.Groups["durum"].Value.ToUpperInvariant();
        bool stabil = bayrak switch
        {
            "S" or "ST" => true,
            "U" or "US" => false,
            _ => YazilimlaStabilMi(sayi),
        };

        if (!_ayar.StabilBekle) stabil = true;   // operatör her okumaya güveniyorsa

        return new TeraziOkuma(sayi, stabil, satir.Trim());
    }

    private bool YazilimlaStabilMi(decimal kg)
    {
        var simdi = DateTime.UtcNow;
        _pencere.Add((simdi, kg));
        // With a non-negative StabilSureMs, the entry just added has age zero and survives, so
        // index 0 exists below.
        _pencere.RemoveAll(x => (simdi - x.Zaman).TotalMilliseconds > _ayar.StabilSureMs);
        // With StabilSureMs at 1000, the oldest kept sample must be at least 800 ms old before any
        // verdict is given.
        if ((simdi - _pencere[0].Zaman).TotalMilliseconds < _ayar.StabilSureMs * 0.8) return false; // henüz doldu sayılmaz
        // The spread is converted to grams, so 12.345 and 12.340 kg give 5 g, which is compared
        // with StabilToleransGram.
        var aralik = (_pencere.Max(x => x.Kg) - _pencere.Min(x => x.Kg)) * 1000m;
        return aralik <= _ayar.StabilToleransGram;
    }

    // Miktar satırı: "ST,GS,+   12.340kg" / "+12.340 kg" / "12.340kg" / "1234.5 g"
    // Başında ST (stabil) veya US (unstable) bayrağı olabilir; sonunda birim var ya da yok.
    private static readonly Regex SatirDeseni = new(
        @"^\s*(?<durum>ST|US|S|U)?[\s,A-Z]*?(?<isaret>[+-])?\s*(?<sayi>\d+(?:[.,]\d+)?)\s*(?<birim>kg|g)?\s*$",
        RegexOptions.IgnoreCase | RegexOptions.Compiled);

    public void Dispose()
    {
        if (_port is null) return;
        try
        {
            // Detaching first stops further callbacks while the port closes.
            _port.DataReceived -= VeriGeldi;
            if (_port.IsOpen) _port.Close();
            _port.Dispose();
            Log.Bilgi("Terazi", "Terazi portu kapatıldı", _ayar.SeriPort);
        }
        catch (Exception ex) { Log.Uyari("Terazi", "Terazi portu kapatılırken hata", ex); }
        // This is cleared even if closing failed, so a second Dispose returns at once.
        _port = null;
    }
}
