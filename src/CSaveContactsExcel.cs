/*
 * Exports the rows of a DataGridView into a new, visible Excel workbook through COM interop, using
 * a right-to-left sheet with a styled header row and one bordered row per grid row. SaveContacts
 * holds all the logic and keeps no state between calls, so each call starts a fresh Excel instance
 * and workbook. It fills the nine headers first, then the data. Any failure along the way is
 * reported in a message box rather than thrown to the caller.
 */
using Excel = Microsoft.Office.Interop.Excel;
using System;
using System.Windows.Forms;
namespace FentaTec
{
    public static class CSaveContactsExcel
    {
        public static void SaveContacts(DataGridView oDataGrid1)
        {
            try
            {
                // Excel is created late-bound from its class id and cast with "as". If the object
                // is not an Excel.Application, oXL is null, and the next line throws into the
                // catch block below.
                Excel.Application oXL = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("{00024500-0000-0000-C000-000000000046}"))) as Excel.Application;
                // Adding a workbook from a worksheet template gives a book with a single sheet,
                // which the next line fetches.
                Excel.Workbook oWB = oXL.Workbooks.Add(Excel.XlSheetType.xlWorksheet);

                // Excel sheet collections are 1-based, so index 1 is the first sheet.
                Excel.Worksheet oSheet = (Excel.Worksheet)oWB.Sheets[1];

                // Excel is made visible before any cells are written, so the user watches the
                // sheet fill. The workbook is left open in that window and not saved here.
                oXL.Visible = true;
                // In a right-to-left sheet, column A shows at the right edge, so the row number
                // comes first when read from the right.
                oSheet.DisplayRightToLeft = true;

                oSheet.Cells[1, 9] = "کد پروفایل علمی - تجربه ی مربی";    // درج تیتر در سلول
                oSheet.Range["I1", "I1"].Font.Size = 12;    // اندازه فونت تیتر 
                oSheet.Range["I1", "I1"].Font.Bold = true;  // پررنگ کردن تیتر 
                oSheet.Range["I1", "I1"].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter; 

                oSheet.Cells[1, 8] = "نام مربی";    // درج تیتر در سلول
                oSheet.Range["H1", "H1"].Font.Size = 12;    // اندازه فونت تیتر 
                oSheet.Range["H1", "H1"].Font.Bold = true;  // پررنگ کردن تیتر 
                oSheet.Range["H1", "H1"].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter; 

                oSheet.Cells[1, 7] = "نام کاربری ورود";    // درج تیتر در سلول
                oSheet.Range["G1", "G1"].Font.Size = 12;    // اندازه فونت تیتر 
                oSheet.Range["G1", "G1"].Font.Bold = true;  // پررنگ کردن تیتر 
                oSheet.Range["G1", "G1"].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter; 

