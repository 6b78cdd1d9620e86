/*
 * Exposes a revision's status and valid-from date as typed properties stored in the shared field
 * dictionary, with change events that hook into the class's existing delegates.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsRevisions : ChildBeans, IItemDetailsRevisions
    {
        /// <summary>
        /// Handlers join the shared onDetailChanged delegate rather than a delegate of their own.
        /// </summary>
        public event EventHandler U_StatusChanged
        {
            add { onDetailChanged += value; }
            remove { onDetailChanged -= value; }
        }
        /// <summary>
        /// Lists the values 1 to 4 beside the codes ACT, BPO, ENG and OBS in matching order.
        /// </summary>
        [EnumType(new int[] { 1, 2, 3, 4 }, new string[] { "ACT", "BPO", "ENG", "OBS" }, 1)]
        public RevisionStatus U_Status
        {
            get { return FieldDictionary["U_Status"].Value; }
            set { FieldDictionary["U_Status"].Value = value; }
        }
        /// <summary>
        /// Handlers go onto onLineChanged, unlike U_StatusChanged, which uses onDetailChanged.
        /// </summary>
        public event EventHandler U_ValidFromChanged
        {
            add { onLineChanged += value; }
            remove { onLineChanged -= value; }
        }
        public DateTime U_ValidFrom
        {
            get { return FieldDictionary["U_ValidFrom"].Value; }
            set { FieldDictionary["U_ValidFrom"].Value = value; }
        }
    }
}
