// Stand-in for DevExpress.XtraEditors.Repository: the option sets behind each editor
// (editor.Properties) and the in-grid editors (GridColumn.ColumnEdit).
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository;

public partial class RepositoryItem : Component, ISupportInitialize
{
    public RepositoryItem()
    {
        Appearance.Degisti += (_, _) => Bildir();
        Buttons.Degisti += (_, _) => Bildir();
    }
    /// <summary>Bir seçenek değişince bağlı düzenleyici kendini tazeler.</summary>
    internal event EventHandler? Degisti;
    protected void Bildir() => Degisti?.Invoke(this, EventArgs.Empty);

    public string Name { get; set; } = "";
    public bool AutoHeight { get; set; } = true;
    private bool _salt;
    public bool ReadOnly { get => _salt; set { _salt = value; Bildir(); } }
    public AppearanceObject Appearance { get; } = new();
    public AppearanceObject AppearanceFocused { get; } = new();
    public AppearanceObject AppearanceDropDown { get; } = new();
    public AppearanceObject AppearanceReadOnly { get; } = new();
    public AppearanceObject AppearanceDisabled { get; } = new();
    public EditorButtonCollection Buttons { get; } = new();
    public UserLookAndFeel LookAndFeel { get; } = new();
    public FormatInfo DisplayFormat { get; } = new();
    public FormatInfo EditFormat { get; } = new();
    private BorderStyles _kenar;
    public BorderStyles BorderStyle { get => _kenar; set { _kenar = value; Bildir(); } }
    public string NullText { get; set; } = "";
    public event EventHandler? EditValueChanged;
    public event ConvertEditValueEventHandler? ParseEditValue;
    public event ConvertEditValueEventHandler? FormatEditValue;
    internal void DegerDegisti(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);
    internal object? Cevir(object? deger, bool metinden)
    {
        var e = new ConvertEditValueEventArgs(deger);
        (metinden ? ParseEditValue : FormatEditValue)?.Invoke(this, e);
        return e.Handled ? e.Value : deger;
    }

    /// <summary>
    /// Both bodies are empty here, so every notifying setter refreshes bound editors at once, even
    /// between BeginInit and EndInit; the library holds those refreshes until EndInit.
    /// </summary>
    public void BeginInit() { }
    public void EndInit() { }
}

public partial class RepositoryItemTextEdit : RepositoryItem
{
    private string _ipucu = "";
    private char _sifre;
    private bool _sistemSifre;
    private int _uzunluk;
    public string NullValuePrompt { get => _ipucu; set { _ipucu = value; Bildir(); } }
    public bool NullValuePromptShowForEmptyValue { get; set; }
    public char PasswordChar { get => _sifre; set { _sifre = value; Bildir(); } }
    public bool UseSystemPasswordChar { get => _sistemSifre; set { _sistemSifre = value; Bildir(); } }
    public int MaxLength { get => _uzunluk; set { _uzunluk = value; Bildir(); } }
}

public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit
{
    public TextEditStyles TextEditStyle { get; set; }
}

public partial class RepositoryItemMemoEdit : RepositoryItemTextEdit
{
    public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
    public bool WordWrap { get; set; } = true;
}

public partial class RepositoryItemPopupBase : RepositoryItemButtonEdit
{
    public int PopupWidth { get; set; }
    public int DropDownRows { get; set; } = 7;
    public int DropDownItemHeight { get; set; }
}

public partial class RepositoryItemComboBox : RepositoryItemPopupBase
{
    public RepositoryItemComboBox() { Items.Degisti += (_, _) => Bildir(); }
    public ComboBoxItemCollection Items { get; } = new();
    public event EventHandler? SelectedIndexChanged;
    internal void SecimDegisti(object sender) => SelectedIndexChanged?.Invoke(sender, EventArgs.Empty);
}

