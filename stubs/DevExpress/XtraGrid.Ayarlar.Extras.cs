// Additions to the grid stand-in for the Settings screen (quick-key groups and tares, location feeders):
// a LookUp column follows a list given to its editor after the columns were built;
// a RepositoryItemColorPickEdit column shows its colour as the cell's background and is picked
// with a ColorDialog on click; text typed into a grid cell that Mono's DataGridView cannot convert
// itself (its CommitEdit raises no CellParsing, so "0,2" kg stayed in the editor) goes through the
// editor's ParseEditValue.
using System.Globalization;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid;

public partial class GridControl
{
    protected override void OnControlAdded(ControlEventArgs e)
    {
        base.OnControlAdded(e);
        if (e.Control is not DataGridView t) return;
        GridColumn? Kolon(int sutun) => sutun >= 0 && sutun < t.Columns.Count ? t.Columns[sutun].Tag as GridColumn : null;

        t.CellFormatting += (_, a) =>
        {
            if (Kolon(a.ColumnIndex)?.ColumnEdit is not RepositoryItemColorPickEdit || a.Value is not Color renk) return;
            a.CellStyle.BackColor = a.CellStyle.SelectionBackColor = renk;
            a.Value = "";
            if (!t.Columns[a.ColumnIndex].ReadOnly) t.Columns[a.ColumnIndex].ReadOnly = true; // renk yazılmaz, seçilir
        };
        // LookUp sütunu: Mono'nun liste hücresi değeri DisplayMember'a çevirmez; metni düzenleyicinin listesinden
        // gelir, sütunlar kurulduktan sonra verilen (ya da değişen) liste de sütuna geçer.
        t.CellFormatting += (_, a) =>
        {
            if (t.Columns[a.ColumnIndex] is not DataGridViewComboBoxColumn kc || Kolon(a.ColumnIndex)?.ColumnEdit is not RepositoryItemLookUpEdit lk) return;
            var liste = lk.Satirlar().ToList();
            if (kc.DataSource is not IEnumerable<object> eski || !eski.SequenceEqual(liste)) kc.DataSource = liste;
            a.Value = lk.Metin(a.Value);
            a.FormattingApplied = true;
        };
        // Mono'nun liste düzenleyicisi ilk öğeyle açılır: hücrenin değeriyle açılsın (ilk öğe de seçilebilsin).
        t.EditingControlShowing += (_, a) =>
        {
            if (a.Control is not ComboBox kutu || t.CurrentCell is not { } h) return;
            if (kutu.ValueMember.Length > 0) kutu.SelectedValue = h.Value ?? DBNull.Value;
            else kutu.SelectedItem = h.Value;
        };
        t.CellClick += (_, a) =>
        {
            if (a.RowIndex < 0 || Kolon(a.ColumnIndex) is not { ColumnEdit: RepositoryItemColorPickEdit, OptionsColumn.AllowEdit: true }) return;
            var hucre = t.Rows[a.RowIndex].Cells[a.ColumnIndex];
            using var secici = new ColorDialog { Color = hucre.Value is Color c ? c : Color.Empty, FullOpen = true };
            if (secici.ShowDialog(FindForm()) == DialogResult.OK) hucre.Value = secici.Color;
        };
        // Mono'nun DataGridView'i düzenleyicideki metni hücrenin türüne kendisi çevirir (CellParsing yok, liste
        // hücresinde ValueMember'a bakmaz): çeviremezse metin düzenleyicinin ParseEditValue'suyla çevrilip yeniden
        // yazılır, liste hücresinde seçilen öğenin değeri düzenleme kapanınca hücreye yazılır.
        t.DataError += (_, a) =>
        {
            if (t.EditingControl is not { } kutu || Kolon(a.ColumnIndex)?.ColumnEdit is not { } d) return;
            if (kutu is ComboBox { ValueMember.Length: > 0 } liste)
            {
                var (hucre, secilen) = (t.CurrentCell, liste.SelectedValue);
                t.BeginInvoke(new Action(() => { t.CancelEdit(); hucre.Value = secilen; }));
                return;
            }
            if (d.Cevir(kutu.Text, metinden: true) is not IConvertible yeni || yeni is string) return;
            kutu.Text = Convert.ToString(yeni, CultureInfo.CurrentCulture);
            t.BeginInvoke(new Action(() => t.EndEdit()));
        };
    }
}
