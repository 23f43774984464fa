/*
 * Edits the preset production notes in a grid bound to a list of rows, where buttons add, delete,
 * reorder and open the on-screen keyboard. Yukle replaces the rows with the texts from
 * HazirNotService, and Kaydet commits any open cell edit and writes every row's text back through
 * the same service.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Logging;
using WelbeVan.Services;

namespace WelbeVan.Forms
{
    /// <summary>
    /// Hazır üretim notlarının yönetildiği panel: ekle / düzenle / sil / sırala.
    /// Notlar paylaşılan uretim_notlari.json dosyasına yazılır.
    /// </summary>
    public sealed partial class NotlarPaneli : XtraUserControl
    {
        private readonly BindingList<NotSatiri> _notlar = new();

        public NotlarPaneli()
        {
            InitializeComponent();
            Gorunum.TasarimiUygula(this);

            // Binding to the BindingList makes adds, removals and swaps appear in the grid at
            // once.
            grdNotlar.DataSource = _notlar;

            btnEkle.Click += (_, _) => Ekle();
            btnSil.Click += (_, _) => Sil();
            btnYukari.Click += (_, _) => Tasi(-1);
            btnAsagi.Click += (_, _) => Tasi(1);
            btnKlavye.Click += (_, _) => KlavyeAc();
        }

        public void Yukle()
        {
            _notlar.Clear();
            foreach (string n in HazirNotService.Yukle())
                _notlar.Add(new NotSatiri { Not = n });
        }

        private void Ekle()
        {
            _notlar.Add(new NotSatiri());
            // Focuses the new last row and opens its editor so typing goes straight into it.
            gvNotlar.FocusedRowHandle = gvNotlar.GetRowHandle(_notlar.Count - 1);
            gvNotlar.FocusedColumn = colNot;
            gvNotlar.ShowEditor();
        }

        private void Sil()
        {
            // The focused row handle is mapped to a list index, and the range check skips removal
            // when no valid row is focused.
            int i = gvNotlar.GetDataSourceRowIndex(gvNotlar.FocusedRowHandle);
            if (i >= 0 && i < _notlar.Count)
                _notlar.RemoveAt(i);
        }

        private void Tasi(int yon)
        {
            // Closing the editor first stores the text being typed before the rows are swapped.
            gvNotlar.CloseEditor();
            int i = gvNotlar.GetDataSourceRowIndex(gvNotlar.FocusedRowHandle);
            int j = i + yon;
            // With 3 notes, pressing down on the last row (i = 2) gives j = 3, so nothing moves.
            if (i < 0 || j < 0 || j >= _notlar.Count) return;
            (_notlar[i], _notlar[j]) = (_notlar[j], _notlar[i]);
            gvNotlar.FocusedRowHandle = gvNotlar.GetRowHandle(j);
        }

        private void KlavyeAc()
        {
            try
            {
                Process.Start(new ProcessStartInfo("osk.exe") { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Log.Uyari("HazirNot", "Ekran klavyesi açılamadı", ex);
            }

            // Focus goes back to the grid cell whether or not the keyboard started.
            grdNotlar.Focus();
            gvNotlar.ShowEditor();
        }

        /// <summary>Notları paylaşılan dosyaya kaydeder.</summary>
        public void Kaydet()
        {
            gvNotlar.CloseEditor();
            gvNotlar.UpdateCurrentRow();
            // Blank notes are saved too; the log count leaves them out.
            var liste = _notlar.Select(n => n.Not).ToList();
            HazirNotService.Kaydet(liste);
            Log.Bilgi("HazirNot", "uretim_notlari.json kaydedildi", new { Adet = liste.Count(s => !string.IsNullOrWhiteSpace(s)) });
        }

        private sealed class NotSatiri
        {
            public string Not { get; set; } = "";
        }
    }
}
