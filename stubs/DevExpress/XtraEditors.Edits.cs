// Stand-in for the DevExpress editors (TextEdit, ComboBoxEdit, LookUpEdit, DateEdit, SpinEdit,
// CheckEdit, MemoEdit, RadioGroup, PictureEdit, ProgressBarControl): a BaseEdit box hosting the
// nearest Windows Forms control, with EditValue / EditValueChanged as the callers use them.
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors;

public partial class BaseEdit : Control
{
    private readonly List<Button> _dugmeler = new();
    protected readonly Control Ic;
    private string _ipucu = "";

    protected BaseEdit(RepositoryItem ozellik, Control ic)
    {
        Properties = ozellik;
        Ic = ic;
        SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        BackColor = SystemColors.Window;
        Size = new Size(120, 26);
        Controls.Add(ic);
        ic.KeyDown += (_, e) => OnKeyDown(e);
        ic.KeyUp += (_, e) => OnKeyUp(e);
        ic.KeyPress += (_, e) => OnKeyPress(e);
        ic.Click += (_, e) => OnClick(e);
        ic.DoubleClick += (_, e) => OnDoubleClick(e);
        ozellik.Degisti += (_, _) => { DugmeleriKur(); OzellikleriUygula(); PerformLayout(); };
    }

    public RepositoryItem Properties { get; }
    public event EventHandler? EditValueChanged;
    public event ChangingEventHandler? EditValueChanging;
    public event ButtonPressedEventHandler? ButtonClick;

    /// <summary>Düzenleyicinin değeri; alt sınıflar iç denetimden okur/yazar.</summary>
    public virtual object? EditValue { get; set; }

    /// <summary>Değişmeden önce sorar (EditValueChanging); vazgeçilirse false.</summary>
    protected bool DegisebilirMi(object? eski, object? yeni)
    {
        var e = new ChangingEventArgs(eski, yeni);
        EditValueChanging?.Invoke(this, e);
        return !e.Cancel;
    }

    protected void DegerDegisti()
    {
        EditValueChanged?.Invoke(this, EventArgs.Empty);
        Properties.DegerDegisti(this);
    }

    public override string Text { get => Ic.Text; set => Ic.Text = value; }
    public new bool Focused => Ic.Focused;
    public new bool Focus() => Ic.Focus();
    protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Ic.Focus(); }
    protected override void OnCreateControl() { base.OnCreateControl(); OzellikleriUygula(); }

    public string ToolTip
    {
        get => _ipucu;
        set { _ipucu = value; Ipuclari.Ortak.SetToolTip(this, value); Ipuclari.Ortak.SetToolTip(Ic, value); }
    }

    /// <summary>Properties değişince iç denetime uygulanır.</summary>
    protected virtual void OzellikleriUygula()
    {
        var a = Properties.Appearance;
        if (a.FontVar) Ic.Font = Font = a.Font;
        if (!a.ForeColor.IsEmpty) Ic.ForeColor = a.ForeColor;
        if (!a.BackColor.IsEmpty) { AppearanceObject.Zemin(this, a.BackColor); AppearanceObject.Zemin(Ic, a.BackColor); }
        Invalidate();
    }

    private void DugmeleriKur()
    {
        var istenen = Properties.Buttons.Where(b => b.Kind is not (ButtonPredefines.Combo or ButtonPredefines.DropDown) && b.Visible).ToList();
        // Buttons are rebuilt only when the count of wanted buttons changes, so a new caption,
        // kind or tooltip on an existing button is not shown, whereas DevExpress redraws the
        // button on such changes.
        if (istenen.Count == _dugmeler.Count) return;
        foreach (var d in _dugmeler) { Controls.Remove(d); d.Dispose(); }
        _dugmeler.Clear();
        foreach (var b in istenen)
        {
            // A button with no caption shows … for every kind but Redo, so Delete, Search, Plus
            // and the rest lack the glyph of their own that DevExpress draws.
            var d = new Button { Text = b.Caption.Length > 0 ? b.Caption : b.Kind == ButtonPredefines.Redo ? "↻" : "…", Tag = b, Width = 30 };
            if (b.ToolTip.Length > 0) Ipuclari.Ortak.SetToolTip(d, b.ToolTip);
            d.Click += (_, _) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(b));
            _dugmeler.Add(d);
            Controls.Add(d);
        }
    }

    /// <summary>Tek satırlık iç denetim dikeyde ortalanır, düğmeler sağa dizilir.</summary>
    protected override void OnLayout(LayoutEventArgs levent)
    {
        base.OnLayout(levent);
        int k = Properties.BorderStyle == BorderStyles.NoBorder ? 0 : 2, sag = Width - k;
        foreach (var d in _dugmeler) { sag -= d.Width; d.SetBounds(sag, k, d.Width, Height - 2 * k); }
        int y = TekSatir ? Math.Max(k, (Height - Ic.PreferredSize.Height) / 2) : k;
        int h = TekSatir ? Math.Min(Height - 2 * k, Ic.PreferredSize.Height) : Height - 2 * k;
        Ic.SetBounds(k + (TekSatir ? 2 : 0), y, Math.Max(0, sag - k - (TekSatir ? 2 : 0)), Math.Max(0, h));
    }

    protected virtual bool TekSatir => true;

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (Properties.BorderStyle != BorderStyles.NoBorder)
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Ic.ContainsFocus ? SystemColors.Highlight : Color.Silver, ButtonBorderStyle.Solid);
    }

    protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Invalidate(); }
}

