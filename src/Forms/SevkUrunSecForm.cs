/*
 * Shows a modal, read-only grid of shipment products and hands back the one the user picks through
 * Secilen, with DialogResult.OK. The constructor binds a sorted copy of the list, so products in
 * stock come first. It hides the stock column unless SevkForm.StokGorebilir allows it, and it
 * sends both a double-click and the Seç button to Sec. İptal closes with DialogResult.Cancel and
 * leaves Secilen null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using WelbeVan.Logging;
using WelbeVan.Models;

namespace WelbeVan.Forms;

internal sealed class SevkUrunSecForm : XtraForm
{
    private IContainer? components;
    private GridControl grdUrunler;
    private GridView gvUrunler;
    private GridColumn colAd;
    private GridColumn colKod;
    private GridColumn colStok;
    private GridColumn colBirim;
    private PanelControl pnlAlt;
    private SimpleButton btnKlavye;
    private SimpleButton btnIptal;
    private SimpleButton btnSec;

    /// <summary>
    /// Stays null until Sec runs on a focused product row, so callers should read it only after an
    /// OK result.
    /// </summary>
    public SevkUrun? Secilen { get; private set; }

    /// <summary>
    /// Designer uyumluluğu için parametresiz kurucu — boş listeyle açılır.
    /// </summary>
    public SevkUrunSecForm() : this(Array.Empty<SevkUrun>())
    {
    }

    public SevkUrunSecForm(IReadOnlyList<SevkUrun> urunler)
    {
        InitializeComponent();
        var ikon = Program.UygulamaIkonu;
        if (ikon != null)
        {
            IconOptions.Icon = ikon;
        }

        Gorunum.TasarimiUygula(this);
        Gorunum.EkranaSigdir(this);

        // Stokta olanlar üstte, stoku biten ürünler en altta; her grup kendi içinde ada göre sıralı.
        grdUrunler.DataSource = urunler
            .OrderByDescending(u => u.Stok > 0)
            .ThenBy(u => u.Ad)
            .ToList();

        // StokGorebilir is checked only once, when the form is built.
        colStok.Visible = SevkForm.StokGorebilir();
        // Stoku bitmiş ürünlerin stok hücresi kırmızı gösterilir.
        gvUrunler.RowCellStyle += (_, e) =>
        {
            if (e.Column != colStok)
            {
                return;
            }

            // A stock of exactly 0 is also painted red. This matches the sort key, which puts only
            // Stok > 0 on top.
            if (gvUrunler.GetRow(e.RowHandle) is SevkUrun u && u.Stok <= 0)
            {
                e.Appearance.ForeColor = Color.Firebrick;
            }
        };

        gvUrunler.DoubleClick += (_, _) => Sec();
        btnIptal.Click += (_, _) =>
        {
            DialogResult = DialogResult.Cancel;
            Close();
        };
        btnSec.Click += (_, _) => Sec();
        btnKlavye.Click += (_, _) => EkranKlavyesiniAc();

        Shown += (_, _) => gvUrunler.ShowFindPanel();
    }

    /// <summary>
    /// Windows'un kendi ekran klavyesini (osk.exe) açar; açılamazsa hata kaydedilir ve kullanıcı
    /// uyarılır. Her durumda arama kutusu yeniden gösterilir.
    /// </summary>
    private void EkranKlavyesiniAc()
    {
        try
        {
            Process.Start(new ProcessStartInfo("osk.exe") { UseShellExecute = true });
        }
        catch (Exception ex)
        {
            Log.Uyari("Sevk", "Ekran klavyesi açılamadı", ex);
            Mesaj.Uyari(this, "Ekran klavyesi açılamadı: " + ex.Message, "Klavye");
        }

        // This runs whether osk.exe started or failed, so the search box is back in view for
        // typing.
        gvUrunler.ShowFindPanel();
    }

    private void Sec()
    {
        // If no product row is focused, for example with an empty list or a search that matches
        // nothing, the dialog stays open and Secilen is unchanged.
        if (gvUrunler.GetFocusedRow() is not SevkUrun u)
        {
            return;
        }

        Secilen = u;
        DialogResult = DialogResult.OK;
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        grdUrunler = new GridControl();
        gvUrunler = new GridView();
        colAd = new GridColumn();
        colKod = new GridColumn();
        colStok = new GridColumn();
        colBirim = new GridColumn();
        pnlAlt = new PanelControl();
        btnKlavye = new SimpleButton();
        btnIptal = new SimpleButton();
        btnSec = new SimpleButton();
        ((ISupportInitialize)grdUrunler).BeginInit();
        ((ISupportInitialize)gvUrunler).BeginInit();
        ((ISupportInitialize)pnlAlt).BeginInit();
        pnlAlt.SuspendLayout();
        SuspendLayout();
        // 
        // grdUrunler
        // 
        grdUrunler.Dock = DockStyle.Fill;
        grdUrunler.Location = new Point(0, 0);
        grdUrunler.MainView = gvUrunler;
        grdUrunler.Name = "grdUrunler";
        grdUrunler.Size = new Size(900, 544);
        grdUrunler.TabIndex = 0;
        grdUrunler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvUrunler });
        // 
        // gvUrunler
        // 
        gvUrunler.Appearance.HeaderPanel.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold);
        gvUrunler.Appearance.HeaderPanel.Options.UseFont = true;
        gvUrunler.Appearance.Row.Font = new Font("Segoe UI", 14f);
        gvUrunler.Appearance.Row.Options.UseFont = true;
        gvUrunler.Columns.AddRange(new GridColumn[] { colAd, colKod, colStok, colBirim });
        gvUrunler.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        gvUrunler.GridControl = grdUrunler;
        gvUrunler.Name = "gvUrunler";
        gvUrunler.OptionsBehavior.Editable = false;
        gvUrunler.OptionsBehavior.ReadOnly = true;
        gvUrunler.OptionsCustomization.AllowGroup = false;
        gvUrunler.OptionsFind.AlwaysVisible = true;
        gvUrunler.OptionsFind.FindNullPrompt = "Ürün ara (ad ya da kod)...";
        gvUrunler.OptionsFind.ShowFindButton = false;
        gvUrunler.OptionsSelection.EnableAppearanceFocusedCell = false;
        gvUrunler.OptionsView.ShowGroupPanel = false;
        gvUrunler.OptionsView.ShowIndicator = false;
        gvUrunler.RowHeight = 54;
        // 
        // colAd
        // 
        colAd.Caption = "Ürün";
        colAd.FieldName = "Ad";
        colAd.Name = "colAd";
        colAd.Visible = true;
        colAd.VisibleIndex = 0;
        colAd.Width = 400;
        // 
        // colKod
        // 
        colKod.Caption = "Kod";
        colKod.FieldName = "Kod";
        colKod.Name = "colKod";
        colKod.Visible = true;
        colKod.VisibleIndex = 1;
        colKod.Width = 160;
        // 
        // colStok
        // 
        colStok.AppearanceCell.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
        colStok.AppearanceCell.Options.UseFont = true;
        colStok.Caption = "Stok";
        colStok.DisplayFormat.FormatString = "#,0.###";
        colStok.DisplayFormat.FormatType = FormatType.Numeric;
        colStok.FieldName = "Stok";
        colStok.Name = "colStok";
        colStok.Visible = true;
        colStok.VisibleIndex = 2;
        colStok.Width = 140;
        // 
        // colBirim
        // 
        colBirim.Caption = "Birim";
        colBirim.FieldName = "Birim";
        colBirim.Name = "colBirim";
        colBirim.Visible = true;
        colBirim.VisibleIndex = 3;
        colBirim.Width = 90;
        // 
        // pnlAlt
        // 
        pnlAlt.Controls.Add(btnKlavye);
        pnlAlt.Controls.Add(btnIptal);
        pnlAlt.Controls.Add(btnSec);
        pnlAlt.Dock = DockStyle.Bottom;
        pnlAlt.Location = new Point(0, 544);
        pnlAlt.Name = "pnlAlt";
        pnlAlt.Size = new Size(900, 96);
        pnlAlt.TabIndex = 1;
        // 
        // btnKlavye
        // 
        btnKlavye.Appearance.BackColor = Color.FromArgb(100, 149, 237);
        btnKlavye.Appearance.Font = new Font("Segoe UI", 16f, FontStyle.Bold);
        btnKlavye.Appearance.ForeColor = Color.White;
        btnKlavye.Appearance.Options.UseBackColor = true;
        btnKlavye.Appearance.Options.UseFont = true;
        btnKlavye.Appearance.Options.UseForeColor = true;
        btnKlavye.Location = new Point(10, 10);
        btnKlavye.Name = "btnKlavye";
        btnKlavye.Size = new Size(180, 76);
        btnKlavye.TabIndex = 2;
        btnKlavye.Tag = "ikon:svgimages/icon builder/electronics_keyboard.svg|32";
        btnKlavye.Text = "Klavye";
        // 
        // btnIptal
        // 
        btnIptal.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnIptal.Appearance.BackColor = Color.FromArgb(220, 20, 60);
        btnIptal.Appearance.Font = new Font("Segoe UI", 16f, FontStyle.Bold);
        btnIptal.Appearance.ForeColor = Color.White;
        btnIptal.Appearance.Options.UseBackColor = true;
        btnIptal.Appearance.Options.UseFont = true;
        btnIptal.Appearance.Options.UseForeColor = true;
        btnIptal.Location = new Point(520, 10);
        btnIptal.Name = "btnIptal";
        btnIptal.Size = new Size(180, 76);
        btnIptal.TabIndex = 0;
        btnIptal.Text = "İptal";
        // 
        // btnSec
        // 
        btnSec.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnSec.Appearance.BackColor = Color.FromArgb(46, 139, 87);
        btnSec.Appearance.Font = new Font("Segoe UI", 16f, FontStyle.Bold);
        btnSec.Appearance.ForeColor = Color.White;
        btnSec.Appearance.Options.UseBackColor = true;
        btnSec.Appearance.Options.UseFont = true;
        btnSec.Appearance.Options.UseForeColor = true;
        btnSec.Location = new Point(710, 10);
        btnSec.Name = "btnSec";
        btnSec.Size = new Size(180, 76);
        btnSec.TabIndex = 1;
        btnSec.Text = "Seç";
        // 
        // SevkUrunSecForm
        // 
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(900, 640);
        Controls.Add(grdUrunler);
        Controls.Add(pnlAlt);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SevkUrunSecForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Ürün Ekle";
        ((ISupportInitialize)grdUrunler).EndInit();
        ((ISupportInitialize)gvUrunler).EndInit();
        ((ISupportInitialize)pnlAlt).EndInit();
        pnlAlt.ResumeLayout(false);
        ResumeLayout(false);
    }
}
