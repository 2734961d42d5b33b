// Transmission / Gear: geometry, shifts, tolerances and loads of the gear pair
using System;
using System.Linq;
using GearDesign.cal;
using Xunit;

namespace GearDesign.Tests
{
    public class EngineTests
    {
        /// <summary>
        /// The settings are applied to a default pair, and then CalT recalculates everything from
        /// them.
        /// </summary>
        static Transmission Pair(Action<Transmission> set)
        {
            var t = new Transmission();
            set(t);
            t.CalT();
            return t;
        }

        [Fact]
        public void ExternalSpurPairHasTheTextbookDimensions()
        {
            var t = new Transmission();   // z 20/40, m 2, αn 20°, ha* 1, c* 0.25
            // Diameters are held in metres, so they are scaled by 1000. d = mz = 40, da = m(z+2) =
            // 44, df = m(z−2.5) = 35, db = d·cos 20° ≈ 37.5877 and a = m(z1+z2)/2 = 60.
            Assert.Equal(40, t.G1.Dn * 1000, 6);
            Assert.Equal(44, t.G1.Da * 1000, 6);
            Assert.Equal(35, t.G1.Df * 1000, 6);
            Assert.Equal(37.5877, t.G1.Db * 1000, 4);
            Assert.Equal(60, t.Aw, 6);
            Assert.Equal(60, t.Ag, 6);
            Assert.Equal(3, t.G1.k);
            Assert.Equal(15.3209, t.G1.W, 4);
            Assert.Equal(5, t.G2.k);
            Assert.Equal(27.6896, t.G2.W, 4);
            Assert.Equal(1.635, t.Ea, 3);
        }

        [Fact]
        public void InternalPairTakesXAsDifferenceAndHasTheRingsRootOutsideItsTip()
        {
            // For an internal pair X is X2 − X1, so X 0.3 with X1 0.2 gives X2 0.5. The reference
            // distance is m(z2 − z1)/2 = 2×40/2 = 40.
            var t = Pair(p => { p.Type = false; p.Z2 = 60; p.X = 0.3; p.X1 = 0.2; });
            Assert.Equal(0.5, t.X2, 6);
            Assert.Equal(t.X, t.X2 - t.X1, 6);
            Assert.Equal(40, t.Ag, 6);
            Assert.True(t.Aw > t.Ag);
            Assert.True(t.Df2 > t.Da2);
            Assert.Equal(t.Df2, t.G2.Da, 9);   // the ring's outer circle is its root
            Assert.Equal(t.Da2, t.G2.Df, 9);
            Assert.True(t.Da1 > t.Df1);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void HelicalPairReachesTheGivenCentreDistance(bool xorB)
        {
            // CalType 1 fixes Aw at 61. With b_XorB true, B stays 10 and X is solved; with it
            // false, X stays 0.3 and B is solved.
            var t = Pair(p => { p.CalType = 1; p.Aw = 61; p.B = 10; p.X = 0.3; p.b_XorB = xorB; });
            Assert.Equal(61, t.Aw, 6);
            if (xorB) Assert.Equal(10, t.B); else Assert.Equal(0.3, t.X);
            var check = Pair(p => { p.B = t.B; p.X = t.X; });   // CalType 3: Aw follows from z, m, β, X
            // Feeding the solved B and X into a default-type pair must give back 61 to three
            // decimals.
            Assert.Equal(61, check.Aw, 3);
        }

        [Fact]
        public void EachShiftRuleSplitsOneXItsOwnWay()
        {
            // With X 0.5 and X1 0.1, rule 1 keeps the typed X1 and rule 2 halves X. Rule 3 splits
            // X by tooth count: 0.5×40/60 ≈ 0.3333. Rule 4 balances Xc1 against Xc2 to one decimal
            // and rule 5 takes Xa1. All five X1 values differ.
            var r = Enumerable.Range(1, 5).Select(k => Pair(p => { p.X = 0.5; p.X1 = 0.1; p.xType = (byte)k; })).ToArray();
            Assert.All(r, t => Assert.Equal(0.5, t.X1 + t.X2, 6));
            Assert.Equal(5, r.Select(t => t.X1).Distinct().Count());
            Assert.Equal(0.1, r[0].X1);
            Assert.Equal(0.25, r[1].X1);
            Assert.Equal(0.5 * 40 / 60, r[2].X1, 4);
            Assert.Equal(r[3].Xc1, r[3].Xc2, 1);
            Assert.Equal(r[4].Xa1, r[4].X1);
        }

        [Fact]
        public void CalXTrueSumsTheShiftsAndCalXFalseSplitsX()
        {
            var t = new Transmission();
            t.X1 = 0.2; t.X2 = 0.3;
            // CalX(true) sums X1 + X2 into X and leaves Aw above 60.5. CalX(false) with xType 2
            // then splits the same X equally and keeps that Aw.
            t.CalX(true);
            Assert.Equal(0.5, t.X, 6);
            Assert.Equal(0.2, t.X1);
            double aw = t.Aw;
            Assert.True(aw > 60.5);
            t.xType = 2;
            t.CalX(false);
            Assert.Equal(0.5, t.X, 6);
            Assert.Equal(0.25, t.X1);
            Assert.Equal(0.25, t.X2);
            Assert.Equal(aw, t.Aw, 9);
        }

        [Fact]
        public void OneGradeUpMultipliesTheToleranceByRootTwo()
        {
            // These are sFp for grades 6, 7 and 8 at d 40 mm and m 2. Each grade step is about √2:
            // 29·√2 ≈ 41.01, within the 1.21 allowance.
            var fp = new[] { 6, 7, 8 }.Select(q => Convert.ToDouble(Pair(p => p.T1 = (short)q).G1.sFp)).ToArray();
            Assert.Equal(new double[] { 20, 29, 41 }, fp);   // GB/T 10095.1, 20 < d ≤ 50, 0.5 ≤ m ≤ 2
            Assert.InRange(fp[2] - fp[1] * Math.Sqrt(2), -1.21, 1.21);
            // The step ratio of Tol between successive grades from 3 to 12 must stay between 1.3
            // and 1.53.
            for (short q = 3; q < 12; q++)
                Assert.InRange(Gear.Tol(7.3, (short)(q + 1)) / Gear.Tol(7.3, q), 1.3, 1.53);
        }

        [Fact]
        public void EachLoadModeFillsTheMissingValue()
        {
            var t = new Transmission();
            // The default mode takes P1 10 at N1 1450, so Mk1 = 9550·10/1450 and Ft = 2000·Mk1/40.
            // N2 is halved by the 20:40 pair, and P2 is 9.8.
            t.CalLoad();
            Assert.Equal(9550 * 10 / 1450.0, t.Mk1, 4);
            Assert.Equal(2000 * t.Mk1 / 40, t.Ft, 3);
            Assert.Equal(725, t.N2, 6);
            Assert.Equal(9.8, t.P2, 4);
            // Mode 2 derives power: P1 = Mk1·N1/9550. Mode 3 derives speed: N1 = 9550×10/100 =
            // 955.
            t.LoadType = 2; t.Mk1 = 100; t.N1 = 1000;
            t.CalLoad();
            Assert.Equal(100 * 1000 / 9550.0, t.P1, 4);
            t.LoadType = 3; t.P1 = 10;
            t.CalLoad();
            Assert.Equal(955, t.N1, 4);
        }
    }
}
