/*
 * Builds the message dialog on top of the designer layout: the message kind picks the strip colour
 * and icon, the message label grows to fit the wrapped text, and the button row and window height
 * follow from that label's bottom edge. The question kind shows Hayır and Evet, which return No
 * and Yes; other kinds show one Tamam button that returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace WelbeVan.Forms;

internal sealed partial class MesajForm : XtraForm
{
    private static readonly Color Kirmizi = ColorTranslator.FromHtml("#DC143C");
    private static readonly Color Mavi = ColorTranslator.FromHtml("#6495ED");
    private static readonly Color Turuncu = ColorTranslator.FromHtml("#E8890C");

    public MesajForm()
        : this("Mesaj", "Başlık", MesajTuru.Bilgi)
    {
    }

    public MesajForm(string mesaj, string baslik, MesajTuru tur)
    {
        InitializeComponent();

        var ikon = Program.UygulamaIkonu;
        if (ikon != null) IconOptions.Icon = ikon;

        Gorunum.TasarimiUygula(this);
        Gorunum.EkranaSigdir(this);

        // Any kind other than Soru, Uyari or Hata, Bilgi included, falls back to blue with the
        // info icon.
        var (renk, svg) = tur switch
        {
            MesajTuru.Soru => (Mavi, "svgimages/icon%20builder/actions_question.svg"),
            MesajTuru.Uyari => (Turuncu, "svgimages/icon%20builder/actions_info.svg"),
            MesajTuru.Hata => (Kirmizi, "svgimages/icon%20builder/actions_deletecircled.svg"),
            _ => (Mavi, "svgimages/icon%20builder/actions_info.svg"),
        };

        Text = baslik;
        lblBaslik.Text = baslik;
        pnlSerit.Appearance.BackColor = renk;

        picIkon.Image = Gorunum.SvgResim(svg, 72, renk);

        lblMesaj.Text = mesaj;
        // Width is held at the label's width with unlimited height so word wrapping decides the
        // height; a measured 110 gives 118, while short text keeps the 80 minimum.
        var olcu = TextRenderer.MeasureText(mesaj, lblMesaj.Appearance.Font,
            new Size(lblMesaj.Width, int.MaxValue), TextFormatFlags.WordBreak);
        lblMesaj.Height = Math.Max(80, olcu.Height + 8);

        // With the label at top 100 and height 80 its bottom is 180, so buttons sit at 214; taller
        // text pushes them down.
        var altY = Math.Max(210, lblMesaj.Bottom + 34);
        var soru = tur == MesajTuru.Soru;
        btnHayir.Visible = btnEvet.Visible = soru;
        btnTamam.Visible = !soru;
        foreach (var buton in new[] { btnHayir, btnEvet, btnTamam })
            buton.Top = altY;
        if (soru)
        {
            btnHayir.Click += (_, _) => { DialogResult = DialogResult.No; Close(); };
            btnEvet.Click += (_, _) => { DialogResult = DialogResult.Yes; Close(); };
            // Escape maps to Hayır, so dismissing a question counts as No.
            CancelButton = btnHayir;
        }
        else
        {
            Gorunum.Boya(btnTamam, renk, btnTamam.Appearance.Font);
            btnTamam.Click += (_, _) => { DialogResult = DialogResult.OK; Close(); };
            CancelButton = btnTamam;
        }
        // Height is button top plus the shared 96 button height plus a 24 margin, e.g. 214 + 96 +
        // 24 = 334.
        ClientSize = new Size(ClientSize.Width, altY + btnTamam.Height + 24);
    }
}
