/*
 * Keeps fixed background colours for report grid rows and a helper that sets a row's background
 * and text colour from inside a grid row-style event handler.
 */
using System.Drawing;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace WelbeVan.Forms
{
    public partial class RaporlarForm : DevExpress.XtraEditors.XtraForm
    {
        // ---------- Renkler ----------
        static readonly Color KirmiziZemin = ColorTranslator.FromHtml("#FDECEA");
        /// <summary>
        /// Each colour is parsed from its hex string once, when the class is first used, and shared
        /// by every form instance.
        /// </summary>
        static readonly Color TuruncuZemin = ColorTranslator.FromHtml("#FFF4E5");
        static readonly Color YesilZemin   = ColorTranslator.FromHtml("#EAF6EC");

        // Satır rengi ayarlarını uygular
        internal static void SatirRenginiAyarla(RowStyleEventArgs e, Color zemin, Color yazi)
        {
            // Only the appearance of the row this event is for changes.
            e.Appearance.BackColor  = zemin;
            e.Appearance.ForeColor  = yazi;
        }
    }
}
