/*
 * An action returns a bool, gives a document number through an out object, and lists the document
 * references it created.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Actions;

namespace CylaLia.ProcessForce.API.Core
{
    public interface IPFAction
    {
        bool DoAction(out object documentNumer);
        List<DocRef> GetCreatedDocumentReferences();
    }
}
