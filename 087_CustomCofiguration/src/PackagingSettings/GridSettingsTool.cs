using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CylaLia.Tools;

namespace CustomCofiguration.PackagingSettings
{
    /// <summary>
    /// Keeps a grid's column order and widths between runs, one file per key under
    /// GridSettings/ in the application directory ("name;displayIndex;width" a line).
    /// </summary>
    public static class GridSettingsTool
    {
        private static string FilePath(string key)
        {
            return Path.Combine(FileTools.GetApplicationDirectory(), "GridSettings", key + ".txt");
        }

        public static void ReadDataGridViewSetting(DataGridView grid, string key)
        {
            string path = FilePath(key);
            // With no saved file, the grid keeps its designer layout.
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var parts = line.Split(';');
                // Lines that do not have exactly three parts, or that name a column the grid no
                // longer has, are skipped.
                if (parts.Length != 3 || !grid.Columns.Contains(parts[0])) continue;
                var column = grid.Columns[parts[0]];
                // DisplayIndex is applied only when it parses and is below the column count; a
                // width is applied only when it is positive.
                if (int.TryParse(parts[1], out int index) && index < grid.Columns.Count) column.DisplayIndex = index;
                if (int.TryParse(parts[2], out int width) && width > 0) column.Width = width;
            }
        }

        public static void WriteGrideViewSetting(DataGridView grid, string key)
        {
            string path = FilePath(key);
            // The GridSettings directory is created on first write; the file is replaced each
            // time.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, grid.Columns.Cast<DataGridViewColumn>()
                .Select(c => string.Format("{0};{1};{2}", c.Name, c.DisplayIndex, c.Width)));
        }
    }
}
