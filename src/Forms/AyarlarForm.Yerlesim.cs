/*
 * Lays out settings pages: each page's main card sits top-left, and its side cards either fill a
 * right-hand column or stack beneath it, depending on the tab width.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
namespace WelbeVan.Forms;

public partial class AyarlarForm : XtraForm
{
    static readonly Dictionary<string, string[]> TeraziModelleri = new()
    {
        ["CAS"] = new[] { "ER JR" },
    };

    // --- LookUp kısa okuyucu ---
    internal static long LookUpLong(LookUpEdit lkp, long kayitli)
    => lkp.EditValue is long l ? l : kayitli;

    // Sayfaların ana kartını ve yan kartlarını genişliğe göre tek ya da iki sütuna yerleştirir.
    void AyarSayfalariniYerlestir((GroupControl ana, GroupControl[] kartlar)[] sayfalar)
    {
        int kullanilabilir = tabAyarlar.Width - 2 - 30;
        // Example: a 1300-wide tab leaves 1268, so two columns of 634 each.
        bool ikiSutun = kullanilabilir >= 1240;
        int sutunGenislik = ikiSutun
            ? kullanilabilir / 2
            : Math.Max(400, kullanilabilir - SystemInformation.VerticalScrollBarWidth);

        foreach (var (ana, kartlar) in sayfalar)
        {
            // Scrolling back to the top first keeps the coordinates below from being offset by the
            // current scroll position.
            if (ana.Parent is ScrollableControl kaydirma)
                kaydirma.AutoScrollPosition = Point.Empty;

            ana.SetBounds(10, 10, sutunGenislik, ana.Height);
            int y = ikiSutun ? 10 : ana.Bottom + 10;
            foreach (GroupControl kart in kartlar)
            {
                // The right column starts at 20 plus the column width, leaving a 10-pixel gap
                // after the left column.
                kart.SetBounds(ikiSutun ? 20 + sutunGenislik : 10, y, sutunGenislik, kart.Height);
                y = kart.Bottom + 10;
            }
        }
    }
}
