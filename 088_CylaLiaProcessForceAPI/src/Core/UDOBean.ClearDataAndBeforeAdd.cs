/*
 * Resets a UDO bean's data, derives its table and log table names, and checks and prepares a
 * form's data before an add. Which reset runs depends on NewMechanism: one path cleans the field
 * dictionaries and child collections, the other resets the bean's properties through reflection.
 * Each LoadToFormBeforeAdd overload first checks that the form's business object type matches
 * UDOCode. It then calls SetDbVer, marks the bean as loaded from the UI and runs BeforeAdd. Only
 * if BeforeAdd succeeds does it load the form body, with events turned off until the finally
 * block.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.Core.UI.Disposable.Form;
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.ProcessForce.API.Core.Structures;
using SAPbobsCOM;
using SAPbouiCOM;
using System;
using System.Linq;
using System.Reflection;
using form = SAPbouiCOM.Form;
using EnumType = CylaLia.Core.DI.Attributes.EnumType;
using TimeType = CylaLia.Core.DI.Attributes.TimeType;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        /// <summary>
        /// Resets this bean and every child collection to one new row. Each child is cleaned, set
        /// back to row index 0 and current value 0, and its Childs list is cleared and given the
        /// child itself as its only entry.
        /// </summary>
        public virtual void Clean()
        {
            originalCode = string.Empty;
            FieldDictionary.Clean();
            FieldDictionary.DataManager.NewRow = true;
            foreach (var kvp in Childs)
            {
                kvp.Value.Clean();
                kvp.Value.FieldDictionary.DataManager.NewRow = true;
                kvp.Value.FieldDictionary.DataManager.RowIndex = 0;
                kvp.Value.Childs.Clear();
                kvp.Value.Childs.Add(kvp.Value);
                kvp.Value.CurrentValue = 0;
            }
        }
        
        public void ClearData()
        {
            if (NewMechanism)
            {
                Clean();
            }
            else
            {
                // Releases the COM object held in addeddataParams before the properties are reset.
                Memory.ReleaseComObject(addeddataParams);


                foreach (var item in udoinformation.usedProperties)
                {
                    var customAttributes = item.GetCustomAttributes(false);
                    // A property with no custom attributes is reset by type: int to 0, string to
                    // empty, double to 0.0 and DateTime to DateTime.MinValue. A property of any
                    // other type keeps its value.
                    if (customAttributes.Count() == 0)
                    {
                        if (item.PropertyType == typeof(int))
                        {
                            item.SetValue(this, 0, null);
                        }

                        if (item.PropertyType == typeof(string))
                        {
                            item.SetValue(this, string.Empty, null);
                        }

                        if (item.PropertyType == typeof(double))
                        {
                            item.SetValue(this, 0.0, null);
                        }

                        if (item.PropertyType == typeof(DateTime))
                        {
                            item.SetValue(this, DateTime.MinValue, null);
                        }
                        continue;
                    }
                    // Only the first custom attribute is checked. If it is not EnumType, TimeType
                    // or TimeSpanType, the property keeps its value.
                    var customAttribyte = customAttributes[0];

                    var attributeType = customAttribyte.GetType();
                    if (attributeType == typeof(EnumType))
                    {
                        item.SetValue(this, ((EnumType)customAttribyte).getValue(string.Empty), null);
                        continue;
                    }

                    if (attributeType == typeof(TimeType))
                    {
                        // Time-typed properties are reset to the company's current date for this
                        // Token, not to a fixed default.
                        item.SetValue(this, ConnectionHolder.GetCompanyDate(Token), null);
                        continue;
                    }

                    if (attributeType == typeof(TimeSpanType))
                    {
                        item.SetValue(this, TimeSpan.Zero, null);
                        continue;
                    }
                }

                // Reloads the UDF items from the UDO information so that none of the cleared
                // bean's values remain.
                _IUDFItems = udoinformation.CompyUdfItems();
            }
        }

        public string UdoTableName
        {
            get
            {
                if (!string.IsNullOrEmpty(TableName))
                {
                    return this.TableName;
                }

                // Both a null and an empty TableName throw ArgumentNullException.
                throw new System.ArgumentNullException();
            }
        }

        public string UdoLogTableName
        {
            get
            {
                if (!string.IsNullOrEmpty(this.TableName))
                {
                    // Builds the log table name from the first six characters plus "A", dropping a
                    // seventh character "O" if there is one. "@ABCDEOROW" and "@ABCDEROW" both
                    // give "@ABCDEAROW". A TableName of seven characters or fewer makes Substring
                    // throw ArgumentOutOfRangeException.
                    string Table = TableName.Substring(0, 6);
                    Table += "A";
                    if (TableName.Substring(6, 1) == "O")
                    {
                        Table += this.TableName.Substring(7, this.TableName.Length - 7);
                    }
                    else
                    {
                        Table += TableName.Substring(6, this.TableName.Length - 6);
                    }
                    return Table;
                }

                throw new System.ArgumentNullException();
            }
        }

        public string UdoName
        {
            get
            {
                if (!string.IsNullOrEmpty(this.UDOCode))
                {
                    return this.UDOCode;
                }

                throw new System.ArgumentNullException();
            }
        }

        internal long LastLogNumber { get; set; }

        public int labelEmplID { get; set; }

        public string labelPrinter { get; set; } = string.Empty;
        public string labelRequester { get; set; } = string.Empty;

        /// <summary>
        /// Unlike the public overloads, first adds a row to each child collection whose last row is
        /// filled. Each child therefore ends with an unfilled row before BeforeAdd runs. Each child
        /// must hold at least one row, which Clean ensures.
        /// </summary>
        protected virtual bool LoadToFormBeforeAdd(form frm, bool ForceGetAllFields)
        {
            if (!frm.BusinessObject.Type.Equals(this.UDOCode))
            {
                throw (new UDOException(Translation.GetTranslatedMessage("mwi33"), this.UDOCode));
            }

            try
            {
                SetDbVer();
                LoadedFromUI = true;
                foreach (string childKey in ChildDictionary.Values)
                {
                    // The last row is cast to ChildBeans so that IsRowFilled can be called on it.
                    if ((Childs[childKey].Childs[Childs[childKey].Count - 1] as ChildBeans).IsRowFilled())
                    {
                        Childs[childKey].Add();
                    }
                }

                // A false result from BeforeAdd ends the call before any body loading, and the
                // finally block still sets RaiseEvents back to true.
                if (this.BeforeAdd() == false)
                {
                    return false;
                }

                // Events are turned off while the body is loaded. The finally block turns them
                // back on even if loading throws.
                this.RaiseEvents = false;

                bool result = false;
                if (this.NewMechanism)
                {
                    this.LoadToFormBodyNewMethodology(frm, true);
                }
                else
                {
                    LoadToFromBodyNew(frm, true);
                }

                // Reached only if the body loaded without throwing, so a completed load always
                // returns true.
                result = true;

                return result;
            }
            finally
            {
                this.RaiseEvents = true;
            }
        }

        /// <summary>
        /// Same sequence as the protected overload, but child collections are not given an extra
        /// row before BeforeAdd.
        /// </summary>
        public bool LoadToFormBeforeAdd(form frm)
        {
            if (!frm.BusinessObject.Type.Equals(this.UDOCode))
            {
                throw (new UDOException(Translation.GetTranslatedMessage("mwi33"), this.UDOCode));
            }

            try
            {
                SetDbVer();
                LoadedFromUI = true;
                if (this.BeforeAdd() == false)
                {
                    return false;
                }

                this.RaiseEvents = false;

                bool result = false;
                if (this.NewMechanism)
                {
                    this.LoadToFormBodyNewMethodology(frm, true);
                }
                else
                {
                    this.LoadToFromBodyNew(frm, true);
                }

                result = true;

                return result;
            }
            finally
            {
                this.RaiseEvents = true;
            }
        }

        /// <summary>
        /// Same sequence as the SAPbouiCOM form overload, applied to a DisposableForm wrapper. That
        /// wrapper's business object type is checked against UDOCode in the same way.
        /// </summary>
        public bool LoadToFormBeforeAdd(DisposableForm form)
        {
            if (!form.BusinessObject.Type.Equals(this.UDOCode))
            {
                throw (new UDOException(Translation.GetTranslatedMessage("mwi33"), this.UDOCode));
            }

            try
            {
                SetDbVer();
                LoadedFromUI = true;
                if (this.BeforeAdd() == false)
                {
                    return false;
                }

                this.RaiseEvents = false;

                bool result = false;
                if (this.NewMechanism)
                {
                    this.LoadToFormBodyNewMethodology(form, true);
                }
                else
                {
                    this.LoadToFromBodyNew(form, true);
                }

                result = true;

                return result;
            }
            finally
            {
                this.RaiseEvents = true;
            }
        }
    }
}
