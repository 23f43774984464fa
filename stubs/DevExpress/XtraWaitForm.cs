// Stand-in for DevExpress.XtraWaitForm.ProgressPanel: a caption, a description and a
// marquee bar on a panel.
using DevExpress.Utils;

namespace DevExpress.XtraWaitForm;

public partial class ProgressPanel : Panel
{
    /// <summary>
    /// A plain marquee ProgressBar at the bottom replaces the animated wait indicator that
    /// DevExpress draws beside the caption.
    /// </summary>
    private readonly ProgressBar _cubuk = new() { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 12 };
    public ProgressPanel()
    {
        Controls.Add(_cubuk);
        Appearance.Degisti += (_, _) => Appearance.Uygula(this);
        AppearanceCaption.Degisti += (_, _) => Invalidate();
        AppearanceDescription.Degisti += (_, _) => Invalidate();
    }
    public AppearanceObject Appearance { get; } = new();
    public AppearanceObject AppearanceCaption { get; } = new();
    public AppearanceObject AppearanceDescription { get; } = new();
    private string _baslik = "", _aciklama = "";
    public string Caption { get => _baslik; set { _baslik = value; Invalidate(); } }
    public string Description { get => _aciklama; set { _aciklama = value; Invalidate(); } }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        int y = 8;
        foreach (var (metin, gorunum) in new[] { (_baslik, AppearanceCaption), (_aciklama, AppearanceDescription) })
        {
            var yazi = gorunum.FontVar ? gorunum.Font : Font;
            TextRenderer.DrawText(e.Graphics, metin, yazi, new Point(8, y), gorunum.ForeColor.IsEmpty ? ForeColor : gorunum.ForeColor);
            y += yazi.Height + 6;
        }
    }
}
