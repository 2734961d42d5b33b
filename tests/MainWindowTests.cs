// The main window through its own controls and handlers: calculation tabs, files, report, help and clipboard.
using System;
using System.IO;
using System.Windows.Forms;
using Interop.Office.Core;
using Xunit;

namespace GearDesign.Tests
{
    public class MainWindowTests
    {
        static void Job(Action<GearExpertForm> job, Action<Form> answer = null) => Ui.Window(job, answer);

        static double D(Control c) => Convert.ToDouble(c.Text);

        [Fact]
        public void OpenShowsTheFirstCalculationOnEveryTab() => Job(f =>
        {
            // Opening shows the default pair: ratio 40/20 = 2, centre distance 60, da 44, d 40 and
            // torque 9550×10/1450 = 65.8621.
            Assert.Equal(new[] { "20", "40", "2", "20", "2", "60" }, new[] { f.numZ1.Text, f.numZ2.Text, f.cmbM.Text, f.cmbA.Text, f.txtIa.Text, f.cmbAw.Text });
            Assert.Equal(44, D(f.txtDa)); Assert.Equal(40, D(f.txtDn));
            Assert.True(D(f.txtFp1) > 0 && D(f.txtFpt2) > 0);
            Assert.Equal(65.8621, D(f.txtMk1)); Assert.True(D(f.txtNE) > 0);
            Assert.True(f.RadioCalType3.Checked && f.RadioExternal.Checked && f.RadioLoad1.Checked && f.RadioX1.Checked);
        });

        [Fact]
        public void ChangedInputsRecalculate() => Job(f =>
        {
            // With z1 25 against 40, the ratio is 40/25 = 1.6 and the centre distance is 2×65/2 =
            // 65.
            f.numZ1.Value = 25;
            Assert.Equal(new[] { "1.6", "65" }, new[] { f.txtIa.Text, f.cmbAw.Text });
            // CalType1 makes Aw editable and z1 read-only; the handler is called directly after 66
            // is typed.
            f.RadioCalType1.Checked = true;
            Assert.True(f.cmbAw.Enabled && f.numZ1.ReadOnly);
            f.cmbAw.Text = "66";
            Ui.Call(f, "cmbAw_SelectedIndexChanged");
            Assert.Equal(66, f.Trans.Aw);
            Assert.True(D(f.txtX) > 0.4 && D(f.txtEa) > 1);
            // Both radios are set, so only RadioInternal ends up checked.
            f.RadioExternal.Checked = false; f.RadioInternal.Checked = true;
            Assert.False(f.Trans.Type);
        });

        [Fact]
        public void TypedShiftsMoveTheOthers() => Job(f =>
        {
            // Under the default rule a typed X1 0.3 gives X2 −0.3. Rule 2 splits X 0.6 equally,
            // and rule 5 moves X1 away from 0.3 while the sum stays 0.6.
            f.txtX1.Text = "0.3";
            Assert.Equal("-0.3", f.txtX2.Text);
            f.RadioX2.Checked = true;
            f.txtX.Text = "0.6";
            Assert.Equal(new[] { "0.3", "0.3" }, new[] { f.txtX1.Text, f.txtX2.Text });
            f.RadioX5.Checked = true;
            Assert.NotEqual("0.3", f.txtX1.Text);
            Assert.Equal(0.6, D(f.txtX1) + D(f.txtX2), 4);
        });

        [Fact]
        public void DimensionTabShowsEachGear() => Job(f =>
        {
            // Tab 2 first shows gear 1: da 44 and span count 3. After btnGear2 it shows gear 2: da
            // 2×42 = 84, d 80 and df 2×(40 − 2.5) = 75.
            f.tabGear.SelectedIndex = 2;
            Assert.Equal(44, D(f.txtDa)); Assert.EndsWith("/3", f.txtSw.Text);
            f.btnGear2.PerformClick();
            Assert.Equal(new[] { 84.0, 80, 76 - 1 }, new[] { D(f.txtDa), D(f.txtDn), D(f.txtDf) });
            // The typed Dm is used once chkDm is checked, and it goes to G2 because gear 2 is the
            // one shown.
            f.chkDm.Checked = true;
            f.txtDm.Text = "3.5";
            Assert.Equal(3.5, f.Trans.G2.Dm);
        });

        [Fact]
        public void FilletCoefficientFollowsClearance() => Job(f =>
        {
            Ui.Call(f, "btnCalPfP_Click");
            Assert.Equal(0.25 / (1 - Math.Sin(Math.PI / 9)), D(f.cmbFillet), 3);
        });

