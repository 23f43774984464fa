/*
 * A DevExpress user control lists print designs from SevkBaskiService, shows the selected one in a
 * document viewer filled with sample data, and lets the user open it in the ribbon report
 * designer, create, copy, rename or delete designs, or restore the built-in ones. Each action
 * reads the list's current selection. When it goes ahead, it ends by calling Yukle, which rebinds
 * the list, reselects by code and rebuilds the preview. The preview report is kept in a field, so
 * the old one is disposed only after the viewer has switched to the new one. Inside the designer,
 * a nested command handler takes over Save and Save As and writes the layout to the design's own
 * file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using WelbeVan.Logging;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Forms
{
    public sealed class TasarimlarPaneli : XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl pnlSol;
        private ListBoxControl lstTasarim;
        private PanelControl pnlTuslar;
        private SimpleButton btnDuzenle, btnYeniFis, btnYeniEtiket, btnKopyala, btnAdlandir, btnSil, btnVarsayilan;
        private LabelControl lblKlasor;
        private DocumentViewer onizleme;
        /// <summary>
        /// Report currently shown by the viewer and owned by this control; it is disposed when
        /// Onizle replaces it and when the control is disposed.
        /// </summary>
        private XtraReport _onizlemeRaporu;

        public TasarimlarPaneli()
        {
            // Must run before the event wiring below, because the list and buttons are created
            // there.
            InitializeComponent();
            lstTasarim.SelectedIndexChanged += (_, _) => Onizle();
            lstTasarim.DoubleClick += (_, _) => TasarimcidaAc();
            btnDuzenle.Click += (_, _) => TasarimcidaAc();
            btnYeniFis.Click += (_, _) => Yeni(false);
            btnYeniEtiket.Click += (_, _) => Yeni(true);
            btnKopyala.Click += (_, _) => Kopyala();
            btnAdlandir.Click += (_, _) => Adlandir();
            btnSil.Click += (_, _) => Sil();
            btnVarsayilan.Click += (_, _) => HazirlaraDon();
            // The last preview report is released here, since the Dispose override handles only
            // the components container.
            Disposed += (_, _) => _onizlemeRaporu?.Dispose();
        }

        /// <summary>
        /// Null when nothing is selected or the list is empty.
        /// </summary>
        private BaskiTasarimi Secili => lstTasarim.SelectedItem as BaskiTasarimi;

        public void Yukle(string secilecekKod = null)
        {
            try
            {
                var liste = SevkBaskiService.Tasarimlar();
                lstTasarim.DataSource = liste;
                // Selection falls back to the first design when the code is not found; Sil and a
                // failed lookup both end up there. An empty list leaves nothing selected, and
                // Onizle then clears the viewer.
                var hedef = liste.FirstOrDefault(t => t.Kod == secilecekKod) ?? liste.FirstOrDefault();
                if (hedef != null) lstTasarim.SelectedItem = hedef;
                lblKlasor.Text = "Klasör: " + SevkBaskiService.Klasor;
                // Called explicitly so the preview is rebuilt even when the selected item stays
                // the same after rebinding.
                Onizle();
            }
            catch (Exception ex)
            {
                Log.Hata("Tasarim", "Tasarımlar yüklenemedi", ex);
                lblKlasor.Text = "Tasarımlar yüklenemedi: " + ex.Message;
            }
        }

        public void Kaydet() { }

        // ---- Önizleme ----
        private static object OrnekVeri(BaskiTasarimi t)
            => SevkBaskiService.Veri(t, SevkBaskiService.OrnekBelge(t.Uretim), new YazdirmaAyarlari());

        private void Onizle()
        {
            var t = Secili;
            if (t == null) { onizleme.DocumentSource = null; return; }
            try
            {
                // Swap order: the viewer points at the new report before the old one is disposed.
                // If Hazirla throws, the field still holds the old report and the viewer is
                // cleared below.
                var eski = _onizlemeRaporu;
                _onizlemeRaporu = SevkBaskiService.Hazirla(t, SevkBaskiService.OrnekBelge(t.Uretim), new YazdirmaAyarlari());
                onizleme.DocumentSource = _onizlemeRaporu;
                eski?.Dispose();
            }
            catch (Exception ex)
            {
                Log.Hata("Tasarim", "Önizleme hazırlanamadı", ex, t.Kod);
                onizleme.DocumentSource = null;
                // The error replaces the folder text until the next successful Yukle.
                lblKlasor.Text = t.Ad + ": önizleme hazırlanamadı (" + ex.Message + ")";
            }
        }

        // ---- İşlemler ----
        private void TasarimcidaAc()
        {
            var t = Secili;
            if (t == null) return;
            try
            {
                // The designer gets its own freshly loaded report, separate from the preview
                // report, and it is disposed once the dialog closes.
                using (var rapor = SevkBaskiService.Yukle(t))
                {
                    rapor.DataSource = OrnekVeri(t); // tasarımcı için gerçekçi bir belge
                    using (var designTool = new ReportDesignTool(rapor))
                    {
                        // For each design panel that loads, the save commands are rerouted to
                        // write to this design's file path, which is captured from t.
                        designTool.DesignRibbonForm.DesignMdiController.DesignPanelLoaded += (s, _) =>
                        {
                            var panel = s as XRDesignPanel;
                            if (panel != null) panel.AddCommandHandler(new DosyayaKaydet(panel, t.Yol));
                        };
                        // Modal; control returns only after the designer is closed.
                        designTool.ShowRibbonDesignerDialog(LookAndFeel);
                        Log.Bilgi("Tasarim", "Tasarımcı kapandı", new { t.Kod, t.Yol });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Hata("Tasarim", "Tasarımcı açılamadı", ex, t.Kod);
                Mesaj.Hata(FindForm(), "Tasarımcı açılamadı:\r\n" + ex.Message, "Tasarımlar");
            }
            // Runs after both success and failure, so the list and preview pick up whatever was
            // saved to the file.
            Yukle(t.Kod);
        }

        private void Yeni(bool etiket)
        {
            // A new design inherits the production flag of the current selection; with no
            // selection it is a dispatch (Sevk) design. For example, Yeni Etiket on a production
            // design opens a dialog titled "Yeni Üretim Etiketi" with "Yeni etiket" as the
            // suggested name.
            var uretim = Secili?.Uretim ?? false;
            var onek = (uretim ? "Üretim " : "Sevk ") + (etiket ? "Etiketi" : "Fişi");
            var ad = AdSor(etiket ? "Yeni etiket" : "Yeni fiş", "Yeni " + onek);
            if (ad == null) return;
            var yeni = SevkBaskiService.YeniTasarim(etiket, ad, uretim);
            Log.Bilgi("Tasarim", "Yeni tasarım", new { yeni.Kod, yeni.Ad });
            Yukle(yeni.Kod);
        }

        private void Kopyala()
        {
            var t = Secili;
            if (t == null) return;
            var kopya = SevkBaskiService.Kopyala(t);
            Log.Bilgi("Tasarim", "Tasarım kopyalandı", new { t.Kod, Kopya = kopya.Kod });
            Yukle(kopya.Kod);
        }

        private void Adlandir()
        {
            var t = Secili;
            if (t == null) return;
            // The current name is the suggested text and "Yeniden Adlandır" is the dialog title.
            var ad = AdSor(t.Ad, "Yeniden Adlandır");
            if (ad == null) return;
            try
            {
                using (var rapor = SevkBaskiService.Yukle(t))
                {
                    // Renaming rewrites only the display name stored in the layout and saves over
                    // the same path, so the file name does not change.
                    rapor.DisplayName = ad;
                    rapor.DataSource = null; // veri bağlıyken layout kaydedilmesin
                    rapor.SaveLayoutToXml(t.Yol);
                }
            }
            catch (Exception ex)
            {
                Log.Hata("Tasarim", "Ad değiştirilemedi", ex, t.Kod);
                Mesaj.Hata(FindForm(), "Ad değiştirilemedi: " + ex.Message, "Tasarımlar");
            }
            Yukle(t.Kod);
        }

        private void Sil()
        {
            var t = Secili;
            if (t == null) return;
            if (!Mesaj.Sor(FindForm(), "\"" + t.Ad + "\" tasarımı silinsin mi?", "Tasarımı Sil")) return;
            try
            {
                // The file is removed directly; the list refresh below drops the entry.
                File.Delete(t.Yol);
                Log.Bilgi("Tasarim", "Tasarım silindi", new { t.Kod, t.Ad });
            }
            catch (Exception ex)
            {
                Log.Hata("Tasarim", "Tasarım silinemedi", ex, t.Kod);
                Mesaj.Hata(FindForm(), "Silinemedi: " + ex.Message, "Tasarımlar");
            }
            Yukle();
        }

        private void HazirlaraDon()
        {
            if (!Mesaj.Sor(FindForm(),
                "Hazır tasarımlar (Sevk: 80 mm detaylı, 80 mm özet, 40×60 etiket; Üretim: 80 mm fiş, 40×60 tepsi etiketi) ilk hâline döndürülsün mü?\r\nBunlarda yapılan değişiklikler kaybolur; kendi eklediğiniz tasarımlar kalır.",
                "Hazırlara Dön")) return;
            SevkBaskiService.VarsayilanlariHazirla(zorla: true);
            Log.Bilgi("Tasarim", "Hazır tasarımlar geri yüklendi");
            // Secili still refers to the item selected before the reload, so the same design is
            // reselected if its code still exists.
            Yukle(Secili?.Kod);
        }

        private string AdSor(string varsayilan, string baslik)
        {
            var ad = XtraInputBox.Show(FindForm(), "Tasarım adı:", baslik, varsayilan);
            // Cancel, empty or whitespace input gives null, and every caller aborts on null.
            // Otherwise the text is trimmed, so "  Fiş A " becomes "Fiş A".
            return string.IsNullOrWhiteSpace(ad) ? null : ad.Trim();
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
            pnlSol = new PanelControl();
            lstTasarim = new ListBoxControl();
            pnlTuslar = new PanelControl();
            btnDuzenle = new SimpleButton();
            btnYeniFis = new SimpleButton();
            btnYeniEtiket = new SimpleButton();
            btnKopyala = new SimpleButton();
            btnAdlandir = new SimpleButton();
            btnSil = new SimpleButton();
            btnVarsayilan = new SimpleButton();
            lblKlasor = new LabelControl();
            onizleme = new DocumentViewer();
            ((System.ComponentModel.ISupportInitialize)pnlSol).BeginInit();
            pnlSol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lstTasarim).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pnlTuslar).BeginInit();
            pnlTuslar.SuspendLayout();
            SuspendLayout();
            // pnlSol
            pnlSol.Controls.Add(lstTasarim);
            pnlSol.Controls.Add(pnlTuslar);
            pnlSol.Dock = DockStyle.Left;
            pnlSol.Location = new Point(0, 0);
            pnlSol.Name = "pnlSol";
            pnlSol.Size = new Size(560, 505);
            pnlSol.TabIndex = 0;
            // lstTasarim
            lstTasarim.Appearance.Font = new Font("Segoe UI Semibold", 13f, FontStyle.Bold);
            lstTasarim.Appearance.Options.UseFont = true;
            lstTasarim.Dock = DockStyle.Fill;
            lstTasarim.ItemHeight = 56;
            lstTasarim.Location = new Point(2, 2);
            lstTasarim.Name = "lstTasarim";
            lstTasarim.Size = new Size(316, 501);
            lstTasarim.TabIndex = 0;
            // pnlTuslar
            pnlTuslar.Controls.Add(btnDuzenle);
            pnlTuslar.Controls.Add(btnYeniFis);
            pnlTuslar.Controls.Add(btnYeniEtiket);
            pnlTuslar.Controls.Add(btnKopyala);
            pnlTuslar.Controls.Add(btnAdlandir);
            pnlTuslar.Controls.Add(btnSil);
            pnlTuslar.Controls.Add(btnVarsayilan);
            pnlTuslar.Controls.Add(lblKlasor);
            pnlTuslar.Dock = DockStyle.Right;
            pnlTuslar.Location = new Point(318, 2);
            pnlTuslar.Name = "pnlTuslar";
            pnlTuslar.Size = new Size(240, 501);
            pnlTuslar.TabIndex = 1;
            // btnDuzenle
            btnDuzenle.Appearance.BackColor = Color.FromArgb(46, 139, 87);
            btnDuzenle.Appearance.Font = new Font("Segoe UI", 13f, FontStyle.Bold);
            btnDuzenle.Appearance.ForeColor = Color.White;
            btnDuzenle.Appearance.Options.UseBackColor = true;
            btnDuzenle.Appearance.Options.UseFont = true;
            btnDuzenle.Appearance.Options.UseForeColor = true;
            btnDuzenle.ImageOptions.ImageToTextAlignment = ImageAlignToText.LeftCenter;
            btnDuzenle.Location = new Point(12, 10);
            btnDuzenle.Name = "btnDuzenle";
            btnDuzenle.Size = new Size(216, 64);
            btnDuzenle.TabIndex = 0;
            btnDuzenle.Tag = "ikon:svgimages/icon builder/actions_edit.svg|28";
            btnDuzenle.Text = "Tasarımcıda Aç";
            // btnYeniFis
            btnYeniFis.Appearance.BackColor = Color.FromArgb(198, 219, 239);
            btnYeniFis.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            btnYeniFis.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
            btnYeniFis.Appearance.Options.UseBackColor = true;
            btnYeniFis.Appearance.Options.UseFont = true;
            btnYeniFis.Appearance.Options.UseForeColor = true;
            btnYeniFis.ImageOptions.ImageToTextAlignment = ImageAlignToText.LeftCenter;
            btnYeniFis.Location = new Point(12, 86);
            btnYeniFis.Name = "btnYeniFis";
            btnYeniFis.Size = new Size(216, 50);
            btnYeniFis.TabIndex = 1;
            btnYeniFis.Tag = "ikon:svgimages/icon builder/actions_add.svg|24|orijinal";
            btnYeniFis.Text = "Yeni Fiş";
            // btnYeniEtiket
            btnYeniEtiket.Appearance.BackColor = Color.FromArgb(198, 219, 239);
            btnYeniEtiket.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            btnYeniEtiket.Appearance.ForeColor = Color.FromArgb(47, 62, 70);
            btnYeniEtiket.Appearance.Options.UseBackColor = true;
            btnYeniEtiket.Appearance.Options.UseFont = true;
            btnYeniEtiket.Appearance.Options.UseForeColor = true;
            btnYeniEtiket.ImageOptions.ImageToTextAlignment = ImageAlignToText.LeftCenter;
            btnYeniEtiket.Location = new Point(12, 142);
            btnYeniEtiket.Name = "btnYeniEtiket";
            btnYeniEtiket.Size = new Size(216, 50);
            btnYeniEtiket.TabIndex = 2;
            btnYeniEtiket.Tag = "ikon:svgimages/icon builder/actions_add.svg|24|orijinal";
            btnYeniEtiket.Text = "Yeni Etiket";
            // btnKopyala
            btnKopyala.Appearance.BackColor = Color.FromArgb(100, 149, 237);
            btnKopyala.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            btnKopyala.Appearance.ForeColor = Color.White;
            btnKopyala.Appearance.Options.UseBackColor = true;
            btnKopyala.Appearance.Options.UseFont = true;
            btnKopyala.Appearance.Options.UseForeColor = true;
            btnKopyala.Location = new Point(12, 204);
            btnKopyala.Name = "btnKopyala";
            btnKopyala.Size = new Size(216, 50);
            btnKopyala.TabIndex = 3;
            btnKopyala.Text = "Kopyala";
            // btnAdlandir
            btnAdlandir.Appearance.BackColor = Color.FromArgb(100, 149, 237);
            btnAdlandir.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            btnAdlandir.Appearance.ForeColor = Color.White;
            btnAdlandir.Appearance.Options.UseBackColor = true;
            btnAdlandir.Appearance.Options.UseFont = true;
            btnAdlandir.Appearance.Options.UseForeColor = true;
            btnAdlandir.Location = new Point(12, 260);
            btnAdlandir.Name = "btnAdlandir";
            btnAdlandir.Size = new Size(216, 50);
            btnAdlandir.TabIndex = 4;
            btnAdlandir.Text = "Yeniden Adlandır";
            // btnSil
            btnSil.Appearance.BackColor = Color.FromArgb(188, 143, 143);
            btnSil.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            btnSil.Appearance.ForeColor = Color.White;
            btnSil.Appearance.Options.UseBackColor = true;
            btnSil.Appearance.Options.UseFont = true;
            btnSil.Appearance.Options.UseForeColor = true;
            btnSil.ImageOptions.ImageToTextAlignment = ImageAlignToText.LeftCenter;
            btnSil.Location = new Point(12, 316);
            btnSil.Name = "btnSil";
            btnSil.Size = new Size(216, 50);
            btnSil.TabIndex = 5;
            btnSil.Tag = "ikon:svgimages/icon builder/actions_trash.svg|22";
            btnSil.Text = "Sil";
            // btnVarsayilan
            btnVarsayilan.Appearance.BackColor = Color.FromArgb(128, 128, 128);
            btnVarsayilan.Appearance.Font = new Font("Segoe UI", 11f, FontStyle.Bold);
            btnVarsayilan.Appearance.ForeColor = Color.White;
            btnVarsayilan.Appearance.Options.UseBackColor = true;
            btnVarsayilan.Appearance.Options.UseFont = true;
            btnVarsayilan.Appearance.Options.UseForeColor = true;
            btnVarsayilan.Location = new Point(12, 378);
            btnVarsayilan.Name = "btnVarsayilan";
            btnVarsayilan.Size = new Size(216, 46);
            btnVarsayilan.TabIndex = 6;
            btnVarsayilan.Text = "Hazırlara Dön";
            // lblKlasor
            lblKlasor.Appearance.Font = new Font("Segoe UI", 8.5f);
            lblKlasor.Appearance.ForeColor = Color.DimGray;
            lblKlasor.Appearance.Options.UseFont = true;
            lblKlasor.Appearance.Options.UseForeColor = true;
            lblKlasor.Appearance.Options.UseTextOptions = true;
            lblKlasor.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            lblKlasor.AutoSizeMode = LabelAutoSizeMode.None;
            lblKlasor.Location = new Point(12, 432);
            lblKlasor.Name = "lblKlasor";
            lblKlasor.Size = new Size(216, 60);
            lblKlasor.TabIndex = 7;
            // onizleme
            onizleme.Dock = DockStyle.Fill;
            onizleme.IsMetric = true;
            onizleme.Location = new Point(560, 0);
            onizleme.Name = "onizleme";
            onizleme.Size = new Size(722, 505);
            onizleme.TabIndex = 1;
            // TasarimlarPaneli
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(onizleme);
            Controls.Add(pnlSol);
            Name = "TasarimlarPaneli";
            Size = new Size(1282, 505);
            ((System.ComponentModel.ISupportInitialize)pnlSol).EndInit();
            pnlSol.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)lstTasarim).EndInit();
            ((System.ComponentModel.ISupportInitialize)pnlTuslar).EndInit();
            pnlTuslar.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>Tasarımcıdaki Kaydet / Farklı Kaydet komutlarını, veri
        /// kaynağını geçici olarak ayırıp XML dosyasına yazan komut.</summary>
        private sealed class DosyayaKaydet : ICommandHandler
        {
            private XRDesignPanel _panel;
            private string _yol;
            public DosyayaKaydet(XRDesignPanel panel, string yol) { _panel = panel; _yol = yol; }

            /// <summary>
            /// Detaches the designer's sample data before serializing so it is not written into the
            /// layout, and restores it in finally even if the write throws. Only a successful write
            /// marks the panel as saved.
            /// </summary>
            public void HandleCommand(ReportCommand command, object[] args)
            {
                var kaynak = _panel.Report.DataSource;
                _panel.Report.DataSource = null;
                try
                {
                    _panel.Report.SaveLayoutToXml(_yol);
                }
                finally
                {
                    _panel.Report.DataSource = kaynak;
                }
                _panel.ReportState = ReportState.Saved;
                WelbeVan.Logging.Log.Bilgi("Tasarim", "Tasarım kaydedildi", _yol);
            }

            public bool CanHandleCommand(ReportCommand command, ref bool useNextHandler)
            {
                // Only SaveFile and SaveFileAs are claimed and handled here; every other command
                // passes to the next handler.
                useNextHandler = !(command == ReportCommand.SaveFile ||
                                   command == ReportCommand.SaveFileAs);
                return !useNextHandler;
            }
        }
    }
}