public partial class TextEdit : BaseEdit
{
    public TextEdit() : this(new RepositoryItemTextEdit(), new TextBox()) { }
    private readonly Label _ipucu = new() { ForeColor = Color.Gray, Visible = false, AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };

    protected TextEdit(RepositoryItem ozellik, TextBox ic) : base(ozellik, ic)
    {
        ic.BorderStyle = System.Windows.Forms.BorderStyle.None;
        ic.TextChanged += (_, e) => { OnTextChanged(e); DegerDegisti(); IpucunuGoster(); };
        ic.GotFocus += (_, _) => { Invalidate(); IpucunuGoster(); };
        ic.LostFocus += (_, _) => { Invalidate(); IpucunuGoster(); };
        // Mono, satır yüksekliğinden alçak etikete yazı çizmez: ipucu kutudan biraz yüksek tutulur.
        ic.Resize += (_, _) => _ipucu.Bounds = Rectangle.Inflate(ic.Bounds, 0, 3);
        ic.Move += (_, _) => _ipucu.Bounds = Rectangle.Inflate(ic.Bounds, 0, 3);
        _ipucu.Click += (_, _) => ic.Focus();
        Controls.Add(_ipucu);
    }

    /// <summary>Boşken ve odak dışındayken NullValuePrompt soluk yazılır.</summary>
    private void IpucunuGoster()
    {
        _ipucu.Text = Properties.NullValuePrompt;
        _ipucu.Font = Kutu.Font;
        _ipucu.BackColor = Kutu.BackColor;
        _ipucu.Visible = Kutu.Text.Length == 0 && !Kutu.Focused && _ipucu.Text.Length > 0;
        if (_ipucu.Visible) _ipucu.BringToFront();
    }
    protected TextBox Kutu => (TextBox)Ic;
    public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
    /// <summary>
    /// EditValue is always the box text: setting null or 5 reads back "" or "5", while DevExpress
    /// keeps the assigned object and its type.
    /// </summary>
    public override object? EditValue { get => Kutu.Text; set => Kutu.Text = Convert.ToString(value) ?? ""; }
    public int SelectionStart { get => Kutu.SelectionStart; set => Kutu.SelectionStart = value; }
    public int SelectionLength { get => Kutu.SelectionLength; set => Kutu.SelectionLength = value; }
    public void SelectAll() => Kutu.SelectAll();
    public void Select(int baslangic, int uzunluk) => Kutu.Select(baslangic, uzunluk);

