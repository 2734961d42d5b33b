/*
 * Resolves a SystemPathName to a folder path for the current user. Most values map to an
 * Environment.SpecialFolder and are passed to Environment.GetFolderPath. Any other value is read
 * from the current user's Explorer shell folders registry key, which OpenRegistryPath opens one
 * segment at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace Interop.Office.Core
{
	internal class GetSystemPath
    {
        // Interop.Office.Core.GetSystemPath
        internal string getPath(SystemPathName spname)
        {
			Environment.SpecialFolder specialFolder;
			if (spname == SystemPathName.Desktop)
			{
				specialFolder = Environment.SpecialFolder.DesktopDirectory;
			}
			else if (spname == SystemPathName.Appdata)
			{
				specialFolder = Environment.SpecialFolder.ApplicationData;
			}
			else if (spname == SystemPathName.Cache)
			{
				specialFolder = Environment.SpecialFolder.InternetCache;
			}
			else if (spname == SystemPathName.Cookies)
			{
				specialFolder = Environment.SpecialFolder.Cookies;
			}
			else if (spname == SystemPathName.Favorites)
			{
				specialFolder = Environment.SpecialFolder.Favorites;
			}
			else if (spname == SystemPathName.History)
			{
				specialFolder = Environment.SpecialFolder.History;
			}
			else if (spname == SystemPathName.Personal)
			{
				specialFolder = Environment.SpecialFolder.Personal;
			}
			else if (spname == SystemPathName.Programs)
			{
				specialFolder = Environment.SpecialFolder.Programs;
			}
			else if (spname == SystemPathName.ProgramFiles)
			{
				specialFolder = Environment.SpecialFolder.ProgramFiles;
			}
			else if (spname == SystemPathName.Recent)
			{
				specialFolder = Environment.SpecialFolder.Recent;
			}
			else if (spname == SystemPathName.Sendto)
			{
				specialFolder = Environment.SpecialFolder.SendTo;
			}
			else if (spname == SystemPathName.Startmenu)
			{
				specialFolder = Environment.SpecialFolder.StartMenu;
			}
			else if (spname == SystemPathName.Startup)
			{
				specialFolder = Environment.SpecialFolder.Startup;
			}
			else if (spname == SystemPathName.System)
			{
				specialFolder = Environment.SpecialFolder.System;
			}
			else if (spname == SystemPathName.Templates)
			{
				specialFolder = Environment.SpecialFolder.Templates;
			}
			else
			{
				// Values with no SpecialFolder counterpart land here. The key path must start with
				// a backslash, because OpenRegistryPath drops its first character.
				Microsoft.Win32.RegistryKey registryKey = OpenRegistryPath(Microsoft.Win32.Registry.CurrentUser, "\\software\\microsoft\\windows\\currentversion\\explorer\\shell folders");
				// The enum member's name is used verbatim as the registry value name, so members
				// reaching this branch must match value names under that key.
				string name = spname.ToString();
				// The using block disposes the opened key after the read. Because the method
				// returns here, the final GetFolderPath call serves only the mapped cases.
				using (registryKey) return registryKey.GetValue(name).ToString();
			}
			return Environment.GetFolderPath(specialFolder);
		}

		private Microsoft.Win32.RegistryKey OpenRegistryPath(Microsoft.Win32.RegistryKey root, string s)
		{
			// Dropping the leading separator and appending a trailing one makes every segment end
			// in a backslash. For example, \software\microsoft becomes software\microsoft\, giving
			// two passes that open software and then microsoft.
			s = s.Remove(0, 1) + "\\";
			Microsoft.Win32.RegistryKey callerRoot = root;
			while (s.IndexOf("\\") != -1)
			{
				// Each pass opens one segment read-only under the key opened before it, and closes
				// that key unless it is the caller's root.
				Microsoft.Win32.RegistryKey parent = root;
				root = root.OpenSubKey(s.Substring(0, s.IndexOf("\\")));
				if (parent != callerRoot) parent.Close();
				s = s.Remove(0, s.IndexOf("\\") + 1);
			}
			// The returned key is the deepest one opened, and the caller owns it and must dispose
			// it.
			return root;
		}
    }
}
