// 渐开线圆柱齿轮副: 中心距、变位、螺旋角、几何 (ISO 21771 / GB/T 3374) 与载荷
using System;

namespace GearDesign.cal
{
    internal class Transmission
    {
        internal double M = 2, i = 2, Z1 = 20, Z2 = 40, A = 20, B = 0, Aw = 60, Hc = 1, C = 0.25, Pfp = 0.38;
        internal double X, X1, X2, B1 = 25, B2 = 20, P1 = 10, N1 = 1450, Mk1, Ka = 1, Kv = 1.1;
        internal float E = 0.98f;
        internal bool Dir = true, Type = true, b_WorU = true, b_XorB = true, bPlanet, ConsMade;
        internal byte CalType = 3, xType = 1, LoadType = 1;
        internal short T1 = 7, T2 = 7, T3 = 7, Cons, ConsFace, KaFlag, KaValue;
        internal string Dd = "F", Du = "L";
        internal double ia, iDe, Ea, Eb, Er, Fd1, Fd2, Xa1, Xa2, Xb1, Xb2, Xc1, Xc2, Ag, Atw, Awt, Bb, Dw1, Dw2,
            Da1, Df1, Da2, Df2, Ha1, Ha2, Hf1, Hf2, P2, N2, Mk2, Ft, Fx, Fr, Fn, v;
        internal Gear G1 = new Gear(), G2 = new Gear();
        double an, bt, mt, at, atw, dy;

        /// <summary>
        /// Geometry comes first because CalLoad reads G1.Dn, which Geo fills through G1.Cal.
        /// </summary>
        internal Transmission()
        {
            CalT();
            CalLoad();
        }

        /// <summary>
        /// s is +1 for an external pair and −1 for an internal one, and zs = Z2 ± Z1 to match.
        /// </summary>
        int s => Type ? 1 : -1;
        double zs => Z2 + s * Z1;
        static double R4(double v) => Math.Round(v, 4);

        // CalType 1: z、m 不变, Aw 给定; 2: Aw、m 给定, z 由 i 定; 3: z、m、X 给定, Aw 随之
        internal void CalT()
        {
            if (CalType == 2)
            {
                // Tooth counts come from the centre distance: Aw = 60, B = 0, M = 2 and i = 2 for
                // an external pair give Z1 = 120/6 = 20 and Z2 = 40.
                Z1 = Math.Round(2 * Aw * Math.Cos(B * Math.PI / 180) / (M * (i + s)));
                Z2 = Math.Round(Z1 * i);
            }
            if (CalType != 3 && b_XorB)
            {
                Base(B);
                // The total shift comes from inv αtw − inv αt, where Base sets αtw from the given
                // Aw.
                X = R4((Gear.Inv(atw) - Gear.Inv(at)) * zs / (2 * Math.Tan(an)));
            }
            CalX(false);
        }

        // true: X 由 X1、X2 求得; false: X 按 xType 分配给 X1、X2
        internal void CalX(bool parts)
        {
            // X is the sum of the shifts for an external pair and their difference for an internal
            // one.
            if (parts) X = R4(Type ? X1 + X2 : X2 - X1);
            if (CalType == 3 || parts && b_XorB) Aw = AwOf(B);
            else if (!b_XorB)
            {
                // Bisection on the helix angle over 0…45° keeps lo where AwOf falls short of Aw;
                // 50 halvings leave a bracket far below the 4-decimal rounding.
                double lo = 0, hi = 45;
                for (int n = 0; n < 50; n++) { double mid = (lo + hi) / 2; if (AwOf(mid) < Aw) lo = mid; else hi = mid; }
                B = R4(lo);
            }
            // AwOf calls Base with trial angles, so the base values are rebuilt for the final B
            // before use.
            Base(B);
            if (!parts)
            {
                double x1 = X1;
                // xType 2 splits X evenly, 3 splits it in proportion Z2/(Z1 + Z2), 5 uses Xmin(Z1)
                // and 4 balances sliding; any other value keeps the entered X1.
                if (xType == 2) x1 = s * X / 2;
                else if (xType == 3) x1 = s * X * Z2 / (Z1 + Z2);
                else if (xType == 5) x1 = Xmin(Z1);
                else if (xType == 4)
                {
                    // 等滑动率: 两轮齿根最大滑动率相等 (取两者较大者最小)
                    double best = double.MaxValue;
                    // The scan takes x1 from −1 to just below 1.5 in 0.001 steps, about 2500 Mesh
                    // calls, and keeps the x1 whose larger root sliding ratio is smallest.
                    for (double t = -1; t < 1.5; t += 0.001)
                    {
                        double[] r = Mesh(t, Type ? X - t : X + t);
                        if (Math.Max(r[0], r[1]) < best) { best = Math.Max(r[0], r[1]); x1 = t; }
                    }
                }
                X1 = R4(x1);
                X2 = R4(Type ? X - X1 : X + X1);
            }
            Geo();
        }

        double AwOf(double bd)
        {
            Base(bd);
            return mt * zs / 2 * Math.Cos(at) / Math.Cos(Gear.InvInv(Gear.Inv(at) + 2 * X * Math.Tan(an) / zs));
        }

        void Base(double bd)
        {
            an = A * Math.PI / 180; bt = bd * Math.PI / 180; mt = M / Math.Cos(bt);
            at = Math.Atan(Math.Tan(an) / Math.Cos(bt));
            double a = mt * zs / 2;
            atw = Math.Acos(a * Math.Cos(at) / Aw);
            // dy, the tip shortening, is computed only for an external pair, so internal pairs
            // keep full tips.
            dy = Type ? X - (Aw - a) / M : 0;
        }

