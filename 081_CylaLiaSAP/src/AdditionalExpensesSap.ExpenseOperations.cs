using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using Wraps = SAPbobsCOM;

namespace CylaLia.SAP
{
    /// <summary>
    /// Class encapsulates addition excpenses object
    /// </summary>
    partial class AdditionalExpensesSap : BaseCOMBridge, AdditionalExpenses
    {
        /// <summary>
        /// Gets the original SAP object.
        /// </summary>
        /// <returns></returns>
        public override object GetOriginalSapObject()
        {
            return additionalexpenses;
        }

        /// <summary>
        /// Sets the original object.
        /// </summary>
        /// <param name="newObject">The new object.</param>
        public override void SetOriginalSapObject(object newObject)
        {
            // A null or non-AdditionalExpenses object leaves the wrapped field null because of the
            // "as" cast.
            additionalexpenses = newObject as Wraps.AdditionalExpenses;
        }

        /// <summary>
        /// Adds this instance.
        /// </summary>
        /// <returns></returns>
        int AddExpense()
        {
            // The DI call runs before Execute, so the post-action handling always follows the
            // attempt, whether or not it succeeded; the return code is passed back unchanged.
            var retVal = additionalexpenses.Add();
            // The string names the operation for the post-action handling, so it must match the
            // call above.
            Execute(OriginalSapObject, "Add");
            return retVal;
        }

        /// <summary>
        /// Updates this instance.
        /// </summary>
        /// <returns></returns>
        int UpdateExpense()
        {
            var retVal = additionalexpenses.Update();
            Execute(OriginalSapObject, "Update");
            return retVal;
        }

        /// <summary>
        /// Removes this instance.
        /// </summary>
        /// <returns></returns>
        int RemoveExpense()
        {
            var retVal = additionalexpenses.Remove();
            Execute(OriginalSapObject, "Remove");
            return retVal;
        }
    }
}
