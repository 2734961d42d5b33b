/*
 * Event handlers for a gear-pair design form. Each input control parses its text into a field of
 * the shared Trans object; on a parse failure most handlers show the exception message through
 * StringOperate.Alert and write the stored value back. Many handlers then call CalculateParameter
 * or UpdateLoads to refresh derived results. btnCalculate_Click runs the full recalculation (CalT,
 * CalX, geometry, dimensions, tolerance display, loads). The two generate buttons run that
 * recalculation first, then build a part through ModelGear and InputExcel. Text-changed handlers
 * compare the parsed value with the stored one before writing, which keeps handlers that write
 * into each other's boxes from recalculating endlessly.
 */
using System;
using System.Windows.Forms;
using MD_SW_ConnectSW;
using Microsoft.Win32;
using SolidWorks.Interop.sldworks;

namespace Interop.Office.Core
{
	partial class GearExpertForm
	{
		#region  窗体活动事件
		/// <summary>
		/// The value is stored only while the box is enabled and non-empty. Bad text puts the
		/// stored Trans.Aw back into the box.
		/// </summary>
		private void cmbAw_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			if ((cmbAw.Enabled) & (cmbAw.Text != ""))
			{
			    try  {
			        Trans.Aw = Convert.ToDouble(cmbAw.Text);
			    }
			    catch (Exception ex) {
			        StringOperate.Alert(ex.Message);
			        cmbAw.Text = Trans.Aw.ToString();
			    }
			}
		}

