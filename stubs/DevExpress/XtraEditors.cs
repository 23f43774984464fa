// Stand-in for DevExpress.XtraEditors containers and simple controls (XtraForm, XtraUserControl,
// LabelControl, SimpleButton, PanelControl, GroupControl, XtraScrollableControl,
// SplitContainerControl, ListBoxControl, XtraInputBox): Windows Forms controls underneath,
// painted from their Appearance.
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors;

public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
public enum SplitFixedPanel { None, Panel1, Panel2 }
public enum SplitPanelVisibility { Both, Panel1, Panel2 }

/// <summary>Ortak ipucu nesnesi (ToolTip özellikleri).</summary>
internal static class Ipuclari
{
    internal static readonly ToolTip Ortak = new();
}

public partial class FormIconOptions
{
    private readonly Form _form;
    internal FormIconOptions(Form form) { _form = form; }
    public Icon? Icon { get => _form.Icon; set { if (value != null) _form.Icon = value; } }
}

public partial class XtraForm : Form
{
    /// <summary>Açık gri pencere zemini (Mono'nun bej sistem renginin yerine).</summary>
    internal static readonly Color Zemin = Color.FromArgb(245, 245, 245);

    public XtraForm()
    {
        IconOptions = new FormIconOptions(this);
        BackColor = Zemin;
        Appearance.Degisti += (_, _) => Appearance.Uygula(this);
    }
    public FormIconOptions IconOptions { get; }
    public AppearanceObject Appearance { get; } = new();
    /// <summary>
    /// Nothing in this class reads LookAndFeel, so skin and style settings change nothing here,
    /// whereas the library paints XtraForm from its look-and-feel.
    /// </summary>
    public UserLookAndFeel LookAndFeel { get; } = new();

    /// <summary>Mono 6.8'de Control.LogicalToDeviceUnits yok: 96 dpi'ye göre ölçekler.</summary>
    public new int LogicalToDeviceUnits(int deger) => Olcek.Cihaza(this, deger);
}

internal static class Olcek
{
    /// <summary>Ekranın 96 dpi'ye oranı; bir kez okunur (denetimin tutamacını erkenden oluşturmamak için).</summary>
    private static readonly float Oran = EkranOrani();

    private static float EkranOrani()
    {
        try { using var g = Graphics.FromHwnd(IntPtr.Zero); return g.DpiX / 96f; }
        catch (Exception) { return 1f; }
    }

    /// <summary>
    /// The control argument is ignored, and every control uses one ratio read from the screen at
    /// first use; .NET's Control.LogicalToDeviceUnits scales by that control's own DeviceDpi
    /// instead.
    /// </summary>
    internal static int Cihaza(Control c, int deger) => (int)Math.Round(deger * Oran);
}

public partial class XtraUserControl : UserControl
{
    public XtraUserControl() { BackColor = XtraForm.Zemin; }
    public UserLookAndFeel LookAndFeel { get; } = new();
}

public partial class LabelControl : Label
{
    private LabelAutoSizeMode _boyutModu;
    private string _ipucu = "";
    public LabelControl()
    {
        AutoSize = true;
        Appearance.Degisti += (_, _) => Uygula();
    }
    public AppearanceObject Appearance { get; } = new();
    public bool AllowHtmlString { get; set; }
    /// <summary>
    /// This property is only stored, and this label paints no border for any BorderStyles value,
    /// unlike the library's LabelControl.
    /// </summary>
    public new BorderStyles BorderStyle { get; set; }
    public string ToolTip { get => _ipucu; set { _ipucu = value; Ipuclari.Ortak.SetToolTip(this, value); } }

    public LabelAutoSizeMode AutoSizeMode
    {
        get => _boyutModu;
        set { _boyutModu = value; AutoSize = value is LabelAutoSizeMode.Default or LabelAutoSizeMode.Horizontal; Boyla(); }
    }

    private void Uygula()
    {
        Appearance.Uygula(this);
        TextAlign = Appearance.TextOptions.Hizalama(ContentAlignment.TopLeft);
        Boyla();
    }

