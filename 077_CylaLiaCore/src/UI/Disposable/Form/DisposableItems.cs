/*
 * Wraps the SAP Business One UI Items COM collection so that every item handed out is a
 * DisposableItem registered as a child of this wrapper under its item ID. Item reuses a cached
 * wrapper when one exists, and Add rejects IDs already cached before creating the COM item.
 */
using System;
using SAP = SAPbouiCOM;



namespace CylaLia.Core.UI.Disposable.Form
{
	[PostSharp.Patterns.Diagnostics.Log]
	public class DisposableItems:CylaLia.Core.UI.Disposable.Base.DisposableBase
    {
        public int Count
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.Items).Count;
            }
        }

        public DisposableItems(SAPbouiCOM.Items originalComObject, DisposableForm parentForm) : base(originalComObject, parentForm)
        {

        }

        public DisposableItem Item(string itemId)
        {
            // Returning the cached wrapper means repeated lookups of one ID yield the same
            // DisposableItem rather than a new wrapper per call.
            if (ChildObjects.ContainsKey(itemId))
            {
                return ChildObjects[itemId] as DisposableItem;
            }

            var comItem = (OriginalComObject as SAPbouiCOM.Items).Item(itemId);

            var newDisposableItem = new DisposableItem(comItem, this);
            AddChildObject(itemId, newDisposableItem);

            return newDisposableItem;
        }

        public DisposableItem Add(string UID, SAPbouiCOM.BoFormItemTypes Type)
        {
            // Only IDs already wrapped here are checked, so an ID that exists on the COM form but
            // was never fetched through this wrapper passes.
            if (ChildObjects.ContainsKey(UID))
            {
                throw new Exceptions.ItemAlreadyExistsException();
            }

            var comItem = (OriginalComObject as SAPbouiCOM.Items).Add(UID, Type);

            var newDisposableItem = new DisposableItem(comItem, this);

            AddChildObject(UID, newDisposableItem);

            return newDisposableItem;
        }
    }
}