		private void cmbHa_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The KeyUp handler ignores its arguments, so nulls are fine. Calling it first stores
			// the selected value before CalculateParameter reads it.
			cmbHa_KeyUp(null, null);
			CalculateParameter();
		}

		private void cmbHa_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Empty text leaves Trans.Hc unchanged, so clearing the box does not raise the
				// alert.
				if (cmbHa.Text != "")
				{
					Trans.Hc = Convert.ToDouble(cmbHa.Text);
				}
			}
			catch (Exception ex)
			{
				StringOperate.Alert(ex.Message);
				cmbHa.Text = Trans.Hc.ToString();
			}
		}

		private void cmbC_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// There is no empty-text check here, so clearing the box shows the alert and
				// restores the stored Trans.C.
				Trans.C = Convert.ToDouble(cmbC.Text);
			}
			catch (Exception ex)
			{
				StringOperate.Alert(ex.Message);
				cmbC.Text = Convert.ToString(Trans.C);
			}

		}

		private void cmbC_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			Trans.C = Convert.ToDouble(cmbC.Text);
			CalculateParameter();

		}
		private void btnCalPfP_Click(object sender, System.EventArgs e)
		{
			// CalPfp fills pfp on the first gear. The result is only displayed here; Trans.Pfp is
			// set when the fillet box's own handlers run.
			Trans.G1.CalPfp();
			cmbFillet.Text = Convert.ToString(Trans.G1.pfp);
		}

		private void cmbFillet_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{

				Trans.Pfp = Convert.ToDouble(cmbFillet.Text);


			}
			catch (Exception ex)
			{
				StringOperate.Alert(ex.Message);
				cmbFillet.Text = Convert.ToString(Trans.Pfp);
			}
		}

		private void cmbFillet_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Trans.Pfp = Convert.ToDouble(cmbFillet.Text);
			CalculateParameter();
		}

		/// <summary>
		/// The shift-coefficient boxes feed each other. A change to X1 recalculates with
		/// CalX(false) and writes X2; X2 recalculates with CalX(true) and writes the total X. Parse
		/// errors are swallowed without an alert, so intermediate text such as "-" is tolerated.
		/// </summary>
		private void txtX1_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (Trans.X1 != Convert.ToDouble(txtX1.Text))
				{
					Trans.X1 = Convert.ToDouble(txtX1.Text);
					Trans.CalX(false);
					txtX2.Text = Trans.X2.ToString();
				}
			}
			catch
			{
			}
		}

		private void txtX2_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (Trans.X2 != Convert.ToDouble(txtX2.Text))
				{
					Trans.X2 = Convert.ToDouble(txtX2.Text);
					Trans.CalX(true);
					txtX.Text = Trans.X.ToString();
				}
			}
			catch
			{
			}

		}

		private void txtX_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Changing the total writes both X1 and X2. The inequality tests in their handlers
				// stop further recalculation when the written text parses to the stored value.
				if (Convert.ToDouble(txtX.Text) != Trans.X)
				{
					Trans.X = Convert.ToDouble(txtX.Text);
					Trans.CalX(false);
					txtX1.Text = Convert.ToString(Trans.X1);
					txtX2.Text = Convert.ToString(Trans.X2);
				}
			}
			catch
			{
			}

		}

		private void txtB1_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (Convert.ToDouble(txtB1.Text) != Trans.B1)
				{
					Trans.B1 = Convert.ToDouble(txtB1.Text);
				}
			}
			catch (Exception ex)
			{
				StringOperate.Alert(ex.Message);
				txtB1.Text = Trans.B1.ToString();

			}
			// CalculateParameter runs even after a failed parse, using the restored width. Writing
			// the box in the catch also re-enters this handler.
			CalculateParameter();

		}

		private void txtB2_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (Convert.ToDouble(txtB2.Text) != Trans.B2)
				{
					Trans.B2 = Convert.ToDouble(txtB2.Text);
				}
			}
			catch (Exception ex)
			{
				StringOperate.Alert(ex.Message);
				txtB2.Text = Trans.B2.ToString();

			}
			CalculateParameter();

		}


		private void tabTolerances_Click(object sender, System.EventArgs e)
		{

			// Shows the tolerance values stored in Trans. btnCalculate_Click also calls this with
			// null arguments.
			cmbGear1T1.Text = Trans.T1.ToString();
			cmbGear1T2.Text = Trans.T2.ToString();
			cmbGear1T3.Text = Trans.T3.ToString();
			txtFpt1.Text = Trans.G1.sFpt;
			txtFpt2.Text = Trans.G2.sFpt;
			txtFp1.Text = Trans.G1.sFp;
			txtFp2.Text = Trans.G2.sFp;
			// Fb, fx and fy are shown as one value for the pair: the smaller of the two gears'
			// values, rounded to 3 decimals. For example, 0.0213 and 0.0187 display as 0.019.
			double Fb1 = Convert.ToDouble(Trans.G1.sFb);
			double Fb2 = Convert.ToDouble(Trans.G2.sFb);
			double fx1 = Convert.ToDouble(Trans.G1.sfx);
			double fx2 = Convert.ToDouble(Trans.G2.sfx);
			double fy1 = Convert.ToDouble(Trans.G1.sfy);
			double fy2 = Convert.ToDouble(Trans.G2.sfy);
			txtFb.Text = Convert.ToString(Math.Round(Math.Min(Fb1, Fb2),3));
			txtfx.Text = Convert.ToString(Math.Round(Math.Min(fx1, fx2),3));
			txtfy.Text = Convert.ToString(Math.Round(Math.Min(fy1, fy2),3));
			txtFa1.Text = Trans.G1.sFa;
			txtFa2.Text = Trans.G2.sFa;
			txtFiw1.Text = Trans.G1.sfiw;
			txtFiw2.Text = Trans.G2.sfiw;
			txtffa1.Text = Trans.G1.sffa;
			txtffa2.Text = Trans.G2.sffa;
			txtFr1.Text = Trans.G1.sFr;
			txtFr2.Text = Trans.G2.sFr;
			txtFwwi1.Text = Trans.G1.sFwwi;
			txtFwwi2.Text = Trans.G2.sFwwi;
		}


		private void cmbGear1T1_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The comparison is done as text, so redisplaying the stored grade does not
				// rewrite it. Typed numbers are rounded to whole and cast to short, so 7.6 becomes
				// 8.
				if (Trans.T1.ToString() != cmbGear1T1.Text)
				{
					Trans.T1 = (short)Math.Round(Convert.ToDouble(cmbGear1T1.Text));
				}
			}
			catch (Exception ex)
			{
				StringOperate.Alert(ex.Message);
				cmbGear1T1.Text = Trans.T1.ToString();
			}
		}

		private void cmbGear1T2_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if ((Trans.T2).ToString() != cmbGear1T2.Text)
				{
					Trans.T2 = (short)Math.Round(Convert.ToDouble(cmbGear1T2.Text));
				}
			}
			catch (Exception ex)
			{
				StringOperate.Alert(ex.Message);
				cmbGear1T2.Text = Trans.T2.ToString();
			}
		}

		private void cmbGear1T3_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if ((Trans.T3).ToString() != cmbGear1T3.Text)
				{
					Trans.T3 = (short)Math.Round(Convert.ToDouble(cmbGear1T3.Text));
				}
			}
			catch (Exception ex)
			{
				StringOperate.Alert(ex.Message);
				cmbGear1T3.Text = Trans.T3.ToString();
			}
		}
		private void cmbJmin_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This handler gives both gears and Trans.Dd the same Jmin text.
			Trans.G1.Jmin = cmbJmin.Text;
			Trans.G2.Jmin = cmbJmin.Text;
			Trans.Dd = cmbJmin.Text;
		}

		private void cmbJmax_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Trans.G1.Jmax = cmbJmax.Text;
			Trans.G2.Jmax = cmbJmax.Text;
			Trans.Du = cmbJmax.Text;

		}

		/// <summary>
		/// Runs CalLoad and shows its results, then computes the value shown in txtNE. That value
		/// comes from the form's current control texts, mixed with gear data from Trans.
		/// </summary>
		private void UpdateLoads()
		{
			Trans.CalLoad();
			txtP1.Text = Convert.ToString(Trans.P1);
			txtP2.Text = Convert.ToString(Trans.P2);
			txtN1.Text = Convert.ToString(Trans.N1);
			txtN2.Text = Convert.ToString(Trans.N2);
			txtE.Text = Convert.ToString(Trans.E);
			txtMk1.Text = Convert.ToString(Trans.Mk1);
			txtMk2.Text = Convert.ToString(Trans.Mk2);
			txtFt.Text = Convert.ToString(Trans.Ft);
			txtFa.Text = Convert.ToString(Trans.Fx);
			txtFr.Text = Convert.ToString(Trans.Fr);
			txtFn.Text = Convert.ToString(Trans.Fn);
			txtV.Text = Convert.ToString(Trans.v);
			double teeth2, teeth1, tx1, tx2, alfa1, beta, calfa, nf;
			double tempa;
			// These reads come from the controls, so they must hold numbers. The width check below
			// returns only after the load results are already displayed.
			tx1 = Convert.ToDouble(txtX1.Text);
			tx2 = Convert.ToDouble(txtX2.Text);
			alfa1 = Convert.ToDouble(cmbA.Text);
			beta = Convert.ToDouble(cmbB.Text);
			beta = beta * Math.PI / 180;
			calfa = alfa1 * Math.PI / 180;
			if (txtB1.Text.Length == 0 || txtB2.Text.Length == 0)
			{
				return;
			}
			double shaftb;
			shaftb = Math.Min(Convert.ToDouble(txtB1.Text), Convert.ToDouble(txtB2.Text));
			alfa1 = Math.Atan(Math.Tan(calfa) / Math.Cos(beta));
			teeth1 = Convert.ToDouble(numZ1.Text);
			teeth2 = Convert.ToDouble(numZ2.Text);
			double Modulus;
			Modulus = Convert.ToDouble(cmbM.Text);
			double Ev;//重叠系数
			// Ev takes z·(tan Aat − tan Atw) for each gear over 2π. The two terms are added when
			// Trans.Type is true (internal per the comment below) and subtracted otherwise.
			if (Trans.Type)
				Ev = (teeth1 * (Math.Tan(Trans.G1.Aat) - Math.Tan(Trans.Atw)) + teeth2 * (Math.Tan(Trans.G2.Aat) - Math.Tan(Trans.Atw))) / (2 * Math.PI);
			else
				Ev = (teeth1 * (Math.Tan(Trans.G1.Aat) - Math.Tan(Trans.Atw)) - teeth2 * (Math.Tan(Trans.G2.Aat) - Math.Tan(Trans.Atw))) / (2 * Math.PI);
			double Zv1, Zv2, Zp, zx, kai, kai1, kai2;
			// Virtual tooth counts are z/cos³β; for example, z=20 with β=0 stays 20.
			Zv1 = teeth1 / Math.Pow(Math.Cos(beta), 3);
			Zv2 = teeth2 / Math.Pow(Math.Cos(beta), 3);
			// The two polynomials differ only in the sign of the 0.00193·x2 term.
			if (Trans.Type)
			{
				//内啮合齿轮副接触强度
				kai = (0.04723 + 0.15551 / Zv1 + 0.25791 / Zv2 - 0.00635 * tx1 - 0.11654 * tx1 / Zv1 - 0.00193 * tx2 - 0.24188 * tx2 / Zv2 + 0.00529 * tx1 * tx1 + 0.00182 * tx2 * tx2);
			}
			else
			{
				kai = (0.04723 + 0.15551 / Zv1 + 0.25791 / Zv2 - 0.00635 * tx1 - 0.11654 * tx1 / Zv1 + 0.00193 * tx2 - 0.24188 * tx2 / Zv2 + 0.00529 * tx1 * tx1 + 0.00182 * tx2 * tx2);
			}

			kai1 = 1 / kai;//齿形系数
			zx = 0.8;
			Zp = 1;
			// Correction for the pressure angle read from cmbA. At 20 it gives 0.975; at 25 it
			// gives 0.975·1.1 = 1.0725.
			double kaih = 0.975 * (1 - 0.02 * (20 - Convert.ToDouble(cmbA.Text)));
			kai2 = kai1 * zx * Zp * kaih * Math.Cos(beta);
			// tempa = (0.75·Ev + 0.25)·kai2; with Ev=1.6 this is 1.45·kai2.
			tempa = (0.75 * Ev + 0.25) * kai2;
			double mRed;
			// Both branches compute mRed the same way. For each gear, half the sum of tip and root
			// diameters (times 1000) is raised to the fourth power and scaled by that gear's face
			// width. It is then divided by the squared base radius and by the smaller width. mRed
			// is product over sum, so Ik1=Ik2=2 gives 1.
			if (Trans.Type)
			{
				//内啮合
				double d1, d2, I1;
				d1 = (Trans.Da1 + Trans.Df1) * 1000 / 2;
				d1 = Math.Pow(d1, 4);
				d2 = (Trans.Da2 + Trans.Df2) * 1000 / 2;
				d2 = Math.Pow(d2, 4);
				I1 = 24.504422698000386 * d1 * Convert.ToDouble(txtB1.Text) / 32 / (10 * 10 * 10 * 10 * 10 * 10);
				double I2b = 24.504422698000386 * d2 * Convert.ToDouble(txtB2.Text) / 32 / (10 * 10 * 10 * 10 * 10 * 10);
				//求中径
				double rb1Squared = Trans.G1.Db * 1000 / 2;
				rb1Squared = rb1Squared * rb1Squared;
				double rb2Squared = Trans.G2.Db * 1000 / 2;
				rb2Squared = rb2Squared * rb2Squared;
				double Ik1 = I1 / rb1Squared / shaftb;
				double Ik2 = I2b / rb2Squared / shaftb;
				mRed = Ik1 * Ik2 / (Ik1 + Ik2);
			}
			else
			{
				double d1, d2, I1;
				d1 = (Trans.Da1 + Trans.Df1) * 1000 / 2;
				d1 = Math.Pow(d1, 4);
				d2 = (Trans.Da2 + Trans.Df2) * 1000 / 2;
				d2 = Math.Pow(d2, 4);
				I1 = 24.504422698000386 * d1 * Convert.ToDouble(txtB1.Text) / 32 / (10 * 10 * 10 * 10 * 10 * 10);
				double I2b = 24.504422698000386 * d2 * Convert.ToDouble(txtB2.Text) / 32 / (10 * 10 * 10 * 10 * 10 * 10);
				//求中径
				double rb1Squared = Trans.G1.Db * 1000 / 2;
				rb1Squared = rb1Squared * rb1Squared;
				double rb2Squared = Trans.G2.Db * 1000 / 2;
				rb2Squared = rb2Squared * rb2Squared;
				double Ik1 = I1 / rb1Squared / shaftb;
				double Ik2 = I2b / rb2Squared / shaftb;
				mRed = Ik1 * Ik2 / (Ik1 + Ik2);
			}
			// nf = 30000·√(tempa/mRed)/π/z1. For example, tempa/mRed=1 and z1=20 gives about
			// 477.465. It is rounded to 3 decimals, so the second rounding to 4 changes nothing.
			nf = (30000 * Math.Sqrt((tempa / mRed))) / Math.PI / teeth1;
			tempa = Math.Round(nf, 3);
			txtNE.Text = Convert.ToString(Math.Round(tempa, 4));
		}

		/// <summary>
		/// 功率
		/// </summary>
		private void txtP1_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Only a real change triggers the recalculation. Writing the same value back from
				// UpdateLoads does not trigger it again.
				if (Convert.ToDouble(txtP1.Text) != Trans.P1)
				{
					Trans.P1 = Convert.ToDouble(txtP1.Text);
					UpdateLoads();
				}
			}
			catch (Exception ex)
			{
				StringOperate.Alert(ex.Message);
				txtP1.Text = Convert.ToString(Trans.P1);
			}
		}

		private void txtE_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (Convert.ToDouble(txtE.Text) != Trans.E)
				{
					Trans.E = Convert.ToSingle(txtE.Text);
					UpdateLoads();
				}
			}
			catch (Exception ex)
			{
				StringOperate.Alert(ex.Message);
				txtE.Text = Convert.ToString(Trans.E);
			}
		}

		private void txtN1_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (Convert.ToDouble(txtN1.Text) != Trans.N1)
				{
					Trans.N1 = Convert.ToDouble(txtN1.Text);
					UpdateLoads();
				}
			}
			catch (Exception ex)
			{
				StringOperate.Alert(ex.Message);
				txtN1.Text = Convert.ToString(Trans.N1);
			}
		}

		private void txtMk1_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (Convert.ToDouble(txtMk1.Text) != Trans.Mk1)
				{
					Trans.Mk1 = Convert.ToDouble(txtMk1.Text);
					UpdateLoads();
				}
			}
			catch (Exception ex)
			{
				StringOperate.Alert(ex.Message);
				txtMk1.Text = Convert.ToString(Trans.Mk1);
			}
		}



		private void btnStrength_Click(object sender, System.EventArgs e)
		{
			// The strength form receives the same Trans object and is shown modeless, centred on
			// screen.
			StrengthForm form = new StrengthForm(Trans);
			form.StartPosition = FormStartPosition.CenterScreen;
			form.Show();

		}

		/// <summary>
		/// Order matters: CalT and CalX update Trans before geometry, dimensions, tolerances and
		/// loads are redisplayed from it.
		/// </summary>
		internal void btnCalculate_Click(object sender, System.EventArgs e)
		{
			//计算参数
			Trans.CalT();
			Trans.CalX(false);
			UpdateGeometry();	//发生变化
			// A Popup-styled btnGear2 means the second gear is selected, so its dimensions are
			// shown; otherwise the first gear's are.
			if (btnGear2.FlatStyle == FlatStyle.Popup)
				UpdateDimensions(Trans.G2);
			else UpdateDimensions(Trans.G1);
			tabTolerances_Click(null, null);
			UpdateLoads();

		}

		#endregion
		#region 创建齿轮

		/// <summary>
		/// 生成齿轮
		/// </summary>
		internal void btnOK1_Click(object sender, System.EventArgs e)
		{

			// Recalculates first so the model is built from the current inputs.
			btnCalculate_Click(null, null);

			swApp = ConnectSW.iSwApp;
			// Without a SolidWorks connection, or when ModelGear rejects the gear, nothing is generated
			// and no message is shown.
			if (swApp == null) return;
			// Without a SolidWorks connection, or when ModelGear returns false, generation stops
			// here with no message.
			bool f = ModelGear(Trans.G1);
			if (!f) return;
			button1.Enabled = true;
			// The file name is _GearTitle with a leading backslash and a .sldprt extension. It is
			// passed to InputExcel together with true.
			var name = "\\" + _GearTitle + ".sldprt";
			InputExcel(Trans.G1, true, name);
			MessageBox.Show("生成完成！");
		}

		/// <summary>
		/// 生成大齿轮
		/// </summary>
		internal void btnOK2_Click(object sender, System.EventArgs e)
		{
			btnCalculate_Click(null, null);
			swApp = ConnectSW.iSwApp;
			if (swApp == null) return;
			bool s = ModelGear(Trans.G2);
			if (!s) return;
			// button2 is enabled only for a non-internal pair. Unlike the first gear, no
			// completion message is shown.
			if (RadioInternal.Checked == false)
			{
				button2.Enabled = true;
			}
			var name = "\\" + _GearTitle + ".sldprt";
			InputExcel(Trans.G2, true, name);
		}

		#endregion

	}
}
