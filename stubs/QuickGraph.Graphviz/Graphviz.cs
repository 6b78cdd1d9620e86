// Small working replacement for QuickGraph.Graphviz: GraphvizAlgorithm writes a QuikGraph graph as
// Graphviz DOT text (vertex labels through FormatVertex) and hands the text to an IDotEngine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using QuickGraph.Graphviz.Dot;
using QuikGraph;

namespace QuickGraph.Graphviz.Dot
{
    public enum GraphvizImageType
    {
        Bmp,
        Canon,
        Dot,
        Xdot,
        Cmap,
        Eps,
        Fig,
        Gd,
        Gd2,
        Gif,
        Gtk,
        Hpgl,
        Ico,
        Imap,
        Cmapx,
        Jpeg,
        Mif,
        Mp,
        Pcl,
        Pdf,
        Pic,
        Plain,
        PlainExt,
        Png,
        Ps,
        Ps2,
        Svg,
        Svgz,
        Tga,
        Tiff,
        Vml,
        Vmlz,
        Vrml,
        Vtx,
        Wbmp,
        Xlib,
    }

    /// <summary>
    /// How one vertex is drawn.
    /// </summary>
    public class GraphvizVertex
    {
        public string Label { get; set; }
    }
}

namespace QuickGraph.Graphviz
{
    /// <summary>
    /// Renders DOT text (or only stores it) and returns the name of what it wrote.
    /// </summary>
    public interface IDotEngine
    {
        string Run(GraphvizImageType imageType, string dot, string outputFileName);
    }

    public class FormatVertexEventArgs<TVertex> : EventArgs
    {
        public FormatVertexEventArgs(TVertex vertex, GraphvizVertex vertexFormatter)
        {
            Vertex = vertex;
            VertexFormatter = vertexFormatter;
        }

        public TVertex Vertex { get; }

        public GraphvizVertex VertexFormatter { get; }
    }

    public delegate void FormatVertexEventHandler<TVertex>(object sender, FormatVertexEventArgs<TVertex> e);

    /// <summary>
    /// Writes the vertices (numbered in enumeration order) and edges of a graph as DOT: "graph"
    /// with "--" edges for an undirected graph, "digraph" with "->" for a directed one.
    /// </summary>
    public class GraphvizAlgorithm<TVertex, TEdge> where TEdge : IEdge<TVertex>
    {
        public GraphvizAlgorithm(IEdgeListGraph<TVertex, TEdge> graph)
        {
            VisitedGraph = graph ?? throw new ArgumentNullException(nameof(graph));
            ImageType = GraphvizImageType.Png;
        }

        public IEdgeListGraph<TVertex, TEdge> VisitedGraph { get; }

        public GraphvizImageType ImageType { get; set; }

        public event FormatVertexEventHandler<TVertex> FormatVertex;

        public string Generate()
        {
            var ids = new Dictionary<TVertex, int>();
            var dot = new StringBuilder();
            string edgeOperator = VisitedGraph.IsDirected ? "->" : "--";
            dot.AppendLine(VisitedGraph.IsDirected ? "digraph G {" : "graph G {");
            foreach (TVertex vertex in VisitedGraph.Vertices)
            {
                int id = ids.Count;
                ids[vertex] = id;
                var format = new GraphvizVertex();
                FormatVertex?.Invoke(this, new FormatVertexEventArgs<TVertex>(vertex, format));
                if (format.Label != null)
                    dot.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} [label=\"{1}\"];", id, Escape(format.Label)));
                else
                    dot.AppendLine(id.ToString(CultureInfo.InvariantCulture) + ";");
            }
            foreach (TEdge edge in VisitedGraph.Edges)
            {
                dot.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2};", ids[edge.Source], edgeOperator, ids[edge.Target]));
            }
            dot.AppendLine("}");
            return dot.ToString();
        }

        public string Generate(IDotEngine dot, string outputFileName)
        {
            if (dot == null)
                throw new ArgumentNullException(nameof(dot));
            return dot.Run(ImageType, Generate(), outputFileName);
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "\\n");
        }
    }
}
