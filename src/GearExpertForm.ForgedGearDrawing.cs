/*
 * Checks the bore, chamfer and gear sizes, then builds a two-view engineering drawing of a forged
 * gear in a new drawing document. The first view is a section drawn from lines and arcs. The
 * second is an end view with involute teeth, a keyway and an optional ring of holes. The checks
 * run first and stop with an alert on the first failure; then a key-table row is read, hub and
 * hole sizes are derived and a layout table is chosen by sheet size. Both views are sketched
 * around a zero origin after their sheet positions are saved. Hatching and dimensions then pick
 * entities by generated names such as Line7 or Arc3, which follow creation order, so any line
 * added or removed earlier shifts every name used later.
 */
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System;
using System.Data;
using System.Windows.Forms;
using View = SolidWorks.Interop.sldworks.View;
namespace Interop.Office.Core
{
    partial class GearExpertForm : Form
    {
        /// <summary>
        /// Draws nothing and returns after an alert when a check fails. It reads form fields set
        /// elsewhere: boreText, chamferText and customStructure, plus kongjing, zhengzhou, fanzhou
        /// and geshu for custom structures. It also writes bore, chamfer, keyWidth and keyDepth
        /// back to fields. It uses swApp, which must already be connected.
        /// </summary>
        private void DrawForgedGear(Gear G)
        {
            // strError works as a status: "0" means no failure, "1" is the code passed to
            // StringOperate.Alert for an empty or zero field, and any other value is a message
            // text. Each else-if chain records only its first failing test.
            strError = "0";
            if (boreText == "") strError = "1"; else if (chamferText == "") strError = "1";
            // The return comes before any document is created, so a failed check leaves no drawing
            // open.
            if (strError != "0") { StringOperate.Alert(strError); return; }
            // The bore and the chamfer are given as text in millimetres. They are converted only
            // after both are checked as non-empty.
            bore = Convert.ToDouble(boreText); chamfer = Convert.ToDouble(chamferText);
            if (bore == 0) strError = "1"; else if (chamfer == 0) strError = "1";
            else if (bore < 6) strError = "孔径应大于6"; else if (bore > 500) strError = "孔径应小于等于500"; else if (G.Da > 0.5) strError = "锻造齿轮外径应小于500";
            if (strError != "0") { StringOperate.Alert(strError); return; }
            // The key row is the smallest table entry whose nominal diameter is at least the bore.
            // For example, with a 42 mm bore, rows at 38 and 44 return the 44 row, which gives the
            // key width and hub depth. The bore value is concatenated into the SQL as a
            // number, so it must already have parsed as a double.
            string keySql = "select * from [Tolerance_平键] where [公称直径] >=" + bore + " order by [公称直径] ASC limit 1";
            // Rows[0] expects the query to return a row. A bore above the largest nominal diameter
            // in the table gives an empty result, and indexing row 0 then throws.
            DataTable dtblConsType = Database.DBTable(keySql);
            keyWidth = Convert.ToDouble(dtblConsType.Rows[0]["基本尺寸"]);
            keyDepth = Convert.ToDouble(dtblConsType.Rows[0]["毂尺寸"]);
            // All sketch coordinates are in metres, so each millimetre value is divided by 1000. A
            // 2 mm chamfer gives t = 0.002 and a 40 mm bore gives boreM = 0.04. G.Width is used as
            // is, in the same unit as G.Df.
            double t = chamfer / 1000, boreM = bore / 1000, keyDepthM = keyDepth / 1000, keyWidthM = keyWidth / 1000;
            double B = G.Width;
            // With boreM = 0.04, mkj = 0.064. mkj is the hub diameter in both views and the lower
            // bound of the web.
            double mkj = 1.6 * boreM;//模孔径
            double Hit = .3 * B;
            // The recess depth is 2.5 modules, at least 8 mm. For example, M = 4 gives 0.01 m.
            double mHd = Trans.M * 2.5 / 1000;//灌封高度
            // With M = 2 the raw value is 0.005, so the floor lifts it to 0.008.
            if (mHd < 0.008) mHd = 0.008;
            // Trace with Df = 0.2, mHd = 0.01 and mkj = 0.064: mkcd = 0.18, mkCi = 0.122 (midway
            // between mkj and mkcd) and mkrj = 0.029 (a quarter of the gap between them). mkCi and
            // mkrj later become the circle on which the holes are centred and each hole's
            // diameter.
            double mkcd = G.Df - 2 * mHd;//模孔长度
            double mkCi = (mkj + mkcd) / 2;//模孔中间直径
            double mkrj = (mkcd - mkj) / 4;//模孔倒角
            // mkzd is half the module in metres, 0.002 for M = 4. It is the leg length of the
            // equal-legged corner lines at the tip in the section view.
            double mkzd = Trans.M / 2 / 1000;
            double mkcc = 1.5 * boreM;
            // Trace with boreM = 0.04: mkcc = 0.06. For B = 0.05 and t = 0.002 the limit is 0.056,
            // so 0.06 stays and the hub stands out past the faces. For B = 0.06 the limit is
            // 0.066, so mkcc drops to B and the hub is drawn flush with a square outer corner.
            if (mkcc < B + t * 2 + 0.002) mkcc = B;
            // With a custom structure the hole diameter comes from kongjing and the hub length is
            // B plus the front and back shaft lengths. A shaft message set here remains only if
            // none of the tests below replaces it.
            if (customStructure == true) { mkrj = kongjing; mkcc = B + zhengzhou + fanzhou;
                if (zhengzhou < t + 0.001) strError = "倒角过大，减小倒角或增大正面轴长";
                else if (fanzhou < t + 0.001) strError = "倒角过大，减小倒角或增大反面轴长";
            }
            // Any hole diameter under 0.01 m, computed or custom, is forced to exactly 0. From
            // here on mkrj == 0 means no holes: hole-edge lines are drawn and deleted, rim and hub
            // are hatched as one region, and the hole pattern and its dimensions are skipped.
            if (mkrj < 0.01)//模孔倒角为0
            {
                mkrj = 0;
                // Without holes the tests require: Df of at least 0.04 + 2·mHd; a radial web gap
                // (mkcd − mkj)/2 of at least 12 mm; room for t + 1 mm between the bore and hub
                // radii; and B of at least 12 mm and at least M + 1 mm. With mkj = 0.064, boreM =
                // 0.04 and t = 0.002, the bore test leaves 0.012 − 0.002 − 0.001 = 0.009 and
                // passes.
                if (0.04 + mHd * 2 > G.Df) strError = "孔径过大，应减小阵列孔径或增大孔直径";
                else if ((mkcd - mkj) / 2 - 0.012 < 0) strError = "孔径过大，应减小阵列孔径或增大孔直径";
                else if ((mkj - boreM) / 2 - t - 0.001 < 0) strError = "倒角过大，减小倒角或增大孔径"; else if (B < 0.012) strError = "齿宽过小";
                else if (B < Trans.M / 1000 + 0.001) strError = "齿宽过小";
            }
            else
            {
                // With holes, the Df and web tests also leave room for mkrj, and the bore test
                // takes 2t instead of t. With the earlier trace, (0.18 − 0.064)/2 − 0.012 − 0.029
                // = 0.017, which passes.
                if (0.04 + mHd * 2 + 2 * mkrj > G.Df) strError = "孔径过大，应减小阵列孔径或增大孔直径";
                else if ((mkcd - mkj) / 2 - 0.012 - mkrj < 0) strError = "孔径过大，应减小阵列孔径或增大孔直径";
                else if ((mkj - boreM) / 2 - 2 * t - 0.001  < 0) strError = "倒角过大，减小倒角或增大孔径"; else if (B < 0.012) strError = "齿宽过小";
                else if (B < Trans.M / 1000 +0.001) strError = "齿宽过小";
            }
            // This is the last check. It also reports a custom shaft message set above when no
            // hole test replaced it.
            if (strError != "0") { StringOperate.Alert(strError); return; }
            // DZ is the sheet size chosen in the combo box. It selects both the layout branch
            // below and the template file name.
            string DZ = A3Combo.Text;
            // Most of these are sheet positions or offsets in metres for the views, dimension
            // text, finish symbols and title data. gczz is a scale limit and gczy the view scale.
            // Only the branch for the chosen size assigns them.
            double gczz = 0, sztbyy = 0, sztbyz = 0, sz33yz = 0, sz38yz = 0, cszx = 0, cszz = 0, cszy = 0, srqcc = 0, srqcfy = 0, gczy = 0,
                sz31yz = 0, sz34yz = 0, sz36yy = 0, sz36yz = 0, bzpy = 0, sz61yy = 0, srxcfy = 0, srxcfz = 0, sz65yy = 0, sz62yy = 0, sz68yz = 0,
                srxcc = 0, sz64yy = 0, sz63yy = 0, sz67yy = 0, sz66yy = 0, sz65yz = 0, sz69yy = 0, sz63yz = 0, xszz = 0, sz64yz = 0, sz62yz = 0,
                sz66yz = 0, yszz = 0, sz37yy = 0, sz61yz = 0, yszy = 0, sz37yz = 0, sz38yy = 0, sz9yz = 0, sz67yz = 0, xszy = 0, xszx = 0,
                sz35yy = 0, sz35yz = 0, sz34yy = 0, standy1 = 0;
            // The five branches share one shape: fixed positions for that sheet size, then the
            // scale gczy from sztbyy and G.Da with a cap of gczz, then sz35yy and standy1, which
            // shift with the scaled hub radius.
            if (DZ == "A0")
            {
                gczz = 0.14;
                sztbyy = 0.58; sztbyz = 1.164; sz33yz = 0.823;//这个是图名到图框竖边的距离
                sz38yz = 1.119; cszx = 0.025; sz31yz = 0.163; sz36yy = 0.399; sz34yz = 0.633;
                cszz = 0.455; cszy = 0.9; srqcc = 1.395; bzpy = 0.015; sz61yy = 0.065;
                srxcfy = 0.45; srxcfz = 0.105; sz65yy = 0.45; sz62yy = 0.335; sz68yz = 0.56;
                srxcc = 0.143; sz64yy = 0.45; sz63yy = 0.345; sz67yy = 0.35; sz66yy = 0.335;
                sz65yz = 0.45; sz69yy = 0.345; sz63yz = 0.245; xszz = 0.13; sz64yz = 0.12; sz62yz = 0.23;
                sz66yz = 0.8; yszz = 0; sz37yy = sz36yy; sz61yz = 0.32; yszy = 0; sz37yz = 0.23;
                sz38yy = 0.8; sz9yz = 1.05; sz67yz = 0.35; xszy = 0.09; xszx = 0.11;
                // gczy scales Da to sztbyy sheet metres, and the cap keeps mkcc·gczy at or below
                // gczz. For A3 with Da = 0.2: 0.13/0.2 = 0.65, and with mkcc = 0.06 that gives
                // 0.039 < 0.045, so it stays. With Da = 0.1: 1.3·0.06 = 0.078 > 0.045, so gczy
                // becomes 0.045/0.06 = 0.75.
                gczy = sztbyy / G.Da;
                if (mkcc * gczy > gczz) gczy = gczz / mkcc;//这种情况直接把尺寸标也放大了
                // The two key-dimension positions move by half the scaled hub diameter. With mkj =
                // 0.064 and gczy = 0.65 the shift is 0.0208, giving sz35yy = 0.6662 and standy1 =
                // 0.4808.
                sz35yy = 0.687 - mkj / 2 * gczy;
                sz35yz = 0.45; sz34yy = 0.70; standy1 = 0.46 + mkj / 2 * gczy;
            }
            else if (DZ == "A1")
            {
                gczz = 0.09;
                sztbyy = 0.395; sztbyz = 0.815; sz33yz = 0.575;
                sz38yz = 0.771; cszx = 0.025; sz31yz = 0.119; sz36yy = 0.298; sz34yz = 0.468;
                cszz = 0.325; cszy = 0.665; srqcc = 1.025; bzpy = 0.01; sz61yy = 0.052;
                srxcfy = 0.33; srxcfz = 0.08; sz65yy = 0.33; sz62yy = 0.235; sz68yz = 0.41;
                srxcc = 0.106; sz64yy = 0.33; sz63yy = 0.24; sz67yy = 0.28; sz66yy = 0.235;
                sz65yz = 0.33; sz69yy = 0.24; sz63yz = 0.191; xszz = 0.1; sz64yz = 0.11; sz62yz = 0.162;
                sz66yz = 0.57; yszz = 0; sz37yy = sz36yy; sz61yz = 0.22; yszy = 0; sz37yz = 0.162;
                sz38yy = 0.57; sz9yz = 0.75; sz67yz = 0.3; xszy = 0.07; xszx = 0.1;
                gczy = sztbyy / G.Da;
                if (mkcc * gczy > gczz) gczy = gczz / mkcc;
                sz35yy = 0.508 - mkj / 2 * gczy;
                sz35yz = 0.335; sz34yy = 0.514; standy1 = 0.338 + mkj / 2 * gczy;
            }
            else if (DZ == "A2")
            {
                gczz = 0.064;
                sztbyy = 0.27; sztbyz = 0.569; sz33yz = 0.402;
                sz38yz = 0.525; cszx = 0.025; sz31yz = 0.08; sz36yy = 0.204; sz34yz = 0.296;
                cszz = 0.225; cszy = 0.455; srqcc = 0.655; bzpy = 0.008; sz61yy = 0.05;
                srxcfy = 0.23; srxcfz = 0.07; sz65yy = 0.23; sz62yy = 0.17; sz68yz = 0.28;
                srxcc = 0.17; sz64yy = 0.23; sz63yy = 0.175; sz67yy = 0.18; sz66yy = 0.077;
                sz65yz = 0.31; sz69yy = 0.175; sz63yz = 0.131; xszz = 0.07; sz64yz = 0.067; sz62yz = 0.113;
                sz66yz = 0.405; yszz = 0; sz37yy = sz36yy; sz61yz = 0.16; yszy = 0; sz37yz = 0.113;
                sz38yy = 0.405; sz9yz = 0.5; sz67yz = 0.2; xszy = 0.05; xszx = 0.057;
                gczy = sztbyy / G.Da;
                if (mkcc * gczy > gczz) gczy = gczz / mkcc;
                sz35yy = 0.322 - mkj / 2 * gczy;
                sz35yz = 0.23; sz34yy = 0.328; standy1 = 0.235 + mkj / 2 * gczy;
            }
            else if (DZ == "A3")
            {
                gczz = 0.045;
                sztbyy = 0.13; sztbyz = 0.4; sz33yz = 0.2838;
                sz38yz = 0.356; cszx = 0.02; sz31yz = 0.075; sz36yy = 0.162; sz34yz = 0.212;
                cszz = 0.196; cszy = 0.36; srqcc = 0.47; bzpy = 0.005; sz61yy = 0.04;
                srxcfy = 0.182; srxcfz = 0.055; sz65yy = 0.182; sz62yy = 0.135; sz68yz = 0.207;
                srxcc = 0.069; sz64yy = 0.182; sz63yy = 0.137; sz67yy = 0.162; sz66yy = 0.135;
                sz65yz = 0.182; sz69yy = 0.135; sz63yz = 0.13; xszz = 0.065; sz64yz = 0.102; sz62yz = 0.0985;
                sz66yz = 0.26; yszz = 0.095; sz37yy = 0.162; sz61yz = 0.130; yszy = 0.102; sz37yz = 0.110;
                sz38yy = 0.26; sz9yz = 0.31; sz67yz = 0.175; xszy = 0.05; xszx = 0.098;
                gczy = sztbyy / G.Da;
                if (mkcc * gczy > gczz) gczy = gczz / mkcc;
                sz35yy = 0.234 - mkj / 2 * gczy;
                sz35yz = 0.18; sz34yy = 0.23545; standy1 = 0.1825 + mkj / 2 * gczy;
            }
            else
            {
                // Any DZ other than A0 to A3 lands here, including empty text, while the template
                // path below still uses DZ as typed.
                gczz = 0.025;
                sztbyy = 0.098; sztbyz = 0.189; sz33yz = 0.284;
                sz38yz = 0.146; cszx = 0.02; sz31yz = 0.05; sz36yy = 0.12; sz34yz = 0.136;
                cszz = 0.125; cszy = 0.27; srqcc = 0.295; bzpy = 0.004; sz61yy = 0.035;
                srxcfy = 0.135; srxcfz = 0.046; sz65yy = 0.135; sz62yy = 0.087; sz68yz = 0.155;
                srxcc = 0.047; sz64yy = 0.165; sz63yy = 0.088; sz67yy = 0.11; sz66yy = 0.087;
                sz65yz = 0.135; sz69yy = 0.088; sz63yz = 0.090; xszz = 0.046; sz64yz = 0.078; sz62yz = 0.063;
                sz66yz = 0.205; yszz = 0; sz37yy = sz36yy; sz61yz = 0.08; yszy = 0; sz37yz = 0.063;
                sz38yy = 0.205; sz9yz = 0.17; sz67yz = 0.075; xszy = 0.033; xszx = 0.074;
                gczy = sztbyy / G.Da;
                if (mkcc * gczy > gczz) gczy = gczz / mkcc;
                sz35yy = 0.147 - mkj / 2 * gczy;
                sz35yz = 0.135; sz34yy = 0.149; standy1 = 0.1365 + mkj / 2 * gczy;
            }
            // srqcfy copies cszy, so the end view sits at the same sheet height as the section
            // view.
            srqcfy = cszy;
            sz36yz = sz36yy;
            // The four sheet positions are kept for CreateViewport3 and then set to 0. As a
            // result, every sketch coordinate after this point is relative to the origin of the
            // active view.
            double mcx = cszz, mcy = cszy, wyx = srqcc, wyy = srqcfy;
            cszz = 0; cszy = 0; srqcc = 0; srqcfy = 0;
            // The template is chosen by sheet size under StartUpPath\gear\2DTemplete, for example
            // GB-A3.drwdot, and _GearTitle becomes the document title.
            IModelDoc2 dawang = AllData.NewDoc(false, false, AllData.StartUpPath + @"\gear\2DTemplete\GB-" + DZ + ".drwdot", swApp);//按图幅模板生成工程图
            dawang.SetTitle2(_GearTitle);//标题
            LayerMgr swLayerMgr = (LayerMgr)dawang.GetLayerManager();
            string PresentLayer;
            PresentLayer = swLayerMgr.GetCurrentLayer();
            DrawingDoc swDrawing = (DrawingDoc)dawang;
            // Three layers are created that differ only in their style and width arguments.
            // Outlines go on 图层1, hatching and section centre lines on 图层3, and the root circle
            // and end-view axes on 图层2. Each block switches layer before drawing, because new
            // entities take the current layer.
            bool cw = swDrawing.CreateLayer("图层1", "黑色", 0, 0, 1, true);
            cw = swDrawing.CreateLayer("图层2", "黑色", 0, 1, -1, true);
            cw = swDrawing.CreateLayer("图层3", "黑色", 0, 0, -1, true);
            PresentLayer = "图层1";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层        
            // The sheet is selected before each CreateViewport3 call, here and again before the
            // end view.
            dawang.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);
            // This is the section view, placed at the saved position mcx, mcy. Its sketch names
            // start at Line1 and Arc1.
            View mcview = swDrawing.CreateViewport3(mcx, mcy, 0, 0);// 创建一个视图
            // The view scale is gczy, so sheet size and gear size together set how large the
            // section appears.
            mcview.ScaleDecimal = gczy;
            swDrawing.ActivateView(mcview.Name);//激活这个视图
            dawang.ViewZoomTo2(0.001, 0.001, 0, -0.001, -0.001, 0);
            // bmk is the 4 mm radius of the fillet arcs where the web meets the rim and the hub.
            // It is also the inset of the web lines from the gear faces.
            double bmk = 0.004;
            // The upper half comes first. In creation order: face line Line1 from the root radius
            // down to mkcd/2, fillet Arc1, web line Line2, the matching right side Line3, Arc2 and
            // Line4, then Line5 across the root and Line6 at the outer hole edge.
            dawang.CreateLine2(cszz - B / 2, cszy + G.Df / 2, 0, cszz - B / 2, cszy + mkcd / 2, 0);
            dawang.CreateArc2(cszz - B / 2, cszy + mkcd / 2 - bmk, 0, cszz - B / 2, cszy + mkcd / 2, 0, cszz - B / 2 + bmk, cszy + mkcd / 2 - bmk, 0, -1);
            // Both branches draw exactly one line, so the count and the later Line names stay the
            // same. Only the end point differs: the outer hole edge (mkCi + mkrj)/2, or mkCi/2
            // without holes.
            if (mkrj == 0)
            {
                dawang.CreateLine2(cszz - B / 2 + bmk, cszy + mkcd / 2 - bmk, 0, cszz - B / 2 + bmk, cszy + mkCi / 2, 0);
            }
            else dawang.CreateLine2(cszz - B / 2 + bmk, cszy + mkcd / 2 - bmk, 0, cszz - B / 2 + bmk, cszy + mkCi / 2 + mkrj / 2, 0);
            dawang.CreateLine2(cszz + B / 2, cszy + G.Df / 2, 0, cszz + B / 2, cszy + mkcd / 2, 0);
            dawang.CreateArc2(cszz + B / 2, cszy + mkcd / 2 - bmk, 0, cszz + B / 2, cszy + mkcd / 2, 0, cszz + B / 2 - bmk, cszy + mkcd / 2 - bmk, 0, 1);
            if (mkrj == 0)
            {
                dawang.CreateLine2(cszz + B / 2 - bmk, cszy + mkcd / 2 - bmk, 0, cszz + B / 2 - bmk, cszy + mkCi / 2, 0);
            }
            else dawang.CreateLine2(cszz + B / 2 - bmk, cszy + mkcd / 2 - bmk, 0, cszz + B / 2 - bmk, cszy + mkCi / 2 + mkrj / 2, 0);
            dawang.CreateLine2(cszz - B / 2, cszy + G.Df / 2, 0, cszz + B / 2, cszy + G.Df / 2, 0);
            dawang.CreateLine2(cszz - B / 2 + bmk, cszy + mkCi / 2 + mkrj / 2, 0, cszz + B / 2 - bmk, cszy + mkCi / 2 + mkrj / 2, 0);//一个倒角上边
            // EditDelete removes the current selection, which here is the Line6 just drawn.
            // Without holes, later selections assume the numbering carries on at Line7 with Line6
            // gone.
            if (mkrj == 0)
            {
                dawang.EditDelete();
            }
            