    protected override void OzellikleriUygula()
    {
        base.OzellikleriUygula();
        var p = Properties;
        Kutu.ReadOnly = p.ReadOnly;
        // MaxLength 0 becomes the TextBox default of 32767 characters, whereas in DevExpress 0
        // means no limit.
        Kutu.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
        Kutu.UseSystemPasswordChar = p.UseSystemPasswordChar;
        Kutu.PasswordChar = p.UseSystemPasswordChar ? '\0' : p.PasswordChar;
        Kutu.TextAlign = p.Appearance.TextOptions.HAlignment switch
        {
            HorzAlignment.Center => HorizontalAlignment.Center,
            HorzAlignment.Far => HorizontalAlignment.Right,
            _ => HorizontalAlignment.Left
        };
        IpucunuGoster();
    }
}

public partial class MemoEdit : TextEdit
{
    public MemoEdit() : base(new RepositoryItemMemoEdit(), new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }) { }
    public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
    protected override bool TekSatir => false;
    protected override void OzellikleriUygula()
    {
        base.OzellikleriUygula();
        Kutu.ScrollBars = Properties.ScrollBars;
        Kutu.WordWrap = Properties.WordWrap;
    }
}

public partial class ButtonEdit : TextEdit
{
    public ButtonEdit() : base(new RepositoryItemButtonEdit(), new TextBox()) { }
    public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
}

public partial class ComboBoxEdit : BaseEdit
{
    private bool _dolduruluyor;
    public ComboBoxEdit() : base(new RepositoryItemComboBox(), new ComboBox { FlatStyle = FlatStyle.Flat })
    {
        Kutu.SelectedIndexChanged += (_, e) =>
        {
            if (_dolduruluyor) return;
            SelectedIndexChanged?.Invoke(this, e);
            Properties.SecimDegisti(this);
            DegerDegisti();
        };
        Kutu.TextUpdate += (_, _) => DegerDegisti();
        Kutu.TextChanged += (_, e) => OnTextChanged(e);
    }
    private ComboBox Kutu => (ComboBox)Ic;
    public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
    public event EventHandler? SelectedIndexChanged;
    public int SelectedIndex { get => Kutu.SelectedIndex; set => Kutu.SelectedIndex = value; }
    public object? SelectedItem { get => Kutu.SelectedItem; set => Kutu.SelectedItem = value; }

    public override object? EditValue
    {
        get => Kutu.SelectedItem ?? (Kutu.Text.Length == 0 ? null : Kutu.Text);
        set
        {
            // A value that is not in Items is kept only as text when typing is allowed. In
            // DropDownList mode it is dropped and EditValue reads null, whereas DevExpress
            // ComboBoxEdit keeps any assigned EditValue.
            if (value != null && Properties.Items.Contains(value)) Kutu.SelectedItem = value;
            else { Kutu.SelectedIndex = -1; if (Kutu.DropDownStyle != ComboBoxStyle.DropDownList) Kutu.Text = Convert.ToString(value) ?? ""; }
        }
    }

    protected override void OzellikleriUygula()
    {
        base.OzellikleriUygula();
        var p = Properties;
        Kutu.DropDownStyle = p.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
        Kutu.MaxDropDownItems = Math.Max(1, p.DropDownRows);
        if (Kutu.Items.Count == p.Items.Count && Kutu.Items.Cast<object>().SequenceEqual(p.Items)) return;
        var secili = Kutu.SelectedItem;
        var metin = Kutu.Text;
        _dolduruluyor = true;
        Kutu.BeginUpdate();
        Kutu.Items.Clear();
        foreach (var o in p.Items) Kutu.Items.Add(o);
        Kutu.EndUpdate();
        if (secili != null && p.Items.Contains(secili)) Kutu.SelectedItem = secili;
        else if (Kutu.DropDownStyle == ComboBoxStyle.DropDown) Kutu.Text = metin;
        _dolduruluyor = false;
    }
}

