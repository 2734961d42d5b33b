// Small replacement of the maker's MD_SW_ConnectSW library: the connection to the running CAD
// program, here the stand-in's one SldWorks, and the custom-property helper.
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace MD_SW_ConnectSW
{
    public static class ConnectSW
    {
        public static SldWorks iSwApp = new SldWorks();
    }

    public class SolidWorksMethod
    {
        // Writes a text custom property into the model's document-level properties.
        public void SetAtrByModel(string name, string value, IModelDoc2 model)
        {
            CustomPropertyManager mgr = model.Extension.get_CustomPropertyManager("");
            mgr.Delete(name);
            mgr.Add2(name, (int)swCustomInfoType_e.swCustomInfoText, value);
        }
    }
}