    /// <summary>Vertical: genişlik sabit, yükseklik sarılmış metne göre (Dock Fill'de boyu yerleşim verir).</summary>
    private void Boyla()
    {
        if (_boyutModu != LabelAutoSizeMode.Vertical || Dock == DockStyle.Fill) return;
        var metin = AllowHtmlString ? System.Text.RegularExpressions.Regex.Replace(Text.Replace("<br>", "\n"), "<[^>]+>", "") : Text;
        var olcu = TextRenderer.MeasureText(metin.Length == 0 ? " " : metin, Font, new Size(Math.Max(1, Width - Padding.Horizontal), int.MaxValue), TextFormatFlags.WordBreak);
        Height = olcu.Height + Padding.Vertical;
    }

    protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Boyla(); }

    /// <summary>
    /// Only color, b and br are understood here. Any other tag, such as the library's i or u, is
    /// painted as literal text, because its '&lt;' falls to the last alternative. Boyla still
    /// strips every tag when it measures the height.
    /// </summary>
    private static readonly System.Text.RegularExpressions.Regex Etiket =
        new(@"<(/?)(color|b)(?:=([^>]*))?>|(\n|[^<\n]+|<)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

    /// <summary>AllowHtmlString: &lt;color=..&gt;, &lt;b&gt; ve &lt;br&gt; işaretli metni kelime kelime sararak yazar.</summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        if (!AllowHtmlString) { base.OnPaint(e); return; }
        int x = Padding.Left, y = Padding.Top;
        var renkler = new Stack<Color>();
        int kalin = 0;
        using var kalinYazi = new Font(Font, FontStyle.Bold);
        foreach (System.Text.RegularExpressions.Match m in Etiket.Matches(Text.Replace("<br>", "\n").Replace("\r", "")))
        {
            if (m.Groups[2].Success)
            {
                bool kapanis = m.Groups[1].Value == "/";
                if (m.Groups[2].Value.Equals("b", StringComparison.OrdinalIgnoreCase)) kalin += kapanis ? -1 : 1;
                else if (kapanis) { if (renkler.Count > 0) renkler.Pop(); }
                else renkler.Push(Renk(m.Groups[3].Value));
                continue;
            }
            if (m.Value == "\n") { x = Padding.Left; y += Font.Height; continue; }
            var yazi = kalin > 0 ? kalinYazi : Font;
            foreach (var kelime in System.Text.RegularExpressions.Regex.Split(m.Value, "(?<= )"))
            {
                // Mono'nun TextRenderer'ı sondaki boşluğu ölçmez: boşluk ayrıca eklenir.
                int w = TextRenderer.MeasureText(e.Graphics, kelime, yazi, Size.Empty, TextFormatFlags.NoPadding).Width
                    + (kelime.Length > 1 && kelime.EndsWith(" ") ? TextRenderer.MeasureText(e.Graphics, " ", yazi, Size.Empty, TextFormatFlags.NoPadding).Width : 0);
                if (x + w > Width - Padding.Right && x > Padding.Left) { x = Padding.Left; y += Font.Height; }
                TextRenderer.DrawText(e.Graphics, kelime, yazi, new Point(x, y), renkler.Count > 0 ? renkler.Peek() : ForeColor, TextFormatFlags.NoPadding);
                x += w;
            }
        }
    }

    private Color Renk(string ad)
    {
        try { return ColorTranslator.FromHtml(ad.Trim()); } catch (Exception) { return ForeColor; }
    }
    protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Boyla(); }
    protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); if (_boyutModu == LabelAutoSizeMode.Vertical) Boyla(); }
}

public partial class SimpleButtonImageOptions
{
    internal event EventHandler? Degisti;
    private Image? _resim;
    private ImageAlignToText _hiza;
    public Image? Image { get => _resim; set { _resim = value; Degisti?.Invoke(this, EventArgs.Empty); } }
    public ImageAlignToText ImageToTextAlignment { get => _hiza; set { _hiza = value; Degisti?.Invoke(this, EventArgs.Empty); } }
    public int ImageToTextIndent { get; set; }
}

