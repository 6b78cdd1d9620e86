/*
 * Wraps an SAP Business One UI ChooseFromList COM object so that its condition set is tracked as a
 * child wrapper. The constructor fetches the list's conditions once and stores their wrapper under
 * a fixed key in ChildObjects. GetConditions reads that entry back, and SetConditions pushes new
 * conditions to the COM object and then swaps the entry.
 */
using System;
using CylaLia.Core.UI.Disposable.Base;

namespace CylaLia.Core.UI.Disposable.Form
{
    public class DisposableChooseFromList : DisposableBase
    {
        /// <summary>
        /// Each of these properties reads live from the wrapped COM object on every access; nothing
        /// is cached.
        /// </summary>
        public bool IsSystem { get { return (OriginalComObject as SAPbouiCOM.ChooseFromList).IsSystem; } }
        public string ObjectType { get { return (OriginalComObject as SAPbouiCOM.ChooseFromList).ObjectType; } }
        public string UniqueID { get { return (OriginalComObject as SAPbouiCOM.ChooseFromList).UniqueID; } }
        private DisposableConditions _conditions = null;

        public DisposableChooseFromList(SAPbouiCOM.ChooseFromList chooseFromList, DisposableChooseFromLists chooseFromLists)
            : base(chooseFromList, chooseFromLists)
        {
            SAPbouiCOM.Conditions conditions = (OriginalComObject as SAPbouiCOM.ChooseFromList).GetConditions();
            _conditions = new DisposableConditions(conditions, this);
            // GetConditions finds the wrapper only through this fixed key, so without this
            // registration it would throw.
            AddChildObject("AD6F76E6-EA5E-416C-8575-3F6E55C33113", _conditions);
        }

        public DisposableConditions GetConditions()
        {
            try
            {
                // The constructor always adds this key, so this branch is reached only if the
                // entry has since been removed from ChildObjects.
                if (!ChildObjects.ContainsKey("AD6F76E6-EA5E-416C-8575-3F6E55C33113"))
                    throw new Exceptions.NoChooseFromListConditionsAvailableException();

                return ChildObjects["AD6F76E6-EA5E-416C-8575-3F6E55C33113"] as DisposableConditions;
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the same exception and keeps its original stack trace.
                throw;
            }
        }

        public void SetConditions(DisposableConditions pConditions)
        {
            try
            {
                // Passes the conditions to the underlying list and overwrites the entry in
                // ChildObjects; the _conditions field keeps the wrapper created in the constructor.
                (OriginalComObject as SAPbouiCOM.ChooseFromList).SetConditions(pConditions.OriginalComObject as SAPbouiCOM.Conditions);
                // The COM call runs first, so if it throws, ChildObjects still holds the previous
                // conditions wrapper.
                if (ChildObjects.ContainsKey("AD6F76E6-EA5E-416C-8575-3F6E55C33113"))
                    ChildObjects["AD6F76E6-EA5E-416C-8575-3F6E55C33113"] = pConditions;
                else
                    ChildObjects.Add("AD6F76E6-EA5E-416C-8575-3F6E55C33113", pConditions);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
