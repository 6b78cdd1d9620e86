using System.Collections.Generic;
using CylaLia.ProcessForce.API.Actions;

namespace CylaLia.ProcessForce.API.Core
{
    /// <summary>
    /// Base of the ProcessForce actions that create follow-up documents.
    /// </summary>
    internal abstract class PFAction : IPFAction
    {
        /// <summary>The connection the action works under.</summary>
        public string Token { get; set; }

        /// <summary>The documents the action created.</summary>
        protected List<DocRef> references = new List<DocRef>();

        public abstract bool DoAction(out object documentNumer);

        public virtual List<DocRef> GetCreatedDocumentReferences()
        {
            return references;
        }
    }
}
