/*
 * Maps a bill-of-materials record onto a field dictionary and exposes its child tables, then fills
 * a user interface form's data sources from it. Each UDF property reads and writes the
 * FieldDictionary entry under its own name, and each child-table property reads or replaces the
 * current child of a Childs entry. FillAllUserDataSource picks a path by form type. The
 * bill-of-materials form gets a refreshed total, filled data, a rebuilt revision combo box and OCR
 * codes; any other form gets the revision name and routing names from queries. Clean cuts this
 * task's links to operations, successors and predecessor, optionally cleaning linked tasks first.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.API.Common;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Tools;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using BoFieldTypes = SAPbobsCOM.BoFieldTypes;
using BoFldSubTypes = SAPbobsCOM.BoFldSubTypes;
using CylaLia.ProcessForce.API.Core.Annotations;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial, IManufacturingOrderTask
    {
        #region UDF
        /// <summary>
        /// Like the other UDF properties, this one only forwards to the FieldDictionary entry keyed
        /// by the property name, so the stored entry is the single source of the value; the
        /// attributes carry the field type, size, alias and form placement.
        /// </summary>
        [ExtendAlias("BatchSize")]
        [UDF(BoFieldTypes.db_Float, 17, BoFldSubTypes.st_Quantity)]
        [FormColumn(5, "Batch Size", 1, 3)]
        public double U_BatchSize
        {
            get => FieldDictionary["U_BatchSize"].Value;
            set => FieldDictionary["U_BatchSize"].Value = value;
        }

        [ExtendAlias("Currency")]
        [UDF(BoFieldTypes.db_Alpha, 3)]
        [FormColumn(7, "Currency", 2, 3)]
        public string U_Currency
        {
            get => FieldDictionary["U_Currency"].Value;
            set => FieldDictionary["U_Currency"].Value = value;
        }

        /// <summary>
        /// The default is given by attribute, so it applies only where that attribute is read; the
        /// getter itself returns whatever the dictionary entry holds.
        /// </summary>
        [DefaultValue(ProductionType.Internal)]
        [ExtendAlias("ProductionType")]
        [UDF(BoFieldTypes.db_Alpha, 10)]
        [FormColumn(9, "Production Type", 1, 4, typeof(ProductionType))]
        public ProductionType U_ProdType
        {
            get => FieldDictionary["U_ProdType"].Value;
            set => FieldDictionary["U_ProdType"].Value = value;
        }

        /// <summary>
        /// A default of 100.0 is declared for yield, again only through the attribute.
        /// </summary>
        [DefaultValue(100.0)]
        [ExtendAlias("Yield")]
        [UDF(BoFieldTypes.db_Float, 17, BoFldSubTypes.st_Quantity)]
        [FormColumn(11, "Yield", 2, 4)]
        public double U_Yield
        {
            get => FieldDictionary["U_Yield"].Value;
            set => FieldDictionary["U_Yield"].Value = value;
        }

        [ExtendAlias("TotalQuantity")]
        [UDF(BoFieldTypes.db_Float, 17, BoFldSubTypes.st_Quantity)]
        [FormColumn(13, "Total Quantity", 1, 5)]
        public double TotalQuantity
        {
            // The getter can change state: in DI mode every read first runs RefreshTotalQty, so
            // callers get a recalculated value. Otherwise it returns the stored value as it is.
            get
            {
                if (DIMode.Equals(true))
                    RefreshTotalQty();

                return FieldDictionary["TotalQuantity"].Value;
            }
            set => FieldDictionary["TotalQuantity"].Value = value;
        }

        [ExtendAlias("Remarks")]
        [UDF(BoFieldTypes.db_Memo, 254)]
        [FormColumn(15, "Remarks", 1)]
        public string U_Remarks
        {
            get => FieldDictionary["U_Remarks"].Value;
            set => FieldDictionary["U_Remarks"].Value = value;
        }

        [ExtendAlias("YieldFormula")]
        [UDF(BoFieldTypes.db_Memo, 254)]
        [FormColumn(17, "Yield Formula", 1)]
        public string U_YieldFormula
        {
            get => FieldDictionary["U_YieldFormula"].Value;
            set => FieldDictionary["U_YieldFormula"].Value = value;
        }

        [ExtendAlias("ItemFormula")]
        [UDF(BoFieldTypes.db_Memo, 254)]
        [FormColumn(19, "Items Formula", 1)]
        public string U_ItemFormula
        {
            get => FieldDictionary["U_ItemFormula"].Value;
            set => FieldDictionary["U_ItemFormula"].Value = value;
        }

        [ExtendAlias("ScrapFormula")]
        [UDF(BoFieldTypes.db_Memo, 254)]
        [FormColumn(21, "Scrap Formula", 1)]
        public string U_ScrapFormula
        {
            get => FieldDictionary["U_ScrapFormula"].Value;
            set => FieldDictionary["U_ScrapFormula"].Value = value;
        }

        [ExtendAlias("CoproductFormula")]
        [UDF(BoFieldTypes.db_Memo, 254)]
        [FormColumn(23, "Co-product Formula", 1)]
        public string U_CoproductFormula
        {
            get => FieldDictionary["U_CoproductFormula"].Value;
            set => FieldDictionary["U_CoproductFormula"].Value = value;
        }

        [ExtendAlias("Instructions")]
        [UDF(BoFieldTypes.db_Memo)]
        [FormColumn(25, "Instructions", 1)]
        public string U_Instructions
        {
            get => FieldDictionary["U_Instructions"].Value;
            set => FieldDictionary["U_Instructions"].Value = value;
        }

        #endregion UDF
        #region ChildTables
        /// <summary>
        /// Each child property returns the current child of its Childs entry cast with "as", so a
        /// child of another type reads as null. The setter stores the value as ChildBeans, so a
        /// value that is not ChildBeans stores null. Several keys differ from the property names,
        /// for example "Attachment", "RtgOperations" and "operRelations".
        /// </summary>
        public IBillOfMaterialItems Items { get { return Childs["Items"].CurrentChild as IBillOfMaterialItems; } set { Childs["Items"].CurrentChild = value as ChildBeans; } }
        public IBillOfMaterialCoProducts CoProducts { get { return Childs["CoProducts"].CurrentChild as IBillOfMaterialCoProducts; } set { Childs["CoProducts"].CurrentChild = value as ChildBeans; } }
        public IBillOfMaterialScraps Scraps { get { return Childs["Scraps"].CurrentChild as IBillOfMaterialScraps; } set { Childs["Scraps"].CurrentChild = value as ChildBeans; } }
        public IBillOfMaterialPhantoms Phantoms { get { return Childs["Phantoms"].CurrentChild as IBillOfMaterialPhantoms; } set { Childs["Phantoms"].CurrentChild = value as ChildBeans; } }
        public IBillOfMaterialAttachments Attachments { get { return Childs["Attachment"].CurrentChild as IBillOfMaterialAttachments; } set { Childs["Attachment"].CurrentChild = value as ChildBeans; } }
        public IBillOfMaterialRouting Routings { get { return Childs["Routings"].CurrentChild as IBillOfMaterialRouting; } set { Childs["Routings"].CurrentChild = value as ChildBeans; } }
        public IBillOfMaterialRoutingOperations RoutingOperations { get { return Childs["RtgOperations"].CurrentChild as IBillOfMaterialRoutingOperations; } set { Childs["RtgOperations"].CurrentChild = value as ChildBeans; } }
        public IBillOfMaterialRoutingOperationResources RoutingOperationResources { get { return Childs["RtgOprResource"].CurrentChild as IBillOfMaterialRoutingOperationResources; } set { Childs["RtgOprResource"].CurrentChild = value as ChildBeans; } }
        public IBillOfMaterialRoutingOperationProperties RoutingOperationProperties { get { return Childs["RtgOprProperties"].CurrentChild as IBillOfMaterialRoutingOperationProperties; } set { Childs["RtgOprProperties"].CurrentChild = value as ChildBeans; } }
        public IBillOfMaterialRoutingOperationResourceProperties RoutingsOperationResourceProperties { get { return Childs["RtgOprRscPrp"].CurrentChild as IBillOfMaterialRoutingOperationResourceProperties; } set { Childs["RtgOprRscPrp"].CurrentChild = value as ChildBeans; } }
        public IBillOfMaterialRoutingOperationInputOutput RoutingsOperationInputOutput { get { return Childs["RtgOprInOut"].CurrentChild as IBillOfMaterialRoutingOperationInputOutput; } set { Childs["RtgOprInOut"].CurrentChild = value as ChildBeans; } }
        public IBillOfMaterialRoutingOperationInputOutputProperties RoutingsOperationInputOutputProperties { get { return Childs["RtgOprIOPrp"].CurrentChild as IBillOfMaterialRoutingOperationInputOutputProperties; } set { Childs["RtgOprIOPrp"].CurrentChild = value as ChildBeans; } }
        public IBillOfMaterialRoutingOperationRelations RoutingsOperationRelation { get { return Childs["operRelations"].CurrentChild as IBillOfMaterialRoutingOperationRelations; } set { Childs["operRelations"].CurrentChild = value as ChildBeans; } }

        #endregion ChildTables
        /// <summary>
        /// Level is marked Ignore, unlike the UDF properties above, and is held in an ordinary
        /// auto-property rather than in FieldDictionary.
        /// </summary>
        [ExtendAlias("Level")]        
        [Ignore]
        public int Level { get; set; }

        /// <summary>
        /// Clean returns false instead of throwing. With recurrentlyAll, any exception while
        /// cleaning linked tasks skips the four resets, leaving the links as they were. For
        /// example, a second call with true finds Operations already null, throws in the first loop
        /// and returns false.
        /// </summary>
        public bool Clean(bool recurrentlyAll = false)
        {
            try
            {
                #region IMPLEMENTATION
                if (recurrentlyAll)
                {
                    foreach (IOperationTask operation in Operations)
                        operation.Clean(recurrentlyAll);
                    // Successors are cleaned through a cast to IBaseTask; one that is not an
                    // IBaseTask yields null and ends the whole call with false.
                    foreach (IManufacturingOrderTask prod in Sucessors)
                        (prod as IBaseTask).Clean(recurrentlyAll);
                    foreach (IOperationTask operation in templOperations)
                        operation.Clean(recurrentlyAll);

                }
                // The links are cleared only after the loops, because the loops read these same
                // collections.
                Sucessors = null;
                Predacessor = null;
                Operations = null;
                templOperations = null;

                return true;
                #endregion IMPLEMENTATION
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the backing dictionary itself, so callers that change it change this object's
        /// dimension parameters.
        /// </summary>
        public Dictionary<string, IDimensions> DimensionsParams => dimensionsParams;
        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            #region IMPLEMENTATION
            // Form TypeEx selects the path: only the bill-of-materials form type gets the full
            // fill, and every other type takes the technology path.
            switch (frm.TypeEx)
            {
                case "CT_PF_OBOMCode":
                    {
                        // The total is recalculated before FillAllUDSForBOM so the filled data and
                        // the revision lookup start from the current quantity.
                        RefreshTotalQty();
                        var data = FillAllUDSForBOM(this);

                        // With a single action, Parallel.Invoke runs it and waits for it to
                        // finish, so the combo box is filled before OcrCodes is set.
                        Parallel.Invoke(
                      () =>
                      {
                          var comboBox = (frm.Items.Item("13").Specific as SAPbouiCOM.ComboBox);
                          var validValues = comboBox.ValidValues;
                          // The existing valid values are removed first so that GetRevisions,
                          // given the item code and the filled data, starts from an empty list.
                          ClearComboBox(validValues);

                          GetRevisions(U_ItemCode, validValues, data);
                          // The combo box and its ValidValues are UI API COM objects, released
                          // here once they are filled.
                          Memory.ReleaseComObject(comboBox, validValues);
                      });
                        OcrCodes = GetOcrCodes();
                        break;
                    }
                default:
                    FillUDSForTechnology();
                    break;
            }
            #endregion IMPLEMENTATION
        }

        private void FillUDSForTechnology()
        {
            // RevisionName is set only when the query returns exactly one row; zero or several
            // rows leave the previous value in place.
            using (CylaLia.Core.DI.Database.CTRecordset recordset = Queries.Query.ItemDetailsQueries.GetItemNameAndRevisonName(Token, U_ItemCode, U_Revision))
            {
                if (recordset.RecordCount == 1)
                {
                    var fields = recordset.Fields;

                    var itemName = fields.Item(0).Value;
                    var revisionName = fields.Item(1).Value;

                    RevisionName = revisionName;
                }
            }

            // Only routings with a non-empty code are looked up. The query is lazy, so Any and the
            // routing query each run it again over Routings.
            var codes = Routings.Where(p => !string.IsNullOrEmpty(p.U_RtgCode)).Select(p => p.U_RtgCode);

            if (codes.Any())
            {
                using (var recordset = Queries.Query.TechnologyQueries.GetRoutingCodesAndNames(this.Token, codes))
                {
                    // The two field objects are fetched once and read again after each MoveNext,
                    // so each pass takes the name and code of the current row.
                    recordset.MoveFirst();
                    var fields = recordset.Fields;
                    var nameField = fields.Item(0);
                    var codeField = fields.Item(1);

                    for (var i = 0; i < recordset.RecordCount; i++)
                    {
                        var name = nameField.Value;
                        // The name goes to the first routing whose code matches the row. If
                        // several routings share a code, only the first one gets the name from
                        // that row.
                        dynamic code = codeField.Value;

                        (Routings.FirstOrDefault(p => p.U_RtgCode == code) as BillOfMaterialRouting).RtgName = name;
                        recordset.MoveNext();
                    }
                }
            }
        }

        /// <summary>
        /// Removes the entry at index 0 as many times as there were entries. For example, with 3
        /// values it removes index 0 three times, because each removal shifts the rest down. An
        /// empty list is left alone.
        /// </summary>
        private void ClearComboBox(SAPbouiCOM.ValidValues comboBox)
        {
            if (comboBox.Count > 0)
            {
                for (var i = comboBox.Count; i > 0; i--)
                {
                    comboBox.Remove(0,SAPbouiCOM.BoSearchKey.psk_Index);
                }
            }
        }
    }
}
