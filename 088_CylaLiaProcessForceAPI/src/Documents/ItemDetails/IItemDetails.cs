/*
 * Declares three change events, one per item field, which every implementer of this
 * IUDOBean-derived interface must expose.
 */
#define POSTSHARP
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    public partial interface IItemDetails : IUDOBean
    {
        event EventHandler U_ConsumeChanged;

        event EventHandler U_InspDaysChanged;

        event EventHandler U_ExpWarnChanged;
    }
}
