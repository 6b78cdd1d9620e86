/*
 * Resolves the current object's key: document-type objects parse it to an integer, others keep the
 * returned value, and an empty, null or "0" key falls back to the last object code; also tells
 * whether a field item is a time field.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI;
using CylaLia.ProcessForce.API.Core.Structures;
using Newtonsoft.Json;
using System;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        public UDOTypes DocumentType;

        private bool IsTime(IUDFItem item)
        {
            // Legacy UDFItem carries its own time flag; other items are read through their field
            // subtype.
            if (item.GetType() == typeof(UDFItem)) //Kept for backwards compatibility
            {
                return ((UDFItem)item).time;
            }
            return (item as Structures.FieldRepresentation).FieldInformation.SubType == FieldSubTypes.Time;
        }

        private object GetKeyValue()
        {
            dynamic Key;

            if (this.DocumentType == UDOTypes.Document)
            {
                int parsedInt = 0;
                // A non-numeric key such as "abc" leaves parsedInt at 0, so the check below falls
                // back.
                int.TryParse(this.GetKey(), out parsedInt);
                Key = parsedInt;
            }
            else
                Key = this.GetKey();

            if (Key == null || Key.ToString() == "" || Key.ToString() == "0")
                Key = GetLastObjectCode();
            return Key;
        }
    }
}
