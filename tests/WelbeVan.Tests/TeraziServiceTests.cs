/*
 * Checks how TeraziService turns scale lines into kilograms and decides stability. The first
 * theory covers flagged lines in either case, grams divided by 1000, a comma decimal, and lines
 * that yield null. The second feeds alternating readings for 1.3 s and expects stability only when
 * the swing stays within the 5 g tolerance. With StabilBekle off, even a US line counts as stable.
 */
using System.Diagnostics;
using System.Globalization;
using WelbeVan.Models;
using WelbeVan.Services;

namespace WelbeVan.Tests;

public class TeraziServiceTests
{
    [Theory]
    [InlineData("ST,GS,+   12.340kg", "12.340", true)]
    [InlineData("US,GS,+   12.345kg", "12.345", false)]
    [InlineData("st,nt,-    0.500kg", "-0.5", true)]
    [InlineData("1234.5 g", "1.2345", false)]   // bayraksız ilk okuma: pencere dolmadı
    [InlineData("12,340", "12.34", false)]
    [InlineData("ST,GS,+  1.234 lb", null, false)]
    [InlineData("OL", null, false)]
    public void Satir_cozulur(string satir, string? kg, bool stabil)
    {
        var okuma = new TeraziService(new TeraziConfig()).Coz(satir);
        if (kg is null) { Assert.Null(okuma); return; }
        Assert.Equal(decimal.Parse(kg, CultureInfo.InvariantCulture), okuma!.Kg);
        Assert.Equal(stabil, okuma.Stabil);
    }

    [Theory]
    [InlineData(3, true)]
    [InlineData(20, false)]
    public void Bayraksiz_okuma_pencerede_tolerans_icindeyse_stabil(int salinimGram, bool beklenen)
    {
        var terazi = new TeraziService(new TeraziConfig { StabilSureMs = 1000, StabilToleransGram = 5 });
        TeraziOkuma? son = null;
        var sure = Stopwatch.StartNew();
        for (var i = 0; sure.ElapsedMilliseconds < 1300; i++, Thread.Sleep(5))
            son = terazi.Coz($"{12340 + i % 2 * salinimGram} g");
        Assert.Equal(beklenen, son!.Stabil);

        Assert.True(new TeraziService(new TeraziConfig { StabilBekle = false }).Coz("US 1.0kg")!.Stabil);
    }
}
