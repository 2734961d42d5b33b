/*
 * Holds one gear-pair design in a Transmission object (Trans) and keeps the window's controls in
 * step with it. Load copies Trans values into the combo and text boxes, sets the option radio
 * buttons through guide_Activated, and then clicks toolCalculate. The radio handlers write the
 * chosen options back into Trans and switch which inputs are editable, and several of them start a
 * new calculation. The menu handlers open, save and export designs, and open helper windows. All
 * of these handlers share Trans and the static materials GearDefinition.gMat1 and gMat2.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using GearDesign.cal;
using GearDesign.report;
using GearDesign;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;


namespace Interop.Office.Core
{
	internal partial class GearExpertForm : Form
	{



		private string _GearTitle;

        private double kongjing;
        private double geshu;
        private double zhengzhou;
        private double fanzhou;
        private string strError;
        private double bore;
        private double chamfer;
        private double keyWidth;
        private double keyDepth;
        private string boreText;
        private string chamferText;

        internal TabPage guide;
        internal TabPage tabGeomerty;
        internal GroupBox GroupBox2;
        internal Button btnCalPfP;
        internal PictureBox PictureBox3;
        internal ComboBox cmbFillet;
        internal Label Label18;
        internal Label Label17;
        internal Label Label16;
        internal Label Label15;
        internal Label Label14;
        internal GroupBox GroupBox1;
        internal NumericUpDown numZ2;
        internal PictureBox picExternal;
        internal PictureBox picInternal;
        internal ComboBox cmbGearRatio;
        internal Label Label98;
        internal PictureBox picAngel;
        internal Label Label13;
        internal Label Label12;
        internal Label Label11;
        internal Label Label10;
        internal ComboBox cmbAw;
        internal Label Label9;
        internal Label Label8;
        internal TextBox txtIDe;
        internal TextBox txtIa;
        internal Label Label7;
        internal Label Label6;
        internal Label Label5;
        internal Label Label4;
        internal Label Label3;
        internal Label Label2;
        internal Label Label1;
        internal PictureBox picDirRight;
        internal PictureBox picDirLeft;
        internal GroupBox GroupBox4;
        internal Button CalculateXButton;
        internal PictureBox picCorrection;
        internal TextBox txtXc2;
        internal TextBox txtXc1;
        internal TextBox txtXb2;
        internal TextBox txtXb1;
        internal TextBox txtXa2;
        internal TextBox txtXa1;
        internal TextBox txtX;
        internal TextBox txtX2;
        internal TextBox txtX1;
        internal Label Label26;
        internal Label Label25;
        internal Label Label24;
        internal Label Label23;
        internal Label Label28;
        internal GroupBox GroupBox3;
        internal PictureBox picWidth;
        internal Label Label22;
        internal TextBox txtEa;
        internal TextBox txtFd1;
        internal TextBox txtB2;
        internal TextBox txtB1;
        internal Label Label21;
        internal Label Label20;
        internal Label Label19;
        internal TabPage tabDimension;
        internal GroupBox GroupBox5;
        internal TextBox txtMd;
        internal TextBox txtDb;
        internal TextBox txtHcn;
        internal TextBox txtSw;
        internal TextBox txtDa;
        internal TextBox txtDf;
        internal Button btnGear2;
        internal TextBox txtDn;
        internal TextBox txtSc;
        internal Label Label35;
        internal TextBox txtDw;
        internal Label Label34;
        internal TextBox txtDm;
        internal CheckBox chkDm;
        internal PictureBox picDimension3;
        internal PictureBox picInteralM;
        internal TextBox txtZv;
        internal TextBox txtS;
        internal Label Label33;
        internal Label Label32;
        internal Label Label31;
        internal Label Label30;
        internal PictureBox picDimension1;
        internal Button btnGear1;
        internal PictureBox picExternalM;
        internal PictureBox picInternalD;
        internal PictureBox PicExternalD;
        internal Label Label53;
        internal Label Label52;
        internal Label Label51;
        internal Label Label50;
        internal Label Label49;
        internal Label Label48;
        internal Label Label47;
        internal Label Label45;
        internal TextBox txtPtb;
        internal TextBox txtPt;
        internal TextBox txtP;
        internal TextBox txtMt;
        internal TextBox txtAg;
        internal TextBox txtBb;
        internal TextBox txtAtw;
        internal TextBox txtAwt;
        internal TextBox txtAt;
        internal Label Label44;
        internal Label Label43;
        internal Label Label42;
        internal Label Label41;
        internal Label Label40;
        internal Label Label39;
        internal Label Label38;
        internal Label Label37;
        internal Label Label36;
        internal Label Label46;
        internal TabPage tabTolerances;
        internal GroupBox GroupBox8;
        internal Label Label110;
        internal Label Label111;
        internal TextBox txtFa2;
        internal TextBox txtFa1;
        internal TextBox txtFp2;
        internal TextBox txtFp1;
        internal Label Label112;
        internal Label Label113;
        internal Label Label101;
        internal TextBox txtFiw2;
        internal TextBox txtFiw1;
        internal Label Label105;
        internal Label Label100;
        internal Label Label99;
        internal Label Label66;
        internal Label Label65;
        internal Label Label63;
        internal Label Label62;
        internal TextBox txtFwwi2;
        internal TextBox txtFwwi1;
        internal TextBox txtffa2;
        internal TextBox txtffa1;
        internal TextBox txtFpt2;
        internal TextBox txtFpt1;
        internal Label Label56;
        internal Label Label55;
        internal Label Label54;
        internal TextBox txtFr2;
        internal TextBox txtFr1;
        internal Label Label64;
        internal GroupBox GroupBox7;
        internal Label Label57;
        internal Label Label104;
        internal TextBox txtFb;
        internal Label Label106;
        internal Label Label61;
        internal TextBox txtfy;
        internal TextBox txtfx;
        internal Label Label59;
        internal Label Label58;
        internal GroupBox GroupBox11;
        internal ComboBox cmbJmin;
        internal ComboBox cmbJmax;
        internal Label Label102;
        internal Label Label103;
        internal GroupBox GroupBox6;
        internal Label Label60;
        internal ComboBox cmbGear1T1;
        internal ComboBox cmbGear1T3;
        internal ComboBox cmbGear1T2;
        internal Label Label107;
        internal Label Label108;
        internal Label Label109;
        internal TabPage tabLoad;
        internal PictureBox picLoad;
        internal GroupBox GroupBox10;
        internal Label Label97;
        internal Label Label96;
        internal Label Label95;
        internal Label Label94;
        internal Label Label93;
        internal Label Label92;
        internal Label Label91;
        internal Label Label90;
        internal Label Label89;
        internal Label Label88;
        internal Label Label87;
        internal Label Label86;
        internal TextBox txtNE;
        internal TextBox txtV;
        internal TextBox txtFn;
        internal TextBox txtFa;
        internal TextBox txtFr;
        internal TextBox txtFt;
        internal Label Label85;
        internal Label Label84;
        internal Label Label83;
        internal Label Label82;
        internal Label Label81;
        internal Label Label80;
        internal GroupBox GroupBox9;
        internal Label Label79;
        internal Label Label78;
        internal Label Label77;
        internal TextBox txtMk2;
        internal TextBox txtMk1;
        internal TextBox txtN2;
        internal TextBox txtN1;
        internal TextBox txtE;
        internal TextBox txtP2;
        internal TextBox txtP1;
        internal Label Label76;
        internal Label Label75;
        internal Label Label74;
        internal Label Label73;
        internal Label Label72;
        internal Label Label71;
        internal Label Label70;
        internal Label Label69;
        internal Label Label68;
        internal Label Label67;
        internal Panel pnlTop;
        internal Button btnOK1;
        internal ComboBox cmbA;
        internal ComboBox cmbB;
        internal NumericUpDown numZ1;
        internal ComboBox cmbDir;
        internal ComboBox cmbM;
        internal ComboBox cmbHa;
        internal ComboBox cmbC;
        internal Button btnOK2;
        internal GroupBox groupBox12;
        internal PictureBox ExternalPicture2;
        internal PictureBox InternalPicture2;
        internal GroupBox groupBox13;
        internal RadioButton RadioX5;
        internal RadioButton RadioX4;
        internal RadioButton RadioX3;
        internal RadioButton RadioX2;
        internal RadioButton RadioX1;
        internal GroupBox gpbS;
        internal RadioButton RadioMaterial;
        internal RadioButton RadioChick;
        internal GroupBox gpbW;
        internal RadioButton RadioDesigned;
        internal RadioButton RadioUser;
        internal GroupBox groupBox15;
        internal RadioButton RadioLoad3;
        internal RadioButton RadioLoad2;
        internal RadioButton RadioLoad1;
        internal GroupBox groupBox16;
        internal RadioButton RadioCalType3;
        internal RadioButton RadioCalType2;
        internal RadioButton RadioCalType1;
        internal GroupBox gpbDw;
        internal RadioButton RadioB;
        internal RadioButton RadioX;
        internal RadioButton RadioInternal;
        internal RadioButton RadioExternal;
        internal Button btnOKbar;
        private HelpProvider helpProvider1;
        private Button button1;
        private Button button2;
        private ComboBox A3Combo;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuInv;
        /// <summary>
        /// tabGear_SelectedIndexChanged handles page 0 (options) and page 2 (dimensions) by
        /// position, so reordering the pages changes which page triggers which refresh.
        /// </summary>
        internal TabControl tabGear;
        internal Panel panel1;
        internal ToolStripMenuItem ToolStrength;
        internal ToolStripMenuItem toolLessT;
        internal ToolStripMenuItem toolCalculate;
        internal ToolStripMenuItem toolReport;
        internal GroupBox groupBox14;
        internal RadioButton Radiostrength3;
        internal RadioButton Radiostrength2;
        internal RadioButton Radiostrength1;
        internal TextBox txtFd2;
        private ToolStripMenuItem 帮助视频ToolStripMenuItem;

        private DBMethod database = null;
		/// <summary>
		/// The database handle is created on the first read of this property and reused on every
		/// later read; nothing before that read touches the database.
		/// </summary>
		private DBMethod Database {
			get {
				if (database==null) {
					database = AllData.getDBMethod(dbnames.WYX);
				}
				return database;
			}
		}
		/// <summary>
		/// Trans is the shared design state: handlers write options into it, Load and
		/// guide_Activated copy it back to the controls, and gSaveDoc writes it to disk.
		/// </summary>
		internal Transmission Trans = null;
		private SldWorks swApp = null;
        private String jiegou = "小齿轮";
        internal GearStructureForm GearCalcInstance = null;
        bool customStructure = false;
        internal bool largeGear = false;
        private System.ComponentModel.IContainer components = null;

		internal GearExpertForm()
		{
			InitializeComponent();
			// The help provider's namespace is the help file path from AllData.strHelpFile.
			helpProvider1.HelpNamespace = AllData.strHelpFile;
			// Every new form gets a new Transmission, and its constructor replaces GearDefinition.gMat1
			// and gMat2 with new Material instances.
			Trans = new Transmission();
			GearDefinition.gMat1 = new Material();
			GearDefinition.gMat2 = new Material();
		}
		

        /// <summary>
        /// 界面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        internal void GearExpertForm_Load(object sender, EventArgs e)
        {
            this.Icon = GearDesign.Properties.Resources.mdico;
            CheckEnvironment.CheckMethod checkABC = new CheckEnvironment.CheckMethod();
            // If the environment check fails, the application is asked to exit and none of the
            // controls below are filled.
            if (!checkABC.CheckData())
            {
                Application.Exit();
            }
            else
            {
                // Only the matching picture is shown here; hiding the other one is left to the
                // type radio handler when it runs.
                if (Trans.Type == true)
                {
                    picExternal.Show();
                }
                else
                {
                    picInternal.Show();
                }
                A3Combo.Text = "A3";

                Trans.Z2 = Convert.ToDouble(numZ2.Text);
                Trans.Z1 = Convert.ToDouble(numZ1.Text);

                cmbA.Text = Trans.A.ToString();
                cmbB.Text = Trans.B.ToString();
                if (Trans.Dir == true)
                {
                    picDirRight.Visible = true;
                    picDirLeft.Visible = false;
                    cmbDir.SelectedIndex = 0;

                }
                else
                {
                    picDirRight.Visible = false;
                    picDirLeft.Visible = true;
                    cmbDir.SelectedIndex = 1;
                }
                cmbM.Text = Trans.M.ToString();
                // cmbHa shows Hc, the addendum coefficient, and cmbC shows C, the clearance
                // coefficient.
                cmbHa.Text = Trans.Hc.ToString();
                cmbC.Text = Trans.C.ToString();
                cmbFillet.Text = Trans.Pfp.ToString();
                cmbGearRatio.Text = Trans.i.ToString();
                txtX1.Text = Trans.X1.ToString();
                txtX2.Text = Trans.X2.ToString();
                // The widths are written to the boxes and then parsed back, so Trans keeps exactly
                // the values the boxes show.
                txtB1.Text = Convert.ToString(Trans.B1);
                txtB2.Text = Convert.ToString(Trans.B2);
                Trans.B1 = Convert.ToDouble(txtB1.Text);
                Trans.B2 = Convert.ToDouble(txtB2.Text);
                cmbGear1T1.Text = Trans.G1.T1.ToString();
                cmbGear1T2.Text = Trans.G1.T2.ToString();
                cmbGear1T3.Text = Trans.G1.T3.ToString();
                // Jmin and Jmax are strings, so they go into the combos without conversion.
                cmbJmin.Text = Trans.G1.Jmin;
                cmbJmax.Text = Trans.G1.Jmax;
                txtP1.Text = Trans.P1.ToString();
                txtE.Text = Trans.E.ToString();
                // The radio buttons are set from Trans before toolCalculate is clicked, so the
                // calculation runs with the restored options rather than the ones still showing.
                guide_Activated();
                toolCalculate.PerformClick();
            }
        }

        /// <summary>
        /// 选项卡切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void tabGear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Page 0 holds the option radio buttons, so they are refreshed from Trans whenever the
            // user returns to it.
            if (tabGear.SelectedIndex == 0)
            {
                guide_Activated();
            }
            if (tabGear.SelectedIndex == 2)
            {
                // btnGear2 with the Popup flat style marks gear 2 as the gear on display.
                // Otherwise gear 1's dimensions are shown and its button is clicked to mark it.
                if (btnGear2.FlatStyle == FlatStyle.Popup)
                {
                    UpdateDimensions(Trans.G2);
                }
                else
                {
                    UpdateDimensions(Trans.G1);
                    btnGear1.PerformClick();
                }
            }
        }


        // 从类中更新界面数据
        internal void guide_Activated()
        {
            // 齿轮类型
            if (Trans.Type)
            {
                RadioExternal.Checked = true;
            }
            else
            {
                RadioInternal.Checked = true;
            }
            // 载荷类型
            if (Trans.LoadType == 1)
            {
                RadioLoad1.Checked = true;
            }
            else if (Trans.LoadType == 2)
            {
                RadioLoad2.Checked = true;
            }
            else
            {
                RadioLoad3.Checked = true;
            }
            // 设计计算方式
            switch (Trans.CalType)
            {
                case 1:
                    RadioCalType1.Checked = true;
                    break;
                case 2:
                    RadioCalType2.Checked = true;
                    break;
                case 3:
                    RadioCalType3.Checked = true;
                    break;
                // For CalType 4, and for any value outside 1 to 4, all the CalType buttons are
                // left as they are.
                case 4:
                    break;
            }
            // 变位系数计算方式
            switch (Trans.xType)
            {
                case 1:
                    RadioX1.Checked = true;
                    break;
                case 2:
                    RadioX2.Checked = true;
                    break;
                case 3:
                    RadioX3.Checked = true;
                    break;
                case 4:
                    RadioX4.Checked = true;
                    break;
                case 5:
                    RadioX5.Checked = true;
                    break;
                // For an xType outside 1 to 5, the buttons are left unchanged, so the last
                // selection stays visible.
                default:
                    break;
            }
            // 齿数限制
            if (Trans.b_XorB == true)
            {
                RadioX.PerformClick();
            }
            else
            {
                RadioB.PerformClick();
            }
            // 齿宽指定类型
            if (Trans.b_WorU)
            {
                RadioUser.PerformClick();
            }
            else
            {
                RadioDesigned.PerformClick();
            }

        }


        // 外齿轮
        internal void RadioExternal_CheckedChanged(object sender, EventArgs e)
        {
            // One handler covers both type buttons. True in Trans.Type means an external gear and
            // false means an internal one, and each branch recalculates after switching the
            // pictures.
            if (RadioExternal.Checked)
            {
                // button2 is enabled only for external pairs.
                button2.Enabled = true;
                Trans.Type = true;
                picExternal.Visible = ExternalPicture2.Visible = true;
                picInternal.Visible = InternalPicture2.Visible = false;
                // While gear 2's dimensions are on display, the dimension and measurement pictures
                // are switched together with the pair type.
                if (btnGear2.FlatStyle == FlatStyle.Popup)
                {
                    PicExternalD.Visible = false;
                    picInternalD.Visible = true;
                    picExternalM.Visible = false;
                    picInteralM.Visible = true;
                }
                toolCalculate.PerformClick();
            }
            //内齿轮
            if (RadioInternal.Checked)
            {
                button2.Enabled = false;
                Trans.Type = false;
                picInternal.Visible = InternalPicture2.Visible = true;
                picExternal.Visible = ExternalPicture2.Visible = false;
                if (btnGear2.FlatStyle == FlatStyle.Popup)
                {
                    PicExternalD.Visible = true;
                    picInternalD.Visible = false;
                    picExternalM.Visible = true;
                    picInteralM.Visible = false;
                }
                toolCalculate.PerformClick();
            }
        }

        // 计算方式
        private void RadioCalType_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            RadioButton rdo = (RadioButton)sender;
            // The handler also fires for the button being unchecked. That call returns early so
            // the mode is set only once, from the newly checked button.
            if (rdo.Checked == false)
            {
                return;
            }
            // The calculation mode is taken from the button's TabIndex, so the CalType buttons
            // need tab indexes 1 to 3. These match the values guide_Activated maps back to
            // buttons, and changing the tab order changes the stored mode.
            Trans.CalType = Convert.ToByte(rdo.TabIndex);
            if (rdo.TabIndex == 1)
            {
                // Mode 1 takes the centre distance from cmbAw, keeps the tooth counts read-only
                // and disables the module combo.
                cmbAw.Enabled = true;
                numZ1.ReadOnly = true;
                numZ2.ReadOnly = true;
                cmbM.Enabled = false;
                gpbDw.Enabled = true;
                gpbS.Enabled = true;
                gpbW.Enabled = true;
                RadioInternal.Visible = true;
            }
            else if (rdo.TabIndex == 2)
            {
                cmbAw.Enabled = true;
                numZ1.ReadOnly = true;
                numZ2.ReadOnly = true;
                cmbM.Enabled = true;
                gpbDw.Enabled = true;
                gpbS.Enabled = true;
                gpbW.Enabled = true;
                // Mode 2 allows only external pairs. Checking RadioExternal sets Trans.Type to
                // true and recalculates before the internal option is hidden.
                RadioExternal.Checked = true;
                RadioInternal.Visible = false;            }
            else if (rdo.TabIndex == 3)
            {
                cmbAw.Enabled = false;
                numZ1.ReadOnly = false;
                numZ2.ReadOnly = false;
                cmbM.Enabled = true;
                // Mode 3 enables both cmbB and txtX. It returns here so that the b_XorB block
                // below does not disable one of them again.
                txtX.Enabled = true;
                cmbB.Enabled = true;
                gpbDw.Enabled = false;
                gpbS.Enabled = true;
                gpbW.Enabled = true;
                RadioInternal.Visible = true;
                return;
            }
            else if (rdo.TabIndex == 4)
            {
                cmbAw.Enabled = false;
                numZ1.ReadOnly = true;
                numZ2.ReadOnly = true;
                cmbM.Enabled = false;
                gpbDw.Enabled = true;
                // Mode 4 disables the gpbS and gpbW option groups and leaves only gpbDw enabled.
                gpbS.Enabled = false;
                gpbW.Enabled = false;
            }

            //控制齿数限制选项
            if (Trans.b_XorB == true)
            {
                cmbB.Enabled = true;
                txtX.Enabled = false;
            }
            else
            {
                cmbB.Enabled = false;
                txtX.Enabled = true;
            }

        }

        //齿数限制
        private void RadioC_CheckedChanged(object sender, System.EventArgs e)
        {
            // The two checks are independent. If neither button is checked, Trans and the controls
            // stay unchanged.
            if (RadioX.Checked)
            {
                Trans.b_XorB = true;
                cmbB.Enabled = true;
                txtX.Enabled = false;
            }
            if (RadioB.Checked)
            {
                Trans.b_XorB = false;
                cmbB.Enabled = false;
                txtX.Enabled = true;
            }
        }

        // 载荷类型
        private void RadioLoad_CheckedChanged(object sender, System.EventArgs e)
        {
            if (RadioLoad1.Checked)
            {
                // In each load mode two of txtP1, txtN1 and txtMk1 are editable and one is
                // read-only. Mode 1 locks Mk1, mode 2 locks P1 and mode 3 locks N1, matching the
                // LoadType note in gSaveDoc.
                Trans.LoadType = 1;
                txtP1.ReadOnly = false;
                txtN1.ReadOnly = false;
                txtMk1.ReadOnly = true;
            }
            if (RadioLoad2.Checked)
            {
                Trans.LoadType = 2;
                txtP1.ReadOnly = true;
                txtN1.ReadOnly = false;
                txtMk1.ReadOnly = false;
            }
            if (RadioLoad3.Checked)
            {
                Trans.LoadType = 3;
                txtP1.ReadOnly = false;
                txtN1.ReadOnly = true;
                txtMk1.ReadOnly = false;
            }
        }


        // 变位系数计算方式
        private void RadioX_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            RadioButton rdo = (RadioButton)sender;
            if (rdo.Checked)
            {
                // xType comes from the button's TabIndex in the same way as CalType. Because
                // guide_Activated maps xType 3 back to RadioX3, that pairing holds only when
                // RadioX3's TabIndex is 3.
                Trans.xType = Convert.ToByte(rdo.TabIndex);
                toolCalculate.PerformClick();
            }

            // The ReadOnly update runs for the checked and the unchecked button alike. X1 and X2
            // can be typed only while RadioX1 is selected.
            txtX1.ReadOnly = !RadioX1.Checked;
            txtX2.ReadOnly = !RadioX1.Checked;
        }


        // 齿宽指定类型
        private void RadioUser_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (RadioUser.Checked)
            {
                // When the widths are user-specified, txtB1 and txtB2 become editable. Otherwise
                // they are read-only.
                Trans.b_WorU = true;
                txtB1.ReadOnly = false;
                txtB2.ReadOnly = false;
            }
            else
            {
                Trans.b_WorU = false;
                txtB1.ReadOnly = true;
                txtB2.ReadOnly = true;
            }
        }
        #region 菜单工具条
        // 菜单打开
        private void mnuOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdGear = new OpenFileDialog();
            // Only files with the .fgr extension are offered, the same filter as in the save
            // dialog.
            ofdGear.Filter = "*.fgr|*.fgr";
            if (ofdGear.ShowDialog() == DialogResult.OK)
            {
                gOpenDoc(ofdGear.FileName);
                // Load reads the tooth counts from their boxes, then shows the opened design everywhere.
                numZ1.Text = Trans.Z1.ToString(); numZ2.Text = Trans.Z2.ToString();
                GearExpertForm_Load(null, null);
            }
        }

        // 菜单保存
        private void mnuSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog ofdGear = new SaveFileDialog();
            ofdGear.Filter = "*.fgr|*.fgr";

            // Cancelling the dialog writes nothing. Errors while writing are reported inside
            // gSaveDoc and do not reach this handler.
            if (ofdGear.ShowDialog() == DialogResult.OK)
            {
                gSaveDoc(ofdGear.FileName);
            }

        }

        // 工具条 复制
        private void tlbCopy_Click(object sender, EventArgs e)
        {
            // SendWait sends Ctrl+C to the control that has focus and waits until it is processed,
            // so copying works on whichever box is focused. Paste works the same way with Ctrl+V.
            SendKeys.SendWait("^c");
        }

        // 工具条 粘贴
        private void tlbPaste_Click(object sender, EventArgs e)
        {
            SendKeys.SendWait("^v");
        }

        // 菜单 导出文本
        private void mnuText_Click(object sender, EventArgs e)
        {
            try
            {
                // The report always uses the same file under the start-up folder, so each export
                // overwrites the previous one.
                string InputPath = AllData.StartUpPath + "\\gear\\report.txt";
                // The design is written to the report path first and the same path is then given
                // to gOutputText. A save failure is only reported by gSaveDoc, so the export still
                // continues.
                gSaveDoc(InputPath);
                gOutputText(InputPath);
                // Process.Start on a .txt path opens it in the program registered for that file
                // type. Failures from the export or from starting that program are caught below
                // and shown as a message.
                System.Diagnostics.Process.Start(InputPath);
            }
            catch (Exception GE)
            {
                StringOperate.Alert(GE.Message);
            }
        }


        // 计算器
        private void mnuInv_Click(object sender, EventArgs e)
        {
            // The calculator window is modeless and not owned by this form, so each click opens
            // another instance.
            InvoluteForm frmInvComputer = new InvoluteForm();
            frmInvComputer.Show();
            frmInvComputer.BringToFront();
        }



        // 内外啮合最小差值齿轮
        private void mnuLessT_Click(object sender, EventArgs e)
        {
            // The dialog is modal and starts from the current module and pinion tooth count. Trans
            // changes only if it closes with OK.
            SmallToothDifferenceForm frm = new SmallToothDifferenceForm(Trans.M, Trans.Z1);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The chosen pair replaces the design as an internal planetary pair in mode 3.
                Trans.Type = false;
                Trans.CalType = 3;
                Trans.Z1 = frm.Pair.z1;
                Trans.Z2 = frm.Pair.z2;
                Trans.M = frm.Pair.m;
                Trans.bPlanet = true;
                // X is the difference of the two shift coefficients. For example, X1 = 0.2 and X2
                // = 0.7 give X = 0.5.
                Trans.X = frm.Pair.X2 - frm.Pair.X1;
                Trans.X1 = frm.Pair.X1;
                Trans.X2 = frm.Pair.X2;
                Trans.Aw = frm.Pair.Aw;
                Trans.Hc = frm.Pair.Ha;
                toolCalculate.PerformClick();
                // Trans.Type is already false at this point. Clicking RadioInternal brings the
                // type buttons and pictures in line with it, and its handler recalculates again.
                RadioInternal.PerformClick();
                this.BringToFront();
            }
        }
        #endregion
        #region 其他方法



        // 保存文档
        private void gSaveDoc(string sFilePath)
        {
            // 数据输入部分
            StreamWriter sr = null;
            try
            {
                // StreamWriter with only a path overwrites any existing file, using UTF-8.
                sr = new StreamWriter(sFilePath);
                // The file is one value per line with no names, so only the order identifies each
                // value. Adding, removing or moving a WriteLine changes the file layout.
                sr.WriteLine(Trans.M); // M 模数
                sr.WriteLine(Trans.i); // I 传动比
                sr.WriteLine(Trans.Z1);// Z1 小齿轮齿数
                sr.WriteLine(Trans.Z2);// Z2 大齿轮齿数
                sr.WriteLine(Trans.A);  // A
                sr.WriteLine(Trans.B);  // B
                sr.WriteLine(Trans.Aw); // Aw 中心距
                sr.WriteLine(Trans.Hc); // Ha 齿顶高系数
                sr.WriteLine(Trans.C); // C 顶隙系数
                sr.WriteLine(Trans.Pfp); // PFP 齿根过渡系数
                sr.WriteLine(Trans.B1);
                sr.WriteLine(Trans.B2);
                // Booleans are written as True or False, and the enum and byte values are cast to
                // int so that they appear as numbers.
                sr.WriteLine(Trans.b_WorU);
                sr.WriteLine(Trans.b_XorB);
                sr.WriteLine(Trans.P1);
                sr.WriteLine(Trans.N1);
                sr.WriteLine(Trans.Mk1);
                sr.WriteLine(Trans.bPlanet); //- 是否是行星轮机构内齿轮

                sr.WriteLine((int)Trans.Cons);
                sr.WriteLine((int)Trans.ConsFace);
                sr.WriteLine(Trans.ConsMade);
                sr.WriteLine(Trans.Dd); // 变位系数之和
                sr.WriteLine(Trans.Du); // 圆整后的变位系数之和
                sr.WriteLine(Trans.E);  // dd/du
                // Hc, i, Pfp, X1 and X2 each appear twice in the layout. Both copies hold the same
                // value, and both positions are part of the format.
                sr.WriteLine(Trans.Hc); // Ha - 齿顶高系数
                sr.WriteLine(Trans.i);
                sr.WriteLine(Trans.Ka);
                sr.WriteLine((int)Trans.KaFlag); // - Ka表分段
                sr.WriteLine((int)Trans.KaValue);
                sr.WriteLine(Trans.Kv); // - Kv
                sr.WriteLine((int)Trans.LoadType); // LoadType 1:P1; 2:Mk1; 3:N1
                sr.WriteLine(Trans.Pfp);
                sr.WriteLine((int)Trans.T1);
                sr.WriteLine((int)Trans.T2);
                sr.WriteLine((int)Trans.T3);
                sr.WriteLine(Trans.Type); // 1- 外齿轮，2- 内齿轮。
                sr.WriteLine(Trans.X);
                sr.WriteLine(Trans.X1);
                sr.WriteLine(Trans.X2);
                sr.WriteLine(Trans.X1);
                sr.WriteLine(Trans.X2);
                sr.WriteLine((int)Trans.xType);
                // Material data comes from GearDefinition rather than Trans. It follows the transmission
                // data in the file.
                sr.WriteLine((int)GearDefinition.gMat1.Row);
                // Each material takes three lines: its row number as an integer, then Hlimt and
                // Flimt.
                sr.WriteLine(GearDefinition.gMat1.Hlimt);
                sr.WriteLine(GearDefinition.gMat1.Flimt);
                sr.WriteLine((int)GearDefinition.gMat2.Row);
                sr.WriteLine(GearDefinition.gMat2.Hlimt);
                sr.WriteLine(GearDefinition.gMat2.Flimt);
                // Closing here flushes the buffered text to the file. The later Close in finally
                // has no further effect on a writer that is already closed.
                sr.Close();
            }
            catch (Exception GE)
            {
                // The error is shown but not rethrown, so callers carry on, and the file may be
                // left with only part of the values.
                StringOperate.Alert(GE.Message);
            }
            finally
            {
                // The file is closed also when a write fails.
                sr?.Close();
            }
        }

        #endregion

    }
}
