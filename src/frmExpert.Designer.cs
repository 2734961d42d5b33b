using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using Interop.Office.Core;
using CheckEnvironment;

namespace Interop.Office.Core
{
 partial class frmExpert : System.Windows.Forms.Form
 {
  SolidWorks.Interop.sldworks.TextFormat TextFormat1
  {
   get
   {
    if (swApp.ActiveDoc != null) return (SolidWorks.Interop.sldworks.TextFormat)((ModelDoc2)swApp.ActiveDoc).GetUserPreferenceTextFormat((int)swUserPreferenceTextFormatting_e.swDetailingNoteTextFormat);
    else return null;
   }
  }

  private void checkAnnotation(SolidWorks.Interop.sldworks.Annotation Annotation1, double x, double y, double z, double ziti, bool bLeader)
  {
   if (Annotation1 != null)
   {
    SolidWorks.Interop.sldworks.TextFormat TextFormat1 = null;

    if (bLeader)
     Annotation1.SetLeader2(true, (int)swLeaderSide_e.swLS_SMART, true, true, true, false);
    else
     Annotation1.SetLeader2(false, (int)swLeaderSide_e.swLS_SMART, true, false, false, false);
    Annotation1.SetPosition(x, y, z);
    Annotation1.SetTextFormat(0, true, TextFormat1);
    TextFormat1 = this.TextFormat1;
    TextFormat1.TypeFaceName = "仿宋_GB2312";
    TextFormat1.LineSpacing = 0.0007;
    TextFormat1.CharHeight = ziti;
    Annotation1.SetTextFormat(0, false, TextFormat1);
   }
  }

  private void checkAnnotation(SolidWorks.Interop.sldworks.Annotation Annotation1, double x, double y, double z, double ziti)
  {
   if (Annotation1 != null)
   {
    var TextFormat1 = default(SolidWorks.Interop.sldworks.TextFormat);
    Annotation1.SetLeader2(false, (int)swLeaderSide_e.swLS_SMART, true, false, false, false);
    Annotation1.SetPosition(x, y, z);
    Annotation1.SetTextFormat(0, true, TextFormat1);
    TextFormat1 = this.TextFormat1;
    TextFormat1.TypeFaceName = "仿宋_GB2312";
    TextFormat1.LineSpacing = 0.0007;
    TextFormat1.CharHeight = ziti;
    Annotation1.SetTextFormat(0, false, TextFormat1);
   }
  }

  private void cmbJmin_TextChanged(object sender, EventArgs e)
  {
   Trans.G1.Jmin = cmbJmin.Text;
   Trans.G2.Jmin = cmbJmin.Text;
   Trans.Dd = cmbJmin.Text;
  }

  private void cmbJmax_TextChanged(object sender, EventArgs e)
  {
   Trans.G1.Jmax = cmbJmax.Text;
   Trans.G2.Jmax = cmbJmax.Text;
   Trans.Du = cmbJmax.Text;
  }

  internal void CalculateParameter()
  {
   Trans.CalT();
   Trans.CalX(false);
   updata1();
   if(btnGear2.FlatStyle == FlatStyle.Popup)
    Updata2(Trans.G2);
   else
    Updata2(Trans.G1);
   tabTolerances_Click(null, null);
   updata4();
  }

  //窗体（Form）重写的方法；窗体的内存在这里释放
  protected override void Dispose(bool disposing)
  {
   if (disposing && (components != null))
   {
    components.Dispose();
   }
   base.Dispose(disposing);
  }
 }
}
