/*
 * Represents one routing operation property line of a bill of materials and keeps every value in
 * the inherited FieldDictionary under its field name. After InitChild subscribes the change
 * handlers, a new U_PrpCode is accepted only when the routing code, operation code and routing
 * operation number are filled and no line of the collection with the same routing and routing
 * operation already holds that code; on acceptance the unit of measure and condition values are
 * reset. Once the change is made, remarks and matching user-defined fields are copied from the
 * operation property table. The query for this is built once and cached on the master instance.
 * Both handlers return at once while the owning BillOfMaterial reports ChangingFromUdo.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Documents.OperationProperty;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Attributes;
using DInt = CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core.Factory;
using PostSharp.Patterns.Diagnostics;
using System.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    [Log]
    internal class BillOfMaterialRoutingOperationProperties : ChildBeans, IBillOfMaterialRoutingOperationProperties
    {
        #region Properties

        public string Code { get { return (string)FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public int LineId { get { return (int)FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }
        public string Object { get { return (string)FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public int LogInst { get { return (int)FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        /// <summary>
        /// U_BomCode and U_RevCode have no setter, so they can only be changed through
        /// FieldDictionary directly.
        /// </summary>
        [KeyProperty("U_ItemCode")]
        public string U_BomCode { get { return (string)FieldDictionary["U_BomCode"].Value; } }
        [KeyProperty("U_Revision")]
        public string U_RevCode { get { return (string)FieldDictionary["U_RevCode"].Value; } }
        public string U_RtgCode { get { return (string)FieldDictionary["U_RtgCode"].Value; } set { FieldDictionary["U_RtgCode"].Value = value; } }
        public int U_RtgOprCode { get { return (int)FieldDictionary["U_RtgOprCode"].Value; } set { FieldDictionary["U_RtgOprCode"].Value = value; } }
        public string U_OprCode { get { return (string)FieldDictionary["U_OprCode"].Value; } set { FieldDictionary["U_OprCode"].Value = value; } }
        public string U_PrpCode { get { return (string)FieldDictionary["U_PrpCode"].Value; } set { FieldDictionary["U_PrpCode"].Value = value; } }
        [System.ComponentModel.DefaultValue(Enumerators.ConditionType.Equal)]
        public ConditionType U_PrpConType { get { return (ConditionType)FieldDictionary["U_PrpConType"].Value; } set { FieldDictionary["U_PrpConType"].Value = value; } }
        public double U_PrpConValue { get { return (double)FieldDictionary["U_PrpConValue"].Value; } set { FieldDictionary["U_PrpConValue"].Value = value; } }
        public double U_PrpConValueTo { get { return (double)FieldDictionary["U_PrpConValueTo"].Value; } set { FieldDictionary["U_PrpConValueTo"].Value = value; } }
        public string U_UnitOfMeasure { get { return (string)FieldDictionary["U_UnitOfMeasure"].Value; } set { FieldDictionary["U_UnitOfMeasure"].Value = value; } }
        public string U_WordCode { get { return (string)FieldDictionary["U_WordCode"].Value; } set { FieldDictionary["U_WordCode"].Value = value; } }
        public string U_Remarks { get { return (string)FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }

        #endregion

        #region Enumerator
        public IEnumerator<IBillOfMaterialRoutingOperationProperties> GetEnumerator()
        {
            // Enumerates the lines of this collection object through ChildBeansEnum.
            return new ChildBeansEnum<IBillOfMaterialRoutingOperationProperties>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region Fields & Methods

        /// <summary>
        /// Cache for the generated query; only the master instance fills it, and other instances
        /// read the master's copy.
        /// </summary>
        internal string QueryForGetOperationProperties;

        internal string GetQueryForGetOperationProperties()
        {
            if (MasterChild)
            {
                if (string.IsNullOrEmpty(QueryForGetOperationProperties))
                {
                    StringBuilder sb = new StringBuilder();

                    sb.Append("Select \"U_OprPrpRemarks\" ");

                    // Creates an operation property document only to read its UDF names, which
                    // become quoted column names.
                    var udfs = (UdoFactoryClass.CreateDocument(Token, ObjectTypes.OperationProperty) as IOperationProperty).UDFItems.getUDFNames();

                    // With no UDFs the query selects only the remarks column.
                    if (udfs.Any())
                        sb.Append(string.Format(",  {0}", string.Join(",", udfs.Select(p => string.Format("\"{0}\"", p)))));

                    sb.Append(" from \"@CT_PF_OPRO\" where \"U_OprPrpCode\"= @PrpCode");


                    QueryForGetOperationProperties = sb.ToString();
                }

                return QueryForGetOperationProperties;
            }

            return (MasterBean as BillOfMaterialRoutingOperationProperties).GetQueryForGetOperationProperties();
        }

        #endregion

        #region Constructor
        public BillOfMaterialRoutingOperationProperties(bool master, IUDOBean bean)
            : base(master, bean)
        {

        }

        public BillOfMaterialRoutingOperationProperties(bool master)
            : base(master)
        {
        }
        public BillOfMaterialRoutingOperationProperties(ChildBeans beans)
            : base(beans)
        {
        }

        #endregion

        #region Overloaded Methods
        public override void InitChild()
        {
            base.InitChild();
            // The handlers are attached here and not in the constructors, so the U_PrpCode checks
            // and copying only run after InitChild.
            ValueChanged += BillOfMaterialRoutingOperationProperties_ValueChanged;
            ValueChanging += BillOfMaterialRoutingOperationProperties_ValueChanging;
        }


        /// <summary>
        /// Only U_PrpCode can be cancelled here; changes to every other property pass with canel
        /// left false.
        /// </summary>
        private void BillOfMaterialRoutingOperationProperties_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;
            switch (eventArgs.PropertyName)
            {
                case "U_PrpCode":
                    OnBeforeU_PrpCodeChanged(sender, eventArgs, out canel);
                    break;
            }
        }

        private void BillOfMaterialRoutingOperationProperties_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_PrpCode":
                    OnU_PrpCodeChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Returns true when a line has this object's U_RtgCode and U_RtgOprCode and the given
        /// property code.
        /// </summary>
        private bool ContainsPrpCode(string Code)
        {
            IBillOfMaterial udo = BaseUdo as IBillOfMaterial;

            // SetCurrentLine moves the collection's cursor, so the caller must restore the
            // position afterwards, as the finally block in OnBeforeU_PrpCodeChanged does.
            for (int i = 0; i < udo.RoutingOperationProperties.Count; i++)
            {
                udo.RoutingOperationProperties.SetCurrentLine(i);
                if (udo.RoutingOperationProperties.U_RtgCode == U_RtgCode &&
                    udo.RoutingOperationProperties.U_RtgOprCode == U_RtgOprCode &&
                     udo.RoutingOperationProperties.U_PrpCode == Code)

                    return true;
            }

            return false;
        }

        private void OnBeforeU_PrpCodeChanged(object sender, PropertyChangingEventArgs e, out bool cancel)
        {
            cancel = false;

            // Values set while ChangingFromUdo is true are taken without validation.
            if ((BaseUdo as BillOfMaterial).ChangingFromUdo)
                return;
            try
            {
                // Checks run in order: routing code, operation code, then routing operation
                // number, where 0 counts as not filled. Each failure cancels the change and
                // throws.
                if (string.IsNullOrEmpty(U_RtgCode))
                {
                    cancel = true;
                    throw new UDOException("Please Fill U_RtgCode First !!!", "Bill of Materials");
                }

                if (string.IsNullOrEmpty(U_OprCode))
                {
                    cancel = true;
                    throw new UDOException("Please Fill U_OprCode First !!!", "Bill of Materials");
                }

                if (U_RtgOprCode == 0)
                {
                    cancel = true;
                    throw new UDOException("Please Fill U_RtgOprCode First !!!", "Bill of Materials");
                }

                // A NewValue that is not a string arrives as null and is compared as such.
                if (!ContainsPrpCode(e.NewValue as string))
                {
                    // The accepted code invalidates the old unit and condition range, so they are
                    // cleared to empty and 0.
                    this.U_UnitOfMeasure = string.Empty;
                    this.U_PrpConValue = 0;
                    this.U_PrpConValueTo = 0;

                    return;
                }

                // A duplicate code cancels the change and throws the translated
                // CT_PF_BOM_OperPropExists message.
                cancel = true;
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_OperPropExists"), "Bill of Materials");
            }
            finally
            {
                (BaseUdo as BillOfMaterial).RoutingOperationProperties.SetCurrentLine(CurrentPos);
            }

        }

        private void OnU_PrpCodeChanged(object sender, PropertyChangedEventArgs e)
        {
            if ((BaseUdo as BillOfMaterial).ChangingFromUdo)
                return;

            // Copies the chosen property's data from the operation property table into this line.
            QueryManager qm = new QueryManager();
            qm.CommandText = GetQueryForGetOperationProperties();

            qm.AddParameter("PrpCode", U_PrpCode);
            using (CTRecordset rs = qm.Execute(Token))
            {
                // With no matching row, remarks and UDFs keep their current values.
                if (rs.RecordCount == 0)
                    return;
                // Column 0 is U_OprPrpRemarks, as fixed by the select list.
                U_Remarks = rs.Fields.Item("U_OprPrpRemarks").Value;
                var udfs = UDFItems.getUDFNames();

                // Starts at 1 to skip the remarks column and visit only the UDF columns.
                for (int i = 1; i < rs.Fields.Count; i++)
                {
                    ICTField field = rs.Fields.Item(i);
                    // Only columns whose name is also a UDF of this line are copied. A failed
                    // assignment is ignored, so the remaining fields are still copied.
                    if (udfs.Any(p => p == field.Name))
                    {
                        try
                        {
                            UDFItems.Item(field.Name).Value = field.Value;
                        }
                        catch
                        {

                        }
                    }

                }
            }
        }

        public override bool IsRowFilled()
        {
            // A line counts as filled only when U_PrpCode is non-empty; all other values are
            // ignored.
            return !string.IsNullOrEmpty(U_PrpCode);
        }


        #endregion

    }
}
