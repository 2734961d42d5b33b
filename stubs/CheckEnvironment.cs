// Small replacement of the maker's CheckEnvironment library: checks that the program's data
// folder "gear" with its database stands beside the program.
using System;
using System.IO;

namespace CheckEnvironment
{
    public class CheckMethod
    {
        public bool CheckData()
        {
            return File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gear", "WYX.db"));
        }
    }
}
