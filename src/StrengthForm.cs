// 齿轮强度校核 (GB/T 3480 简化): 两轮的接触、弯曲应力和安全系数
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GearDesign.cal;

namespace Interop.Office.Core
{
    internal class StrengthForm : Form
    {
        internal Transmission Trans;
        /// <summary>
        /// These are the rows of Material.csv after the header, split on commas: column 0 is the
        /// name listed in both boxes, 1 is σHlim and 2 is σFlim in MPa.
        /// </summary>
        internal string[][] Mats;
        /// <summary>
        /// Index 0 is the pinion and 1 the wheel; Calc refills all four arrays on each run.
        /// </summary>
        internal double[] SigH = new double[2], SigF = new double[2], SH = new double[2], SF = new double[2];
        internal ComboBox cmbMat1, cmbMat2, cmbKaFlag, cmbKaValue, cmbCons, cmbFace;
        internal TextBox txtKv;
        internal CheckBox chkMade;
        internal Label lblLim1, lblLim2, lblResult;
        /// <summary>
        /// KA rows follow the driver characteristic (KaFlag) and columns the driven machine
        /// (KaValue).
        /// </summary>
        static readonly double[,] KaTable = { { 1.00, 1.50, 1.75 }, { 1.10, 1.60, 1.85 }, { 1.25, 1.75, 2.00 } };
        static readonly double[] ConsC = { 0.6, 1.8, 6.7 };
        /// <summary>
        /// Each SelectedIndex set in the constructor raises Calc; this flag mutes those calls until
        /// every control holds its value.
        /// </summary>
        bool loading = true;

        internal StrengthForm(Transmission trans)
        {
            Trans = trans;
            InitializeComponent();
            Mats = File.ReadAllLines(Path.Combine(AllData.StartUpPath, "gear", "Material.csv")).Skip(1)
                .Where(s => s.Trim() != "").Select(s => s.Split(',')).ToArray();
            foreach (var c in new[] { cmbMat1, cmbMat2 }) c.Items.AddRange(Mats.Select(r => (object)r[0]).ToArray());
            // A zero σHlim means no material has been picked yet, so rows 2 and 1 are preselected.
            if (GearDefinition.gMat1.Hlimt == 0) { GearDefinition.gMat1.Row = 2; GearDefinition.gMat2.Row = 1; }
            cmbMat1.SelectedIndex = Math.Min(GearDefinition.gMat1.Row, Mats.Length - 1);
            cmbMat2.SelectedIndex = Math.Min(GearDefinition.gMat2.Row, Mats.Length - 1);
            // Stored indices are clamped into each box's item range.
            cmbKaFlag.SelectedIndex = Math.Max(0, Math.Min(2, (int)Trans.KaFlag));
            cmbKaValue.SelectedIndex = Math.Max(0, Math.Min(2, (int)Trans.KaValue));
            cmbCons.SelectedIndex = Math.Max(0, Math.Min(2, (int)Trans.Cons));
            cmbFace.SelectedIndex = Math.Max(0, Math.Min(1, (int)Trans.ConsFace));
            chkMade.Checked = Trans.ConsMade;
            txtKv.Text = (Trans.Kv > 0 ? Trans.Kv : 1.1).ToString();
            loading = false;
            Calc(null, null);
        }

        static double Interp(double[] x, double[] y, double v)
        {
            int i = 1;
            while (i < x.Length - 1 && v > x[i]) i++;
            // Linear interpolation in the bracketing interval, with v clamped to the table ends:
            // Zv = 22 lies in 20…25 and gives YFa = 2.80 − 0.18 × 0.4 = 2.728, while Zv = 10 gives
            // the first entry.
            return y[i - 1] + (y[i] - y[i - 1]) * (Math.Min(Math.Max(v, x[0]), x[x.Length - 1]) - x[i - 1]) / (x[i] - x[i - 1]);
        }

        static readonly double[] ZvT = { 17, 20, 25, 30, 40, 50, 60, 80, 100, 200, 1000 },
            YFaT = { 2.97, 2.80, 2.62, 2.52, 2.40, 2.32, 2.28, 2.22, 2.18, 2.12, 2.06 },
            YSaT = { 1.52, 1.55, 1.59, 1.625, 1.67, 1.70, 1.73, 1.77, 1.79, 1.865, 1.97 };

