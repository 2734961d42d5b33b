// 齿轮零件图对话框: 结构形式、孔径、倒角、自定义模孔与轴长、零件名称
using System;
using System.Windows.Forms;
using GearDesign.cal;

namespace Interop.Office.Core
{
    internal class GearStructureForm : Form
    {
        /// <summary>
        /// largeGear is read only when the form loads: true preselects 锻造, false preselects 小齿轮.
        /// </summary>
        internal bool largeGear, _istz;
        internal Gear _G;
        internal string _GearTitle, jiegou = "小齿轮";
        internal TextBox txtBore, txtChamfer, txtHoleDiameter, txtHoleCount, txtFrontShaft, txtBackShaft, txtTitle;
        internal CheckBox chkCustomStructure;
        internal RadioButton rdoPinion, rdoSolid, rdoForged;
        internal Button btnOK, btnCancel;

        internal GearStructureForm() { InitializeComponent(); }

        // 默认值按齿轮尺寸给出 (mm): 孔径 ≈ 0.3 df, 倒角 1, 模孔直径为腹板高的 1/4
        private void GearStructureForm_Load(object sender, EventArgs e)
        {
            // Without a gear every box stays empty and no structure button is checked, so _G has
            // to be set before the dialog is shown.
            if (_G == null) return;
            double df = _G.Df * 1000, d = Math.Max(6, Math.Round(0.3 * df));
            txtBore.Text = d.ToString();
            txtChamfer.Text = "1";
            // For example, df = 95 mm gives a bore of Math.Round(28.5) = 28 (ties round to even)
            // and a mold hole of (95 − 16 − 44.8) / 4 = 8.55, shown as 9; negative results are
            // clamped to 0.
            txtHoleDiameter.Text = Math.Max(0, Math.Round((df - 16 - 1.6 * d) / 4)).ToString();
            txtHoleCount.Text = "4";
            txtFrontShaft.Text = txtBackShaft.Text = "10";
            txtTitle.Text = "齿轮" + _G.z;
            (largeGear ? rdoForged : rdoPinion).Checked = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If no button is checked, the structure falls back to 小齿轮.
            jiegou = rdoSolid.Checked ? "整体" : rdoForged.Checked ? "锻造" : "小齿轮";
            _GearTitle = txtTitle.Text;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            TextBox T(string t, int x, int y) { Controls.Add(new Label { Location = new System.Drawing.Point(x, y + 3), AutoSize = true, Text = t });
                var b = new TextBox { Location = new System.Drawing.Point(x + 95, y), Size = new System.Drawing.Size(70, 21) }; Controls.Add(b); return b; }
            RadioButton R(string t, int x) { var r = new RadioButton { Location = new System.Drawing.Point(x, 15), AutoSize = true, Text = t }; Controls.Add(r); return r; }
            rdoPinion = R("小齿轮", 15); rdoSolid = R("整体", 105); rdoForged = R("锻造", 195);
            txtTitle = T("零件名称", 15, 45);
            txtBore = T("孔径 (mm)", 15, 75);
            txtChamfer = T("倒角 (mm)", 15, 105);
            chkCustomStructure = new CheckBox { Location = new System.Drawing.Point(15, 135), AutoSize = true, Text = "自定义模孔和轴长" };
            Controls.Add(chkCustomStructure);
            txtHoleDiameter = T("模孔直径 (mm)", 15, 160);
            txtHoleCount = T("模孔个数", 15, 190);
            txtFrontShaft = T("正面轴长 (mm)", 15, 220);
            txtBackShaft = T("反面轴长 (mm)", 15, 250);
            btnOK = new Button { Location = new System.Drawing.Point(200, 75), Size = new System.Drawing.Size(75, 25), Text = "确定" };
            btnCancel = new Button { Location = new System.Drawing.Point(200, 105), Size = new System.Drawing.Size(75, 25), Text = "取消", DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Load += GearStructureForm_Load;
            ClientSize = new System.Drawing.Size(290, 285);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "齿轮结构";
        }
    }
}
