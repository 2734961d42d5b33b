/*
 * Builds a two-view SolidWorks drawing of a gear from the sizes in G: a hatched side section
 * across the face width, and a front view showing a few tooth spaces, both at one shared scale.
 * The sheet size read from the combo box picks a set of layout constants. These constants fix the
 * view positions and the scale limits, and where dimensions, finish symbols, the tolerance frame
 * and the data table land. Geometry is drawn around each view's origin and then selected again by
 * the names SolidWorks gives segments in order of creation, so the sequence of create, mirror,
 * copy and trim calls must stay as it is.
 */
using System;
using System.Windows.Forms;

namespace Interop.Office.Core
{
    internal partial class GearExpertForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Uses swApp as the running SolidWorks session, A3Combo for the sheet size and _GearTitle
        /// for the document title; G supplies the width, the diameters G.Da, G.Df and G.Dn, and the
        /// tooth count z.
        /// </summary>
        private void DrawPinion(Gear G)
        {
            // A is the horizontal extent of the section view's rectangle.
            double A = G.Width;

            // Only A0 to A3 have their own constant sets and any other text takes the last branch,
            // but the full text still builds the template file name below, so a matching
            // GB-<text>.drwdot must exist.
            string i = A3Combo.Text;
            // Every value is a sheet coordinate or length for the chosen size; lh, kb, B2 and my
            // serve first as view anchors and then as drawing origins.
            double Le, lc, lb, lx, lq, Ls, my, yh, H3, a3, a312, kb, dx, dy, Rs, dy1, B2, br, by, a1, lh, br1, l2, B1, B4, B5;

            if (i == "A0")
            {
                Le = 0.14; lc = 0.58; lb = 1.164; lx = 0.823; lq = 1.119; Ls = 0.025; B1 = 0.163; // 按照GB/T 14689-93 标准格式
                B5 = 0.399; B4 = 0.633; lh = 0.455; kb = 0.9; B2 = 1.395; dy = 0.015; dx = 0.065; yh = 0.45; a3 = 0.13; H3 = 0.12; br = 0.8; by = 0; br1 = 0.32; Rs = 0; a1 = 0.23; dy1 = 0.8; l2 = 1.05; a312 = 0.35;
            }
            else if (i == "A1")
            {
                Le = 0.09; lc = 0.395; lb = 0.815; lx = 0.575; lq = 0.771; Ls = 0.025; B1 = 0.119; B5 = 0.298; B4 = 0.468; lh = 0.325; kb = 0.665; B2 = 1.025; dy = 0.01; dx = 0.052; yh = 0.33; a3 = 0.1; H3 = 0.17; br = 0.57; by = 0; br1 = 0.22; Rs = 0; a1 = 0.162; dy1 = 0.57; l2 = 0.75; a312 = 0.3;
            }
            else if (i == "A2")
            {
                Le = 0.064; lc = 0.27; lb = 0.569; lx = 0.402; lq = 0.525; Ls = 0.025; B1 = 0.08; B5 = 0.204; B4 = 0.296; lh = 0.225; kb = 0.455; B2 = 0.655; dy = 0.008; dx = 0.05; yh = 0.23; a3 = 0.07; H3 = 0.067; br = 0.405; by = 0; br1 = 0.16; Rs = 0; a1 = 0.113; dy1 = 0.405; l2 = 0.5; a312 = 0.2;
            }
            else if (i == "A3")
            {
                Le = 0.045; lc = 0.13; lb = 0.4; lx = 0.2838; lq = 0.356; Ls = 0.02; B1 = 0.075; B5 = 0.162; B4 = 0.212; lh = 0.196; kb = 0.36; B2 = 0.47; dy = 0.005; dx = 0.04; yh = 0.182; a3 = 0.065; H3 = 0.102; br = 0.26; by = 0.095; br1 = 0.13; Rs = 0.102; a1 = 0.0985; dy1 = 0.26; l2 = 0.31; a312 = 0.175;
            }
            else
            {
                Le = 0.025; lc = 0.098; lb = 0.189; lx = 0.284; lq = 0.146; Ls = 0.02; B1 = 0.05; B5 = 0.12; B4 = 0.136; lh = 0.125; kb = 0.27; B2 = 0.295; dy = 0.004; dx = 0.035; yh = 0.135; a3 = 0.045; H3 = 0.082; br = 0.205; by = 0; br1 = 0.08; Rs = 0; a1 = 0.063; dy1 = 0.205; l2 = 0.17; a312 = 0.075;
            }
            // my copies kb so the front view sits at the same sheet height as the section view.
            my = kb;
            // m first makes G.Da span lc on the sheet, then is reduced so A spans at most Le; for
            // A3 with G.Da = 0.1 and A = 0.05, m = 0.13 / 0.1 = 1.3, A·m = 0.065 > 0.045, so m
            // becomes 0.045 / 0.05 = 0.9.
            double m = lc / G.Da;
            if (A * m > Le) m = Le / A;
            // The anchors are saved before the next line zeroes the variables, because geometry
            // inside each view is drawn relative to that view's origin: the section view sits at
            // (lh, kb) and the front view at (B2, kb).
            double view2X = lh; double view2Y = kb; double view1X = B2; double view1Y = my;
            lh = 0; kb = 0; B2 = 0; my = 0;

            // The preference read here is not written back; a later call switches the
            // dimension-input toggle on unconditionally rather than restoring a saved state.
            string strOldRes = swApp.GetUserPreferenceStringValue(10);

            //调用水平工程图模板
            SolidWorks.Interop.sldworks.IModelDoc2 swDoc = AllData.NewDoc(false, false, AllData.StartUpPath + "\\gear\\2DTemplete\\GB-" + i + ".drwdot", swApp);
            swDoc.SetTitle2(_GearTitle);
            SolidWorks.Interop.sldworks.LayerMgr LayerMgr = (SolidWorks.Interop.sldworks.LayerMgr)swDoc.GetLayerManager();

            string current_layer = LayerMgr.GetCurrentLayer();
            SolidWorks.Interop.sldworks.DrawingDoc vDrawing = (SolidWorks.Interop.sldworks.DrawingDoc)swDoc;
            bool boolstatus;
            // Layers 2 and 3 differ from layer 1 only in the style and line-width arguments; the
            // code switches layers before each group of entities.
            boolstatus = vDrawing.CreateLayer("图层1", "黑色", 0, 0, 1, true);
            boolstatus = vDrawing.CreateLayer("图层2", "黑色", 0, 1, -1, true);
            boolstatus = vDrawing.CreateLayer("图层3", "黑色", 0, 0, -1, true);
            current_layer = "图层1";
            boolstatus = vDrawing.SetCurrentLayer(current_layer);
            swDoc.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);
            // An empty sketch view is created at the section anchor, given scale m and activated,
            // so the following entities belong to it.
            SolidWorks.Interop.sldworks.View swView2 = vDrawing.CreateViewport3(view2X, view2Y, 0, 0);
            swView2.ScaleDecimal = m;
            vDrawing.ActivateSheet("图纸1");
            vDrawing.ActivateView(swView2.Name);
            swDoc.ViewZoomTo2(0.001, 0.001, 0, -0.001, -0.001, 0);
            // These four lines form a closed A by G.Df rectangle centred on the origin; being
            // first in this view they are Line1 to Line4, which the selection below depends on.
            swDoc.CreateLine2(lh - A / 2, kb - G.Df / 2, 0, lh - A / 2, kb + G.Df / 2, 0);
            swDoc.CreateLine2(lh + A / 2, kb - G.Df / 2, 0, lh + A / 2, kb + G.Df / 2, 0);
            swDoc.CreateLine2(lh - A / 2, kb + G.Df / 2, 0, lh + A / 2, kb + G.Df / 2, 0);
            swDoc.CreateLine2(lh - A / 2, kb - G.Df / 2, 0, lh + A / 2, kb - G.Df / 2, 0);
            swDoc.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            swDoc.Extension.SelectByID2("Line2", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            swDoc.Extension.SelectByID2("Line3", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            swDoc.Extension.SelectByID2("Line4", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            // Hatches the area bounded by the four selected lines, between ±G.Df/2.
            swDoc.InsertHatchedFace();

            // Line5 to Line10 add the bands from G.Df/2 out to G.Da/2 above and below, left
            // unhatched; Line5 and Line8 are the outer edges dimensioned later.
            swDoc.CreateLine2(lh - A / 2, kb + G.Da / 2, 0, lh + A / 2, kb + G.Da / 2, 0);
            swDoc.CreateLine2(lh - A / 2, kb + G.Df / 2, 0, lh - A / 2, kb + G.Da / 2, 0);
            swDoc.CreateLine2(lh + A / 2, kb + G.Df / 2, 0, lh + A / 2, kb + G.Da / 2, 0);
            swDoc.CreateLine2(lh - A / 2, kb - G.Da / 2, 0, lh + A / 2, kb - G.Da / 2, 0);
            swDoc.CreateLine2(lh - A / 2, kb - G.Df / 2, 0, lh - A / 2, kb - G.Da / 2, 0);
            swDoc.CreateLine2(lh + A / 2, kb - G.Df / 2, 0, lh + A / 2, kb - G.Da / 2, 0);

            current_layer = "图层3";
            boolstatus = vDrawing.SetCurrentLayer(current_layer);
            // Centre lines at ±G.Dn/2 and on the axis, each overhanging the faces by 0.001.
            swDoc.CreateCenterLineVB(lh - A / 2 - 0.001, kb + G.Dn / 2, 0, lh + A / 2 + 0.001, kb + G.Dn / 2, 0);
            swDoc.CreateCenterLineVB(lh - A / 2 - 0.001, kb - G.Dn / 2, 0, lh + A / 2 + 0.001, kb - G.Dn / 2, 0);
            swDoc.CreateCenterLineVB(lh - A / 2 - 0.001, kb, 0, lh + A / 2 + 0.001, kb, 0);

            current_layer = "图层1";
            boolstatus = vDrawing.SetCurrentLayer(current_layer);
            // The front view uses the same scale m, so its circles match the section view's
            // heights on paper.
            SolidWorks.Interop.sldworks.View swView1 = vDrawing.CreateViewport3(view1X, view1Y, 0, 0);
            swView1.ScaleDecimal = m;
            vDrawing.ActivateView(swView1.Name);


            GearDefinition profile = new GearDefinition();
            // GetPoints returns one flank as rows of (x, y) relative to the gear centre; row 100
            // holds the point count in column 0 and another value in column 1 rather than a point.
            Double[,] P = profile.GetPoints(G, swApp.RevisionNumber());
            // J is stored as a double and Convert.ToInt16 rounds it; the spline reads rows 0 to J
            // and the trims read row J - 1, so J has to be at least 1.
            int J = Convert.ToInt16(P[100, 0]);
            double K = P[100, 1];

            if (swDoc == null)
                return;

            // As the first line in this view, this vertical construction line from the centre to
            // G.Da/2 is Line1; it is the mirror axis and is deleted after the copies.
            SolidWorks.Interop.sldworks.SketchSegment line = (SolidWorks.Interop.sldworks.SketchSegment)swDoc.CreateLine2(B2, my, 0, B2, my + G.Da / 2, 0);
            line.ConstructionGeometry = true;
            swDoc.ClearSelection();

            var swSelMgr = (SolidWorks.Interop.sldworks.SelectionMgr)swDoc.SelectionManager;

            // SketchSpline's first argument counts the points still to come, running from J down
            // to 0, so the call with 0 finishes Spline1 through P[0] to P[J].
            for (var i1 = 0; i1 <= J; i1++)
            {
                swDoc.SketchSpline(J - i1, B2 + P[i1, 0], my + P[i1, 1], 0);
            }

            // Arc1 is centred on the gear centre and runs from P[0] to its mirror image, joining
            // the two flanks across the bottom of the tooth space.
            swDoc.CreateArcVB(B2, my , 0, B2 + P[0, 0], my + P[0, 1], 0, B2 - P[0, 0], my + P[0, 1], 0, 1);

            // The spline is fetched through the selection manager only to hide its handles.
            swDoc.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            var swSS1 = (SolidWorks.Interop.sldworks.SketchSpline)swSelMgr.GetSelectedObject6(1, 0);
            swSS1.ShowSplineHandles = false;
            swDoc.ClearSelection();
            swDoc.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            swDoc.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            // Mirroring Spline1 about Line1 creates the opposite flank as Spline2.
            swDoc.SketchMirror ();
            swDoc.ClearSelection();
            // The full outside circle at G.Da/2, cut into separate arcs by the later trims.
            swDoc.CreateCircle2(B2, my, 0, B2, my + G.Da / 2, 0);
            swDoc.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            // Each flank is trimmed with a pick at its last-but-one profile point, with x negated
            // for the mirrored Spline2.
            swDoc.SketchManager.SketchTrim(0, B2 - P[J - 1, 0], my + P[J - 1, 1], 0);
            swDoc.SetPickMode();
            swDoc.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            swDoc.SketchManager.SketchTrim(0, B2 + P[J - 1, 0], my + P[J - 1, 1], 0);

            // After the trims, handles are hidden again on both flanks.
            swDoc.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            var swSS2 = (SolidWorks.Interop.sldworks.SketchSpline)swSelMgr.GetSelectedObject6(1, 0);
            swSS2.ShowSplineHandles = false;
            swDoc.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            var swSS3 = (SolidWorks.Interop.sldworks.SketchSpline)swSelMgr.GetSelectedObject6(1, 0);
            swSS3.ShowSplineHandles = false;

            // Spline2, Spline1 and Arc1 make up one tooth-space outline, which is the set that
            // gets copied.
            swDoc.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            swDoc.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            swDoc.Extension.SelectByID2("Arc1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);

            // Two copies rotated about the Z axis through the view origin add outlines at one and
            // two pitch angles counterclockwise, and the call below repeats this clockwise, so
            // five spaces appear; for z = 20 the step is 2π/20 ≈ 0.314 rad, or 18°.
            swDoc.Extension.RotateOrCopy(true, 2, true, 0, 0, 0, 0, 0, 1, 2 * Math.PI / G.z);//旋转复制草图
            swDoc.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);
            swDoc.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            swDoc.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            swDoc.Extension.SelectByID2("Arc1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            swDoc.Extension.RotateOrCopy(true, 2, true, 0, 0, 0, 0, 0, 1, -2 * Math.PI / G.z);//旋转复制草图
            double aa1 = 2 * Math.PI / G.z;
            double b0 = B2 - G.Da/2 * Math.Sin(aa1 * 2);
            double c0 = my + G.Da / 2 * Math.Cos(aa1 * 2);
            swDoc.ClearSelection2(true);
            // The mirror axis Line1 is no longer needed and is deleted.
            swDoc.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            swDoc.EditDelete();
            swDoc.ClearSelection2(true); 
            
            //剪裁齿底弧线段
            swDoc.SetPickMode();
            // Each pick lies on the outside circle at the centre of a tooth space: the top one,
            // then ±one and ±two pitch angles, with x = -(G.Da/2)·sin(angle) on the
            // counterclockwise side. Arc2, Arc7 and Arc9 are names that result from the exact
            // order of the earlier creates, copies and trims.
            swDoc.Extension.SelectByID2("Arc2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            swDoc.SketchManager.SketchTrim(0, B2, my + G.Da / 2, 0);
            swDoc.SetPickMode();
            swDoc.Extension.SelectByID2("Arc2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            swDoc.SketchManager.SketchTrim(0, B2 - G.Da / 2 * Math.Sin(aa1), my + G.Da / 2 * Math.Cos(aa1), 0);
            swDoc.SetPickMode();
            swDoc.Extension.SelectByID2("Arc7", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            swDoc.SketchManager.SketchTrim(0, B2 + G.Da / 2 * Math.Sin(aa1), my + G.Da / 2 * Math.Cos(aa1), 0);
            swDoc.SetPickMode();
            swDoc.Extension.SelectByID2("Arc7", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            swDoc.SketchManager.SketchTrim(0, B2 - G.Da / 2 * Math.Sin(aa1*2), my + G.Da / 2 * Math.Cos(aa1 * 2), 0);
            swDoc.SetPickMode();
            swDoc.Extension.SelectByID2("Arc9", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            swDoc.SketchManager.SketchTrim(0, B2 + G.Da / 2 * Math.Sin(aa1 * 2), my + G.Da / 2 * Math.Cos(aa1 * 2), 0);
            swDoc.ClearSelection2(true);           

            swDoc.ClearSelection2(true);
            current_layer = "图层3";
            boolstatus = vDrawing.SetCurrentLayer(current_layer);
            //创建分度圆
            SolidWorks.Interop.sldworks.SketchSegment circle = (SolidWorks.Interop.sldworks.SketchSegment)swDoc.CreateCircleByRadius2(B2, my, 0, G.Dn / 2);
            circle.ConstructionGeometry = true;
            swDoc.ClearSelection2(true);
            //创建齿根圆
            current_layer = "图层2";
            boolstatus = vDrawing.SetCurrentLayer(current_layer);
            swDoc.CreateCircle(B2, my, 0, B2 + G.Df / 2, my, 0);
            swDoc.ClearSelection2(true);
            //加中心线
            current_layer = "图层2";
            boolstatus = vDrawing.SetCurrentLayer(current_layer);
            // Horizontal and vertical centre lines through the gear centre, reaching 0.001 past
            // the outside circle.
            swDoc.CreateCenterLineVB(B2 - G.Da / 2 - 0.001, my, 0, B2 + G.Da / 2 + 0.001, my, 0);
            swDoc.CreateCenterLineVB(B2, my - G.Da / 2 - 0.001, 0, B2, my + G.Da / 2 + 0.001, 0);

            
            current_layer = "图层3";
            boolstatus = vDrawing.SetCurrentLayer(current_layer);
            // Entering a value on each new dimension is switched off while dimensions are placed
            // and turned back on before the final zoom.
            swApp.SetUserPreferenceToggle((int)SolidWorks.Interop.swconst.swUserPreferenceToggle_e.swInputDimValOnCreate, false);
            // Segment names resolve in the active view's sketch, so the section view is activated
            // before Line5 and Line8 are picked.
            vDrawing.ActivateView(swView2.Name);

            swDoc.Extension.SelectByID2("Line5", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            swDoc.Extension.SelectByID2("Line8", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            // The distance between the two outer edges is dimensioned, with its text at the sheet
            // constants (dx, yh).
            object ss1 = (object)swDoc.AddDimension2(dx, yh, 0);
            // <MOD-DIAM> puts a diameter sign before the value.
            swDoc.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
            SolidWorks.Interop.sldworks.DisplayDimension swDisDim;
            swDisDim = (SolidWorks.Interop.sldworks.DisplayDimension)ss1;
            SolidWorks.Interop.sldworks.Annotation swAnno;
            swAnno = (SolidWorks.Interop.sldworks.Annotation)swDisDim.GetAnnotation();
            PlaceAnnotation(swAnno, dx, yh, 0, dy);
            swDoc.Extension.SelectByID2("D1@草图1@工程图3.SLDDRW", "DIMENSION", 0, 0, 0, false, 0, null, 0);
            SolidWorks.Interop.sldworks.Dimension nDimension = (SolidWorks.Interop.sldworks.Dimension)swDisDim.GetDimension();
            // Naming the dimensions Da, B and Dn replaces the default names such as D1.
            nDimension.Name = "Da";
            swDoc.ClearSelection2(true);


            // Line1 and Line2 are the rectangle's left and right edges, so this dimension measures
            // A.
            swDoc.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0,0, 0, false, 0, null, 0);
            swDoc.Extension.SelectByID2("Line2", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            swDisDim = (SolidWorks.Interop.sldworks.DisplayDimension)swDoc.AddDimension2(a3, H3, 0);
            swDoc.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "", "", true, "", "", false);
            swAnno = (SolidWorks.Interop.sldworks.Annotation)swDisDim.GetAnnotation();
            PlaceAnnotation(swAnno, a3, H3, 0, dy);
            nDimension = (SolidWorks.Interop.sldworks.Dimension)swDisDim.GetDimension();
            nDimension.Name = "B";


            vDrawing.ActivateView(swView1.Name);
            // In the front view the arc named Arc11 is dimensioned as a diameter and named Dn.
            swDoc.Extension.SelectByID2("Arc11", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);           
            swDisDim = (SolidWorks.Interop.sldworks.DisplayDimension)swDoc.AddDimension2(l2, a312, 0);
            swDoc.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
            swAnno = (SolidWorks.Interop.sldworks.Annotation)swDisDim.GetAnnotation();
            PlaceAnnotation(swAnno, l2, a312, 0, dy);
            nDimension = (SolidWorks.Interop.sldworks.Dimension)swDisDim.GetDimension();
            nDimension.Name = "Dn";

            vDrawing.ActivateView(swView2.Name);
            // Picks the right edge at height B5 and attaches a 1.6 finish symbol there.
            swDoc.Extension.SelectByID2("Line2", "SKETCHSEGMENT", 0, B5, 0, false, 0, null, 0);
            var swSurfGTOL = (SolidWorks.Interop.sldworks.SFSymbol)swDoc.Extension.InsertSurfaceFinishSymbol3(1, 0, 0, B5, 0, 0, 1, "", "", "", "", "", "1.6", "");
            //设置该注释的方向，即放置角度
            swSurfGTOL.SetAngle(4.71238898038469);
            SolidWorks.Interop.sldworks.Annotation swAnnotation;
            swAnnotation = (SolidWorks.Interop.sldworks.Annotation)swSurfGTOL.GetAnnotation();
            PlaceAnnotation(swAnnotation, 0, B5, 0, dy);


            // A 3.2 finish symbol goes on Line8, the lower outer edge, picked at x = br1.
            swDoc.Extension.SelectByID2("Line8", "SKETCHSEGMENT", br1, 0, 0, false, 0, null, 0);
            swSurfGTOL = (SolidWorks.Interop.sldworks.SFSymbol)swDoc.Extension.InsertSurfaceFinishSymbol3(1, 0, 0.17, 0, 0, 0, 1, "", "", "", "", "", "3.2", "");
            //设置该注释的方向，即放置角度
            swSurfGTOL.SetAngle(Math.PI);
            swAnnotation = (SolidWorks.Interop.sldworks.Annotation)swSurfGTOL.GetAnnotation();
            PlaceAnnotation(swAnnotation, br1, 0, 0, dy);


            // A tolerance frame is attached to Line5 at (a1, br); nothing is added when InsertGtol
            // returns null.
            swDoc.Extension.SelectByID2("Line5", "SKETCHSEGMENT", a1, br, 0, false, 0, null, 0);
            SolidWorks.Interop.sldworks.Gtol nGTOL = (SolidWorks.Interop.sldworks.Gtol)swDoc.InsertGtol();
            if (nGTOL != null)
            {
                nGTOL.SetPosition(a1, br, 0);
                // Frame 1 gets the symbol, the value 0.01 and datum A; frame 2 is set empty so
                // only one row shows.
                nGTOL.SetFrameSymbols2(1, "<IGTOL-SRUN>", false, "", false, "", "", "", "");
                nGTOL.SetFrameValues(1, "0.01", "", "A", "", "");
                nGTOL.SetFrameSymbols2(2, "", false, "", false, "", "", "", "");
                nGTOL.SetFrameValues(2, "", "", "", "", "");
                nGTOL.SetPTZHeight("", false);
                nGTOL.SetCompositeFrame(false);
                nGTOL.SetBetweenTwoPoints(false, "", "");
                swAnnotation = (SolidWorks.Interop.sldworks.Annotation)nGTOL.GetAnnotation();
                PlaceAnnotation(swAnnotation, a1, br, 0, dy, true);
            }


            vDrawing.ActivateSheet("图纸1");
            // The data table receives the gear, the scale m and the size-specific layout values
            // lb, lx, lq and Ls.
            WriteDataTable(G, lb, lx, m, lq, Ls);
            swDoc.ClearSelection2(true);

            swDoc.WindowRedraw();

            swApp.SetUserPreferenceToggle((int)SolidWorks.Interop.swconst.swUserPreferenceToggle_e.swInputDimValOnCreate, true);
            // Fits the whole sheet in the window, replacing the close zoom set when the first view
            // was made.
            swDoc.ViewZoomtofit2();

        }

    }
}
