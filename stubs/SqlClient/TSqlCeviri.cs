// Part of the Microsoft.Data.SqlClient stand-in: rewrites one T-SQL command into PostgreSQL on a
// token list. What the compatibility script (stubs/sqlserver/uyum.sql) supplies as functions is left
// alone (ISNULL, GETDATE, CHARINDEX, STUFF, LEN, SCOPE_IDENTITY, DATEADD/DATEDIFF/DATEPART, OBJECT_ID…).
using System.Text;

namespace Microsoft.Data.SqlClient;

/// <summary>
/// The library hands T-SQL to SQL Server unchanged, but this stub splits it into tokens, runs eight
/// rewriting passes in a fixed order over one shared list, and joins the tokens again with string
/// tokens re-quoted. Ham tokens carry finished PostgreSQL and never match Is or Isr, so later
/// passes skip them. Siralama relies on Top having run first, because it treats the inserted LIMIT
/// text as the end of an ORDER BY.
/// </summary>
internal enum JTur { Bosluk, Yorum, Kelime, Degisken, Metin, Sayi, Isaret, Ham }

internal sealed class Jeton(JTur tur, string metin)
{
    public JTur Tur { get; } = tur;
    public string Metin { get; set; } = metin;
    public bool Anlamli => Tur is not (JTur.Bosluk or JTur.Yorum);
    public bool Is(string kelime) => Tur == JTur.Kelime && string.Equals(Metin, kelime, StringComparison.OrdinalIgnoreCase);
    public bool Isr(string isaret) => Tur == JTur.Isaret && Metin == isaret;
    public string Buyuk => Tur == JTur.Kelime ? Metin.ToUpperInvariant() : "";
    public string Yaz() => Tur == JTur.Metin ? "'" + Metin.Replace("'", "''") + "'" : Metin;
    public static Jeton Ham(string s) => new(JTur.Ham, s);
}

internal sealed class TSqlCeviri
{
    private List<Jeton> _j;
    private readonly bool _yordam;

    private TSqlCeviri(List<Jeton> jetonlar, bool yordam) { _j = jetonlar; _yordam = yordam; }

    /// <summary>Bir T-SQL metnini PostgreSQL'e çevirir. Yordam kipinde @x değişkenleri v_x olur.</summary>
    public static string Cevir(string sql, bool yordam = false) => Cevir(Jetonla(sql), yordam);

    public static string Cevir(List<Jeton> jetonlar, bool yordam)
    {
        // Each token is copied because the passes edit Metin in place, as LIKE does with its
        // pattern, and YordamCeviri passes in slices of its own list.
        var c = new TSqlCeviri(jetonlar.Select(x => new Jeton(x.Tur, x.Metin)).ToList(), yordam);
        c.Temel();
        c.Fonksiyonlar();
        c.ForXml();
        c.Top();
        c.Siralama();
        c.OpenJson();
        c.Apply();
        c.Kelimeler();
        return string.Concat(c._j.Select(x => x.Yaz()));
    }

