// The system folders GetSystemPath can look up.
namespace Interop.Office.Core
{
    internal enum SystemPathName
    {
        Desktop, Appdata, Cache, Cookies, Favorites, History, Personal, Programs, ProgramFiles, Recent, Sendto, Startmenu, Startup, System, Templates
    }
}