        // 输入写回 Trans 与 GearDefinition.gMat1/2, 然后计算
        internal void Calc(object sender, EventArgs e)
        {
            if (loading) return;
            Material[] mat = { GearDefinition.gMat1, GearDefinition.gMat2 };
            ComboBox[] cm = { cmbMat1, cmbMat2 };
            Label[] ll = { lblLim1, lblLim2 };
            for (int k = 0; k < 2; k++)
            {
                mat[k].Row = (short)cm[k].SelectedIndex;
                mat[k].Hlimt = double.Parse(Mats[mat[k].Row][1]);
                mat[k].Flimt = double.Parse(Mats[mat[k].Row][2]);
                ll[k].Text = string.Format("σHlim = {0} MPa   σFlim = {1} MPa", mat[k].Hlimt, mat[k].Flimt);
            }
            Trans.KaFlag = (short)cmbKaFlag.SelectedIndex;
            Trans.KaValue = (short)cmbKaValue.SelectedIndex;
            Trans.Ka = KaTable[Trans.KaFlag, Trans.KaValue];
            // An unreadable Kv, or one below 1, leaves the previous Trans.Kv in force.
            if (double.TryParse(txtKv.Text, out double kv) && kv >= 1) Trans.Kv = kv;
            Trans.Cons = (short)cmbCons.SelectedIndex;
            Trans.ConsFace = (short)cmbFace.SelectedIndex;
            Trans.ConsMade = chkMade.Checked;
            // CalLoad refreshes Ft from the current torque before it is read below.
            Trans.CalLoad();

            double mn = Trans.M, beta = Trans.B * Math.PI / 180, bb = Trans.Bb, at = Trans.G1.alf_t, atw = Trans.Atw;
            double d1 = Trans.G1.Dn * 1000, b = Math.Min(Trans.B1, Trans.B2), u = Trans.Z2 / Trans.Z1, ft = Trans.Ft;
            // εβ is capped at 1 for Zε and Yβ, and εαn = εα/cos²βb feeds Yε.
            double ea = Trans.Ea, eb = Math.Min(Trans.Eb, 1), ean = ea / Math.Pow(Math.Cos(bb), 2), phi = b / d1;
            double ZH = Math.Sqrt(2 * Math.Cos(bb) * Math.Cos(atw) / (Math.Pow(Math.Cos(at), 2) * Math.Sin(atw)));
            double ZE = 189.8, Ze = Math.Sqrt((4 - ea) / 3 * (1 - eb) + eb / ea), Zb = Math.Sqrt(Math.Cos(beta));
            // KHβ depends on hardness and arrangement through φ = b/d1: soft faces, symmetric
            // arrangement (C = 0.6), φ = 0.5 and b = 20 give 1.12 + 0.18 × 1.15 × 0.25 + 0.0046 ≈
            // 1.176.
            double Khb = Trans.ConsFace == 0 ? 1.12 + 0.18 * (1 + ConsC[Trans.Cons] * phi * phi) * phi * phi + 0.23e-3 * b
                                             : 1.05 + 0.26 * (1 + ConsC[Trans.Cons] * phi * phi) * phi * phi + 0.10e-3 * b;
            // Adjustment or running-in cuts the part of KHβ above 1 by a fifth.
            if (Trans.ConsMade) Khb = 1 + 0.8 * (Khb - 1);
            // KFβ raises KHβ to an exponent built from b/h, with h = mn(2ha* + c*).
            double bh = b / (mn * (2 * Trans.Hc + Trans.C)), Kfb = Math.Pow(Khb, bh * bh / (1 + bh + bh * bh));
            // KHα steps with the accuracy grade T2 and is used for both the contact and the
            // bending stress.
            double Kha = Trans.T2 <= 6 ? 1.0 : Trans.T2 == 7 ? 1.1 : Trans.T2 == 8 ? 1.2 : 1.4;
            double K = Trans.Ka * Trans.Kv * Kha;
            double Ye = 0.25 + 0.75 / ean, Yb = Math.Max(0.75, 1 - eb * Trans.B / 120);
            // The factor is u + 1 for an external pair and u − 1 for an internal one; σH is the
            // same for both gears, and only the allowed stress differs.
            double sh = ZH * ZE * Ze * Zb * Math.Sqrt(K * Khb * ft / (d1 * b) * (u + (Trans.Type ? 1 : -1)) / u);
            string s = string.Format("ZH={0:0.000} ZE={1} Zε={2:0.000} Zβ={3:0.000} KA={4} Kv={5} KHβ={6:0.000} KFβ={7:0.000} KHα=KFα={8}\nFt = {9:0.0} N   b = {10} mm   d1 = {11:0.000} mm\n",
                ZH, ZE, Ze, Zb, Trans.Ka, Trans.Kv, Khb, Kfb, Kha, ft, b, d1);
            Gear[] g = { Trans.G1, Trans.G2 };
            for (int k = 0; k < 2; k++)
            {
                bool ring = g[k].Ring;
                // A ring gear takes fixed YFa and YSa values, while external gears interpolate on
                // Zv.
                double yfa = ring ? 2.053 : Interp(ZvT, YFaT, g[k].Zv), ysa = ring ? 2.65 : Interp(ZvT, YSaT, g[k].Zv);
                SigH[k] = sh;
                SigF[k] = K * Kfb * ft / (b * mn) * yfa * ysa * Ye * Yb;
                SH[k] = mat[k].Hlimt / SigH[k];
                // SH and SF are limit-over-stress ratios, with the bending limit doubled first.
                SF[k] = 2 * mat[k].Flimt / SigF[k];
                s += string.Format("\n{0}: YFa={1:0.000} YSa={2:0.000} Yε={3:0.000} Yβ={4:0.000}\n   σH = {5:0.0} MPa  SH = {6:0.00}   σF = {7:0.0} MPa  SF = {8:0.00}",
                    k == 0 ? "小齿轮" : "大齿轮", yfa, ysa, Ye, Yb, SigH[k], SH[k], SigF[k], SF[k]);
            }
            lblResult.Text = s;
        }