    public static List<Jeton> Jetonla(string s)
    {
        var l = new List<Jeton>();
        int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i], d = i + 1 < n ? s[i + 1] : '\0';
            int b = i;
            if (char.IsWhiteSpace(c))
            {
                while (i < n && char.IsWhiteSpace(s[i])) i++;
                l.Add(new(JTur.Bosluk, s.Substring(b, i - b)));
            }
            else if (c == '-' && d == '-')
            {
                while (i < n && s[i] != '\n') i++;
                l.Add(new(JTur.Yorum, s.Substring(b, i - b)));
            }
            else if (c == '/' && d == '*')
            {
                var son = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = son < 0 ? n : son + 2;
                l.Add(new(JTur.Yorum, s.Substring(b, i - b)));
            }
            else if (c == '\'' || ((c == 'N' || c == 'n') && d == '\''))
            {
                if (c != '\'') i++;
                var sb = new StringBuilder();
                i++;
                while (i < n)
                {
                    if (s[i] == '\'' && i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; }
                    else if (s[i] == '\'') { i++; break; }
                    else sb.Append(s[i++]);
                }
                l.Add(new(JTur.Metin, sb.ToString()));
            }
            else if (c == '[' || c == '"')
            {
                var kapa = c == '[' ? ']' : '"';
                var son = s.IndexOf(kapa, i + 1);
                if (son < 0) son = n;
                l.Add(new(JTur.Kelime, s.Substring(i + 1, son - i - 1)));
                i = Math.Min(n, son + 1);
            }
            else if (c == '@')
            {
                i++;
                if (i < n && s[i] == '@') i++;
                while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] is '_' or '$' or '#')) i++;
                l.Add(new(JTur.Degisken, s.Substring(b, i - b)));
            }
            else if (char.IsLetter(c) || c is '_' or '#')
            {
                while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] is '_' or '$' or '#')) i++;
                l.Add(new(JTur.Kelime, s.Substring(b, i - b)));
            }
            else if (char.IsDigit(c) || (c == '.' && char.IsDigit(d)))
            {
                while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i < n && (s[i] is 'e' or 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] is '+' or '-'))
                {
                    i += 2;
                    while (i < n && char.IsDigit(s[i])) i++;
                }
                l.Add(new(JTur.Sayi, s.Substring(b, i - b)));
            }
            else
            {
                var iki = i + 1 < n ? s.Substring(i, 2) : "";
                i += iki is "<=" or ">=" or "<>" or "!=" or "!<" or "!>" or "+=" or "-=" or "*=" or "/=" or "%=" or "::" or "||" ? 2 : 1;
                l.Add(new(JTur.Isaret, s.Substring(b, i - b)));
            }
        }
        return l;
    }

    // ---------------------------------------------------------------- yardımcılar

    public static int Ileri(List<Jeton> j, int i) { i++; while (i < j.Count && !j[i].Anlamli) i++; return i; }
    public static int Kapanis(List<Jeton> j, int ac)
    {
        int d = 0;
        for (int i = ac; i < j.Count; i++)
        {
            if (j[i].Isr("(")) d++;
            else if (j[i].Isr(")") && --d == 0) return i;
        }
        throw new NotSupportedException("Kapanmayan parantez.");
    }

    /// <summary>[bas, son) aralığını derinlik 0'daki virgüllerden böler.</summary>
    public static List<(int Bas, int Son)> Bol(List<Jeton> j, int bas, int son)
    {
        var l = new List<(int, int)>();
        int d = 0, b = bas;
        for (int i = bas; i < son; i++)
        {
            if (j[i].Isr("(")) d++;
            else if (j[i].Isr(")")) d--;
            else if (d == 0 && j[i].Isr(",")) { l.Add((b, i)); b = i + 1; }
        }
        l.Add((b, son));
        return l;
    }

    private int Ileri(int i) => Ileri(_j, i);
    private int Geri(int i) { i--; while (i >= 0 && !_j[i].Anlamli) i--; return i; }
    private int Kapanis(int ac) => Kapanis(_j, ac);
    private Jeton? Al(int i) => i >= 0 && i < _j.Count ? _j[i] : null;
    private List<Jeton> Dilim(int bas, int son) => _j.GetRange(bas, son - bas);

    private void Degistir(int bas, int son, IEnumerable<Jeton> yeni)
    {
        var l = yeni.ToList();
        _j.RemoveRange(bas, son - bas);
        _j.InsertRange(bas, l);
    }

    // ---------------------------------------------------------------- geçişler

    /// <summary>dbo. önekini atar; yordamda @x → v_x.</summary>
    private void Temel()
    {
        for (int i = 0; i < _j.Count; i++)
        {
            var t = _j[i];
            if (t.Is("dbo") && Al(Ileri(i))?.Isr(".") == true && Al(Geri(i))?.Isr(".") != true)
            {
                _j.RemoveRange(i, Ileri(i) + 1 - i);
                i--;
            }
            else if (_yordam && t.Tur == JTur.Degisken && !t.Metin.StartsWith("@@"))
                _j[i] = new Jeton(JTur.Kelime, DegiskenAdi(t.Metin));
        }
    }

    public static string DegiskenAdi(string degisken) => "v_" + degisken.TrimStart('@').ToLowerInvariant();

    private static readonly Dictionary<string, string> Parcalar = new(StringComparer.OrdinalIgnoreCase)
    {
        ["year"] = "year", ["yy"] = "year", ["yyyy"] = "year", ["quarter"] = "quarter", ["qq"] = "quarter", ["q"] = "quarter",
        ["month"] = "month", ["mm"] = "month", ["m"] = "month", ["dayofyear"] = "dayofyear", ["dy"] = "dayofyear", ["y"] = "dayofyear",
        ["day"] = "day", ["dd"] = "day", ["d"] = "day", ["week"] = "week", ["wk"] = "week", ["ww"] = "week",
        ["weekday"] = "weekday", ["dw"] = "weekday", ["w"] = "weekday", ["hour"] = "hour", ["hh"] = "hour",
        ["minute"] = "minute", ["mi"] = "minute", ["n"] = "minute", ["second"] = "second", ["ss"] = "second", ["s"] = "second",
        ["millisecond"] = "millisecond", ["ms"] = "millisecond",
    };

    private static readonly Dictionary<string, string> Bicimler = new()
    {
        ["23"] = "YYYY-MM-DD", ["102"] = "YYYY.MM.DD", ["104"] = "DD.MM.YYYY", ["108"] = "HH24:MI:SS", ["112"] = "YYYYMMDD",
        ["12"] = "YYMMDD", ["120"] = "YYYY-MM-DD HH24:MI:SS", ["121"] = "YYYY-MM-DD HH24:MI:SS.MS",
    };

    /// <summary>DATEADD/DATEDIFF/DATEPART'ın ilk bağımsız değişkeni metne; YEAR/MONTH/DAY → datepart;
    /// IIF → CASE; CONVERT → CAST.</summary>
    private void Fonksiyonlar()
    {
        for (int i = 0; i < _j.Count; i++)
        {
            var t = _j[i];
            if (t.Tur != JTur.Kelime || Al(Ileri(i))?.Isr("(") != true || Al(Geri(i))?.Isr(".") == true) continue;
            int ac = Ileri(i);
            switch (t.Buyuk)
            {
                // DATEADD(dd, 1, x) keeps its name for the compatibility functions; only dd
                // becomes the string 'day'.
                case "DATEADD" or "DATEDIFF" or "DATEPART" or "DATENAME":
                    int p = Ileri(ac);
                    if (_j[p].Tur == JTur.Kelime && Parcalar.TryGetValue(_j[p].Metin, out var parca))
                        _j[p] = new Jeton(JTur.Metin, parca);
                    break;
                case "YEAR" or "MONTH" or "DAY":
                    _j.InsertRange(ac + 1, [new Jeton(JTur.Metin, t.Metin.ToLowerInvariant()), Jeton.Ham(", ")]);
                    _j[i] = Jeton.Ham("datepart");
                    break;
                case "IIF":
                {
                    var a = Bol(_j, ac + 1, Kapanis(ac));
                    if (a.Count != 3) break;
                    Degistir(i, Kapanis(ac) + 1, [Jeton.Ham("CASE WHEN "), .. Dilim(a[0].Bas, a[0].Son), Jeton.Ham(" THEN "),
                        .. Dilim(a[1].Bas, a[1].Son), Jeton.Ham(" ELSE "), .. Dilim(a[2].Bas, a[2].Son), Jeton.Ham(" END")]);
                    break;
                }
                case "CONVERT":
                {
                    // Metne çevirirken tarih biçimi (112 → yyyymmdd …) to_char ile uygulanır.
                    var a = Bol(_j, ac + 1, Kapanis(ac));
                    // CONVERT(varchar(10), d, 104) becomes CAST(to_char(d, 'DD.MM.YYYY') AS
                    // varchar(10)). A style applies only when the target type contains CHAR, so
                    // CONVERT(date, s, 104) becomes CAST(s AS date).
                    var bicim = a.Count > 2 && Bicimler.TryGetValue(string.Concat(Dilim(a[2].Bas, a[2].Son).Select(x => x.Metin)).Trim(), out var b)
                        && _j[Ileri(a[0].Bas - 1)].Buyuk.Contains("CHAR") ? b : null;
                    Degistir(i, Kapanis(ac) + 1, [Jeton.Ham(bicim == null ? "CAST(" : "CAST(to_char("), .. Dilim(a[1].Bas, a[1].Son),
                        Jeton.Ham(bicim == null ? " AS " : $", '{bicim}') AS "), .. Dilim(a[0].Bas, a[0].Son), Jeton.Ham(")")]);
                    break;
                }
                case "FORMAT":
                {
                    var a = Bol(_j, ac + 1, Kapanis(ac));
                    int m = Ileri(a[1].Bas - 1);
                    if (_j[m].Tur != JTur.Metin || _j[m].Metin.IndexOfAny(['0', '#']) >= 0) break;
                    var bicim = _j[m].Metin.Replace("yyyy", "YYYY").Replace("yy", "YY").Replace("dd", "DD").Replace("HH", "HH24")
                        .Replace("hh", "HH12").Replace("mm", "MI").Replace("ss", "SS").Replace("fff", "MS");
                    Degistir(i, Kapanis(ac) + 1, [Jeton.Ham("to_char("), .. Dilim(a[0].Bas, a[0].Son), Jeton.Ham(", "),
                        new Jeton(JTur.Metin, bicim), Jeton.Ham(")")]);
                    break;
                }
                case "ERROR_MESSAGE":
                    Degistir(i, Kapanis(ac) + 1, [Jeton.Ham("SQLERRM")]);
                    break;
            }
        }
    }

    /// <summary>(SELECT [DISTINCT] ifade FROM … FOR XML PATH(''), TYPE).value(…) → string_agg.</summary>
    private void ForXml()
    {
        // Example: (SELECT ',' + Ad FROM T FOR XML PATH('')) becomes (SELECT
        // string_agg(xml_x::text, '') FROM (SELECT ',' + Ad AS xml_x FROM T ) xml_t), and a
        // trailing .value(…) call is replaced as well.
        for (int f = 0; f < _j.Count; f++)
        {
            if (!_j[f].Is("FOR") || Al(Ileri(f))?.Is("XML") != true) continue;
            int ac = f, d = 0;
            while (--ac >= 0)
            {
                if (_j[ac].Isr(")")) d++;
                else if (_j[ac].Isr("(") && d-- == 0) break;
            }
            int kapa = Kapanis(ac), s = Ileri(ac);
            bool tekil = Al(Ileri(s))?.Is("DISTINCT") == true;
            int liste = tekil ? Ileri(Ileri(s)) : Ileri(s), from = liste;
            for (d = 0; from < f; from++)
            {
                if (_j[from].Isr("(")) d++;
                else if (_j[from].Isr(")")) d--;
                else if (d == 0 && _j[from].Is("FROM")) break;
            }
            int son = kapa + 1;
            if (Al(Ileri(kapa))?.Isr(".") == true && Al(Ileri(Ileri(kapa)))?.Is("value") == true)
                son = Kapanis(Ileri(Ileri(Ileri(kapa)))) + 1;
            Degistir(ac, son, [Jeton.Ham("(SELECT string_agg(xml_x::text, ''" + (tekil ? " ORDER BY xml_x" : "") + ") FROM (SELECT "
                    + (tekil ? "DISTINCT " : "")), .. Dilim(liste, from), Jeton.Ham(" AS xml_x "), .. Dilim(from, f),
                Jeton.Ham(") xml_t)")]);
            f = ac;
        }
    }

    /// <summary>SELECT [DISTINCT] TOP n / TOP (ifade) → aynı sorgunun sonunda LIMIT.</summary>
    private void Top()
    {
        // SELECT TOP 5 a FROM t ORDER BY a becomes SELECT a FROM t ORDER BY a LIMIT 5. The query
        // ends at the first unmatched ')' or at a ';' at depth 0, and LIMIT follows its last
        // meaningful token.
        for (int s = 0; s < _j.Count; s++)
        {
            if (!_j[s].Is("SELECT")) continue;
            int k = Ileri(s);
            if (Al(k)?.Is("DISTINCT") == true || Al(k)?.Is("ALL") == true) k = Ileri(k);
            if (Al(k)?.Is("TOP") != true) continue;
            int e = Ileri(k), eSon = _j[e].Isr("(") ? Kapanis(e) : e;
            var limit = Dilim(e, eSon + 1);
            int bitis = eSon + 1;
            if (Al(Ileri(eSon))?.Is("WITH") == true && Al(Ileri(Ileri(eSon)))?.Is("TIES") == true) bitis = Ileri(Ileri(eSon)) + 1;
            _j.RemoveRange(k, bitis - k);
            int son = s + 1, d = 0;
            for (; son < _j.Count; son++)
            {
                if (_j[son].Isr("(")) d++;
                else if (_j[son].Isr(")") && d-- == 0) break;
                else if (d == 0 && _j[son].Isr(";")) break;
            }
            son = Geri(son) + 1;
            _j.InsertRange(son, [Jeton.Ham(" LIMIT "), .. limit]);
        }
    }

    /// <summary>SQL Server NULL'ları artan sırada başa, azalanda sona koyar: her ORDER BY öğesine NULLS FIRST/LAST.</summary>
    private void Siralama()
    {
        // SQL Server puts NULLs first when ascending and last when descending, and PostgreSQL does
        // the opposite by default. So each ORDER BY item without FIRST or LAST gets NULLS FIRST,
        // or NULLS LAST after DESC.
        for (int i = 0; i < _j.Count; i++)
        {
            if (!_j[i].Is("ORDER") || Al(Ileri(i))?.Is("BY") != true) continue;
            int d = 0, k = Ileri(i) + 1;
            for (; k <= _j.Count; k++)
            {
                var t = k < _j.Count ? _j[k] : null;
                if (t != null && t.Isr("(")) { d++; continue; }
                bool son = t is null || (d == 0 && (t.Isr(")") || t.Isr(";") || t.Isr(",") || t.Is("LIMIT") || t.Is("OFFSET")
                    || t.Is("FOR") || t.Is("UNION") || t.Is("EXCEPT") || t.Is("INTERSECT") || t.Is("OPTION")
                    || (t.Tur == JTur.Ham && t.Metin.StartsWith(" LIMIT"))));
                if (!son) { if (t!.Isr(")")) d--; continue; }
                int g = Geri(k);
                if (!_j[g].Is("FIRST") && !_j[g].Is("LAST"))
                {
                    _j.Insert(g + 1, Jeton.Ham(_j[g].Is("DESC") ? " NULLS LAST" : " NULLS FIRST"));
                    k++;
                }
                if (t is null || !t.Isr(",")) break;
            }
            i = k;
        }
    }

    /// <summary>OPENJSON(@j [, yol]) WITH (Ad TIP ['$.yol'], …) → jsonb_array_elements üzerinden alt sorgu.</summary>
    private void OpenJson()
    {
        for (int o = 0; o < _j.Count; o++)
        {
            if (!_j[o].Is("OPENJSON") || Al(Ileri(o))?.Isr("(") != true) continue;
            int ac = Ileri(o), kapa = Kapanis(ac), w = Ileri(kapa);
            // SQL Server's OPENJSON without WITH yields key, value and type columns, but here it
            // throws. With WITH, Id int '$.id' becomes (openjson_e ->> 'id')::int, read from each
            // element of jsonb_array_elements.
            if (Al(w)?.Is("WITH") != true) throw new NotSupportedException("OPENJSON yalnız WITH (…) ile desteklenir.");
            int wac = Ileri(w), wkapa = Kapanis(wac);
            var a = Bol(_j, ac + 1, kapa);
            var yol = a.Count > 1 ? " #> '{" + JsonYolu(_j[Ileri(a[1].Bas - 1)].Metin) + "}'" : "";
            var yeni = new List<Jeton> { new(JTur.Isaret, "("), Jeton.Ham("SELECT ") };
            var ayrac = "";
            foreach (var (b, s) in Bol(_j, wac + 1, wkapa))
            {
                var parca = Dilim(b, s).Where(x => x.Anlamli).ToList();
                var ad = parca[0].Metin;
                bool json = parca.Count >= 3 && parca[^2].Is("AS") && parca[^1].Is("JSON");
                if (json) parca.RemoveRange(parca.Count - 2, 2);
                var anahtar = parca[^1].Tur == JTur.Metin ? JsonYolu(parca[^1].Metin) : ad;
                var tip = parca.Skip(1).Take(parca.Count - (parca[^1].Tur == JTur.Metin ? 2 : 1)).ToList();
                var oku = anahtar.Contains(',') ? $"openjson_e #>{(json ? "" : ">")} '{{{anahtar}}}'" : $"openjson_e ->{(json ? "" : ">")} '{anahtar}'";
                yeni.Add(Jeton.Ham(ayrac));
                if (json) yeni.Add(Jeton.Ham($"({oku})::text"));
                else if (tip[0].Is("BIT")) yeni.Add(Jeton.Ham($"({oku})::boolean::integer"));
                else { yeni.Add(Jeton.Ham($"({oku})::")); yeni.AddRange(tip.SelectMany(x => new[] { x, Jeton.Ham(" ") })); }
                yeni.Add(Jeton.Ham(" AS " + ad));
                ayrac = ", ";
            }
            yeni.Add(Jeton.Ham(" FROM jsonb_array_elements(("));
            yeni.AddRange(Dilim(a[0].Bas, a[0].Son));
            yeni.Add(Jeton.Ham(")::jsonb" + yol + ") AS openjson_e"));
            yeni.Add(new Jeton(JTur.Isaret, ")"));
            Degistir(o, wkapa + 1, yeni);
        }
    }

    private static string JsonYolu(string yol)
    {
        yol = yol.Trim();
        if (yol.StartsWith("strict ", StringComparison.OrdinalIgnoreCase) || yol.StartsWith("lax ", StringComparison.OrdinalIgnoreCase))
            yol = yol.Substring(yol.IndexOf(' ') + 1).Trim();
        return string.Join(",", yol.TrimStart('$').Split(['.'], StringSplitOptions.RemoveEmptyEntries));
    }

    /// <summary>OUTER APPLY → LEFT JOIN LATERAL … ON true; CROSS APPLY → CROSS JOIN LATERAL.</summary>
    private void Apply()
    {
        for (int i = 0; i < _j.Count; i++)
        {
            bool dis = _j[i].Is("OUTER");
            if (!(dis || _j[i].Is("CROSS")) || Al(Ileri(i))?.Is("APPLY") != true) continue;
            Degistir(i, Ileri(i) + 1, [Jeton.Ham(dis ? "LEFT JOIN LATERAL" : "CROSS JOIN LATERAL")]);
            if (!dis) continue;
            int x = Ileri(i);
            int kapa = _j[x].Isr("(") ? Kapanis(x) : Kapanis(Ileri(x));
            int takma = Ileri(kapa);
            if (Al(takma)?.Is("AS") == true) takma = Ileri(takma);
            _j.Insert(takma + 1, Jeton.Ham(" ON true"));
        }
    }

    /// <summary>Tek jetonluk eşlemeler: tipler, LIKE, @@ değişkenleri, IDENTITY, SET NOCOUNT.</summary>
    private void Kelimeler()
    {
        for (int i = 0; i < _j.Count; i++)
        {
            var t = _j[i];
            int n = Ileri(i);
            bool parantez = Al(n)?.Isr("(") == true;
            bool max = parantez && Al(Ileri(n))?.Is("MAX") == true;
            int parantezSonu = parantez ? Kapanis(n) + 1 : i + 1;
            if (t.Tur == JTur.Degisken)
            {
                // @@TRANCOUNT is fixed at 1 and @@ERROR at 0, while SQL Server reports live
                // values; @@ROWCOUNT maps to satir_sayisi_ only in procedures.
                var karsilik = t.Metin.ToUpperInvariant() switch
                {
                    "@@VERSION" => "version()", "@@DATEFIRST" => "7", "@@IDENTITY" => "lastval()",
                    "@@TRANCOUNT" => "1", "@@ERROR" => "0", "@@SPID" => "pg_backend_pid()",
                    "@@ROWCOUNT" when _yordam => "satir_sayisi_", _ => null,
                };
                if (karsilik != null) _j[i] = Jeton.Ham(karsilik);
                continue;
            }
            if (t.Tur != JTur.Kelime || Al(Geri(i))?.Isr(".") == true) continue;
            switch (t.Buyuk)
            {
                case "LIKE":
                    // LIKE becomes case-insensitive ILIKE, and a literal pattern's [%] and [_]
                    // become \% and \_, since backslash is PostgreSQL's default LIKE escape.
                    _j[i] = Jeton.Ham("ILIKE");
                    if (Al(n)?.Tur == JTur.Metin)
                        _j[n].Metin = _j[n].Metin.Replace("[[]", "[").Replace("[%]", "\\%").Replace("[_]", "\\_");
                    break;
                case "NVARCHAR" or "VARCHAR":
                    if (max) Degistir(i, parantezSonu, [Jeton.Ham("text")]);
                    else _j[i] = Jeton.Ham("varchar");
                    break;
                case "VARBINARY" or "BINARY" or "IMAGE":
                    Degistir(i, parantezSonu, [Jeton.Ham("bytea")]);
                    break;
                case "DATETIME2" or "DATETIMEOFFSET" or "FLOAT":
                    Degistir(i, parantezSonu, [Jeton.Ham(t.Buyuk == "FLOAT" ? "float8" : t.Buyuk == "DATETIME2" ? "timestamp" : "timestamptz")]);
                    break;
                case "IDENTITY":
                    Degistir(i, parantezSonu, [Jeton.Ham("GENERATED BY DEFAULT AS IDENTITY")]);
                    break;
                case "CLUSTERED" or "NONCLUSTERED":
                    _j[i] = Jeton.Ham("");
                    break;
                case "SET" when !_yordam && Al(n)?.Is("NOCOUNT") == true:
                    int son = Ileri(Ileri(n));
                    if (Al(son)?.Isr(";") == true) son++;
                    _j.RemoveRange(i, son - i);
                    i--;
                    break;
                default:
                    var tip = t.Buyuk switch
                    {
                        "NCHAR" => "char", "NTEXT" => "text", "DATETIME" or "SMALLDATETIME" => "timestamp", "BIT" => "integer",
                        "TINYINT" => "smallint", "MONEY" or "SMALLMONEY" => "numeric(19,4)", "UNIQUEIDENTIFIER" => "uuid",
                        "SYSNAME" => "varchar(128)", _ => null,
                    };
                    if (tip != null) _j[i] = Jeton.Ham(tip);
                    break;
            }
        }
    }
}
