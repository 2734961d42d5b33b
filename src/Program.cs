// The program's start: runs the gear design window.
// The form's partial files name Gear and DBMethod without importing their namespaces.
global using GearDesign.cal;
global using LT_Class;
using System;
using System.Windows.Forms;
using Interop.Office.Core;

namespace GearDesign
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new GearExpertForm());
        }
    }
}