/// <summary>Kaynak satırlarından birini seçtiren liste; EditValue satırın ValueMember değeri.</summary>
public partial class LookUpEdit : BaseEdit
{
    private sealed class Oge
    {
        public Oge(object? deger, string metin, object satir) { Deger = deger; Metin = metin; Satir = satir; }
        public object? Deger { get; }
        public string Metin { get; }
        public object Satir { get; }
        public override string ToString() => Metin;
        public override bool Equals(object? o) => o is Oge b && Equals(Deger, b.Deger) && Metin == b.Metin && ReferenceEquals(Satir, b.Satir);
        public override int GetHashCode() => Metin.GetHashCode();
    }
    private object? _deger;
    private bool _dolduruluyor;

    public LookUpEdit() : base(new RepositoryItemLookUpEdit(), new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FlatStyle = FlatStyle.Flat })
    {
        Kutu.SelectedIndexChanged += (_, _) =>
        {
            if (_dolduruluyor) return;
            var yeni = (Kutu.SelectedItem as Oge)?.Deger;
            if (Equals(yeni, _deger)) return;
            if (!DegisebilirMi(_deger, yeni)) { Sec(); return; }
            _deger = yeni;
            DegerDegisti();
        };
        Kutu.DropDownClosed += (_, e) => Closed?.Invoke(this, e);
    }
    private ComboBox Kutu => (ComboBox)Ic;
    public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
    public event EventHandler? Closed;
    public bool IsPopupOpen => Kutu.DroppedDown;
    public override string Text { get => (Kutu.SelectedItem as Oge)?.Metin ?? ""; set { } }

    public override object? EditValue
    {
        get => _deger;
        set
        {
            if (Equals(value, _deger) || !DegisebilirMi(_deger, value)) return;
            _deger = value;
            Sec();
            DegerDegisti();
        }
    }

    /// <summary>Seçili değere karşılık gelen kaynak satırı.</summary>
    public object? GetSelectedDataRow() => (Kutu.SelectedItem as Oge)?.Satir;

    private void Sec()
    {
        _dolduruluyor = true;
        Kutu.SelectedIndex = Kutu.Items.Cast<Oge>().ToList().FindIndex(o => Equals(o.Deger, _deger));
        _dolduruluyor = false;
    }

    protected override void OzellikleriUygula()
    {
        base.OzellikleriUygula();
        var p = Properties;
        Kutu.MaxDropDownItems = Math.Max(1, p.DropDownRows);
        if (p.AppearanceDropDown.FontVar) Kutu.Font = p.AppearanceDropDown.Font;
        // Each entry shows only the DisplayMember text, whereas the DevExpress popup can list
        // several columns as a grid.
        var ogeler = p.Satirlar().Select(s => new Oge(RepositoryItemLookUpEdit.Alan(s, p.ValueMember),
            Convert.ToString(RepositoryItemLookUpEdit.Alan(s, p.DisplayMember)) ?? "", s)).ToList();
        if (ogeler.SequenceEqual(Kutu.Items.Cast<Oge>())) return;
        _dolduruluyor = true;
        Kutu.BeginUpdate();
        Kutu.Items.Clear();
        foreach (var o in ogeler) Kutu.Items.Add(o);
        Kutu.EndUpdate();
        _dolduruluyor = false;
        Sec();
    }
}

