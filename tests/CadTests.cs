// The window's CAD buttons: gear models, rack and drawings, read back from the CAD stand-in.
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
        /// <summary>
        /// Tests read this right after calling a handler, so their assertions apply to whichever
        /// document is active at that moment.
        /// </summary>
        static ModelDoc2 Active => (ModelDoc2)ConnectSW.iSwApp.ActiveDoc;

        /// <summary>
        /// An empty configuration name, the default, addresses the document-level custom properties
        /// rather than those of a named configuration.
        /// </summary>
        static string Prop(ModelDoc2 d, string name, string config = "") => d.Extension.get_CustomPropertyManager(config).Get(name);

        // Opens the window, runs the job; the structure dialog gets jiegou, bore and more, other boxes are closed.
        static void Job(Action<GearExpertForm> job, string jiegou = "小齿轮", string bore = "20", Action<GearStructureForm> more = null) => Ui.Window(job, m =>
        {
            // Every form other than GearStructureForm is closed without input. On the structure
            // form, 整体 checks rdoSolid, 锻造 checks rdoForged, and any other value, including the
            // default 小齿轮, checks rdoPinion.
            var s = m as GearStructureForm;
            if (s == null) { m.Close(); return; }
            (jiegou == "整体" ? s.rdoSolid : jiegou == "锻造" ? s.rdoForged : s.rdoPinion).Checked = true;
            s.txtBore.Text = bore;
            // more runs after the type and bore are set and before OK, so its field values are the
            // ones the dialog confirms.
            more?.Invoke(s);
            s.btnOK.PerformClick();
        });

        /// <summary>
        /// The default pair is z 20/40 and m 2, so gear 1's tip diameter is m(z+2) = 2×22 = 44 mm.
        /// The Da sketch dimension holds this in metres as 0.044. btnOK2 then builds gear 2, whose
        /// 配对齿轮齿数 points back to gear 1's 20 teeth.
        /// </summary>
        [Fact]
        public void ModelGearsMakePartsWithTheirDataTableSavedAndOpenedAgain() => Job(f =>
        {
            f.btnOK1_Click(null, null);
            ModelDoc2 d = Active;
            Assert.StartsWith("齿轮20×2", d.GetTitle());
            Assert.True(File.Exists(d.GetPathName()));
            Assert.Equal("2", Prop(d, "模数", "默认"));
            Assert.Equal("40", Prop(d, "配对齿轮齿数", "默认"));
            // The 默认 configuration must carry exactly 17 properties, so adding or removing one in
            // the model code changes this count.
            Assert.Equal(17, ((string[])d.Extension.get_CustomPropertyManager("默认").GetNames()).Length);
            Assert.Equal(0.044, ((Dimension)d.Parameter("Da@草图1")).GetSystemValue2(""), 6);
            // The .xls data table must exist on disk, while report.txt is only matched by name.
            Assert.Contains(d.InsertedFiles, p => p.EndsWith(".xls") && File.Exists(p));
            Assert.Contains(d.InsertedFiles, p => p.EndsWith("report.txt"));
            f.btnOK2_Click(null, null);
            Assert.StartsWith("齿轮40×2", Active.GetTitle());
            Assert.Equal("20", Prop(Active, "配对齿轮齿数", "默认"));
        });

        [Fact]
        public void AnUnsavedPartOfTheSameNameGivesTheGearANumberedTitle() => Job(f =>
        {
            f.numZ1.Value = 37;
            ((ModelDoc2)ConnectSW.iSwApp.NewDocument("", 0, 0, 0)).SetTitle2("齿轮37×2");
            // An unsaved document already titled 齿轮37×2 occupies the name, so the new gear must
            // take the numbered title 齿轮37×2(1).
            f.btnOK1_Click(null, null);
            Assert.StartsWith("齿轮37×2(1)", Active.GetTitle());
        });

        /// <summary>
        /// All values are in system units (metres, radians). The length is one pitch per gear-1
        /// tooth: π·m·z = π×0.002×20. Addendum is m = 2 mm, dedendum is 1.25m = 2.5 mm and tooth
        /// thickness is πm/2 = π mm. alpha is 110° converted to radians.
        /// </summary>
        [Fact]
        public void RackTakesItsDimensionsFromGear1() => Job(f =>
        {
            Ui.Call(f, "btnOKbar_Click");
            ModelDoc2 d = Active;
            Assert.StartsWith("齿条", d.GetTitle());
            double V(string n) => ((Dimension)d.Parameter(n)).GetSystemValue2("");
            Assert.Equal(Math.PI * 0.002 * 20, V("L@草图1"), 9);
            // The extrusion depth must equal gear 1's Width exactly as Trans stores it.
            Assert.Equal(f.Trans.G1.Width, V("B@拉伸1"), 9);
            Assert.Equal(0.002, V("ha@草图2"), 9);
            Assert.Equal(0.0025, V("hf@草图2"), 9);
            Assert.Equal(Math.PI * 0.001, V("S@草图2"), 9);
            Assert.Equal(110 * Math.PI / 180, V("alpha@草图2"), 9);
            // Without a configuration name this reads the rack's document-level 齿数.
            Assert.Equal("20", Prop(d, "齿数"));
        });

        /// <summary>
        /// Each row chooses the button, structure, sheet and tooth count. button2_Click draws gear
        /// 2, so its row sets numZ2 instead of numZ1.
        /// </summary>
        [Theory]
        [InlineData("button1_Click", "小齿轮", "A0", 20)]
        [InlineData("button1_Click", "整体", "A1", 40)]
        [InlineData("button1_Click", "锻造", "A2", 60)]
        [InlineData("button2_Click", "锻造", "A4", 120)]
        public void DrawingsHaveTheirViewsDimensionsAndDataTable(string button, string jiegou, string sheet, int z) => Job(f =>
        {
            (button == "button1_Click" ? f.numZ1 : f.numZ2).Value = z;
            // Both face widths get 40, so rows differ only in button, structure, sheet and z. The
            // private A3Combo is then reached through reflection to set the sheet.
            f.txtB1.Text = f.txtB2.Text = "40";
            ((ComboBox)typeof(GearExpertForm).GetField("A3Combo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text = sheet;
            // The count is taken just before the click, so the next assertion demands exactly one
            // new document, which must be a drawing.
            int n = ConnectSW.iSwApp.Documents.Count;
            Ui.Call(f, button);
            Assert.Equal(n + 1, ConnectSW.iSwApp.Documents.Count);
            var d = Assert.IsType<DrawingDoc>(Active);
            Assert.True(d.Views.Count >= 2);
            Gear g = button == "button1_Click" ? f.Trans.G1 : f.Trans.G2;
            // The drawing's Da must match the chosen gear's calculated Da; for z 20 and m 2 that
            // is 0.044.
            Assert.Equal(g.Da, d.Dimensions.First(x => x.Name == "Da").GetSystemValue2(""), 6);
            Assert.Equal(z.ToString(), Prop(d, "齿数"));
            Assert.Equal("2", Prop(d, "模数"));
        }, jiegou);

        /// <summary>
        /// Each message must equal one recorded box text exactly, and the document count must not
        /// change, so a refusal creates no drawing.
        /// </summary>
        [Theory]
        [InlineData("整体", "5", 20, "孔径应大于6")]
        [InlineData("锻造", "40", 260, "锻造齿轮外径应小于500")]
        [InlineData("整体", "20", 20, "为保证强度，孔径应大于22。")]
        [InlineData("锻造", "", 120, "1")]
        [InlineData("锻造", "600", 120, "孔径应小于等于500")]
        public void BadStructureGivesTheCodesMessageAndNoDrawing(string jiegou, string bore, int z1, string message) => Job(f =>
        {
            f.numZ1.Value = z1;
            int n = ConnectSW.iSwApp.Documents.Count;
            Ui.Call(f, "button1_Click");
            Assert.Contains(message, Ui.Boxes);
            Assert.Equal(n, ConnectSW.iSwApp.Documents.Count);
        }, jiegou, bore);

        /// <summary>
        /// P holds two points as x, y, z triples, so indexes 0, 1 and 3, 4 are the start and end x
        /// and y. The length is measured in the sketch's xy plane only.
        /// </summary>
        static double Len(SketchSegment x) => Math.Sqrt(Math.Pow(x.P[3] - x.P[0], 2) + Math.Pow(x.P[4] - x.P[1], 2));

        // Forged gears (DrawForgedGear below Da 200 mm, DrawLargeForgedGear above) with user shaft lengths 10 and 30 mm and no web holes.
        [Theory]
        [InlineData(60)]
        [InlineData(120)]
        public void ShaftEndsAndCentreLinesOfAForgedGearFollowTheShaftLengths(int z) => Job(f =>
        {
            f.numZ1.Value = z;
            f.txtB1.Text = "40";
            Ui.Call(f, "button1_Click");
            // Lines from every sketch of the drawing are flattened into one array.
            SketchSegment[] all = Active.Sketches.Values.SelectMany(l => l).Where(x => x.Kind == "Line").ToArray();
            // The hole centre line of a gear without holes is deleted.
            Assert.DoesNotContain(all, x => x.ConstructionGeometry && Math.Abs(Len(x) - 0.002) < 1e-9);
            // The bore's end lines (bore + 2 chamfers high) stand at the shaft ends, B/2 + 10 and 30 mm from the
            // middle of the tip line, 1 mm inside the axis line.
            SketchSegment[] ends = all.Where(x => !x.ConstructionGeometry && x.P[0] == x.P[3] && Math.Abs(Len(x) - 0.022) < 1e-9).OrderBy(x => x.P[0]).ToArray();
            double y = (ends[0].P[1] + ends[0].P[4]) / 2;
            // Tip and axis are searched only among horizontal lines in the same sketch as the
            // ends.
            SketchSegment[] view = all.Where(x => x.Sketch == ends[0].Sketch && x.P[1] == x.P[4]).ToArray();
            // The tip line sits Da/2 above the axis height.
            SketchSegment tip = view.First(x => !x.ConstructionGeometry && Math.Abs(x.P[1] - y - f.Trans.G1.Da / 2) < 1e-9);
            // Single requires exactly one construction line at the axis height.
            SketchSegment axis = view.Single(x => x.ConstructionGeometry && Math.Abs(x.P[1] - y) < 1e-9);
            // c, the tip line's midpoint, marks the middle of the gear in x.
            double c = (tip.P[0] + tip.P[3]) / 2;
            // With B 40 mm, the front end lies B/2 + 10 mm = 0.03 m left of c and the back end B/2
            // + 30 mm = 0.05 m right of it.
            Assert.Equal(c - 0.02 - 0.01, ends.First().P[0], 9);
            Assert.Equal(c + 0.02 + 0.03, ends.Last().P[0], 9);
            // The axis line reaches 1 mm past each shaft end.
            Assert.Equal(ends.First().P[0] - 0.001, Math.Min(axis.P[0], axis.P[3]), 9);
            Assert.Equal(ends.Last().P[0] + 0.001, Math.Max(axis.P[0], axis.P[3]), 9);
        }, "锻造", "20", s => { s.chkCustomStructure.Checked = true; s.txtHoleDiameter.Text = "0"; s.txtFrontShaft.Text = "10"; s.txtBackShaft.Text = "30"; });
    
        // Forged gears at m = 4: the recess under the root circle is 2.5 modules deep (10 mm), not the 8 mm minimum.
        [Theory]
        [InlineData(40)]
        [InlineData(60)]
        public void ForgedGearRecessIsTwoAndAHalfModules(int z) => Job(f =>
        {
            // The handler is called directly after setting the text, so m = 4 is applied before z
            // and the width are set.
            f.cmbM.Text = "4"; Ui.Call(f, "cmbM_SelectedIndexChanged");
            f.numZ1.Value = z;
            f.txtB1.Text = "40";
            Ui.Call(f, "button1_Click");
            // D2 must be the root diameter minus twice the 10 mm depth, that is 2.5 × 4 mm, given
            // in metres.
            Assert.Equal(f.Trans.G1.Df - 2 * 0.01, Active.Dimensions.First(x => x.Name == "D2").GetSystemValue2(""), 9);
        }, "锻造");
    }
}
