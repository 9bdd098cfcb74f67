// Stand-in for the outside grid and export library that HomeController imports: the grid model that
// ConvertGridObject binds, and exporters that write the grid's columns over the data to the current
// HTTP response as an .xlsx or .docx (DocumentFormat.OpenXml) or a .pdf (iTextSharp) attachment.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using DocumentFormat.OpenXml.Packaging;
using Syncfusion.JavaScript.Models;
using S = DocumentFormat.OpenXml.Spreadsheet;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Syncfusion.XlsIO
{
    public enum ExcelVersion { Excel2010 }
}

namespace Syncfusion.JavaScript.Models
{
    public class GridProperties
    {
        public List<Column> Columns { get; set; }
    }

    public class Column
    {
        public string Field { get; set; }
        public string HeaderText { get; set; }
    }
}

namespace Syncfusion.EJ.Export
{
    static class GridTable
    {
        // The header texts (a column without one shows its field), then each item's value of every column's field.
        public static List<string[]> Rows(GridProperties grid, IEnumerable data)
        {
            var rows = new List<string[]> { grid.Columns.Select(c => string.IsNullOrEmpty(c.HeaderText) ? c.Field : c.HeaderText).ToArray() };
            foreach (object item in data)
                rows.Add(grid.Columns.Select(c => Convert.ToString(item.GetType().GetProperty(c.Field).GetValue(item, null))).ToArray());
            return rows;
        }

        public static void Send(MemoryStream stream, string fileName, string contentType)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.ContentType = contentType;
            response.AddHeader("Content-Disposition", "attachment; filename=" + fileName);
            response.BinaryWrite(stream.ToArray());
        }
    }

    public class ExcelExport
    {
        /// <summary>
        /// Unlike the Syncfusion exporter, this stub ignores version, hiddenColumns,
        /// templateColumns and theme, and writes every column as plain text cells in a single
        /// sheet.
        /// </summary>
        public void Export(GridProperties grid, IEnumerable data, string fileName, Syncfusion.XlsIO.ExcelVersion version, bool hiddenColumns, bool templateColumns, string theme)
        {
            var stream = new MemoryStream();
            using (var document = SpreadsheetDocument.Create(stream, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbook = document.AddWorkbookPart();
                WorksheetPart sheet = workbook.AddNewPart<WorksheetPart>();
                sheet.Worksheet = new S.Worksheet(new S.SheetData(GridTable.Rows(grid, data).Select(row =>
                    new S.Row(row.Select(value => new S.Cell(new S.InlineString(new S.Text(value))) { DataType = S.CellValues.InlineString })))));
                workbook.Workbook = new S.Workbook(new S.Sheets(new S.Sheet { Id = workbook.GetIdOfPart(sheet), SheetId = 1, Name = "Sheet1" }));
            }
            GridTable.Send(stream, fileName, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
        }
    }

    public class WordExport
    {
        /// <summary>
        /// As in the Excel stub, hiddenColumns, templateColumns and theme go unused here, while the
        /// Syncfusion exporter applies them.
        /// </summary>
        public void Export(GridProperties grid, IEnumerable data, string fileName, bool hiddenColumns, bool templateColumns, string theme)
        {
            var stream = new MemoryStream();
            using (var document = WordprocessingDocument.Create(stream, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                var border = new W.TableBorders(new W.TopBorder(), new W.BottomBorder(), new W.LeftBorder(), new W.RightBorder(), new W.InsideHorizontalBorder(), new W.InsideVerticalBorder());
                foreach (W.BorderType side in border) side.Val = W.BorderValues.Single;
                var table = new W.Table(new W.TableProperties(border));
                table.Append(GridTable.Rows(grid, data).Select(row => new W.TableRow(row.Select(value => new W.TableCell(new W.Paragraph(new W.Run(new W.Text(value))))))));
                document.AddMainDocumentPart().Document = new W.Document(new W.Body(table));
            }
            GridTable.Send(stream, fileName, "application/vnd.openxmlformats-officedocument.wordprocessingml.document");
        }
    }

    public class PdfExport
    {
        /// <summary>
        /// This stub also ignores hiddenColumns, templateColumns and theme, which the Syncfusion
        /// exporter applies.
        /// </summary>
        public void Export(GridProperties grid, IEnumerable data, string fileName, bool hiddenColumns, bool templateColumns, string theme)
        {
            var stream = new MemoryStream();
            var document = new iTextSharp.text.Document();
            iTextSharp.text.pdf.PdfWriter.GetInstance(document, stream);
            document.Open();
            var table = new iTextSharp.text.pdf.PdfPTable(grid.Columns.Count) { HeaderRows = 1 };
            foreach (string value in GridTable.Rows(grid, data).SelectMany(row => row))
                table.AddCell(value);
            document.Add(table);
            document.Close();
            GridTable.Send(stream, fileName, "application/pdf");
        }
    }
}
