/*
 * Decides whether the order's in and out item data must be loaded: yes on first load, or when any
 * child row of Items, Coproducts, Scraps or Phantoms has a changed or newly entered item code.
 */
using System;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder:ExtendedUDO,IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask, IDoc
    {
        private bool LoadInOutItemsRequired()
        {
            // The first load always needs the data, so no rows are examined.
            if (FirstLoad)
            {
                return true;
            }
            // Because && binds tighter than ||, a row matches when its item code changed, or when
            // it is new and has a non-empty code; a new row with a blank code does not count.
            if ((this.Items as ChildBeans).MasterBean.Childs.Where(p => ((p as ChildBeans).FieldDictionary["U_ItemCode"].IsValueChanged || (p as ChildBeans).FieldDictionary.DataManager.NewRow && !String.IsNullOrEmpty((p as ChildBeans).FieldDictionary["U_ItemCode"].Value))).Any())
            {
                return true;
            }
            if ((this.Coproducts as ChildBeans).MasterBean.Childs.Where(p => ((p as ChildBeans).FieldDictionary["U_ItemCode"].IsValueChanged || (p as ChildBeans).FieldDictionary.DataManager.NewRow && !String.IsNullOrEmpty((p as ChildBeans).FieldDictionary["U_ItemCode"].Value))).Any())
            {
                return true;
            }
            if ((this.Scraps as ChildBeans).MasterBean.Childs.Where(p => ((p as ChildBeans).FieldDictionary["U_ItemCode"].IsValueChanged || (p as ChildBeans).FieldDictionary.DataManager.NewRow && !String.IsNullOrEmpty((p as ChildBeans).FieldDictionary["U_ItemCode"].Value))).Any())
            {
                return true;
            }
            if ((this.Phantoms as ChildBeans).MasterBean.Childs.Where(p => ((p as ChildBeans).FieldDictionary["U_ItemCode"].IsValueChanged || (p as ChildBeans).FieldDictionary.DataManager.NewRow && !String.IsNullOrEmpty((p as ChildBeans).FieldDictionary["U_ItemCode"].Value))).Any())
            {
                return true;
            }

            // Reached only when none of the four collections has a matching row.
            return false;
        }
    }
}
