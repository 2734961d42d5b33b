/*
 * Moves gear-pair design data between the shared Trans state and the outside world. gOpenDoc loads
 * Trans and the two material records from a text file with one value per line. gOutputText writes
 * a text report of Trans. InputExcel builds a 17-row parameter table for one gear, copies it into
 * the active SolidWorks document's custom properties and, on request, embeds it as an Excel sheet
 * together with the report. The event handlers keep form and Trans in step: selection handlers
 * parse a control, store it and call CalculateParameter, while key-up handlers only store the
 * parsed value or restore the old text. UpdateGeometry and UpdateDimensions copy values back into
 * the text boxes, with the gear buttons deciding which gear is shown.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Md.Plugin;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System.Diagnostics;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using System.IO;
//WordprocessingML
using NPOI.XWPF.UserModel;  
using NPOI.OpenXmlFormats.Dml.WordProcessing;
using NPOI.OpenXmlFormats.Dml;
using NPOI.OpenXmlFormats.Dml.Diagram;
using NPOI.OpenXmlFormats.Dml.Chart;
using Interop.Office.Core;
using System.Data;
using System.Security.AccessControl;

namespace Interop.Office.Core
{
    /// <summary>
    /// 渐开线圆柱齿轮专家系统界面类
    /// </summary>
    internal partial class GearExpertForm : Form
    {
        /// <summary>
        /// 打开齿轮参数文件
        /// </summary>
        /// <param name="sFilePath"></param>
        private void gOpenDoc(string sFilePath)
        {
            // The reader is created before the try, so a missing or locked file throws here with
            // nothing to close.
            System.IO.StreamReader sr = new System.IO.StreamReader(sFilePath);
            try
            {
            // Values are read by position, one per line, using the current culture's number
            // format, so adding or removing a line shifts every later field. If the file ends
            // early, ReadLine returns null and Convert turns null into 0 or false, so the missing
            // trailing fields load as zeros. A line that does not parse throws FormatException
            // after the earlier fields have already been assigned.
            Trans.M  = Convert.ToDouble(sr.ReadLine()) ;
            Trans.i  = Convert.ToDouble(sr.ReadLine()) ;
            Trans.Z1 = Convert.ToDouble(sr.ReadLine()) ;

            Trans.Z2 = Convert.ToDouble(sr.ReadLine()) ;
            Trans.A  = Convert.ToDouble(sr.ReadLine()) ;
            Trans.B  = Convert.ToDouble(sr.ReadLine()) ;
            Trans.Aw = Convert.ToDouble(sr.ReadLine()) ;

            Trans.Hc = Convert.ToDouble(sr.ReadLine()) ;
            Trans.C  = Convert.ToDouble(sr.ReadLine()) ;
            Trans.Pfp= Convert.ToDouble(sr.ReadLine()) ;
            Trans.B1 = Convert.ToDouble(sr.ReadLine()) ;

            Trans.B2    = Convert.ToDouble(sr.ReadLine()) ;
            // Boolean lines must read True or False, in any letter case.
            Trans.b_WorU= Convert.ToBoolean(sr.ReadLine()) ;
            Trans.b_XorB= Convert.ToBoolean(sr.ReadLine()) ;
            Trans.P1    = Convert.ToDouble(sr.ReadLine()) ;

            Trans.N1    = Convert.ToDouble(sr.ReadLine()) ;
            Trans.Mk1   = Convert.ToDouble(sr.ReadLine()) ;
            Trans.bPlanet=Convert.ToBoolean(sr.ReadLine()) ;
            // Int16 fields reject fractional text such as 7.5 and values outside -32768..32767.
            Trans.Cons  = Convert.ToInt16(sr.ReadLine()) ;

            Trans.ConsFace = Convert.ToInt16(sr.ReadLine()) ;
            Trans.ConsMade = Convert.ToBoolean(sr.ReadLine()) ;
            // Dd and Du are stored as raw strings, so any text is accepted, and null is stored at
            // end of file.
            Trans.Dd       = sr.ReadLine() ;
            Trans.Du       = sr.ReadLine() ;

            Trans.E    = Convert.ToSingle(sr.ReadLine()) ;
            // Hc, i, Pfp, X1 and X2 each appear twice in the sequence; the later line is the value
            // left in Trans, but both lines must exist to keep later positions aligned.
            Trans.Hc   = Convert.ToDouble(sr.ReadLine()) ;
            Trans.i    = Convert.ToDouble(sr.ReadLine()) ;
            Trans.Ka   = Convert.ToDouble(sr.ReadLine()) ;

            Trans.KaFlag = Convert.ToInt16(sr.ReadLine()) ;
            Trans.KaValue= Convert.ToInt16(sr.ReadLine()) ;
            Trans.Kv   = Convert.ToDouble(sr.ReadLine()) ;
            // LoadType and xType accept only whole numbers from 0 to 255.
            Trans.LoadType = Convert.ToByte(sr.ReadLine()) ;

            Trans.Pfp = Convert.ToDouble(sr.ReadLine()) ;
            Trans.T1  = Convert.ToInt16(sr.ReadLine()) ;
            Trans.T2  = Convert.ToInt16(sr.ReadLine()) ;
            Trans.T3  = Convert.ToInt16(sr.ReadLine()) ;

            Trans.Type= Convert.ToBoolean(sr.ReadLine()) ;
            Trans.X   = Convert.ToDouble(sr.ReadLine()) ;
            Trans.X1  = Convert.ToDouble(sr.ReadLine()) ;
            Trans.X2  = Convert.ToDouble(sr.ReadLine()) ;

            Trans.X1  = Convert.ToDouble(sr.ReadLine()) ;
            Trans.X2  = Convert.ToDouble(sr.ReadLine()) ;
            Trans.xType = Convert.ToByte(sr.ReadLine()) ;
            //材料参数：行数、接触极限、弯曲极限
            GearDefinition.gMat1.Row = Convert.ToInt16(sr.ReadLine());
            GearDefinition.gMat1.Hlimt = Convert.ToDouble(sr.ReadLine());
            GearDefinition.gMat1.Flimt = Convert.ToDouble(sr.ReadLine());

            GearDefinition.gMat2.Row = Convert.ToInt16(sr.ReadLine());
            GearDefinition.gMat2.Hlimt = Convert.ToDouble(sr.ReadLine());
            GearDefinition.gMat2.Flimt = Convert.ToDouble(sr.ReadLine());
            }
            finally
            {
                // The file is closed also when a line does not parse.
                sr.Close();
            }
        }
        /// <summary>
        /// 输出计算结果文档
        /// </summary>
        /// <param name="sFilePath"></param>
        private void gOutputText(string sFilePath)
        {
            //输出计算结果

            System.Text.StringBuilder _GearSB = new StringBuilder();
            // The report is built in memory and written in one step at the end, so a failure while
            // formatting leaves the target file untouched.
            _GearSB.AppendLine("渐开线圆柱齿轮传动设计报告");
            _GearSB.AppendLine("");
            _GearSB.AppendLine("  一、设计参数" );
            // Each value is rounded to three decimals and joined with current-culture formatting,
            // e.g. 12.34567 prints as 12.346.
            _GearSB.AppendLine("传递功率:             " + Math.Round(Trans.P1, 3));
            _GearSB.AppendLine("传递转矩:             " + Math.Round(Trans.Mk1, 3));
            _GearSB.AppendLine("齿轮1转速n1:          " + Math.Round(Trans.N1, 3));
            _GearSB.AppendLine("齿轮2转速n2:          " + Math.Round(Trans.N2, 3));
            _GearSB.AppendLine("传动比i：             " + Math.Round(Trans.i, 3));
            _GearSB.AppendLine("");

            _GearSB.AppendLine("  二、齿轮副参数");
            _GearSB.AppendLine("法面模数mn:           " + Math.Round(Trans.M, 3));
            _GearSB.AppendLine("端面模数Mt:           " + Math.Round(Trans.G1.Mt, 3));
            _GearSB.AppendLine("法向压力角αn:        " + Math.Round(Trans.A, 3));
            _GearSB.AppendLine("螺旋角β:             " + Math.Round(Trans.B, 3));
            _GearSB.AppendLine("基圆柱螺旋角βb:      " + Math.Round(Trans.Bb, 3));
            _GearSB.AppendLine("啮合角αt':           " + Math.Round(Trans.Atw, 3));
            _GearSB.AppendLine("");
            _GearSB.AppendLine("齿轮1齿数Z1 :         " + Math.Round(Trans.Z1, 3));
            _GearSB.AppendLine("当量齿数Zv1:          " + Math.Round(Trans.G1.Zv, 3));
            _GearSB.AppendLine("齿轮1变位系数X1:      " + Math.Round(Trans.X1, 3));
            _GearSB.AppendLine("齿轮1齿宽B1:          " + Math.Round(Trans.B1, 3));
            _GearSB.AppendLine("齿轮1齿宽系数Φd1 :   " + Math.Round(Trans.Fd1, 3));
            _GearSB.AppendLine("");
            _GearSB.AppendLine("齿轮2齿数Z2 :         " + Math.Round(Trans.Z2, 3));
            _GearSB.AppendLine("当量齿数Zv2:          " + Math.Round(Trans.G2.Zv, 3));
            _GearSB.AppendLine("齿轮2变位系数X2:      " + Math.Round(Trans.X2, 3));
            _GearSB.AppendLine("齿轮2齿宽B2:          " + Math.Round(Trans.B2, 3));
            _GearSB.AppendLine("齿轮2齿宽系数Φd2 :   " + Math.Round(Trans.Fd2, 3));
            _GearSB.AppendLine("");
            _GearSB.AppendLine("总变位系数X:          " + Math.Round(Trans.X, 3));
            _GearSB.AppendLine("齿顶高系数ha*:        " + Math.Round(Trans.Hc, 3));
            _GearSB.AppendLine("齿顶间隙系数c*:       " + Math.Round(Trans.C, 3));
            _GearSB.AppendLine("齿数比u:              " + Math.Round(Trans.ia, 3));
            _GearSB.AppendLine("");
            _GearSB.AppendLine("实际中心距A :         " + Math.Round(Trans.Aw, 3));
            _GearSB.AppendLine("标准中心距A0:         " + Math.Round(Trans.Ag, 3));
            _GearSB.AppendLine("端面重合度εα:       " + Math.Round(Trans.Ea, 3));
            _GearSB.AppendLine("纵向重合度εβ:       " + Math.Round(Trans.Eb, 3));
            _GearSB.AppendLine("总重合度ε:           " + Math.Round(Trans.Er, 3));
            _GearSB.AppendLine("");
            // Diameters, root heights and chordal thicknesses are multiplied by 1000 before
            // rounding, while Ha, angles and W are printed as stored; e.g. Dn = 0.05 prints as 50.
            _GearSB.AppendLine("齿轮1分度圆直径d1:    " + Math.Round(Trans.G1.Dn * 1000, 3));
            _GearSB.AppendLine("齿轮1齿顶圆直径da1:   " + Math.Round(Trans.Da1 * 1000, 3));
            _GearSB.AppendLine("齿轮1齿根圆直径df1:   " + Math.Round(Trans.Df1 * 1000, 3));
            _GearSB.AppendLine("齿轮1齿顶高ha1:       " + Math.Round(Trans.Ha1, 3));
            _GearSB.AppendLine("齿轮1齿根高hf1:       " + Math.Round(Trans.Hf1 * 1000, 3));
            _GearSB.AppendLine("齿轮1全齿高h1:        " + Math.Round(Trans.Hf1 * 1000 + Trans.Ha1, 3));
            _GearSB.AppendLine("齿轮1齿顶压力角αat1: " + Math.Round(Trans.G1.Aat, 3));
            _GearSB.AppendLine("");
            _GearSB.AppendLine("齿轮2分度圆直径d2:    " + Math.Round(Trans.G2.Dn * 1000, 3));
            _GearSB.AppendLine("齿轮2齿顶圆直径da2:   " + Math.Round(Trans.Da2 * 1000, 3));
            _GearSB.AppendLine("齿轮2齿根圆直径df2:   " + Math.Round(Trans.Df2 * 1000, 3));
            _GearSB.AppendLine("齿轮2齿顶高ha2:       " + Math.Round(Trans.Ha2, 3));
            _GearSB.AppendLine("齿轮2齿根高hf2:       " + Math.Round(Trans.Hf2 * 1000, 3));
            _GearSB.AppendLine("齿轮2全齿高h2:        " + Math.Round(Trans.Hf2 * 1000 + Trans.Ha2, 3));
            _GearSB.AppendLine("齿轮2齿顶压力角αat2: " + Math.Round(Trans.G2.Aat, 3));
            _GearSB.AppendLine("");
            _GearSB.AppendLine("齿轮1分度圆弦齿厚sh1: " + Math.Round(Trans.G1.Sw * 1000, 3));
            _GearSB.AppendLine("齿轮1分度圆弦齿高hh1: " + Math.Round(Trans.G1.Hcn, 3));
            _GearSB.AppendLine("齿轮1固定弦齿厚sch1:  " + Math.Round(Trans.G1.Sc * 1000, 3));
            _GearSB.AppendLine("齿轮1固定弦齿高hch1:  " + Math.Round(Trans.G1.Hch, 3));
            // The span count k is printed without rounding.
            _GearSB.AppendLine("齿轮1公法线跨齿数K1:  " + Trans.G1.k);
            _GearSB.AppendLine("齿轮1公法线长度Wk1:   " + Math.Round(Trans.G1.W, 3));
            _GearSB.AppendLine("");
            _GearSB.AppendLine("齿轮2分度圆弦齿厚sh2: " + Math.Round(Trans.G2.Sw * 1000, 3));
            _GearSB.AppendLine("齿轮2分度圆弦齿高hh2: " + Math.Round(Trans.G2.Hcn, 3));
            _GearSB.AppendLine("齿轮2固定弦齿厚sch2:  " + Math.Round(Trans.G2.Sc * 1000, 3));
            _GearSB.AppendLine("齿轮2固定弦齿高hch2:  " + Math.Round(Trans.G2.Hch, 3));
            _GearSB.AppendLine("齿轮2公法线跨齿数K2:  " + Trans.G2.k);
            _GearSB.AppendLine("齿轮2公法线长度Wk2:   " + Math.Round(Trans.G2.W, 3));

            _GearSB.AppendLine("");
            _GearSB.AppendLine("  三、齿轮精度");
            // Accuracy grades and tooth-thickness deviations are printed exactly as loaded.
            _GearSB.AppendLine("第Ⅰ组精度JD1:        " + Trans.T1);
            _GearSB.AppendLine("第Ⅱ组精度JD2:        " + Trans.T2);
            _GearSB.AppendLine("第Ⅲ组精度JD3:        " + Trans.T3);
            _GearSB.AppendLine("齿厚上偏差:           " + Trans.Dd);
            _GearSB.AppendLine("齿厚下偏差:           " + Trans.Du);
            _GearSB.AppendLine("");

            // The date uses the current culture's short date format.
            _GearSB.AppendLine("生成日期：" + System.DateTime.Now.ToShortDateString());

            
            //把报告文本转换为大五
            System.IO.StreamWriter StreamW = new System.IO.StreamWriter(sFilePath);
            // new StreamWriter(path) overwrites any existing file and writes UTF-8.
            StreamW.Write(StringOperate.Big5Convert(_GearSB.ToString()));
            StreamW.Close();
        }
        /// <summary>
        /// 将齿轮参数输入到Excel表中
        /// </summary>
        /// <param name="G"></param>
        /// <returns></returns>
        private DataTable  InputExcel(Gear G,bool bInsertExcel,string swName)
        {
            // Three text columns hold name, symbol and value; the rows are filled in order through
            // the index j below.
            DataTable dt = new DataTable();
            //添加列名
            dt.Columns.Add(new DataColumn("参数", Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("代号", Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("数值", Type.GetType("System.String")));
            //添加行数
            for (int i = 0; i < 17; i++)
            {
                // 17 matches the rows filled below, indices 0 to 16. Adding a parameter needs a
                // larger count, or dt.Rows[j] throws.
                DataRow dr = dt.NewRow();
                dt.Rows.Add(dr);
            }


            //精度等级的输出
            string accuracyGrade = "";
            // When all three accuracy groups match, the grade collapses to one number: T1=T2=T3=7
            // with Dd=F and Du=L gives 7-F-L, while T1=7 and T2=T3=8 gives 7-8-8-F-L.
            if (Trans.T1 == Trans.T2 && Trans.T1 == Trans.T3)
            {
                accuracyGrade = Trans.T1 + "-" + Trans.Dd + "-" + Trans.Du;
            }
            else
            {
                accuracyGrade = Trans.T1 + "-" + Trans.T2 + "-" + Trans.T3 + "-" + Trans.Dd + "-" + Trans.Du;
            }

            ///主动轮参数表格
            ///
            int j = 0;
            //
            dt.Rows[j][0] = "模数";
            dt.Rows[j][1] = "mn" ;
            dt.Rows[j][2] = Trans.M.ToString () ;
            j++;
            //
            dt.Rows[j][0] = "齿数" ;
            dt.Rows[j][1] = "z"    ;
            dt.Rows[j][2] = G.z.ToString () ;
            j++;

            dt.Rows[j][0] = "齿形角";
            dt.Rows[j][1] = "a"     ;
            dt.Rows[j][2] = Trans.A.ToString() ;
            j++;

            dt.Rows[j][0] = "齿顶高系数";
            dt.Rows[j][1] = "h"         ;
            dt.Rows[j][2] = Trans.Hc.ToString() ;
            j++;

            dt.Rows[j][0] = "螺旋角";
            dt.Rows[j][1] = "B"     ;
            dt.Rows[j][2] = Trans.B.ToString() ;
            j++;

            dt.Rows[j][0] = "螺旋方向";
            dt.Rows[j][1] = ""       ;
            //当螺旋角为0度的时候，采用直齿轮 
            if (Trans.B == 0d)
            {
                dt.Rows[j][2] = "直齿";
            }
            else if (Trans.Dir==false)
            {
                //外啮合
                if (G == Trans.G1 & !(Trans.Type))
                {
                    // Only gear 1 of an external pair (Type false) reaches this branch. Gear 2,
                    // and both gears of an internal pair, take the opposite label, so with Dir
                    // false an external pair reads 右旋/左旋 and an internal pair reads 左旋/左旋.
                    dt.Rows[j][2] = "右旋";
                }
                else
                {
                    dt.Rows[j][2] = "左旋";
                }
            }
            else if (Trans.Dir==true)
            {
                //外啮合
                if (G == Trans.G1 & !(Trans.Type))
                {
                    dt.Rows[j][2] = "左旋";
                }
                else
                {
                    dt.Rows[j][2] = "右旋";
                }
            }
            j++;
            //
            dt.Rows[j][0] = "径向变位系数";
            dt.Rows[j][1] = "xn" ;
            dt.Rows[j][2] = G.x.ToString() ;
            j++;
            //
            dt.Rows[j][0] = "公法线长度";
            dt.Rows[j][1] = "W"        ;
            dt.Rows[j][2] = G.W.ToString() ;
            j++;
            //
            dt.Rows[j][0] = "跨测齿数";
            dt.Rows[j][1] = "k"       ;
            dt.Rows[j][2] = G.k.ToString() ;
            j++;
            //
            dt.Rows[j][0] = "精度等级";
            dt.Rows[j][1] = ""       ;
            dt.Rows[j][2] = accuracyGrade ;
            j++;
            //
            dt.Rows[j][0] = "齿轮副中心距";
            dt.Rows[j][1] = "a"           ;
            dt.Rows[j][2] = Trans.Aw.ToString() ;
            j++;

            ///配对齿轮参数
            dt.Rows[j][0] = "配对齿轮";
            // This row and the next describe the mating gear; the drawing number value is left
            // empty.
            dt.Rows[j][1] = "图号"    ;
            dt.Rows[j][2] = "" ;
            j++;

            dt.Rows[j][0] = "" ;
            dt.Rows[j][1] = "齿数";
            // G is compared by reference with Trans.G1, so only that same Gear instance counts as
            // gear 1; any other instance is treated as gear 2.
            if (G == Trans.G1)
            {
                dt.Rows[j][2] = Trans.G2.z.ToString();
            }
            else
            {
                dt.Rows[j][2] = Trans.G1.z.ToString();
            }
            j++;
            ///
            ///
            dt.Rows[j][0] = "齿圈径向跳动公差";
            dt.Rows[j][1] = "Fr"              ;
            dt.Rows[j][2] = G.sFr.ToString() ;
            j++;
            //
            dt.Rows[j][0] = "齿廓总偏差";
            dt.Rows[j][1] = "Fα"        ;
            dt.Rows[j][2] = G.sFa.ToString() ;
            j++;
            //
            dt.Rows[j][0] = "齿距累积公差";
            dt.Rows[j][1] = "Fp"          ;
            dt.Rows[j][2] = G.sFp.ToString() ;
            j++;
            //
            dt.Rows[j][0] = "齿距极限偏差 ";
            dt.Rows[j][1] = "±fpt"        ;
            // This last row does not advance j; all 17 rows are now filled.
            dt.Rows[j][2] = G.sFpt.ToString();

            // The custom-property step runs whether or not bInsertExcel is set, and it uses the
            // table text before the Big5 conversion below.
            SolidWorks.Interop.sldworks.ModelDoc2  di = (SolidWorks.Interop.sldworks.ModelDoc2)swApp.ActiveDoc;

            //自定义参数表
            if (di != null)
            {
                string cName = "";
                object activeConfiguration = di.ConfigurationManager.ActiveConfiguration;
                if (activeConfiguration != null)
                {
                    cName = (activeConfiguration as SolidWorks.Interop.sldworks.Configuration).Name;
                }
                // An empty configuration name, used when none is active, addresses the
                // document-level custom properties.
                SolidWorks.Interop.sldworks.CustomPropertyManager CusProMgr =(SolidWorks.Interop.sldworks.CustomPropertyManager )di.Extension.get_CustomPropertyManager(cName);
                ///为图纸参数赋值
                foreach (DataRow RowDa in dt.Rows)
                {
                    string sTitle = RowDa[0].ToString();
                    // The two mating-gear rows carry their meaning in the symbol column, and one
                    // has an empty name, so they get explicit titles; every other property is
                    // titled by its row name, e.g. 齿形角.
                    if (RowDa[1].ToString().Trim () == "图号")
                    {
                        sTitle = "配对齿轮图号";
                    }
                    else if (RowDa[1].ToString().Trim () == "齿数")
                    {
                        sTitle = "配对齿轮齿数";
                    }
                    string content = RowDa[2].ToString();
                    // Deleting first lets Add2 replace an existing property of the same title
                    // instead of leaving the old value in place.
                    CusProMgr.Delete(sTitle);
                    int r = CusProMgr.Add2(sTitle, (int)swCustomInfoType_e.swCustomInfoText, content);
                }
            }
            if (bInsertExcel)
            {
                //将表格中的文字转化为大五的文字形式
                dt = StringOperate.Big5Convert(dt);
                //临时的XsL文件的存在地址
                String dz = ".xls";
                GetSystemPath gs = new GetSystemPath();
                // Using the tick count in the file name gives each call its own temp .xls file.
                String PathName = System.IO.Path.GetTempPath() + DateTime.Now.Ticks.ToString() + dz;
                //new 一个Excel的操作类
                NPOIExcelOperate ExcelOp = new NPOIExcelOperate();
                //定义Excel是否已经安装的判别函数
                int excelInstalled = ExcelOp.bHasSetUpExcel2();
                // bHasSetUpExcel2 is tried first, and bHasSetUpExcel only when it reports 0; Excel
                // found by either check lets the method continue.
                if (excelInstalled == 0)
                {
                    excelInstalled = ExcelOp.bHasSetUpExcel() ? 1 : 0;
                }
                if (excelInstalled == 0)
                {
                    //如果机器未安装Excel提示您没有安装E
                    StringOperate.Alert("您没有安装Excel软件，无法插入Excel参数表！");
                    // Returning null here, or on a write failure below, leaves the custom
                    // properties already written.
                    return null;
                }
                // Excel processes started after this moment minus 30 seconds are ended after
                // insertion: one started 10 s before this line is ended, one started a minute
                // before is kept.
                System.DateTime dTime = System.DateTime.Now - new TimeSpan( 0, 0, 30);
                try
                {
                    //将Excel参数表写入Excel中
                    ExcelOp.SetExcelFromTableCOM(dt, PathName, null, false, true);
                }
                catch (Exception e)
                {
                    StringOperate.Alert(e.Message);
                    return null;
                }
                // Embedding and the save/reopen need an open document; without one, only the temp
                // file is written and dt is still returned.
                if (di != null)
                {
                    //插入已经生成的Excel参数表
                    bool inserted = di.InsertObjectFromFile(PathName, false, 0, 0, 0);
                    //输出齿轮计算结果文档并插入
                    string sFilePath = AllData.StartUpPath + "\\gear\\report.txt";
                    // The report file is rewritten on each call before it is embedded, so it
                    // reflects Trans at this moment.
                    gOutputText(sFilePath);
                    inserted = di.InsertObjectFromFile(sFilePath, false, 0, 0, 0);

                    //结束最近启动的Excel进程
                    foreach (Process pg in Process.GetProcessesByName("EXCEL"))
                    {
                        // Compare returns 1 only when StartTime is later than dTime.
                        if (DateTime.Compare(pg.StartTime,dTime)==1)
                        {
                            // A process that has already exited or cannot be ended throws here;
                            // the exception is ignored so the loop continues.
                            try
                            {
                                pg.Kill();
                            }
                            catch
                            { 

                            }
                        }
                    }

                    int errors=0, warnings=0;
                    // swName is appended with no separator, so it must begin with a path
                    // separator. The title is read before CloseDoc because di is not used after
                    // closing. The reopen loads the saved copy, not the original file. errors and
                    // warnings receive the codes, and OpenDoc6 overwrites them.
                    di.SaveAs4(System.Windows .Forms .Application.StartupPath   + swName, 0, (int)swSaveAsOptions_e.swSaveAsOptions_Silent, ref errors, ref warnings);
                    swApp.CloseDoc(di.GetTitle());
                    swApp.OpenDoc6(System.Windows.Forms.Application.StartupPath + swName , (int)swDocumentTypes_e.swDocPART, 
                        (int)swOpenDocOptions_e.swOpenDocOptions_Silent  ,null, ref errors, ref warnings);
                    GC.Collect();
                }
            }
            // When the Excel branch completes, the returned table holds the Big5-converted text.
            return dt;
        }
        /// <summary>
        /// 主动轮参数表的界面选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGear1_Click(object sender, EventArgs e)
        {
            // The Popup style marks the selected gear, so clicking the already selected button
            // does nothing.
            if (btnGear1.FlatStyle != FlatStyle.Popup )
            {
                btnGear1.FlatStyle = FlatStyle.Popup;
                // Gear 2 takes gear 1's background before gear 1 turns white, so the two colours
                // swap.
                btnGear2.BackColor = btnGear1.BackColor;
                btnGear1.BackColor = Color.White;
                btnGear2.FlatStyle = FlatStyle.Standard;


                PicExternalD.Visible = false;
                picInternalD.Visible = true;
                picExternalM.Visible = false;
                picInteralM.Visible = true;

                // UpdateDimensions reads btnGear2.FlatStyle, so the styles must be set before this call.
                UpdateDimensions(Trans.G1);
            }
        }
        /// <summary>
        /// 从动轮参数表的界面选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGear2_Click(object sender, EventArgs e)
        {
            if (btnGear2.FlatStyle != FlatStyle.Popup)
            {
                btnGear2.FlatStyle = FlatStyle.Popup;
                btnGear1.BackColor = btnGear2.BackColor;
                btnGear2.BackColor = Color.White;
                btnGear1.FlatStyle = FlatStyle.Standard;
                //
                if (Trans.Type==false)
                {
                    // Pictures follow Type: external drawings for an external pair (Type false),
                    // internal drawings otherwise.
                    PicExternalD.Visible = true;
                    picInternalD.Visible = false;
                    picExternalM.Visible = true;
                    picInteralM.Visible = false;

                }
                else
                {
                    PicExternalD.Visible = false;
                    picInternalD.Visible = true;
                    picExternalM.Visible = false;
                    picInteralM.Visible = true;
                }
                // The Popup style set above makes UpdateDimensions show Dw2 for this gear.
                UpdateDimensions(Trans.G2);
            }
        }
        /// <summary>
        /// [齿顶圆直径取值]选项改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkDm_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box makes txtDm editable and clears m_bReCalDm on both gears;
            // unchecking makes it read-only again and sets the flag.
            txtDm.ReadOnly = !chkDm.Checked;
            Trans.G1.m_bReCalDm = !chkDm.Checked;
            Trans.G2.m_bReCalDm = !chkDm.Checked;
        }
        /// <summary>
        /// 齿顶圆直径改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDm_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // UpdateDimensions writes txtDm while it is read-only, so this guard keeps a display
                // refresh from being pushed back into the gears. Each keystroke is parsed, so an
                // empty or partial entry raises an alert and keeps the previous Dm.
                if (txtDm.ReadOnly == false)
                {
                    // Both gears receive the same Dm.
                    Trans.G1.Dm = Convert.ToDouble(txtDm.Text);
                    Trans.G2.Dm = Convert.ToDouble(txtDm.Text);
                }
            }
            catch (Exception err)
            {
                StringOperate.Alert(err.Message);
                return;
            }
        }
        /// <summary>
        /// 更新齿轮图
        /// </summary>
        /// <param name="g"></param>
        private void UpdateDimensions(Gear g)
        {
            // W is shown with the span count after a slash, e.g. W = 23.1234567 and k = 3 show
            // 23.1235/3.
            txtSw.Text = Convert.ToString(Math.Round(g.W, 4)) + "/" + g.k .ToString( );
            // Lengths such as Sw, Sc, Da, Df, Db, Dn and the pitches are multiplied by 1000 before
            // rounding to four places; W, MD and Mt are shown as stored.
            txtS.Text = Convert.ToString(Math.Round(g.Sw * 1000, 4));
            txtSc.Text = Convert.ToString(Math.Round(g.Sc * 1000, 4));
            txtZv.Text = g.Zv.ToString();

            // Angles are stored in radians and shown in degrees, e.g. 0.3490659 rad shows 20.
            txtAt.Text = Convert.ToString(Math.Round(g.alf_t * 180 / Math.PI, 4));
            // Dm is shown unrounded.
            txtDm.Text = g.Dm.ToString();
            txtMd.Text = Convert.ToString(Math.Round(g.MD, 4));

            if (this.btnGear2.FlatStyle == FlatStyle.Popup && !Trans.Type)
            {
                txtDf.Text = Convert.ToString(Math.Round(g.Da * 1000, 4));
                txtDa.Text = Convert.ToString(Math.Round(g.Df * 1000, 4));
            }
            else
            {
                txtDa.Text = Convert.ToString(Math.Round(g.Da * 1000, 4));
                txtDf.Text = Convert.ToString(Math.Round(g.Df * 1000, 4));
            }

            // The pitch-diameter box follows the selected button, Dw2 while gear 2 is selected and
            // Dw1 otherwise, whatever g is passed.
            if (this.btnGear2.FlatStyle == FlatStyle.Popup)
            {
                txtDw.Text = Convert.ToString(Math.Round(Trans.Dw2, 4));
            }
            else
            {
                txtDw.Text = Convert.ToString(Math.Round(Trans.Dw1, 4));
            }

            txtDb.Text = Convert.ToString(Math.Round(g.Db * 1000, 4));
            // Ag, Atw, Awt and Bb belong to the pair, so they show the same values for either
            // gear.
            txtAg.Text = Convert.ToString(Math.Round(Trans.Ag, 4));
            txtDn.Text = Convert.ToString(Math.Round((g.Dn * 1000), 4));

            txtAtw.Text = Convert.ToString(Math.Round(Trans.Atw * 180 / Math.PI, 4));
            txtAwt.Text = Convert.ToString(Math.Round(Trans.Awt * 180 / Math.PI, 4));
            txtBb.Text = Convert.ToString(Math.Round(Trans.Bb * 180 / Math.PI, 4));
            txtMt.Text = Convert.ToString(Math.Round(g.Mt, 4));
            txtP.Text = Convert.ToString(Math.Round(g.P * 1000, 4));
            txtPt.Text = Convert.ToString(Math.Round(g.Pt * 1000, 4));
            txtPtb.Text = Convert.ToString(Math.Round(g.Ptb * 1000, 4));
            // Hcn is rounded to three places, the other boxes to four.
            txtHcn.Text = Convert.ToString(Math.Round(g.Hcn, 3));
        }
        /// <summary>
        /// 更新图形和表格
        /// </summary>
        private void UpdateGeometry ()
        {
            try
            {
                // Each input box is overwritten with the current Trans value; the first exception
                // stops the remaining updates and is shown as an alert.
                cmbGearRatio.Text = Trans.i.ToString ();
                numZ1.Text = Trans.Z1.ToString ();
                numZ2.Text = Trans.Z2.ToString ();
                cmbM.Text = Trans.M.ToString ();
                txtIa.Text = Trans.ia.ToString ();
                txtIDe.Text = Trans.iDe.ToString ();
                // This box shows the total contact ratio Er, rounded to four places.
                txtEa.Text = Convert.ToString (Math.Round ( Trans.Er, 4));
                cmbA.Text = Trans.A.ToString ();
                cmbB.Text = Trans.B.ToString ();
                cmbHa.Text = Trans.Hc.ToString ();
                txtX.Text = Trans.X.ToString();
                txtX1.Text = Trans.X1.ToString ();
                txtX2.Text = Trans.X2.ToString ();
                cmbAw.Text = Trans.Aw.ToString();
                txtFd1.Text = Trans.Fd1.ToString();
                txtFd2.Text = Trans.Fd2.ToString ();
                txtXa1.Text = Trans.Xa1.ToString ();
                txtXa2.Text = Trans.Xa2.ToString ();
                txtXb1.Text = Convert.ToString(Math.Round(Trans.Xb1, 4));
                txtXb2.Text = Convert.ToString(Math.Round(Trans.Xb2, 4));
                txtXc1.Text = Convert.ToString(Math.Round(Trans.Xc1, 4));
                txtXc2.Text = Convert.ToString(Math.Round(Trans.Xc2, 4));

            }
            catch (Exception err)
            {
                StringOperate.Alert(err.Message);
            }
        }
        /// <summary>
        /// 齿轮传动比改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbGearRatio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The text is compared with Trans.i as strings, so Trans.i is reassigned only when the
            // display differs; CalculateParameter runs in either case.
            if (cmbGearRatio.Text != Trans.i.ToString())
            {
                Trans.i = Convert.ToDouble(cmbGearRatio.Text.Trim());
            }
            CalculateParameter();
        }
        /// <summary>
        /// 齿轮传动比退格键已经按下驱动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbGearRatio_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // This handler only stores the parsed value and does not call CalculateParameter.
                // On a parse failure, such as a box emptied by backspace, an alert is shown and
                // the box is reset to the stored value.
                if (cmbGearRatio.Text != Trans.i.ToString())
                {
                    Trans.i = Convert.ToDouble(cmbGearRatio.Text.Trim());
                }
                 
            }
            catch (Exception err)
            {
                StringOperate.Alert(err.Message);
                cmbGearRatio.Text = Trans.i.ToString();
                return;
            }
        }
        /// <summary>
        /// 齿轮1齿数改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numZ1_ValueChanged(object sender, EventArgs e)
        {
            // Value is a decimal and Z1 a double, so their string forms are compared: 20 and 20
            // match, and Z1 is reassigned only on a real change.
            if (numZ1.Value.ToString() != Trans.Z1.ToString())
            {
                Trans.Z1 = Convert.ToDouble(numZ1.Value.ToString());
            }
            CalculateParameter();
        }
        /// <summary>
        /// 齿轮1齿数退格键已经按下驱动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numZ1_KeyUp(object sender, KeyEventArgs e)
        {

            try
            {
                // numZ1.Text is parsed directly, so an empty or non-numeric box raises the alert
                // and restores Z1.
                if (Convert.ToDouble(numZ1.Text) != Trans.Z1)
                {
                    Trans.Z1 = Convert.ToDouble(numZ1.Text);
                }
                
            }
            catch (Exception err)
            {
                StringOperate.Alert(err.Message);
                numZ1.Text = Trans.Z1.ToString();
                return;
            }
        }
        /// <summary>
        /// 齿轮2齿数改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numZ2_ValueChanged(object sender, EventArgs e)
        {
            if (numZ2.Value.ToString() != Trans.Z2.ToString())
            {
                Trans.Z2 = Convert.ToDouble(numZ2.Value.ToString());
            }
            CalculateParameter();
        }
        /// <summary>
        /// 齿轮2齿数退格键已经按下驱动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numZ2_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Unlike numZ1_KeyUp, Z2 is assigned without comparing it first.
                Trans.Z2 = Convert.ToDouble(numZ2.Text);
            }
            catch (Exception err)
            {
                StringOperate.Alert(err.Message);
                numZ2.Text = Trans.Z2.ToString();
                return;
            }
        }
        /// <summary>
        /// 齿轮法面压力角改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbA_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Trans.A is assigned without a comparison before recalculating.
            Trans.A = Convert.ToDouble(cmbA.Text);
            CalculateParameter();
        }
        /// <summary>
        /// 齿轮法面压力角退格键已经按下驱动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbA_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                Trans.A = Convert.ToDouble(cmbA.Text);
            }
            catch (Exception err)
            {
                StringOperate.Alert(err.Message);
                cmbA.Text = Trans.A.ToString();
                return;
            }
        }
        /// <summary>
        /// 齿轮螺旋角改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbB_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trans.B = Convert.ToDouble(cmbB.Text);
            CalculateParameter();
        }
        /// <summary>
        /// 齿轮螺旋角度退格键已经按下驱动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbB_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                Trans.B = Convert.ToDouble(cmbB.Text);
            }
            catch (Exception err)
            {
                StringOperate.Alert(err.Message);
                cmbB.Text = Trans.B.ToString();
                return;
            }
        }
        /// <summary>
        /// 齿轮的螺旋方向改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbDir_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any text other than 右旋 counts as left hand, setting Dir false and showing
            // picDirRight; 右旋 sets Dir true and shows picDirLeft.
            if (cmbDir.Text != "右旋")
            {
                Trans.Dir = false;
                picDirRight.Visible = true;
                picDirLeft.Visible  = false;
            }
            else
            {
                Trans.Dir = true;
                picDirRight.Visible = false;
                picDirLeft.Visible = true;
            }
            CalculateParameter();
        }
        /// <summary>
        /// 齿轮螺旋角方向退格键已经按下驱动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbDir_KeyUp(object sender, KeyEventArgs e)
        {
            // Typed text is discarded: each key-up rewrites the box from Dir, so the hand changes
            // only through selection.
            if (Trans.Dir)
            {
                cmbDir.Text = "右旋";
            }
            else
            {
                cmbDir.Text = "左旋";
            }
        }
        /// <summary>
        /// 齿轮模数改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbM_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Text that is not numeric throws from this comparison, before any assignment.
            if (Trans.M != Convert.ToDouble (cmbM.Text))
            {
                Trans.M = Convert.ToDouble(cmbM.Text);
            }
            CalculateParameter();
        }
        /// <summary>
        /// 齿轮模数退格键已经按下驱动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbM_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // The comparison parses the text first, so a failure reaches the catch before M is
                // touched.
                if (Trans.M != Convert.ToDouble(cmbM.Text))
                {
                    Trans.M = Convert.ToDouble(cmbM.Text);
                }
            }
            catch (Exception err)
            {
                StringOperate.Alert(err.Message);
                cmbM.Text = Trans.M.ToString();
                return;
            }
        }
        /// <summary>
        /// 齿轮中心距改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbAw_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While cmbAw is disabled its text is ignored, and CalculateParameter still runs with
            // the current Aw.
            if (cmbAw.Enabled)
            {
                Trans.Aw = Convert.ToDouble(cmbAw.Text);
            }
            CalculateParameter();
        }
    }
}
