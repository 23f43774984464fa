/*
 * A twelve-key touch numpad: buttons sit in a 3-column, 4-row grid, and each click raises
 * TusaBasildi with that button's Text. The static Uygula turns such a key text into the new input
 * string, so event values can be fed straight into it. The delete key uses the Sil text for both
 * jobs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WelbeVan.Forms;

// 12 tuşlu numpad — üretim terminalleri için dokunmatik giriş. Tuş basımında yalnızca butonun
// yazılı metni (Text) TusaBasildi olayıyla gönderilir.
public sealed class NumpadPaneli : XtraUserControl
{
    /// <summary>
    /// Shared by the delete button's text and Uygula's comparison, so the two stay matched.
    /// </summary>
    public const string Sil = "⌫";

    private IContainer? components;
    private SimpleButton btn7 = null!;
    private SimpleButton btn8 = null!;
    private SimpleButton btn9 = null!;
    private SimpleButton btn4 = null!;
    private SimpleButton btn5 = null!;
    private SimpleButton btn6 = null!;
    private SimpleButton btn1 = null!;
    private SimpleButton btn2 = null!;
    private SimpleButton btn3 = null!;
    private SimpleButton btnNokta = null!;
    private SimpleButton btn0 = null!;
    private SimpleButton btnSil = null!;

    public event Action<string>? TusaBasildi;

    private bool _ondalikVar = true;

    public NumpadPaneli()
    {
        InitializeComponent();
        Gorunum.TasarimiUygula(this);
        // Runs after InitializeComponent so all twelve buttons are already in Controls; Text is
        // read at click time.
        foreach (var btn in Controls.OfType<SimpleButton>())
        {
            btn.Click += (s, _) => TusaBasildi?.Invoke(((SimpleButton)s!).Text);
        }
    }

    // Ondalık istemeyen ekranlar için nokta butonu Visible üzerinden gizlenir.
    public NumpadPaneli(bool ondalikVar) : this()
    {
        OndalikVar = ondalikVar;
    }

    [DefaultValue(true)]
    public bool OndalikVar
    {
        get => _ondalikVar;
        // Hiding the dot only stops its clicks; Uygula still accepts "." if it is passed in.
        set => btnNokta.Visible = _ondalikVar = value;
    }

    // Basılan tuşu mevcut metne uygular; saf/statik olduğundan arayüzden bağımsız test edilebilir.
    public static string Uygula(string metin, string tus)
    {
        // Delete is checked first so it still works at the 10-character cap; "" stays "".
        if (tus == Sil)
        {
            return metin.Length > 0 ? metin[..^1] : "";
        }
        if (tus == "." && metin.Contains('.')) return metin;
        // Example: "12.5" plus "." stays "12.5", and a 10-character value ignores "7".
        if (metin.Length >= 10) return metin;
        // A leading dot becomes "0.".
        if (tus == "." && metin.Length == 0) return "0.";
        return metin + tus;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Columns step 108 and rows step 86 (size plus an 8 gap), so the last key ends at 316×336, the
    /// control's Size.
    /// </summary>
    private static void TusHazirla(SimpleButton btn, string ad, string metin, int x, int y, int tabIndex, Color renk)
    {
        btn.Appearance.BackColor = renk;
        btn.Appearance.Font = new Font("Segoe UI", 22f, FontStyle.Bold);
        btn.Appearance.ForeColor = Color.White;
        btn.Appearance.Options.UseBackColor = true;
        btn.Appearance.Options.UseFont = true;
        btn.Appearance.Options.UseForeColor = true;
        btn.Location = new Point(x, y);
        btn.Name = ad;
        btn.Size = new Size(100, 78);
        btn.Text = metin;
        btn.AllowFocus = false;
        btn.TabIndex = tabIndex;
    }

    private void InitializeComponent()
    {
        btn7 = new SimpleButton();
        btn8 = new SimpleButton();
        btn9 = new SimpleButton();
        btn4 = new SimpleButton();
        btn5 = new SimpleButton();
        btn6 = new SimpleButton();
        btn1 = new SimpleButton();
        btn2 = new SimpleButton();
        btn3 = new SimpleButton();
        btnNokta = new SimpleButton();
        btn0 = new SimpleButton();
        btnSil = new SimpleButton();
        SuspendLayout();

        var tusRengi = Color.FromArgb(100, 149, 237);
        var silRengi = Color.FromArgb(188, 143, 143);

        TusHazirla(btn7, "btn7", "7", 0, 0, 0, tusRengi);
        TusHazirla(btn8, "btn8", "8", 108, 0, 1, tusRengi);
        TusHazirla(btn9, "btn9", "9", 216, 0, 2, tusRengi);
        TusHazirla(btn4, "btn4", "4", 0, 86, 3, tusRengi);
        TusHazirla(btn5, "btn5", "5", 108, 86, 4, tusRengi);
        TusHazirla(btn6, "btn6", "6", 216, 86, 5, tusRengi);
        TusHazirla(btn1, "btn1", "1", 0, 172, 6, tusRengi);
        TusHazirla(btn2, "btn2", "2", 108, 172, 7, tusRengi);
        TusHazirla(btn3, "btn3", "3", 216, 172, 8, tusRengi);
        TusHazirla(btnNokta, "btnNokta", ".", 0, 258, 9, tusRengi);
        TusHazirla(btn0, "btn0", "0", 108, 258, 10, tusRengi);
        TusHazirla(btnSil, "btnSil", Sil, 216, 258, 11, silRengi);

        Controls.Add(btn7);
        Controls.Add(btn8);
        Controls.Add(btn9);
        Controls.Add(btn4);
        Controls.Add(btn5);
        Controls.Add(btn6);
        Controls.Add(btn1);
        Controls.Add(btn2);
        Controls.Add(btn3);
        Controls.Add(btnNokta);
        Controls.Add(btn0);
        Controls.Add(btnSil);
        AutoScaleMode = AutoScaleMode.Inherit;
        Name = "NumpadPaneli";
        Size = new Size(316, 336);
        ResumeLayout(false);
        PerformLayout();
    }
}
