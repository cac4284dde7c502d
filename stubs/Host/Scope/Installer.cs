// Stand-in for the scope's installer: puts the plug-in's data files (built beside the program under C:/ProgramData/...)
// where the plug-in's own C:\ProgramData\... paths reach them.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace ScopeStandIn
{
    public static class Installer
    {
        /// <summary>
        /// Under Mono a C:\ProgramData\... path is met from the working folder as one file name (File.Exists looks
        /// there) and, with MONO_IOMAP, in folders (files open there): both are linked, through libc, which no path
        /// mapping touches. On Windows the real installer has done this.
        /// </summary>
        public static void InstallDataFiles()
        {
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "C:", "ProgramData");
            if (Path.DirectorySeparatorChar != '/' || !Directory.Exists(root)) return;
            foreach (string file in Directory.GetFiles(root, "*.xml", SearchOption.AllDirectories))
            {
                string relative = file.Substring(root.Length);
                Directory.CreateDirectory(Path.GetDirectoryName("C:/ProgramData" + relative));
                symlink(file, "C:/ProgramData" + relative);
                symlink(file, @"C:\ProgramData" + relative.Replace('/', '\\'));
            }
        }

        [DllImport("libc")]
        private static extern int symlink(string target, string link);
    }
}
