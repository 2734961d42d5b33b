// 单个齿轮: 几何尺寸、测量尺寸与 GB/T 10095 公差 (长度 Da…Sc 为 m, W/Hcn/Hch/Mt/m/Dm/MD 为 mm)
using System;
using Interop.Office.Core;

namespace GearDesign.cal
{
    internal class Gear
    {
        internal int z, k;
        internal double x, m, Mt, Zv, Da, Df, Dn, Db, Width, Ha, Hf, P, Pt, Ptb, Sw, Sc, W, Hcn, Hch, Dm, MD;
        internal double alf, alf_t, beta, Aat, pfp;
        internal bool bDirRight, Ring, m_bReCalDm = true;
        internal short T1, T2, T3;
        internal string Jmin, Jmax, sFpt, sFp, sFa, sffa, sFb, sFr, sfiw, sFwwi, sfx, sfy;
        /// <summary>
        /// This is the clearance coefficient, copied from Transmission.C by Cal and read by CalPfp.
        /// </summary>
        double c;

        static readonly double[] Ld = { 5, 20, 50, 125, 280, 560, 1000, 1600, 2500, 4000, 6000, 8000, 10000 },
            Lm = { 0.5, 2, 3.5, 6, 10, 16, 25, 40, 70 }, Lm2 = { 0.2, 0.5, 0.8, 1, 1.5, 2.5, 4, 6, 10 },
            Lb = { 4, 10, 20, 40, 80, 160, 250, 400, 650, 1000 };

        /// <summary>
        /// The involute function inv a = tan a − a, with angles in radians.
        /// </summary>
        internal static double Inv(double a) => Math.Tan(a) - a;

        // 牛顿迭代: 初值在根右侧 (tan a0 − a0 ≥ v), 凸增函数单调收敛
        internal static double InvInv(double v)
        {
            // Starting at atan(v + π/2) gives tan a0 − a0 > v because a0 < π/2; Newton steps using
            // the derivative tan² a then walk down to the root, stopping after 100 steps or once a
            // step falls under 1e−13.
            double a = Math.Atan(v + Math.PI / 2), d = 1;
            for (int n = 0; n < 100 && Math.Abs(d) > 1e-13; n++) { d = (Inv(a) - v) / Math.Pow(Math.Tan(a), 2); a -= d; }
            return a;
        }

