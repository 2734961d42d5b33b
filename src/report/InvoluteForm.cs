// 渐开线函数计算器: inv α = tan α − α, 及由 inv α 反求 α
using System;
using System.Windows.Forms;
using Interop.Office.Core;

namespace GearDesign.report
{
    /// <summary>
    /// Dialog converting a pressure angle in degrees to its involute value and back: each button
    /// parses one box, range-checks it, converts between degrees and radians around a Gear call,
    /// and fills the other box or shows an alert.
    /// </summary>
    internal class InvoluteForm : Form
    {
        internal TextBox txtAngle, txtInv;
        internal Button btnInv, btnAngle;

        internal InvoluteForm() { InitializeComponent(); }

        private void btnInv_Click(object sender, EventArgs e)
        {
            // For example, 20 becomes 20·π/180 ≈ 0.349066 rad before Gear.Inv.
            if (double.TryParse(txtAngle.Text, out double a) && a >= 0 && a < 90)
                txtInv.Text = Gear.Inv(a * Math.PI / 180).ToString("0.0000000000");
            else StringOperate.Alert("角度应在 0～90° 之间");
        }

        private void btnAngle_Click(object sender, EventArgs e)
        {
            if (double.TryParse(txtInv.Text, out double v) && v >= 0)
                txtAngle.Text = (Gear.InvInv(v) * 180 / Math.PI).ToString("0.000000");
            else StringOperate.Alert("inv α 应为非负数");
        }

        private void InitializeComponent()
        {
            txtAngle = new TextBox { Location = new System.Drawing.Point(100, 15), Size = new System.Drawing.Size(120, 21), Text = "20" };
            txtInv = new TextBox { Location = new System.Drawing.Point(100, 45), Size = new System.Drawing.Size(120, 21) };
            btnInv = new Button { Location = new System.Drawing.Point(20, 80), Size = new System.Drawing.Size(95, 25), Text = "α → invα" };
            btnAngle = new Button { Location = new System.Drawing.Point(125, 80), Size = new System.Drawing.Size(95, 25), Text = "invα → α" };
            btnInv.Click += btnInv_Click;
            btnAngle.Click += btnAngle_Click;
            Controls.AddRange(new Control[] { txtAngle, txtInv, btnInv, btnAngle,
                new Label { Location = new System.Drawing.Point(15, 18), AutoSize = true, Text = "压力角 α (°)" },
                new Label { Location = new System.Drawing.Point(15, 48), AutoSize = true, Text = "inv α" } });
            AcceptButton = btnInv;
            ClientSize = new System.Drawing.Size(240, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "渐开线函数计算";
        }
    }
}
