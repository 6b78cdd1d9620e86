/*
 * Immutable edge for QuikGraph graphs that links a parent vertex (Source) to a child vertex
 * (Target) and tags the link with a relation kind. All three values are fixed by the constructor
 * and are only exposed for reading.
 */
using QuikGraph;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    public class MRPEdge<TVertex> : IEdge<TVertex>
    {
        private readonly TVertex source;
        private readonly TVertex target;
        private readonly MRPRelationType relationType;

        //Source
        public TVertex Source
        {
            get
            {
                return this.source;
            }
        }

        //Target
        public TVertex Target
        {
            get
            {
                return this.target;
            }
        }

        public MRPRelationType RelationType
        {
            get
            {
                return relationType;
            }
        }

        public MRPEdge(TVertex source, TVertex target, MRPRelationType relationType)
        {
            this.source = source;
            this.target = target;
            this.relationType = relationType;
        }

        public override string ToString()
        {
            // Formats as source, arrow, target, each through its own ToString.
            return $"{Source}->{Target}";
        }
    }
}
