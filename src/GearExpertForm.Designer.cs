using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using Interop.Office.Core;
using CheckEnvironment;

namespace Interop.Office.Core
{
 partial class GearExpertForm : System.Windows.Forms.Form
 {
  SolidWorks.Interop.sldworks.TextFormat NoteTextFormat
  {
   get
   {
    if (swApp.ActiveDoc != null) return (SolidWorks.Interop.sldworks.TextFormat)((ModelDoc2)swApp.ActiveDoc).GetUserPreferenceTextFormat((int)swUserPreferenceTextFormatting_e.swDetailingNoteTextFormat);
    else return null;
   }
  }

  private void PlaceAnnotation(SolidWorks.Interop.sldworks.Annotation annotation, double x, double y, double z, double charHeight, bool bLeader)
  {
   if (annotation != null)
   {
    SolidWorks.Interop.sldworks.TextFormat textFormat = null;

    if (bLeader)
     annotation.SetLeader2(true, (int)swLeaderSide_e.swLS_SMART, true, true, true, false);
    else
     annotation.SetLeader2(false, (int)swLeaderSide_e.swLS_SMART, true, false, false, false);
    annotation.SetPosition(x, y, z);
    annotation.SetTextFormat(0, true, textFormat);
    textFormat = NoteTextFormat;
    textFormat.TypeFaceName = "仿宋_GB2312";
    textFormat.LineSpacing = 0.0007;
    textFormat.CharHeight = charHeight;
    annotation.SetTextFormat(0, false, textFormat);
   }
  }

  private void PlaceAnnotation(SolidWorks.Interop.sldworks.Annotation annotation, double x, double y, double z, double charHeight)
  {
   if (annotation != null)
   {
    var textFormat = default(SolidWorks.Interop.sldworks.TextFormat);
    annotation.SetLeader2(false, (int)swLeaderSide_e.swLS_SMART, true, false, false, false);
    annotation.SetPosition(x, y, z);
    annotation.SetTextFormat(0, true, textFormat);
    textFormat = NoteTextFormat;
    textFormat.TypeFaceName = "仿宋_GB2312";
    textFormat.LineSpacing = 0.0007;
    textFormat.CharHeight = charHeight;
    annotation.SetTextFormat(0, false, textFormat);
   }
  }

  private void cmbJmin_TextChanged(object sender, EventArgs e)
  {
   Trans.G1.Jmin = cmbJmin.Text;
   Trans.G2.Jmin = cmbJmin.Text;
   Trans.Dd = cmbJmin.Text;
  }

  private void cmbJmax_TextChanged(object sender, EventArgs e)
  {
   Trans.G1.Jmax = cmbJmax.Text;
   Trans.G2.Jmax = cmbJmax.Text;
   Trans.Du = cmbJmax.Text;
  }

  internal void CalculateParameter()
  {
   Trans.CalT();
   Trans.CalX(false);
   UpdateGeometry();
   if(btnGear2.FlatStyle == FlatStyle.Popup)
    UpdateDimensions(Trans.G2);
   else
    UpdateDimensions(Trans.G1);
   tabTolerances_Click(null, null);
   UpdateLoads();
  }

