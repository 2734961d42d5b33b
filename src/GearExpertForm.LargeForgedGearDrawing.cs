/*
 * Checks the bore, chamfer and gear size for a forged gear, looks up keyway sizes for the bore,
 * and derives the rim, web, hub and web-hole dimensions. It then builds a SolidWorks drawing from
 * a sheet template with two views: an axial section, and a partial front view with tooth profiles,
 * bore and keyway. A failure at either validation stage shows one message and stops before any
 * document is created. Segments are created in a fixed order, and the later hatching, trimming and
 * dimensioning steps select them by the names that order produces, so the creation sequence binds
 * the whole method together.
 */
using System;
using System.Windows.Forms;


namespace Interop.Office.Core {
    partial class GearExpertForm : Form {
	/// <summary>
	/// Reads the form fields boreText, chamferText, customStructure, zhengzhou, fanzhou, kongjing,
	/// geshu and A3Combo, plus Trans.M and the gear G, whose diameters (Da, Df, Dn) and Width are
	/// in metres. Side effects: it sets the fields strError, bore, chamfer, keyWidth and keyDepth,
	/// opens a new drawing document, and temporarily changes one SolidWorks user preference. It
	/// returns nothing.
	/// </summary>
	private void DrawLargeForgedGear(Gear G) {
            // "0" is the no-error sentinel. Any other value is a message that stops the method
            // after Alert. "1" marks empty or zero input, and the other values are readable
            // messages.
            strError = "0";
            if (boreText == "") strError = "1";
            else if (chamferText == "") strError = "1";
            // The bore diameter and the chamfer are given as text in millimetres. An empty
            // one counts as zero.
            bore = boreText == "" ? 0 : Convert.ToDouble(boreText);
            chamfer = chamferText == "" ? 0 : Convert.ToDouble(chamferText);
            if (bore == 0) strError = "1";
            else if (chamfer == 0) strError = "1";
            else if (bore < 6) strError = "孔径应大于6";
            else if (bore > 500) strError = "孔径应小于等于500";
            else if (G.Da > 0.5) strError = "锻造齿轮外径应小于500";
            // On any error the user gets a single alert, and no database query or drawing work
            // happens.
            if (strError != "0")
            {
                StringOperate.Alert(strError);
            }
            else {
                // Selects the smallest nominal diameter at or above the bore. For example, a bore
                // of 48 returns the first row whose nominal diameter is 48 or more, in ascending
                // order. The bore double is concatenated into the SQL text, so its string form
                // follows the current culture.
                string sql = "select * from [Tolerance_平键] where [公称直径] >=" + bore + " order by [公称直径] ASC limit 1";
                // The code reads Rows[0] directly; bores above 500, the table's last row, are
                // rejected above.
                System.Data.DataTable dt1 = Database.DBTable(sql);
                // keyWidth and keyDepth are fields kept in millimetres. They are converted to
                // metres below as RadiusK and RadiusK2 and are used only for the keyway in the
                // front view.
                keyWidth = Convert.ToDouble(dt1.Rows[0]["基本尺寸"]);
                keyDepth = Convert.ToDouble(dt1.Rows[0]["毂尺寸"]);
                // Every length from here on is in metres, because the SolidWorks sketch API works
                // in metres. Example: bore 50 and chamfer 2 give RadiusK1 = 0.05 and RadiusS =
                // 0.002, and DaufS = 1.6 × 0.05 = 0.08. A face width of 0.06 gives KuanduK =
                // 0.018. Module 4 gives DaoJiao = 0.01, while module 2 gives 0.005, which the
                // clamp below raises to 0.008.
                double RadiusS = chamfer / 1000,
                       RadiusK1 = bore / 1000,
                       RadiusK2 = keyDepth / 1000,
                       RadiusK = keyWidth / 1000,
                       KuanduQ = G.Width,
                       DaufS = 1.6 * RadiusK1,
                       KuanduK = 0.3 * KuanduQ,
                       DaoJiao = Trans.M * 2.5 / 1000;
                // The chamfer distance from the tip is at least 8 mm.
                if (DaoJiao < 0.008) DaoJiao = 0.008;
                // Continuing the example with Df = 0.3: DaufQ = 0.3 − 0.02 = 0.28. RadiusZ = (0.08
                // + 0.28) / 2 = 0.18 is the diameter of the circle on which the web holes are
                // centred, and RuanYinCD = (0.28 − 0.08) / 4 = 0.05 is the hole diameter.
                // ZhouSquare = 4 / 2 / 1000 = 0.002 is the tip chamfer. DaoJiaoll = 1.5 × 0.05 =
                // 0.075 is the hub length.
                double DaufQ = G.Df - 2 * DaoJiao,
                    RadiusZ = (DaufS + DaufQ) / 2,
                    RuanYinCD = (DaufQ - DaufS) / 4,
                    ZhouSquare = Trans.M / 2 / 1000,
                       DaoJiaoll = 1.5 * RadiusK1;
                // When the hub is not at least 2 mm plus two chamfers longer than the face width,
                // it is made exactly flush with it. Example: a face width of 0.06 with chamfer
                // 0.002 needs 0.066; 0.075 passes and stays. A face width of 0.08 needs 0.086, so
                // DaoJiaoll becomes 0.08. The later tests DaoJiaoll == KuanduQ rely on this exact
                // assignment to pick the flush-hub drawing branches.
                if (DaoJiaoll < KuanduQ + RadiusS *2+0.002) DaoJiaoll = KuanduQ;
                // customStructure gives the gear shaft extensions on both sides. The hub length then becomes
                // face width + front length + back length. Each extension must exceed the chamfer
                // by 1 mm.
                if (customStructure) {
                    // With customStructure the web hole diameter comes from kongjing instead of the computed
                    // quarter gap.
                    RuanYinCD = kongjing;
                    // Example: KuanduQ 0.06 with zhengzhou and fanzhou each 0.01 gives 0.08. Both
                    // lengths must clear RadiusS + 0.001, so on a successful run DaoJiaoll is
                    // always greater than KuanduQ here, and the flush-hub branches below are never
                    // taken with customStructure.
                    DaoJiaoll = KuanduQ + zhengzhou + fanzhou;
                    // A message set here can be replaced by a later failing web test. Either way
                    // it is no longer "0", so the drawing stage is skipped.
                    if (zhengzhou < RadiusS + 0.001) strError = "倒角过大，减小倒角或增大正面轴长";
                    else if (fanzhou < RadiusS + 0.001) strError = "倒角过大，减小倒角或增大反面轴长";
                }
                // A web-hole diameter under 10 mm is dropped, giving a solid web. From here on,
                // RuanYinCD == 0 is the sole flag that chooses between solid-web and holed-web
                // geometry, hatching, dimensions and the hole pattern. Example: kongjing 0.008
                // with customStructure becomes 0.
                if (RuanYinCD < 0.01) {
                    RuanYinCD = 0;
                    // Solid-web limits: the web must be at least 2 mm thick, and the tip allowance
                    // DaoJiao must exceed the chamfer. The root diameter must exceed 40 mm plus
                    // two allowances (Df 0.05 with DaoJiao 0.008 fails, since 0.056 > 0.05). The
                    // radial web height must reach 14 mm. The hub wall must exceed one chamfer
                    // plus 1 mm. The face width must exceed 14 mm plus two chamfers, and must also
                    // exceed module plus 2 mm.
                    if (KuanduK < 0.002) strError = "齿宽过小";
                    else if (DaoJiao<=RadiusS) strError = "倒角过大";
                    else if (0.04 + DaoJiao * 2 > G.Df) strError = "孔径过大，应减小阵列孔径或增大孔直径";
                    else if ((DaufQ - DaufS) / 2 - 0.014 < 0) strError = "孔径过大，应减小阵列孔径或增大孔直径";
                    else if ((DaufS - RadiusK1) / 2 - RadiusS - 0.001 < 0) strError = "倒角过大，减小倒角或增大孔径";
                    else if (KuanduQ < 0.014 + RadiusS * 2) strError = "齿宽过小";
                    else if (KuanduQ < Trans.M/1000+0.002) strError = "齿宽过小";

                } else {
                    // Holed-web limits repeat the solid-web tests, with these changes. The hole
                    // diameter counts twice in the diameter test and once in the web-height test.
                    // The hub wall must exceed two chamfers plus 1 mm. The face width must exceed
                    // the web thickness plus 12 mm plus two chamfers. Example: Df 0.3, DaufQ 0.28,
                    // DaufS 0.08 and hole 0.05 give a web height of (0.2) / 2 − 0.014 − 0.05 =
                    // 0.036, which passes.
                    if (KuanduK < 0.002) strError = "齿宽过小";
                    else if (DaoJiao <= RadiusS) strError = "倒角过大";
                    else if (0.04 + DaoJiao * 2 + 2 * RuanYinCD > G.Df) strError = "孔径过大，应减小阵列孔径或增大孔直径";
                    else if ((DaufQ - DaufS) / 2 - 0.014 - RuanYinCD < 0) strError = "孔径过大，应减小阵列孔径或增大孔直径";
                    else if ((DaufS - RadiusK1) / 2 - 2 * RadiusS - 0.001 < 0) strError = "倒角过大，减小倒角或增大孔径";
                    else if (KuanduQ < KuanduK + 0.012 + RadiusS * 2) strError = "齿宽过小";
                    else if (KuanduQ < Trans.M/1000+0.002) strError = "齿宽过小";
                }
                // Second validation stage: a geometry message stops here, before any SolidWorks
                // document is opened.
                if (strError != "0")
                {
                    StringOperate.Alert(strError);
                }
                else {
                    // The sheet text picks both the constant set below and the template file name
                    // "GB-" + text + ".drwdot". Any text other than the four named sheets uses the
                    // last constant set but still builds its own template name.
                    string VersionSel = A3Combo.Text;
                    double RuanYinJinLin;
                    double RuanYinAngle, A1Width, A11, A10, A9, A8, A7, A6, A5,
                        A4, A3, A2, LengthH, LengthC, LengthB, LengthL, LengthD0,
                        LengthD, LengthDn, LengthD2, LengthD1, LengthDa, Length3, Length2;
                    double LengthB1, LengthD11, LengthD12, LengthB2, LengthD21, LengthD22, LengthB3, LengthB4, LengthD30,
                           LengthRa2, LengthRa3, LengthRa4, LengthRa5,
                           LengthB5, LengthB6;
                    double LengthRa, LengthRa1, LengthDa5, LengthD20, LengthDn5, LengthC5, LengthB7, LengthB8;
                    // Each branch sets sheet positions in metres for one sheet. LengthDa/Length2
                    // and Length3/LengthDr place the two views. A9, A8, A7 and A6 go to
                    // WriteDataTable. The remaining values are the text positions of the
                    // dimensions, the surface finish symbols and the tolerance frame. A11 and A10
                    // bound the view scale.
                    if (VersionSel == "A0") {
                        A11 = 0.14;
                        A10 = 0.58;
                        A9 = 1.164;
                        A8 = 0.823;
                        A7 = 1.119;
                        A6 = 0.025;
                        LengthB3 = 0.163;
                        LengthB5 = 0.399;
                        LengthB4 = 0.633;
                        LengthDa = 0.455;
                        Length2 = 0.9;
                        Length3 = 1.395;
                        LengthDn = 0.015;
                        LengthH = 0.065;
                        LengthC = 0.45;
                        LengthB = 0.105;
                        LengthL = 0.45;
                        LengthD11 = 0.335;
                        LengthRa2 = 0.56;
                        LengthB7 = 0.143;
                        LengthB1 = 0.45;
                        LengthRa5 = 0.345;
                        LengthB8 = 0.35;
                        LengthRa4 = 0.335;
                        LengthB2 = 0.45;
                        LengthRa3 = 0.345;
                        LengthD21 = 0.245;
                        A5 = 0.13;
                        LengthRa = 0.12;
                        A1Width = 0.23;
                        LengthRa1 = 0.8;
                        LengthD0 = 0;
                        LengthB6 = LengthB5;
                        RuanYinJinLin = 0.32;
                        LengthD1 = 0;
                        LengthD2 = 0.23;
                        LengthD12 = 0.8;
                        LengthD = 1.05;
                        LengthD22 = 0.35;
                        A2 = 0.09;
                        A3 = 0.11;
                        // The view scale starts at A10 divided by the tip diameter, then is cut so
                        // that the hub length at that scale stays within A11. Example for this
                        // sheet: G.Da = 0.4 gives 1.45; with DaoJiaoll = 0.15, 0.15 × 1.45 =
                        // 0.2175 exceeds 0.14, so the scale becomes 0.14 / 0.15 ≈ 0.933.
                        RuanYinAngle = A10 / G.Da;
                        if (DaoJiaoll * RuanYinAngle > A11) RuanYinAngle = A11 / DaoJiaoll;
                        // These two text positions move with the scaled hub radius. Example: DaufS
                        // 0.08 at scale 0.5 gives 0.687 − 0.02 = 0.667 for LengthDa5, and 0.46 +
                        // 0.02 = 0.48 for LengthD30.
                        LengthDa5 = 0.687 - DaufS / 2 * RuanYinAngle;
                        LengthD20 = 0.45;
                        LengthDn5 = 0.7;
                        LengthD30 = 0.46 + DaufS / 2 * RuanYinAngle;
                        A4 = 0.297;
                        LengthC5 = 0.097;
                    }
                    else if (VersionSel == "A1") {
                        A11 = 0.09;
                        A10 = 0.395;
                        A9 = 0.815;
                        A8 = 0.575;
                        A7 = 0.771;
                        A6 = 0.025;
                        LengthB3 = 0.119;
                        LengthB5 = 0.298;
                        LengthB4 = 0.468;
                        LengthDa = 0.325;
                        Length2 = 0.665;
                        Length3 = 1.025;
                        LengthDn = 0.01;
                        LengthH = 0.052;
                        LengthC = 0.33;
                        LengthB = 0.08;
                        LengthL = 0.33;
                        LengthD11 = 0.235;
                        LengthRa2 = 0.41;
                        LengthB7 = 0.106;
                        LengthB1 = 0.33;
                        LengthRa5 = 0.24;
                        LengthB8 = 0.28;
                        LengthRa4 = 0.235;
                        LengthB2 = 0.33;
                        LengthRa3 = 0.24;
                        LengthD21 = 0.191;
                        A5 = 0.1;
                        LengthRa = 0.11;
                        A1Width = 0.162;
                        LengthRa1 = 0.57;
                        LengthD0 = 0;
                        LengthB6 = LengthB5;
                        RuanYinJinLin = 0.22;
                        LengthD1 = 0;
                        LengthD2 = 0.162;
                        LengthD12 = 0.57;
                        LengthD = 0.75;
                        LengthD22 = 0.3;
                        A2 = 0.07;
                        A3 = 0.1;
                        RuanYinAngle = A10 / G.Da;
                        if (DaoJiaoll * RuanYinAngle > A11) RuanYinAngle = A11 / DaoJiaoll;
                        LengthDa5 = 0.508 - DaufS / 2 * RuanYinAngle;
                        LengthD20 = 0.335;
                        LengthDn5 = 0.514;
                        LengthD30 = 0.338 + DaufS / 2 * RuanYinAngle;
                        A4 = 0.2365;
                        LengthC5 = 0.09;
                    }
                    else if (VersionSel == "A2") {
                        A11 = 0.064;
                        A10 = 0.27;
                        A9 = 0.569;
                        A8 = 0.402;
                        A7 = 0.525;
                        A6 = 0.025;
                        LengthB3 = 0.08;
                        LengthB5 = 0.204;
                        LengthB4 = 0.296;
                        LengthDa = 0.225;
                        Length2 = 0.455;
                        Length3 = 0.655;
                        LengthDn = 0.008;
                        LengthH = 0.05;
                        LengthC = 0.23;
                        LengthB = 0.07;
                        LengthL = 0.23;
                        LengthD11 = 0.17;
                        LengthRa2 = 0.28;
                        LengthB7 = 0.17;
                        LengthB1 = 0.23;
                        LengthRa5 = 0.175;
                        LengthB8 = 0.18;
                        LengthRa4 = 0.077;
                        LengthB2 = 0.31;
                        LengthRa3 = 0.175;
                        LengthD21 = 0.131;
                        A5 = 0.07;
                        LengthRa = 0.067;
                        A1Width = 0.113;
                        LengthRa1 = 0.405;
                        LengthD0 = 0;
                        LengthB6 = LengthB5;
                        RuanYinJinLin = 0.16;
                        LengthD1 = 0;
                        LengthD2 = 0.113;
                        LengthD12 = 0.405;
                        LengthD = 0.5;
                        LengthD22 = 0.2;
                        A2 = 0.05;
                        A3 = 0.057;
                        RuanYinAngle = A10 / G.Da;
                        if (DaoJiaoll * RuanYinAngle > A11) RuanYinAngle = A11 / DaoJiaoll;
                        LengthDa5 = 0.322 - DaufS / 2 * RuanYinAngle;
                        LengthD20 = 0.23;
                        LengthDn5 = 0.328;
                        LengthD30 = 0.235 + DaufS / 2 * RuanYinAngle;
                        A4 = 0.155;
                        LengthC5 = 0.043;
                    }
                    else if (VersionSel == "A3") {
                        A11 = 0.045;
                        A10 = 0.13;
                        A9 = 0.4;
                        A8 = 0.2838;
                        A7 = 0.356;
                        A6 = 0.02;
                        LengthB3 = 0.075;
                        LengthB5 = 0.162;
                        LengthB4 = 0.212;
                        LengthDa = 0.196;
                        Length2 = 0.36;
                        Length3 = 0.47;
                        LengthDn = 0.005;
                        LengthH = 0.04;
                        LengthC = 0.182;
                        LengthB = 0.055;
                        LengthL = 0.182;
                        LengthD11 = 0.135;
                        LengthRa2 = 0.207;
                        LengthB7 = 0.069;
                        LengthB1 = 0.182;
                        LengthRa5 = 0.137;
                        LengthB8 = 0.162;
                        LengthRa4 = 0.135;
                        LengthB2 = 0.182;
                        LengthRa3 = 0.135;
                        LengthD21 = 0.13;
                        A5 = 0.065;
                        LengthRa = 0.102;
                        A1Width = 0.0985;
                        LengthRa1 = 0.26;
                        LengthD0 = 0.095;
                        LengthB6 = 0.162;
                        RuanYinJinLin = 0.13;
                        LengthD1 = 0.102;
                        LengthD2 = 0.11;
                        LengthD12 = 0.26;
                        LengthD = 0.31;
                        LengthD22 = 0.175;
                        A2 = 0.05;
                        A3 = 0.098;
                        RuanYinAngle = A10 / G.Da;
                        if (DaoJiaoll * RuanYinAngle > A11) RuanYinAngle = A11 / DaoJiaoll;
                        LengthDa5 = 0.2340 - DaufS / 2 * RuanYinAngle;
                        LengthD20 = 0.18;
                        LengthDn5 = 0.23545;
                        LengthD30 = 0.1825 + DaufS / 2 * RuanYinAngle;
                        A4 = 0.125;
                        LengthC5 = 0.088;
                    }
                    else {
                        A11 = 0.025;
                        A10 = 0.098;
                        A9 = 0.189;
                        A8 = 0.284;
                        A7 = 0.146;
                        A6 = 0.02;
                        LengthB3 = 0.05;
                        LengthB5 = 0.12;
                        LengthB4 = 0.136;
                        LengthDa = 0.125;
                        Length2 = 0.27;
                        Length3 = 0.295;
                        LengthDn = 0.004;
                        LengthH = 0.035;
                        LengthC = 0.135;
                        LengthB = 0.046;
                        LengthL = 0.135;
                        LengthD11 = 0.087;
                        LengthRa2 = 0.155;
                        LengthB7 = 0.047;
                        LengthB1 = 0.165;
                        LengthRa5 = 0.088;
                        LengthB8 = 0.11;
                        LengthRa4 = 0.087;
                        LengthB2 = 0.135;
                        LengthRa3 = 0.088;
                        LengthD21 = 0.09;
                        A5 = 0.046;
                        LengthRa = 0.078;
                        A1Width = 0.063;
                        LengthRa1 = 0.205;
                        LengthD0 = 0;
                        LengthB6 = LengthB5;
                        RuanYinJinLin = 0.08;
                        LengthD1 = 0;
                        LengthD2 = 0.063;
                        LengthD12 = 0.205;
                        LengthD = 0.17;
                        LengthD22 = 0.075;
                        A2 = 0.033;
                        A3 = 0.074;
                        RuanYinAngle = A10 / G.Da;
                        if (DaoJiaoll * RuanYinAngle > A11) RuanYinAngle = A11 / DaoJiaoll;
                        LengthDa5 = 0.147 - DaufS / 2 * RuanYinAngle;
                        LengthD20 = 0.135;
                        LengthDn5 = 0.149;
                        LengthD30 = 0.1365 + DaufS / 2 * RuanYinAngle;
                        A4 = 0.088;
                        LengthC5 = 0.067;
                    }
                    // LengthDr takes the same height as Length2, so both views sit at the same
                    // sheet height, and ViewY2 equals ViewY1.
                    double LengthDr = Length2;
                    // The scale is recomputed with the same formula after the branches; the result
                    // matches what each branch produced.
                    RuanYinAngle = A10 / G.Da;
                    if (DaoJiaoll * RuanYinAngle > A11) RuanYinAngle = A11 / DaoJiaoll;
                    // The sheet positions are saved for CreateViewport3, and the four view origins
                    // are then set to zero. All later sketch coordinates are therefore relative to
                    // each view's own origin, with the gear axis at y = 0 and the face-width
                    // centre at x = 0 in the section, and the gear centre at (0, 0) in the front
                    // view.
                    double ViewX1 = LengthDa, ViewY1 = Length2, ViewX2 = Length3, ViewY2 = LengthDr;
                    LengthDa = 0;
                    Length2 = 0;
                    Length3 = 0;
                    LengthDr = 0;
                    string versionSys = swApp.GetUserPreferenceStringValue(10);
                    // The template path is built from StartUpPath and the sheet text; the new
                    // document then gets the gear title.
                    SolidWorks.Interop.sldworks.IModelDoc2 modeldoc2 = AllData.NewDoc(false, false, AllData.StartUpPath + "\\gear\\2DTemplete\\GB-" + VersionSel + ".drwdot", swApp);
                    modeldoc2.SetTitle2(_GearTitle);
                    SolidWorks.Interop.sldworks.LayerMgr swLayMgr = (SolidWorks.Interop.sldworks.LayerMgr)modeldoc2.GetLayerManager();
                    string layerName = swLayMgr.GetCurrentLayer();
                    SolidWorks.Interop.sldworks.DrawingDoc swDraw = (SolidWorks.Interop.sldworks.DrawingDoc)modeldoc2;
                    // Three layers are created. Layer 1 takes the outlines, layer 3 the hatches
                    // and section centre lines, and layer 2 the root circle and the front-view
                    // centre lines. Each drawing block below switches layers by name before
                    // creating its segments.
                    bool FormatLayer = swDraw.CreateLayer("图层1", "黑色", 0, 0, 1, true);
                    FormatLayer = swDraw.CreateLayer("图层2", "黑色", 0, 1, -1, true);
                    FormatLayer = swDraw.CreateLayer("图层3", "黑色", 0, 0, -1, true);
                    layerName = "图层1";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    // The sheet is selected before each view is created, here and again before the
                    // second view.
                    modeldoc2.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null,
                            (int)SolidWorks.Interop.swconst.swSelectOption_e.swSelectOptionDefault);
                    // An empty view is placed at the first sheet position, and the computed scale
                    // is applied. Activating it makes the following sketch segments belong to this
                    // view's sketch, which is where the section is drawn.
                    SolidWorks.Interop.sldworks.View view = swDraw.CreateViewport3(ViewX1, ViewY1, 0, 0);
                    view.ScaleDecimal = RuanYinAngle;
                    swDraw.ActivateView(view.Name);
                    modeldoc2.ViewZoomTo2(0.001, 0.001, 0, -0.001, -0.001, 0);
                    // The radius of the quarter-round fillets where the web meets the rim and the
                    // hub, fixed at 4 mm.
                    double XianKuanW = 0.004;
                    // Upper rim outline, left side: down from the root diameter to the rim
                    // chamfer, 45° across the chamfer, then along the rim inner diameter to the
                    // fillet. The right side mirrors it. These ten lines and two arcs become Line1
                    // to Line10 and Arc1 and Arc2, which the hatching step selects by name, so
                    // adding or removing a segment in this block shifts every name that follows.
                    modeldoc2.CreateLine2(LengthDa - KuanduQ / 2, Length2 + G.Df / 2, 0, LengthDa - KuanduQ / 2, Length2 + DaufQ / 2 + RadiusS, 0);
                    modeldoc2.CreateLine2(LengthDa - KuanduQ / 2, Length2 + DaufQ / 2 + RadiusS, 0, LengthDa - KuanduQ / 2 + RadiusS, Length2 + DaufQ / 2, 0);
                    modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 + RadiusS, Length2 + DaufQ / 2, 0, LengthDa - KuanduK / 2 - XianKuanW, Length2 + DaufQ / 2, 0);
                    // CreateArc2 takes the centre, then the start and end points, then the
                    // direction. The centre is offset by the fillet radius in both x and y from
                    // the corner, so the arc is a quarter circle from the rim inner face down to
                    // the web face.
                    modeldoc2.CreateArc2(LengthDa - KuanduK / 2 - XianKuanW, Length2 + DaufQ / 2 - XianKuanW, 0, LengthDa - KuanduK / 2 - XianKuanW, Length2 + DaufQ / 2, 0, LengthDa - KuanduK / 2, Length2 + DaufQ / 2 - XianKuanW, 0, -1);
                    // The web face stops at the hole-circle diameter when the web is solid. With
                    // holes it stops at the outer edge of the hole, RadiusZ/2 + RuanYinCD/2, so
                    // the rim-and-web region closes above the hole.
                    if (RuanYinCD == 0) {
                        modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 + DaufQ / 2 - XianKuanW, 0, LengthDa - KuanduK / 2, Length2 + RadiusZ / 2, 0);

                    }
                    else
                        modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 + DaufQ / 2 - XianKuanW, 0, LengthDa - KuanduK / 2, Length2 + RadiusZ / 2 + RuanYinCD / 2, 0);
                    modeldoc2.CreateLine2(LengthDa + KuanduQ / 2, Length2 + G.Df / 2, 0, LengthDa + KuanduQ / 2, Length2 + DaufQ / 2 + RadiusS, 0);
                    modeldoc2.CreateLine2(LengthDa + KuanduQ / 2, Length2 + DaufQ / 2 + RadiusS, 0, LengthDa + KuanduQ / 2 - RadiusS, Length2 + DaufQ / 2, 0);
                    modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 - RadiusS, Length2 + DaufQ / 2, 0, LengthDa + KuanduK / 2 + XianKuanW, Length2 + DaufQ / 2, 0);
                    modeldoc2.CreateArc2(LengthDa + KuanduK / 2 + XianKuanW, Length2 + DaufQ / 2 - XianKuanW, 0, LengthDa + KuanduK / 2 + XianKuanW, Length2 + DaufQ / 2, 0, LengthDa + KuanduK / 2, Length2 + DaufQ / 2 - XianKuanW, 0, 1);
                    if (RuanYinCD == 0)
                        modeldoc2.CreateLine2(LengthDa + KuanduK / 2, Length2 + DaufQ / 2 - XianKuanW, 0, LengthDa + KuanduK / 2, Length2 + RadiusZ / 2, 0);
                    else
                        modeldoc2.CreateLine2(LengthDa + KuanduK / 2, Length2 + DaufQ / 2 - XianKuanW, 0, LengthDa + KuanduK / 2, Length2 + RadiusZ / 2 + RuanYinCD / 2, 0);
                    // The top edge at the root diameter, followed by a line closing the region at
                    // the hole's outer edge. In a solid web that closing line is not wanted, and
                    // the EditDelete call removes it.
                    modeldoc2.CreateLine2(LengthDa - KuanduQ / 2, Length2 + G.Df / 2, 0, LengthDa + KuanduQ / 2, Length2 + G.Df / 2, 0);
                    modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 + RadiusZ / 2 + RuanYinCD / 2, 0, LengthDa + KuanduK / 2, Length2 + RadiusZ / 2 + RuanYinCD / 2, 0);
                    if (RuanYinCD == 0)
                        modeldoc2.EditDelete(); //锻造齿轮
                    layerName = "图层3";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    // With holes, the rim-and-web region above the hole is a closed loop and is
                    // hatched on its own. With a solid web, hatching waits until the hub is drawn,
                    // so that one hatch covers the continuous rim, web and hub.
                    if (RuanYinCD == 0) { }//锻造齿轮
                    else {
                        modeldoc2.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                        for (int i = 2; i <= 10; i++)
                        {
                            modeldoc2.Extension.SelectByID2("Line" + i.ToString(), "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        }
                        modeldoc2.Extension.SelectByID2("Arc1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        modeldoc2.Extension.SelectByID2("Arc2", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        modeldoc2.InsertHatchedFace();
                    }
                    layerName = "图层1";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    // The upper hub runs from the bore chamfer to the hub outer diameter. Without
                    // customStructure its ends are at ±DaoJiaoll/2, with it at the shaft extensions.
                    if (!customStructure) {
                        // Upper hub, left end: the 45° bore chamfer, then up the hub end face to
                        // the hub outer diameter. The flush branch below draws a square corner;
                        // otherwise it draws a chamfer. Then the line runs along the hub outer
                        // diameter to the face-width edge, and on to the web fillet. The block
                        // yields sixteen lines (Line11 to Line26) and two arcs (Arc3, Arc4) in
                        // either branch.
                        modeldoc2.CreateLine2(LengthDa - DaoJiaoll / 2 + RadiusS, Length2 + RadiusK1 / 2, 0, LengthDa - DaoJiaoll / 2, Length2 + RadiusK1 / 2 + RadiusS, 0);
                        modeldoc2.CreateLine2(LengthDa - DaoJiaoll / 2, Length2 + RadiusK1 / 2 + RadiusS, 0, LengthDa - DaoJiaoll / 2, Length2 + DaufS / 2 - RadiusS, 0);
                        // Flush hub: the end face meets the rim face, so the corner is drawn
                        // square and the short horizontal stub just created is removed. This keeps
                        // the line count, and so the names used later, the same as in the
                        // chamfered branch.
                        if (DaoJiaoll == KuanduQ) {
                            modeldoc2.CreateLine2(LengthDa - DaoJiaoll / 2, Length2 + DaufS / 2 - RadiusS, 0, LengthDa - DaoJiaoll / 2, Length2 + DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa - DaoJiaoll / 2 + RadiusS, Length2 + DaufS / 2, 0, LengthDa - KuanduQ / 2, Length2 + DaufS / 2, 0);
                            modeldoc2.EditDelete();
                        }
                        else {
                            modeldoc2.CreateLine2(LengthDa - DaoJiaoll / 2, Length2 + DaufS / 2 - RadiusS, 0, LengthDa - DaoJiaoll / 2 + RadiusS, Length2 + DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa - DaoJiaoll / 2 + RadiusS, Length2 + DaufS / 2, 0, LengthDa - KuanduQ / 2, Length2 + DaufS / 2, 0);
                        }
                        modeldoc2.CreateLine2(LengthDa - KuanduQ / 2, Length2 + DaufS / 2, 0, LengthDa - KuanduQ / 2 + RadiusS, Length2 + DaufS / 2, 0);
                        modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 + RadiusS, Length2 + DaufS / 2, 0, LengthDa - KuanduK / 2 - XianKuanW, Length2 + DaufS / 2, 0);
                        modeldoc2.CreateArc2(LengthDa - KuanduK / 2 - XianKuanW, Length2 + DaufS / 2 + XianKuanW, 0, LengthDa - KuanduK / 2 - XianKuanW, Length2 + DaufS / 2, 0, LengthDa - KuanduK / 2, Length2 + DaufS / 2 + XianKuanW, 0, 1);
                        if (RuanYinCD == 0)
                            modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 + DaufS / 2 + XianKuanW, 0, LengthDa - KuanduK / 2, Length2 + RadiusZ / 2, 0);
                        else
                            modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 + DaufS / 2 + XianKuanW, 0, LengthDa - KuanduK / 2, Length2 + RadiusZ / 2 - RuanYinCD / 2, 0);
                        modeldoc2.CreateLine2(LengthDa + DaoJiaoll / 2 - RadiusS, Length2 + RadiusK1 / 2, 0, LengthDa + DaoJiaoll / 2, Length2 + RadiusK1 / 2 + RadiusS, 0);
                        modeldoc2.CreateLine2(LengthDa + DaoJiaoll / 2, Length2 + RadiusK1 / 2 + RadiusS, 0, LengthDa + DaoJiaoll / 2, Length2 + DaufS / 2 - RadiusS, 0);
                        if (DaoJiaoll == KuanduQ) {
                            modeldoc2.CreateLine2(LengthDa + DaoJiaoll / 2, Length2 + DaufS / 2 - RadiusS, 0, LengthDa + DaoJiaoll / 2, Length2 + DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa + DaoJiaoll / 2 - RadiusS, Length2 + DaufS / 2, 0, LengthDa + KuanduQ / 2, Length2 + DaufS / 2, 0);
                            modeldoc2.EditDelete();
                        }
                        else {
                            modeldoc2.CreateLine2(LengthDa + DaoJiaoll / 2, Length2 + DaufS / 2 - RadiusS, 0, LengthDa + DaoJiaoll / 2 - RadiusS, Length2 + DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa + DaoJiaoll / 2 - RadiusS, Length2 + DaufS / 2, 0, LengthDa + KuanduQ / 2, Length2 + DaufS / 2, 0);
                        }
                        modeldoc2.CreateLine2(LengthDa + KuanduQ / 2, Length2 + DaufS / 2, 0, LengthDa + KuanduQ / 2 - RadiusS, Length2 + DaufS / 2, 0);
                        modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 - RadiusS, Length2 + DaufS / 2, 0, LengthDa + KuanduK / 2 + XianKuanW, Length2 + DaufS / 2, 0);
                        modeldoc2.CreateArc2(LengthDa + KuanduK / 2 + XianKuanW, Length2 + DaufS / 2 + XianKuanW, 0, LengthDa + KuanduK / 2 + XianKuanW, Length2 + DaufS / 2, 0, LengthDa + KuanduK / 2, Length2 + DaufS / 2 + XianKuanW, 0, -1);
                        if (RuanYinCD == 0)
                            modeldoc2.CreateLine2(LengthDa + KuanduK / 2, Length2 + DaufS / 2 + XianKuanW, 0, LengthDa + KuanduK / 2, Length2 + RadiusZ / 2, 0);
                        else
                            modeldoc2.CreateLine2(LengthDa + KuanduK / 2, Length2 + DaufS / 2 + XianKuanW, 0, LengthDa + KuanduK / 2, Length2 + RadiusZ / 2 - RuanYinCD / 2, 0);
                        // The line closing the hub region at the hole's inner edge is removed for
                        // a solid web, as in the rim block. The last line is the bore edge between
                        // the two bore chamfers; the bore dimension later selects it as Line26.
                        modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 + RadiusZ / 2 - RuanYinCD / 2, 0, LengthDa + KuanduK / 2, Length2 + RadiusZ / 2 - RuanYinCD / 2, 0);
                        if (RuanYinCD == 0)
                            modeldoc2.EditDelete();
                        modeldoc2.CreateLine2(LengthDa - DaoJiaoll / 2 + RadiusS, Length2 + RadiusK1 / 2, 0, LengthDa + DaoJiaoll / 2 - RadiusS, Length2 + RadiusK1 / 2, 0);
                    }
                    else {
                        // Same hub outline, but the ends sit at the face-width edges pushed out by
                        // the front and back shaft lengths instead of at ±DaoJiaoll/2.
                        modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 - zhengzhou + RadiusS, Length2 + RadiusK1 / 2, 0, LengthDa - KuanduQ / 2 - zhengzhou, Length2 + RadiusK1 / 2 + RadiusS, 0);
                        modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 - zhengzhou, Length2 + RadiusK1 / 2 + RadiusS, 0, LengthDa - KuanduQ / 2 - zhengzhou, Length2 + DaufS / 2 - RadiusS, 0);
                        if (DaoJiaoll == KuanduQ) {
                            modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 - zhengzhou, Length2 + DaufS / 2 - RadiusS, 0, LengthDa - KuanduQ / 2 - zhengzhou, Length2 + DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 - zhengzhou + RadiusS, Length2 + DaufS / 2, 0, LengthDa - KuanduQ / 2, Length2 + DaufS / 2, 0);
                            modeldoc2.EditDelete();
                        }
                        else {
                            modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 - zhengzhou, Length2 + DaufS / 2 - RadiusS, 0, LengthDa - KuanduQ / 2 - zhengzhou + RadiusS, Length2 + DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 - zhengzhou + RadiusS, Length2 + DaufS / 2, 0, LengthDa - KuanduQ / 2, Length2 + DaufS / 2, 0);
                        }
                        modeldoc2.CreateLine2(LengthDa - KuanduQ / 2, Length2 + DaufS / 2, 0, LengthDa - KuanduQ / 2 + RadiusS, Length2 + DaufS / 2, 0);
                        modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 + RadiusS, Length2 + DaufS / 2, 0, LengthDa - KuanduK / 2 - XianKuanW, Length2 + DaufS / 2, 0);
                        modeldoc2.CreateArc2(LengthDa - KuanduK / 2 - XianKuanW, Length2 + DaufS / 2 + XianKuanW, 0, LengthDa - KuanduK / 2 - XianKuanW, Length2 + DaufS / 2, 0, LengthDa - KuanduK / 2, Length2 + DaufS / 2 + XianKuanW, 0, 1);
                        if (RuanYinCD == 0)
                            modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 + DaufS / 2 + XianKuanW, 0, LengthDa - KuanduK / 2, Length2 + RadiusZ / 2, 0);
                        else
                            modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 + DaufS / 2 + XianKuanW, 0, LengthDa - KuanduK / 2, Length2 + RadiusZ / 2 - RuanYinCD / 2, 0);
                        modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 + fanzhou - RadiusS, Length2 + RadiusK1 / 2, 0, LengthDa + KuanduQ / 2 + fanzhou, Length2 + RadiusK1 / 2 + RadiusS, 0);
                        modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 + fanzhou, Length2 + RadiusK1 / 2 + RadiusS, 0, LengthDa + KuanduQ / 2 + fanzhou, Length2 + DaufS / 2 - RadiusS, 0);
                        if (DaoJiaoll == KuanduQ) {
                            modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 + fanzhou, Length2 + DaufS / 2 - RadiusS, 0, LengthDa + KuanduQ / 2 + fanzhou, Length2 + DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 + fanzhou - RadiusS, Length2 + DaufS / 2, 0, LengthDa + KuanduQ / 2, Length2 + DaufS / 2, 0);
                            modeldoc2.EditDelete();
                        }
                        else {
                            modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 + fanzhou, Length2 + DaufS / 2 - RadiusS, 0, LengthDa + KuanduQ / 2 + fanzhou - RadiusS, Length2 + DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 + fanzhou - RadiusS, Length2 + DaufS / 2, 0, LengthDa + KuanduQ / 2, Length2 + DaufS / 2, 0);
                        }
                        modeldoc2.CreateLine2(LengthDa + KuanduQ / 2, Length2 + DaufS / 2, 0, LengthDa + KuanduQ / 2 - RadiusS, Length2 + DaufS / 2, 0);
                        modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 - RadiusS, Length2 + DaufS / 2, 0, LengthDa + KuanduK / 2 + XianKuanW, Length2 + DaufS / 2, 0);
                        modeldoc2.CreateArc2(LengthDa + KuanduK / 2 + XianKuanW, Length2 + DaufS / 2 + XianKuanW, 0, LengthDa + KuanduK / 2 + XianKuanW, Length2 + DaufS / 2, 0, LengthDa + KuanduK / 2, Length2 + DaufS / 2 + XianKuanW, 0, -1);
                        if (RuanYinCD == 0)
                            modeldoc2.CreateLine2(LengthDa + KuanduK / 2, Length2 + DaufS / 2 + XianKuanW, 0, LengthDa + KuanduK / 2, Length2 + RadiusZ / 2, 0);
                        else
                            modeldoc2.CreateLine2(LengthDa + KuanduK / 2, Length2 + DaufS / 2 + XianKuanW, 0, LengthDa + KuanduK / 2, Length2 + RadiusZ / 2 - RuanYinCD / 2, 0);
                        modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 + RadiusZ / 2 - RuanYinCD / 2, 0, LengthDa + KuanduK / 2, Length2 + RadiusZ / 2 - RuanYinCD / 2, 0);
                        if (RuanYinCD == 0)
                            modeldoc2.EditDelete();
                        modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 - zhengzhou + RadiusS, Length2 + RadiusK1 / 2, 0, LengthDa + KuanduQ / 2 + fanzhou - RadiusS, Length2 + RadiusK1 / 2, 0);
                    }
                    layerName = "图层3";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    // Solid web: a single hatch covers the upper rim, web and hub segments
                    // together (Line1 to Line26 and Arc1 to Arc4). With holes, only the hub region
                    // below the hole (Line11 to Line26, Arc3, Arc4) is hatched.
                    if (RuanYinCD == 0) {
                        modeldoc2.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                        for (int i = 2; i <= 10; i++)
                        {
                            modeldoc2.Extension.SelectByID2("Line" + i.ToString(), "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        }
                        modeldoc2.Extension.SelectByID2("Arc1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        modeldoc2.Extension.SelectByID2("Arc2", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        for (int i = 11; i <= 26; i++)
                        {
                            modeldoc2.Extension.SelectByID2("Line" + i.ToString(), "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        }
                        modeldoc2.Extension.SelectByID2("Arc3", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        modeldoc2.Extension.SelectByID2("Arc4", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        modeldoc2.InsertHatchedFace();
                    }
                    else {
                        modeldoc2.Extension.SelectByID2("Line11", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                        for (int i = 12; i <= 26; i++)
                        {
                            modeldoc2.Extension.SelectByID2("Line" + i.ToString(), "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        }
                        modeldoc2.Extension.SelectByID2("Arc3", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        modeldoc2.Extension.SelectByID2("Arc4", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        modeldoc2.InsertHatchedFace();
                    }
                    layerName = "图层1";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    // The lower hub mirrors the upper hub about the axis, with every y negated. It
                    // yields Line27 to Line42 and Arc5 and Arc6 in the same order, ending with the
                    // lower bore edge (Line41) and the hole-edge closing line (Line42).
                    if (!customStructure) {
                        modeldoc2.CreateLine2(LengthDa - DaoJiaoll / 2 + RadiusS, Length2 - RadiusK1 / 2, 0, LengthDa - DaoJiaoll / 2, Length2 - RadiusK1 / 2 - RadiusS, 0);
                        modeldoc2.CreateLine2(LengthDa - DaoJiaoll / 2, Length2 - RadiusK1 / 2 - RadiusS, 0, LengthDa - DaoJiaoll / 2, Length2 - DaufS / 2 + RadiusS, 0);
                        if (DaoJiaoll == KuanduQ) {
                            modeldoc2.CreateLine2(LengthDa - DaoJiaoll / 2, Length2 - DaufS / 2 + RadiusS, 0, LengthDa - DaoJiaoll / 2, Length2 - DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa - DaoJiaoll / 2 + RadiusS, Length2 - DaufS / 2, 0, LengthDa - KuanduQ / 2, Length2 - DaufS / 2, 0);
                            modeldoc2.EditDelete();
                        }
                        else {
                            modeldoc2.CreateLine2(LengthDa - DaoJiaoll / 2, Length2 - DaufS / 2 + RadiusS, 0, LengthDa - DaoJiaoll / 2 + RadiusS, Length2 - DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa - DaoJiaoll / 2 + RadiusS, Length2 - DaufS / 2, 0, LengthDa - KuanduQ / 2, Length2 - DaufS / 2, 0);
                        }
                        modeldoc2.CreateLine2(LengthDa - KuanduQ / 2, Length2 - DaufS / 2, 0, LengthDa - KuanduQ / 2 + RadiusS, Length2 - DaufS / 2, 0);
                        modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 + RadiusS, Length2 - DaufS / 2, 0, LengthDa - KuanduK / 2 - XianKuanW, Length2 - DaufS / 2, 0);
                        modeldoc2.CreateArc2(LengthDa - KuanduK / 2 - XianKuanW, Length2 - DaufS / 2 - XianKuanW, 0, LengthDa - KuanduK / 2 - XianKuanW, Length2 - DaufS / 2, 0, LengthDa - KuanduK / 2, Length2 - DaufS / 2 - XianKuanW, 0, -1);
                        if (RuanYinCD == 0)
                            modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 - DaufS / 2 - XianKuanW, 0, LengthDa - KuanduK / 2, Length2 - RadiusZ / 2, 0);
                        else
                            modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 - DaufS / 2 - XianKuanW, 0, LengthDa - KuanduK / 2, Length2 - RadiusZ / 2 + RuanYinCD / 2, 0);
                        modeldoc2.CreateLine2(LengthDa + DaoJiaoll / 2 - RadiusS, Length2 - RadiusK1 / 2, 0, LengthDa + DaoJiaoll / 2, Length2 - RadiusK1 / 2 - RadiusS, 0);
                        modeldoc2.CreateLine2(LengthDa + DaoJiaoll / 2, Length2 - RadiusK1 / 2 - RadiusS, 0, LengthDa + DaoJiaoll / 2, Length2 - DaufS / 2 + RadiusS, 0);
                        if (DaoJiaoll == KuanduQ) {
                            modeldoc2.CreateLine2(LengthDa + DaoJiaoll / 2, Length2 - DaufS / 2 + RadiusS, 0, LengthDa + DaoJiaoll / 2, Length2 - DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa + DaoJiaoll / 2 - RadiusS, Length2 - DaufS / 2, 0, LengthDa + KuanduQ / 2, Length2 - DaufS / 2, 0);
                            modeldoc2.EditDelete();
                        }
                        else {
                            modeldoc2.CreateLine2(LengthDa + DaoJiaoll / 2, Length2 - DaufS / 2 + RadiusS, 0, LengthDa + DaoJiaoll / 2 - RadiusS, Length2 - DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa + DaoJiaoll / 2 - RadiusS, Length2 - DaufS / 2, 0, LengthDa + KuanduQ / 2, Length2 - DaufS / 2, 0);
                        }
                        modeldoc2.CreateLine2(LengthDa + KuanduQ / 2, Length2 - DaufS / 2, 0, LengthDa + KuanduQ / 2 - RadiusS, Length2 - DaufS / 2, 0);
                        modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 - RadiusS, Length2 - DaufS / 2, 0, LengthDa + KuanduK / 2 + XianKuanW, Length2 - DaufS / 2, 0);
                        modeldoc2.CreateArc2(LengthDa + KuanduK / 2 + XianKuanW, Length2 - DaufS / 2 - XianKuanW, 0, LengthDa + KuanduK / 2 + XianKuanW, Length2 - DaufS / 2, 0, LengthDa + KuanduK / 2, Length2 - DaufS / 2 - XianKuanW, 0, 1);
                        if (RuanYinCD == 0)
                            modeldoc2.CreateLine2(LengthDa + KuanduK / 2, Length2 - DaufS / 2 - XianKuanW, 0, LengthDa + KuanduK / 2, Length2 - RadiusZ / 2, 0);
                        else
                            modeldoc2.CreateLine2(LengthDa + KuanduK / 2, Length2 - DaufS / 2 - XianKuanW, 0, LengthDa + KuanduK / 2, Length2 - RadiusZ / 2 + RuanYinCD / 2, 0);
                        modeldoc2.CreateLine2(LengthDa - DaoJiaoll / 2 + RadiusS, Length2 - RadiusK1 / 2, 0, LengthDa + DaoJiaoll / 2 - RadiusS, Length2 - RadiusK1 / 2, 0);
                        modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 - RadiusZ / 2 + RuanYinCD / 2, 0, LengthDa + KuanduK / 2, Length2 - RadiusZ / 2 + RuanYinCD / 2, 0);
                    }
                    else {
                        modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 - zhengzhou + RadiusS, Length2 - RadiusK1 / 2, 0, LengthDa - KuanduQ / 2 - zhengzhou, Length2 - RadiusK1 / 2 - RadiusS, 0);
                        modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 - zhengzhou, Length2 - RadiusK1 / 2 - RadiusS, 0, LengthDa - KuanduQ / 2 - zhengzhou, Length2 - DaufS / 2 + RadiusS, 0);
                        if (DaoJiaoll == KuanduQ) {
                            modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 - zhengzhou, Length2 - DaufS / 2 + RadiusS, 0, LengthDa - KuanduQ / 2 - zhengzhou, Length2 - DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 - zhengzhou + RadiusS, Length2 - DaufS / 2, 0, LengthDa - KuanduQ / 2, Length2 - DaufS / 2, 0);
                            modeldoc2.EditDelete();
                        }
                        else {
                            modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 - zhengzhou, Length2 - DaufS / 2 + RadiusS, 0, LengthDa - KuanduQ / 2 - zhengzhou + RadiusS, Length2 - DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 - zhengzhou + RadiusS, Length2 - DaufS / 2, 0, LengthDa - KuanduQ / 2, Length2 - DaufS / 2, 0);
                        }
                        modeldoc2.CreateLine2(LengthDa - KuanduQ / 2, Length2 - DaufS / 2, 0, LengthDa - KuanduQ / 2 + RadiusS, Length2 - DaufS / 2, 0);
                        modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 + RadiusS, Length2 - DaufS / 2, 0, LengthDa - KuanduK / 2 - XianKuanW, Length2 - DaufS / 2, 0);
                        modeldoc2.CreateArc2(LengthDa - KuanduK / 2 - XianKuanW, Length2 - DaufS / 2 - XianKuanW, 0, LengthDa - KuanduK / 2 - XianKuanW, Length2 - DaufS / 2, 0, LengthDa - KuanduK / 2, Length2 - DaufS / 2 - XianKuanW, 0, -1);
                        if (RuanYinCD == 0)
                            modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 - DaufS / 2 - XianKuanW, 0, LengthDa - KuanduK / 2, Length2 - RadiusZ / 2, 0);
                        else
                            modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 - DaufS / 2 - XianKuanW, 0, LengthDa - KuanduK / 2, Length2 - RadiusZ / 2 + RuanYinCD / 2, 0);
                        modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 + fanzhou - RadiusS, Length2 - RadiusK1 / 2, 0, LengthDa + KuanduQ / 2 + fanzhou, Length2 - RadiusK1 / 2 - RadiusS, 0);
                        modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 + fanzhou, Length2 - RadiusK1 / 2 - RadiusS, 0, LengthDa + KuanduQ / 2 + fanzhou, Length2 - DaufS / 2 + RadiusS, 0);
                        if (DaoJiaoll == KuanduQ) {
                            modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 + fanzhou, Length2 - DaufS / 2 + RadiusS, 0, LengthDa + KuanduQ / 2 + fanzhou, Length2 - DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 + fanzhou - RadiusS, Length2 - DaufS / 2, 0, LengthDa + KuanduQ / 2, Length2 - DaufS / 2, 0);
                            modeldoc2.EditDelete();
                        }
                        else {
                            modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 + fanzhou, Length2 - DaufS / 2 + RadiusS, 0, LengthDa + KuanduQ / 2 + fanzhou - RadiusS, Length2 - DaufS / 2, 0);
                            modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 + fanzhou - RadiusS, Length2 - DaufS / 2, 0, LengthDa + KuanduQ / 2, Length2 - DaufS / 2, 0);
                        }
                        modeldoc2.CreateLine2(LengthDa + KuanduQ / 2, Length2 - DaufS / 2, 0, LengthDa + KuanduQ / 2 - RadiusS, Length2 - DaufS / 2, 0);
                        modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 - RadiusS, Length2 - DaufS / 2, 0, LengthDa + KuanduK / 2 + XianKuanW, Length2 - DaufS / 2, 0);
                        modeldoc2.CreateArc2(LengthDa + KuanduK / 2 + XianKuanW, Length2 - DaufS / 2 - XianKuanW, 0, LengthDa + KuanduK / 2 + XianKuanW, Length2 - DaufS / 2, 0, LengthDa + KuanduK / 2, Length2 - DaufS / 2 - XianKuanW, 0, 1);
                        if (RuanYinCD == 0)
                            modeldoc2.CreateLine2(LengthDa + KuanduK / 2, Length2 - DaufS / 2 - XianKuanW, 0, LengthDa + KuanduK / 2, Length2 - RadiusZ / 2, 0);
                        else
                            modeldoc2.CreateLine2(LengthDa + KuanduK / 2, Length2 - DaufS / 2 - XianKuanW, 0, LengthDa + KuanduK / 2, Length2 - RadiusZ / 2 + RuanYinCD / 2, 0);
                        modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 - zhengzhou + RadiusS, Length2 - RadiusK1 / 2, 0, LengthDa + KuanduQ / 2 + fanzhou - RadiusS, Length2 - RadiusK1 / 2, 0);
                        modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 - RadiusZ / 2 + RuanYinCD / 2, 0, LengthDa + KuanduK / 2, Length2 - RadiusZ / 2 + RuanYinCD / 2, 0);
                    }
                    // For a solid web, the lower hub's closing line at the hole edge is removed,
                    // as in the upper half.
                    if (RuanYinCD == 0)
                        modeldoc2.EditDelete();
                    layerName = "图层3";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    // With holes, the lower hub region is hatched alone here. With a solid web,
                    // hatching waits for the lower rim.
                    if (RuanYinCD == 0) { }//锻造齿轮
                    else {
                        modeldoc2.Extension.SelectByID2("Line27", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                        for (int i = 28; i <= 42; i++)
                        {
                            modeldoc2.Extension.SelectByID2("Line" + i.ToString(), "SKETCHSEGMENT", 0, 0, 0, true, 0, null,
                                (int)SolidWorks.Interop.swconst.swSelectOption_e.swSelectOptionDefault);
                        }
                        modeldoc2.Extension.SelectByID2("Arc5", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        modeldoc2.Extension.SelectByID2("Arc6", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        modeldoc2.InsertHatchedFace();
                    }
                    layerName = "图层1";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    // The lower rim is drawn from the web fillet outward, so the order differs
                    // from the upper rim. The arcs become Arc7 and Arc8, and the ten lines become
                    // Line43 to Line52. The rim inner edge (Line46) and the root edge (Line50) are
                    // the pair the δ and D2 dimensions use, and the web faces (Line51 and Line52)
                    // give C.
                    modeldoc2.CreateArc2(LengthDa - KuanduK / 2 - XianKuanW, Length2 - G.Df / 2 + DaoJiao + XianKuanW, 0, LengthDa - KuanduK / 2 - XianKuanW, Length2 - G.Df / 2 + DaoJiao, 0, LengthDa - KuanduK / 2, Length2 - DaufQ / 2 + XianKuanW, 0, 1);
                    modeldoc2.CreateLine2(LengthDa - KuanduK / 2 - XianKuanW, Length2 - G.Df / 2 + DaoJiao, 0, LengthDa - KuanduQ / 2 + RadiusS, Length2 - G.Df / 2 + DaoJiao, 0);
                    modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 + RadiusS, Length2 - G.Df / 2 + DaoJiao, 0, LengthDa - KuanduQ / 2, Length2 - G.Df / 2 + DaoJiao - RadiusS, 0);
                    modeldoc2.CreateLine2(LengthDa - KuanduQ / 2, Length2 - G.Df / 2 + DaoJiao - RadiusS, 0, LengthDa - KuanduQ / 2, Length2 - G.Df / 2, 0);
                    modeldoc2.CreateArc2(LengthDa + KuanduK / 2 + XianKuanW, Length2 - G.Df / 2 + DaoJiao + XianKuanW, 0, LengthDa + KuanduK / 2 + XianKuanW, Length2 - G.Df / 2 + DaoJiao, 0, LengthDa + KuanduK / 2, Length2 - DaufQ / 2 + XianKuanW, 0, -1);
                    modeldoc2.CreateLine2(LengthDa + KuanduK / 2 + XianKuanW, Length2 - G.Df / 2 + DaoJiao, 0, LengthDa + KuanduQ / 2 - RadiusS, Length2 - G.Df / 2 + DaoJiao, 0);
                    modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 - RadiusS, Length2 - G.Df / 2 + DaoJiao, 0, LengthDa + KuanduQ / 2, Length2 - G.Df / 2 + DaoJiao - RadiusS, 0);
                    modeldoc2.CreateLine2(LengthDa + KuanduQ / 2, Length2 - G.Df / 2 + DaoJiao - RadiusS, 0, LengthDa + KuanduQ / 2, Length2 - G.Df / 2, 0);  
                    // This line closes the lower rim region at the hole's outer edge and is
                    // removed again for a solid web.
                    modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 - RadiusZ / 2 - RuanYinCD / 2, 0, LengthDa + KuanduK / 2, Length2 - RadiusZ / 2 - RuanYinCD / 2, 0);
                    if (RuanYinCD == 0)
                        modeldoc2.EditDelete();
                    modeldoc2.CreateLine2(LengthDa - KuanduQ / 2, Length2 - G.Df / 2, 0, LengthDa + KuanduQ / 2, Length2 - G.Df / 2, 0);
                    if (RuanYinCD == 0) {
                        modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 - DaufQ / 2 + XianKuanW, 0, LengthDa - KuanduK / 2, Length2 - RadiusZ / 2, 0);
                        modeldoc2.CreateLine2(LengthDa + KuanduK / 2, Length2 - DaufQ / 2 + XianKuanW, 0, LengthDa + KuanduK / 2, Length2 - RadiusZ / 2, 0);
                    }
                    else
                    {
                        modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 - DaufQ / 2 + XianKuanW, 0, LengthDa - KuanduK / 2, Length2 - RadiusZ / 2 - RuanYinCD / 2, 0);
                        modeldoc2.CreateLine2(LengthDa + KuanduK / 2, Length2 - DaufQ / 2 + XianKuanW, 0, LengthDa + KuanduK / 2, Length2 - RadiusZ / 2 - RuanYinCD / 2, 0);
                    }
                    layerName = "图层3";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    // Solid web: one hatch for the whole lower half, Line27 to Line52 and Arc5 to
                    // Arc8. With holes, only the lower rim region is hatched.
                    if (RuanYinCD == 0) {
                        modeldoc2.Extension.SelectByID2("Line27", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                        for (int i = 28; i <= 42; i++)
                        {
                            modeldoc2.Extension.SelectByID2("Line" + i.ToString(), "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        }
                        modeldoc2.Extension.SelectByID2("Arc5", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        modeldoc2.Extension.SelectByID2("Arc6", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        for (int i = 43; i <= 52; i++)
                        {
                            modeldoc2.Extension.SelectByID2("Line" + i.ToString(), "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        }
                        modeldoc2.Extension.SelectByID2("Arc7", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        modeldoc2.Extension.SelectByID2("Arc8", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        modeldoc2.InsertHatchedFace();
                    }
                    else {
                        modeldoc2.Extension.SelectByID2("Line43", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                        for (int i = 44; i <= 52; i++)
                        {
                            modeldoc2.Extension.SelectByID2("Line" + i.ToString(), "SKETCHSEGMENT", 0, 0, 0, true, 0, null,
                                (int)SolidWorks.Interop.swconst.swSelectOption_e.swSelectOptionDefault);
                        }
                        modeldoc2.Extension.SelectByID2("Arc7", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        modeldoc2.Extension.SelectByID2("Arc8", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        modeldoc2.InsertHatchedFace();
                    }
                    layerName = "图层1";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    // Tooth tip outline at the tip diameter, with 45° corner chamfers of
                    // ZhouSquare (module/2 mm; module 4 gives 2 mm). The outline runs down the
                    // face-width edges to the hub diameter. It is drawn unhatched, so the tooth
                    // zone shows as plain outline. These become Line53 to Line57, and the top tip
                    // line Line53 carries the Da dimension and the tolerance frame.
                    modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 + ZhouSquare, Length2 + G.Da / 2, 0, LengthDa + KuanduQ / 2 - ZhouSquare, Length2 + G.Da / 2, 0);
                    modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 + ZhouSquare, Length2 + G.Da / 2, 0, LengthDa - KuanduQ / 2, Length2 + G.Da / 2 - ZhouSquare, 0);
                    modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 - ZhouSquare, Length2 + G.Da / 2, 0, LengthDa + KuanduQ / 2, Length2 + G.Da / 2 - ZhouSquare, 0);
                    modeldoc2.CreateLine2(LengthDa - KuanduQ / 2, Length2 + G.Da / 2 - ZhouSquare, 0, LengthDa - KuanduQ / 2, Length2 + DaufS / 2, 0);
                    modeldoc2.CreateLine2(LengthDa + KuanduQ / 2, Length2 + G.Da / 2 - ZhouSquare, 0, LengthDa + KuanduQ / 2, Length2 + DaufS / 2, 0);
                    modeldoc2.ClearSelection2(true);

                    // Full-length web faces between the rim and hub fillets are drawn over the
                    // hatched regions. With holes they span the gap where the hole interrupts the
                    // hatched outline.
                    modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 + DaufQ / 2 - XianKuanW, 0, LengthDa - KuanduK / 2, Length2 + DaufS / 2 + XianKuanW, 0);
                    modeldoc2.ClearSelection2(true);
                    modeldoc2.CreateLine2(LengthDa + KuanduK / 2, Length2 + DaufQ / 2 - XianKuanW, 0, LengthDa + KuanduK / 2, Length2 + DaufS / 2 + XianKuanW, 0);
                    modeldoc2.ClearSelection2(true);
                    // Hub ends: ±DaoJiaoll/2, or with customStructure B/2 plus the front or back shaft length.
                    double hubL = customStructure ? LengthDa - KuanduQ / 2 - zhengzhou : LengthDa - DaoJiaoll / 2, hubR = customStructure ? LengthDa + KuanduQ / 2 + fanzhou : LengthDa + DaoJiaoll / 2;
                    // Hub end faces across the bore (Line60 and Line62), plus the inner lines at
                    // one chamfer in from each end. The L dimension measures between Line60 and
                    // Line62.
                    modeldoc2.CreateLine2(hubL, Length2 + RadiusK1 / 2 + RadiusS, 0, hubL, Length2 - RadiusK1 / 2 - RadiusS, 0);
                    modeldoc2.CreateLine2(hubL + RadiusS, Length2 + RadiusK1 / 2, 0, hubL + RadiusS, Length2 - RadiusK1 / 2, 0);
                    modeldoc2.CreateLine2(hubR, Length2 + RadiusK1 / 2 + RadiusS, 0, hubR, Length2 - RadiusK1 / 2 - RadiusS, 0);
                    modeldoc2.CreateLine2(hubR - RadiusS, Length2 + RadiusK1 / 2, 0, hubR - RadiusS, Length2 - RadiusK1 / 2, 0);
                    // Lines at the rim chamfer offsets run from the rim inner diameter to the hub
                    // diameter. The lower half repeats this. The lower face-width edges become
                    // Line66 and Line67 (the B dimension), and the lower tip line becomes Line70.
                    modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 + RadiusS, Length2 + DaufQ / 2, 0, LengthDa - KuanduQ / 2 + RadiusS, Length2 + DaufS / 2, 0);
                    modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 - RadiusS, Length2 + DaufQ / 2, 0, LengthDa + KuanduQ / 2 - RadiusS, Length2 + DaufS / 2, 0);
                    modeldoc2.ClearSelection2(true);
                    modeldoc2.CreateLine2(LengthDa - KuanduQ / 2, Length2 - DaufS / 2, 0, LengthDa - KuanduQ / 2, Length2 - G.Da / 2 + ZhouSquare, 0);
                    modeldoc2.CreateLine2(LengthDa + KuanduQ / 2, Length2 - DaufS / 2, 0, LengthDa + KuanduQ / 2, Length2 - G.Da / 2 + ZhouSquare, 0);
                    modeldoc2.CreateLine2(LengthDa - KuanduQ / 2, Length2 - G.Da / 2 + ZhouSquare, 0, LengthDa - KuanduQ / 2 + ZhouSquare, Length2 - G.Da / 2, 0);
                    modeldoc2.CreateLine2(LengthDa + KuanduQ / 2, Length2 - G.Da / 2 + ZhouSquare, 0, LengthDa + KuanduQ / 2 - ZhouSquare, Length2 - G.Da / 2, 0);
                    modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 + ZhouSquare, Length2 - G.Da / 2, 0, LengthDa + KuanduQ / 2 - ZhouSquare, Length2 - G.Da / 2, 0);
                    modeldoc2.ClearSelection2(true);
                    modeldoc2.CreateLine2(LengthDa - KuanduK / 2, Length2 - DaufS / 2 - XianKuanW, 0, LengthDa - KuanduK / 2, Length2 - DaufQ / 2 + XianKuanW, 0);
                    modeldoc2.ClearSelection2(true);
                    modeldoc2.CreateLine2(LengthDa + KuanduK / 2, Length2 - DaufS / 2 - XianKuanW, 0, LengthDa + KuanduK / 2, Length2 - DaufQ / 2 + XianKuanW, 0);
                    modeldoc2.ClearSelection2(true);
                    modeldoc2.CreateLine2(LengthDa - KuanduQ / 2 + RadiusS, Length2 - DaufQ / 2, 0, LengthDa - KuanduQ / 2 + RadiusS, Length2 - DaufS / 2, 0);
                    modeldoc2.CreateLine2(LengthDa + KuanduQ / 2 - RadiusS, Length2 - DaufQ / 2, 0, LengthDa + KuanduQ / 2 - RadiusS, Length2 - DaufS / 2, 0);
                    modeldoc2.ClearSelection2(true);
                    layerName = "图层3";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    // Centre lines: the axis, the pitch line (G.Dn) on each side, and the web hole
                    // centres. Each extends 1 mm past the outline: the axis past the hub ends, the
                    // others past the shaft lengths zhengzhou and fanzhou.
                    modeldoc2.CreateCenterLineVB(hubL - 0.001, Length2, 0, hubR + 0.001, Length2, 0);
                    // Counted in creation order, these five centre lines become Line75 to Line79.
                    // The hole-circle lines (Line78 and Line79) are the pair the D0 dimension
                    // selects. They extend by the shaft lengths even without customStructure,
                    // where those lengths are not part of the hub.
                    modeldoc2.CreateCenterLineVB(LengthDa - KuanduQ / 2 - zhengzhou - 0.001, Length2 + G.Dn / 2, 0, LengthDa + KuanduQ / 2 + fanzhou + 0.001, Length2 + G.Dn / 2, 0);
                    modeldoc2.CreateCenterLineVB(LengthDa - KuanduQ / 2 - zhengzhou - 0.001, Length2 - G.Dn / 2, 0, LengthDa + KuanduQ / 2 + fanzhou + 0.001, Length2 - G.Dn / 2, 0);
                    modeldoc2.CreateCenterLineVB(LengthDa - KuanduQ / 2 - zhengzhou - 0.001, Length2 + RadiusZ / 2, 0, LengthDa + KuanduQ / 2 + fanzhou + 0.001, Length2 + RadiusZ / 2, 0);
                    modeldoc2.CreateCenterLineVB(LengthDa - KuanduQ / 2 - zhengzhou - 0.001, Length2 - RadiusZ / 2, 0, LengthDa + KuanduQ / 2 + fanzhou + 0.001, Length2 - RadiusZ / 2, 0);
                    modeldoc2.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null,
                            (int)SolidWorks.Interop.swconst.swSelectOption_e.swSelectOptionDefault);
                    layerName = "图层1";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    // The second view shares the first view's scale. Its sketch restarts segment
                    // naming, so names such as Line1, Arc1 and Spline1 below refer to this view
                    // only.
                    SolidWorks.Interop.sldworks.View view2 = swDraw.CreateViewport3(ViewX2, ViewY2, 0, 0);
                    view2.ScaleDecimal = RuanYinAngle;
                    swDraw.ActivateView(view2.Name);
                    double[,] returnResult ;
                    GearDefinition profile = new GearDefinition();
                     // GetPoints returns flank points for one tooth side in rows 0 onward. Row 100
                     // holds the point count in column 0, which limits the spline loop and picks
                     // the trim points.
                     returnResult = profile.GetPoints(G, swApp.RevisionNumber());
                    short returnA = Convert.ToInt16(returnResult[100, 0]);
                    double returnB = returnResult[100, 1];
                    if (modeldoc2 == null) return;
                    SolidWorks.Interop.sldworks.SketchSegment sketchSegment;
                    // A construction line from the centre up to the tip diameter. It becomes Line1
                    // in this view, serves as the mirror axis for the flank, and is deleted once
                    // the teeth are copied.
                    sketchSegment = modeldoc2.CreateLine2(Length3, LengthDr, 0, Length3, LengthDr + G.Da / 2, 0);
                    sketchSegment.ConstructionGeometry = true;
                    modeldoc2.ClearSelection();

                    // SketchSpline takes the number of points still to come, so the last call
                    // passes 0 and ends the spline. Example: returnA = 3 sends points 0 to 3 with
                    // counts 3, 2, 1, 0. The points are offset from the gear centre at (Length3,
                    // LengthDr).
                    for (int i = 0; i <= returnA; i++)
                    {
                        modeldoc2.SketchSpline(returnA - i, Length3 + returnResult[i, 0], LengthDr + returnResult[i, 1], 0);
                    }
                    // An arc about the gear centre joins the first flank point to its mirror image
                    // across the vertical axis, closing the tooth space at the bottom.
                    modeldoc2.CreateArcVB(Length3, LengthDr, 0, Length3 + returnResult[0, 0], LengthDr + returnResult[0, 1], 0, Length3 - returnResult[0, 0], LengthDr + returnResult[0, 1], 0, 1);
                    SolidWorks.Interop.sldworks.SelectionMgr selectionMgr = modeldoc2.SelectionManager;
                    modeldoc2.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    // The spline handles are hidden on the new spline. The same is repeated for
                    // both splines after trimming.
                    SolidWorks.Interop.sldworks.SketchSpline sketchSpline = (SolidWorks.Interop.sldworks.SketchSpline)selectionMgr.GetSelectedObject6(1, 0);
                    sketchSpline.ShowSplineHandles = false;
                    modeldoc2.ClearSelection();
                    modeldoc2.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    // Mirroring Spline1 about Line1 creates the opposite flank, Spline2.
                    modeldoc2.SketchMirror();
                    modeldoc2.ClearSelection();
                    // The full tip circle is drawn, and each spline is then trimmed at the point
                    // next to its last, on the mirrored side, cutting the flank ends where they
                    // meet the tip circle.
                    modeldoc2.CreateCircle2(Length3, LengthDr, 0, Length3, LengthDr + G.Da / 2, 0);
                    modeldoc2.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.SketchManager.SketchTrim((int)SolidWorks.Interop.swconst.swSketchTrimChoice_e.swSketchTrimClosest, Length3 - returnResult[returnA - 1, 0], LengthDr + returnResult[returnA - 1, 1], 0);
                    modeldoc2.SetPickMode();
                    modeldoc2.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.SketchManager.SketchTrim((int)SolidWorks.Interop.swconst.swSketchTrimChoice_e.swSketchTrimClosest, Length3 + returnResult[returnA - 1, 0], LengthDr + returnResult[returnA - 1, 1], 0);
                    modeldoc2.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    sketchSpline = (SolidWorks.Interop.sldworks.SketchSpline)selectionMgr.GetSelectedObject6(1, 0);
                    sketchSpline.ShowSplineHandles = false;
                    modeldoc2.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    sketchSpline = (SolidWorks.Interop.sldworks.SketchSpline)selectionMgr.GetSelectedObject6(1, 0);
                    sketchSpline.ShowSplineHandles = false;
                    modeldoc2.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    modeldoc2.Extension.SelectByID2("Arc1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    // One tooth (both flanks and the bottom arc) is copied twice about the gear
                    // centre, by plus one pitch and then by minus one pitch. With the first copy's
                    // two instances this shows five teeth. Example: z = 30 gives a pitch of 2π/30
                    // = 12°. The centre (0, 0) is the gear centre because Length3 and LengthDr
                    // were zeroed.
                    modeldoc2.Extension.RotateOrCopy(true, 2, true, 0, 0, 0, 0, 0, 1, Math.PI * 2 / (double)G.z);
                    modeldoc2.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.Extension.SelectByID2("Spline2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    modeldoc2.Extension.SelectByID2("Arc1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    modeldoc2.Extension.RotateOrCopy(true, 2, true, 0, 0, 0, 0, 0, 1, -(Math.PI * 2 / (double)G.z));
                    // Length21 and LengthD211 are a point on the tip circle two pitches left of
                    // vertical. Example: z = 30 and Da = 0.2 give 24°, so x = −0.1 × sin 24° ≈
                    // −0.0407 and y = 0.1 × cos 24° ≈ 0.0914.
                    double ToothAngle = Math.PI * 2 / (double)G.z;
                    double Length21 = Length3 - ((G.Da / 2) * Math.Sin(ToothAngle * 2));
                    double LengthD211 = LengthDr + ((G.Da / 2) * Math.Cos(ToothAngle * 2));
                    modeldoc2.ClearSelection2(true);
                    modeldoc2.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.EditDelete();
                    modeldoc2.ClearSelection2(true);
                    modeldoc2.SetPickMode();
                    modeldoc2.Extension.SelectByID2("Arc2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    // The tip circle is cut into the tooth-top pieces by trimming at points on it
                    // at 0, ±1 and ±2 pitches. The trims target arc names produced by the copies
                    // (Arc2, Arc7, Arc9), so the rotate counts above must not change.
                    modeldoc2.SketchManager.SketchTrim((int)SolidWorks.Interop.swconst.swSketchTrimChoice_e.swSketchTrimClosest, Length3, LengthDr + G.Da / 2, 0);
                    modeldoc2.SetPickMode();
                    modeldoc2.Extension.SelectByID2("Arc2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.SketchManager.SketchTrim((int)SolidWorks.Interop.swconst.swSketchTrimChoice_e.swSketchTrimClosest, Length3 - ((G.Da / 2) * Math.Sin(ToothAngle)), LengthDr + ((G.Da / 2) * Math.Cos(ToothAngle)), 0);
                    modeldoc2.SetPickMode();
                    modeldoc2.Extension.SelectByID2("Arc7", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.SketchManager.SketchTrim((int)SolidWorks.Interop.swconst.swSketchTrimChoice_e.swSketchTrimClosest, Length3 + ((G.Da / 2) * Math.Sin(ToothAngle)), LengthDr + ((G.Da / 2) * Math.Cos(ToothAngle)), 0);
                    modeldoc2.SetPickMode();
                    modeldoc2.Extension.SelectByID2("Arc7", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.SketchManager.SketchTrim((int)SolidWorks.Interop.swconst.swSketchTrimChoice_e.swSketchTrimClosest, Length21, LengthD211, 0);
                    modeldoc2.SetPickMode();
                    modeldoc2.Extension.SelectByID2("Arc9", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.SketchManager.SketchTrim((int)SolidWorks.Interop.swconst.swSketchTrimChoice_e.swSketchTrimClosest, Length3 + ((G.Da / 2) * Math.Sin(ToothAngle * 2)), LengthDr + ((G.Da / 2) * Math.Cos(ToothAngle * 2)), 0);
                    modeldoc2.ClearSelection2(true);
                    modeldoc2.ClearSelection2(true);
                    layerName = "图层3";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    // Next come concentric circles about the gear centre. The pitch circle is
                    // drawn as construction geometry on layer 3, the root circle on layer 2, and
                    // on layer 1 the rim inner diameter and its chamfer circle, then the hub
                    // diameter and its chamfer circle. The hub chamfer circle is removed for a
                    // flush hub, matching the square corners in the section.
                    sketchSegment = modeldoc2.CreateCircleByRadius2(Length3, LengthDr, 0, G.Dn / 2);
                    sketchSegment.ConstructionGeometry = true;
                    modeldoc2.ClearSelection2(true);
                    layerName = "图层2";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    modeldoc2.CreateCircle(Length3, LengthDr, 0, Length3 + G.Df / 2, LengthDr, 0);
                    modeldoc2.ClearSelection2(true);
                    layerName = "图层1";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    modeldoc2.CreateCircle(Length3, LengthDr, 0, Length3 + DaufQ / 2, LengthDr, 0);
                    modeldoc2.ClearSelection2(true);
                    modeldoc2.CreateCircle(Length3, LengthDr, 0, Length3 + DaufQ / 2 + RadiusS, LengthDr, 0);
                    modeldoc2.ClearSelection2(true);
                    // The hole-centre circle, as construction geometry, is removed for a solid
                    // web, along with the single web-hole circle drawn further down.
                    sketchSegment = modeldoc2.CreateCircleByRadius2(Length3, LengthDr, 0, RadiusZ / 2);
                    sketchSegment.ConstructionGeometry = true;
                    if (RuanYinCD == 0)
                        modeldoc2.EditDelete();
                    modeldoc2.ClearSelection2(true);
                    modeldoc2.CreateCircle(Length3, LengthDr, 0, Length3 + DaufS / 2, LengthDr, 0);
                    modeldoc2.ClearSelection2(true);
                    modeldoc2.CreateCircle(Length3, LengthDr, 0, Length3 + DaufS / 2 - RadiusS, LengthDr, 0);
                    if (DaoJiaoll == KuanduQ)
                        modeldoc2.EditDelete();
                    modeldoc2.ClearSelection2(true);
                    // Bore and bore-chamfer circles, drawn last before the keyway so that the
                    // keyway trims can address them by name.
                    modeldoc2.CreateCircle(Length3, LengthDr, 0, Length3 + RadiusK1 / 2 + RadiusS, LengthDr, 0);
                    modeldoc2.ClearSelection2(true);
                    modeldoc2.CreateCircle(Length3, LengthDr, 0, Length3 + RadiusK1 / 2, LengthDr, 0);
                    modeldoc2.ClearSelection2(true);
                    modeldoc2.CreateCircle(Length3, LengthDr + RadiusZ / 2, 0, Length3 + RuanYinCD / 2, LengthDr + RadiusZ / 2, 0);
                    if (RuanYinCD == 0)
                        modeldoc2.EditDelete();
                    modeldoc2.ClearSelection2(true);
                    // Keyway: a top edge at bore radius plus keyDepth above the centre, and two
                    // sides from the centre height up to it, spaced by the key width. The top
                    // becomes Line2, and the sides become Line3 and Line4.
                    modeldoc2.CreateLine2(Length3 - RadiusK / 2, LengthDr + RadiusK1 / 2 + RadiusK2, 0, Length3 + RadiusK / 2, LengthDr + RadiusK1 / 2 + RadiusK2, 0);
                    modeldoc2.CreateLine2(Length3 + RadiusK / 2, LengthDr, 0, Length3 + RadiusK / 2, LengthDr + RadiusK1 / 2 + RadiusK2, 0);
                    modeldoc2.CreateLine2(Length3 - RadiusK / 2, LengthDr, 0, Length3 - RadiusK / 2, LengthDr + RadiusK1 / 2 + RadiusK2, 0);
                    modeldoc2.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.ClearSelection2(true);
                    modeldoc2.SetPickMode();
                    // The bore chamfer circle and the bore circle are cut at their top inside the
                    // keyway. The keyway sides are cut 1 mm above the centre, leaving only the
                    // part outside the bore.
                    modeldoc2.Extension.SelectByID2("Arc18", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.SketchManager.SketchTrim((int)SolidWorks.Interop.swconst.swSketchTrimChoice_e.swSketchTrimClosest, Length3, LengthDr + RadiusK1 / 2 + RadiusS, 0);
                    modeldoc2.SetPickMode();
                    modeldoc2.Extension.SelectByID2("Arc19", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.SketchManager.SketchTrim((int)SolidWorks.Interop.swconst.swSketchTrimChoice_e.swSketchTrimClosest, Length3, LengthDr + RadiusK1 / 2, 0);
                    modeldoc2.SetPickMode();
                    modeldoc2.Extension.SelectByID2("Line3", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.SketchManager.SketchTrim((int)SolidWorks.Interop.swconst.swSketchTrimChoice_e.swSketchTrimClosest, Length3 - RadiusK / 2, LengthDr + 0.001, 0);
                    modeldoc2.SetPickMode();
                    modeldoc2.Extension.SelectByID2("Line4", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.SketchManager.SketchTrim((int)SolidWorks.Interop.swconst.swSketchTrimChoice_e.swSketchTrimClosest, Length3 + RadiusK / 2, LengthDr + 0.001, 0);
                    layerName = "图层2";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    //添加辅助线
                    modeldoc2.CreateCenterLineVB(Length3 - G.Da / 2 - 0.001, LengthDr, 0, Length3 + G.Da / 2 + 0.001, LengthDr, 0);
                    modeldoc2.Extension.SelectByID2("图纸1", "SHEET", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.CreateCenterLineVB(Length3, LengthDr - G.Da / 2 - 0.001, 0, Length3, LengthDr + G.Da / 2 + 0.001, 0);
                    modeldoc2.CreateCenterLineVB(Length3, LengthDr + RadiusZ / 2 - RuanYinCD / 2 - 0.001, 0, Length3, LengthDr + RadiusZ / 2 + RuanYinCD / 2 + 0.001, 0);
                    if (RuanYinCD == 0)
                        modeldoc2.EditDelete();
                    // A centre line from the gear centre down to the bottom of the bore; its end
                    // point is the Point14 the h dimension selects. Length3 is 0 here, so the end
                    // y is −RadiusK1/2.
                    modeldoc2.CreateCenterLineVB(0, 0, 0, 0, Length3 - RadiusK1 / 2, 0);
                    layerName = "图层1";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    // A solid web has no hole circle to pattern.
                    if (RuanYinCD == 0) { }//锻造齿轮
                    else {
                        // Arc20 is the web hole and Line7 is its centre line. They are patterned
                        // around the axis from 270° (4.712 rad): 6 copies at 60° without customStructure, or
                        // geshu copies evenly spaced with customStructure.
                        modeldoc2.Extension.SelectByID2("Arc20", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                        modeldoc2.Extension.SelectByID2("Line7", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        if (!customStructure)
                        {
                            // Pattern arguments: the radius, the start angle 270°, the count, the
                            // spacing, and true to delete the seed instances. Example: geshu 8
                            // gives 8 holes at 2π/8 = 45°. Without customStructure it is always 6
                            // holes 60° apart.
                            modeldoc2.CreateCircularSketchStepAndRepeat(RadiusZ / 2, 4.712388980385, 6, 1.047197551197, true, "");
                        }
                        else
                        {
                            modeldoc2.CreateCircularSketchStepAndRepeat(RadiusZ / 2, 4.712388980385, (int)geshu, (Math.PI * 2 / (int)geshu), true, "");
                        }
                        
                        modeldoc2.ClearSelection2(true);
                    }
                    layerName = "图层3";
                    FormatLayer = swDraw.SetCurrentLayer(layerName);
                    // Turning this preference off stops AddDimension2 from prompting for a value
                    // on every dimension. It is switched back on near the end.
                    swApp.SetUserPreferenceToggle((int)SolidWorks.Interop.swconst.swUserPreferenceToggle_e.swInputDimValOnCreate, false); //输入标注
                    swDraw.ActivateView(view.Name);
                    // Each dimension picks two segments by name and sets its text position from
                    // the sheet constants. PlaceAnnotation then adjusts the text near that point
                    // by LengthDn. The Name given to each dimension ties it to its symbol in the
                    // table.
                    modeldoc2.Extension.SelectByID2("Line53", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.Extension.SelectByID2("Line70", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    // Da: between Line53 and Line70, the top and bottom tip lines. The
                    // "<MOD-DIAM>" prefix adds the diameter sign.
                    object dimensionObject = modeldoc2.AddDimension2(LengthH, LengthC, 0);
                    modeldoc2.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
                    SolidWorks.Interop.sldworks.DisplayDimension displayDimension = (SolidWorks.Interop.sldworks.DisplayDimension)dimensionObject;
                    SolidWorks.Interop.sldworks.Annotation annotation = displayDimension.GetAnnotation();
                    PlaceAnnotation(annotation, LengthH, LengthC, 0, LengthDn);
                    
                    modeldoc2.Extension.SelectByID2("D1@草图1@工程图3.SLDDRW", "DIMENSION", 0, 0, 0, false, 0, null, 0);
                    SolidWorks.Interop.sldworks.Dimension dimension = displayDimension.GetDimension();
                    dimension.Name = "Da";
                    modeldoc2.ClearSelection2(true);
                    if (RuanYinCD == 0) { }//锻造齿轮
                    else {
                        // D0 (Line78 to Line79) is the hole-circle diameter, and d0 (Line10 to
                        // Line25) is the hole diameter between its outer and inner edges in the
                        // upper half. Both exist only with holes, because for a solid web those
                        // closing lines were deleted.
                        modeldoc2.Extension.SelectByID2("Line78", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                        modeldoc2.Extension.SelectByID2("Line79", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        displayDimension = (SolidWorks.Interop.sldworks.DisplayDimension)modeldoc2.AddDimension2(LengthB, LengthL, 0);
                        modeldoc2.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
                        annotation = displayDimension.GetAnnotation();
                        PlaceAnnotation(annotation, LengthB, LengthL, 0, LengthDn);
                        dimension = displayDimension.GetDimension();
                        dimension.Name = "D0";
                        modeldoc2.Extension.SelectByID2("Line10", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                        modeldoc2.Extension.SelectByID2("Line25", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        displayDimension = (SolidWorks.Interop.sldworks.DisplayDimension)modeldoc2.AddDimension2(LengthD11, LengthRa2, 0);
                        modeldoc2.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 0, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
                        annotation = displayDimension.GetAnnotation();
                        PlaceAnnotation(annotation, LengthD11, LengthRa2, 0, LengthDn);
                        dimension = displayDimension.GetDimension();
                        dimension.Name = "d0";
                    }
                    // D1 is the hub diameter (upper and lower hub lines, Line16 and Line32), D2 is
                    // the rim inner diameter (Line7 and Line46), and D is the bore (Line26 and
                    // Line41). Each uses the diameter prefix.
                    modeldoc2.Extension.SelectByID2("Line16", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.Extension.SelectByID2("Line32", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    displayDimension = (SolidWorks.Interop.sldworks.DisplayDimension)modeldoc2.AddDimension2(LengthB7, LengthB1, 0);
                    modeldoc2.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
                    annotation = displayDimension.GetAnnotation();
                    PlaceAnnotation(annotation, LengthB7, LengthB1, 0, LengthDn);
                    dimension = displayDimension.GetDimension();
                    dimension.Name = "D1";
                    modeldoc2.Extension.SelectByID2("Line7", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.Extension.SelectByID2("Line46", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    displayDimension = (SolidWorks.Interop.sldworks.DisplayDimension)modeldoc2.AddDimension2(LengthRa5, LengthB8, 0);
                    modeldoc2.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
                    annotation = displayDimension.GetAnnotation();
                    PlaceAnnotation(annotation, LengthRa5, LengthB8, 0, LengthDn);
                    dimension = displayDimension.GetDimension();
                    dimension.Name = "D2";
                    modeldoc2.Extension.SelectByID2("Line26", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.Extension.SelectByID2("Line41", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    displayDimension = (SolidWorks.Interop.sldworks.DisplayDimension)modeldoc2.AddDimension2(LengthRa4, LengthB2, 0);
                    modeldoc2.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 0, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
                    annotation = displayDimension.GetAnnotation();
                    PlaceAnnotation(annotation, LengthRa4, LengthB2, 0, LengthDn);
                    dimension = displayDimension.GetDimension();
                    dimension.Name = "D";
                    // δ is the rim allowance DaoJiao, measured between the lower rim inner edge
                    // and the lower root edge.
                    modeldoc2.Extension.SelectByID2("Line46", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.Extension.SelectByID2("Line50", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    displayDimension = (SolidWorks.Interop.sldworks.DisplayDimension)modeldoc2.AddDimension2(LengthRa3, LengthD21, 0);
                    modeldoc2.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 0, false, 7, 7, "", "", true, "", "", false);
                    annotation = displayDimension.GetAnnotation();
                    PlaceAnnotation(annotation, LengthRa3, LengthD21, 0, LengthDn);
                    dimension = displayDimension.GetDimension();
                    dimension.Name = "δ";
                    // L, the hub length, is dimensioned only when the hub differs from the face
                    // width. A flush hub would give the same value as B.
                    if (DaoJiaoll == KuanduQ) { }//可转齿轮
                    else {
                        modeldoc2.Extension.SelectByID2("Line60", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                        modeldoc2.Extension.SelectByID2("Line62", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                        displayDimension = (SolidWorks.Interop.sldworks.DisplayDimension)modeldoc2.AddDimension2(A2, A3, 0);
                        modeldoc2.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "", "", true, "", "", false);
                        annotation = displayDimension.GetAnnotation();
                        PlaceAnnotation(annotation, A2, A3, 0, LengthDn);
                        dimension = displayDimension.GetDimension();
                        dimension.Name = "L";
                    }
                    // B is the face width between the lower face-width edges. C, below, is the web
                    // thickness between the two lower web faces; it is set with the older
                    // EditDimensionProperties, so it gets no prefix.
                    modeldoc2.Extension.SelectByID2("Line66", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.Extension.SelectByID2("Line67", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    displayDimension = (SolidWorks.Interop.sldworks.DisplayDimension)modeldoc2.AddDimension2(A5, LengthRa, 0);
                    modeldoc2.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "", "", true, "", "", false);
                    annotation = displayDimension.GetAnnotation();
                    PlaceAnnotation(annotation, A5, LengthRa, 0, LengthDn);
                    dimension = displayDimension.GetDimension();
                    dimension.Name = "B";
                    modeldoc2.Extension.SelectByID2("Line51", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.Extension.SelectByID2("Line52", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    displayDimension = (SolidWorks.Interop.sldworks.DisplayDimension)modeldoc2.AddDimension2(A4, LengthC5, 0);
                    modeldoc2.EditDimensionProperties(0, 0, 0, "", "", true, 0, 0, false, 7, 7);
                    annotation = displayDimension.GetAnnotation();
                    PlaceAnnotation(annotation, A4, LengthC5, 0, LengthDn);
                    dimension = displayDimension.GetDimension();
                    dimension.Name = "C";

                    //可转齿轮标注
                    swDraw.ActivateView(view2.Name);
                    // These dimensions go on the front view. h measures from the keyway top to the
                    // bottom of the bore, b is the keyway width between the two side lines, and Dn
                    // is named from the arc selected last, with the diameter prefix.
                    modeldoc2.Extension.SelectByID2("Line2", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.Extension.SelectByID2("Point14", "SKETCHPOINT", 0, -RadiusK1 / 2, 0, true, 0, null, 0);
                    displayDimension = (SolidWorks.Interop.sldworks.DisplayDimension)modeldoc2.AddDimension2(LengthDa5, LengthD20, 0);
                    modeldoc2.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 0, false, 7, 7, "", "", true, "", "", false);
                    annotation = displayDimension.GetAnnotation();
                    PlaceAnnotation(annotation, LengthDa5, LengthD20, 0, LengthDn);
                    dimension = displayDimension.GetDimension();
                    dimension.Name = "h";
                    modeldoc2.Extension.SelectByID2("Line3", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
                    modeldoc2.Extension.SelectByID2("Line4", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    displayDimension = (SolidWorks.Interop.sldworks.DisplayDimension)modeldoc2.AddDimension2(LengthDn5, LengthD30, 0);
                    modeldoc2.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 0, false, 7, 7, "", "", true, "", "", false);
                    annotation = displayDimension.GetAnnotation();
                    PlaceAnnotation(annotation, LengthDn5, LengthD30, 0, LengthDn);
                    dimension = displayDimension.GetDimension();
                    dimension.Name = "b";
                    modeldoc2.Extension.SelectByID2("Arc11", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
                    displayDimension = (SolidWorks.Interop.sldworks.DisplayDimension)modeldoc2.AddDimension2(LengthD, LengthD22, 0);
                    modeldoc2.EditDimensionProperties2(0, 0, 0, "", "", true, 0, 1, false, 7, 7, "<MOD-DIAM>", "", true, "", "", false);
                    annotation = displayDimension.GetAnnotation();
                    PlaceAnnotation(annotation, LengthD, LengthD22, 0, LengthDn);
                    dimension = displayDimension.GetDimension();
                    dimension.Name = "Dn";

                    swDraw.ActivateView(view.Name);
                    // A 1.6 surface finish symbol goes on the right face-width edge, turned 270°,
                    // and a 3.2 symbol on the bottom tip line, turned 180°. Each is placed through
                    // PlaceAnnotation at the sheet constants.
                    modeldoc2.Extension.SelectByID2("Line67", "SKETCHSEGMENT", 0, LengthB5, 0, false, 0, null, 0);   //标注符号
                    SolidWorks.Interop.sldworks.SFSymbol symbol = modeldoc2.Extension.InsertSurfaceFinishSymbol3(1, 0, 0, LengthB5, 0, 0, 1, "", "", "", "", "", "1.6", "");
                    symbol.SetAngle(Math.PI + (Math.PI / 2));
                    annotation = symbol.GetAnnotation();
                    PlaceAnnotation(annotation, 0, LengthB5, 0, LengthDn);
                    modeldoc2.Extension.SelectByID2("Line70", "SKETCHSEGMENT", RuanYinJinLin, 0, 0, false, 0, null, 0);
                    symbol = modeldoc2.Extension.InsertSurfaceFinishSymbol3(1, 0, 0.17, 0, 0, 0, 1, "", "", "", "", "", "3.2", "");
                    symbol.SetAngle(Math.PI);
                    annotation = symbol.GetAnnotation();
                    PlaceAnnotation(annotation, RuanYinJinLin, 0, 0, LengthDn);
                    // A tolerance frame of 0.01 to datum A is attached to the top tip line. It is
                    // configured only when InsertGtol returns an object.
                    modeldoc2.Extension.SelectByID2("Line53", "SKETCHSEGMENT", A1Width, LengthRa1, 0, false, 0, null, 0);
                    SolidWorks.Interop.sldworks.Gtol gtol = modeldoc2.InsertGtol();
                    if (gtol != null)
                    {
                        gtol.SetPosition(A1Width, LengthRa1, 0);
                        gtol.SetFrameSymbols2(1, "<IGTOL-SRUN>", false, "", false, "", "", "", "");
                        gtol.SetFrameValues(1, "0.01", "", "A", "", "");
                        gtol.SetFrameSymbols2(2, "", false, "", false, "", "", "", "");
                        gtol.SetFrameValues(2, "", "", "", "", "");
                        gtol.SetPTZHeight("", false);
                        gtol.SetCompositeFrame(false);
                        gtol.SetBetweenTwoPoints(false, "", "");
                        annotation = gtol.GetAnnotation();
                        PlaceAnnotation(annotation, A1Width, LengthRa1, 0, LengthDn, true);
                    }
                    swDraw.ActivateSheet("图纸1");
                    // The sheet's table receives the gear together with the sheet constants and
                    // the final view scale.
                    WriteDataTable(G, A9, A8, RuanYinAngle, A7, A6);
                    modeldoc2.ClearSelection2(true);
                    modeldoc2.WindowRedraw();
                    // The dimension-input preference turned off earlier is restored before the
                    // document is zoomed to fit.
                    swApp.SetUserPreferenceToggle((int)SolidWorks.Interop.swconst.swUserPreferenceToggle_e.swInputDimValOnCreate, true); //输入标注
                    modeldoc2.ViewZoomtofit2();//视图大小调节
                }
            }
	}

    }
}
