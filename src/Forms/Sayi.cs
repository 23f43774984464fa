/*
 * Turns typed number text into decimals, accepting either comma or dot as the separator, and
 * formats decimals with the invariant culture so that output always uses a dot.
 */
using DevExpress.XtraEditors;

namespace WelbeVan.Forms
{
    internal static class Sayi
    {
        /// <summary>Hem virgülü (12,5) hem noktayı (12.5) kabul eder.</summary>
        public static decimal? Coz(string metin)
        {
            var s = metin.Trim().Replace(" ", "").Replace(',', '.');
            if (s.Length == 0) return null;
            // Only a decimal point is allowed, so a sign ("-5") or a second separator ("1.2.3")
            // fails to parse and gives null.
            return decimal.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint,
                                    System.Globalization.CultureInfo.InvariantCulture, out var d)
                ? d : null;
        }

        public static string Kg(decimal d) => d.ToString("0.000",
            System.Globalization.CultureInfo.InvariantCulture);

        public static string Yaz(decimal d, int hane = 3) =>
            d.ToString(hane == 0 ? "0" : "0." + new string('#', hane),
                       System.Globalization.CultureInfo.InvariantCulture);
    }
}
