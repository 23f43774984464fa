// Stand-in for DevExpress.XtraEditors.Controls: editor buttons, lookup columns, radio items,
// event arguments and option enums that WelbeVan's editors use.
namespace DevExpress.XtraEditors.Controls;

public enum ButtonPredefines { Glyph, Combo, DropDown, Ellipsis, Delete, OK, Close, Right, Left, Up, Down, Plus, Minus, Redo, Undo, Search, Clear }
public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter, AutoSearch }
public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
public enum CheckBoxStyle { Default, Standard, SvgCheckBox1, SvgToggle1 }
public enum ProgressViewStyle { Solid, Broken }
public enum CameraMenuItemVisibility { Auto, Always, Never }

/// <summary>Düzenleyicinin yanındaki düğme; Combo dışındakiler ayrı bir düğme olarak çizilir.</summary>
public partial class EditorButton
{
    public EditorButton() { }
    public EditorButton(ButtonPredefines kind) { Kind = kind; }
    public ButtonPredefines Kind { get; set; }
    public object? Tag { get; set; }
    public string ToolTip { get; set; } = "";
    public string Caption { get; set; } = "";
    public bool Visible { get; set; } = true;
}

public partial class EditorButtonCollection : System.Collections.ObjectModel.Collection<EditorButton>
{
    internal event EventHandler? Degisti;
    public void AddRange(EditorButton[] dugmeler) { foreach (var d in dugmeler) Add(d); }
    /// <summary>
    /// Only insertion and clearing raise Degisti here, and removing or replacing a button does not,
    /// so an editor is not told of it, whereas DevExpress button collections report removals as
    /// well.
    /// </summary>
    protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); Degisti?.Invoke(this, EventArgs.Empty); }
    protected override void ClearItems() { base.ClearItems(); Degisti?.Invoke(this, EventArgs.Empty); }
}

public partial class LookUpColumnInfo
{
    public LookUpColumnInfo() { }
    public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }
    public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
    public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
    public string FieldName { get; set; } = "";
    public string Caption { get; set; } = "";
    public int Width { get; set; }
    public bool Visible { get; set; } = true;
}

public partial class LookUpColumnInfoCollection : System.Collections.ObjectModel.Collection<LookUpColumnInfo>
{
    public void AddRange(LookUpColumnInfo[] kolonlar) { foreach (var k in kolonlar) Add(k); }
}

public partial class RadioGroupItem
{
    public RadioGroupItem() { }
    public RadioGroupItem(object? value, string description) { Value = value; Description = description; }
    public object? Value { get; set; }
    public string Description { get; set; } = "";
    public bool Enabled { get; set; } = true;
}

public partial class RadioGroupItemCollection : System.Collections.ObjectModel.Collection<RadioGroupItem>
{
    internal event EventHandler? Degisti;
    public void AddRange(RadioGroupItem[] ogeler) { foreach (var o in ogeler) Add(o); }
    /// <summary>
    /// As with editor buttons, removing or replacing an item raises no Degisti here.
    /// </summary>
    protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); Degisti?.Invoke(this, EventArgs.Empty); }
    protected override void ClearItems() { base.ClearItems(); Degisti?.Invoke(this, EventArgs.Empty); }
}

/// <summary>ComboBoxEdit öğeleri.</summary>
public partial class ComboBoxItemCollection : System.Collections.ObjectModel.Collection<object>
{
    private int _guncelleniyor;
    internal event EventHandler? Degisti;
    public void AddRange(IEnumerable<object> ogeler) { BeginUpdate(); foreach (var o in ogeler) Add(o); EndUpdate(); }
    public void BeginUpdate() => _guncelleniyor++;
    public void EndUpdate() { if (--_guncelleniyor <= 0) { _guncelleniyor = 0; Degisti?.Invoke(this, EventArgs.Empty); } }
    private void Bildir() { if (_guncelleniyor == 0) Degisti?.Invoke(this, EventArgs.Empty); }
    protected override void InsertItem(int index, object item) { base.InsertItem(index, item); Bildir(); }
    protected override void RemoveItem(int index) { base.RemoveItem(index); Bildir(); }
    protected override void ClearItems() { base.ClearItems(); Bildir(); }
}

public partial class ButtonPressedEventArgs : EventArgs
{
    public ButtonPressedEventArgs(EditorButton button) { Button = button; }
    public EditorButton Button { get; }
}
public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

public partial class ChangingEventArgs : System.ComponentModel.CancelEventArgs
{
    public ChangingEventArgs(object? oldValue, object? newValue) { OldValue = oldValue; NewValue = newValue; }
    public object? OldValue { get; }
    public object? NewValue { get; set; }
}
public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

/// <summary>Düzenleyici değerini metne / metni değere çevirme olayları.</summary>
public partial class ConvertEditValueEventArgs : EventArgs
{
    public ConvertEditValueEventArgs(object? value) { Value = value; }
    public object? Value { get; set; }
    public bool Handled { get; set; }
}
public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

/// <summary>Hücre düzenleyicisinden çıkarken doğrulama (GridView.ValidatingEditor).</summary>
public partial class BaseContainerValidateEditorEventArgs : EventArgs
{
    public BaseContainerValidateEditorEventArgs(object? value) { Value = value; }
    public object? Value { get; set; }
    public bool Valid { get; set; } = true;
    public string ErrorText { get; set; } = "";
}
public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