                oSheet.Cells[1, 6] = "حداقل مبلغ سفارش";    // درج تیتر در سلول
                oSheet.Range["F1", "F1"].Font.Size = 12;    // اندازه فونت تیتر 
                oSheet.Range["F1", "F1"].Font.Bold = true;  // پررنگ کردن تیتر 
                oSheet.Range["F1", "F1"].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                oSheet.Cells[1, 5] = "پیش پرداخت برای هر دیدار";    // درج تیتر در سلول
                oSheet.Range["E1", "E1"].Font.Size = 12;    // اندازه فونت تیتر 
                oSheet.Range["E1", "E1"].Font.Bold = true;  // پررنگ کردن تیتر 
                oSheet.Range["E1", "E1"].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                oSheet.Cells[1, 4] = "رمز عبور";    // درج تیتر در سلول
                oSheet.Range["D1", "D1"].Font.Size = 12;    // اندازه فونت تیتر 
                oSheet.Range["D1", "D1"].Font.Bold = true;  // پررنگ کردن تیتر 
                oSheet.Range["D1", "D1"].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                oSheet.Cells[1, 3] = "تعداد مشتریان";    // درج تیتر در سلول
                oSheet.Range["C1", "C1"].Font.Size = 12;    // اندازه فونت تیتر 
                oSheet.Range["C1", "C1"].Font.Bold = true;  // پررنگ کردن تیتر 
                oSheet.Range["C1", "C1"].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                oSheet.Cells[1, 2] = "شناسه مربی";    // درج تیتر در سلول
                oSheet.Range["B1", "B1"].Font.Size = 12;    // اندازه فونت تیتر 
                oSheet.Range["B1", "B1"].Font.Bold = true;  // پررنگ کردن تیتر 
                oSheet.Range["B1", "B1"].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                oSheet.Cells[1, 1] = "شماره";    // درج تیتر در سلول
                oSheet.Range["A1", "A1"].Font.Size = 12;    // اندازه فونت تیتر 
                oSheet.Range["A1", "A1"].Font.Bold = true;  // پررنگ کردن تیتر 
                oSheet.Range["A1", "A1"].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                // The loop runs i from 1 to RowCount inclusive. Grid row i - 1 goes to sheet row i
                // + 1, below the header. For example, i = 1 writes grid row 0 into row 2. An empty
                // grid skips the loop and leaves only the headers.
                for (int i = 1; i < oDataGrid1.RowCount + 1; i++)
                {
                    // Each cell is styled by itself as a one-cell range. The same local is reused
                    // for every column of the row.
                    Excel.Range oRange = oSheet.get_Range("I" + (i + 1).ToString(), "I" + (i + 1).ToString());
                    // Text format is set before Value2 is assigned, so Excel keeps the value as
                    // typed instead of converting it, for example dropping leading zeros. Only
                    // columns I, G and D get this format.
                    oRange.NumberFormat = "@";
                    oRange.Value2 = oDataGrid1.Rows[i - 1].Cells[8].Value;
                    oRange.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                    oRange.Font.Size = 10;
                    oRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                    oRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                    oRange = oSheet.get_Range("H" + (i + 1).ToString(), "H" + (i + 1).ToString());
                    // Columns H, F, E, C and B have no text format, so Excel may read their values
                    // as numbers or dates.
                    oRange.Value2 = (oDataGrid1.Rows[i - 1].Cells[7].Value);
                    oRange.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                    oRange.Font.Size = 10;
                    oRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                    oRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                    oRange = oSheet.get_Range("G" + (i + 1).ToString(), "G" + (i + 1).ToString());
                    oRange.NumberFormat = "@";
                    oRange.Value2 = (oDataGrid1.Rows[i - 1].Cells[6].Value);
                    oRange.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                    oRange.Font.Size = 10;
                    oRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                    oRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                    oRange = oSheet.get_Range("F" + (i + 1).ToString(), "F" + (i + 1).ToString());
                    oRange.Value2 = (oDataGrid1.Rows[i - 1].Cells[5].Value);
                    oRange.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                    oRange.Font.Size = 10;
                    oRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                    oRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                    oRange = oSheet.get_Range("E" + (i + 1).ToString(), "E" + (i + 1).ToString());
                    oRange.Value2 = (oDataGrid1.Rows[i - 1].Cells[4].Value);
                    oRange.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                    oRange.Font.Size = 10;
                    oRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                    oRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                    oRange = oSheet.get_Range("D" + (i + 1).ToString(), "D" + (i + 1).ToString());
                    // Column D, taken from grid cell 3, is forced to text in the same way.
                    oRange.NumberFormat = "@";
                    oRange.Value2 = (oDataGrid1.Rows[i - 1].Cells[3].Value);
                    oRange.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                    oRange.Font.Size = 10;
                    oRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                    oRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                    oRange = oSheet.get_Range("C" + (i + 1).ToString(), "C" + (i + 1).ToString());
                    oRange.Value2 = (oDataGrid1.Rows[i - 1].Cells[2].Value);
                    oRange.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                    oRange.Font.Size = 10;
                    oRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                    oRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                    oRange = oSheet.get_Range("B" + (i + 1).ToString(), "B" + (i + 1).ToString());
                    oRange.Value2 = (oDataGrid1.Rows[i - 1].Cells[1].Value);
                    oRange.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                    oRange.Font.Size = 10;
                    oRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                    oRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                    oRange = oSheet.get_Range("A" + (i + 1).ToString(), "A" + (i + 1).ToString());
                    // Column A gets the row number rather than a grid value, so the first data row
                    // shows 1.
                    oRange.Value2 = Convert.ToString(i);
                    oRange.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                    oRange.Font.Size = 10;
                    oRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                    oRange.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                }


            }
            catch (Exception objErrorExcel)
            {
                // String concatenation calls the exception's ToString, so the message includes the
                // type and stack trace. Any partly filled workbook stays open in the visible Excel
                // window.
                MessageBox.Show("Error occurs while exporting contacts to Excel:  " + objErrorExcel);
            }
        }
    }
}
