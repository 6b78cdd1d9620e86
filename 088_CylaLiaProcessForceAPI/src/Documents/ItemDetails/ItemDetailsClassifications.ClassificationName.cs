/*
 * Holds part of the item-detail classification rows: a stored classification name, a name lookup
 * by classification code, and handlers that keep the row's dates and flags current. When the code
 * changes, a classification document is loaded by that code. If that load returns 0, today's date
 * goes into the add, update, from and to dates, and the document's flags are copied into the row.
 * The general change handler stamps only the update date with today.
 */
using System;
using System.Collections.Generic;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.ItemClassification;
using CylaLia.ProcessForce.API.Enumerators;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsClassifications : ChildBeans, IItemDetailsClassifications, IUDOChildBean, IEnumerable<IItemDetailsClassifications>
    {
        #region IItemDetailsClassifications Members

        public string ClassificationName
        {
            get => FieldDictionary[nameof(ClassificationName)].Value;
            set => FieldDictionary[nameof(ClassificationName)].Value = value;
        }

        public string GetClassificationName()
        {
            // A null or empty code returns an empty string without calling the lookup.
            return string.IsNullOrEmpty(U_ClsCode) ? string.Empty : CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemClassificationName(Token, U_ClsCode);
        }

        #endregion

        private void ItemDetailsClassificationsChanged(object sender, EventArgs e)
        {
            U_UpdateDate = DateTime.Today;
        }

        private void ItemDetailsClassifications_U_ClsCodeChanged(object sender, EventArgs e)
        {
            IItemClassification ic = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemClassification);
            DateTime today = DateTime.Today;
            // Only a return of 0 counts as a match; on any other result the row's dates and flags
            // stay as they were.
            if (ic.GetByClsCode(U_ClsCode) == 0)
            {
                U_AddDate = today;
                U_UpdateDate = today;
                U_FromDate = today;
                U_ToDate = today;
                U_MSDS = ic.U_MSDS;
                U_PickLists = ic.U_PickLists;
                U_PickLists = ic.U_PickLists;
                U_ProdOrders = ic.U_ProdOrders;
                U_PurOrders = ic.U_PurOrders;
                U_Returns = ic.U_Returns;
                U_Other = ic.U_Other;
                U_ShipDoc = ic.U_ShipDoc;
            }
        }

        public override bool IsRowFilled()
        {
            // A null or empty code marks the row as unfilled.
            return !string.IsNullOrEmpty(U_ClsCode);
        }

        #region IEnumerable<IItemDetailsClassifications> Members

        public IEnumerator<IItemDetailsClassifications> GetEnumerator()
        {
            // Enumerates the child rows held by this collection.
            return new ChildBeansEnum<IItemDetailsClassifications>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
