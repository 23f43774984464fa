// Kullanım: mono Yukleyici.exe "<SQL Server bağlantı cümlesi>" dosya.sql — GO satırlarıyla ayrılan her
// partiyi SqlConnection stand-in'i üzerinden çalıştırır.
using System.Text.RegularExpressions;
using Microsoft.Data.SqlClient;

using var baglanti = new SqlConnection(args[0]);
baglanti.Open();
foreach (var parti in Regex.Split(File.ReadAllText(args[1]), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
{
    if (parti.Trim().Length == 0) continue;
    using var komut = baglanti.CreateCommand();
    komut.CommandText = parti;
    komut.ExecuteNonQuery();
}