public partial class DateEdit : BaseEdit
{
    private bool _bos;
    public DateEdit() : base(new RepositoryItemDateEdit(), new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy" })
    {
        Kutu.ValueChanged += (_, _) => { _bos = false; DegerDegisti(); };
    }
    private DateTimePicker Kutu => (DateTimePicker)Ic;
    public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
    /// <summary>
    /// DateTime reads the picker's date even when EditValue is null, whereas DevExpress gives
    /// DateTime.MinValue then.
    /// </summary>
    public DateTime DateTime { get => Kutu.Value; set => EditValue = value; }

    public override object? EditValue
    {
        get => _bos ? null : Kutu.Value;
        set
        {
            if (value is DateTime t) { if (_bos || t != Kutu.Value) { _bos = false; Kutu.Value = t; if (t == Kutu.Value) DegerDegisti(); } }
            else if (!_bos) { _bos = true; DegerDegisti(); }
        }
    }

    protected override void OzellikleriUygula()
    {
        base.OzellikleriUygula();
        if (Properties.DisplayFormat.FormatString is { Length: > 1 } bicim) Kutu.CustomFormat = bicim;
    }
}

public partial class SpinEdit : BaseEdit
{
    public SpinEdit() : base(new RepositoryItemSpinEdit(), new SayiKutusu { BorderStyle = System.Windows.Forms.BorderStyle.None, Minimum = decimal.MinValue, Maximum = decimal.MaxValue, DecimalPlaces = 2 })
    {
        Kutu.ValueChanged += (_, _) => DegerDegisti();
    }
    private NumericUpDown Kutu => (NumericUpDown)Ic;
    public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

    /// <summary>Mono'nun UpDownBase.Text'i ChangingText'i sıfırlamaz: metin aynı kalınca açık kalır, kullanıcının
    /// ilk tuşu UserEdit sayılmaz ve Value eski değeri verir. .NET'teki gibi burada sıfırlanır.</summary>
    private sealed class SayiKutusu : NumericUpDown
    {
        public override string Text { get => base.Text; set { base.Text = value; ChangingText = false; } }
    }
    public decimal Value { get => Kutu.Value; set => Kutu.Value = Math.Min(Kutu.Maximum, Math.Max(Kutu.Minimum, value)); }
    /// <summary>
    /// Reading always gives a decimal and null is stored as 0, whereas DevExpress SpinEdit can hold
    /// a null EditValue and show an empty box.
    /// </summary>
    public override object? EditValue { get => Kutu.Value; set => Value = Convert.ToDecimal(value ?? 0m); }

    protected override void OzellikleriUygula()
    {
        base.OzellikleriUygula();
        var p = Properties;
        // MinValue = MaxValue = 0: sınır yok.
        bool sinirli = p.MinValue != 0 || p.MaxValue != 0;
        Kutu.Minimum = sinirli ? p.MinValue : decimal.MinValue;
        Kutu.Maximum = sinirli ? p.MaxValue : decimal.MaxValue;
        Kutu.Increment = p.Increment;
        var bicim = p.DisplayFormat.FormatString;
        Kutu.DecimalPlaces = !p.IsFloatValue ? 0
            : bicim.Contains('.') ? bicim.Length - bicim.IndexOf('.') - 1
            : bicim.StartsWith("n") || bicim.StartsWith("N") || bicim.StartsWith("F") ? (int.TryParse(bicim.Substring(1), out var h) ? h : 2) : 2;
    }
}

public partial class CheckEdit : BaseEdit
{
    public CheckEdit() : base(new RepositoryItemCheckEdit(), new CheckBox())
    {
        Kutu.CheckedChanged += (_, e) => { CheckedChanged?.Invoke(this, e); DegerDegisti(); };
        BackColor = Color.Transparent;
        Properties.BorderStyle = BorderStyles.NoBorder;
    }
    private CheckBox Kutu => (CheckBox)Ic;
    public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
    public event EventHandler? CheckedChanged;
    public bool Checked { get => Kutu.Checked; set => Kutu.Checked = value; }
    /// <summary>
    /// Only a boxed true checks the box: 1, "Y" and null all uncheck it, and there is no grayed
    /// state. DevExpress maps values through ValueChecked and ValueUnchecked and can show null as
    /// grayed.
    /// </summary>
    public override object? EditValue { get => Kutu.Checked; set => Kutu.Checked = value is true; }
    public override string Text { get => Properties.Caption; set => Properties.Caption = value; }
    protected override bool TekSatir => false;

