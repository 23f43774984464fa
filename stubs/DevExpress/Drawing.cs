// Stand-in for DevExpress.Drawing: the font and paper-size types that report headers take.
namespace DevExpress.Drawing
{
    public partial class DXFont
    {
        public DXFont(Font font) { Font = font; }
        public Font Font { get; }
        public static explicit operator DXFont(Font font) => new(font);
    }
}

namespace DevExpress.Drawing.Printing
{
    public enum DXPaperKind { Custom = 0, Letter = 1, A4 = 9, A5 = 11 }
}
