// Stand-in for the DevExpress TileControl: a scrolling flow panel of square tiles, each drawn
// from its elements (images at their place, text at its alignment) in the item's colours.
using DevExpress.Utils;

namespace DevExpress.XtraEditors;

public enum TileControlScrollMode { Default, None, ScrollBar, ScrollButtons, Touch }
public enum TileItemSize { Default, Small, Medium, Wide, Large }
public enum TileItemContentAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, Manual }
public enum TileItemImageScaleMode { Default, NoScale, Stretch, ZoomInside, ZoomOutside }

public partial class TileItemElementImageOptions
{
    public Image? Image { get; set; }
    public TileItemContentAlignment ImageAlignment { get; set; }
    public Point ImageLocation { get; set; }
    public Size ImageSize { get; set; }
    public TileItemImageScaleMode ImageScaleMode { get; set; }
}

public partial class TileItemElement
{
    public string Text { get; set; } = "";
    public TileItemContentAlignment TextAlignment { get; set; }
    public TileItemElementImageOptions ImageOptions { get; } = new();
    public StateAppearances Appearance { get; } = new();
}

public partial class TileItem
{
    public object? Tag { get; set; }
    /// <summary>
    /// Text is never drawn here, because only Elements are painted; in the library this property
    /// sets the text of the first element.
    /// </summary>
    public string Text { get; set; } = "";
    /// <summary>
    /// ItemSize is stored, but every tile is laid out as the same square of the control's ItemSize;
    /// in the library a Wide or Large tile takes more room than a Medium one.
    /// </summary>
    public TileItemSize ItemSize { get; set; }
    public StateAppearances AppearanceItem { get; } = new();
    public List<TileItemElement> Elements { get; } = new();
}

public partial class TileItemCollection : System.Collections.ObjectModel.Collection<TileItem>
{
    internal event EventHandler? Degisti;
    /// <summary>
    /// Only inserts and Clear raise Degisti, so removing or replacing a tile leaves the old tiles
    /// on screen, while the library updates the control for removals too.
    /// </summary>
    protected override void InsertItem(int index, TileItem item) { base.InsertItem(index, item); Degisti?.Invoke(this, EventArgs.Empty); }
    protected override void ClearItems() { base.ClearItems(); Degisti?.Invoke(this, EventArgs.Empty); }
}

public partial class TileGroup
{
    public TileGroup() { Items.Degisti += (_, _) => Control?.Yenile(); }
    internal TileControl? Control { get; set; }
    public string Name { get; set; } = "";
    public string Text { get; set; } = "";
    public TileItemCollection Items { get; } = new();
}

public partial class TileItemEventArgs : EventArgs
{
    public TileItemEventArgs(TileItem item) { Item = item; }
    public TileItem Item { get; }
}
public delegate void TileItemClickEventHandler(object sender, TileItemEventArgs e);

public partial class TileControl : FlowLayoutPanel
{
    private int _guncelleniyor;
    public TileControl() { AutoScroll = true; Groups = new GrupListesi(this); }

    private sealed class GrupListesi : System.Collections.ObjectModel.Collection<TileGroup>
    {
        private readonly TileControl _sahip;
        public GrupListesi(TileControl sahip) { _sahip = sahip; }
        protected override void InsertItem(int index, TileGroup item) { item.Control = _sahip; base.InsertItem(index, item); _sahip.Yenile(); }
    }

    public System.Collections.ObjectModel.Collection<TileGroup> Groups { get; }
    public event TileItemClickEventHandler? ItemClick;
    public bool AllowDrag { get; set; }
    public bool AllowSelectedItem { get; set; }
    public HorzAlignment HorizontalContentAlignment { get; set; }
    public VertAlignment VerticalContentAlignment { get; set; }
    public int IndentBetweenItems { get; set; } = 8;
    public Padding ItemPadding { get; set; } = new(8);
    public int ItemSize { get; set; } = 120;
    public Orientation Orientation { get; set; }
    public TileControlScrollMode ScrollMode { get; set; }
    public bool ShowGroupText { get; set; }
    public bool ShowText { get; set; }

