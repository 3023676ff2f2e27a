// Stand-in for Microsoft Excel's COM interop assembly, which is not served here. It holds only the
// interfaces and enums that CSaveContactsExcel calls, with no behaviour, so that the program
// compiles; on Windows the real Excel object is created through COM and does the work.
namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        bool Visible { get; set; }
        Workbooks Workbooks { get; }
    }

    public interface Workbooks
    {
        Workbook Add(object Template);
    }

    public interface Workbook
    {
        Sheets Sheets { get; }
    }

    public interface Sheets
    {
        object this[object Index] { get; }
    }

    public interface Worksheet
    {
        bool DisplayRightToLeft { get; set; }
        Range Cells { get; }
        Range Range { get; }
        Range get_Range(object Cell1, object Cell2);
    }

    public interface Range
    {
        dynamic this[object RowIndex, object ColumnIndex] { get; set; }
        Range Cells { get; }
        Font Font { get; }
        Borders Borders { get; }
        object NumberFormat { get; set; }
        object Value2 { get; set; }
        object HorizontalAlignment { get; set; }
        object VerticalAlignment { get; set; }
    }

    public interface Font
    {
        object Size { get; set; }
        object Bold { get; set; }
    }

    public interface Borders
    {
        object LineStyle { get; set; }
    }

    public enum XlSheetType { xlWorksheet }

    public enum XlHAlign { xlHAlignCenter, xlHAlignRight }

    public enum XlVAlign { xlVAlignCenter }

    public enum XlLineStyle { xlContinuous }
}
