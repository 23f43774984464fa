// Part of the Microsoft.Data.SqlClient stand-in: CREATE / ALTER / CREATE OR ALTER PROCEDURE in a plain
// T-SQL subset becomes a PL/pgSQL function returning one refcursor per result SELECT. Subset:
// parameters (no OUTPUT), DECLARE, SET, SELECT @x = …, INSERT/UPDATE/DELETE, IF/ELSE, WHILE,
// BEGIN…END, BEGIN TRAN/COMMIT (the call is one transaction), BEGIN TRY/CATCH, THROW, RAISERROR,
// RETURN, result SELECTs; OPENJSON … WITH through TSqlCeviri.
using System.Text;

namespace Microsoft.Data.SqlClient;

/// <summary>Çevrilmiş yordam: PostgreSQL fonksiyon tanımı ve çağrı için parametre imzası.</summary>
internal sealed record Yordam(string Ad, string Fonksiyon, bool Yeni, bool Degisiklik, string Tanim, string Imza, string Sql);

/// <summary>
/// SQL Server stores and runs a procedure itself, but this stub parses the CREATE or ALTER
/// PROCEDURE text and emits one PL/pgSQL function, moving the cursor _p along the token list. Tanim
/// reads the name and parameters. Govde then repeats Deyim until its stop test holds, and each
/// Deyim translates one statement and moves _p past it. DECLAREs are hoisted into _bildirim, which
/// becomes the function's DECLARE section, so Tanim builds the SQL text only after the body is
/// done.
/// </summary>
internal sealed class YordamCeviri
{
    private static readonly HashSet<string> Baslangiclar = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT", "SET", "INSERT", "UPDATE", "DELETE", "IF", "ELSE", "WHILE", "BEGIN", "END", "DECLARE", "RETURN",
        "THROW", "RAISERROR", "COMMIT", "ROLLBACK", "EXEC", "EXECUTE", "PRINT", "BREAK", "CONTINUE", "MERGE",
    };

    private readonly List<Jeton> _j;
    private int _p;
    private readonly StringBuilder _bildirim = new();
    private int _imlec;

    // @@ROWCOUNT: her veri deyiminden sonra satir_sayisi_ güncellenir.
    private const string SatirSayisi = "GET DIAGNOSTICS satir_sayisi_ = ROW_COUNT;\n";

    private YordamCeviri(List<Jeton> j) { _j = j; _bildirim.Append("satir_sayisi_ integer;\n"); }

    private int Ileri(int i) => TSqlCeviri.Ileri(_j, i);
    private bool Is(int i, string k) => i < _j.Count && _j[i].Is(k);
    private bool Isr(int i, string s) => i < _j.Count && _j[i].Isr(s);
    private string Ifade(int bas, int son) => TSqlCeviri.Cevir(_j.GetRange(bas, son - bas), true).Trim();
    private string Ifade(List<Jeton> l) => TSqlCeviri.Cevir(l, true).Trim();
    private void Gec(int i) { _p = i; if (Isr(_p, ";")) _p = Ileri(_p); }

    /// <summary>Metin bir yordam tanımıysa çevirir, değilse null döner.</summary>
    public static Yordam? Cevir(string metin)
    {
        var j = TSqlCeviri.Jetonla(metin);
        var c = new YordamCeviri(j);
        c._p = c.Ileri(-1);
        bool yeni = c.Is(c._p, "CREATE"), degisiklik = c.Is(c._p, "ALTER");
        if (!yeni && !degisiklik) return null;
        c._p = c.Ileri(c._p);
        if (yeni && c.Is(c._p, "OR") && c.Is(c.Ileri(c._p), "ALTER")) { degisiklik = true; c._p = c.Ileri(c.Ileri(c._p)); }
        if (!c.Is(c._p, "PROC") && !c.Is(c._p, "PROCEDURE")) return null;
        return c.Tanim(metin, yeni, degisiklik);
    }

    private Yordam Tanim(string metin, bool yeni, bool degisiklik)
    {
        _p = Ileri(_p);
        var ad = _j[_p].Metin;
        if (Isr(Ileri(_p), ".")) { _p = Ileri(Ileri(_p)); ad = _j[_p].Metin; }
        _p = Ileri(_p);

        // Parametreler: @ad TIP [= varsayılan], … AS
        int bas = _p, son = _p, d = 0;
        for (; son < _j.Count; son++)
        {
            if (_j[son].Isr("(")) d++;
            else if (_j[son].Isr(")")) d--;
            else if (d == 0 && (_j[son].Is("AS") || _j[son].Is("WITH"))) break;
        }
        if (Isr(bas, "(") && TSqlCeviri.Kapanis(_j, bas) == Onceki(son)) { bas++; son = Onceki(son); }
        var parametreler = new List<string>();
        var imza = new List<string>();
        bool varsayilanVar = false;
        if (_j.Skip(bas).Take(son - bas).Any(x => x.Anlamli))
            foreach (var (b, s) in TSqlCeviri.Bol(_j, bas, son))
            {
                var parca = _j.GetRange(b, s - b).Where(x => x.Anlamli).ToList();
                if (parca.Any(x => x.Is("OUTPUT") || x.Is("OUT")))
                    throw new NotSupportedException("OUTPUT parametresi desteklenmiyor; sonucu son SELECT ile döndürün.");
                var esit = parca.FindIndex(x => x.Isr("="));
                var tipJ = parca.Skip(1).Take((esit < 0 ? parca.Count : esit) - 1).Where(x => !x.Is("AS") && !x.Is("READONLY")).ToList();
                var pAd = TSqlCeviri.DegiskenAdi(parca[0].Metin);
                var tip = Ifade(tipJ);
                varsayilanVar |= esit >= 0;
                // Once one parameter has a default, each later parameter without one gets DEFAULT
                // NULL, because PostgreSQL requires a default on every parameter after a defaulted
                // one.
                var varsayilan = esit >= 0 ? " DEFAULT " + Ifade(parca.Skip(esit + 1).ToList()) : varsayilanVar ? " DEFAULT NULL" : "";
                parametreler.Add(pAd + " " + tip + varsayilan);
                imza.Add(pAd + "\t" + tip);
            }

        // WITH seçenekleri atlanır, AS'den sonra gövde.
        _p = son;
        while (_p < _j.Count && !Is(_p, "AS")) _p = Ileri(_p);
        _p = Ileri(_p);
        var govde = Govde(() => false);

        var fonksiyon = ad.ToLowerInvariant();
        var sql = $"CREATE FUNCTION {fonksiyon}({string.Join(", ", parametreler)}) RETURNS SETOF refcursor LANGUAGE plpgsql AS $yordam$\n" +
                  $"DECLARE\n{_bildirim}BEGIN\n{govde}END\n$yordam$";
        return new Yordam(ad, fonksiyon, yeni && !degisiklik, degisiklik && !yeni, metin, string.Join("\n", imza), sql);
    }

    private int Onceki(int i) { i--; while (i >= 0 && !_j[i].Anlamli) i--; return i; }

    private string Govde(Func<bool> dur)
    {
        var sb = new StringBuilder();
        while (_p < _j.Count && !dur()) sb.Append(Deyim());
        return sb.ToString();
    }

    /// <summary>Deyimin bittiği jeton: derinlik 0'da ';', blok sonu ya da yeni bir deyimin anahtar kelimesi.</summary>
    private int DeyimSonu(int bas, string tur)
    {
        int d = 0, vaka = 0;
        bool ikinci = false;
        for (int i = bas; i < _j.Count; i = Ileri(i))
        {
            var t = _j[i];
            if (t.Isr("(")) d++;
            else if (t.Isr(")")) { if (d == 0) return i; d--; }
            if (d > 0) continue;
            if (t.Isr(";")) return i;
            if (t.Tur != JTur.Kelime) continue;
            if (t.Is("CASE")) vaka++;
            else if (t.Is("END") && vaka > 0) vaka--;
            else if (t.Is("ELSE") && vaka > 0) { }
            else if (Baslangiclar.Contains(t.Metin))
            {
                if (!ikinci && ((t.Is("SELECT") && tur == "INSERT") || (t.Is("SET") && tur == "UPDATE"))) { ikinci = true; continue; }
                if (t.Is("SELECT") && (Is(Onceki(i), "UNION") || Is(Onceki(i), "ALL") || Is(Onceki(i), "EXCEPT") || Is(Onceki(i), "INTERSECT"))) continue;
                return i;
            }
        }
        return _j.Count;
    }

    private string Deyim()
    {
        var t = _j[_p];
        if (t.Isr(";")) { _p = Ileri(_p); return ""; }
        int n = Ileri(_p), e;
        switch (t.Buyuk)
        {
            // BEGIN TRAN, COMMIT and ROLLBACK produce no statement here, whereas SQL Server opens,
            // commits or rolls back a transaction at that point.
            case "BEGIN" when Is(n, "TRAN") || Is(n, "TRANSACTION"):
                Gec(DeyimSonu(n, ""));
                return "";
            case "BEGIN" when Is(n, "TRY"):
            {
                _p = Ileri(n);
                var dene = Govde(() => Is(_p, "END") && Is(Ileri(_p), "TRY"));
                _p = Ileri(Ileri(_p));
                _p = Ileri(Ileri(_p)); // BEGIN CATCH
                var yakala = Govde(() => Is(_p, "END") && Is(Ileri(_p), "CATCH"));
                Gec(Ileri(Ileri(_p)));
                // TRY/CATCH becomes a block with EXCEPTION WHEN OTHERS; PL/pgSQL undoes the
                // block's changes before the handler body runs.
                return $"BEGIN\n{dene}EXCEPTION WHEN OTHERS THEN\n{yakala}NULL;\nEND;\n";
            }
            case "BEGIN":
            {
                _p = n;
                var blok = Govde(() => Is(_p, "END"));
                Gec(Ileri(_p));
                return $"BEGIN\n{blok}NULL;\nEND;\n";
            }
            case "COMMIT" or "ROLLBACK":
                Gec(DeyimSonu(n, ""));
                return "";
            case "IF" or "WHILE":
            {
                e = DeyimSonu(n, "IF");
                var kosul = Ifade(n, e);
                _p = e;
                var ise = Deyim();
                if (t.Is("WHILE")) return $"WHILE {kosul} LOOP\n{ise}END LOOP;\n";
                var degilse = "";
                if (Is(_p, "ELSE")) { _p = Ileri(_p); degilse = "ELSE\n" + Deyim(); }
                return $"IF {kosul} THEN\n{ise}NULL;\n{degilse}END IF;\n";
            }
            case "BREAK":
                Gec(n);
                return "EXIT;\n";
            case "CONTINUE":
                Gec(n);
                return "CONTINUE;\n";
            case "DECLARE":
            {
                e = DeyimSonu(n, "DECLARE");
                var sb = new StringBuilder();
                foreach (var (b, s) in TSqlCeviri.Bol(_j, n, e))
                {
                    var parca = _j.GetRange(b, s - b).Where(x => x.Anlamli).ToList();
                    var esit = parca.FindIndex(x => x.Isr("="));
                    var tipJ = parca.Skip(1).Take((esit < 0 ? parca.Count : esit) - 1).Where(x => !x.Is("AS")).ToList();
                    if (tipJ.Count > 0 && tipJ[0].Is("TABLE")) throw new NotSupportedException("Tablo değişkeni desteklenmiyor.");
                    var ad = TSqlCeviri.DegiskenAdi(parca[0].Metin);
                    _bildirim.Append($"{ad} {Ifade(tipJ)};\n");
                    if (esit >= 0) sb.Append($"{ad} := {Ifade(parca.Skip(esit + 1).ToList())};\n");
                }
                Gec(e);
                return sb.ToString();
            }
            case "SET":
            {
                e = DeyimSonu(n, "SET");
                if (_j[n].Tur != JTur.Degisken) { Gec(e); return ""; } // SET NOCOUNT ON, SET XACT_ABORT ON …
                var ad = TSqlCeviri.DegiskenAdi(_j[n].Metin);
                int op = Ileri(n);
                var deger = Ifade(Ileri(op), e);
                Gec(e);
                return _j[op].Metin == "=" ? $"{ad} := {deger};\n" : $"{ad} := {ad} {_j[op].Metin[0]} ({deger});\n";
            }
            case "SELECT":
            {
                e = DeyimSonu(n, "SELECT");
                int q = n;
                if (Is(q, "DISTINCT")) q = Ileri(q);
                if (Is(q, "TOP")) q = Isr(Ileri(q), "(") ? Ileri(TSqlCeviri.Kapanis(_j, Ileri(q))) : Ileri(Ileri(q));
                string sonuc;
                if (_j[q].Tur == JTur.Degisken && Isr(Ileri(q), "="))
                {
                    int from = q, d = 0;
                    for (; from < e; from++)
                    {
                        if (_j[from].Isr("(")) d++;
                        else if (_j[from].Isr(")")) d--;
                        else if (d == 0 && _j[from].Is("FROM")) break;
                    }
                    var l = _j.GetRange(_p, q - _p);
                    var hedefler = new List<string>();
                    foreach (var (b, s) in TSqlCeviri.Bol(_j, q, from))
                    {
                        int v = b;
                        while (!_j[v].Anlamli) v++;
                        hedefler.Add(TSqlCeviri.DegiskenAdi(_j[v].Metin));
                        if (l.Count > q - _p) l.Add(new Jeton(JTur.Isaret, ","));
                        l.AddRange(_j.GetRange(Ileri(Ileri(v)), s - Ileri(Ileri(v))));
                    }
                    l.Add(Jeton.Ham(" INTO " + string.Join(", ", hedefler) + " "));
                    l.AddRange(_j.GetRange(from, e - from));
                    sonuc = Ifade(l) + ";\n" + SatirSayisi;
                }
                else
                {
                    // Each result SELECT opens its own cursor (c1, c2…) and returns it with RETURN
                    // NEXT, so results come back in statement order.
                    var imlec = "c" + ++_imlec;
                    _bildirim.Append($"{imlec} refcursor;\n");
                    sonuc = $"OPEN {imlec} FOR {Ifade(_p, e)};\nRETURN NEXT {imlec};\n";
                }
                Gec(e);
                return sonuc;
            }
            case "INSERT" or "UPDATE" or "DELETE" or "MERGE" or "WITH":
            {
                e = DeyimSonu(n, t.Buyuk);
                var sonuc = Ifade(_p, e) + ";\n" + SatirSayisi;
                Gec(e);
                return sonuc;
            }
            case "THROW":
            {
                e = DeyimSonu(n, "THROW");
                Gec(e);
                if (e == n) return "RAISE;\n";
                var a = TSqlCeviri.Bol(_j, n, e);
                // THROW 50001, 'msg', 1 becomes RAISE EXCEPTION USING MESSAGE = 'msg', DETAIL =
                // (50001)::text, and a bare THROW becomes RAISE.
                return $"RAISE EXCEPTION USING MESSAGE = {Ifade(a[1].Bas, a[1].Son)}, DETAIL = ({Ifade(a[0].Bas, a[0].Son)})::text;\n";
            }
            case "RAISERROR":
            {
                e = DeyimSonu(n, "RAISERROR");
                var a = TSqlCeviri.Bol(_j, n + 1, TSqlCeviri.Kapanis(_j, n));
                Gec(e);
                return $"RAISE EXCEPTION USING MESSAGE = {Ifade(a[0].Bas, a[0].Son)}, DETAIL = '50000';\n";
            }
            case "RETURN":
                Gec(DeyimSonu(n, "RETURN"));
                return "RETURN;\n";
            case "PRINT":
            {
                e = DeyimSonu(n, "PRINT");
                var sonuc = $"RAISE NOTICE '%', {Ifade(n, e)};\n";
                Gec(e);
                return sonuc;
            }
            default:
                throw new NotSupportedException("Yordamda desteklenmeyen deyim: " + t.Metin);
        }
    }
}