    /// <summary>Mono 6.8'de Control.LogicalToDeviceUnits yok.</summary>
    public new int LogicalToDeviceUnits(int deger) => Olcek.Cihaza(this, deger);
    public void BeginUpdate() => _guncelleniyor++;
    public void EndUpdate() { _guncelleniyor = Math.Max(0, _guncelleniyor - 1); Yenile(); }

    internal void Yenile()
    {
        if (_guncelleniyor > 0) return;
        SuspendLayout();
        foreach (Control c in Controls.Cast<Control>().ToList()) c.Dispose();
        foreach (var oge in Groups.SelectMany(g => g.Items))
            Controls.Add(new Kutu(this, oge) { Size = new Size(LogicalToDeviceUnits(ItemSize), LogicalToDeviceUnits(ItemSize)), Margin = new Padding(IndentBetweenItems / 2) });
        ResumeLayout();
    }

    /// <summary>Bir kutucuk: fare üstünde / basılıyken renk değiştirir, tıklanınca ItemClick.</summary>
    private sealed class Kutu : Control
    {
        private readonly TileControl _sahip;
        private readonly TileItem _oge;
        private bool _ustunde, _basili;

        public Kutu(TileControl sahip, TileItem oge)
        {
            _sahip = sahip;
            _oge = oge;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Cursor = Cursors.Hand;
        }

        protected override void OnMouseEnter(EventArgs e) { _ustunde = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { _ustunde = _basili = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { _basili = true; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { _basili = false; Invalidate(); base.OnMouseUp(e); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); _sahip.ItemClick?.Invoke(_sahip, new TileItemEventArgs(_oge)); }

        protected override void OnPaint(PaintEventArgs e)
        {
            var a = _basili ? _oge.AppearanceItem.Pressed : _ustunde ? _oge.AppearanceItem.Hovered : _oge.AppearanceItem.Normal;
            var g = e.Graphics;
            g.Clear(a.BackColor.IsEmpty ? Color.White : a.BackColor);
            foreach (var el in _oge.Elements)
            {
                var io = el.ImageOptions;
                if (io.Image != null)
                {
                    var boyut = io.ImageSize.IsEmpty || io.ImageScaleMode == TileItemImageScaleMode.NoScale ? io.Image.Size : Olcekle(io.ImageSize);
                    var yer = io.ImageAlignment == TileItemContentAlignment.Manual ? Olcekle(io.ImageLocation) : new Point((Width - boyut.Width) / 2, (Height - boyut.Height) / 2);
                    g.DrawImage(io.Image, new Rectangle(yer, boyut));
                }
                if (el.Text.Length > 0)
                {
                    var p = Olcekle(new Point(_sahip.ItemPadding.Left, _sahip.ItemPadding.Top));
                    var alan = new Rectangle(p.X, p.Y, Width - 2 * p.X, Height - 2 * p.Y);
                    // Text is always centred horizontally here, so the Left and Right alignments
                    // only choose the row; the library places TopLeft text at the left edge.
                    var bayrak = TextFormatFlags.WordBreak | TextFormatFlags.HorizontalCenter | el.TextAlignment switch
                    {
                        TileItemContentAlignment.BottomCenter or TileItemContentAlignment.BottomLeft or TileItemContentAlignment.BottomRight => TextFormatFlags.Bottom,
                        TileItemContentAlignment.TopCenter or TileItemContentAlignment.TopLeft or TileItemContentAlignment.TopRight => TextFormatFlags.Top,
                        _ => TextFormatFlags.VerticalCenter
                    };
                    TextRenderer.DrawText(g, el.Text, a.FontVar ? a.Font : Font, alan, a.ForeColor.IsEmpty ? Color.Black : a.ForeColor, bayrak);
                }
            }
            using var kalem = new Pen(a.BorderColor.IsEmpty ? Color.Silver : a.BorderColor, 2);
            g.DrawRectangle(kalem, 1, 1, Width - 2, Height - 2);
        }

        private Point Olcekle(Point p) => new(_sahip.LogicalToDeviceUnits(p.X), _sahip.LogicalToDeviceUnits(p.Y));
        private Size Olcekle(Size s) => new(_sahip.LogicalToDeviceUnits(s.Width), _sahip.LogicalToDeviceUnits(s.Height));
    }
}
