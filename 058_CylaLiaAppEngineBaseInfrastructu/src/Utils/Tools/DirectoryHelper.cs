/*
 * Recursively copies a directory tree: the target is created if absent, each file overwrites a
 * same-named file in the target, and each subdirectory is recreated before its contents are
 * copied. Files present only in the target are kept.
 */
using System.IO;

namespace CylaLia.AppEngine.Base.Infrastructure.Utils.Tools
{
    static internal class DirectoryHelper
    {
        static internal void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            Directory.CreateDirectory(target.FullName);

            // Copy each file into the new directory.
            foreach (var fileInfo in source.GetFiles())
            {
                fileInfo.CopyTo(Path.Combine(target.FullName, fileInfo.Name), true);
            }

            // Copy each subdirectory using recursion.
            foreach (var directoryInfo in source.GetDirectories())
            {
                DirectoryInfo nextTargetSubDir =
                    target.CreateSubdirectory(directoryInfo.Name);
                CopyAll(directoryInfo, nextTargetSubDir);
            }
        }
    }
}