        /// <summary>
        /// For example, z = 14, α = 20°, B = 0 and Hc = 1 give 1 − 14 × 0.117 / 2 ≈ 0.181.
        /// </summary>
        double Xmin(double z) => R4(Hc - z * Math.Pow(Math.Sin(at), 2) / (2 * Math.Cos(bt)));
        // 齿顶圆、齿根圆 (mm), sg = -1 为内齿圈
        double Tip(double z, double x, int sg) => mt * z + sg * 2 * M * (Hc + sg * x - dy);
        double Root(double z, double x, int sg) => mt * z - sg * 2 * M * (Hc + C - sg * x);

        // {轮1齿根最大滑动率, 轮2齿根最大滑动率, 啮合线长度 gα}
        double[] Mesh(double x1, double x2)
        {
            double rb1 = mt * Z1 * Math.Cos(at) / 2, rb2 = mt * Z2 * Math.Cos(at) / 2, L = Aw * Math.Sin(atw), u = Z2 / Z1;
            double ra1 = Tip(Z1, x1, 1) / 2, ra2 = Tip(Z2, x2, s) / 2;
            double p1 = Math.Sqrt(ra1 * ra1 - rb1 * rb1), p2 = Math.Sqrt(ra2 * ra2 - rb2 * rb2);
            // q1 and q2 are distances along the line of action from each base tangent point; a
            // non-positive one yields MaxValue so the equal-sliding scan never picks it, and the
            // third value is the contact length gα.
            double q1 = s * (L - p2), q2 = L - s * p1;
            return new[] { q1 > 0 ? Math.Abs(1 - p2 / (q1 * u)) : double.MaxValue,
                q2 > 0 ? Math.Abs(1 - p1 * u / q2) : double.MaxValue, p1 + s * (p2 - L) };
        }

        // 齿顶法向齿厚 san/mn
        double TipThick(Gear g, double da)
        {
            double d = mt * g.z, t = (Math.PI / 2 + (g.Ring ? -1 : 1) * 2 * g.x * Math.Tan(an)) / g.z;
            // The ring's involute terms swap sign; the result is turned into normal thickness
            // using the helix angle at da.
            double st = g.Ring ? da * (t - Gear.Inv(at) + Gear.Inv(g.Aat)) : da * (t + Gear.Inv(at) - Gear.Inv(g.Aat));
            return R4(st * Math.Cos(Math.Atan(Math.Tan(bt) * da / d)) / M);
        }

        void Geo()
        {
            double d1 = mt * Z1, u = Z2 / Z1;
            ia = R4(u); iDe = R4((u - i) / i * 100);
            Ag = mt * zs / 2; Atw = atw; Bb = Math.Atan(Math.Tan(bt) * Math.Cos(at));
            Awt = Math.Atan(Math.Tan(atw) * Math.Cos(Math.Atan(Math.Tan(Bb) / Math.Cos(atw))));
            Dw1 = 2 * Aw / (u + s); Dw2 = Dw1 * u;
            // When b_WorU is false the widths follow d1: d1 = 40.2 mm gives B2 = 41 and B1 = 46.
            if (!b_WorU) { B2 = Math.Ceiling(d1); B1 = B2 + 5; }
            Fd1 = R4(B1 / d1); Fd2 = R4(B2 / d1);
            double[] r = Mesh(X1, X2);
            Xc1 = R4(r[0]); Xc2 = R4(r[1]);
            // εα is gα over the transverse base pitch, and εβ uses the narrower face width.
            Ea = r[2] / (Math.PI * mt * Math.Cos(at)); Eb = Math.Min(B1, B2) * Math.Sin(bt) / (Math.PI * M); Er = Ea + Eb;
            Xa1 = Xmin(Z1); Xa2 = Xmin(Z2);
            double da1 = Tip(Z1, X1, 1), da2 = Tip(Z2, X2, s), df1 = Root(Z1, X1, 1), df2 = Root(Z2, X2, s);
            G1.Cal(this, Z1, X1, 1, da1, df1, B1, r[2], Dir);
            // The wheel's hand is opposite for an external pair and the same for a ring.
            G2.Cal(this, Z2, X2, s, da2, df2, B2, r[2], Type ? !Dir : Dir);
            Xb1 = TipThick(G1, da1); Xb2 = TipThick(G2, da2);
            Da1 = da1 / 1000; Df1 = df1 / 1000; Da2 = da2 / 1000; Df2 = df2 / 1000;
            Ha1 = G1.Ha * 1000; Hf1 = G1.Hf; Ha2 = G2.Ha * 1000; Hf2 = G2.Hf;
        }

        // LoadType 1: 转矩由 P1、n1; 2: 功率由 T1、n1; 3: 转速由 P1、T1 (kW, r/min, N·m)
        internal void CalLoad()
        {
            // 9550 turns kW and r/min into N·m: P1 = 10 and N1 = 1450 give Mk1 = 65.8621.
            if (LoadType == 1) Mk1 = R4(9550 * P1 / N1);
            else if (LoadType == 2) P1 = R4(Mk1 * N1 / 9550);
            else N1 = R4(9550 * P1 / Mk1);
            // With d1 in mm, 2000·T/d1 gives Ft in N, and v comes out in m/s.
            double d1 = G1.Dn * 1000, b = B * Math.PI / 180, a = A * Math.PI / 180, ft = 2000 * Mk1 / d1;
            // Output power is P1 scaled by the efficiency E.
            N2 = R4(N1 * Z1 / Z2); P2 = R4(P1 * E); Mk2 = R4(9550 * P2 / N2);
            Ft = R4(ft); Fx = R4(ft * Math.Tan(b)); Fr = R4(ft * Math.Tan(a) / Math.Cos(b));
            Fn = R4(ft / (Math.Cos(a) * Math.Cos(b))); v = R4(Math.PI * d1 * N1 / 60000);
        }
    }
}
