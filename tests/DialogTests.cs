// The window's menu dialogs: involute calculator, small-tooth-difference pair, strength check
using System;
using System.Linq;
using System.Windows.Forms;
using GearDesign.report;
using Interop.Office.Core;
using Xunit;

namespace GearDesign.Tests
{
    public class DialogTests
    {
        static void Job(Action<GearExpertForm> job, Action<Form> answer = null) => Ui.Window(job, answer);

        // Answers the small-tooth-difference dialog once, posted so that the boxes it opens are answered too.
        static Action<Form> LessT(string dz, string ha, Action<SmallToothDifferenceForm> after = null)
        {
            // Because of done, only the first SmallToothDifferenceForm shown is answered; a later
            // showing is left open.
            bool done = false;
            return m =>
            {
                // Every other form, such as a message box, is closed.
                if (!(m is SmallToothDifferenceForm d)) m.Close();
                else if (!done)
                {
                    done = true;
                    // BeginInvoke posts the answer, so the callback returns first and any boxes
                    // that OK opens reach this same callback. after then sees the dialog as OK
                    // left it.
                    d.BeginInvoke((Action)(() => { d.txtDZ.Text = dz; d.cmbHa.Text = ha; d.btnOK.PerformClick(); after?.Invoke(d); }));
                }
            };
        }

        static StrengthForm Strength(GearExpertForm w)
        {
            // The most recently opened StrengthForm is taken as the one this click produced, so
            // two calls give two forms to compare.
            w.ToolStrength.PerformClick();
            return Application.OpenForms.OfType<StrengthForm>().Last();
        }

        [Fact]
        public void InvoluteCalculatorGivesInv20AndBack() => Job(w =>
        {
            Ui.Call(w, "mnuInv_Click");
            var f = Application.OpenForms.OfType<InvoluteForm>().Last();
            f.txtAngle.Text = "20";
            f.btnInv.PerformClick();
            Assert.Equal(0.014904, double.Parse(f.txtInv.Text), 6);
            f.txtAngle.Text = "";
            f.btnAngle.PerformClick();
            Assert.Equal(20, double.Parse(f.txtAngle.Text), 5);
            f.Close();
        });

        [Fact]
        public void SmallToothDifferencePairComesBackInternalWithoutOverlap() => Job(w =>
        {
            w.toolLessT.PerformClick();
            // The answer gives tooth difference 3 and ha 0.8, so z2 = z1 + 3 and Hc = 0.8. Type
            // false with RadioInternal checked marks the pair internal.
            var t = w.Trans;
            Assert.False(t.Type);
            Assert.True(w.RadioInternal.Checked);
            Assert.Equal(t.Z1 + 3, t.Z2);
            Assert.Equal(0.8, t.Hc);
            // Check's first element must be non-negative and Ea at least 1, the two conditions
            // named in the refusal message below.
            Assert.True(SmallToothDifferenceForm.Check(t.M, t.Z1, t.Z2, t.Hc, t.X1, t.X2)[0] >= 0);
            Assert.True(t.Ea >= 1);
            Assert.Equal(t.Aw.ToString(), w.cmbAw.Text);
            Assert.Equal(t.X2, double.Parse(w.txtX2.Text), 4);
        }, LessT("3", "0.8"));

        [Fact]
        public void TooSmallToothDifferenceIsRefusedAndTheDialogStaysOpen()
        {
            // stayed records whether OK left the dialog visible with no Pair, after which the
            // dialog is cancelled. type records that Trans.Type is still true after the refusal.
            bool stayed = false, type = false;
            Job(w => { w.toolLessT.PerformClick(); type = w.Trans.Type; },
                LessT("1", "0.6", d => { stayed = d.Visible && d.Pair == null; d.btnCancel.PerformClick(); }));
            Assert.True(stayed && type);
            Assert.Contains("齿数差太小，找不到满足 Gs≥0 且 ε≥1 的变位系数", Ui.Boxes);
        }

        [Fact]
        public void HigherLoadGivesLowerSafetyFactors() => Job(w =>
        {
            // Doubling P1 at the same speed doubles the torque. Contact stress follows its square
            // root, so SigH rises by √2, while bending stress SigF doubles. Every compared safety
            // factor falls.
            var a = Strength(w);
            w.txtP1.Text = (w.Trans.P1 * 2).ToString();
            var b = Strength(w);
            Assert.True(b.SH[0] < a.SH[0] && b.SF[0] < a.SF[0] && b.SF[1] < a.SF[1]);
            Assert.Equal(Math.Sqrt(2), b.SigH[0] / a.SigH[0], 3);
            Assert.Equal(2, b.SigF[1] / a.SigF[1], 3);
            a.Close(); b.Close();
        });

        [Fact]
        public void MaterialAndShockChoicesChangeTheSafetyFactorAndAreKept() => Job(w =>
        {
            var f = Strength(w);
            double sh = f.SH[0], sf = f.SF[0], sh2 = f.SH[1];
            // Material row 6 has Hlimt 1500. It raises gear 1's factors while gear 2's SH stays as
            // it was.
            f.cmbMat1.SelectedIndex = 6;
            Assert.Equal(6, GearDefinition.gMat1.Row);
            Assert.Equal(1500, GearDefinition.gMat1.Hlimt);
            Assert.True(f.SH[0] > sh && f.SF[0] > sf);
            Assert.Equal(sh2, f.SH[1]);
            // Flag index 2 and value index 2 give Ka = 2, which lowers gear 2's SH.
            f.cmbKaFlag.SelectedIndex = 2; f.cmbKaValue.SelectedIndex = 2;
            Assert.Equal(2, w.Trans.Ka);
            Assert.True(f.SH[1] < sh2);
            f.Close();
        });
    }
}
