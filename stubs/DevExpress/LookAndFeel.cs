// Stand-in for DevExpress.LookAndFeel and DevExpress.Skins: a handful of skin names and the
// chosen one. The stand-in controls draw the same in every skin.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public partial class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new() { SkinName = "WXI" };
        public string SkinName { get; set; } = "";
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public void SetSkinStyle(string skinName) => SkinName = skinName;
    }
}

namespace DevExpress.Skins
{
    public partial class SkinContainer
    {
        public SkinContainer(string skinName) { SkinName = skinName; }
        public string SkinName { get; }
    }

    public partial class SkinManager
    {
        public static SkinManager Default { get; } = new();
        public System.Collections.IEnumerable Skins { get; } = new[]
        {
            "Basic", "Bezier", "DevExpress Style", "Office 2019 Colorful", "The Bezier", "WXI"
        }.Select(ad => new SkinContainer(ad)).ToList();
    }
}
