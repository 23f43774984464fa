// Stand-in for the DevExpress grid (DevExpress.XtraGrid, .Columns, .Views.Base, .Views.Grid):
// GridControl is a panel holding a virtual-mode DataGridView; GridView keeps the columns, the
// row order and the events, and reads cell values from the data source's properties by FieldName.
// A row handle is the index of a shown row (after the find filter); GetDataSourceRowIndex maps it
// to the list index.
using System.Collections;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public partial class GridControl : Panel, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        internal readonly TabloDenetimi Tablo;
        internal readonly DevExpress.XtraEditors.TextEdit AramaKutusu = new() { Dock = DockStyle.Top, Visible = false, Height = 30 };
        internal readonly Label Alt = new() { Dock = DockStyle.Bottom, Visible = false, Height = 26, TextAlign = ContentAlignment.MiddleLeft, BackColor = DevExpress.XtraEditors.XtraForm.Zemin };
        private object? _kaynak;
        private BaseView? _gorunum;

        public GridControl()
        {
            Tablo = new TabloDenetimi
            {
                Dock = DockStyle.Fill, VirtualMode = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
                RowHeadersVisible = false, BackgroundColor = SystemColors.Window, BorderStyle = System.Windows.Forms.BorderStyle.None,
                AutoGenerateColumns = false, EditMode = DataGridViewEditMode.EditOnEnter,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing,
            };
            Tablo.DefaultCellStyle.SelectionBackColor = Color.FromArgb(200, 220, 245);
            Tablo.DefaultCellStyle.SelectionForeColor = Color.Black;
            Controls.Add(Tablo);
            Controls.Add(AramaKutusu);
            Controls.Add(Alt);
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Mono'nun DataGridView'i tutamaç oluşunca ve bağlam değişince güncel hücreyi kendiliğinden
        /// ilk satıra alır; bu sırada (Baglaniyor) olan odak değişimi görünüme geçmez, ardından
        /// görünümün odağı geri yüklenir (Baglandi).
        /// </summary>
        internal sealed class TabloDenetimi : DataGridView
        {
            public TabloDenetimi() { DoubleBuffered = true; }
            internal bool Baglaniyor;
            internal Action? Baglandi;
            protected override void OnHandleCreated(EventArgs e) { Baglaniyor = true; try { base.OnHandleCreated(e); } finally { Baglaniyor = false; } Baglandi?.Invoke(); }
            protected override void OnBindingContextChanged(EventArgs e) { Baglaniyor = true; try { base.OnBindingContextChanged(e); } finally { Baglaniyor = false; } Baglandi?.Invoke(); }
        }

        public object? DataSource
        {
            get => _kaynak;
            set { _kaynak = value; (MainView as GridView)?.KaynakDegisti(); }
        }

        public BaseView? MainView
        {
            get => _gorunum;
            set { _gorunum = value; if (value is GridView g && g.GridControl != this) g.GridControl = this; }
        }

        public List<BaseView> ViewCollection { get; } = new();
        public RepositoryItemCollection RepositoryItems { get; } = new();
        public UserLookAndFeel LookAndFeel { get; } = new();
        public void BeginInit() { }
        public void EndInit() { (MainView as GridView)?.Kur(); }
        public void RefreshDataSource() => (MainView as GridView)?.RefreshData();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public partial class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool FixedWidth { get; set; }
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
    }

    public partial class GridColumn
    {
        private string _alan = "", _baslik = "";
        private bool _gorunur;
        private int _sira = -1, _genislik = 75;
        private RepositoryItem? _duzenleyici;
        internal GridView? View { get; set; }
        public GridColumn() { AppearanceCell.Degisti += (_, _) => Degisti(); AppearanceHeader.Degisti += (_, _) => Degisti(); }
        private void Degisti() => View?.KolonlarDegisti();

        public string Name { get; set; } = "";
        public string FieldName { get => _alan; set { _alan = value; Degisti(); } }
        public string Caption { get => _baslik; set { _baslik = value; Degisti(); } }
        public string GetCaption() => _baslik.Length > 0 ? _baslik : _alan;

        public bool Visible
        {
            get => _gorunur;
            set
            {
                if (_gorunur == value) return;
                _gorunur = value;
                if (value && _sira < 0) _sira = View?.VisibleColumns.Count ?? 0;
                if (!value) _sira = -1;
                Degisti();
            }
        }

        public int VisibleIndex
        {
            get => _gorunur ? _sira : -1;
            set { _sira = value; _gorunur = value >= 0; Degisti(); }
        }

        public int Width { get => _genislik; set { _genislik = value; Degisti(); } }
        public int MinWidth { get; set; }
        public string ToolTip { get; set; } = "";
        public FormatInfo DisplayFormat { get; } = new();
        public AppearanceObject AppearanceCell { get; } = new();
        public AppearanceObject AppearanceHeader { get; } = new();
        public OptionsColumn OptionsColumn { get; } = new();
        public RepositoryItem? ColumnEdit { get => _duzenleyici; set { _duzenleyici = value; Degisti(); } }
        public GridColumnSummaryItemCollection Summary { get; } = new();
        public UnboundColumnType UnboundType { get; set; }
        public override string ToString() => GetCaption();
    }

    public partial class GridColumnCollection : System.Collections.ObjectModel.Collection<GridColumn>
    {
        private readonly GridView _gorunum;
        internal GridColumnCollection(GridView gorunum) { _gorunum = gorunum; }
        public void AddRange(GridColumn[] kolonlar) { foreach (var k in kolonlar) Add(k); }
        public GridColumn? this[string fieldName] => ColumnByFieldName(fieldName);
        public GridColumn? ColumnByFieldName(string fieldName) => this.FirstOrDefault(k => k.FieldName == fieldName);

        public GridColumn AddVisible(string fieldName, string caption = "")
        {
            var k = new GridColumn { FieldName = fieldName, Caption = caption };
            Add(k);
            k.Visible = true;
            return k;
        }

        protected override void InsertItem(int index, GridColumn item) { item.View = _gorunum; base.InsertItem(index, item); _gorunum.KolonlarDegisti(); }
        protected override void RemoveItem(int index) { this[index].View = null; base.RemoveItem(index); _gorunum.KolonlarDegisti(); }
        protected override void ClearItems() { foreach (var k in this) k.View = null; base.ClearItems(); _gorunum.KolonlarDegisti(); }
    }

    public partial class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; } = "";
        public string DisplayFormat { get; set; } = "";
    }

    public partial class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat;
        }
    }

    public partial class GridColumnSummaryItemCollection : System.Collections.ObjectModel.Collection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] ogeler) { foreach (var o in ogeler) Add(o); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public partial class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public partial class ColumnView : BaseView { }

    public partial class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object? value, string displayText, int listSourceRowIndex)
        {
            Column = column; Value = value; DisplayText = displayText; ListSourceRowIndex = listSourceRowIndex;
        }
        public GridColumn Column { get; }
        public object? Value { get; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public partial class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle;
        }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public partial class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object? value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object? Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public partial class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new();
        public AppearanceObject HeaderPanel { get; } = new();
        public AppearanceObject FocusedRow { get; } = new();
        public AppearanceObject FocusedCell { get; } = new();
        public AppearanceObject SelectedRow { get; } = new();
        public AppearanceObject HideSelectionRow { get; } = new();
        public AppearanceObject Empty { get; } = new();
        public AppearanceObject HorzLine { get; } = new();
        public AppearanceObject VertLine { get; } = new();
        public AppearanceObject FooterPanel { get; } = new();
        public AppearanceObject EvenRow { get; } = new();
        public AppearanceObject OddRow { get; } = new();
    }

    public partial class GridOptionsBehavior { public bool Editable { get; set; } = true; public bool ReadOnly { get; set; } }
    public partial class GridOptionsView
    {
        /// <summary>
        /// Only stored: this stub always hides the row header, while the DevExpress grid shows the
        /// row indicator column when this is true.
        /// </summary>
        public bool ShowIndicator { get; set; } = true;
        /// <summary>
        /// Only stored: this stub draws no group panel and cannot group rows, while the DevExpress
        /// grid shows a group panel above the headers when this is true.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowFooter { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; } = DefaultBoolean.Default;
        /// <summary>
        /// Only stored: this stub's cell borders come from ShowVerticalLines alone, so horizontal
        /// lines stay even when this is false, unlike the DevExpress grid, which then hides them.
        /// </summary>
        public bool ShowHorizontalLines { get; set; } = true;
        /// <summary>
        /// Only stored: the EvenRow and OddRow appearances are never applied in this stub, so rows
        /// do not alternate colours as they can in the DevExpress grid.
        /// </summary>
        public bool EnableAppearanceEvenRow { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
    }
    public partial class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        /// <summary>
        /// Only stored: the inner DataGridView is always built with MultiSelect off, so one row at
        /// most is selected even when this is true, unlike the DevExpress grid, which then allows
        /// several selected rows.
        /// </summary>
        public bool MultiSelect { get; set; }
    }
    public partial class GridOptionsCustomization { public bool AllowGroup { get; set; } = true; public bool AllowSort { get; set; } = true; public bool AllowFilter { get; set; } = true; }
    public partial class GridOptionsFind { private bool _hep; internal Action? Degisti; public bool AlwaysVisible { get => _hep; set { _hep = value; Degisti?.Invoke(); } } public string FindNullPrompt { get; set; } = ""; public bool ShowFindButton { get; set; } = true; }
    public partial class GridOptionsDetail { public bool EnableMasterViewMode { get; set; } = true; }

    public partial class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public partial class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object? cellValue, AppearanceObject appearance)
        {
            RowHandle = rowHandle; Column = column; CellValue = cellValue; Appearance = appearance;
        }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object? CellValue { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public partial class RowCellClickEventArgs : EventArgs
    {
        public RowCellClickEventArgs(int rowHandle, GridColumn column, MouseButtons button, int clicks)
        {
            RowHandle = rowHandle; Column = column; Button = button; Clicks = clicks;
        }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public MouseButtons Button { get; }
        public int Clicks { get; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public partial class GridView : ColumnView
    {
        private GridControl? _izgara;
        private readonly List<int> _gorunen = new();
        private readonly Dictionary<(object, string), object?> _bagimsiz = new();
        private PropertyDescriptorCollection? _alanlar;
        private IList _liste = Array.Empty<object>();
        private IBindingList? _dinlenen;
        private int _init, _odak = GridControl.InvalidRowHandle, _satirYuksekligi = -1, _gorunurYapilacak = -1;
        private bool _kuruluyor, _esitleniyor;

        public GridView() { Columns = new GridColumnCollection(this); OptionsFind.Degisti = Kur; }
        public GridView(GridControl grid) : this() { GridControl = grid; }

        public GridControl? GridControl
        {
            get => _izgara;
            set
            {
                if (_izgara == value) return;
                _izgara = value;
                if (value == null) return;
                if (value.MainView != this) value.MainView = this;
                Bagla(value.Tablo);
                Kur();
            }
        }

        public GridColumnCollection Columns { get; }
        public List<GridColumn> VisibleColumns => Columns.Where(k => k.Visible).OrderBy(k => k.VisibleIndex).ToList();
        public GridViewAppearances Appearance { get; } = new();
        public GridOptionsBehavior OptionsBehavior { get; } = new();
        public GridOptionsView OptionsView { get; } = new();
        public GridOptionsSelection OptionsSelection { get; } = new();
        public GridOptionsCustomization OptionsCustomization { get; } = new();
        public GridOptionsFind OptionsFind { get; } = new();
        public GridOptionsDetail OptionsDetail { get; } = new();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public int RowHeight { get => _satirYuksekligi; set { _satirYuksekligi = value; Kur(); } }
        /// <summary>
        /// With no grouping in this stub, RowCount and DataRowCount both give the number of shown
        /// rows after the find filter, while the DevExpress grid also counts group rows in
        /// RowCount.
        /// </summary>
        public int RowCount => _gorunen.Count;
        public int DataRowCount => _gorunen.Count;

        public event RowStyleEventHandler? RowStyle;
        public event RowCellStyleEventHandler? RowCellStyle;
        public event CustomColumnDisplayTextEventHandler? CustomColumnDisplayText;
        public event FocusedRowChangedEventHandler? FocusedRowChanged;
        public event CellValueChangedEventHandler? CellValueChanged;
        public event CancelEventHandler? ShowingEditor;
        public event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler? ValidatingEditor;
        public event RowCellClickEventHandler? RowCellClick;
        public event EventHandler? DoubleClick;
        public event EventHandler? Click;

        public override void BeginInit() => _init++;
        public override void EndInit() { _init = Math.Max(0, _init - 1); Kur(); }

        // ---- satırlar ----

        public object? GetRow(int rowHandle) =>
            rowHandle >= 0 && rowHandle < _gorunen.Count && _gorunen[rowHandle] < _liste.Count ? _liste[_gorunen[rowHandle]] : null;
        public object? GetFocusedRow() => GetRow(FocusedRowHandle);
        public int GetDataSourceRowIndex(int rowHandle) => rowHandle >= 0 && rowHandle < _gorunen.Count ? _gorunen[rowHandle] : -1;
        public int GetRowHandle(int dataSourceIndex) { int h = _gorunen.IndexOf(dataSourceIndex); return h >= 0 ? h : GridControl.InvalidRowHandle; }
        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < _gorunen.Count;

        public object? GetRowCellValue(int rowHandle, GridColumn column) => GetRow(rowHandle) is { } s ? Deger(s, column.FieldName) : null;
        public object? GetRowCellValue(int rowHandle, string fieldName) => GetRow(rowHandle) is { } s ? Deger(s, fieldName) : null;
        public object? GetFocusedRowCellValue(string fieldName) => GetRowCellValue(FocusedRowHandle, fieldName);

        public void SetRowCellValue(int rowHandle, GridColumn column, object? value)
        {
            if (GetRow(rowHandle) is not { } s) return;
            Yaz(s, column.FieldName, value);
            RefreshRow(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        /// <summary>FieldName'i value olan ilk gösterilen satır; yoksa InvalidRowHandle.</summary>
        public int LocateByValue(string fieldName, object? value)
        {
            for (int h = 0; h < _gorunen.Count; h++)
                if (Equals(Deger(_liste[_gorunen[h]], fieldName), value)) return h;
            return GridControl.InvalidRowHandle;
        }

        /// <summary>Odaklı satır görünümde tutulur; tablo hücresi ona eşitlenir.</summary>
        public int FocusedRowHandle
        {
            get => _odak >= 0 && _odak < _gorunen.Count ? _odak : GridControl.InvalidRowHandle;
            // A handle outside the shown rows is ignored here and leaves the focus as it was.
            set { if (value >= 0 && value < _gorunen.Count) OdakAta(value); }
        }

        private void OdakAta(int h)
        {
            int eski = FocusedRowHandle;
            _odak = h;
            Esitle();
            if (eski != FocusedRowHandle) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(eski, FocusedRowHandle));
        }

        /// <summary>Tablonun güncel hücresini odaklı satıra getirir.</summary>
        private void Esitle()
        {
            var t = _izgara?.Tablo;
            int h = FocusedRowHandle;
            if (t == null || h < 0 || h >= t.RowCount || (t.CurrentCell?.RowIndex == h)) return;
            int sutun = t.CurrentCell?.ColumnIndex ?? IlkGorunenSutun(t);
            if (sutun < 0) return;
            _esitleniyor = true;
            try { t.CurrentCell = t[sutun, h]; } catch (InvalidOperationException) { } finally { _esitleniyor = false; }
        }

        public GridColumn? FocusedColumn
        {
            get => _izgara?.Tablo.CurrentCell is { } c ? _izgara.Tablo.Columns[c.ColumnIndex].Tag as GridColumn : null;
            set
            {
                if (_izgara == null || value == null) return;
                var t = _izgara.Tablo;
                var dc = t.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == value);
                if (dc != null && t.CurrentCell is { } c) { _esitleniyor = true; t.CurrentCell = t[dc.Index, c.RowIndex]; _esitleniyor = false; }
            }
        }

        public void MakeRowVisible(int rowHandle)
        {
            var t = _izgara?.Tablo;
            if (t == null || rowHandle < 0 || rowHandle >= t.RowCount) return;
            // Tutamaç yokken kaydırmak Mono'da tabloyu bozar: gösterilince yapılır.
            if (!t.IsHandleCreated) { _gorunurYapilacak = rowHandle; return; }
            int ilk = t.FirstDisplayedScrollingRowIndex, sayi = t.DisplayedRowCount(false);
            if (rowHandle < ilk) t.FirstDisplayedScrollingRowIndex = rowHandle;
            else if (rowHandle >= ilk + sayi) t.FirstDisplayedScrollingRowIndex = Math.Max(0, rowHandle - Math.Max(1, sayi) + 1);
            t.PerformLayout();
        }

        public void MoveLast() => FocusedRowHandle = _gorunen.Count - 1;
        public void MoveFirst() => FocusedRowHandle = 0;

        // ---- düzenleme ----

        public void ShowEditor() => _izgara?.Tablo.BeginEdit(true);
        public void CloseEditor() => _izgara?.Tablo.EndEdit();
        public bool PostEditor() => _izgara?.Tablo.CommitEdit(DataGridViewDataErrorContexts.Commit) ?? false;
        public bool UpdateCurrentRow() => _izgara?.Tablo.EndEdit() ?? false;

        // ---- yenileme ----

        // Mono: sütunları bir hücrenin kaydı içinde (CellValueChanged → RefreshData) yeniden kurmak tabloyu bozar; düzenleme bitince kurulur.
        public void RefreshData()
        {
            if (_izgara?.Tablo is { IsCurrentCellInEditMode: true, IsHandleCreated: true } t) t.BeginInvoke(new Action(() => { t.EndEdit(); KaynakDegisti(); }));
            else KaynakDegisti();
        }
        public void RefreshRow(int rowHandle) { if (_izgara != null && rowHandle >= 0 && rowHandle < _izgara.Tablo.RowCount) _izgara.Tablo.InvalidateRow(rowHandle); }
        public void LayoutChanged() => Kur();
        public void BestFitColumns() => _izgara?.Tablo.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

        // ---- arama ----

        public void ShowFindPanel()
        {
            if (_izgara == null) return;
            _izgara.AramaKutusu.Visible = true;
            _izgara.AramaKutusu.Focus();
        }

        public void ApplyFindFilter(string text)
        {
            if (_izgara == null) return;
            _izgara.AramaKutusu.Text = text;
            Suz();
        }

        // ---- dışa aktarma ----

        /// <summary>Gösterilen satırları ve görünen sütunları (görüntü metinleriyle) .xlsx dosyasına yazar.</summary>
        public void ExportToXlsx(string filePath)
        {
            var sutunlar = VisibleColumns;
            var satirlar = new List<object?[]> { sutunlar.Select(k => (object?)k.GetCaption()).ToArray() };
            for (int h = 0; h < _gorunen.Count; h++)
                satirlar.Add(sutunlar.Select(k => AktarilacakDeger(h, k)).ToArray());
            XlsxYazici.Yaz(filePath, satirlar);
        }

        private object? AktarilacakDeger(int h, GridColumn k)
        {
            var deger = Deger(_liste[_gorunen[h]], k.FieldName);
            var metin = GorunenMetin(h, k, deger);
            // Biçimlenmemiş sayı ve tarih sayı olarak yazılır; özel metni olanlar metin olarak.
            return deger is IConvertible and not string and not bool && metin == k.DisplayFormat.Bicimle(deger) ? deger : metin;
        }

        // ---- iç işler ----

        internal void KolonlarDegisti() { if (!_kuruluyor) Kur(); }

        internal void KaynakDegisti()
        {
            if (_dinlenen != null) _dinlenen.ListChanged -= ListeDegisti;
            var kaynak = _izgara?.DataSource;
            _liste = kaynak == null ? Array.Empty<object>() : ListBindingHelper.GetList(kaynak) as IList ?? (kaynak as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
            _alanlar = kaynak == null ? null : ListBindingHelper.GetListItemProperties(kaynak);
            _dinlenen = _liste as IBindingList;
            if (_dinlenen != null) _dinlenen.ListChanged += ListeDegisti;
            _bagimsiz.Clear();
            Kur();
        }

        private void ListeDegisti(object? s, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0) { int h = GetRowHandle(e.NewIndex); if (h >= 0) RefreshRow(h); return; }
            Suz();
        }

        private PropertyDescriptor? Alan(object satir, string alan)
        {
            if (alan.Length == 0) return null;
            return _alanlar?.Find(alan, false) is { } p && p.ComponentType.IsInstanceOfType(satir) ? p : TypeDescriptor.GetProperties(satir).Find(alan, false);
        }

        internal object? Deger(object satir, string alan) =>
            Alan(satir, alan) is { } p ? p.GetValue(satir) : _bagimsiz.TryGetValue((satir, alan), out var d) ? d : null;

        private void Yaz(object satir, string alan, object? deger)
        {
            if (Alan(satir, alan) is not { } p) { _bagimsiz[(satir, alan)] = deger; return; }
            if (p.IsReadOnly) return;
            var tur = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            if (deger != null && !tur.IsInstanceOfType(deger))
                deger = deger is string m && m.Length == 0 && !tur.IsValueType ? null
                    : TypeDescriptor.GetConverter(tur).CanConvertFrom(deger.GetType()) ? TypeDescriptor.GetConverter(tur).ConvertFrom(null, System.Globalization.CultureInfo.CurrentCulture, deger)
                    : Convert.ChangeType(deger, tur);
            p.SetValue(satir, deger);
        }

        /// <summary>Arama metnine uyan satırları (tüm görünen sütunların metninde) seçer ve tabloyu yeniler.</summary>
        private void Suz()
        {
            var onceki = GetFocusedRow();
            int oncekiOdak = FocusedRowHandle;
            var aranan = _izgara?.AramaKutusu.Visible == true ? _izgara.AramaKutusu.Text.Trim() : "";
            _gorunen.Clear();
            var sutunlar = VisibleColumns;
            for (int i = 0; i < _liste.Count; i++)
            {
                if (aranan.Length > 0)
                {
                    var satir = _liste[i];
                    if (!sutunlar.Any(k => k.DisplayFormat.Bicimle(Deger(satir, k.FieldName)).IndexOf(aranan, StringComparison.CurrentCultureIgnoreCase) >= 0)) continue;
                }
                _gorunen.Add(i);
            }
            if (_izgara == null) return;
            var t = _izgara.Tablo;
            if (t.IsCurrentCellInEditMode) t.CancelEdit();
            _esitleniyor = true;
            try { t.RowCount = 0; t.RowCount = _gorunen.Count; } finally { _esitleniyor = false; }
            t.Invalidate();
            AltiYaz();
            // Odak eski satırda kalsın; yoksa ilk satıra gider. Odaklı satır (ya da nesnesi)
            // değiştiyse FocusedRowChanged.
            int h = onceki == null ? -1 : _gorunen.FindIndex(i => ReferenceEquals(_liste[i], onceki));
            _odak = h >= 0 ? h : _gorunen.Count > 0 ? 0 : GridControl.InvalidRowHandle;
            Esitle();
            if (oncekiOdak != FocusedRowHandle || !ReferenceEquals(onceki, GetFocusedRow()))
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(oncekiOdak, FocusedRowHandle));
        }

        private void AltiYaz()
        {
            if (_izgara == null) return;
            // Every column's summaries are joined into one string for a single label docked under
            // the grid, instead of being shown in footer cells under their own columns as in the
            // DevExpress grid.
            var metinler = Columns.SelectMany(k => k.Summary.Select(o => string.Format(o.DisplayFormat.Length > 0 ? o.DisplayFormat : "{0}", Ozet(o)))).ToList();
            _izgara.Alt.Visible = OptionsView.ShowFooter && metinler.Count > 0;
            _izgara.Alt.Text = "  " + string.Join("     ", metinler);
            if (Appearance.FooterPanel.FontVar) _izgara.Alt.Font = Appearance.FooterPanel.Font;
        }

        private object Ozet(GridSummaryItem o)
        {
            var degerler = _gorunen.Select(i => Deger(_liste[i], o.FieldName)).ToList();
            // Sum, Average, Max and Min always come out as decimal here, and a value that is null,
            // a string or not IConvertible counts as 0 rather than being skipped.
            decimal Sayi(object? d) => d is IConvertible c and not string ? c.ToDecimal(null) : 0m;
            return o.SummaryType switch
            {
                SummaryItemType.Sum => degerler.Sum(Sayi),
                SummaryItemType.Average => degerler.Count == 0 ? 0m : degerler.Average(Sayi),
                SummaryItemType.Max => degerler.Count == 0 ? 0m : degerler.Max(Sayi),
                SummaryItemType.Min => degerler.Count == 0 ? 0m : degerler.Min(Sayi),
                _ => degerler.Count
            };
        }

        private static int IlkGorunenSutun(DataGridView t) =>
            t.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault()?.Index ?? -1;

        /// <summary>Sütunları, yazıları ve satır yüksekliğini tabloya kurar.</summary>
        internal void Kur()
        {
            if (_izgara == null || _init > 0) return;
            _kuruluyor = true;
            var t = _izgara.Tablo;
            var arama = _izgara.AramaKutusu;
            arama.Visible |= OptionsFind.AlwaysVisible;
            arama.Properties.NullValuePrompt = OptionsFind.FindNullPrompt.Length > 0 ? OptionsFind.FindNullPrompt : "Ara...";
            if (Appearance.Row.FontVar) { t.DefaultCellStyle.Font = Appearance.Row.Font; arama.Properties.Appearance.Font = Appearance.Row.Font; arama.Height = Appearance.Row.Font.Height + 14; }
            Appearance.Row.Uygula(t.DefaultCellStyle);
            if (!Appearance.FocusedRow.BackColor.IsEmpty) t.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
            if (!Appearance.FocusedRow.ForeColor.IsEmpty) t.DefaultCellStyle.SelectionForeColor = Appearance.FocusedRow.ForeColor;
            if (!Appearance.Empty.BackColor.IsEmpty) t.BackgroundColor = Appearance.Empty.BackColor;
            if (!Appearance.HorzLine.BackColor.IsEmpty) t.GridColor = Appearance.HorzLine.BackColor;
            t.CellBorderStyle = OptionsView.ShowVerticalLines != DefaultBoolean.False ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.SingleHorizontal;
            var baslik = Appearance.HeaderPanel.FontVar ? Appearance.HeaderPanel.Font : t.Font;
            t.ColumnHeadersDefaultCellStyle.Font = baslik;
            t.ColumnHeadersHeight = baslik.Height + 12;
            t.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            t.RowTemplate.Height = _satirYuksekligi > 0 ? _satirYuksekligi : (t.DefaultCellStyle.Font ?? t.Font).Height + 10;
            t.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            t.AutoSizeColumnsMode = ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;

            t.Columns.Clear();
            foreach (var k in VisibleColumns)
            {
                DataGridViewColumn dc = k.ColumnEdit switch
                {
                    RepositoryItemCheckEdit => new DataGridViewCheckBoxColumn(),
                    RepositoryItemComboBox cb => new DataGridViewComboBoxColumn { DataSource = cb.Items.ToList(), FlatStyle = FlatStyle.Flat },
                    RepositoryItemLookUpEdit lk => new DataGridViewComboBoxColumn
                    {
                        DataSource = lk.Satirlar().ToList(), ValueMember = lk.ValueMember, DisplayMember = lk.DisplayMember, FlatStyle = FlatStyle.Flat
                    },
                    _ when AlanTuru(k.FieldName) == typeof(bool) => new DataGridViewCheckBoxColumn(),
                    _ => new DataGridViewTextBoxColumn()
                };
                dc.Tag = k;
                dc.Name = k.Name.Length > 0 ? k.Name : k.FieldName;
                dc.HeaderText = k.GetCaption();
                dc.ToolTipText = k.ToolTip;
                // Every column is built as not sortable, so clicking a header never sorts in this
                // stub, whatever OptionsCustomization.AllowSort or a column's AllowSort hold,
                // unlike the DevExpress grid, which sorts on a header click unless sorting is
                // turned off.
                dc.SortMode = DataGridViewColumnSortMode.NotSortable;
                dc.ReadOnly = !k.OptionsColumn.AllowEdit || k.OptionsColumn.ReadOnly;
                dc.MinimumWidth = Math.Max(2, k.MinWidth);
                dc.Width = Math.Max(dc.MinimumWidth, k.Width);
                dc.FillWeight = Math.Max(1, k.Width);
                if (k.OptionsColumn.FixedWidth) dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                k.AppearanceCell.Uygula(dc.DefaultCellStyle);
                if (k.AppearanceHeader.TextOptions.HucreHizalama() is var hh && hh != DataGridViewContentAlignment.NotSet) dc.HeaderCell.Style.Alignment = hh;
                t.Columns.Add(dc);
            }
            _kuruluyor = false;
            Suz();
        }

        private Type? AlanTuru(string alan)
        {
            var p = _alanlar?.Find(alan, false);
            return p == null ? null : Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
        }

        internal string GorunenMetin(int h, GridColumn k, object? deger)
        {
            var metin = k.DisplayFormat.Bicimle(deger);
            if (k.ColumnEdit is RepositoryItemLookUpEdit lk) metin = lk.Metin(deger);
            if (CustomColumnDisplayText == null) return metin;
            var e = new CustomColumnDisplayTextEventArgs(k, deger, metin, GetDataSourceRowIndex(h));
            CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }

        private GridColumn? Kolon(int sutun) => _izgara != null && sutun >= 0 && sutun < _izgara.Tablo.Columns.Count ? _izgara.Tablo.Columns[sutun].Tag as GridColumn : null;

        /// <summary>Tablo olaylarını görünüm olaylarına bağlar.</summary>
        private void Bagla(GridControl.TabloDenetimi t)
        {
            t.CellValueNeeded += (_, e) =>
            {
                if (Kolon(e.ColumnIndex) is { } k && GetRow(e.RowIndex) is { } s) e.Value = Deger(s, k.FieldName);
            };
            t.CellValuePushed += (_, e) =>
            {
                if (Kolon(e.ColumnIndex) is not { } k || GetRow(e.RowIndex) is not { } s) return;
                Yaz(s, k.FieldName, e.Value);
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, k, Deger(s, k.FieldName)));
            };
            t.CellFormatting += (_, e) =>
            {
                if (Kolon(e.ColumnIndex) is not { } k || e.RowIndex < 0 || e.RowIndex >= _gorunen.Count) return;
                if (t.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
                {
                    e.Value = GorunenMetin(e.RowIndex, k, e.Value);
                    e.FormattingApplied = true;
                }
                var gorunum = new AppearanceObject { Font = e.CellStyle.Font ?? t.Font }; // satırın yazısından başlar
                RowStyle?.Invoke(this, new RowStyleEventArgs(e.RowIndex, gorunum));
                RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(e.RowIndex, k, GetRowCellValue(e.RowIndex, k), gorunum));
                gorunum.Uygula(e.CellStyle);
                if (!gorunum.ForeColor.IsEmpty) e.CellStyle.SelectionForeColor = gorunum.ForeColor;
            };
            t.CellParsing += (_, e) =>
            {
                if (Kolon(e.ColumnIndex)?.ColumnEdit is not { } d) return;
                var yeni = d.Cevir(e.Value, metinden: true);
                if (!Equals(yeni, e.Value)) { e.Value = yeni; e.ParsingApplied = true; }
            };
            t.CellBeginEdit += (_, e) =>
            {
                var c = new CancelEventArgs();
                ShowingEditor?.Invoke(this, c);
                e.Cancel = c.Cancel;
            };
            t.CellValidating += (_, e) =>
            {
                if (ValidatingEditor == null || !t.IsCurrentCellInEditMode) return;
                var a = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(e.FormattedValue);
                ValidatingEditor(this, a);
                t.Rows[e.RowIndex].ErrorText = a.Valid ? "" : a.ErrorText;
                e.Cancel = !a.Valid;
            };
            t.CurrentCellDirtyStateChanged += (_, _) =>
            {
                // Onay kutusu ve liste seçimi hemen modele geçsin.
                if (t.CurrentCell is DataGridViewCheckBoxCell or DataGridViewComboBoxCell && t.IsCurrentCellDirty)
                    t.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            t.DataError += (_, e) => e.ThrowException = false;
            // İlerleme çubuğu sütunu: değer (0-100) kadar dolu çubuk ve yüzde yazısı.
            t.CellPainting += (_, e) =>
            {
                // A RepositoryItemProgressBar column is painted here as a bar from 0 to 100 with a
                // percent label, clamping the value to that range and ignoring any minimum or
                // maximum the editor might set.
                if (e.RowIndex < 0 || Kolon(e.ColumnIndex)?.ColumnEdit is not RepositoryItemProgressBar pb) return;
                e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
                var oran = e.Value is IConvertible c and not string ? Math.Max(0, Math.Min(100, c.ToDouble(null))) : 0;
                var r = Rectangle.Inflate(e.CellBounds, -3, -4);
                using (var firca = new SolidBrush(pb.StartColor.IsEmpty ? Color.FromArgb(120, 170, 230) : pb.StartColor))
                    e.Graphics.FillRectangle(firca, r.X, r.Y, (int)(r.Width * oran / 100), r.Height);
                TextRenderer.DrawText(e.Graphics, $"%{oran:0}", e.CellStyle.Font, r, e.CellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                e.Handled = true;
            };
            t.CurrentCellChanged += (_, _) =>
            {
                if (_esitleniyor || t.Baglaniyor || t.CurrentCell is not { } c || c.RowIndex == FocusedRowHandle) return;
                OdakAta(c.RowIndex);
            };
            t.Baglandi = () =>
            {
                Esitle();
            };
            // Bekleyen kaydırma ilk çizimden sonra: boyu kesinleşmeden kaydırılan Mono tablosunun
            // kaydırma çubuğu yanlış yere konuyor.
            t.Paint += (_, _) =>
            {
                if (_gorunurYapilacak < 0) return;
                int h = _gorunurYapilacak;
                _gorunurYapilacak = -1;
                t.BeginInvoke((Action)(() => MakeRowVisible(h)));
            };
            t.CellMouseClick += (_, e) =>
            {
                if (e.RowIndex >= 0 && Kolon(e.ColumnIndex) is { } k)
                    RowCellClick?.Invoke(this, new RowCellClickEventArgs(e.RowIndex, k, e.Button, e.Clicks));
            };
            t.Click += (_, e) => Click?.Invoke(this, e);
            t.CellDoubleClick += (_, e) => { if (e.RowIndex >= 0) DoubleClick?.Invoke(this, e); };
            _izgara!.AramaKutusu.TextChanged += (_, _) => Suz();
        }
    }
}