    protected override void OzellikleriUygula()
    {
        base.OzellikleriUygula();
        Kutu.Text = Properties.Caption;
        Kutu.Enabled = !Properties.ReadOnly;
    }
}

/// <summary>Seçeneklerden biri; Properties.Items her biri bir RadioButton olur.</summary>
public partial class RadioGroup : BaseEdit
{
    private readonly List<RadioButton> _secenekler = new();
    private object? _deger;
    public RadioGroup() : base(new RepositoryItemRadioGroup(), new Panel()) { }
    public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;
    protected override bool TekSatir => false;
    public int SelectedIndex
    {
        get => Properties.Items.ToList().FindIndex(o => Equals(o.Value, _deger));
        set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
    }

    public override object? EditValue
    {
        get => _deger;
        set
        {
            if (Equals(value, _deger)) return;
            _deger = value;
            Isaretle();
            DegerDegisti();
        }
    }

    private void Isaretle()
    {
        for (int i = 0; i < _secenekler.Count; i++) _secenekler[i].Checked = Equals(Properties.Items[i].Value, _deger);
    }

    protected override void OzellikleriUygula()
    {
        base.OzellikleriUygula();
        if (_secenekler.Count != Properties.Items.Count)
        {
            foreach (var r in _secenekler) r.Dispose();
            _secenekler.Clear();
            foreach (var oge in Properties.Items)
            {
                var r = new RadioButton { Text = oge.Description, Enabled = oge.Enabled, AutoSize = false };
                r.CheckedChanged += (_, _) => { if (r.Checked) EditValue = oge.Value; };
                _secenekler.Add(r);
                Ic.Controls.Add(r);
            }
            Isaretle();
        }
        foreach (var r in _secenekler) r.Font = Ic.Font;
        PerformLayout();
    }

    protected override void OnLayout(LayoutEventArgs levent)
    {
        base.OnLayout(levent);
        int n = _secenekler.Count;
        if (n == 0) return;
        int sutun = Properties.Columns > 0 ? Properties.Columns : n, satir = (n + sutun - 1) / sutun;
        int w = Ic.ClientSize.Width / sutun, h = Ic.ClientSize.Height / satir;
        for (int i = 0; i < n; i++) _secenekler[i].SetBounds(i % sutun * w + 4, i / sutun * h, w - 4, h);
    }
}

public partial class PictureEdit : BaseEdit
{
    public PictureEdit() : base(new RepositoryItemPictureEdit(), new PictureBox()) { Properties.BorderStyle = BorderStyles.NoBorder; }
    private PictureBox Kutu => (PictureBox)Ic;
    public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;
    protected override bool TekSatir => false;
    public Image? Image { get => Kutu.Image; set { Kutu.Image = value; DegerDegisti(); } }
    public override object? EditValue { get => Kutu.Image; set => Image = value as Image; }
    protected override void OzellikleriUygula()
    {
        base.OzellikleriUygula();
        // Squeeze maps to Zoom, so a small picture is enlarged, while DevExpress Squeeze only
        // shrinks pictures that do not fit. StretchHorizontal and StretchVertical fall back to the
        // unscaled Normal mode.
        Kutu.SizeMode = Properties.SizeMode switch
        {
            PictureSizeMode.Zoom or PictureSizeMode.Squeeze => PictureBoxSizeMode.Zoom,
            PictureSizeMode.Stretch => PictureBoxSizeMode.StretchImage,
            _ => PictureBoxSizeMode.Normal
        };
    }
}

public partial class ProgressBarControl : BaseEdit
{
    public ProgressBarControl() : base(new RepositoryItemProgressBar(), new ProgressBar()) { }
    private ProgressBar Kutu => (ProgressBar)Ic;
    public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;
    protected override bool TekSatir => false;
    public int Position { get => Kutu.Value; set => Kutu.Value = Math.Min(Kutu.Maximum, Math.Max(Kutu.Minimum, value)); }
    public override object? EditValue { get => Position; set => Position = Convert.ToInt32(value ?? 0); }
}
