/*
 * Holds the resource-property rows of a bill of materials routing operation, each reading and
 * writing its columns through FieldDictionary. Changing U_PrpCode drives two handlers that
 * InitChild attaches. The before-change handler checks that routing, operation and resource codes
 * are set and that the same property is not already on that resource. The after-change handler
 * queries "@CT_PF_OPRR" to copy remarks and same-named UDF values into the row. Both handlers do
 * nothing while the owning BillOfMaterial has ChangingFromUdo set, and the lookup query is built
 * once on the master bean and shared by the child beans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.ResourceProperty;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal class BillOfMaterialRoutingOperationResourceProperties : ChildBeans, IBillOfMaterialRoutingOperationResourceProperties
    {
        /// <summary>
        /// Cached SQL text for the property lookup, filled only on the master instance; while null
        /// or empty, the next GetQueryForGetResourceProperties call rebuilds it.
        /// </summary>
        internal string QueryForGetResourceProperties;

        #region SAP ALIASES
        /// <summary>
        /// Each alias reads and writes the FieldDictionary entry of the same name, and the getter's
        /// cast throws if the stored value has another type.
        /// </summary>
        public string Code
        {
            get { return ((string)(FieldDictionary["Code"].Value)); }
            set { FieldDictionary["Code"].Value = value; }
        }
        public int LineId
        {
            get { return ((int)(FieldDictionary["LineId"].Value)); }
            set { FieldDictionary["LineId"].Value = value; }
        }
        public string Object
        {
            get { return ((string)(FieldDictionary["Object"].Value)); }
            set { FieldDictionary["Object"].Value = value; }
        }
        public int LogInst
        {
            get { return ((int)(FieldDictionary["LogInst"].Value)); }
            set { FieldDictionary["LogInst"].Value = value; }
        }
        /// <summary>
        /// Read-only here; the KeyProperty attribute names "U_ItemCode" for this field.
        /// </summary>
        [KeyProperty("U_ItemCode")]
        public string U_BomCode { get { return ((string)(FieldDictionary["U_BomCode"].Value)); } }

        [KeyProperty("U_Revision")]
        public string U_RevCode { get { return ((string)(FieldDictionary["U_RevCode"].Value)); } }
        public string U_RtgCode
        {
            get { return ((string)(FieldDictionary["U_RtgCode"].Value)); }
            set { FieldDictionary["U_RtgCode"].Value = value; }
        }
        public int U_RtgOprCode
        {
            get { return ((int)(FieldDictionary["U_RtgOprCode"].Value)); }
            set { FieldDictionary["U_RtgOprCode"].Value = value; }
        }
        public string U_OprCode
        {
            get { return ((string)(FieldDictionary["U_OprCode"].Value)); }
            set { FieldDictionary["U_OprCode"].Value = value; }
        }
        public string U_PrpCode
        {
            get { return ((string)(FieldDictionary["U_PrpCode"].Value)); }
            set { FieldDictionary["U_PrpCode"].Value = value; }
        }
        /// <summary>
        /// The stored value is cast straight to the ConditionType enum.
        /// </summary>
        public ConditionType U_PrpConType
        {
            get { return ((ConditionType)(FieldDictionary["U_PrpConType"].Value)); }
            set { FieldDictionary["U_PrpConType"].Value = value; }
        }
        public double U_PrpConValue
        {
            get { return ((double)(FieldDictionary["U_PrpConValue"].Value)); }
            set { FieldDictionary["U_PrpConValue"].Value = value; }
        }
        public double U_PrpConValueTo
        {
            get { return ((double)(FieldDictionary["U_PrpConValueTo"].Value)); }
            set { FieldDictionary["U_PrpConValueTo"].Value = value; }
        }
        public string U_UnitOfMeasure
        {
            get { return ((string)(FieldDictionary["U_UnitOfMeasure"].Value)); }
            set { FieldDictionary["U_UnitOfMeasure"].Value = value; }
        }
        public int U_RtOpRscCode
        {
            get { return ((int)(FieldDictionary["U_RtOpRscCode"].Value)); }
            set { FieldDictionary["U_RtOpRscCode"].Value = value; }
        }
        public string U_WordCode
        {
            get { return ((string)(FieldDictionary["U_WordCode"].Value)); }
            set { FieldDictionary["U_WordCode"].Value = value; }
        }

        public string U_Remarks
        {
            get { return ((string)(FieldDictionary["U_Remarks"].Value)); }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }

        #endregion

        /// <summary>
        /// Lets the rows be walked with foreach through ChildBeansEnum, typed to the public
        /// interface.
        /// </summary>
        public IEnumerator<IBillOfMaterialRoutingOperationResourceProperties> GetEnumerator()
        {
            return new ChildBeansEnum<IBillOfMaterialRoutingOperationResourceProperties>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal string GetQueryForGetResourceProperties()
        {
            if (MasterChild)
            {
                if (string.IsNullOrEmpty(QueryForGetResourceProperties))
                {
                    var QueryBuilder = new StringBuilder();
                    QueryBuilder.Append("Select \"U_RscPrpRemarks\"");
                    // The UDF column list is taken from a freshly created ResourceProperty
                    // document, so the selected columns follow that object's user fields.
                    IResourceProperty resourceProperties = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ResourceProperty) as IResourceProperty;
                    var GetUDFColumns = resourceProperties.UDFItems.getUDFNames();
                    // With no UDFs, only the remarks column is selected.
                    if (GetUDFColumns.Any())
                        QueryBuilder.Append(string.Format(",  {0}", string.Join(",", GetUDFColumns.Select(p => string.Format("\"{0}\"", p)))));
                    QueryBuilder.Append(" from \"@CT_PF_OPRR\" where \"U_RscPrpCode\"= @PrpCode");
                    QueryForGetResourceProperties = QueryBuilder.ToString();
                }
                return QueryForGetResourceProperties;
            }
            return (MasterBean as BillOfMaterialRoutingOperationResourceProperties).GetQueryForGetResourceProperties();

        }

        public BillOfMaterialRoutingOperationResourceProperties(bool master, IUDOBean bean) : base(master, bean) {}
        public BillOfMaterialRoutingOperationResourceProperties(bool master) : base(master) {}
        public BillOfMaterialRoutingOperationResourceProperties(ChildBeans beans) : base(beans) {}

        /// <summary>
        /// The change handlers are attached only here, so property changes go unchecked until
        /// InitChild has run.
        /// </summary>
        public override void InitChild()
        {
            base.InitChild();
            ValueChanged += BillOfMaterialRoutingOperationResourceProperties_ValueChanged;
            ValueChanging += BillOfMaterialRoutingOperationResourceProperties_ValueChanging;
        }

        /// <summary>
        /// Only U_PrpCode is routed; for any other property, cancel stays false and the change
        /// proceeds.
        /// </summary>
        private void BillOfMaterialRoutingOperationResourceProperties_ValueChanging(object sender, PropertyChangingEventArgs eventArgs,out bool canel)
        {
            canel = false;
            switch (eventArgs.PropertyName)
            {
                case "U_PrpCode": OnBeforeU_PrpCodeChanged(sender, eventArgs, out canel); break;
            }

        }

        private void BillOfMaterialRoutingOperationResourceProperties_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_PrpCode":OnU_PrpCodeChanged(sender, eventArgs); break;
            }
        }

        /// <summary>
        /// Walks every row of the owning BOM's collection with SetCurrentLine. It returns true when
        /// one row has the same routing, routing operation and resource codes and the given
        /// property code. Because this moves the shared current line, the caller restores it
        /// afterwards.
        /// </summary>
        private bool ContainsPrpCode(string Code)
        {
            IBillOfMaterial baseObj = ((IBillOfMaterial)BaseUdo);
            for (int i = 0; i < baseObj.RoutingsOperationResourceProperties.Count; i++)
            {
                baseObj.RoutingsOperationResourceProperties.SetCurrentLine(i);
                if (baseObj.RoutingsOperationResourceProperties.U_RtgCode == U_RtgCode &&
                    baseObj.RoutingsOperationResourceProperties.U_RtgOprCode == U_RtgOprCode &&
                    baseObj.RoutingsOperationResourceProperties.U_RtOpRscCode == U_RtOpRscCode &&
                    baseObj.RoutingsOperationResourceProperties.U_PrpCode == Code
                 ) return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the row from the property master once the code is set. With no matching record,
        /// the row is left as it is.
        /// </summary>
        private void OnU_PrpCodeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (((BillOfMaterial)BaseUdo).ChangingFromUdo) return;

            QueryManager qm = new QueryManager() { CommandText = GetQueryForGetResourceProperties() };
            qm.AddParameter("PrpCode", U_PrpCode);

            using (var rs = qm.Execute(Token))
            {
                if (rs.RecordCount == 0) return;

                U_Remarks = rs.Fields.Item("U_RscPrpRemarks").Value;
                var Columns = UDFItems.getUDFNames();
                // Starts at 1 because column 0 is U_RscPrpRemarks, already copied above. A column
                // is copied only when this row has a UDF of that name, and a failed assignment is
                // ignored so the remaining columns are still tried.
                for (int i = 1; i < rs.Fields.Count; i++)
                {
                    var field = rs.Fields.Item(i);
                    if (Columns.Any(p => p == field.Name))
                    {
                        try
                        {
                            UDFItems.Item(field.Name).Value = field.Value;
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// The checks run in a fixed order and the first failure stops the rest. For example, with
        /// U_RtgCode filled but U_RtgOprCode equal to 0, cancel becomes true and the "Please Fill
        /// U_RtgOprCode First !!!" UDOException is thrown. cancel is set before each throw so the
        /// change is marked as rejected.
        /// </summary>
        private void OnBeforeU_PrpCodeChanged(object newValue, PropertyChangingEventArgs e,out bool cancel)
        {
            cancel = false;
            if (((BillOfMaterial)BaseUdo).ChangingFromUdo) return;

            try
            {
                if (string.IsNullOrEmpty(U_RtgCode))
                {
                    cancel = true;
                    throw new UDOException("Please Fill U_RtgCode First !!!", "Bill of Materials");
                }
                if (U_RtgOprCode == 0)
                {
                    cancel = true;
                    throw new UDOException("Please Fill U_RtgOprCode First !!!", "Bill of Materials");
                }
                if (U_RtOpRscCode == 0)
                {
                    cancel = true;
                    throw new UDOException("Please Fill U_RtOpRscCode First !!!", "Bill of Materials");
                }
                // A new code that is not already present clears the unit of measure and both
                // condition values, since they belonged to the previous property.
                if (!ContainsPrpCode(e.NewValue as string))
                {
                    U_UnitOfMeasure = string.Empty;
                    U_PrpConValue = 0;
                    U_PrpConValueTo = 0;
                    return;
                }
                else
                {
                    // The same property already on this routing, operation and resource
                    // combination rejects the change with a translated message.
                    cancel = true;
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_ResPropExists"), "Bill of Materials");
                }
            }
            finally
            {
                ((BillOfMaterial)BaseUdo).RoutingsOperationResourceProperties.SetCurrentLine(CurrentPos);
            }


        }

        /// <summary>
        /// A row counts as filled only when it has a property code, whatever the other columns
        /// hold.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_PrpCode);
        }
    }
}
