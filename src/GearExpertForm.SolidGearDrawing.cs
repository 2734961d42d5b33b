/*
 * Validates the bore and chamfer entered on the form, looks up keyway sizes for the bore, checks
 * that the gear stays strong enough, and then builds a two-view SolidWorks drawing of a solid
 * gear. The side view is a sectioned outline with hatched faces. The front view is built from a
 * spline tooth profile that is mirrored, rotated into neighbouring teeth and trimmed, and then
 * gets its circles, bore and keyway. Sheet-size constants place both views, the dimensions, the
 * surface finish symbols, a geometric tolerance and the data table. Later steps select geometry by
 * the names SolidWorks gives in creation order (Line17, Spline2, Arc7), so the drawing order must
 * not change.
 */
using System;
using System.Globalization;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace Interop.Office.Core
{
    internal partial class GearExpertForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Works in two validation stages, each ending in an alert and no drawing when it fails.
        /// Only when both pass does it create the drawing document and sketch the views, with all
        /// coordinates in metres.
        /// </summary>
        private void DrawSolidGear(Gear G)
        {
            // "0" marks that no error was found. "1" marks a missing or zero input. Any other
            // value is a message shown to the user as it is.
            strError = "0";
            if (boreText == "")
                strError = "1";
            else if (chamferText == "")
                strError = "1";
            // An empty text box becomes 0 instead of being converted, and the zero check below
            // then reports it with the error code "1".
            bore = boreText == "" ? 0 : Convert.ToDouble(boreText);
            chamfer = chamferText == "" ? 0 : Convert.ToDouble(chamferText);
            // Only the first failing test sets the error. A bore of exactly 6 or exactly 500 is
            // accepted.
            if (bore == 0)
                strError = "1";
            else if (chamfer == 0)
                strError = "1";
            else if (bore < 6)
                strError = "孔径应大于6";
            else if (bore > 500)
                strError = "孔径应小于等于500,同时请检查齿数是否超标";
            if (strError != "0")
                StringOperate.Alert(strError);
            else
            {
                // All of these are in metres. k is the bore chamfer, m the bore, n the keyway
                // depth in the hub, o the key width, i the face width, e the wall left between the
                // keyway bottom and the root circle, and g half the module, used as the tooth-tip
                // chamfer in the side view.
                double e, g, i, k, m, n, o;
                //set to file a and find the diamensions from it
                string str_select_1 = "select * from [Tolerance_平键] where [公称直径] >=" + bore.ToString(CultureInfo.InvariantCulture) + " order by [公称直径] ASC limit 1";
                // Picks the smallest table row whose nominal diameter is at least the bore. For
                // example, a bore of 25 takes the first row at 25 or above. If no row qualifies,
                // Rows[0] throws.
                System.Data.DataTable dt11 = Database.DBTable(str_select_1);
                // The key width and the hub depth of the keyway are both drawn after
                // conversion to metres as o and n.
                keyWidth = Convert.ToDouble(dt11.Rows[0]["基本尺寸"]);
                keyDepth = Convert.ToDouble(dt11.Rows[0]["毂尺寸"]);

                //单倒角
                k = chamfer / 1000d;
                if (k == 0) k = 0.0001;//修正不允许为零的情况

                // Form inputs and table values are in millimetres, while G.Width, G.Df and G.Da
                // are used directly as metres. For example, a bore of 30 gives m = 0.03.
                m = bore / 1000d;
                n = keyDepth / 1000d;
                o = keyWidth / 1000d;
                i = G.Width;
                // Example: Df = 0.1, m = 0.03 and n = 0.0033 give e = (0.1 − 0.03) / 2 − 0.0033 =
                // 0.0317.
                e = (G.Df - m) / 2 - n;
                // Trans.M is divided by 1000, so it is taken in millimetres. A module of 2 gives g
                // = 0.001, a 1 mm tip chamfer.
                g = Trans.M / 2d / 1000d;

                //check the a-d-m-i values
                if (G.Da < 2d * m || e < 2.5 * Trans.M / 1000d)
                    strError = "为保证强度，孔径应大于" + Math.Round(G.Da * 1000 / 2, 4) + "。";
                else if (e < 1E-03)
                    strError = "孔过大，应减小阵列孔径或增大孔直径";
                else if ((G.Df - m) / 2d - k - 1E-03 < 0)
                    strError = "倒角过大，减小倒角或增大孔径";
                else if (i < g * 2 + 1E-03)
                    strError = "齿宽过小";
                else if (i < k * 2 + 1E-03)
                    strError = "齿宽过小";
                if (strError != "0")
                    StringOperate.Alert(strError);
                else
                {
                    // Any sheet text other than A0 to A3 falls through to the last branch and its
                    // smallest layout constants.
                    string GH = A3Combo.Text;//图幅

                    // These are sheet positions and sizes in metres for the views, dimension
                    // texts, symbols and data table. z is the view scale, and only z, ob and Ec
                    // depend on the gear.
                    double s, t, v, w, x, y, z, cy, ar, bt, at, bb, eq, cz, dr, dx, er, dy, ef, Gx, Gy, ep, Rd, ev, ob, ea, H, Ec, view1X, view1Y, view2X, view2Y;

                    #region
                    if (GH == "A0")
                    {
                        s = 0.140; t = 0.58d; v = 1.164d; w = 0.823d; x = 1.119; y = 0.025d;
                        cy = 0.399; ar = 0.455; bt = 0.900; at = 1.395d;
                        eq = 0.015d; cz = 0.065d; dr = 0.45d; dx = 0.335d; er = 0.45d;
                        // The scale makes the tip diameter span t on the sheet, unless the face
                        // width would then be wider than s. For example, on A3 with Da = 0.1 and i
                        // = 0.04: z = 0.13 / 0.1 = 1.3, but i·z = 0.052 > 0.045, so z becomes
                        // 0.045 / 0.04 = 1.125.
                        dy = 0.13d; ef = 0.12d; Gx = 0.23d; Gy = 0.8d; ep = 0.32d; Rd = 1.05d; ev = 0.35d; z = t / G.Da;
                        if (i * z > s) z = s / i;
                        // The text positions ob and Ec shift left and right by 0.8 times the
                        // scaled bore. With A3, m = 0.03 and z = 1.125 the shift is 0.027, so ob =
                        // 0.207 and Ec = 0.2095.
                        ob = 0.687d - m * 1.6 / 2 * z; ea = 0.45d; H = 0.7d; Ec = 0.46d + m * 1.6 / 2 * z;
                    }
                    else if (GH == "A1")
                    {
                        s = 0.090d; t = 0.395d; v = 0.815d; w = 0.575d; x = 0.771; y = 0.025d;
                        cy = 0.298; ar = 0.325; bt = 0.665; at = 1.025d;
                        eq = 0.01d; cz = 0.052d; dr = 0.33d; dx = 0.235d; er = 0.33d;
                        dy = 0.1d; ef = 0.11d; Gx = 0.162d; Gy = 0.57d; ep = 0.22d; Rd = 0.75d; ev = 0.3d; z = t / G.Da;
                        if (i * z > s) z = s / i;
                        ob = 0.508d - m * 1.6 / 2 * z; ea = 0.335d; H = 0.514d; Ec = 0.338d + m * 1.6 / 2 * z;
                    }
                    else if (GH == "A2")
                    {
                        s = 0.064d; t = 0.27d; v = 0.569d; w = 0.402d; x = 0.525; y = 0.025d;
                        cy = 0.204; ar = 0.225; bt = 0.455; at = 0.655d;
                        eq = 0.008d; cz = 0.050d; dr = 0.23d; dx = 0.077d; er = 0.31d;
                        dy = 0.07d; ef = 0.067d; Gx = 0.113d; Gy = 0.405d; ep = 0.16d; Rd = 0.5d; ev = 0.2d; z = t / G.Da;
                        if (i * z > s) z = s / i;
                        ob = 0.322d - m * 1.6 / 2 * z; ea = 0.23d; H = 0.328d; Ec = 0.235d + m * 1.6 / 2 * z;
                    }
                    else if (GH == "A3")
                    {
                        s = 0.045d; t = 0.13d; v = 0.4d; w = 0.2838d; x = 0.356d; y = 0.020;
                        cy = 0.162d; ar = 0.196d; bt = 0.36; at = 0.47d;
                        eq = 0.005d; cz = 0.040d; dr = 0.182d; dx = 0.135d; er = 0.182d;
                        dy = 0.065d; ef = 0.102d; Gx = 0.0985d; Gy = 0.26d; ep = 0.13d; Rd = 0.31d; ev = 0.175d; z = t / G.Da;
                        if (i * z > s) z = s / i;
                        ob = 0.234d - m * 1.6 / 2 * z; ea = 0.18d; H = 0.23545d; Ec = 0.1825d + m * 1.6 / 2 * z;
                    }
                    else
                    {
                        s = 0.025d; t = 0.098d; v = 0.189d; w = 0.284d; x = 0.146; y = 0.02;
                        cy = 0.12d; ar = 0.125d; bt = 0.27d; at = 0.295d;
                        eq = 0.004d; cz = 0.035d; dr = 0.135d; dx = 0.087d; er = 0.135d;
                        dy = 0.046d; ef = 0.078d; Gx = 0.063d; Gy = 0.205d; ep = 0.08d; Rd = 0.17d; ev = 0.075d; z = t / G.Da;
                        if (i * z > s) z = s / i;
                        ob = 0.147d - m * 1.6 / 2 * z; ea = 0.135d; H = 0.149d; Ec = 0.1365d + m * 1.6 / 2 * z;
                    }
                    #endregion

                    // View 2 gets the same sheet height as view 1. Zeroing ar, at and bb
                    // afterwards makes every sketch coordinate relative to its own view origin.
                    // This is why the later rotate-copy can use (0,0,0) as the gear centre.
                    bb = bt;
                    view1X = ar; view1Y = bt; view2X = at; view2Y = bb;
                    ar = 0; at = 0; bb = 0;
                    //齿轮1视图
                    string boolstr = swApp.GetUserPreferenceStringValue((int)swUserPreferenceStringValue_e.swDefaultTemplateDrawing);
                    // The drawing template is chosen by sheet size, for example GB-A3.drwdot, from
                    // the gear\2DTemplete folder under the start-up path.
                    IModelDoc2 Doc = (IModelDoc2)AllData.NewDoc(false, false, AllData.StartUpPath + "\\gear\\2DTemplete\\GB-" + GH + ".drwdot", swApp);

                    Doc.SetTitle2(_GearTitle);//适应对比工作站
                    LayerMgr lmr = (LayerMgr)(Doc.GetLayerManager());
                    string currlayer = lmr.GetCurrentLayer();
                    DrawingDoc dd = (DrawingDoc)Doc;

                    bool b;
                    // All three layers are black and differ only in their style and width
                    // arguments. Outlines go on 图层1. Root circle and front-view centre lines go on
                    // 图层2. Side-view axis lines and the pitch circle go on 图层3.
                    b = dd.CreateLayer("图层1", "黑色", 0, 0, 1, true);
                    b = dd.CreateLayer("图层2", "黑色", 0, 1, -1, true);
                    b = dd.CreateLayer("图层3", "黑色", 0, 0, -1, true);

                    currlayer = "图层1";
                    b = dd.SetCurrentLayer(currlayer);

                    // The sheet must be selected before the empty view is created at view 1's
                    // position with scale z. The view is then activated so the following lines are
                    // sketched inside it.
                    Doc.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);
                    var vPortView = dd.CreateViewport3(view1X, view1Y, 0, 0);
                    vPortView.ScaleDecimal = z;

                    dd.ActivateSheet("图纸1");
                    dd.ActivateView(vPortView.Name);
                    Doc.ViewZoomTo2(0.001, 0.001, 0, -0.001, -0.001, 0);

                    // The upper half-section between the root circle and the bore, with a 45°
                    // chamfer of size k at each bore edge. These six lines form a closed loop and
                    // are the view's Line1 to Line6. For example, with m = 0.03 and k = 0.001 the
                    // left chamfer runs from height 0.016 down to 0.015.
                    Doc.CreateLine2(ar - i / 2, bb + G.Df / 2, 0, ar - i / 2, bb + m / 2 + k, 0);
                    Doc.CreateLine2(ar - i / 2, bb + m / 2 + k, 0, ar - i / 2 + k, bb + m / 2, 0);
                    Doc.CreateLine2(ar + i / 2, bb + G.Df / 2, 0, ar + i / 2, bb + m / 2 + k, 0);
                    Doc.CreateLine2(ar + i / 2, bb + m / 2 + k, 0, ar + i / 2 - k, bb + m / 2, 0);
                    Doc.CreateLine2(ar - i / 2 + k, bb + m / 2, 0, ar + i / 2 - k, bb + m / 2, 0);
                    Doc.CreateLine2(ar - i / 2, bb + G.Df / 2, 0, ar + i / 2, bb + G.Df / 2, 0);
                    Doc.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    // Adds Line2 to Line6 to the selection, keeping Line1 because the append flag
                    // is true, so InsertHatchedFace sees the whole loop.
                    for (int B11 = 2; B11 <= 6; B11++)
                    {
                        Doc.Extension.SelectByID2("Line" + B11.ToString(), "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    }
                    Doc.InsertHatchedFace();////选面画剖面线

                    // The same loop mirrored below the axis becomes Line7 to Line12 and is hatched
                    // in the same way.
                    Doc.CreateLine2(ar - i / 2, bb - G.Df / 2, 0, ar - i / 2, bb - m / 2 - k, 0);
                    Doc.CreateLine2(ar - i / 2, bb - m / 2 - k, 0, ar - i / 2 + k, bb - m / 2, 0);
                    Doc.CreateLine2(ar + i / 2, bb - G.Df / 2, 0, ar + i / 2, bb - m / 2 - k, 0);
                    Doc.CreateLine2(ar + i / 2, bb - m / 2 - k, 0, ar + i / 2 - k, bb - m / 2, 0);
                    Doc.CreateLine2(ar - i / 2 + k, bb - m / 2, 0, ar + i / 2 - k, bb - m / 2, 0);
                    Doc.CreateLine2(ar - i / 2, bb - G.Df / 2, 0, ar + i / 2, bb - G.Df / 2, 0);
                    Doc.Extension.SelectByID2("Line7", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);

                    for (int C12 = 8; C12 <= 12; C12++)
                    {
                        Doc.Extension.SelectByID2("Line" + C12.ToString(), "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    }
                    Doc.InsertHatchedFace();///选面画剖面线

                    Doc.CreateLine2(ar - i / 2, bb + m / 2 + k, 0, ar - i / 2, bb - m / 2 - k, 0);
                    Doc.CreateLine2(ar + i / 2, bb + m / 2 + k, 0, ar + i / 2, bb - m / 2 - k, 0);
                    Doc.CreateLine2(ar - i / 2 + k, bb + m / 2, 0, ar - i / 2 + k, bb - m / 2, 0);
                    Doc.CreateLine2(ar + i / 2 - k, bb + m / 2, 0, ar + i / 2 - k, bb - m / 2, 0);
                    Doc.CreateLine2(ar - i / 2 + g, bb + G.Da / 2, 0, ar + i / 2 - g, bb + G.Da / 2, 0);
                    Doc.CreateLine2(ar - i / 2 + g, bb + G.Da / 2, 0, ar - i / 2, bb + G.Da / 2 - g, 0);
                    Doc.CreateLine2(ar + i / 2 - g, bb + G.Da / 2, 0, ar + i / 2, bb + G.Da / 2 - g, 0);
                    Doc.CreateLine2(ar - i / 2, bb + G.Da / 2 - g, 0, ar - i / 2, bb + G.Df / 2, 0);
                    Doc.CreateLine2(ar + i / 2, bb + G.Da / 2 - g, 0, ar + i / 2, bb + G.Df / 2, 0);
                    Doc.CreateLine2(ar - i / 2 + g, bb - G.Da / 2, 0, ar + i / 2 - g, bb - G.Da / 2, 0);
                    Doc.CreateLine2(ar - i / 2 + g, bb - G.Da / 2, 0, ar - i / 2, bb - G.Da / 2 + g, 0);
                    Doc.CreateLine2(ar + i / 2 - g, bb - G.Da / 2, 0, ar + i / 2, bb - G.Da / 2 + g, 0);
                    Doc.CreateLine2(ar - i / 2, bb - G.Da / 2 + g, 0, ar - i / 2, bb - G.Df / 2, 0);
                    Doc.CreateLine2(ar + i / 2, bb - G.Da / 2 + g, 0, ar + i / 2, bb - G.Df / 2, 0);

                    currlayer = "图层3";
                    b = dd.SetCurrentLayer(currlayer);
                    // The axis and the two pitch-diameter lines extend 1 mm past each face.
                    Doc.CreateCenterLineVB(ar - i / 2 - 0.001, bb, 0, ar + i / 2 + 0.001, bb, 0);
                    Doc.CreateCenterLineVB(ar - i / 2 - 0.001, bb + G.Dn / 2, 0, ar + i / 2 + 0.001, bb + G.Dn / 2, 0);
                    Doc.CreateCenterLineVB(ar - i / 2 - 0.001, bb - G.Dn / 2, 0, ar + i / 2 + 0.001, bb - G.Dn / 2, 0);


                    //齿轮2视图
                    Doc.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);
                    currlayer = "图层1";
                    b = dd.SetCurrentLayer(currlayer);
                    // Second view at view 2's position, with the same scale so both views match.
                    var vPortView_2 = dd.CreateViewport3(view2X, view2Y, 0, 0);
                    vPortView_2.ScaleDecimal = z;
                    dd.ActivateView(vPortView_2.Name);


                    GearDefinition profile = new GearDefinition();
                    // Row 100, column 0 of the returned array holds the number of profile points.
                    // Rows 0 to ccc hold x,y offsets from the gear centre for one tooth flank.
                    double[,] temppoints = new GearDefinition().GetPoints(G, swApp.RevisionNumber());
                    short ccc = Convert.ToInt16(temppoints[100, 0]);
                    if (Doc == null)
                        return;
                    // Construction line from the centre up to the tip radius. It serves as the
                    // mirror axis named Line1 below and is deleted once the teeth are copied.
                    SketchSegment skE5 = (SketchSegment)Doc.CreateLine2(at, bb, 0, at, bb + G.Da / 2, 0);//绘制辅助线
                    skE5.ConstructionGeometry = true;
                    Doc.ClearSelection();
                    // The first argument counts the points still to come, so the last call passes
                    // 0 and ends the spline.
                    for (short i1 = 0; i1 <= ccc; i1++)
                    {
                        Doc.SketchSpline(ccc - i1, at + temppoints[i1, 0], bb + temppoints[i1, 1], 0);//绘制样条曲线
                    }
                    // Arc centred on the gear that joins the first profile point to its mirror
                    // across the vertical axis. It becomes Arc1.
                    Doc.CreateArcVB(at, bb, 0, at + temppoints[0, 0], bb + temppoints[0, 1], 0, at - temppoints[0, 0], bb + temppoints[0, 1], 0, 1);
                    SelectionMgr selMgr = (SelectionMgr)Doc.SelectionManager;//绘制样条---首
                    Doc.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    SketchSpline skSpline = (SketchSpline)selMgr.GetSelectedObject6(1, 0);
                    skSpline.ShowSplineHandles = false;
                    Doc.ClearSelection();
                    // Mirroring Spline1 about Line1 produces Spline2, the opposite flank of the
                    // same tooth.
                    Doc.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    Doc.SketchMirror();///绘制样条---尾线
                    Doc.ClearSelection();

                    //绘制圆绘制圆
                    Doc.CreateCircle2(at, bb, 0, at, bb + G.Da / 2, 0);
                    Doc.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    // 如下代码是关键
                    ///斜的齿修边
                    Doc.SketchManager.SketchTrim(0, at - temppoints[ccc - 1, 0], bb + temppoints[ccc - 1, 1], 0);
                    Doc.SetPickMode();
                    Doc.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.SketchManager.SketchTrim(0, at + temppoints[ccc - 1, 0], bb + temppoints[ccc - 1, 1], 0);
                    Doc.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    SketchSpline skSpline2 = (SketchSpline)selMgr.GetSelectedObject6(1, 0);
                    skSpline2.ShowSplineHandles = false;

                    Doc.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    SketchSpline skSpline3 = (SketchSpline)selMgr.GetSelectedObject6(1, 0);
                    skSpline3.ShowSplineHandles = false;
                    ///画齿形完毕

                    Doc.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    Doc.Extension.SelectByID2("Arc1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    // Rotates copies of the two flanks and the arc about the z axis through the
                    // origin. Two copies go each way, giving five teeth. The step is the angular
                    // pitch: for 20 teeth, 2π/20 ≈ 0.314 rad, or 18°.
                    Doc.Extension.RotateOrCopy(true, 2, true, 0, 0, 0, 0, 0, 1, 2 * Math.PI / G.z);///造齿轮的所有齿
                    Doc.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);
                    Doc.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    Doc.Extension.SelectByID2("Arc1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    Doc.Extension.RotateOrCopy(true, 2, true, 0, 0, 0, 0, 0, 1, -2 * Math.PI / G.z);///造齿轮的所有齿


                    // Angular pitch, used to find trim points on the tip circle beside the copied
                    // teeth.
                    double Sx = 2 * Math.PI / G.z;///齿谷修行

                    Doc.ClearSelection2(true);
                    // The mirror axis is no longer needed once the mirror and the copies exist.
                    Doc.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.EditDelete();
                    Doc.ClearSelection2(true);
                    Doc.SetPickMode();
                    // Trims the tip circle and the copied arcs at points on radius Da/2, at angles
                    // 0, ±Sx and ±2Sx from the vertical. This relies on the rotate-copy naming the
                    // copied arcs Arc7 and Arc9.
                    Doc.Extension.SelectByID2("Arc2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.SketchManager.SketchTrim(0, at, bb + G.Da / 2, 0);
                    Doc.SetPickMode();
                    Doc.Extension.SelectByID2("Arc2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.SketchManager.SketchTrim(0, at - G.Da / 2 * Math.Sin(Sx), bb + G.Da / 2 * Math.Cos(Sx), 0);
                    Doc.SetPickMode();
                    Doc.Extension.SelectByID2("Arc7", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.SketchManager.SketchTrim(0, at + G.Da / 2 * Math.Sin(Sx), bb + G.Da / 2 * Math.Cos(Sx), 0);///齿谷修行
                    Doc.SetPickMode();
                    Doc.Extension.SelectByID2("Arc7", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.SketchManager.SketchTrim(0, at - G.Da / 2 * Math.Sin(Sx * 2), bb + G.Da / 2 * Math.Cos(Sx * 2), 0);
                    Doc.SetPickMode();
                    Doc.Extension.SelectByID2("Arc9", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.SketchManager.SketchTrim(0, at + G.Da / 2 * Math.Sin(Sx * 2), bb + G.Da / 2 * Math.Cos(Sx * 2), 0);///齿谷修行
                    Doc.ClearSelection2(true);
                    Doc.ClearSelection2(true);///此句效率低下

                    currlayer = "图层3";
                    b = dd.SetCurrentLayer(currlayer);
                    // Pitch circle, drawn as construction geometry on 图层3.
                    SketchSegment skE1 = (SketchSegment)Doc.CreateCircleByRadius2(at, bb, 0, G.Dn / 2);
                    skE1.ConstructionGeometry = true;
                    Doc.ClearSelection2(true);


                    currlayer = "图层2";
                    b = dd.SetCurrentLayer(currlayer);
                    // The root circle goes on 图层2. The bore's chamfer circle (m/2 + k) and bore
                    // circle (m/2) go on 图层1.
                    Doc.CreateCircle(at, bb, 0, at + G.Df / 2, bb, 0);
                    Doc.ClearSelection2(true);
                    currlayer = "图层1";
                    b = dd.SetCurrentLayer(currlayer);
                    Doc.CreateCircle(at, bb, 0, at + m / 2 + k, bb, 0);
                    Doc.ClearSelection2(true);
                    Doc.CreateCircle(at, bb, 0, at + m / 2, bb, 0);
                    Doc.ClearSelection2(true);

                    // Keyway of width o, with its top at m/2 + n above the centre. For example, m
                    // = 0.03 and n = 0.0033 put it at 0.0183. Its sides start at the centre and
                    // are cut back by the trims below.
                    Doc.CreateLine2(at - o / 2, bb + m / 2 + n, 0, at + o / 2, bb + m / 2 + n, 0);
                    Doc.CreateLine2(at + o / 2, bb, 0, at + o / 2, bb + m / 2 + n, 0);
                    Doc.CreateLine2(at - o / 2, bb, 0, at - o / 2, bb + m / 2 + n, 0);///造键槽

                    Doc.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);
                    Doc.ClearSelection2(true);
                    Doc.SetPickMode();
                    Doc.Extension.SelectByID2("Arc13", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);//画孔的剖视
                    Doc.SketchManager.SketchTrim(0, at, bb + m / 2 + k, 0);
                    Doc.SetPickMode();
                    Doc.Extension.SelectByID2("Arc14", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.SketchManager.SketchTrim(0, at, bb + m / 2, 0);
                    Doc.SetPickMode();
                    Doc.Extension.SelectByID2("Line3", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.SketchManager.SketchTrim(0, at - o / 2, bb + 0.001, 0);
                    Doc.SetPickMode();
                    Doc.Extension.SelectByID2("Line4", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.SketchManager.SketchTrim(0, at + o / 2, bb + 0.001, 0);///画孔的剖视

                    currlayer = "图层2";
                    b = dd.SetCurrentLayer(currlayer);
                    // Horizontal and vertical centre lines run 1 mm beyond the tip circle.
                    Doc.CreateCenterLineVB(at - G.Da / 2 - 0.001, bb, 0, at + G.Da / 2 + 0.001, bb, 0);
                    Doc.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);

                    Doc.CreateCenterLineVB(at, bb - G.Da / 2 - 0.001, 0, at, bb + G.Da / 2 + 0.001, 0);
                    currlayer = "图层3";
                    b = dd.SetCurrentLayer(currlayer);///绘制中心线

                    // Turns off the value prompt so AddDimension2 places dimensions without
                    // waiting for input. It is turned back on before returning.
                    swApp.SetUserPreferenceToggle((int)swUserPreferenceToggle_e.swInputDimValOnCreate, false);//关重新建尺寸
                    dd.ActivateView(vPortView.Name);

                    #region
                    object skD1;
                    Doc.Extension.SelectByID2("Line17", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.Extension.SelectByID2("Line22", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    // Diameter of the tip circle, measured between the side view's tip lines
                    // Line17 and Line22. The <MOD-DIAM> prefix adds the diameter sign. The
                    // dimension is renamed Da.
                    skD1 = Doc.AddDimension2(cz, dr, 0);

                    Doc.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
                    DisplayDimension skd = (DisplayDimension)skD1;

                    Annotation skAnn = (Annotation)skd.GetAnnotation();
                    PlaceAnnotation(skAnn, cz, dr, 0, eq);

                    Doc.Extension.SelectByID2("D1@草图1@工程图3.SLDDRW", "DIMENSION", 0, 0, 0, false, 0, null, 0);
                    Dimension skdd = (Dimension)skd.GetDimension(); //get a IDimension from a IDisplayDimension
                    skdd.Name = "Da";
                    Doc.ClearSelection2(true);

                    // Bore diameter between the bore lines Line5 and Line11, renamed D.
                    Doc.Extension.SelectByID2("Line11", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.Extension.SelectByID2("Line5", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    skd = (DisplayDimension)Doc.AddDimension2(dx, er, 0);
                    Doc.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 0, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
                    skAnn = (Annotation)skd.GetAnnotation();
                    PlaceAnnotation(skAnn, dx, er, 0, eq);
                    skdd = (Dimension)skd.GetDimension();
                    skdd.Name = "D";
                    // Face width between the vertical section lines Line7 and Line9. It has no
                    // diameter prefix and is renamed B.
                    Doc.Extension.SelectByID2("Line7", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.Extension.SelectByID2("Line9", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    skd = (DisplayDimension)Doc.AddDimension2(dy, ef, 0);
                    Doc.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "", "", true, "", "", false);
                    skAnn = (Annotation)skd.GetAnnotation();
                    PlaceAnnotation(skAnn, dy, ef, 0, eq);
                    skdd = (Dimension)skd.GetDimension();
                    skdd.Name = "B";///视图二

                    // 孔中心线无键槽视图
                    dd.ActivateView(vPortView_2.Name);
                    // Centre line from the gear centre down to the bore's lower edge. The sketch
                    // point at (0, −m/2) is then selected with Line2 for the dimension named h.
                    Doc.CreateCenterLineVB(at, bb, 0, at, bb - m / 2, 0);
                    Doc.Extension.SelectByID2("Line2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.Extension.SelectByID2("Point403", "SKETCHPOINT", 0, -m / 2, 0, true, 0, null, 0);
                    skd = (DisplayDimension)Doc.AddDimension2(ob, ea, 0);
                    Doc.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 0, false, 7, 7, "", "", true, "", "", false);

                    skAnn = (Annotation)skd.GetAnnotation();
                    PlaceAnnotation(skAnn, ob, ea, 0, eq);
                    skdd = (Dimension)skd.GetDimension();
                    skdd.Name = "h";
                    Doc.Extension.SelectByID2("Line3", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    Doc.Extension.SelectByID2("Line4", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    // Distance between Line3 and Line4, named b. Its text positions H and Ec move
                    // with the scaled bore.
                    skd = (DisplayDimension)Doc.AddDimension2(H, Ec, 0);
                    Doc.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 0, false, 7, 7, "", "", true, "", "", false);
                    skAnn = (Annotation)skd.GetAnnotation();
                    PlaceAnnotation(skAnn, H, Ec, 0, eq);
                    skdd = (Dimension)skd.GetDimension();
                    skdd.Name = "b";
                    // Diameter dimension on Arc11, named Dn.
                    Doc.Extension.SelectByID2("Arc11", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    skd = (DisplayDimension)Doc.AddDimension2(Rd, ev, 0);
                    Doc.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
                    skAnn = (Annotation)skd.GetAnnotation();
                    PlaceAnnotation(skAnn, Rd, ev, 0, eq);
                    skdd = (Dimension)skd.GetDimension();
                    skdd.Name = "Dn";
                    dd.ActivateView(vPortView.Name);

                    Doc.Extension.SelectByID2("Line9", "SKETCHSEGMENT", 0, cy, 0, false, 0, null, 0);
                    // Adds a 1.6 roughness symbol at the face line Line9 and turns it by 3π/2 rad
                    // so it sits against that edge.
                    var schT = Doc.Extension.InsertSurfaceFinishSymbol3(1, 0, 0, cy, 0, 0, 1, "", "", "", "", "", "1.6", "");////画粗糙度符号
                    schT.SetAngle(4.71238898038469);
                    skAnn = (Annotation)schT.GetAnnotation();
                    PlaceAnnotation(skAnn, 0, cy, 0, eq);
                    Doc.Extension.SelectByID2("Line22", "SKETCHSEGMENT", ep, 0, 0, false, 0, null, 0);
                    // Adds a 3.2 roughness symbol by the bottom tip line, turned by π.
                    schT = Doc.Extension.InsertSurfaceFinishSymbol3(1, 0, 0.17, 0, 0, 0, 1, "", "", "", "", "", "3.2", "");
                    schT.SetAngle(Math.PI);
                    skAnn = (Annotation)schT.GetAnnotation();
                    PlaceAnnotation(skAnn, ep, 0, 0, eq);
                    Doc.Extension.SelectByID2("Line17", "SKETCHSEGMENT", Gx, Gy, 0, false, 0, null, 0);
                    // InsertGtol can return null. Only then is the frame left unset. Frame 1 gets
                    // the <IGTOL-SRUN> symbol with 0.01 relative to datum A, and frame 2 is
                    // cleared.
                    Gtol schGt = (Gtol)Doc.InsertGtol();////画形位公差
                    if (schGt != null)
                    {
                        schGt.SetPosition(Gx, Gy, 0);
                        schGt.SetFrameSymbols2(1, "<IGTOL-SRUN>", false, "", false, "", "", "", "");
                        schGt.SetFrameValues(1, "0.01", "", "A", "", "");

                        schGt.SetFrameSymbols2(2, "", false, "", false, "", "", "", "");
                        schGt.SetFrameValues(2, "", "", "", "", "");
                        schGt.SetPTZHeight("", false);
                        schGt.SetCompositeFrame(false);
                        schGt.SetBetweenTwoPoints(false, "", "");
                        skAnn = (Annotation)schGt.GetAnnotation();
                        PlaceAnnotation(skAnn, Gx, Gy, 0, eq, true);

                    }
                    #endregion

                    dd.ActivateSheet("图纸1");
                    // The data table is written with the sheet's layout values v, w, x, y and the
                    // view scale z.
                    WriteDataTable(G, v, w, z, x, y);
                    Doc.ClearSelection2(true);
                    Doc.WindowRedraw();
                    // Restores the dimension-value prompt that was turned off before dimensioning.
                    swApp.SetUserPreferenceToggle((int)swUserPreferenceToggle_e.swInputDimValOnCreate, true);
                    Doc.ViewZoomtofit2();
                }
            }
        }
    }
}
