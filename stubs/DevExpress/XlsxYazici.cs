// Writes a grid's rows to a real .xlsx file (GridView.ExportToXlsx) through the
// DocumentFormat.OpenXml package; numbers and dates stay numbers.
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace DevExpress.XtraGrid;

internal static class XlsxYazici
{
    internal static void Yaz(string yol, IEnumerable<object?[]> satirlar)
    {
        using var belge = SpreadsheetDocument.Create(yol, SpreadsheetDocumentType.Workbook);
        var kitap = belge.AddWorkbookPart();
        kitap.Workbook = new Workbook();
        // Stil 1: tarih (14 = d.mm.yyyy), 2: ondalıklı sayı (4 = #,##0.00).
        var stiller = kitap.AddNewPart<WorkbookStylesPart>();
        stiller.Stylesheet = new Stylesheet(
            new Fonts(new DocumentFormat.OpenXml.Spreadsheet.Font()), new Fills(new Fill(new PatternFill { PatternType = PatternValues.None }), new Fill(new PatternFill { PatternType = PatternValues.Gray125 })),
            new Borders(new Border()),
            new CellFormats(new CellFormat(), new CellFormat { NumberFormatId = 14, ApplyNumberFormat = true }, new CellFormat { NumberFormatId = 4, ApplyNumberFormat = true }));
        var sayfa = kitap.AddNewPart<WorksheetPart>();
        var veri = new SheetData();
        foreach (var satir in satirlar)
            veri.AppendChild(new Row(satir.Select(Hucre)));
        sayfa.Worksheet = new Worksheet(veri);
        kitap.Workbook.AppendChild(new Sheets(new Sheet { Id = kitap.GetIdOfPart(sayfa), SheetId = 1, Name = "Sayfa1" }));
        kitap.Workbook.Save();
    }

    private static Cell Hucre(object? deger) => deger switch
    {
        DateTime t => new Cell { CellValue = new CellValue(t.ToOADate().ToString(System.Globalization.CultureInfo.InvariantCulture)), StyleIndex = 1 },
        decimal or double or float => new Cell { CellValue = new CellValue(Convert.ToString(deger, System.Globalization.CultureInfo.InvariantCulture)), DataType = CellValues.Number, StyleIndex = 2 },
        int or long or short or byte => new Cell { CellValue = new CellValue(Convert.ToString(deger, System.Globalization.CultureInfo.InvariantCulture)), DataType = CellValues.Number },
        _ => new Cell { InlineString = new InlineString(new Text(Convert.ToString(deger) ?? "")), DataType = CellValues.InlineString }
    };
}
