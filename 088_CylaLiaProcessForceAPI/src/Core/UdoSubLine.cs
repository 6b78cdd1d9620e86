/*
 * Base for sub-line collections: each member is virtual and either has an empty body or reports a
 * Count of 0, so subclasses supply working behaviour.
 */
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Custom;

namespace CylaLia.ProcessForce.API.Core
{
    internal class UdoSubLine : IUDOSubLine
    {
        public virtual int Count => 0;

        public virtual void Add()
        {

        }
        public virtual void Remove()
        {

        }
        public virtual void SetCurrentLine(int position)
        {

        }
    }
}
