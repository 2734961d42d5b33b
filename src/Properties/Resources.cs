// The program's resources: mdico is a blank placeholder icon.
using System.Drawing;

namespace GearDesign.Properties
{
    internal static class Resources
    {
        internal static Icon mdico
        {
            get { return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("GearDesign.Properties.mdico.ico")); }
        }
    }
}
