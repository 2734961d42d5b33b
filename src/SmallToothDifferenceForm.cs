// 少齿差内啮合齿轮副: 按齿廓重叠干涉 Gs ≥ 0 与重合度 ε ≥ 1 搜索变位系数
using System;
using System.Windows.Forms;

namespace Interop.Office.Core
{
    internal class SmallToothDifferencePair
    {
        internal double z1, z2, m, X1, X2, Aw, Ha;
    }

    internal class SmallToothDifferenceForm : Form
    {
        internal SmallToothDifferencePair Pair;
        internal TextBox txtM, txtZ1, txtDZ;
        internal ComboBox cmbHa;
        internal Label lblResult;
        internal Button btnCal, btnOK, btnCancel;
        /// <summary>
        /// The pressure angle is fixed at 20° and held in radians for every formula here.
        /// </summary>
        static readonly double A = 20 * Math.PI / 180;

        internal SmallToothDifferenceForm(double m, double z1)
        {
            InitializeComponent();
            txtM.Text = m.ToString();
            txtZ1.Text = z1.ToString();
        }

        // 返回 {Gs, ε, α', Aw}; 无意义时 null
        internal static double[] Check(double m, double z1, double z2, double ha, double x1, double x2)
        {
            // inv α' = 2 tan α (x2 − x1)/(z2 − z1) + inv α, so equal shifts x2 = x1 keep the
            // working angle α' at 20°.
            double iw = 2 * Math.Tan(A) * (x2 - x1) / (z2 - z1) + Gear.Inv(A), aw = Gear.InvInv(iw);
            double a = m * (z2 - z1) * Math.Cos(A) / 2 / Math.Cos(aw);
            double ra1 = m * (z1 / 2 + ha + x1), ra2 = m * (z2 / 2 - ha + x2), rb1 = m * z1 * Math.Cos(A) / 2, rb2 = rb1 * z2 / z1;
            // The ring's tip circle must lie outside its base circle, or αa2 below has no value.
            if (ra2 <= rb2) return null;
            double aa1 = Math.Acos(rb1 / ra1), aa2 = Math.Acos(rb2 / ra2);
            // These come from the law of cosines on the triangle of both centres and a point where
            // the tip circles cross; a value outside [−1, 1] means they do not cross, and the set
            // is rejected below.
            double c1 = (ra2 * ra2 - ra1 * ra1 - a * a) / (2 * ra1 * a), c2 = (ra2 * ra2 - ra1 * ra1 + a * a) / (2 * ra2 * a);
            if (Math.Abs(c1) > 1 || Math.Abs(c2) > 1 || Math.Tan(aa2) < (1 - z1 / z2) * Math.Tan(aw)) return null;
            // Search accepts a set only when Gs ≥ 0 and ε ≥ 1; the result keeps the order {Gs, ε,
            // α', a'}.
            double gs = z1 * (Gear.Inv(aa1) + Math.Acos(c1)) - z2 * (Gear.Inv(aa2) + Math.Acos(c2)) + (z2 - z1) * iw;
            double eps = (z1 * (Math.Tan(aa1) - Math.Tan(aw)) - z2 * (Math.Tan(aa2) - Math.Tan(aw))) / (2 * Math.PI);
            return new[] { gs, eps, aw, a };
        }

        // 小齿轮从不根切的最小变位起, 逐步增大 x2 − x1, 取第一组满足条件的变位
        internal static SmallToothDifferencePair Search(double m, double z1, double z2, double ha)
        {
            // The starting shift is ha(17 − z1)/17: z1 = 12 with ha = 0.8 gives 0.235, and from z1
            // = 17 up it is 0.
            double x0 = Math.Max(0, ha * (17 - z1) / 17);
            if (z2 > z1)
                for (int i = 0; i <= 30; i++)
                    for (int j = 0; j <= 300; j++)
                    {
                        // x1 climbs in 0.05 steps (31 values) and x2 − x1 in 0.01 steps up to 3;
                        // the inner loop runs first, so the smallest difference is tried for each
                        // x1 before x1 grows.
                        double x1 = Math.Round(x0 + i * 0.05, 2), x2 = Math.Round(x1 + j * 0.01, 2);
                        double[] r = Check(m, z1, z2, ha, x1, x2);
                        if (r != null && r[0] >= 0 && r[1] >= 1)
                            return new SmallToothDifferencePair { z1 = z1, z2 = z2, m = m, X1 = x1, X2 = x2, Aw = r[3], Ha = ha };
                    }
            return null;
        }

        private void btnCal_Click(object sender, EventArgs e)
        {
            // Pair is cleared first so that any failed parse or search leaves it null, and OK then
            // does not close the dialog.
            Pair = null;
            lblResult.Text = "";
            if (!double.TryParse(txtM.Text, out double m) || !double.TryParse(txtZ1.Text, out double z1) || !double.TryParse(txtDZ.Text, out double dz)
                || !double.TryParse(cmbHa.Text, out double ha) || m <= 0 || z1 < 3)
            { StringOperate.Alert("请输入正确的模数、齿数、齿数差和齿顶高系数"); return; }
            Pair = Search(m, z1, z1 + dz, ha);
            if (Pair == null) { StringOperate.Alert("齿数差太小，找不到满足 Gs≥0 且 ε≥1 的变位系数"); return; }
            // Check is run again because the pair keeps only Aw, not Gs, ε or α'.
            double[] r = Check(m, z1, Pair.z2, ha, Pair.X1, Pair.X2);
            lblResult.Text = string.Format("z2 = {0}\nx1 = {1}   x2 = {2}\nα' = {3:0.000}°\na' = {4:0.0000} mm\nGs = {5:0.0000}\nε = {6:0.000}",
                Pair.z2, Pair.X1, Pair.X2, r[2] * 180 / Math.PI, r[3], r[0], r[1]);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            btnCal_Click(sender, e);
            if (Pair != null) DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Label L(string t, int y) { var l = new Label { Location = new System.Drawing.Point(15, y + 3), AutoSize = true, Text = t }; Controls.Add(l); return l; }
            TextBox T(string t, int y) { var b = new TextBox { Location = new System.Drawing.Point(120, y), Size = new System.Drawing.Size(80, 21), Text = t }; Controls.Add(b); return b; }
            L("模数 m", 15); txtM = T("", 15);
            L("小齿轮齿数 z1", 45); txtZ1 = T("", 45);
            L("齿数差 z2−z1", 75); txtDZ = T("4", 75);
            L("齿顶高系数 ha*", 105);
            cmbHa = new ComboBox { Location = new System.Drawing.Point(120, 105), Size = new System.Drawing.Size(80, 21), Text = "0.8" };
            cmbHa.Items.AddRange(new object[] { "1", "0.8", "0.6" });
            L("压力角 α = 20°", 135);
            lblResult = L("", 160);
            btnCal = new Button { Location = new System.Drawing.Point(220, 15), Size = new System.Drawing.Size(75, 25), Text = "计算" };
            btnOK = new Button { Location = new System.Drawing.Point(220, 45), Size = new System.Drawing.Size(75, 25), Text = "确定" };
            btnCancel = new Button { Location = new System.Drawing.Point(220, 75), Size = new System.Drawing.Size(75, 25), Text = "取消", DialogResult = DialogResult.Cancel };
            btnCal.Click += btnCal_Click;
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { cmbHa, btnCal, btnOK, btnCancel });
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(310, 270);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "少齿差内啮合齿轮副";
        }
    }
}
