/*
 * Writes Graphviz dot text to a file instead of rendering an image, turning the graph header into
 * a directed one, and returns only the file's name.
 */
using PostSharp.Patterns.Diagnostics;
using System.IO;
using QuickGraph.Graphviz;
using QuickGraph.Graphviz.Dot;

namespace CylaLia.ProcessForce.API.Tools.MRP
{
    [Log]
    public class FileDotEngine : IDotEngine
    {
        public string Run(GraphvizImageType imageType, string dot, string outputFileName)
        {
            // Drops the first five characters and prefixes "digraph", so dot text shorter than
            // five characters throws.
            dot = $"digraph{dot.Remove(0, 5)}";
            using (var writer = new StreamWriter(outputFileName))
            {
                writer.Write(dot);
            }

            string fileInfo = Path.GetFileName(outputFileName);

            return fileInfo;
        }
    }
}