        private void InitializeComponent()
        {
            int y = 15;
            ComboBox C(string t, params string[] items)
            {
                Controls.Add(new Label { Location = new System.Drawing.Point(15, y + 3), AutoSize = true, Text = t });
                var c = new ComboBox { Location = new System.Drawing.Point(130, y), Size = new System.Drawing.Size(200, 21), DropDownStyle = ComboBoxStyle.DropDownList };
                c.Items.AddRange(items); c.SelectedIndexChanged += Calc; Controls.Add(c); y += 30; return c;
            }
            Label L(int h) { var l = new Label { Location = new System.Drawing.Point(130, y), AutoSize = true }; Controls.Add(l); y += h; return l; }
            cmbMat1 = C("小齿轮材料"); lblLim1 = L(25);
            cmbMat2 = C("大齿轮材料"); lblLim2 = L(25);
            cmbKaFlag = C("原动机工作特性", "均匀平稳", "轻微冲击", "中等冲击");
            cmbKaValue = C("工作机工作特性", "均匀平稳", "中等冲击", "严重冲击");
            cmbCons = C("齿轮布置", "对称布置", "非对称布置", "悬臂布置");
            cmbFace = C("齿面硬度", "软齿面 (≤350HBW)", "硬齿面 (>350HBW)");
            Controls.Add(new Label { Location = new System.Drawing.Point(15, y + 3), AutoSize = true, Text = "动载系数 Kv" });
            txtKv = new TextBox { Location = new System.Drawing.Point(130, y), Size = new System.Drawing.Size(60, 21) };
            txtKv.TextChanged += Calc;
            chkMade = new CheckBox { Location = new System.Drawing.Point(200, y), AutoSize = true, Text = "装配时检验调整或跑合" };
            chkMade.CheckedChanged += Calc;
            Controls.AddRange(new Control[] { txtKv, chkMade });
            y += 35;
            lblResult = L(0);
            lblResult.Left = 15;
            ClientSize = new System.Drawing.Size(560, y + 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Text = "齿轮强度校核 (GB/T 3480)";
        }
    }
}
