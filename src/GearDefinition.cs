// The materials of the pair's two gears and the tooth profile points the drawings and models sketch.
using System;

namespace Interop.Office.Core
{
    internal class Material
    {
        internal short Row;      // row of the material list
        internal double Hlimt;   // σHlim, MPa
        internal double Flimt;   // σFlim, MPa
    }

    internal class GearDefinition
    {
        internal static Material gMat1 = new Material();
        internal static Material gMat2 = new Material();

        // Rows 0…J: the flank on the +x side of the tooth space centred on +y, relative to the gear
        // centre in metres, from the root circle (row 0) to two rows past the tip circle.
        // [100,0] = J, [100,1] = the angle of row 0 from +y. The profile does not depend on the
        // CAD revision.
        internal double[,] GetPoints(Gear G, string revision)
        {
            const int J = 40;
            double[,] P = new double[101, 2];
            // On the ring Da holds the root (outer) circle and Df the tip circle.
            bool inner = G.Ring;
            double rb = G.Db / 2, rf = (inner ? G.Da : G.Df) / 2, ra = (inner ? G.Df : G.Da) / 2;
            // Half the tooth thickness angle (external) or half the space angle (internal) on the pitch circle.
            double half = Math.PI / (2 * G.z) + 2 * G.x * Math.Tan(G.alf) / G.z + Gear.Inv(G.alf_t);
            double step = (ra - rf) / (J - 2);
            for (int i = 0; i <= J; i++)
            {
                double r = rf + step * i;
                double a = r > rb ? Gear.Inv(Math.Acos(rb / r)) : 0;
                double theta = inner ? half - a : Math.PI / G.z - half + a;
                P[i, 0] = r * Math.Sin(theta);
                P[i, 1] = r * Math.Cos(theta);
            }
            P[100, 0] = J;
            P[100, 1] = Math.Atan2(P[0, 0], P[0, 1]);
            return P;
        }
    }
}
