// The program's shared paths, its database and new CAD documents.
using System;
using System.IO;
using SolidWorks.Interop.sldworks;

namespace Interop.Office.Core
{
    internal enum dbnames { WYX }

    internal static class AllData
    {
        // The program folder, without a trailing separator: callers append "\\gear\\...".
        internal static string StartUpPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        internal static string strHelpFile = Path.Combine(StartUpPath, "gear", "help.chm");

        internal static DBMethod getDBMethod(dbnames name)
        {
            return new Dbsqlite("Data Source=" + Path.Combine(StartUpPath, "gear", name + ".db"));
        }

        // A new document made from the template and made active; the two flags are kept for the
        // callers, every document is made the same way.
        internal static IModelDoc2 NewDoc(bool bVisible, bool bSilent, string template, SldWorks app)
        {
            IModelDoc2 doc = (IModelDoc2)app.NewDocument(template, 0, 0, 0);
            app.ActivateDoc(doc.GetTitle());
            return doc;
        }
    }
}