public partial class SimpleButton : Button
{
    private string _ipucu = "";
    private bool _yaziGizli;
    public SimpleButton()
    {
        FlatStyle = FlatStyle.Flat;
        FlatAppearance.BorderColor = Color.Silver;
        BackColor = Color.FromArgb(230, 230, 230);
        UseVisualStyleBackColor = false;
        Appearance.Degisti += (_, _) => Uygula();
        AppearanceHovered.Degisti += (_, _) => Uygula();
        AppearancePressed.Degisti += (_, _) => Uygula();
        ImageOptions.Degisti += (_, _) => ResmiUygula();
    }
    public AppearanceObject Appearance { get; } = new();
    public AppearanceObject AppearanceHovered { get; } = new();
    public AppearanceObject AppearancePressed { get; } = new();
    public SimpleButtonImageOptions ImageOptions { get; } = new();
    public string ToolTip { get => _ipucu; set { _ipucu = value; Ipuclari.Ortak.SetToolTip(this, value); } }

    /// <summary>false: düğme tıklanınca odağı almaz (dokunmatik tuşlar).</summary>
    public bool AllowFocus
    {
        get => GetStyle(ControlStyles.Selectable);
        set { SetStyle(ControlStyles.Selectable, value); TabStop = value; }
    }

    private void Uygula()
    {
        Appearance.Uygula(this);
        if (!Appearance.BackColor.IsEmpty) FlatAppearance.BorderColor = ControlPaint.Dark(Appearance.BackColor, 0.1f);
        if (!AppearanceHovered.BackColor.IsEmpty) FlatAppearance.MouseOverBackColor = AppearanceHovered.BackColor;
        if (!AppearancePressed.BackColor.IsEmpty) FlatAppearance.MouseDownBackColor = AppearancePressed.BackColor;
        TextAlign = Appearance.TextOptions.Hizalama(ContentAlignment.MiddleCenter);
    }

    /// <summary>Resimli düğme boyanırken Mono'ya boş görünür; yazıyı OnPaint kendisi yazar.</summary>
    public override string Text { get => _yaziGizli ? "" : base.Text; set => base.Text = value; }

    /// <summary>Mono resimli düğmenin yazısını tek satır ölçüp resmin yanına sığdırırken keser: yazı resmin
    /// yanındaki alana sarılarak yazılır; NoWrap ise tek satırlık alana (Mono SingleLine'da "…" koymaz).</summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        if (Image == null || TextImageRelation != TextImageRelation.ImageBeforeText) { base.OnPaint(e); return; }
        _yaziGizli = true;
        try { base.OnPaint(e); } finally { _yaziGizli = false; }
        // ContentAlignment bitleri: orta sütun 0x222, sağ 0x444; orta satır 0x070, alt 0x700.
        int sol = 4 + Image.Width + 2, h = (int)TextAlign, satir = (h & 0x700) != 0 ? 2 : (h & 0x070) != 0 ? 1 : 0;
        var alan = new Rectangle(sol, 4, Width - sol - 4, Height - 8);
        if (Appearance.TextOptions.WordWrap == WordWrap.NoWrap) alan = new Rectangle(sol, 4 + (alan.Height - Font.Height) * satir / 2, alan.Width, Font.Height);
        var bayrak = TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis
            | ((h & 0x444) != 0 ? TextFormatFlags.Right : (h & 0x222) != 0 ? TextFormatFlags.HorizontalCenter : 0)
            | (satir == 2 ? TextFormatFlags.Bottom : satir == 1 ? TextFormatFlags.VerticalCenter : 0);
        if (Enabled) TextRenderer.DrawText(e.Graphics, Text, Font, alan, ForeColor, bayrak);
        else ControlPaint.DrawStringDisabled(e.Graphics, Text, Font, BackColor, alan, bayrak);
    }

    private void ResmiUygula()
    {
        Image = ImageOptions.Image;
        (ImageAlign, TextImageRelation) = ImageOptions.ImageToTextAlignment switch
        {
            ImageAlignToText.LeftCenter or ImageAlignToText.LeftTop or ImageAlignToText.LeftBottom => (ContentAlignment.MiddleLeft, TextImageRelation.ImageBeforeText),
            ImageAlignToText.RightCenter or ImageAlignToText.RightTop or ImageAlignToText.RightBottom => (ContentAlignment.MiddleRight, TextImageRelation.TextBeforeImage),
            ImageAlignToText.BottomCenter or ImageAlignToText.BottomLeft or ImageAlignToText.BottomRight => (ContentAlignment.BottomCenter, TextImageRelation.TextAboveImage),
            ImageAlignToText.TopCenter or ImageAlignToText.TopLeft or ImageAlignToText.TopRight => (ContentAlignment.TopCenter, TextImageRelation.ImageAboveText),
            _ => (ContentAlignment.MiddleLeft, TextImageRelation.ImageBeforeText),
        };
    }
}

