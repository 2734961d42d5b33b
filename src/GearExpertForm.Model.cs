// Models a gear of the pair as a part in the CAD program.
using System;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace Interop.Office.Core
{
    internal partial class GearExpertForm
    {
        /// <summary>
        /// 生成齿轮零件：以齿顶圆为坯，按齿廓点切出一个齿槽，再环形阵列 z 个
        /// </summary>
        private bool ModelGear(Gear G)
        {
            _GearTitle = StringOperate.Big5Convert("齿轮" + G.z + "×" + Trans.M);
            int titleId = 0;
            while (!GetTitleRepetition(++titleId)) { }

            ModelDoc2 swModel = (ModelDoc2)AllData.NewDoc(false, false, AllData.StartUpPath + "\\gear\\Gear.prtdot", swApp);
            if (swModel == null) return false;
            swModel.SetTitle2(_GearTitle);

            // The blank: tip and root circles and the face width drive the template's sketch and extrusion.
            ((Dimension)swModel.Parameter("Da@草图1")).SetSystemValue2(G.Da, (int)swInConfigurationOpts_e.swThisConfiguration);
            ((Dimension)swModel.Parameter("Df@草图1")).SetSystemValue2(G.Df, (int)swInConfigurationOpts_e.swThisConfiguration);
            ((Dimension)swModel.Parameter("B@拉伸1")).SetSystemValue2(G.Width, (int)swInConfigurationOpts_e.swThisConfiguration);

            // One tooth space: the flank, its mirror about Line1, the root arc and an arc past the tip.
            double[,] P = new GearDefinition().GetPoints(G, swApp.RevisionNumber());
            int J = Convert.ToInt16(P[100, 0]);
            swModel.Extension.SelectByID2(StringOperate.CEN("前视基准面"), "PLANE", 0, 0, 0, false, 0, null, 0);
            swModel.SketchManager.InsertSketch(true);
            SketchSegment line = (SketchSegment)swModel.CreateLine2(0, 0, 0, 0, Math.Max(G.Da, G.Df), 0);
            line.ConstructionGeometry = true;
            for (int i = 0; i <= J; i++)
                swModel.SketchSpline(J - i, P[i, 0], P[i, 1], 0);
            swModel.CreateArcVB(0, 0, 0, P[0, 0], P[0, 1], 0, -P[0, 0], P[0, 1], 0, 1);
            swModel.CreateArcVB(0, 0, 0, P[J, 0], P[J, 1], 0, -P[J, 0], P[J, 1], 0, 1);
            swModel.Extension.SelectByID2("Spline1", "SKETCHSEGMENT", 0, 0, 0, false, 0, null, 0);
            swModel.Extension.SelectByID2("Line1", "SKETCHSEGMENT", 0, 0, 0, true, 0, null, 0);
            swModel.SketchMirror();
            swModel.SketchManager.InsertSketch(true);
            Feature cut = swModel.FeatureManager.FeatureCut4(true, false, false, (int)swEndConditions_e.swEndCondThroughAll, 0, G.Width, 0,
                false, false, false, false, 0, 0, false, false, false, false, false, true, true, true, true, false, 0, 0, false, false);
            if (cut == null) return false;

            // z teeth: the space patterned about the gear axis.
            swModel.ClearSelection2(true);
            swModel.Extension.SelectByID2(StringOperate.CEN("基准轴1"), "AXIS", 0, 0, 0, false, 1, null, 0);
            swModel.Extension.SelectByID2(cut.Name, "BODYFEATURE", 0, 0, 0, true, 4, null, 0);
            swModel.FeatureManager.FeatureCircularPattern4((int)G.z, 2 * Math.PI, false, "NULL", false, true, false);
            swModel.EditRebuild3();
            swModel.ShowNamedView2(StringOperate.CEN("*等轴测"), 7);
            return true;
        }
    }
}