        // sg = 1 外齿轮, -1 内齿圈; da、df 为真实齿顶圆与齿根圆 (mm); ga 啮合线长度 gα (mm)
        internal void Cal(Transmission t, double zz, double xx, int sg, double da, double df, double b, double ga, bool right)
        {
            double M = t.M, an = t.A * Math.PI / 180, bt = t.B * Math.PI / 180, mt = M / Math.Cos(bt);
            double at = Math.Atan(Math.Tan(an) / Math.Cos(bt)), bb = Math.Atan(Math.Tan(bt) * Math.Cos(at));
            double d = mt * zz, db = d * Math.Cos(at), inv = Inv(at), tn = 2 * xx * Math.Tan(an);
            double zv = zz / (Math.Pow(Math.Cos(bb), 2) * Math.Cos(bt));
            z = (int)zz; x = xx; m = M; Mt = mt; alf = an; alf_t = at; beta = bt; bDirRight = right; Ring = sg < 0; c = t.C;
            // Da is always the larger circle, so on a ring it holds the root circle; all lengths
            // here become metres.
            Dn = d / 1000; Db = db / 1000; Da = Math.Max(da, df) / 1000; Df = Math.Min(da, df) / 1000; Width = b / 1000;
            // sg flips the differences so that both heights come out positive for a ring.
            Ha = sg * (da - d) / 2000; Hf = sg * (d - df) / 2000;
            P = Math.PI * M / 1000; Pt = Math.PI * mt / 1000; Ptb = Pt * Math.Cos(at);
            Aat = Math.Acos(db / da);
            Zv = Math.Round(zv, 4);
            double psi = (Math.PI / 2 + sg * tn) / zv;
            Sw = zv * M * Math.Sin(psi) / 1000;
            Hcn = Ha * 1000 + sg * zv * M / 2 * (1 - Math.Cos(psi));
            Sc = M * (Math.PI / 2 * Math.Pow(Math.Cos(an), 2) + sg * xx * Math.Sin(2 * an)) / 1000;
            Hch = Ha * 1000 - Sc * 1000 / 2 * Math.Tan(an);   // 固定弦齿高
            // 跨齿数: 测点在 d + 2xm 圆上
            double rx = d / 2 + xx * M, wx = 2 * Math.Sqrt(rx * rx - db * db / 4) * Math.Cos(bb);
            // The span count is rounded to the nearest integer and clamped to 1…z − 1.
            k = (int)Math.Max(1, Math.Min(z - 1, Math.Round(wx / (Math.PI * M * Math.Cos(an)) - (sg * tn + zz * inv) / Math.PI + 0.5)));
            W = Math.Round(M * Math.Cos(an) * ((k - 0.5) * Math.PI + zz * inv) + sg * tn * M * Math.Cos(an), 4);
            // When m_bReCalDm is false, a ball diameter already set in Dm is kept.
            if (m_bReCalDm) Dm = Math.Round((sg > 0 ? 1.68 : 1.44) * M, 3);
            double dM = db / Math.Cos(InvInv(inv + sg * (Dm / (zz * M * Math.Cos(an)) - Math.PI / (2 * zz)) + tn / zz));
            // With odd z the two balls are not diametrically opposite, hence the cos(π/2z) factor;
            // sg adds the ball diameter for an external gear and subtracts it inside a ring.
            MD = (z % 2 == 0 ? dM : dM * Math.Cos(Math.PI / (2 * zz))) + sg * Dm;
            // GB/T 10095.1/.2: 5 级公式, 区间几何平均值, 每级 ×√2
            T1 = t.T1; T2 = t.T2; T3 = t.T3; Jmin = t.Dd; Jmax = t.Du;
            // Each size is replaced by the geometric mean of its interval: d = 40 mm falls in
            // 20…50, so GM gives √1000 ≈ 31.6 and sd is its square root, about 5.62.
            double sd = Math.Sqrt(GM(d, Ld)), mn = GM(M, Lm), m2 = GM(M, Lm2), sb = Math.Sqrt(GM(b, Lb));
            sFpt = Tol(0.3 * (mn + 0.4 * sd) + 4, T2).ToString();
            sFp = Tol(0.3 * mn + 1.25 * sd + 7, T1).ToString();
            sFa = Tol(3.2 * Math.Sqrt(mn) + 0.22 * sd + 0.7, T2).ToString();
            sffa = Tol(2.5 * Math.Sqrt(mn) + 0.17 * sd + 0.5, T2).ToString();
            sFr = Tol(0.24 * mn + sd + 5.6, T1).ToString();
            sfiw = Tol(3.2 * m2 + 1.01 * sd + 6.4, T1).ToString();
            sFwwi = Tol(2.96 * m2 + 0.01 * sd + 0.8, T2).ToString();
            double fb = Tol(0.1 * sd + 0.63 * sb + 4.2, T3);
            sFb = sfx = fb.ToString(); sfy = (fb / 2).ToString();
            // These ranges are static, and every Cal overwrites them, so the gear computed last
            // decides.
            EvaluationRanges.Profile = 0.92 * ga;
            EvaluationRanges.Helix = b - 2 * Math.Min(0.05 * b, M);
        }

        internal void CalPfp()
        {
            pfp = Math.Round(c / (1 - Math.Sin(alf)), 4);
        }

        static double GM(double v, double[] L)
        {
            int n = 1;
            while (n < L.Length - 1 && v > L[n]) n++;
            // Values below L[1] use the first interval, and values above the last bound use the
            // last one.
            return Math.Sqrt(L[n - 1] * L[n]);
        }

        // 圆整: >10 µm 取整, 5~10 µm 取 0.5, <5 µm 取 0.1
        internal static double Tol(double v5, short q)
        {
            // The grade 5 value is scaled by √2 per grade: 5.2 µm at grade 7 becomes 10.4 and
            // rounds to 10.
            double v = v5 * Math.Pow(2, 0.5 * (q - 5));
            return v > 10 ? Math.Round(v, MidpointRounding.AwayFromZero) : v >= 5 ? Math.Round(v * 2, MidpointRounding.AwayFromZero) / 2 : Math.Round(v, 1, MidpointRounding.AwayFromZero);
        }
    }
}