public partial class PanelControl : Panel, ISupportInitialize
{
    private BorderStyles _kenar;
    public PanelControl()
    {
        SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        Appearance.Degisti += (_, _) => { Appearance.Uygula(this); Invalidate(); };
    }
    public AppearanceObject Appearance { get; } = new();
    public UserLookAndFeel LookAndFeel { get; } = new();
    public new BorderStyles BorderStyle { get => _kenar; set { _kenar = value; Invalidate(); } }
    public void BeginInit() { }
    public void EndInit() { }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (_kenar == BorderStyles.NoBorder) return;
        var renk = Appearance.BorderColor.IsEmpty ? Color.FromArgb(210, 210, 210) : Appearance.BorderColor;
        ControlPaint.DrawBorder(e.Graphics, ClientRectangle, renk, ButtonBorderStyle.Solid);
    }
}

/// <summary>Başlık bantlı kutu; başlık AppearanceCaption yazısıyla çizilir.</summary>
public partial class GroupControl : GroupBox, ISupportInitialize
{
    public GroupControl()
    {
        SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        AppearanceCaption.Degisti += (_, _) => { PerformLayout(); Invalidate(); };
        Appearance.Degisti += (_, _) => { Appearance.Uygula(this); Invalidate(); };
    }
    public AppearanceObject Appearance { get; } = new();
    public AppearanceObject AppearanceCaption { get; } = new();
    public bool ShowCaption { get; set; } = true;
    public void BeginInit() { }
    public void EndInit() { }

    private int BaslikYuksekligi => ShowCaption ? (AppearanceCaption.FontVar ? AppearanceCaption.Font : Font).Height + 10 : 0;
    public override Rectangle DisplayRectangle => new(2, BaslikYuksekligi + 2, Math.Max(0, Width - 4), Math.Max(0, Height - BaslikYuksekligi - 4));

    protected override void OnPaint(PaintEventArgs e)
    {
        e.Graphics.Clear(BackColor);
        int b = BaslikYuksekligi;
        if (b > 0)
        {
            using var zemin = new SolidBrush(Color.FromArgb(235, 236, 239));
            e.Graphics.FillRectangle(zemin, 0, 0, Width, b);
            TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.FontVar ? AppearanceCaption.Font : Font,
                new Rectangle(8, 0, Width - 16, b), AppearanceCaption.ForeColor.IsEmpty ? Color.FromArgb(60, 60, 60) : AppearanceCaption.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
        ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.FromArgb(210, 210, 210), ButtonBorderStyle.Solid);
    }
}

public partial class XtraScrollableControl : Panel
{
    public XtraScrollableControl() { AutoScroll = true; Appearance.Degisti += (_, _) => Appearance.Uygula(this); }
    public AppearanceObject Appearance { get; } = new();
}

