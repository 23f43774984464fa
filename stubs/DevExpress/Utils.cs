// Stand-in for DevExpress.Utils (appearance, text options, display formats): plain holders
// that the stand-in controls read when they draw. Written from how WelbeVan uses them.
namespace DevExpress.Utils;

public enum HorzAlignment { Default, Near, Center, Far }
public enum VertAlignment { Default, Top, Center, Bottom }
public enum WordWrap { Default, Wrap, NoWrap }
public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
public enum FormatType { None, Numeric, DateTime, Custom }
public enum DefaultBoolean { True, False, Default }

public partial class AppearanceOptions
{
    public bool UseFont { get; set; }
    public bool UseForeColor { get; set; }
    public bool UseBackColor { get; set; }
    public bool UseBorderColor { get; set; }
    public bool UseTextOptions { get; set; }
    public bool UseImage { get; set; }
}

public partial class TextOptions
{
    private HorzAlignment _yatay;
    private VertAlignment _dikey;
    private WordWrap _sar;
    internal event EventHandler? Degisti;
    public HorzAlignment HAlignment { get => _yatay; set { _yatay = value; Degisti?.Invoke(this, EventArgs.Empty); } }
    public VertAlignment VAlignment { get => _dikey; set { _dikey = value; Degisti?.Invoke(this, EventArgs.Empty); } }
    public WordWrap WordWrap { get => _sar; set { _sar = value; Degisti?.Invoke(this, EventArgs.Empty); } }
    public Trimming Trimming { get; set; }

    /// <summary>Hizalamanın WinForms karşılığı (etiket ve düğmeler için).</summary>
    public ContentAlignment Hizalama(ContentAlignment varsayilan)
    {
        if (HAlignment == HorzAlignment.Default && VAlignment == VertAlignment.Default) return varsayilan;
        int sutun = HAlignment switch { HorzAlignment.Near => 0, HorzAlignment.Far => 2, HorzAlignment.Center => 1,
            _ => varsayilan is ContentAlignment.TopLeft or ContentAlignment.MiddleLeft or ContentAlignment.BottomLeft ? 0
                : varsayilan is ContentAlignment.TopRight or ContentAlignment.MiddleRight or ContentAlignment.BottomRight ? 2 : 1 };
        int satir = VAlignment switch { VertAlignment.Top => 0, VertAlignment.Bottom => 2, _ => 1 };
        return (ContentAlignment)(1 << (satir * 4 + sutun));
    }

    public DataGridViewContentAlignment HucreHizalama() => HAlignment switch
    {
        HorzAlignment.Center => DataGridViewContentAlignment.MiddleCenter,
        HorzAlignment.Far => DataGridViewContentAlignment.MiddleRight,
        HorzAlignment.Near => DataGridViewContentAlignment.MiddleLeft,
        _ => DataGridViewContentAlignment.NotSet
    };
}

/// <summary>Renk/yazı tipi kümesi; değişince sahibi (Degisti) kendini yeniden boyar.</summary>
public partial class AppearanceObject
{
    private Font? _font;
    private Color _on, _arka, _arka2, _kenar;
    public AppearanceObject() { TextOptions.Degisti += (_, _) => Bildir(); }
    internal event EventHandler? Degisti;
    private void Bildir() => Degisti?.Invoke(this, EventArgs.Empty);

    public Font Font { get => _font ?? Control.DefaultFont; set { _font = value; Options.UseFont = true; Bildir(); } }
    internal bool FontVar => _font != null;
    /// <summary>
    /// The colour setters leave the Options flags alone, so Options.UseForeColor stays false after
    /// ForeColor is set, whereas DevExpress turns the matching Use flag on when a colour is
    /// assigned; here only the Font setter sets its flag.
    /// </summary>
    public Color ForeColor { get => _on; set { _on = value; Bildir(); } }
    public Color BackColor { get => _arka; set { _arka = value; Bildir(); } }
    public Color BackColor2 { get => _arka2; set { _arka2 = value; Bildir(); } }
    public Color BorderColor { get => _kenar; set { _kenar = value; Bildir(); } }
    public AppearanceOptions Options { get; } = new();
    public TextOptions TextOptions { get; } = new();

    /// <summary>Boş olmayan değerleri diğerinin üstüne yazar (satır → hücre sırası gibi).</summary>
    public void Assign(AppearanceObject a)
    {
        // Empty colours, BackColor2, Options and TextOptions are not copied, so an empty colour in
        // the source keeps the old one, whereas DevExpress Assign copies the whole appearance.
        if (a._font != null) _font = a._font;
        if (!a._on.IsEmpty) _on = a._on;
        if (!a._arka.IsEmpty) _arka = a._arka;
        if (!a._kenar.IsEmpty) _kenar = a._kenar;
        Bildir();
    }

    /// <summary>WinForms denetimine renk ve yazıyı uygular.</summary>
    internal void Uygula(Control c)
    {
        if (_font != null && !Equals(c.Font, _font)) c.Font = _font;
        if (!_on.IsEmpty) c.ForeColor = _on;
        if (!_arka.IsEmpty) Zemin(c, _arka);
    }

    /// <summary>Saydam zemini kabul etmeyen denetimde (TextBox vb.) zemin olduğu gibi kalır.</summary>
    internal static void Zemin(Control c, Color renk)
    {
        try { c.BackColor = renk; } catch (ArgumentException) { }
    }

    /// <summary>Izgara hücresine uygular.</summary>
    internal void Uygula(DataGridViewCellStyle s)
    {
        if (_font != null) s.Font = _font;
        if (!_on.IsEmpty) s.ForeColor = _on;
        if (!_arka.IsEmpty) s.BackColor = _arka;
        if (TextOptions.HucreHizalama() is var h && h != DataGridViewContentAlignment.NotSet) s.Alignment = h;
        if (TextOptions.WordWrap == WordWrap.Wrap) s.WrapMode = DataGridViewTriState.True;
    }
}

/// <summary>Durumlara göre görünüm (TileControl öğeleri, düğme durumları).</summary>
public partial class StateAppearances
{
    public AppearanceObject Normal { get; } = new();
    public AppearanceObject Hovered { get; } = new();
    public AppearanceObject Pressed { get; } = new();
}

/// <summary>Görüntü biçimi: FormatType + .NET biçim dizesi.</summary>
public partial class FormatInfo
{
    public FormatType FormatType { get; set; }
    public string FormatString { get; set; } = "";

    public string Bicimle(object? deger)
    {
        if (deger == null || deger == DBNull.Value) return "";
        // FormatType is never read: any non-empty FormatString formats an IFormattable value,
        // while DevExpress applies FormatString only when FormatType is not None.
        if (FormatString.Length > 0 && deger is IFormattable f)
            return FormatString.Contains("{0") ? string.Format(FormatString, deger) : f.ToString(FormatString, null);
        return Convert.ToString(deger) ?? "";
    }
}
