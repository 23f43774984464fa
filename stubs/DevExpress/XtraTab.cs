// Stand-in for DevExpress.XtraTab: a TabControl whose pages are XtraTabPage.
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraTab;

public partial class XtraTabPage : TabPage
{
    // Sayfa başlık yazısını devralmasın: içerik kendi yazısıyla kalır.
    public XtraTabPage() { Font = Control.DefaultFont; UseVisualStyleBackColor = true; }
}

public partial class TabPageChangedEventArgs : EventArgs
{
    public TabPageChangedEventArgs(XtraTabPage? prevPage, XtraTabPage? page) { PrevPage = prevPage; Page = page; }
    public XtraTabPage? PrevPage { get; }
    public XtraTabPage? Page { get; }
}
public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

public partial class PageAppearance
{
    public AppearanceObject Header { get; } = new();
}

public partial class XtraTabControl : TabControl, ISupportInitialize
{
    private XtraTabPage? _onceki;
    public XtraTabControl()
    {
        AppearancePage.Header.Degisti += (_, _) => { if (AppearancePage.Header.FontVar) Font = AppearancePage.Header.Font; };
    }
    public PageAppearance AppearancePage { get; } = new();
    public event TabPageChangedEventHandler? SelectedPageChanged;
    public XtraTabPage? SelectedTabPage { get => SelectedTab as XtraTabPage; set => SelectedTab = value; }
    /// <summary>
    /// Both are empty here. In DevExpress they bracket initialization, so changes made between them
    /// are applied together at EndInit.
    /// </summary>
    public void BeginInit() { }
    public void EndInit() { }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
        base.OnSelectedIndexChanged(e);
        var yeni = SelectedTabPage;
        SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(_onceki, yeni));
        _onceki = yeni;
    }
}
