/*
 * Generic tree node holding one value plus an ordered list of child nodes.
 */
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
namespace CylaLia.ProcessForce.API.Tools
{
    [Log]
    public class NTree<T>
    {
        public T data;
        public List<NTree<T>> children;

        public NTree(T data)
        {
            this.data = data;
            children = new List<NTree<T>>();
        }

        public void AddChild(T data)
        {
            // Wraps the value in a new leaf node and appends it after the existing children.
            children.Add(new NTree<T>(data));
        }
    }
}
