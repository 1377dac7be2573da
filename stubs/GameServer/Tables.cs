// Stand-in for the game's server: reads the game's own config tables (tab-separated text, header line
// first), so that spins, draws, rewards and costs come from the same rows the client reads. A table
// dropped into the hot-download folder (dataDir/hotdown) wins over the one beside the program
// (Resources/text, where the client's tables are copied).
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
    internal sealed class Tables
    {
        readonly Func<string> hotDir;
        readonly Func<string> textDir;

        public Tables(Func<string> hotDir, Func<string> textDir)
        {
            this.hotDir = hotDir;
            this.textDir = textDir;
        }

        string Find(string name)
        {
            foreach (var dir in new[] { hotDir(), textDir() })
            {
                if (string.IsNullOrEmpty(dir)) continue;
                foreach (var file in new[] { Path.Combine(dir, name + ".txt"), Path.Combine(dir, name) })
                    if (File.Exists(file)) return file;
            }
            return null;
        }

        /// <summary>The data rows of a table split on tabs (header skipped, blank lines skipped); empty when the table is missing.</summary>
        public List<string[]> Rows(string name)
        {
            var rows = new List<string[]>();
            string file = Find(name);
            if (file == null) return rows;
            string[] lines = File.ReadAllText(file).Replace("\r\n", "\n").Split('\n');
            for (int i = 1; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                if (line.Trim().Length == 0) continue;
                rows.Add(line.Split('\t'));
            }
            return rows;
        }

        public static string Str(string[] row, int col) => col < row.Length ? row[col].Trim() : "";

        public static int Int(string[] row, int col, int fallback = 0) =>
            int.TryParse(Str(row, col), out int v) ? v : fallback;

        public static double Num(string[] row, int col, double fallback = 0) =>
            double.TryParse(Str(row, col), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double v) ? v : fallback;
    }
}