/// <summary>SplitContainer'ın panelleri; tasarımcı ISupportInitialize'a çevirdiği için ayrı sınıf.</summary>
public partial class SplitGroupPanel : Panel, ISupportInitialize
{
    public SplitGroupPanel() { Dock = DockStyle.Fill; }
    public void BeginInit() { }
    public void EndInit() { }
}

public partial class SplitContainerControl : SplitContainer, ISupportInitialize
{
    private int _konum = -1;
    public SplitContainerControl()
    {
        Orientation = Orientation.Vertical;
        base.Panel1.Controls.Add(Panel1);
        base.Panel2.Controls.Add(Panel2);
    }
    public new SplitGroupPanel Panel1 { get; } = new();
    public new SplitGroupPanel Panel2 { get; } = new();
    public new void BeginInit() { }
    public new void EndInit() { }

    /// <summary>true: paneller yan yana (dikey ayraç).</summary>
    public bool Horizontal { get => Orientation == Orientation.Vertical; set => Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }

    /// <summary>Sabit panelin boyu: FixedPanel Panel2 ise Panel2'ninki.</summary>
    public int SplitterPosition
    {
        get => _konum >= 0 ? _konum : FixedPanel == SplitFixedPanel.Panel2 ? Uzunluk - SplitterDistance - SplitterWidth : SplitterDistance;
        set { _konum = value; KonumuUygula(); }
    }
    private int Uzunluk => Orientation == Orientation.Vertical ? Width : Height;

    public new SplitFixedPanel FixedPanel
    {
        get => (SplitFixedPanel)(int)base.FixedPanel;
        set => base.FixedPanel = (FixedPanel)(int)value;
    }

    public SplitPanelVisibility PanelVisibility
    {
        get => Panel2Collapsed ? SplitPanelVisibility.Panel1 : Panel1Collapsed ? SplitPanelVisibility.Panel2 : SplitPanelVisibility.Both;
        set { Panel1Collapsed = value == SplitPanelVisibility.Panel2; Panel2Collapsed = value == SplitPanelVisibility.Panel1; }
    }

    /// <summary>Boyut henüz yokken istenen konum saklanır, boyut gelince uygulanır.</summary>
    private void KonumuUygula()
    {
        if (_konum < 0) return;
        int konum = Math.Min(FixedPanel == SplitFixedPanel.Panel2 ? Uzunluk - _konum - SplitterWidth : _konum, Uzunluk - Panel2MinSize - SplitterWidth);
        if (konum < Panel1MinSize) return;
        try { SplitterDistance = konum; _konum = -1; } catch (ArgumentException) { }
    }

    protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); KonumuUygula(); }
    protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); KonumuUygula(); }
}

public partial class ListBoxControl : ListBox, ISupportInitialize
{
    public ListBoxControl() { Appearance.Degisti += (_, _) => { Appearance.Uygula(this); ItemHeight = Math.Max(ItemHeight, Font.Height); }; }
    public AppearanceObject Appearance { get; } = new();
    public void BeginInit() { }
    public void EndInit() { }
}

/// <summary>Tek satır metin soran küçük pencere.</summary>
public static partial class XtraInputBox
{
    public static string? Show(IWin32Window? sahip, string soru, string baslik, string varsayilan)
    {
        using var f = new XtraForm { Text = baslik, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent,
            ClientSize = new Size(420, 130), MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false };
        var etiket = new Label { Text = soru, Location = new Point(12, 12), AutoSize = true };
        var kutu = new TextBox { Text = varsayilan, Location = new Point(12, 40), Width = 396 };
        var tamam = new Button { Text = "Tamam", DialogResult = DialogResult.OK, Location = new Point(232, 86), Width = 84 };
        var iptal = new Button { Text = "İptal", DialogResult = DialogResult.Cancel, Location = new Point(324, 86), Width = 84 };
        f.Controls.AddRange([etiket, kutu, tamam, iptal]);
        f.AcceptButton = tamam;
        f.CancelButton = iptal;
        return (sahip == null ? f.ShowDialog() : f.ShowDialog(sahip)) == DialogResult.OK ? kutu.Text : null;
    }
}
