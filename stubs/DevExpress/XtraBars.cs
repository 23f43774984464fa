// Stand-in for DevExpress.XtraBars: a status bar of static items, drawn as a StatusStrip in the
// bottom dock control of the form.
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraBars;

public enum BarItemLinkAlignment { Default, Left, Right }
public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
[Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

public partial class BarItemAppearance
{
    public AppearanceObject Normal { get; } = new();
}

public partial class BarItem : Component
{
    internal readonly ToolStripStatusLabel Etiket = new() { Padding = new Padding(4, 0, 4, 0) };
    public BarItem() { ItemAppearance.Normal.Degisti += (_, _) => Boya(); }
    public string Caption { get => Etiket.Text; set => Etiket.Text = value; }
    public string Hint { get => Etiket.ToolTipText; set => Etiket.ToolTipText = value; }
    public int Id { get; set; }
    public string Name { get; set; } = "";
    public BarItemLinkAlignment Alignment { get; set; }
    public BarItemAppearance ItemAppearance { get; } = new();
    public int LeftIndent { get => Etiket.Padding.Left; set => Etiket.Padding = new Padding(value, 0, Etiket.Padding.Right, 0); }
    public int RightIndent { get => Etiket.Padding.Right; set => Etiket.Padding = new Padding(Etiket.Padding.Left, 0, value, 0); }

    private void Boya()
    {
        var a = ItemAppearance.Normal;
        Etiket.ForeColor = a.ForeColor.IsEmpty ? SystemColors.ControlText : a.ForeColor;
        Etiket.BackColor = a.BackColor.IsEmpty ? SystemColors.Control : a.BackColor;
        if (a.FontVar) Etiket.Font = a.Font;
    }
}

public partial class BarStaticItem : BarItem { }

public partial class LinkPersistInfo
{
    public LinkPersistInfo(BarItem item) { Item = item; }
    public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
    public BarItem Item { get; }
    public bool BeginGroup { get; }
}

public partial class BarOptions
{
    public bool AllowQuickCustomization { get; set; }
    public bool DrawDragBorder { get; set; }
    public bool UseWholeRow { get; set; }
}

public partial class Bar
{
    public string BarName { get; set; } = "";
    public string Text { get; set; } = "";
    public BarCanDockStyle CanDockStyle { get; set; }
    public BarDockStyle DockStyle { get; set; }
    public int DockCol { get; set; }
    public int DockRow { get; set; }
    public List<LinkPersistInfo> LinksPersistInfo { get; } = new();
    public BarOptions OptionsBar { get; } = new();
}

public partial class BarDockControl : Panel
{
    public BarManager? Manager { get; set; }
}

/// <summary>EndInit'te durum çubuğunu (StatusBar) alt yerleşim denetimine StatusStrip olarak kurar.</summary>
public partial class BarManager : Component, ISupportInitialize
{
    public BarManager() { }
    public BarManager(IContainer container) { container.Add(this); }
    public List<Bar> Bars { get; } = new();
    public List<BarDockControl> DockControls { get; } = new();
    public List<BarItem> Items { get; } = new();
    public Control? Form { get; set; }
    public Bar? StatusBar { get; set; }
    public int MaxItemId { get; set; }
    public bool AllowCustomization { get; set; }
    public bool AllowQuickCustomization { get; set; }
    public void BeginInit() { }

    /// <summary>
    /// Only StatusBar is built into a strip, and the other bars in Bars are never shown, unlike
    /// DevExpress, which draws every bar. Links added to the status bar after EndInit do not
    /// appear.
    /// </summary>
    public void EndInit()
    {
        if (StatusBar == null) return;
        var serit = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false };
        bool sagda = false;
        foreach (var l in StatusBar.LinksPersistInfo)
        {
            if (!sagda && l.Item.Alignment == BarItemLinkAlignment.Right)
            {
                sagda = true;
                serit.Items.Add(new ToolStripStatusLabel { Spring = true });
            }
            if (l.BeginGroup) l.Item.Etiket.BorderSides = ToolStripStatusLabelBorderSides.Left;
            serit.Items.Add(l.Item.Etiket);
        }
        var alt = DockControls.FirstOrDefault(d => d.Dock == DockStyle.Bottom);
        if (alt != null) { alt.Height = Math.Max(alt.Height, 26); alt.Controls.Add(serit); }
        else { serit.Dock = DockStyle.Bottom; Form?.Controls.Add(serit); }
    }
}
