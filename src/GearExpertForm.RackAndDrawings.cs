/*
 * Builds SolidWorks gear parts from the calculated gear pair in Trans and fills drawing data for
 * them. The rack handler opens a part from the GearBar template and drives its sketch dimensions
 * from Trans.G1. If the rack is helical, it replaces the straight tooth with a swept tooth and
 * patterns it. The two gear handlers recompute, collect structure choices from GearStructureForm
 * into shared fields, make _GearTitle unique with GetTitleRepetition, and only then call a Draw
 * method for G1 or G2. WriteDataTable passes the gear data and the inverted drawing scale to
 * SetAtrByModel for the active drawing.
 */
using System;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace Interop.Office.Core
{
    using SolidWorks.Interop.sldworks;
    using SolidWorks.Interop.swcommands;
    using SolidWorks.Interop.swconst;
    using SolidWorks.Interop.swdocumentmgr;
    using MD_SW_ConnectSW;

    internal partial class GearExpertForm : Form
    {
        /// <summary> 
        /// 创建零件标题，判读是否与当前已加载零件标题重复
        /// </summary>
        private bool GetTitleRepetition(int titleId)
        {
            // Scans every open document from the first on each call, so a title renamed on an
            // earlier call is checked against all documents again. Returns true only when no open
            // document has the title _GearTitle.
            ModelDoc2 currentDoc = swApp.GetFirstDocument();
            while (currentDoc != null)
            {
                // An unsaved document's title has no extension and is compared as it stands.
                string strTitle = currentDoc.GetTitle();
                // ToUpper makes the extension check case-insensitive, but the title comparison
                // below is not.
                if (currentDoc.GetTitle().ToUpper().EndsWith(".SLDPRT"))
                {
                    // Seven is the length of ".SLDPRT". Titles of saved documents of other types
                    // keep their extension, so they never match.
                    strTitle = currentDoc.GetTitle().Substring(0, currentDoc.GetTitle().Length - 7);
                }

                // string.Equals(string) is an ordinal, case-sensitive comparison, so "Gear" and
                // "GEAR" count as different titles.
                if (_GearTitle.Equals(strTitle))
                {
                    if (titleId > 1)
                    {
                        // This strips the suffix added on the previous call, whose length is two
                        // brackets plus the digits of titleId - 1, then appends the new one. For
                        // example, with titleId 2, "Gear(1)" loses 3 characters and becomes
                        // "Gear(2)". With titleId 11, "Gear(10)" loses 4 characters and becomes
                        // "Gear(11)".
                        _GearTitle = _GearTitle.Substring(0, _GearTitle.Length - (2 + (titleId - 1).ToString().Length)) + string.Format("({0})", titleId);
                    }
                    else
                    {
                        // On the first clash there is no suffix to remove yet, so "Gear" becomes
                        // "Gear(1)".
                        _GearTitle += string.Format("({0})", titleId);
                    }
                    // Returning false makes the caller's loop call again with the next titleId,
                    // and that call rescans from the first document.
                    return false;
                }
                currentDoc = currentDoc.GetNext();
            }

            return true;
        }

        /// <summary> 
        /// 齿条
        /// </summary>
        private void btnOKbar_Click(object sender, EventArgs e)
        {
            // The buttons are enabled before the connection check, so they become available even
            // when no SolidWorks instance is found.
            button1.Enabled = true;
            button2.Enabled = true;
            ModelDoc2 swModel;

            double m = Trans.M;
            swApp = ConnectSW.iSwApp;
            if (swApp == null) return;

            // A new part is created from the GearBar template under the gear folder of the
            // start-up path, then activated by its title so the later calls act on it.
            swModel = (ModelDoc2)AllData.NewDoc(false, false, AllData.StartUpPath + "\\gear\\GearBar.prtdot", swApp);
            swModel = (ModelDoc2)swApp.ActivateDoc(swModel.GetTitle());
            if (swModel == null) return;

            //- 计算齿条截面尺寸
            double faceWidth = this.Trans.G1.Width;
            // The rack spans z pitches. For example, P = 0.00628 and z = 20 give a length of
            // 0.1256.
            double rackLength = this.Trans.G1.P * this.Trans.G1.z;
            double ha = this.Trans.G1.Ha;
            double hf = this.Trans.G1.Hf;
            double alf = this.Trans.G1.alf;
            // Adding π/2 treats alf as radians, so a 20° angle (0.349) becomes 1.920, which is
            // 110°.
            alf += Math.PI / 2;
            // Half the pitch is the tooth thickness, so tooth and gap are equal.
            double toothThickness = this.Trans.G1.P / 2;
            Dimension swParam;

            swModel.SetTitle2(StringOperate.Big5Convert("齿条"
                + rackLength.ToString() + "×" + this.cmbM.Text));

            // Each "name@feature" string addresses one template dimension. Values go in as system
            // values for the active configuration only.
            swParam = (Dimension)swModel.Parameter("L@草图1");
            swParam.SetSystemValue2(rackLength, (int)swInConfigurationOpts_e.swThisConfiguration);
            swParam = (Dimension)swModel.Parameter("B@拉伸1");
            swParam.SetSystemValue2(faceWidth, (int)swInConfigurationOpts_e.swThisConfiguration);
            swParam = (Dimension)swModel.Parameter("ha@草图2");
            swParam.SetSystemValue2(ha, (int)swInConfigurationOpts_e.swThisConfiguration);
            swParam = (Dimension)swModel.Parameter("hf@草图2");
            swParam.SetSystemValue2(hf, (int)swInConfigurationOpts_e.swThisConfiguration);
            swParam = (Dimension)swModel.Parameter("alpha@草图2");
            swParam.SetSystemValue2(alf, (int)swInConfigurationOpts_e.swThisConfiguration);
            swParam = (Dimension)swModel.Parameter("S@草图2");
            swParam.SetSystemValue2(toothThickness, (int)swInConfigurationOpts_e.swThisConfiguration);

            // Only a positive beta takes the helical route. Zero or negative values keep the
            // straight extruded tooth.
            if (this.Trans.G1.beta > 0)
            {
                ////-隐藏直齿
                swModel.Extension.SelectByID2("拉伸2", "BODYFEATURE", 0, 0, 0, false, 0, null, 0);
                // The straight tooth feature is suppressed so that the swept tooth replaces it.
                swModel.EditSuppress();
                swModel.ViewZoomtofit2();

                ////-生成扫描特征
                double depth = Math.Tan(this.Trans.G1.beta);
                depth *= faceWidth;
                int N = 0;
                // The hand picks both the instance count and the sweep direction. With Z1 = 20 and
                // depth/P = 0.85, right-hand gives Truncate(19.15) = 19 instances. Left-hand gives
                // Truncate(20.85) = 20 instances, and the path is mirrored by negating depth.
                if (this.Trans.G1.bDirRight)
                {
                    N = (int)Math.Truncate((this.Trans.Z1 - depth / this.Trans.G1.P));
                }
                else
                {
                    N = (int)Math.Truncate((this.Trans.Z1 + depth / this.Trans.G1.P));
                    depth *= -1;
                }

                // The three points lie on one straight line in the XZ plane, from z = faceWidth
                // down to z = 0. This line is the sweep path.
                swModel.InsertCurveFileBegin();
                swModel.InsertCurveFilePoint(0, 0, faceWidth);
                swModel.InsertCurveFilePoint(depth / 2, 0, faceWidth / 2);
                swModel.InsertCurveFilePoint(depth, 0, 0);
                swModel.InsertCurveFileEnd();
                swModel.ClearSelection2(true);
                // Mark 4 selects the curve as the sweep path and mark 1 appends the sketch as the
                // profile, the marks InsertProtrusionSwept3 reads.
                swModel.Extension.SelectByID2(StringOperate.CEN("曲线1"), "REFERENCECURVES", 0, 0, 0, false, 4, null, 0);
                swModel.Extension.SelectByID2(StringOperate.CEN("草图2"), "SKETCH", 0, 0, 0, true, 1, null, 0);
                swModel.FeatureManager.InsertProtrusionSwept3(false, false, 0, false, false, 0, 0, false, 0, 0,
                    0, 0, true, true, true, 0, true);

                swModel.ShowNamedView2("*等轴侧", 7);

                //视图局部放大
                swModel.ViewZoomin();
                swModel.ViewZoomin();
                swModel.ViewZoomin();
                swModel.ViewZoomin();
                swModel.ViewZoomin();
                swModel.ViewZoomin();
                swModel.ViewZoomin();

                swModel.ClearSelection2(true);
                // The sweep is marked 4 as the feature to copy, and an edge at mid-length is
                // marked 1 as the pattern direction. The pattern then places N copies one pitch
                // apart.
                swModel.Extension.SelectByID2(StringOperate.CEN("扫描1"), "BODYFEATURE", 0, 0, 0, false, 4, null, 0);
                swModel.Extension.SelectByID2("", "EDGE", rackLength / 2, 0, 0, true, 1, null, 0);

                //阵列
                swModel.FeatureManager.FeatureLinearPattern2(N, this.Trans.G1.P, 0, 0, true,
                false, "NULL", "NULL", false);
            }

            // This axis-directed pattern runs in both cases, after the helical branch as well as
            // for straight teeth.
            swModel.ClearSelection();
            swModel.Extension.SelectByID2(StringOperate.CEN("基准轴1"), "AXIS", 0, 0, 0, true, 0, null, 0);
            swModel.Extension.SelectByID2(StringOperate.CEN("拉伸2"), "BODYFEATURE", 0, 0, 0, true, 0, null, 0);
            swModel.ActivateSelectedFeature();
            swModel.Extension.SelectByID2(StringOperate.CEN("基准轴1"), "AXIS", 0, 0, 0, false, 1, null, 0);
            // Twice the thickness is the pitch, so the count is the rack length over the pitch, which
            // comes back to z. Convert.ToInt32 rounds to the nearest integer, with halves going to
            // the even one.
            swModel.FeatureManager.FeatureLinearPattern2(Convert.ToInt32(rackLength / (toothThickness * 2)), toothThickness * 2,
                0, 0, false, false, "NULL", "NULL", false);

            // The pattern count dimension is renamed Z when it exists, and skipped otherwise.
            swParam = (Dimension)swModel.Parameter("D1@阵列(线性)1");
            if (swParam != null) swParam.Name = "Z";

            // The rebuild applies all the dimension and feature changes made above.
            swModel.EditRebuild3();
            swModel.ShowNamedView2(StringOperate.CEN("*等轴测"), 7);
            swModel.SetUserPreferenceToggle(198, true);

            // The tooth count, module, pressure angle and helix angle are passed with their
            // Chinese labels to SetAtrByModel for the new rack part.
            SolidWorksMethod SwM = new SolidWorksMethod();
            SwM.SetAtrByModel("齿数", Trans.G1.z.ToString(), swModel);
            SwM.SetAtrByModel("模数", Trans.G1.m.ToString(), swModel);
            SwM.SetAtrByModel("压力角", Trans.A.ToString(), swModel);
            SwM.SetAtrByModel("螺旋角", Trans.B.ToString(), swModel);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Resets the results of any previous dialog. When chkCustomStructure is left unchecked
            // these stay at zero and customStructure stays false.
            kongjing = 0;
            geshu = 0;
            zhengzhou = 0;
            fanzhou = 0;
            strError = "0";
            customStructure = false;

            // Recalculating first refreshes Trans, so Da and the gear passed to the dialog reflect
            // the current inputs.
            btnCalculate_Click(null, null);
            swApp = ConnectSW.iSwApp;
            if (swApp == null) return;

            // The same 0.2 threshold on Da picks DrawLargeForgedGear or DrawForgedGear below, so
            // the dialog and the generator agree.
            if (Trans.G1.Da > 0.2) largeGear = true;
            else largeGear = false;

            GearStructureForm structureForm = new GearStructureForm();
            structureForm.largeGear = largeGear;
            structureForm._G = Trans.G1;

            structureForm._istz = true;
            // Cancelling returns with only the reset values in the shared fields, and nothing is
            // drawn.
            if (structureForm.ShowDialog() == DialogResult.OK)
            {
                boreText = structureForm.txtBore.Text;
                chamferText = structureForm.txtChamfer.Text;
                jiegou = structureForm.jiegou;
                if (structureForm.chkCustomStructure.Checked)
                {
                    customStructure = true;
                    // The dialog values are in millimetres. Dividing by 1000 gives metres, which
                    // are the system units used by SetSystemValue2. The count in txtHoleCount is not
                    // scaled.
                    kongjing = Convert.ToDouble(structureForm.txtHoleDiameter.Text) / 1000;
                    geshu = Convert.ToDouble(structureForm.txtHoleCount.Text);
                    zhengzhou = Convert.ToDouble(structureForm.txtFrontShaft.Text) / 1000;
                    fanzhou = Convert.ToDouble(structureForm.txtBackShaft.Text) / 1000;
                }
            }
            else
                return;

            // Uniqueness is settled before any Draw method runs. The loop calls GetTitleRepetition
            // with 1, 2, 3, and so on until a full scan finds no clash. For example, if "Gear" and
            // "Gear(1)" are open, the calls produce "Gear(1)", then "Gear(2)", then true, so the
            // part is named "Gear(2)".
            _GearTitle = structureForm._GearTitle;
            #region 生成零件名称
            bool titleRepetition = false;
            int titleId = 0;
            while (!titleRepetition)
            {
                titleId += 1;

                titleRepetition = GetTitleRepetition(titleId);
            }
            #endregion

            // Only failures inside the Draw methods are caught, and they are shown as a message
            // box.
            try
            {
                //模块调用开始
                if (jiegou == "小齿轮")
                {
                    DrawPinion(this.Trans.G1);
                }
                else if (jiegou == "整体")
                {
                    DrawSolidGear(this.Trans.G1);
                }
                else if (jiegou == "锻造")
                {
                    if (Trans.G1.Da > 0.2)
                        DrawLargeForgedGear(this.Trans.G1);
                    else DrawForgedGear(this.Trans.G1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Follows the same steps as button1_Click, but reads and draws Trans.G2 throughout.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            kongjing = 0;
            geshu = 0;
            zhengzhou = 0;
            fanzhou = 0;
            strError = "0";
            customStructure = false;

            btnCalculate_Click(null, null);
            swApp = ConnectSW.iSwApp;
            if (swApp == null) return;

            // Uses the same 0.2 Da threshold as the forged branch below, here applied to G2.
            if (Trans.G2.Da > 0.2) largeGear = true;
            else largeGear = false;

            GearStructureForm structureForm = new GearStructureForm();
            structureForm.largeGear = largeGear;
            structureForm._G = Trans.G2;
            structureForm._istz = true;
            if (structureForm.ShowDialog() == DialogResult.OK)
            {
                boreText = structureForm.txtBore.Text;
                chamferText = structureForm.txtChamfer.Text;
                jiegou = structureForm.jiegou;
                if (structureForm.chkCustomStructure.Checked)
                {
                    customStructure = true;
                    kongjing = Convert.ToDouble(structureForm.txtHoleDiameter.Text) / 1000;
                    geshu = Convert.ToDouble(structureForm.txtHoleCount.Text);
                    zhengzhou = Convert.ToDouble(structureForm.txtFrontShaft.Text) / 1000;
                    fanzhou = Convert.ToDouble(structureForm.txtBackShaft.Text) / 1000;
                }
            }
            else
                return;

            _GearTitle = structureForm._GearTitle;
            #region 生成零件名称
            bool titleRepetition = false;
            int titleId = 0;
            while (!titleRepetition)
            {
                titleId += 1;
                titleRepetition = GetTitleRepetition(titleId);
            }
            #endregion


            //模块调用开始
            try
            {
                if (jiegou == "小齿轮")
                {
                    DrawPinion(this.Trans.G2);
                }
                else if (jiegou == "整体")
                {
                    DrawSolidGear(this.Trans.G2);
                }
                else if (jiegou == "锻造")
                {
                    if (Trans.G2.Da > 0.2) DrawLargeForgedGear(this.Trans.G2);
                    else DrawForgedGear(this.Trans.G2);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }

        private void WriteDataTable(Gear G, double xx1, double yy1, double scale, double qst1, double qst2)
        {
            SolidWorksMethod SwM = new SolidWorksMethod();
            IModelDoc2 swmd = (IModelDoc2)swApp.ActiveDoc;
            Annotation swnote = null;
            DrawingDoc draw_doc = (DrawingDoc)swmd;

            // Indexes 1 to 12 carry the table values in the order they are written below.
            string[] strs = new string[13];
            string accuracyGrade;

            // When all three grades are equal, only T1 is combined with Dd and Du. Otherwise all
            // three grades are combined before them.
            if (Trans.T1 == Trans.T2 && Trans.T1 == Trans.T3)
            {
                accuracyGrade = Trans.T1 + Trans.Dd + Trans.Du;
            }
            else
            {
                accuracyGrade = (Trans.T1 + Trans.T2 + Trans.T3) + Trans.Dd + Trans.Du;
            }
            strs[1] = Trans.M.ToString();
            strs[2] = G.z.ToString();
            strs[3] = Trans.A.ToString();
            strs[4] = Trans.Hc.ToString();
            strs[5] = Trans.B.ToString();
            // A zero helix angle is labelled as spur, and otherwise Dir selects left-hand (false)
            // or right-hand (true).
            if (Trans.B == 0) { strs[6] = "直齿"; }
            else
            {
                if (Trans.Dir == false)
                {
                    strs[6] = "左旋";
                }
                else if (Trans.Dir == true)
                {
                    strs[6] = "右旋";
                }
            }
            strs[7] = G.x.ToString();
            strs[8] = G.W.ToString();
            strs[9] = G.k.ToString();
            strs[10] = accuracyGrade;
            strs[11] = Trans.Aw.ToString();
            strs[12] = Trans.G2.z.ToString();

            // The mating tooth count defaults to G2's. It switches to G1's when the table is for
            // G2, so each gear lists the other one.
            if (G == Trans.G2) strs[12] = Trans.G1.z.ToString();

            SwM.SetAtrByModel("模数", strs[1], swmd);
            SwM.SetAtrByModel("齿数", strs[2], swmd);
            SwM.SetAtrByModel("齿形角", strs[3], swmd);
            SwM.SetAtrByModel("齿顶高系数", strs[4], swmd);
            SwM.SetAtrByModel("螺旋角", strs[5], swmd);
            // The hand name is passed twice, once under the direction label and once as a label of
            // its own.
            if (strs[6].Length > 0)
            {
                SwM.SetAtrByModel("螺旋方向", strs[6], swmd);
                SwM.SetAtrByModel(strs[6], strs[6], swmd);
            }
            SwM.SetAtrByModel("径向变位系数", strs[7], swmd);
            SwM.SetAtrByModel("公法线长度", strs[8], swmd);
            SwM.SetAtrByModel("跨测齿数", strs[9], swmd);
            SwM.SetAtrByModel("精度等级", strs[10], swmd);
            SwM.SetAtrByModel("齿轮副中心距", strs[11], swmd);
            SwM.SetAtrByModel("配对齿轮齿数", strs[12], swmd);
            SwM.SetAtrByModel("单个齿距偏差", G.sFpt, swmd);
            SwM.SetAtrByModel("齿距累积总偏差", G.sFp, swmd);
            // Both evaluation ranges are rounded to three decimals before being passed on.
            SwM.SetAtrByModel("齿廓计值范围", Math.Round(EvaluationRanges.Profile, 3).ToString(), swmd);
            SwM.SetAtrByModel("齿廓总偏差", G.sFa, swmd);
            SwM.SetAtrByModel("螺旋线计值范围", Math.Round(EvaluationRanges.Helix, 3).ToString(), swmd);
            SwM.SetAtrByModel("螺旋线总偏差", G.sFb, swmd);
            SwM.SetAtrByModel("径向跳动", G.sFr, swmd);

            // Selecting the sheet and calling EditTemplate switches into the sheet format, where
            // the scale value is set.
            swmd.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);
            draw_doc.EditTemplate();
            swmd.EditSketch();
            swmd.ClearSelection2(true);

            // Inverting the scale gives the denominator of the ratio: 0.5 gives "1:2", 0.4 gives
            // "1:2.5", and 0.3 gives 3.333, rounded to "1:3.33".
            scale = 1 / scale;
            scale = Math.Round(scale, 2);
            SwM.SetAtrByModel("比例", "1:" + scale.ToString(), swmd);

            // EditSheet switches back from the format to the sheet, and the rebuild then refreshes
            // the drawing.
            swmd.Extension.SelectByID2(StringOperate.CEN("图纸格式1"), "SHEET", 0, 0, 0, false, 0, null, 0);
            draw_doc.EditSheet();
            swmd.EditSketch();

            swmd.EditRebuild3();
            swmd.ClearSelection2(true);
        }
    }
}