        [Fact]
        public void GradeChangesTheTolerances() => Job(f =>
        {
            // Moving gear 1 from grade 7 to 8 scales Fp by about √2; the comparison uses whole
            // units.
            f.tabGear.SelectedIndex = 3;
            double fp = D(f.txtFp1);
            f.cmbGear1T1.Text = "8";
            f.toolCalculate.PerformClick();
            Assert.Equal("8", f.cmbGear1T1.Text);
            Assert.Equal(fp * Math.Sqrt(2), D(f.txtFp1), 0);
        });

        [Fact]
        public void EachLoadModeFillsTheMissingValue() => Job(f =>
        {
            f.tabGear.SelectedIndex = 4;
            // Mode 1: P1 20 at 1450 gives Mk1 = 9550×20/1450 = 131.7241. Mode 2: Mk1 100 gives P1
            // = 100×1450/9550 = 15.1832. Mode 3: P1 10 with Mk1 100 gives N1 955, and txtN1
            // becomes read-only.
            f.txtP1.Text = "20";
            Assert.Equal(131.7241, D(f.txtMk1));
            f.RadioLoad2.Checked = true;
            f.txtMk1.Text = "100";
            Assert.Equal(15.1832, D(f.txtP1));
            f.RadioLoad3.Checked = true;
            f.txtP1.Text = "10";
            Assert.Equal(955, D(f.txtN1));
            Assert.True(f.txtN1.ReadOnly && D(f.txtFt) > 0);
        });

        [Fact]
        public void SavedDesignOpensAgain()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fgr");
            // Both file dialogs are answered with path. The fresh window must restore z1 23, width
            // 30 and load mode 2, and its da becomes 2×(23+2) = 50.
            Job(f => { f.numZ1.Value = 23; f.txtB1.Text = "30"; f.RadioLoad2.Checked = true; Ui.Call(f, "mnuSave_Click"); }, Ui.FileName(path));
            Assert.True(File.Exists(path));
            Job(f =>
            {
                Ui.Call(f, "mnuOpen_Click");
                Assert.Equal(new[] { "23", "40", "2", "30", "50" }, new[] { f.numZ1.Text, f.numZ2.Text, f.cmbM.Text, f.txtB1.Text, f.txtDa.Text });
                Assert.True(f.RadioLoad2.Checked && f.txtP1.ReadOnly);
            }, Ui.FileName(path));
        }

        [Fact]
        public void ReportHoldsThePair()
        {
            // The report is deleted first, so the assertions read only the file this click writes.
            string report = Path.Combine(AllData.StartUpPath, "gear", "report.txt");
            File.Delete(report);
            Job(f => f.toolReport.PerformClick());
            string text = File.ReadAllText(report);
            Assert.Contains("齿轮1齿顶圆直径da1:   44", text);
            Assert.Contains("齿轮2齿数Z2 :         40", text);
            // Chordal thicknesses in mm; fixed chord height m(ha* − π/8·sin 2αn) = 1.495 for x = 0.
            Assert.Contains("齿轮1固定弦齿厚sch1:  2.774", text);
            // The spacing inside each expected line is part of the match, so the report's column
            // layout must not change.
            Assert.Contains("齿轮1固定弦齿高hch1:  1.495", text);
            Assert.Contains("齿轮2固定弦齿高hch2:  1.495", text);
        }

        // Under Xvfb there is no window manager, so no window is active to receive the keys.
        [Fact]
        public void HelpVideoCopyAndPasteKeepTheWindow() => Job(f =>
        {
            // Every item of menu 3 is clicked, and every box raised must begin with 错误：.
            foreach (ToolStripItem m in ((ToolStripMenuItem)f.MainMenuStrip.Items[3]).DropDownItems) m.PerformClick();
            Assert.True(Ui.Boxes.TrueForAll(b => b.StartsWith("错误：")));
            f.txtB1.Focus(); f.txtB1.SelectAll();
            // Every item of menu 1 runs on the selected width text; the window must survive, and
            // txtB1 must still read 25.
            foreach (ToolStripItem m in ((ToolStripMenuItem)f.MainMenuStrip.Items[1]).DropDownItems) m.PerformClick();
            Assert.True(f.Visible && !f.IsDisposed);
            Assert.Equal("25", f.txtB1.Text);
        });

        [Fact]
        public void NonNumbersRestoreTheStoredValue() => Job(f =>
        {
            // cmbM's KeyUp handler is called after x is typed. Each non-number restores the stored
            // 2, 25 or 10 and raises one box, three in all.
            f.cmbM.Text = "x"; Ui.Call(f, "cmbM_KeyUp", new KeyEventArgs(Keys.X));
            f.txtB1.Text = "y";
            f.txtP1.Text = "z";
            Assert.Equal(new[] { "2", "25", "10" }, new[] { f.cmbM.Text, f.txtB1.Text, f.txtP1.Text });
            Assert.Equal(3, Ui.Boxes.Count);
        });
    }
}
