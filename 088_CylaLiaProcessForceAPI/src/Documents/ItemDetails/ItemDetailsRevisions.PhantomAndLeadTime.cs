/*
 * Exposes two revision fields, a phantom flag and a lead time, as properties that read and write
 * entries in FieldDictionary, plus change events that forward their handlers to delegate fields.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsRevisions : ChildBeans, IItemDetailsRevisions
    {
        public YesNoType U_MatPhantom
        {
            // The value lives in the shared FieldDictionary entry keyed by the field name, not in
            // a backing field.
            get { return FieldDictionary["U_MatPhantom"].Value; }
            set { FieldDictionary["U_MatPhantom"].Value = value; }
        }

        public event EventHandler U_MatPhantomtChanged
        {
            // Handlers are stored on the afti delegate, so they run wherever afti is raised.
            add { afti += value; }
            remove { afti -= value; }
        }

        public string U_ILeadTime
        {
            get { return FieldDictionary["U_ILeadTime"].Value; }
            set { FieldDictionary["U_ILeadTime"].Value = value; }
        }

        public event EventHandler U_ILeadTimeChanged
        {
            // Handlers join onCostChanged, so they fire whenever that delegate is raised.
            add { onCostChanged += value; }
            remove { onCostChanged -= value; }
        }
    }
}