            // Hatching goes on 图层3 and is inserted from the entities currently selected.
            PresentLayer = "图层3";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层   
            if (mkrj == 0)
            {
            }
            else
            {
                // Line1 to Line6 with Arc1 and Arc2 close the upper rim region with holes. The
                // first selection replaces any earlier one and the rest append. Without holes, rim
                // and hub form one region, so hatching waits until the hub is drawn.
                dawang.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                for (int bb = 2; bb <= 6; bb++)
                {
                    dawang.Extension.SelectByID2("Line" + bb, "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                }
                dawang.Extension.SelectByID2("Arc1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Arc2", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.InsertHatchedFace();
            }
            PresentLayer = "图层1";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层 
            // Standard hub: it spans mkcc centred on the gear, with chamfers of size t at the bore
            // and at the hub diameter mkj. These entities become Line7 to Line18 and Arc3 and
            // Arc4.
            if (customStructure == false)
            {
                dawang.CreateLine2(cszz - mkcc / 2 + t, cszy + boreM / 2, 0, cszz - mkcc / 2, cszy + boreM / 2 + t, 0);
                dawang.CreateLine2(cszz - mkcc / 2, cszy + boreM / 2 + t, 0, cszz - mkcc / 2, cszy + mkj / 2 - t, 0);
                // When mkcc equals B the hub is flush with the faces. A square corner replaces the
                // outer chamfer, and the connecting line (Line10 here, Line15 on the right) is
                // drawn and deleted so that later names do not shift.
                if (mkcc == B)
                {
                    dawang.CreateLine2(cszz - mkcc / 2, cszy + mkj / 2 - t, 0, cszz - mkcc / 2, cszy + mkj / 2, 0);
                    dawang.CreateLine2(cszz - mkcc / 2 + t, cszy + mkj / 2, 0, cszz - B / 2, cszy + mkj / 2, 0);
                    dawang.EditDelete();
                }
                else
                {
                    dawang.CreateLine2(cszz - mkcc / 2, cszy + mkj / 2 - t, 0, cszz - mkcc / 2 + t, cszy + mkj / 2, 0);
                    dawang.CreateLine2(cszz - mkcc / 2 + t, cszy + mkj / 2, 0, cszz - B / 2, cszy + mkj / 2, 0);
                }
                // A fillet of radius bmk joins the hub diameter to the web. It is followed by a
                // web line up to the inner hole edge (mkCi − mkrj)/2, or to mkCi/2 without holes.
                dawang.CreateArc2(cszz - B / 2, cszy + mkj / 2 + bmk, 0, cszz - B / 2, cszy + mkj / 2, 0, cszz - B / 2 + bmk, cszy + mkj / 2 + bmk, 0, 1);
                if (mkrj == 0)
                {
                    dawang.CreateLine2(cszz - B / 2 + bmk, cszy + mkj / 2 + bmk, 0, cszz - B / 2 + bmk, cszy + mkCi / 2, 0);
                }
                else dawang.CreateLine2(cszz - B / 2 + bmk, cszy + mkj / 2 + bmk, 0, cszz - B / 2 + bmk, cszy + mkCi / 2 - mkrj / 2, 0);
                dawang.CreateLine2(cszz + mkcc / 2 - t, cszy + boreM / 2, 0, cszz + mkcc / 2, cszy + boreM / 2 + t, 0);
                dawang.CreateLine2(cszz + mkcc / 2, cszy + boreM / 2 + t, 0, cszz + mkcc / 2, cszy + mkj / 2 - t, 0);
                if (mkcc == B)
                {
                    dawang.CreateLine2(cszz + mkcc / 2, cszy + mkj / 2 - t, 0, cszz + mkcc / 2, cszy + mkj / 2, 0);
                    dawang.CreateLine2(cszz + mkcc / 2 - t, cszy + mkj / 2, 0, cszz + B / 2, cszy + mkj / 2, 0);
                    dawang.EditDelete();
                }
                else
                {
                    dawang.CreateLine2(cszz + mkcc / 2, cszy + mkj / 2 - t, 0, cszz + mkcc / 2 - t, cszy + mkj / 2, 0);
                    dawang.CreateLine2(cszz + mkcc / 2 - t, cszy + mkj / 2, 0, cszz + B / 2, cszy + mkj / 2, 0);
                }
                dawang.CreateArc2(cszz + B / 2, cszy + mkj / 2 + bmk, 0, cszz + B / 2, cszy + mkj / 2, 0, cszz + B / 2 - bmk, cszy + mkj / 2 + bmk, 0, -1);
                if (mkrj == 0)
                {
                    dawang.CreateLine2(cszz + B / 2 - bmk, cszy + mkj / 2 + bmk, 0, cszz + B / 2 - bmk, cszy + mkCi / 2, 0);
                }
                else dawang.CreateLine2(cszz + B / 2 - bmk, cszy + mkj / 2 + bmk, 0, cszz + B / 2 - bmk, cszy + mkCi / 2 - mkrj / 2, 0);
                // Line17 is the inner hole edge. Without holes it is drawn and deleted, so the
                // bore line below is still named Line18.
                dawang.CreateLine2(cszz - B / 2 + bmk, cszy + mkCi / 2 - mkrj / 2, 0, cszz + B / 2 - bmk, cszy + mkCi / 2 - mkrj / 2, 0);
                if (mkrj == 0)
                {
                    dawang.EditDelete();
                }
                // Line18 is the bore line at boreM/2 between the two chamfer ends. The D dimension
                // later measures between it and the lower bore line Line29.
                dawang.CreateLine2(cszz - mkcc / 2 + t, cszy + boreM / 2, 0, cszz + mkcc / 2 - t, cszy + boreM / 2, 0);//一个凹槽底边
            }
            else
            {
                // Custom structure: the hub ends sit zhengzhou before and fanzhou after the gear
                // faces instead of at ±mkcc/2. The order of entities, and so their names, matches
                // the standard branch.
                dawang.CreateLine2(cszz - B / 2 - zhengzhou + t, cszy + boreM / 2, 0, cszz - B / 2 - zhengzhou, cszy + boreM / 2 + t, 0);
                dawang.CreateLine2(cszz - B / 2 - zhengzhou, cszy + boreM / 2 + t, 0, cszz - B / 2 - zhengzhou, cszy + mkj / 2 - t, 0);
                if (mkcc == B)
                {
                    dawang.CreateLine2(cszz - B / 2 - zhengzhou, cszy + mkj / 2 - t, 0, cszz - B / 2 - zhengzhou, cszy + mkj / 2, 0);
                    dawang.CreateLine2(cszz - B / 2 - zhengzhou + t, cszy + mkj / 2, 0, cszz - B / 2, cszy + mkj / 2, 0);
                    dawang.EditDelete();
                }
                else
                {
                    dawang.CreateLine2(cszz - B / 2 - zhengzhou, cszy + mkj / 2 - t, 0, cszz - B / 2 - zhengzhou + t, cszy + mkj / 2, 0);
                    dawang.CreateLine2(cszz - B / 2 - zhengzhou + t, cszy + mkj / 2, 0, cszz - B / 2, cszy + mkj / 2, 0);
                }
                dawang.CreateArc2(cszz - B / 2, cszy + mkj / 2 + bmk, 0, cszz - B / 2, cszy + mkj / 2, 0, cszz - B / 2 + bmk, cszy + mkj / 2 + bmk, 0, 1);
                if (mkrj == 0)
                {
                    dawang.CreateLine2(cszz - B / 2 + bmk, cszy + mkj / 2 + bmk, 0, cszz - B / 2 + bmk, cszy + mkCi / 2, 0);
                }
                else dawang.CreateLine2(cszz - B / 2 + bmk, cszy + mkj / 2 + bmk, 0, cszz - B / 2 + bmk, cszy + mkCi / 2 - mkrj / 2, 0);
                dawang.CreateLine2(cszz + B / 2 + fanzhou - t, cszy + boreM / 2, 0, cszz + B / 2 + fanzhou, cszy + boreM / 2 + t, 0);
                dawang.CreateLine2(cszz + B / 2 + fanzhou, cszy + boreM / 2 + t, 0, cszz + B / 2 + fanzhou, cszy + mkj / 2 - t, 0);
                if (mkcc == B)
                {
                    dawang.CreateLine2(cszz + B / 2 + fanzhou, cszy + mkj / 2 - t, 0, cszz + B / 2 + fanzhou, cszy + mkj / 2, 0);
                    dawang.CreateLine2(cszz + B / 2 + fanzhou - t, cszy + mkj / 2, 0, cszz + B / 2, cszy + mkj / 2, 0);
                    dawang.EditDelete();
                }
                else
                {
                    dawang.CreateLine2(cszz + B / 2 + fanzhou, cszy + mkj / 2 - t, 0, cszz + B / 2 + fanzhou - t, cszy + mkj / 2, 0);
                    dawang.CreateLine2(cszz + B / 2 + fanzhou - t, cszy + mkj / 2, 0, cszz + B / 2, cszy + mkj / 2, 0);
                }
                dawang.CreateArc2(cszz + B / 2, cszy + mkj / 2 + bmk, 0, cszz + B / 2, cszy + mkj / 2, 0, cszz + B / 2 - bmk, cszy + mkj / 2 + bmk, 0, -1);
                if (mkrj == 0)
                {
                    dawang.CreateLine2(cszz + B / 2 - bmk, cszy + mkj / 2 + bmk, 0, cszz + B / 2 - bmk, cszy + mkCi / 2, 0);
                }
                else dawang.CreateLine2(cszz + B / 2 - bmk, cszy + mkj / 2 + bmk, 0, cszz + B / 2 - bmk, cszy + mkCi / 2 - mkrj / 2, 0);
                dawang.CreateLine2(cszz - B / 2 + bmk, cszy + mkCi / 2 - mkrj / 2, 0, cszz + B / 2 - bmk, cszy + mkCi / 2 - mkrj / 2, 0);
                if (mkrj == 0)
                {
                    dawang.EditDelete();
                }
                dawang.CreateLine2(cszz - B / 2 - zhengzhou + t, cszy + boreM / 2, 0, cszz + B / 2 + fanzhou - t, cszy + boreM / 2, 0);//一个凹槽底边
            }
            PresentLayer = "图层3";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层   
            // Without holes, Line6 and Line17 are gone, so rim entities (Line1 to Line5, Arc1,
            // Arc2) and hub entities (Line7 to Line16, Line18, Arc3, Arc4) bound one region and
            // are hatched together. With holes only the hub is hatched here, because the rim was
            // hatched earlier.
            if (mkrj == 0)
            {
                dawang.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                for (int bb = 2; bb <= 5; bb++)
                {
                    dawang.Extension.SelectByID2("Line" + bb, "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                }
                dawang.Extension.SelectByID2("Arc1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Arc2", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                for (int bb = 7; bb <= 16; bb++)
                {
                    dawang.Extension.SelectByID2("Line" + bb, "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                }
                dawang.Extension.SelectByID2("Line18", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Arc3", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Arc4", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.InsertHatchedFace();
            }
            else
            {
                dawang.Extension.SelectByID2("Line7", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                for (int bb = 8; bb <= 18; bb++)
                {
                    dawang.Extension.SelectByID2("Line" + bb, "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                }
                dawang.Extension.SelectByID2("Arc3", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Arc4", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.InsertHatchedFace();
            }
            PresentLayer = "图层1";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层 
            // The lower hub repeats the upper one with y negated and arc directions reversed,
            // producing Line19 to Line30 and Arc5 and Arc6. The lower bore line (Line29) is drawn
            // before the inner hole edge (Line30), the reverse of the upper order.
            if (customStructure == false)
            {
                dawang.CreateLine2(cszz - mkcc / 2 + t, cszy - boreM / 2, 0, cszz - mkcc / 2, cszy - boreM / 2 - t, 0);
                dawang.CreateLine2(cszz - mkcc / 2, cszy - boreM / 2 - t, 0, cszz - mkcc / 2, cszy - mkj / 2 + t, 0);
                if (mkcc == B)
                {
                    dawang.CreateLine2(cszz - mkcc / 2, cszy - mkj / 2 + t, 0, cszz - mkcc / 2, cszy - mkj / 2, 0);
                    dawang.CreateLine2(cszz - mkcc / 2 + t, cszy - mkj / 2, 0, cszz - B / 2, cszy - mkj / 2, 0);
                    dawang.EditDelete();
                }
                else
                {
                    dawang.CreateLine2(cszz - mkcc / 2, cszy - mkj / 2 + t, 0, cszz - mkcc / 2 + t, cszy - mkj / 2, 0);
                    dawang.CreateLine2(cszz - mkcc / 2 + t, cszy - mkj / 2, 0, cszz - B / 2, cszy - mkj / 2, 0);
                }
                dawang.CreateArc2(cszz - B / 2, cszy - mkj / 2 - bmk, 0, cszz - B / 2, cszy - mkj / 2, 0, cszz - B / 2 + bmk, cszy - mkj / 2 - bmk, 0, -1);
                if (mkrj == 0)
                {
                    dawang.CreateLine2(cszz - B / 2 + bmk, cszy - mkj / 2 - bmk, 0, cszz - B / 2 + bmk, cszy - mkCi / 2, 0);
                }
                else dawang.CreateLine2(cszz - B / 2 + bmk, cszy - mkj / 2 - bmk, 0, cszz - B / 2 + bmk, cszy - mkCi / 2 + mkrj / 2, 0);
                dawang.CreateLine2(cszz + mkcc / 2 - t, cszy - boreM / 2, 0, cszz + mkcc / 2, cszy - boreM / 2 - t, 0);
                dawang.CreateLine2(cszz + mkcc / 2, cszy - boreM / 2 - t, 0, cszz + mkcc / 2, cszy - mkj / 2 + t, 0);
                if (mkcc == B)
                {
                    dawang.CreateLine2(cszz + mkcc / 2, cszy - mkj / 2 + t, 0, cszz + mkcc / 2, cszy - mkj / 2, 0);
                    dawang.CreateLine2(cszz + mkcc / 2 - t, cszy - mkj / 2, 0, cszz + B / 2, cszy - mkj / 2, 0);
                    dawang.EditDelete();
                }
                else
                {
                    dawang.CreateLine2(cszz + mkcc / 2, cszy - mkj / 2 + t, 0, cszz + mkcc / 2 - t, cszy - mkj / 2, 0);
                    dawang.CreateLine2(cszz + mkcc / 2 - t, cszy - mkj / 2, 0, cszz + B / 2, cszy - mkj / 2, 0);
                }
                dawang.CreateArc2(cszz + B / 2, cszy - mkj / 2 - bmk, 0, cszz + B / 2, cszy - mkj / 2, 0, cszz + B / 2 - bmk, cszy - mkj / 2 - bmk, 0, 1);
                if (mkrj == 0)
                {
                    dawang.CreateLine2(cszz + B / 2 - bmk, cszy - mkj / 2 - bmk, 0, cszz + B / 2 - bmk, cszy - mkCi / 2, 0);
                }
                else dawang.CreateLine2(cszz + B / 2 - bmk, cszy - mkj / 2 - bmk, 0, cszz + B / 2 - bmk, cszy - mkCi / 2 + mkrj / 2, 0);
                dawang.CreateLine2(cszz - mkcc / 2 + t, cszy - boreM / 2, 0, cszz + mkcc / 2 - t, cszy - boreM / 2, 0);
                dawang.CreateLine2(cszz - B / 2 + bmk, cszy - mkCi / 2 + mkrj / 2, 0, cszz + B / 2 - bmk, cszy - mkCi / 2 + mkrj / 2, 0);
            }
            else
            {
                dawang.CreateLine2(cszz - B / 2 - zhengzhou + t, cszy - boreM / 2, 0, cszz - B / 2 - zhengzhou, cszy - boreM / 2 - t, 0);
                dawang.CreateLine2(cszz - B / 2 - zhengzhou, cszy - boreM / 2 - t, 0, cszz - B / 2 - zhengzhou, cszy - mkj / 2 + t, 0);
                if (mkcc == B)
                {
                    dawang.CreateLine2(cszz - B / 2 - zhengzhou, cszy - mkj / 2 + t, 0, cszz - B / 2 - zhengzhou, cszy - mkj / 2, 0);
                    dawang.CreateLine2(cszz - B / 2 - zhengzhou + t, cszy - mkj / 2, 0, cszz - B / 2, cszy - mkj / 2, 0);
                    dawang.EditDelete();
                }
                else
                {
                    dawang.CreateLine2(cszz - B / 2 - zhengzhou, cszy - mkj / 2 + t, 0, cszz - B / 2 - zhengzhou + t, cszy - mkj / 2, 0);
                    dawang.CreateLine2(cszz - B / 2 - zhengzhou + t, cszy - mkj / 2, 0, cszz - B / 2, cszy - mkj / 2, 0);
                }
                dawang.CreateArc2(cszz - B / 2, cszy - mkj / 2 - bmk, 0, cszz - B / 2, cszy - mkj / 2, 0, cszz - B / 2 + bmk, cszy - mkj / 2 - bmk, 0, -1);
                if (mkrj == 0)
                {
                    dawang.CreateLine2(cszz - B / 2 + bmk, cszy - mkj / 2 - bmk, 0, cszz - B / 2 + bmk, cszy - mkCi / 2, 0);
                }
                else dawang.CreateLine2(cszz - B / 2 + bmk, cszy - mkj / 2 - bmk, 0, cszz - B / 2 + bmk, cszy - mkCi / 2 + mkrj / 2, 0);
                dawang.CreateLine2(cszz + B / 2 + fanzhou - t, cszy - boreM / 2, 0, cszz + B / 2 + fanzhou, cszy - boreM / 2 - t, 0);
                dawang.CreateLine2(cszz + B / 2 + fanzhou, cszy - boreM / 2 - t, 0, cszz + B / 2 + fanzhou, cszy - mkj / 2 + t, 0);
                if (mkcc == B)
                {
                    dawang.CreateLine2(cszz + B / 2 + fanzhou, cszy - mkj / 2 + t, 0, cszz + B / 2 + fanzhou, cszy - mkj / 2, 0);
                    dawang.CreateLine2(cszz + B / 2 + fanzhou - t, cszy - mkj / 2, 0, cszz + B / 2, cszy - mkj / 2, 0);
                    dawang.EditDelete();
                }
                else
                {
                    dawang.CreateLine2(cszz + B / 2 + fanzhou, cszy - mkj / 2 + t, 0, cszz + B / 2 + fanzhou - t, cszy - mkj / 2, 0);
                    dawang.CreateLine2(cszz + B / 2 + fanzhou - t, cszy - mkj / 2, 0, cszz + B / 2, cszy - mkj / 2, 0);
                }
                dawang.CreateArc2(cszz + B / 2, cszy - mkj / 2 - bmk, 0, cszz + B / 2, cszy - mkj / 2, 0, cszz + B / 2 - bmk, cszy - mkj / 2 - bmk, 0, 1);
                if (mkrj == 0)
                {
                    dawang.CreateLine2(cszz + B / 2 - bmk, cszy - mkj / 2 - bmk, 0, cszz + B / 2 - bmk, cszy - mkCi / 2, 0);
                }
                else dawang.CreateLine2(cszz + B / 2 - bmk, cszy - mkj / 2 - bmk, 0, cszz + B / 2 - bmk, cszy - mkCi / 2 + mkrj / 2, 0);
                dawang.CreateLine2(cszz - B / 2 - zhengzhou + t, cszy - boreM / 2, 0, cszz + B / 2 + fanzhou - t, cszy - boreM / 2, 0);
                dawang.CreateLine2(cszz - B / 2 + bmk, cszy - mkCi / 2 + mkrj / 2, 0, cszz + B / 2 - bmk, cszy - mkCi / 2 + mkrj / 2, 0);
            }
            // Without holes, the last line drawn is the inner hole edge Line30, and it is removed
            // here. The lower selections below skip that name.
            if (mkrj == 0)
            {
                dawang.EditDelete();
            }
            PresentLayer = "图层3";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层   
            if (mkrj == 0)
            {
            }
            else
            {
                // With holes, Line19 to Line30 with Arc5 and Arc6 close the lower hub region.
                dawang.Extension.SelectByID2("Line19", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                for (int bb = 20; bb <= 30; bb++)
                {
                    dawang.Extension.SelectByID2("Line" + bb, "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                }
                dawang.Extension.SelectByID2("Arc5", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Arc6", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.InsertHatchedFace();
            }
            PresentLayer = "图层1";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层 
            
            // Lower rim: fillet arcs Arc7 and Arc8 and lines Line31 to Line36. The arc centre
            // height −Df/2 + mHd + bmk equals −mkcd/2 + bmk, because mkcd = Df − 2·mHd. Line33 is
            // the outer hole edge and is deleted without holes.
            dawang.CreateArc2(cszz - B / 2, cszy - G.Df / 2 + mHd + bmk, 0, cszz - B / 2, cszy - G.Df / 2 + mHd, 0, cszz - B / 2 + bmk, cszy - mkcd / 2 + bmk, 0, 1);
            dawang.CreateLine2(cszz - B / 2, cszy - G.Df / 2 + mHd, 0, cszz - B / 2, cszy - G.Df / 2, 0);
            dawang.CreateArc2(cszz + B / 2, cszy - G.Df / 2 + mHd + bmk, 0, cszz + B / 2, cszy - G.Df / 2 + mHd, 0, cszz + B / 2 - bmk, cszy - mkcd / 2 + bmk, 0, -1);
            dawang.CreateLine2(cszz + B / 2, cszy - G.Df / 2 + mHd, 0, cszz + B / 2, cszy - G.Df / 2, 0);
            dawang.CreateLine2(cszz - B / 2 + bmk, cszy - mkCi / 2 - mkrj / 2, 0, cszz + B / 2 - bmk, cszy - mkCi / 2 - mkrj / 2, 0);
            if (mkrj == 0)
            {
                dawang.EditDelete();
            }
            dawang.CreateLine2(cszz - B / 2, cszy - G.Df / 2, 0, cszz + B / 2, cszy - G.Df / 2, 0);
            if (mkrj == 0)
            {
                dawang.CreateLine2(cszz - B / 2 + bmk, cszy - mkcd / 2 + bmk, 0, cszz - B / 2 + bmk, cszy - mkCi / 2, 0);
                dawang.CreateLine2(cszz + B / 2 - bmk, cszy - mkcd / 2 + bmk, 0, cszz + B / 2 - bmk, cszy - mkCi / 2, 0);
            }
            else
            {
                dawang.CreateLine2(cszz - B / 2 + bmk, cszy - mkcd / 2 + bmk, 0, cszz - B / 2 + bmk, cszy - mkCi / 2 - mkrj / 2, 0);
                dawang.CreateLine2(cszz + B / 2 - bmk, cszy - mkcd / 2 + bmk, 0, cszz + B / 2 - bmk, cszy - mkCi / 2 - mkrj / 2, 0);
            }
            PresentLayer = "图层3";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层 
            // Without holes, the lower hub and rim are one region and are hatched together,
            // leaving out the deleted Line30 and Line33. With holes only the rim entities Line31
            // to Line36, Arc7 and Arc8 are selected.
            if (mkrj == 0)
            {
                dawang.Extension.SelectByID2("Line19", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                for (int bb = 20; bb <= 29; bb++)
                {
                    dawang.Extension.SelectByID2("Line" + bb, "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                }
                dawang.Extension.SelectByID2("Arc5", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Arc6", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Line31", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Line32", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Line34", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Line35", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Line36", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Arc7", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Arc8", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.InsertHatchedFace();
            }
            else
            {
                dawang.Extension.SelectByID2("Line31", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                dawang.Extension.SelectByID2("Line32", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Line33", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Line34", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Line35", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Line36", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Arc7", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.Extension.SelectByID2("Arc8", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                dawang.InsertHatchedFace();
            }
            PresentLayer = "图层1";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层 
            // Outer outline, Line37 to Line54 in order: tip lines at ±Da/2 with corner lines of
            // leg mkzd, face lines down to the hub diameter, web lines, hub end and chamfer lines,
            // and the lower counterparts. Line37 and Line52 are the top and bottom tip lines
            // dimensioned as Da later.
            dawang.CreateLine2(cszz - B / 2 + mkzd, cszy + G.Da / 2, 0, cszz + B / 2 - mkzd, cszy + G.Da / 2, 0);
            dawang.CreateLine2(cszz - B / 2 + mkzd, cszy + G.Da / 2, 0, cszz - B / 2, cszy + G.Da / 2 - mkzd, 0);
            dawang.CreateLine2(cszz + B / 2 - mkzd, cszy + G.Da / 2, 0, cszz + B / 2, cszy + G.Da / 2 - mkzd, 0);
            dawang.CreateLine2(cszz - B / 2, cszy + G.Da / 2 - mkzd, 0, cszz - B / 2, cszy + mkj / 2, 0);
            dawang.CreateLine2(cszz + B / 2, cszy + G.Da / 2 - mkzd, 0, cszz + B / 2, cszy + mkj / 2, 0);
            dawang.ClearSelection2(true);//不停止则会延续上一步画线条件
            dawang.CreateLine2(cszz - B / 2 + bmk, cszy + mkcd / 2 - bmk, 0, cszz - B / 2 + bmk, cszy + mkj / 2 + bmk, 0);
            dawang.ClearSelection2(true);
            dawang.CreateLine2(cszz + B / 2 - bmk, cszy + mkcd / 2 - bmk, 0, cszz + B / 2 - bmk, cszy + mkj / 2 + bmk, 0);
            dawang.ClearSelection2(true);
            // The vertical hub-end and chamfer lines span the full bore height. With user shaft
            // lengths the hub ends are at B/2 plus the front or back shaft length.
            double hubL = customStructure ? cszz - B / 2 - zhengzhou : cszz - mkcc / 2, hubR = customStructure ? cszz + B / 2 + fanzhou : cszz + mkcc / 2;
            // Each hub end gets two full-height lines: the end face at hubL or hubR spanning bore
            // + 2t, and the chamfer edge, offset t inward, spanning the bore.
            dawang.CreateLine2(hubL, cszy + boreM / 2 + t, 0, hubL, cszy - boreM / 2 - t, 0);
            dawang.CreateLine2(hubL + t, cszy + boreM / 2, 0, hubL + t, cszy - boreM / 2, 0);
            dawang.CreateLine2(hubR, cszy + boreM / 2 + t, 0, hubR, cszy - boreM / 2 - t, 0);
            dawang.CreateLine2(hubR - t, cszy + boreM / 2, 0, hubR - t, cszy - boreM / 2, 0);
            dawang.CreateLine2(cszz - B / 2, cszy - mkj / 2, 0, cszz - B / 2, cszy - G.Da / 2 + mkzd, 0);
            dawang.CreateLine2(cszz + B / 2, cszy - mkj / 2, 0, cszz + B / 2, cszy - G.Da / 2 + mkzd, 0);
            dawang.CreateLine2(cszz - B / 2, cszy - G.Da / 2 + mkzd, 0, cszz - B / 2 + mkzd, cszy - G.Da / 2, 0);
            dawang.CreateLine2(cszz + B / 2, cszy - G.Da / 2 + mkzd, 0, cszz + B / 2 - mkzd, cszy - G.Da / 2, 0);
            dawang.CreateLine2(cszz - B / 2 + mkzd, cszy - G.Da / 2, 0, cszz + B / 2 - mkzd, cszy - G.Da / 2, 0);
            dawang.ClearSelection2(true);
            dawang.CreateLine2(cszz - B / 2 + bmk, cszy - mkj / 2 - bmk, 0, cszz - B / 2 + bmk, cszy - mkcd / 2 + bmk, 0);
            dawang.ClearSelection2(true);
            dawang.CreateLine2(cszz + B / 2 - bmk, cszy - mkj / 2 - bmk, 0, cszz + B / 2 - bmk, cszy - mkcd / 2 + bmk, 0);
            dawang.ClearSelection2(true);
            PresentLayer = "图层3";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层   
            // Centre lines, each 1 mm past the drawn ends, in order: the axis, the pitch lines at
            // ±Dn/2 and the hole-circle lines at ±mkCi/2. As Line55 to Line59 they make Line58 and
            // Line59 the pair measured as D0.
            dawang.CreateCenterLineVB(hubL - 0.001, cszy, 0, hubR + 0.001, cszy, 0);
            dawang.CreateCenterLineVB(cszz - B / 2 - zhengzhou - 0.001, cszy + G.Dn / 2, 0, cszz + B / 2 + fanzhou + 0.001, cszy + G.Dn / 2, 0);
            dawang.CreateCenterLineVB(cszz - B / 2 - zhengzhou - 0.001, cszy - G.Dn / 2, 0, cszz + B / 2 + fanzhou + 0.001, cszy - G.Dn / 2, 0);
            dawang.CreateCenterLineVB(cszz - B / 2 - zhengzhou - 0.001, cszy + mkCi / 2, 0, cszz + B / 2 + fanzhou + 0.001, cszy + mkCi / 2, 0);
            dawang.CreateCenterLineVB(cszz - B / 2 - zhengzhou - 0.001, cszy - mkCi / 2, 0, cszz + B / 2 + fanzhou + 0.001, cszy - mkCi / 2, 0);
            dawang.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);
            PresentLayer = "图层1";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层 
            // The end view uses the saved position wyx, wyy and the same scale. Its sketch names
            // start again from Line1, Spline1 and Arc1.
            View wyview = swDrawing.CreateViewport3(wyx, wyy, 0, 0);// 创建一个视图
            wyview.ScaleDecimal = gczy;//相对于视图的比例
            swDrawing.ActivateView(wyview.Name);//激活这个视图
            GearDefinition profile = new GearDefinition();//调用公式计算类
            // GetPoints takes the gear and the running software revision. It returns one tooth
            // flank as x, y offsets from the gear centre in rows 0 to ii, and row 100 is read as a
            // header rather than a point.
            double[,] points = profile.GetPoints(G, swApp.RevisionNumber());
            int ii = Convert.ToInt16(points[100, 0]); //计算公式中的渐开线点的个数
            double ii1 = points[100, 1];
            if (dawang == null) return;
            // Line1, a vertical construction line from the centre to the tip radius, is the mirror
            // axis for the second flank. It is deleted once the teeth are copied.
            SketchSegment skCenterLine = (SketchSegment)dawang.CreateLine2(srqcc, srqcfy, 0, srqcc, srqcfy + G.Da / 2, 0);
            skCenterLine.ConstructionGeometry = true;
            dawang.ClearSelection();//清除当前的所有选择
            //主体
            for (int i2 = 0; i2 <= ii; i2++)
            {
                // SketchSpline takes the number of points still to follow as its first argument.
                // The countdown ii − i2 reaches 0 on point ii, which ends Spline1 after ii + 1
                // points.
                dawang.SketchSpline(ii - i2, srqcc + points[i2, 0], srqcfy + points[i2, 1], 0);
            }
            // Arc1 joins point 0 of the flank to its mirror at −x around the gear centre, forming
            // the root between the two flanks.
            dawang.CreateArcVB(srqcc, srqcfy, 0, srqcc + points[0, 0], srqcfy + points[0, 1], 0, srqcc - points[0, 0], srqcfy + points[0, 1], 0, 1);
            SelectionMgr selectionMgr = (SelectionMgr)dawang.SelectionManager;
            dawang.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            SketchSpline sketchSpline = (SketchSpline)selectionMgr.GetSelectedObject6(1, 0);
            sketchSpline.ShowSplineHandles = false;
            dawang.ClearSelection();
            dawang.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            // Mirroring Spline1 about Line1 gives Spline2, the opposite flank.
            dawang.SketchMirror(); //镜像草绘实体
            dawang.ClearSelection();
            // The tip circle is drawn here. The trims below cut each flank at the piece nearest
            // its point ii − 1, and later cut this circle between the copied teeth.
            dawang.CreateCircle2(srqcc, srqcfy, 0, srqcc, srqcfy + G.Da / 2, 0);
            dawang.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.SketchManager.SketchTrim((int)swSketchTrimChoice_e.swSketchTrimClosest, srqcc - points[ii - 1, 0], srqcfy + points[ii - 1, 1], 0);
            dawang.SetPickMode();
            dawang.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.SketchManager.SketchTrim((int)swSketchTrimChoice_e.swSketchTrimClosest, srqcc + points[ii - 1, 0], srqcfy + points[ii - 1, 1], 0);
            dawang.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            sketchSpline = (SketchSpline)selectionMgr.GetSelectedObject6(1, 0);
            sketchSpline.ShowSplineHandles = false;
            dawang.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            sketchSpline = (SketchSpline)selectionMgr.GetSelectedObject6(1, 0);
            sketchSpline.ShowSplineHandles = false;
            dawang.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            // Spline2, Spline1 and Arc1 make up one tooth. The RotateOrCopy call that follows
            // makes two copies of it, each rotated by one pitch, 2π/z, about the z axis through
            // the origin.
            dawang.Extension.SelectByID2("Arc1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            //当选择所有的样条曲线和圆弧 阵列
            dawang.Extension.RotateOrCopy(true, 2, true, 0, 0, 0, 0, 0, 1, 2 * Math.PI / G.z);
            dawang.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);
            dawang.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            dawang.Extension.SelectByID2("Arc1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            // The same tooth is copied twice more with the opposite angle, so five teeth are
            // drawn: the original plus two on each side.
            dawang.Extension.RotateOrCopy(true, 2, true, 0, 0, 0, 0, 0, 1, -2 * Math.PI / G.z);
            //下面是求齿根的其中两个点，便于修剪多余部分
            double xx = 2 * Math.PI / G.z;
            // xx is one tooth pitch in radians, about 0.2618 for z = 24. The trim points below lie
            // on the tip circle at angles xx and 2·xx either side of the top.
            double xx1 = srqcc - G.Da / 2 * Math.Sin(xx * 2);
            double yy = srqcfy + G.Da / 2 * Math.Cos(xx * 2);
            dawang.ClearSelection2(true);//清除所有选择   
            // The mirror axis Line1 is no longer needed once the teeth are copied, so it is
            // deleted.
            dawang.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.EditDelete();  //删除选择的项目
            dawang.ClearSelection2(true);
            dawang.SetPickMode();
            // Each trim selects one piece of the tip circle and cuts the piece nearest the given
            // point. The first cut is at the top tooth, then at ±xx and ±2·xx. Arc2, Arc7 and Arc9
            // are the names the pieces carry after the copies and earlier trims.
            dawang.Extension.SelectByID2("Arc2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.SketchManager.SketchTrim((int)swSketchTrimChoice_e.swSketchTrimClosest, srqcc, srqcfy + G.Da / 2, 0);
            //修剪一边
            dawang.SetPickMode();
            dawang.Extension.SelectByID2("Arc2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.SketchManager.SketchTrim((int)swSketchTrimChoice_e.swSketchTrimClosest, srqcc - G.Da / 2 * Math.Sin(xx), srqcfy + G.Da / 2 * Math.Cos(xx), 0);
            dawang.SetPickMode();
            //修剪另一边
            dawang.Extension.SelectByID2("Arc7", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.SketchManager.SketchTrim((int)swSketchTrimChoice_e.swSketchTrimClosest, srqcc + G.Da / 2 * Math.Sin(xx), srqcfy + G.Da / 2 * Math.Cos(xx), 0);
            dawang.SetPickMode();
            dawang.Extension.SelectByID2("Arc7", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.SketchManager.SketchTrim((int)swSketchTrimChoice_e.swSketchTrimClosest, srqcc - G.Da / 2 * Math.Sin(xx * 2), srqcfy + G.Da / 2 * Math.Cos(xx * 2), 0);
            dawang.SetPickMode();
            dawang.Extension.SelectByID2("Arc9", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.SketchManager.SketchTrim((int)swSketchTrimChoice_e.swSketchTrimClosest, srqcc + G.Da / 2 * Math.Sin(xx * 2), srqcfy + G.Da / 2 * Math.Cos(xx * 2), 0);
            dawang.ClearSelection2(true);
            dawang.ClearSelection2(true);
            PresentLayer = "图层3";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层 
            // The pitch circle of diameter Dn goes on 图层3 as construction geometry.
            SketchSegment topcycle = (SketchSegment)dawang.CreateCircleByRadius2(srqcc, srqcfy, 0, G.Dn / 2);//分度圆
            topcycle.ConstructionGeometry = true; //草图中的构造对象有助于创建绘图实体，但不能转换成零件或装配体中的实体
            dawang.ClearSelection2(true);
            PresentLayer = "图层2";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层 
            // The root circle Df goes on 图层2.
            dawang.CreateCircle(srqcc, srqcfy, 0, srqcc + G.Df / 2, srqcfy, 0);
            dawang.ClearSelection2(true);
            PresentLayer = "图层1";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层 
            // The circles on 图层1, in order: mkcd; the hole-circle construction circle mkCi,
            // deleted without holes; the hub diameter mkj; its chamfer circle mkj − 2t, deleted
            // when mkcc equals B to match the square hub corner in the section; the bore chamfer
            // circle boreM + 2t; and the bore.
            dawang.CreateCircle(srqcc, srqcfy, 0, srqcc + mkcd / 2, srqcfy, 0);
            dawang.ClearSelection2(true);
            topcycle = (SketchSegment)dawang.CreateCircleByRadius2(srqcc, srqcfy, 0, mkCi / 2);
            topcycle.ConstructionGeometry = true;
            if (mkrj == 0)
            {
                dawang.EditDelete(); //删除选择的项目
            }
            dawang.ClearSelection2(true);//清除所有选择
            dawang.CreateCircle(srqcc, srqcfy, 0, srqcc + mkj / 2, srqcfy, 0);
            dawang.ClearSelection2(true);
            dawang.CreateCircle(srqcc, srqcfy, 0, srqcc + mkj / 2 - t, srqcfy, 0);
            if (mkcc == B)
            {
                dawang.EditDelete();
            }
            dawang.ClearSelection2(true);
            dawang.CreateCircle(srqcc, srqcfy, 0, srqcc + boreM / 2 + t, srqcfy, 0);
            dawang.ClearSelection2(true);
            dawang.CreateCircle(srqcc, srqcfy, 0, srqcc + boreM / 2, srqcfy, 0);
            dawang.ClearSelection2(true);
            // One hole of diameter mkrj, centred on the hole circle straight above the centre.
            // Without holes it is drawn and then deleted.
            dawang.CreateCircle(srqcc, srqcfy + mkCi / 2, 0, srqcc + mkrj / 2, srqcfy + mkCi / 2, 0);
            if (mkrj == 0)
            {
                dawang.EditDelete();
            }
            dawang.ClearSelection2(true);
            // The keyway is keyWidth wide and reaches bore radius plus hub depth keyDepth from the center.
            dawang.CreateLine2(srqcc - keyWidthM / 2, srqcfy + boreM / 2 + keyDepthM, 0, srqcc + keyWidthM / 2, srqcfy + boreM / 2 + keyDepthM, 0);
            // In this view the keyway top is Line2 and its sides are Line3 and Line4. The sides
            // start at the centre height and are shortened by the trims below.
            dawang.CreateLine2(srqcc + keyWidthM / 2, srqcfy, 0, srqcc + keyWidthM / 2, srqcfy + boreM / 2 + keyDepthM, 0);
            dawang.CreateLine2(srqcc - keyWidthM / 2, srqcfy, 0, srqcc - keyWidthM / 2, srqcfy + boreM / 2 + keyDepthM, 0);
            dawang.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);
            dawang.ClearSelection2(true);
            dawang.SetPickMode();
            // Arc17 and Arc18 are the bore chamfer circle and the bore circle. Each is cut at its
            // top, inside the keyway, so the keyway opens into the bore.
            dawang.Extension.SelectByID2("Arc17", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.SketchManager.SketchTrim((int)swSketchTrimChoice_e.swSketchTrimClosest, srqcc, srqcfy + boreM / 2 + t, 0);
            dawang.SetPickMode();
            dawang.Extension.SelectByID2("Arc18", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.SketchManager.SketchTrim((int)swSketchTrimChoice_e.swSketchTrimClosest, srqcc, srqcfy + boreM / 2, 0);
            dawang.SetPickMode();
            // Each keyway side is trimmed at a point 1 mm above the centre, which removes its
            // piece inside the bore.
            dawang.Extension.SelectByID2("Line3", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.SketchManager.SketchTrim((int)swSketchTrimChoice_e.swSketchTrimClosest, srqcc - keyWidthM / 2, srqcfy + 0.001, 0);
            dawang.SetPickMode();
            dawang.Extension.SelectByID2("Line4", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.SketchManager.SketchTrim((int)swSketchTrimChoice_e.swSketchTrimClosest, srqcc + keyWidthM / 2, srqcfy + 0.001, 0);
            PresentLayer = "图层2";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层 
            // The horizontal and vertical axes on 图层2 reach 1 mm past the tip circle on each side.
            dawang.CreateCenterLineVB(srqcc - G.Da / 2 - 0.001, srqcfy, 0, srqcc + G.Da / 2 + 0.001, srqcfy, 0);
            dawang.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);
            dawang.CreateCenterLineVB(srqcc, srqcfy - G.Da / 2 - 0.001, 0, srqcc, srqcfy + G.Da / 2 + 0.001, 0);
            // A center line is drawn through the first hole; without holes it is deleted.
            dawang.CreateCenterLineVB(srqcc, srqcfy + mkCi / 2 - mkrj / 2 - 0.001, 0, srqcc, srqcfy + mkCi / 2 + mkrj / 2 + 0.001, 0);
            if (mkrj == 0)
            {
                dawang.EditDelete();
            }
            // With srqcc at 0, this short centre line runs from the view origin to (0, −boreM/2).
            // The h dimension later selects a point at those coordinates.
            dawang.CreateCenterLineVB(0, 0, 0, 0, srqcc - boreM / 2, 0);
            PresentLayer = "图层1";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层 
            //阵列孔
            if (mkrj == 0)
            {
            }
            else
            {
                // Arc19 is the hole and Line7 its centre line. CreateCircularSketchStepAndRepeat
                // copies both around the radius mkCi/2.
                dawang.Extension.SelectByID2("Arc19", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                dawang.Extension.SelectByID2("Line7", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                if (customStructure == false)
                {
                    // The standard pattern has 6 instances spaced 1.047197551197 rad. That equals
                    // 2π/6, the spacing the custom branch computes when geshu is 6.
                    dawang.CreateCircularSketchStepAndRepeat(mkCi / 2, 4.712388980385, 6, 1.047197551197, true, "");
                }
                else dawang.CreateCircularSketchStepAndRepeat(mkCi / 2, 4.712388980385, (int)geshu, 2 * Math.PI / (int)geshu, true, "");
                dawang.ClearSelection2(true);
             }
            PresentLayer = "图层3";
            cw = swDrawing.SetCurrentLayer(PresentLayer);//选择图层 
            // The dimension-value box stays off while dimensions are added. It is switched back on
            // at the end of the method.
            swApp.SetUserPreferenceToggle((int)swUserPreferenceToggle_e.swInputDimValOnCreate, false);
            //关闭用于创建新的草图几何图形实体的数值框。
            swDrawing.ActivateView(mcview.Name);
            // Section-view dimensions follow one pattern: select two entities, call AddDimension2
            // at a text position from the layout table, set the text properties, place the
            // annotation with offset bzpy, then name the dimension. Here Line37 and Line52, the
            // tip lines, give Da.
            dawang.Extension.SelectByID2("Line37", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.Extension.SelectByID2("Line52", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            object dimensionObject;
            DisplayDimension BBB;
            Annotation noteMod;
            Dimension Ddiameter;
            dimensionObject = dawang.AddDimension2(sz61yy, srxcfy, 0);//添加一条尺寸线
            // The "<MOD-DIAM>" prefix puts a diameter sign before the value. The width and depth
            // dimensions (δ, L, B, h, b) pass an empty prefix instead.
            dawang.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
            BBB = (DisplayDimension)dimensionObject;//尺寸标注         
            noteMod = (Annotation)BBB.GetAnnotation();
            PlaceAnnotation(noteMod, sz61yy, srxcfy, 0, bzpy);
            dawang.Extension.SelectByID2("D1@草图1@工程图3.SLDDRW", "DIMENSION", 0, 0, 0, false, 0, null, 0);
            Ddiameter = (Dimension)BBB.GetDimension();//获取尺寸数值 
            Ddiameter.Name = "Da";
            dawang.ClearSelection2(true);//清除当前的所有选择

            if (mkrj == 0)
            {
            }
            else
            {
                // Only with holes: D0 is measured between the hole-circle centre lines Line58 and
                // Line59, and d0 between the hole edges Line6 and Line17, a distance of mkrj.
                dawang.Extension.SelectByID2("Line58", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                dawang.Extension.SelectByID2("Line59", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                BBB = (DisplayDimension)dawang.AddDimension2(srxcfz, sz65yy, 0);
                dawang.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
                noteMod = (Annotation)BBB.GetAnnotation();
                PlaceAnnotation(noteMod, srxcfz, sz65yy, 0, bzpy);
                Ddiameter = (Dimension)BBB.GetDimension();
                Ddiameter.Name = "D0";
                dawang.Extension.SelectByID2("Line6", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                dawang.Extension.SelectByID2("Line17", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                BBB = (DisplayDimension)dawang.AddDimension2(sz62yy, sz68yz, 0);
                dawang.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 0, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
                noteMod = (Annotation)BBB.GetAnnotation();
                PlaceAnnotation(noteMod, sz62yy, sz68yz, 0, bzpy);
                Ddiameter = (Dimension)BBB.GetDimension();
                Ddiameter.Name = "d0";
            }

            // D1 measures the hub diameter mkj. When mkcc equals B, Line10 and Line22 were
            // deleted, so the sketch points at (−B/2, ±mkj/2) are selected instead.
            if (mkcc == B)
            {
                dawang.Extension.SelectByID2("Point14", "SKETCHPOINT", cszz - B / 2, cszy + mkj / 2, 0, false, 0, null, 0);
                dawang.Extension.SelectByID2("Point30", "SKETCHPOINT", cszz - B / 2, cszy - mkj / 2, 0, true, 0, null, 0);
            }
            else
            {                
                dawang.Extension.SelectByID2("Line10", "SKETCHSEGMENT", 0, 0, 0,false, 0, null, 0);
                dawang.Extension.SelectByID2("Line22", "SKETCHSEGMENT", 0, 0, 0,true, 0, null, 0);
            }
            BBB = (DisplayDimension)dawang.AddDimension2(srxcc, sz64yy, 0);
            dawang.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
            noteMod = (Annotation)BBB.GetAnnotation();
            PlaceAnnotation(noteMod, srxcc, sz64yy, 0, bzpy);
            Ddiameter = (Dimension)BBB.GetDimension();
            Ddiameter.Name = "D1";
            // D2 is mkcd, measured between the points at (B/2, ±mkcd/2) where the rim fillet arcs
            // start on the right face.
            dawang.Extension.SelectByID2("Point7", "SKETCHPOINT", cszz + B / 2, cszy + mkcd / 2, 0, false, 0, null, 0);
            dawang.Extension.SelectByID2("Point47", "SKETCHPOINT", cszz + B / 2, cszy - mkcd / 2, 0, true, 0, null, 0);
            BBB = (DisplayDimension)dawang.AddDimension2(sz63yy, sz67yy, 0);
            dawang.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
            noteMod = (Annotation)BBB.GetAnnotation();
            PlaceAnnotation(noteMod, sz63yy, sz67yy, 0, bzpy);
            Ddiameter = (Dimension)BBB.GetDimension();
            Ddiameter.Name = "D2";
            
            // D is the bore, measured between the upper and lower bore lines Line18 and Line29.
            dawang.Extension.SelectByID2("Line18", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.Extension.SelectByID2("Line29", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            BBB = (DisplayDimension)dawang.AddDimension2(sz66yy, sz65yz, 0);//在所选线条之间插入线性尺寸
            dawang.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 0, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
            noteMod = (Annotation)BBB.GetAnnotation();
            PlaceAnnotation(noteMod, sz66yy, sz65yz, 0, bzpy);
            Ddiameter = (Dimension)BBB.GetDimension();
            Ddiameter.Name = "D";
            // δ runs from the point at (B/2, −mkcd/2) to the bottom root line Line34, so it
            // measures mHd.
            dawang.Extension.SelectByID2("Point47", "SKETCHPOINT", cszz + B / 2, cszy - mkcd / 2, 0, false, 0, null, 0);
            dawang.Extension.SelectByID2("Line34", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            BBB = (DisplayDimension)dawang.AddDimension2(sz69yy, sz63yz, 0);
            dawang.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 0, false, 7, 7, "", "", true, "", "", false);
            noteMod = (Annotation)BBB.GetAnnotation();
            PlaceAnnotation(noteMod, sz69yy, sz63yz, 0, bzpy);
            Ddiameter = (Dimension)BBB.GetDimension();
            Ddiameter.Name = "δ";
            if (mkcc == B)
            {
            }
            else
            {
                // L is the hub length between the hub end lines Line44 and Line46. It is added
                // only when the hub is wider than B.
                dawang.Extension.SelectByID2("Line44", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                dawang.Extension.SelectByID2("Line46", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                BBB = (DisplayDimension)dawang.AddDimension2(xszy, xszx, 0);
                dawang.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "", "", true, "", "", false);
                noteMod = (Annotation)BBB.GetAnnotation();
                PlaceAnnotation(noteMod, xszy, xszx, 0, bzpy);
                Ddiameter = (Dimension)BBB.GetDimension();
                Ddiameter.Name = "L";
            }
            // B is the tooth width, measured between the lower face lines Line48 and Line49 at
            // ∓B/2.
            dawang.Extension.SelectByID2("Line48", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.Extension.SelectByID2("Line49", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            BBB = (DisplayDimension)dawang.AddDimension2(xszz, sz64yz, 0);
            dawang.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "", "", true, "", "", false);
            noteMod = (Annotation)BBB.GetAnnotation();
            PlaceAnnotation(noteMod, xszz, sz64yz, 0, bzpy);
            Ddiameter = (Dimension)BBB.GetDimension();
            Ddiameter.Name = "B";
            // End-view dimensions follow.
            swDrawing.ActivateView(wyview.Name);
            dawang.Extension.SelectByID2("Line2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            // h runs from the keyway top Line2 to the point at (0, −boreM/2), so it measures boreM
            // + keyDepthM.
            dawang.Extension.SelectByID2("Point14", "SKETCHPOINT", 0, -boreM / 2, 0, true, 0, null, 0);
            BBB = (DisplayDimension)dawang.AddDimension2(sz35yy, sz35yz, 0);
            dawang.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 0, false, 7, 7, "", "", true, "", "", false);
            noteMod = (Annotation)BBB.GetAnnotation();
            PlaceAnnotation(noteMod, sz35yy, sz35yz, 0, bzpy);
            Ddiameter = (Dimension)BBB.GetDimension();
            Ddiameter.Name = "h";
            // b is the keyway width, measured between its sides Line3 and Line4, so it equals
            // keyWidthM.
            dawang.Extension.SelectByID2("Line3", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            dawang.Extension.SelectByID2("Line4", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            BBB = (DisplayDimension)dawang.AddDimension2(sz34yy, standy1, 0);
            dawang.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 0, false, 7, 7, "", "", true, "", "", false);
            noteMod = (Annotation)BBB.GetAnnotation();
            PlaceAnnotation(noteMod, sz34yy, standy1, 0, bzpy);
            Ddiameter = (Dimension)BBB.GetDimension();
            Ddiameter.Name = "b";
            // The selected arc is dimensioned with a diameter sign and named Dn.
            dawang.Extension.SelectByID2("Arc11", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            BBB = (DisplayDimension)dawang.AddDimension2(sz9yz, sz67yz, 0);
            dawang.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
            noteMod = (Annotation)BBB.GetAnnotation();
            PlaceAnnotation(noteMod, sz9yz, sz67yz, 0, bzpy);
            Ddiameter = (Dimension)BBB.GetDimension();
            Ddiameter.Name = "Dn";
            //齿部粗糙度
            swDrawing.ActivateView(mcview.Name);
            // Two surface finish symbols go in the section view. The first is 1.6 on Line49 at
            // height sz36yy, turned by 1.5π; the second is 3.2 on the tip line Line52 at sz61yz,
            // turned by π.
            dawang.Extension.SelectByID2("Line49", "SKETCHSEGMENT", 0, sz36yy, 0, false, 0, null, 0);
            SFSymbol mySFSymbol = (SFSymbol)dawang.Extension.InsertSurfaceFinishSymbol3(1, 0, 0, sz36yy, 0, 0, 1, "", "", "", "", "", "1.6", ""); //插入表面粗糙度符号
            mySFSymbol.SetAngle(1.5 * Math.PI);
            noteMod = (Annotation)mySFSymbol.GetAnnotation();
            PlaceAnnotation(noteMod, 0, sz36yy, 0, bzpy);
            dawang.Extension.SelectByID2("Line52", "SKETCHSEGMENT", sz61yz, 0, 0, false, 0, null, 0);
            mySFSymbol = (SFSymbol)dawang.Extension.InsertSurfaceFinishSymbol3(1, 0, 0.17, 0, 0, 0, 1, "", "", "", "", "", "3.2", "");
            mySFSymbol.SetAngle(2 * Math.PI - Math.PI);
            noteMod = (Annotation)mySFSymbol.GetAnnotation();
            PlaceAnnotation(noteMod, sz61yz, 0, 0, bzpy);
            //孔
            dawang.Extension.SelectByID2("Line37", "SKETCHSEGMENT", sz62yz, sz66yz, 0, false, 0, null, 0);
            // InsertGtol may return null. In that case no frame is set up and nothing is placed.
            // Otherwise row 1 gets the "<IGTOL-SRUN>" symbol, value 0.01 and datum A, and row 2 is
            // left empty.
            Gtol runout = (Gtol)dawang.InsertGtol();//放置形位公差
            if (runout != null)
            {
                runout.SetPosition(sz62yz, sz66yz, 0);
                runout.SetFrameSymbols2(1, "<IGTOL-SRUN>", false, "", false, "", "", "", "");
                runout.SetFrameValues(1, "0.01", "", "A", "", "");
                runout.SetFrameSymbols2(2, "", false, "", false, "", "", "", "");
                runout.SetFrameValues(2, "", "", "", "", "");
                runout.SetPTZHeight("", false);
                runout.SetCompositeFrame(false);
                runout.SetBetweenTwoPoints(false, "", "");
                noteMod = (Annotation)runout.GetAnnotation();
                PlaceAnnotation(noteMod, sz62yz, sz66yz, 0, bzpy, true);
            }

            // The sheet, not a view, is active while WriteDataTable receives the gear, the title
            // positions, the scale gczy and cszx.
            swDrawing.ActivateSheet("图纸1");
            //标题栏
            WriteDataTable(G, sztbyz, sz33yz, gczy, sz38yz, cszx);

            // Final steps: clear the selection, redraw, switch the dimension-value box back on and
            // zoom to fit the whole sheet.
            dawang.ClearSelection2(true);//清除当前的所有选择
            dawang.WindowRedraw();
            swApp.SetUserPreferenceToggle((int)swUserPreferenceToggle_e.swInputDimValOnCreate, true);
            dawang.ViewZoomtofit2();

        }
    }
}
