/*
 * Internal UI-side contract for the pick receipt that lists its output document types.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.PickReceipt
{
    internal interface IUIPickReceipt : UIUDOBean
    {
        List<string> GetOutputDocumentTypes();
    }
}
