// Text helpers: messages, traditional-Chinese output and the CAD program's feature names.
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Interop.Office.Core
{
    internal static class StringOperate
    {
        /// <summary>
        /// Shows a plain message box with no caption and waits until the user closes it.
        /// </summary>
        internal static void Alert(string message)
        {
            MessageBox.Show(message);
        }

        /// <summary>
        /// Only the Taiwan, Hong Kong and Macau UI cultures count as traditional Chinese.
        /// </summary>
        static bool Traditional
        {
            get
            {
                string n = CultureInfo.CurrentUICulture.Name;
                return n == "zh-TW" || n == "zh-HK" || n == "zh-MO";
            }
        }

        internal static string Big5Convert(string s)
        {
            // Outside those cultures the input string is returned as it is.
            return Traditional ? Strings.StrConv(s, VbStrConv.TraditionalChinese, 0x0804) : s;
        }

        internal static DataTable Big5Convert(DataTable dt)
        {
            if (!Traditional) return dt;
            // The table is converted in place and the same table is returned; cells holding other
            // types are left alone.
            foreach (DataRow dr in dt.Rows)
                for (int i = 0; i < dt.Columns.Count; i++)
                    if (dr[i] is string) dr[i] = Big5Convert((string)dr[i]);
            return dt;
        }

        // Feature names as the running CAD program names them: unchanged for Chinese, English else.
        static readonly Dictionary<string, string> English = new Dictionary<string, string>
        {
            { "*等轴测", "*Isometric" }, { "图纸格式", "Sheet Format" }, { "基准轴", "Axis" }, { "扫描", "Sweep" },
            { "拉伸", "Boss-Extrude" }, { "曲线", "Curve" }, { "草图", "Sketch" }, { "前视基准面", "Front Plane" },
        };

        internal static string CEN(string name)
        {
            // Any Chinese UI, simplified or traditional, keeps the Chinese names.
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh") return name;
            // A prefix match keeps any suffix, so 基准轴1 becomes Axis1 and 草图1 becomes Sketch1.
            foreach (KeyValuePair<string, string> p in English)
                if (name.StartsWith(p.Key)) return p.Value + name.Substring(p.Key.Length);
            // Names without a known prefix pass through unchanged, including names already in
            // English.
            return name;
        }
    }
}