public partial class RepositoryItemLookUpEdit : RepositoryItemPopupBase
{
    private object? _kaynak;
    public object? DataSource { get => _kaynak; set { _kaynak = value; Bildir(); } }
    /// <summary>
    /// Unlike the library, whose property setters refresh the editor, ValueMember and DisplayMember
    /// here store the value without raising Degisti, so a bound editor shows the new text only
    /// after DataSource or another notifying option is set.
    /// </summary>
    public string ValueMember { get; set; } = "";
    public string DisplayMember { get; set; } = "";
    public LookUpColumnInfoCollection Columns { get; } = new();
    public bool ShowHeader { get; set; } = true;
    public bool ShowFooter { get; set; } = true;
    public SearchMode SearchMode { get; set; }

    /// <summary>Kaynaktaki satırın alan değeri (ValueMember/DisplayMember); alan adı boşsa satırın kendisi.</summary>
    internal static object? Alan(object satir, string alan) =>
        alan.Length == 0 ? satir : TypeDescriptor.GetProperties(satir)[alan]?.GetValue(satir);

    internal IEnumerable<object> Satirlar() =>
        _kaynak is System.Collections.IEnumerable e ? e.Cast<object>() : Enumerable.Empty<object>();

    internal string Metin(object? deger)
    {
        var satir = Satirlar().FirstOrDefault(s => Equals(Alan(s, ValueMember), deger));
        return satir == null ? "" : Convert.ToString(Alan(satir, DisplayMember)) ?? "";
    }
}

public partial class RepositoryItemDateEdit : RepositoryItemPopupBase
{
    public RepositoryItemDateEdit CalendarTimeProperties => _saat ??= new RepositoryItemDateEdit();
    private RepositoryItemDateEdit? _saat;
}

public partial class RepositoryItemSpinEdit : RepositoryItemButtonEdit
{
    private decimal _min, _max, _artis = 1;
    private bool _ondalik = true;
    public decimal MinValue { get => _min; set { _min = value; Bildir(); } }
    public decimal MaxValue { get => _max; set { _max = value; Bildir(); } }
    public decimal Increment { get => _artis; set { _artis = value; Bildir(); } }
    public bool IsFloatValue { get => _ondalik; set { _ondalik = value; Bildir(); } }
}

public partial class RepositoryItemCheckEdit : RepositoryItem
{
    private string _baslik = "";
    public string Caption { get => _baslik; set { _baslik = value; Bildir(); } }
    public CheckBoxOptions CheckBoxOptions { get; } = new();
}

public partial class CheckBoxOptions
{
    public CheckBoxStyle Style { get; set; }
    public Size SvgImageSize { get; set; }
}

public partial class RepositoryItemRadioGroup : RepositoryItem
{
    public RepositoryItemRadioGroup() { Items.Degisti += (_, _) => Bildir(); }
    public RadioGroupItemCollection Items { get; } = new();
    private int _sutun;
    public int Columns { get => _sutun; set { _sutun = value; Bildir(); } }
}

public partial class RepositoryItemPictureEdit : RepositoryItem
{
    private PictureSizeMode _boyut;
    public PictureSizeMode SizeMode { get => _boyut; set { _boyut = value; Bildir(); } }
    public bool ShowMenu { get; set; } = true;
    public bool AllowFocused { get; set; } = true;
    public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
}

public partial class RepositoryItemProgressBar : RepositoryItem
{
    public bool ShowTitle { get; set; }
    public bool PercentView { get; set; } = true;
    public Color StartColor { get; set; }
    public Color EndColor { get; set; }
    public DevExpress.XtraEditors.Controls.ProgressViewStyle ProgressViewStyle { get; set; }
}

public partial class RepositoryItemColorPickEdit : RepositoryItemPopupBase
{
    public Color AutomaticColor { get; set; }
}

public partial class RepositoryItemCollection : System.Collections.ObjectModel.Collection<RepositoryItem>
{
    public void AddRange(RepositoryItem[] ogeler) { foreach (var o in ogeler) Add(o); }
}
