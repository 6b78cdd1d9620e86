/*
 * Carries a list of pick-and-pack lines together with the last cache action, and copies itself
 * through DeepCloner so a clone shares no line objects with the source.
 */
using CylaLia.WMS.API.Base;
using Force.DeepCloner;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public class PickAndPackCacheObject : IBaseCacheObject, ICloneable
    {
        public List<PickAndPackLine> DocumentLines { get; set; }

        public PickAndPackCacheObject()
        {
            DocumentLines = new List<PickAndPackLine>();
        }

        /// <summary>
        /// Stores the caller's list reference as it is, so later changes to that list show up in
        /// this object too.
        /// </summary>
        public PickAndPackCacheObject(List<PickAndPackLine> documentLines, BaseCacheAction lastAction)
        {
            this.DocumentLines = documentLines;
            this.LastAction = lastAction;
        }

        public BaseCacheAction LastAction { get; set; }

        public object Clone()
        {
            return this.DeepClone();
        }
    }
}
