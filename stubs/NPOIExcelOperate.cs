// Small replacement of the maker's Md.Plugin library: writes a DataTable as an .xls workbook with
// NPOI, so no Excel program is needed.
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Md.Plugin
{
    public class NPOIExcelOperate
    {
        // 1 when a workbook can be made; NPOI makes it, so always.
        public int bHasSetUpExcel2() { return 1; }

        public bool bHasSetUpExcel() { return true; }

        public void SetExcelFromTableCOM(DataTable dt, string path, string sheetName, bool visible, bool header)
        {
            IWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(sheetName ?? "Sheet1");
            int r = 0;
            if (header)
            {
                IRow row = sheet.CreateRow(r++);
                for (int c = 0; c < dt.Columns.Count; c++) row.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
            }
            foreach (DataRow dr in dt.Rows)
            {
                IRow row = sheet.CreateRow(r++);
                for (int c = 0; c < dt.Columns.Count; c++) row.CreateCell(c).SetCellValue(dr[c].ToString());
            }
            using (FileStream fs = new FileStream(path, FileMode.Create)) book.Write(fs);
        }
    }
}