  private void InitializeComponent()
  {
   int lw = 120, cw = 80;
   GroupBox G(Control p, string t, int x, int y, int w, int h) { var g = new GroupBox { Text = t }; g.SetBounds(x, y, w, h); p.Controls.Add(g); return g; }
   RadioButton R(Control p, string t, int y, int ti = 0) { var r = new RadioButton { Text = t, AutoSize = true, Location = new Point(12, y), TabIndex = ti }; p.Controls.Add(r); return r; }
   Button B(Control p, string t, int x, int y, int w = 90) { var b = new Button { Text = t, UseVisualStyleBackColor = true }; b.SetBounds(x, y, w, 25); p.Controls.Add(b); return b; }
   PictureBox P(Control p, int x, int y) { var b = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom }; b.SetBounds(x, y, 120, 80); p.Controls.Add(b); return b; }
   TextBox Tx(bool ro = true) => new TextBox { ReadOnly = ro };
   ComboBox C(string items) { var c = new ComboBox(); c.Items.AddRange(items.Split(' ')); return c; }
   Label L(Control p, string t, int x, int y, params Control[] cs)
   {
    var l = new Label { Text = t, AutoSize = false, Location = new Point(x, y + 3), Size = new Size(lw, 18) };
    p.Controls.Add(l); x += lw;
    foreach (var c in cs) { c.SetBounds(x, y, cw, 21); p.Controls.Add(c); x += cw + 6; }
    return l;
   }
   components = new System.ComponentModel.Container();
   helpProvider1 = new HelpProvider();
   SuspendLayout();
   // 菜单
   menuStrip1 = new MenuStrip();
   toolCalculate = new ToolStripMenuItem("计算(&C)", null, btnCalculate_Click);
   toolReport = new ToolStripMenuItem("计算报告(&R)", null, mnuText_Click);
   ToolStrength = new ToolStripMenuItem("强度校核(&S)", null, btnStrength_Click);
   toolLessT = new ToolStripMenuItem("少齿差内啮合(&L)", null, mnuLessT_Click);
   mnuInv = new ToolStripMenuItem("渐开线函数(&I)", null, mnuInv_Click);
   帮助视频ToolStripMenuItem = new ToolStripMenuItem("帮助视频", null, 帮助视频ToolStripMenuItem_Click);
   menuStrip1.Items.AddRange(new ToolStripItem[] {
    new ToolStripMenuItem("文件(&F)", null, new ToolStripMenuItem("打开(&O)...", null, mnuOpen_Click), new ToolStripMenuItem("保存(&S)...", null, mnuSave_Click)),
    new ToolStripMenuItem("编辑(&E)", null, new ToolStripMenuItem("复制(&C)", null, tlbCopy_Click), new ToolStripMenuItem("粘贴(&V)", null, tlbPaste_Click)),
    new ToolStripMenuItem("工具(&T)", null, toolCalculate, toolReport, ToolStrength, toolLessT, mnuInv),
    new ToolStripMenuItem("帮助(&H)", null, 帮助视频ToolStripMenuItem) });
   // 顶部按钮
   pnlTop = new Panel { Dock = DockStyle.Top, Height = 36 };
   btnOK1 = B(pnlTop, "生成齿轮1", 8, 6); btnOK2 = B(pnlTop, "生成齿轮2", 104, 6); btnOKbar = B(pnlTop, "生成齿条", 200, 6);
   button1 = B(pnlTop, "齿轮1工程图", 296, 6, 100); button2 = B(pnlTop, "齿轮2工程图", 402, 6, 100);
   button1.Enabled = button2.Enabled = false;
   A3Combo = C("A0 A1 A2 A3 A4"); lw = 40; cw = 60; L(pnlTop, "图幅", 512, 8, A3Combo);
   // 选项卡
   tabGear = new TabControl { Dock = DockStyle.Fill };
   guide = new TabPage("设计向导"); tabGeomerty = new TabPage("几何参数"); tabDimension = new TabPage("齿轮尺寸");
   tabTolerances = new TabPage("精度公差"); tabLoad = new TabPage("载荷");
   tabGear.TabPages.AddRange(new[] { guide, tabGeomerty, tabDimension, tabTolerances, tabLoad });
   // 设计向导
   groupBox16 = G(guide, "计算方式", 8, 8, 400, 100);
   RadioCalType1 = R(groupBox16, "给定中心距 a，齿数和模数不变", 22, 1);
   RadioCalType2 = R(groupBox16, "给定中心距 a 和模数 m，由传动比 i 定齿数", 46, 2);
   RadioCalType3 = R(groupBox16, "给定齿数、模数和变位，求中心距", 70, 3);
   groupBox12 = G(guide, "啮合类型", 416, 8, 420, 100);
   RadioExternal = R(groupBox12, "外啮合", 24); RadioInternal = R(groupBox12, "内啮合", 56);
   ExternalPicture2 = P(groupBox12, 150, 14); InternalPicture2 = P(groupBox12, 280, 14);
   gpbDw = G(guide, "中心距约束", 8, 112, 400, 80);
   RadioX = R(gpbDw, "给定螺旋角 β，求总变位系数 x", 22); RadioB = R(gpbDw, "给定总变位系数 x，求螺旋角 β", 48);
   gpbW = G(guide, "齿宽", 416, 112, 420, 80);
   RadioUser = R(gpbW, "输入齿宽 b1、b2", 22); RadioDesigned = R(gpbW, "按齿宽系数设计", 48);
   groupBox13 = G(guide, "变位系数分配", 8, 196, 400, 150);
   RadioX1 = R(groupBox13, "输入 x1", 22, 1); RadioX2 = R(groupBox13, "平均分配", 46, 2); RadioX3 = R(groupBox13, "按齿数反比分配", 70, 3);
   RadioX4 = R(groupBox13, "齿顶滑动率相等", 94, 4); RadioX5 = R(groupBox13, "小齿轮不根切的最小变位", 118, 5);
   groupBox15 = G(guide, "载荷类型", 416, 196, 420, 100);
   RadioLoad1 = R(groupBox15, "已知功率 P1 和转速 n1", 22); RadioLoad2 = R(groupBox15, "已知转矩 T1 和转速 n1", 46); RadioLoad3 = R(groupBox15, "已知功率 P1 和转矩 T1", 70);
   groupBox14 = G(guide, "强度计算", 416, 300, 420, 100);
   Radiostrength1 = R(groupBox14, "齿面接触强度", 22); Radiostrength2 = R(groupBox14, "齿根弯曲强度", 46); Radiostrength3 = R(groupBox14, "接触和弯曲强度", 70);
   gpbS = G(guide, "设计方法", 8, 350, 400, 80);
   RadioMaterial = R(gpbS, "按材料设计", 22); RadioChick = R(gpbS, "校核计算", 48);
   // 几何参数
   lw = 110; cw = 90;
   GroupBox1 = G(tabGeomerty, "基本参数", 8, 8, 420, 370);
   numZ1 = new NumericUpDown { Minimum = 5, Maximum = 1000, Value = 20 }; numZ2 = new NumericUpDown { Minimum = 5, Maximum = 1000, Value = 40 };
   cmbM = C("1 1.25 1.5 2 2.5 3 4 5 6 8 10 12 16 20 25 32 40 50"); cmbA = C("14.5 15 20 25"); cmbB = C("0 8 10 12 15 20");
   cmbDir = C("右旋 左旋"); cmbHa = C("1 0.8"); cmbC = C("0.25 0.35 0.4"); cmbGearRatio = new ComboBox(); cmbAw = new ComboBox();
   txtIa = Tx(); txtIDe = Tx();
   Label1 = L(GroupBox1, "齿数 z1", 10, 22, numZ1); Label2 = L(GroupBox1, "齿数 z2", 10, 50, numZ2);
   Label3 = L(GroupBox1, "法面模数 mn", 10, 78, cmbM); Label4 = L(GroupBox1, "法面压力角 αn", 10, 106, cmbA);
   Label5 = L(GroupBox1, "螺旋角 β", 10, 134, cmbB); Label6 = L(GroupBox1, "螺旋方向", 10, 162, cmbDir);
   Label7 = L(GroupBox1, "齿顶高系数 ha*", 10, 190, cmbHa); Label8 = L(GroupBox1, "顶隙系数 c*", 10, 218, cmbC);
   Label9 = L(GroupBox1, "传动比 i", 10, 246, cmbGearRatio); Label10 = L(GroupBox1, "中心距 a", 10, 274, cmbAw);
   Label11 = L(GroupBox1, "齿数比 u", 10, 302, txtIa); Label12 = L(GroupBox1, "传动比误差 %", 10, 330, txtIDe);
   picExternal = P(GroupBox1, 280, 22); picInternal = P(GroupBox1, 280, 22); picDirRight = P(GroupBox1, 280, 134); picDirLeft = P(GroupBox1, 280, 134);
   lw = 150; cw = 80;
   GroupBox4 = G(tabGeomerty, "变位系数", 436, 8, 400, 200);
   txtX = Tx(false); txtX1 = Tx(false); txtX2 = Tx(false); txtXa1 = Tx(); txtXa2 = Tx();
   txtXb1 = Tx(); txtXb2 = Tx(); txtXc1 = Tx(); txtXc2 = Tx();
   Label28 = L(GroupBox4, "总变位系数 x", 10, 22, txtX); Label23 = L(GroupBox4, "变位系数 x1 / x2", 10, 50, txtX1, txtX2);
   Label24 = L(GroupBox4, "最小变位 xmin1 / xmin2", 10, 78, txtXa1, txtXa2); Label25 = L(GroupBox4, "齿顶厚 sa1/mn, sa2/mn", 10, 106, txtXb1, txtXb2);
   Label26 = L(GroupBox4, "齿顶滑动率 η1 / η2", 10, 134, txtXc1, txtXc2);
   CalculateXButton = B(GroupBox4, "计算", 160, 164, 80);
   GroupBox3 = G(tabGeomerty, "齿宽与重合度", 436, 212, 400, 110);
   txtB1 = Tx(false); txtB2 = Tx(false); txtFd1 = Tx(); txtFd2 = Tx(); txtEa = Tx();
   Label19 = L(GroupBox3, "齿宽 b1 / b2 (mm)", 10, 22, txtB1, txtB2); Label20 = L(GroupBox3, "齿宽系数 φd1 / φd2", 10, 50, txtFd1, txtFd2);
   Label21 = L(GroupBox3, "总重合度 εγ", 10, 78, txtEa);
   GroupBox2 = G(tabGeomerty, "齿根圆角", 436, 326, 400, 56);
   cmbFillet = C("0.38"); Label14 = L(GroupBox2, "齿根圆角系数 ρf*", 10, 22, cmbFillet); btnCalPfP = B(GroupBox2, "计算", 230, 20, 80);
   // 齿轮尺寸
   lw = 150; cw = 110;
   GroupBox5 = G(tabDimension, "齿轮尺寸 (mm, °)", 8, 8, 830, 400);
   btnGear1 = B(GroupBox5, "齿轮1", 10, 20); btnGear2 = B(GroupBox5, "齿轮2", 106, 20);
   txtSw = Tx(); txtS = Tx(); txtHcn = Tx(); txtSc = Tx(); txtZv = Tx(); txtAt = Tx(); txtDm = Tx(); txtMd = Tx();
   txtDa = Tx(); txtDf = Tx(); txtDw = Tx(); txtDb = Tx(); txtAg = Tx(); txtDn = Tx(); txtAtw = Tx(); txtAwt = Tx();
   txtBb = Tx(); txtMt = Tx(); txtP = Tx(); txtPt = Tx(); txtPtb = Tx();
   Label30 = L(GroupBox5, "公法线长度 W / 跨齿数 k", 10, 54, txtSw); Label31 = L(GroupBox5, "分度圆弦齿厚 s", 10, 82, txtS);
   Label32 = L(GroupBox5, "分度圆弦齿高 hc", 10, 110, txtHcn); Label33 = L(GroupBox5, "固定弦齿厚 sc", 10, 138, txtSc);
   Label34 = L(GroupBox5, "当量齿数 zv", 10, 166, txtZv); Label35 = L(GroupBox5, "端面压力角 αt", 10, 194, txtAt);
   Label36 = L(GroupBox5, "量球直径 dp", 10, 222, txtDm); chkDm = new CheckBox { Text = "指定", AutoSize = true, Location = new Point(276, 224) }; GroupBox5.Controls.Add(chkDm);
   Label37 = L(GroupBox5, "跨球尺寸 M", 10, 250, txtMd); Label38 = L(GroupBox5, "齿顶圆直径 da", 10, 278, txtDa);
   Label39 = L(GroupBox5, "齿根圆直径 df", 10, 306, txtDf); Label40 = L(GroupBox5, "节圆直径 dw", 10, 334, txtDw);
   Label41 = L(GroupBox5, "基圆直径 db", 10, 362, txtDb);
   Label42 = L(GroupBox5, "标准中心距 a0", 420, 54, txtAg); Label43 = L(GroupBox5, "分度圆直径 d", 420, 82, txtDn);
   Label44 = L(GroupBox5, "端面啮合角 α't", 420, 110, txtAtw); Label45 = L(GroupBox5, "法面啮合角 α'n", 420, 138, txtAwt);
   Label46 = L(GroupBox5, "基圆螺旋角 βb", 420, 166, txtBb); Label47 = L(GroupBox5, "端面模数 mt", 420, 194, txtMt);
   Label48 = L(GroupBox5, "法向齿距 pn", 420, 222, txtP); Label49 = L(GroupBox5, "端面齿距 pt", 420, 250, txtPt);
   Label50 = L(GroupBox5, "端面基圆齿距 pbt", 420, 278, txtPtb);
   PicExternalD = P(GroupBox5, 420, 310); picInternalD = P(GroupBox5, 420, 310); picExternalM = P(GroupBox5, 560, 310); picInteralM = P(GroupBox5, 560, 310);
   // 精度公差
   lw = 100; cw = 60;
   GroupBox6 = G(tabTolerances, "精度等级", 8, 8, 300, 110);
   cmbGear1T1 = C("3 4 5 6 7 8 9 10 11 12"); cmbGear1T2 = C("3 4 5 6 7 8 9 10 11 12"); cmbGear1T3 = C("3 4 5 6 7 8 9 10 11 12");
   Label107 = L(GroupBox6, "第Ⅰ组精度", 10, 22, cmbGear1T1); Label108 = L(GroupBox6, "第Ⅱ组精度", 10, 50, cmbGear1T2); Label109 = L(GroupBox6, "第Ⅲ组精度", 10, 78, cmbGear1T3);
   GroupBox11 = G(tabTolerances, "齿厚偏差", 316, 8, 300, 110);
   cmbJmin = C("C D E F G H J K L M N P R S"); cmbJmax = C("C D E F G H J K L M N P R S");
   Label102 = L(GroupBox11, "齿厚上偏差", 10, 22, cmbJmin); Label103 = L(GroupBox11, "齿厚下偏差", 10, 50, cmbJmax);
   lw = 170; cw = 90;
   GroupBox8 = G(tabTolerances, "齿轮公差 (μm)    齿轮1 / 齿轮2", 8, 124, 420, 220);
   txtFpt1 = Tx(); txtFpt2 = Tx(); txtFp1 = Tx(); txtFp2 = Tx(); txtFa1 = Tx(); txtFa2 = Tx(); txtffa1 = Tx(); txtffa2 = Tx();
   txtFr1 = Tx(); txtFr2 = Tx(); txtFiw1 = Tx(); txtFiw2 = Tx(); txtFwwi1 = Tx(); txtFwwi2 = Tx();
   Label54 = L(GroupBox8, "单个齿距极限偏差 ±fpt", 10, 22, txtFpt1, txtFpt2); Label55 = L(GroupBox8, "齿距累积总公差 Fp", 10, 50, txtFp1, txtFp2);
   Label56 = L(GroupBox8, "齿廓总公差 Fα", 10, 78, txtFa1, txtFa2); Label62 = L(GroupBox8, "齿廓形状公差 ffα", 10, 106, txtffa1, txtffa2);
   Label63 = L(GroupBox8, "径向跳动公差 Fr", 10, 134, txtFr1, txtFr2); Label64 = L(GroupBox8, "径向综合总公差 Fi''", 10, 162, txtFiw1, txtFiw2);
   Label65 = L(GroupBox8, "一齿径向综合公差 fi''", 10, 190, txtFwwi1, txtFwwi2);
   GroupBox7 = G(tabTolerances, "螺旋线与轴线平行度 (μm)", 436, 124, 400, 110);
   txtFb = Tx(); txtfx = Tx(); txtfy = Tx();
   Label57 = L(GroupBox7, "螺旋线总公差 Fβ", 10, 22, txtFb); Label58 = L(GroupBox7, "轴线平面内平行度 fΣδ", 10, 50, txtfx); Label59 = L(GroupBox7, "垂直平面上平行度 fΣβ", 10, 78, txtfy);
   // 载荷
   lw = 150; cw = 100;
   GroupBox9 = G(tabLoad, "功率、转速和转矩", 8, 8, 410, 230);
   txtP1 = Tx(false); txtP2 = Tx(); txtE = Tx(false); txtN1 = Tx(false); txtN2 = Tx(); txtMk1 = Tx(false); txtMk2 = Tx();
   Label67 = L(GroupBox9, "输入功率 P1 (kW)", 10, 22, txtP1); Label68 = L(GroupBox9, "输出功率 P2 (kW)", 10, 50, txtP2);
   Label69 = L(GroupBox9, "传动效率 η", 10, 78, txtE); Label70 = L(GroupBox9, "转速 n1 (r/min)", 10, 106, txtN1);
   Label71 = L(GroupBox9, "转速 n2 (r/min)", 10, 134, txtN2); Label72 = L(GroupBox9, "转矩 T1 (N·m)", 10, 162, txtMk1);
   Label73 = L(GroupBox9, "转矩 T2 (N·m)", 10, 190, txtMk2);
   GroupBox10 = G(tabLoad, "啮合力与速度", 426, 8, 410, 200);
   txtFt = Tx(); txtFr = Tx(); txtFa = Tx(); txtFn = Tx(); txtV = Tx(); txtNE = Tx();
   Label80 = L(GroupBox10, "圆周力 Ft (N)", 10, 22, txtFt); Label81 = L(GroupBox10, "径向力 Fr (N)", 10, 50, txtFr);
   Label82 = L(GroupBox10, "轴向力 Fa (N)", 10, 78, txtFa); Label83 = L(GroupBox10, "法向力 Fn (N)", 10, 106, txtFn);
   Label84 = L(GroupBox10, "圆周速度 v (m/s)", 10, 134, txtV); Label85 = L(GroupBox10, "固有频率 nE (r/min)", 10, 162, txtNE);
   // 事件
   numZ1.ValueChanged += numZ1_ValueChanged; numZ1.KeyUp += numZ1_KeyUp; numZ2.ValueChanged += numZ2_ValueChanged; numZ2.KeyUp += numZ2_KeyUp;
   cmbA.SelectedIndexChanged += cmbA_SelectedIndexChanged; cmbA.KeyUp += cmbA_KeyUp; cmbB.SelectedIndexChanged += cmbB_SelectedIndexChanged; cmbB.KeyUp += cmbB_KeyUp;
   cmbDir.SelectedIndexChanged += cmbDir_SelectedIndexChanged; cmbDir.KeyUp += cmbDir_KeyUp; cmbM.SelectedIndexChanged += cmbM_SelectedIndexChanged; cmbM.KeyUp += cmbM_KeyUp;
   cmbAw.SelectedIndexChanged += cmbAw_SelectedIndexChanged; cmbAw.KeyUp += cmbAw_KeyUp; cmbFillet.SelectedIndexChanged += cmbFillet_SelectedIndexChanged; cmbFillet.KeyUp += cmbFillet_KeyUp;
   cmbGearRatio.SelectedIndexChanged += cmbGearRatio_SelectedIndexChanged; cmbGearRatio.KeyUp += cmbGearRatio_KeyUp;
   cmbHa.SelectedIndexChanged += cmbHa_SelectedIndexChanged; cmbHa.KeyUp += cmbHa_KeyUp; cmbC.SelectedIndexChanged += cmbC_SelectedIndexChanged; cmbC.KeyUp += cmbC_KeyUp;
   btnCalPfP.Click += btnCalPfP_Click; CalculateXButton.Click += btnCalculate_Click;
   txtX1.TextChanged += txtX1_TextChanged; txtX2.TextChanged += txtX2_TextChanged; txtX.TextChanged += txtX_TextChanged;
   txtB1.TextChanged += txtB1_TextChanged; txtB2.TextChanged += txtB2_TextChanged; tabTolerances.Click += tabTolerances_Click;
   cmbGear1T1.TextChanged += cmbGear1T1_TextChanged; cmbGear1T2.TextChanged += cmbGear1T2_TextChanged; cmbGear1T3.TextChanged += cmbGear1T3_TextChanged;
   cmbJmin.SelectedIndexChanged += cmbJmin_SelectedIndexChanged; cmbJmin.TextChanged += cmbJmin_TextChanged;
   cmbJmax.SelectedIndexChanged += cmbJmax_SelectedIndexChanged; cmbJmax.TextChanged += cmbJmax_TextChanged;
   txtP1.TextChanged += txtP1_TextChanged; txtE.TextChanged += txtE_TextChanged; txtN1.TextChanged += txtN1_TextChanged; txtMk1.TextChanged += txtMk1_TextChanged;
   btnOK1.Click += btnOK1_Click; btnOK2.Click += btnOK2_Click; btnOKbar.Click += btnOKbar_Click; button1.Click += button1_Click; button2.Click += button2_Click;
   btnGear1.Click += btnGear1_Click; btnGear2.Click += btnGear2_Click; chkDm.CheckedChanged += chkDm_CheckedChanged; txtDm.TextChanged += txtDm_TextChanged;
   tabGear.SelectedIndexChanged += tabGear_SelectedIndexChanged;
   RadioExternal.CheckedChanged += RadioExternal_CheckedChanged; RadioInternal.CheckedChanged += RadioExternal_CheckedChanged;
   RadioX.CheckedChanged += RadioC_CheckedChanged; RadioB.CheckedChanged += RadioC_CheckedChanged;
   RadioUser.CheckedChanged += RadioUser_CheckedChanged; RadioDesigned.CheckedChanged += RadioUser_CheckedChanged;
   foreach (var r in new[] { RadioCalType1, RadioCalType2, RadioCalType3 }) r.CheckedChanged += RadioCalType_CheckedChanged;
   foreach (var r in new[] { RadioLoad1, RadioLoad2, RadioLoad3 }) r.CheckedChanged += RadioLoad_CheckedChanged;
   foreach (var r in new[] { RadioX1, RadioX2, RadioX3, RadioX4, RadioX5 }) r.CheckedChanged += RadioX_CheckedChanged;
   // 窗体
   AutoScaleMode = AutoScaleMode.Font; ClientSize = new Size(860, 560); StartPosition = FormStartPosition.CenterScreen;
   Text = "渐开线圆柱齿轮设计";
   Controls.Add(tabGear); Controls.Add(pnlTop); Controls.Add(menuStrip1); MainMenuStrip = menuStrip1;
   Load += GearExpertForm_Load; FormClosing += GearExpertForm_FormClosing;
   ResumeLayout(false); PerformLayout();
  }

  //窗体（Form）重写的方法；窗体的内存在这里释放
  protected override void Dispose(bool disposing)
  {
   if (disposing && (components != null))
   {
    components.Dispose();
   }
   base.Dispose(disposing);
  }
 }
}
