// Tests of jobs 13-15: the window's CAD buttons, read back from the CAD stand-in.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GearDesign.cal;
using Interop.Office.Core;
using MD_SW_ConnectSW;
using SolidWorks.Interop.sldworks;
using Xunit;

namespace GearDesign.Tests
{
    public class CadTests
    {
        static ModelDoc2 Active => (ModelDoc2)ConnectSW.iSwApp.ActiveDoc;

        static string Prop(ModelDoc2 d, string name, string config = "") => d.Extension.get_CustomPropertyManager(config).Get(name);

        // Opens the window, runs the job; the structure dialog gets jiegou and bore, other boxes are closed.
        static void Job(Action<GearExpertForm> job, string jiegou = "小齿轮", string bore = "20") => Ui.Window(job, m =>
        {
            var s = m as GearStructureForm;
            if (s == null) { m.Close(); return; }
            (jiegou == "整体" ? s.rdoZt : jiegou == "锻造" ? s.rdoDz : s.rdoXcl).Checked = true;
            s.dmtt.Text = bore;
            s.btnOK.PerformClick();
        });

        [Fact]
        public void ModelGearsMakePartsWithTheirDataTableSavedAndOpenedAgain() => Job(f =>
        {
            f.btnOK1_Click(null, null);
            ModelDoc2 d = Active;
            Assert.StartsWith("齿轮20×2", d.GetTitle());
            Assert.True(File.Exists(d.GetPathName()));
            Assert.Equal("2", Prop(d, "模数", "默认"));
            Assert.Equal("40", Prop(d, "配对齿轮齿数", "默认"));
            Assert.Equal(17, ((string[])d.Extension.get_CustomPropertyManager("默认").GetNames()).Length);
            Assert.Equal(0.044, ((Dimension)d.Parameter("Da@草图1")).GetSystemValue2(""), 6);
            Assert.Contains(d.InsertedFiles, p => p.EndsWith(".xls") && File.Exists(p));
            Assert.Contains(d.InsertedFiles, p => p.EndsWith("report.txt"));
            f.btnOK2_Click(null, null);
            Assert.StartsWith("齿轮40×2", Active.GetTitle());
            Assert.Equal("20", Prop(Active, "配对齿轮齿数", "默认"));
        });

        [Fact]
        public void RackTakesItsDimensionsFromGear1() => Job(f =>
        {
            Ui.Call(f, "btnOKbar_Click");
            ModelDoc2 d = Active;
            Assert.StartsWith("齿条", d.GetTitle());
            double V(string n) => ((Dimension)d.Parameter(n)).GetSystemValue2("");
            Assert.Equal(Math.PI * 0.002 * 20, V("L@草图1"), 9);
            Assert.Equal(f.Trans.G1.Width, V("B@拉伸1"), 9);
            Assert.Equal(0.002, V("ha@草图2"), 9);
            Assert.Equal(0.0025, V("hf@草图2"), 9);
            Assert.Equal(Math.PI * 0.001, V("S@草图2"), 9);
            Assert.Equal(110 * Math.PI / 180, V("alpha@草图2"), 9);
            Assert.Equal("20", Prop(d, "齿数"));
        });

        [Theory]
        [InlineData("button1_Click", "小齿轮", "A0", 20)]
        [InlineData("button1_Click", "整体", "A1", 20)]
        [InlineData("button1_Click", "锻造", "A2", 60)]
        [InlineData("button2_Click", "锻造", "A4", 120)]
        public void DrawingsHaveTheirViewsDimensionsAndDataTable(string button, string jiegou, string sheet, int z) => Job(f =>
        {
            (button == "button1_Click" ? f.numZ1 : f.numZ2).Value = z;
            f.txtB1.Text = f.txtB2.Text = "40";
            ((ComboBox)typeof(GearExpertForm).GetField("A3Combo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text = sheet;
            int n = ConnectSW.iSwApp.Documents.Count;
            Ui.Call(f, button);
            Assert.Equal(n + 1, ConnectSW.iSwApp.Documents.Count);
            var d = Assert.IsType<DrawingDoc>(Active);
            Assert.True(d.Views.Count >= 2);
            Gear g = button == "button1_Click" ? f.Trans.G1 : f.Trans.G2;
            Assert.Equal(g.Da, d.Dimensions.First(x => x.Name == "Da").GetSystemValue2(""), 6);
            Assert.Equal(z.ToString(), Prop(d, "齿数"));
            Assert.Equal("2", Prop(d, "模数"));
        }, jiegou);

        [Theory]
        [InlineData("整体", "5", 20, "孔径应大于6")]
        [InlineData("锻造", "40", 260, "锻造齿轮外径应小于500")]
        public void BadStructureGivesTheCodesMessageAndNoDrawing(string jiegou, string bore, int z1, string message) => Job(f =>
        {
            f.numZ1.Value = z1;
            int n = ConnectSW.iSwApp.Documents.Count;
            Ui.Call(f, "button1_Click");
            Assert.Contains(message, Ui.Boxes);
            Assert.Equal(n, ConnectSW.iSwApp.Documents.Count);
        }, jiegou, bore);
    }
}
