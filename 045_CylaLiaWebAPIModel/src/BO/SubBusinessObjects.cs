/*
 * A list of SubBusinessObject items whose Clone returns a new list, sized to the current count,
 * holding a clone of each element.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WebAPI.Model.BO
{
    public class SubBusinessObjects : List<SubBusinessObject>, ICloneable
    {
        public SubBusinessObjects()
        {
        }

        public SubBusinessObjects(int count)
            : base(count)
        {
        }

        public object Clone()
        {
            var clone = new SubBusinessObjects(Count);
            // Each element's clone is cast with as, so an element whose clone is not a
            // SubBusinessObject appears as null.
            clone.AddRange(
                this.Select(p => p.Clone() as SubBusinessObject)
                );
            return clone;
        }
    }
}
