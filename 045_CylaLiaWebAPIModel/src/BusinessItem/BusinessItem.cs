/*
 * Holds a business object definition together with a header of property values, child items,
 * license plates and a workflow ID. One constructor starts with a fresh business object, one seeds
 * the header from a given business object's header defaults, and one copies another item's header
 * entries, children, user fields and plates. The header and user fields carry an Owner that is set
 * back to the item by the constructors and by Clone. Clone starts from the base clone and then
 * replaces the business object and the children with their own clones.
 */
using CylaLia.WebAPI.Model.BO;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using BO_PropertyInfo = CylaLia.WebAPI.Model.BO.PropertyInfo;
using BusObj = CylaLia.WebAPI.Model.BO.BusinessObject;
namespace CylaLia.WebAPI.Model.BusinessItem
{
    public class BusinessItem : BusinessItemBase
    {
        private List<LicensePlate> _licensePlates;
        private object _lock = new object();

        public BusinessItem()
        {
            BusinessObject = new BusObj();

            Childs = new SubBusinessItems();
            this.Header.Owner = this;
            this.UserFields.Owner = this;
            this.WorkflowID = "";
        }

        public BusinessItem(BusObj bo)
        {
            this.BusinessObject = bo;
            this.Header.Owner = this;
            this.WorkflowID = "";
            foreach (var p in bo.Header)
            {
                // Each header definition becomes a property whose starting value is the
                // definition's default value.
                this.Header.Add(new BusinessProperty() { DataType = p.DataType, Name = p.Name, Value = p.DefaultValue, Required = p.Required });
            }

            this.Childs = new SubBusinessItems();
        }

        public BusinessItem(BusinessItem bi)
        {
            this.BusinessObject = bi.BusinessObject;
            this.Header.Owner = this;
            this.Header.AddRange(bi.Header);
            this.WorkflowID = "";

            this.Childs = new SubBusinessItems();
            this.Childs.AddRange(bi.Childs);
            // The user fields object is shared with the source item and is not re-owned, so its
            // Owner stays the source item.
            this.UserFields = bi.UserFields;
            this.LicensePlates.AddRange(bi.LicensePlates);
        }

        public string WorkflowID { get; set; }
        public BusObj BusinessObject { get; set; }

        public SubBusinessItems Childs { get; set; }

        public List<LicensePlate> LicensePlates
        {
            get
            {
                // The list is created on first read, so LicensePlates never returns null.
                if (this._licensePlates == null)
                {
                    lock (this._lock)
                    {
                        this._licensePlates = new List<LicensePlate>();
                    }
                }
                return this._licensePlates;
            }
        }

        public bool ValidateHeader()
        {
            bool result = true;
            return result;
        }

        /// <summary>
        /// Returns false at the first header property that is named in fieldsToCheck and fails
        /// IsValidValue. Names that are not in the header are ignored, so an empty list gives true.
        /// </summary>
        public bool CheckFieldsAreFilled(List<string> fieldsToCheck)
        {
            bool result = true;
            for (int i = 0; i < this.Header.Count; i++)
            {
                if (fieldsToCheck.Contains(this.Header[i].Name))
                    result = this.Header[i].IsValidValue();

                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        public dynamic this[string key]
        {
            get
            {
                return Header[key];
            }
            set
            {
                Header[key] = value;
            }
        }

        public override object Clone()
        {
            var bi = base.Clone() as BusinessItem;
            if (BusinessObject != null)
                bi.BusinessObject = BusinessObject.Clone() as BusObj;
            if (Childs != null)
                bi.Childs = Childs.Clone() as SubBusinessItems;
            // Points the clone's header and user fields Owner at the clone itself.
            if (bi != null)
            {
                bi.Header.Owner = bi;
                bi.UserFields.Owner = bi;
             }
            return bi;
        }
    }
}
