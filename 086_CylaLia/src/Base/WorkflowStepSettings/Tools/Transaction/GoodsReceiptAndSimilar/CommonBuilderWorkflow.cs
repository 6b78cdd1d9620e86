/*
 * Builds the extra input controls of a receipt workflow step, covering goods receipt and
 * production receipt, on top of the state inherited from BuilderWorkflow. PreparingUDFField and
 * PreparingCustomField each read field metadata for a table chosen from the transaction. They pick
 * a control type per field, bind it to a key in the business item and seed that key with a
 * default. Both stack labels and inputs with two ControlTopResizer instances that start at the
 * inherited _lastTop, and both move _lastTop down afterwards, so calling them in turn places each
 * block below the previous one. The remaining helpers answer yes/no questions about classification
 * templates and catch weight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using CylaLia.Base.Extensions;
using CylaLia.BaseLayer.DI;
using CylaLia.Base.WorkflowStepSettings.Factory;
using CylaLia.Base.UDF;
using CylaLia.Connection;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Documents.Enums;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Tools.Extensions;

namespace CylaLia.Base.WorkflowStepSettings.Tools.Transaction.GoodsReceiptAndSimilar
{
    /// <summary>
    /// The constructor only forwards the item, connection and transaction to the base; _value,
    /// _connection, _transaction, _fv and _lastTop used below all come from there.
    /// </summary>
    public class CommonBuilderWorkflow : BuilderWorkflow
    {
        public CommonBuilderWorkflow(BusinessItem value, WMSConnection conn, TransactionWMS transaction) : base(value, conn, transaction) { }

        /// <summary>
        /// When the manager model is enabled, keeps only the source fields named in
        /// SelectedColumnDisplay, ordered alphabetically by those names. Unlisted source fields are
        /// dropped, names with no matching field are skipped, and a name listed twice adds its
        /// field twice. Matching is case-sensitive. Example: display {"B","A","X"} and source
        /// [A,B,C] give [A,B]. When the model is disabled, the source list comes back unchanged.
        /// </summary>
        private List<ICustomField> GetSortedListSourceUDF(UDFManagerModel _UDFManagerModel, List<ICustomField> udfSourceList)
        {
            if (_UDFManagerModel.Enabled)
            {
                //sort UDFSource
                List<ICustomField> The_sorted_list = new List<ICustomField>();
                foreach (string udfName in _UDFManagerModel.SelectedColumnDisplay.OrderBy(x => x))
                {
                    var _udfSourceModel = udfSourceList.FirstOrDefault(prp => prp.GetName().Equals(udfName));
                    if (_udfSourceModel != null)
                        The_sorted_list.Add(_udfSourceModel);
                }

                return The_sorted_list;
            }

            return udfSourceList;
        }

        /// <summary>
        /// Only goods receipt and production receipt map to a table; any other transaction yields
        /// an empty name, which makes PreparingUDFField skip loading fields.
        /// </summary>
        private string GetTableForTransaction()
        {
            string tableName = string.Empty;
            switch (_transaction)
            {
                case TransactionWMS.GoodsReceipt:
                    tableName = "PDN1";
                    break;
                case TransactionWMS.ProductionReceipt:
                    tableName = "@CT_PF_PRE1";
                    break;
                default:
                    break;
            }
            return tableName;
        }

        /// <summary>
        /// Adds one label and one input for each user-defined line field that the UDF manager marks
        /// for the main view, bound under "UDFLine_" plus the field name.
        /// </summary>
        protected void PreparingUDFField()
        {
            var tableName = GetTableForTransaction();

            // Labels go to topLabelResizer and inputs to mainLayoutResizer; both start at the
            // current _lastTop so the new block sits under what was laid out before.
            ControlTopResizer mainLayoutResizer = new ControlTopResizer(_lastTop, 0);

            ControlTopResizer topLabelResizer = new ControlTopResizer(_lastTop, 1);

            string fieldsMask = ""; //empty mas shows all availiable fields

            var _UDFManagerModel = new UDFManagerModel(CylaLia.Tools.UDF.UDFTypeLoadModel.ProcessingChanges, tableName, fieldsMask, 0, this._connection, null, null);

            // Returning here leaves _lastTop untouched, so later sections keep their position.
            if (_UDFManagerModel.SelectedColumnsShowInMain == null || !_UDFManagerModel.SelectedColumnsShowInMain.Any())
                return;

            //download the UDFs
            List<ICustomField> udfSourceList = new List<ICustomField>();
            // With an empty table name the list stays empty and the loop below adds nothing.
            if (!string.IsNullOrEmpty(tableName))
                udfSourceList = CylaLia.Core2.DI.Tools.UDFTools.GetUDFFromSystemTable(_connection.Token, tableName);

            // sorting the list
            udfSourceList = GetSortedListSourceUDF(_UDFManagerModel, udfSourceList);


            //select only this, which must be showed on the form
            foreach (ICustomField itm in udfSourceList.Where(k => _UDFManagerModel.SelectedColumnsShowInMain.Contains(k.GetName())))
            {
                var label = itm.GetDescription();
                FactoryLabelControl labelMng = TemplateControl.GoodsReceipt.Manager.GetLabel();
                labelMng.SetText(label);


                FactoryControl tboxMng;
                if (itm != null)
                {
                    // The branches are tested in order and the first match wins: the two status
                    // fields of @CT_PF_PRE2, then dates, then floats with the quantity subtype,
                    // then fields with valid values. A date field with valid values therefore
                    // still gets a date picker, and other floats fall through to a combo or a text
                    // box.
                    if (itm.GetName().Equals("BnQCStatus", StringComparison.InvariantCultureIgnoreCase) &&
                           itm.GetTableName().Equals("@CT_PF_PRE2", StringComparison.InvariantCultureIgnoreCase))
                        tboxMng = TemplateControl.GoodsReceipt.Manager.GetBnQCStatus();
                    else if (itm.GetName().Equals("BnStatus", StringComparison.InvariantCultureIgnoreCase) &&
                           itm.GetTableName().Equals("@CT_PF_PRE2", StringComparison.InvariantCultureIgnoreCase))
                        tboxMng = TemplateControl.GoodsReceipt.Manager.GetBnStatus();
                    else if (itm.GetType() == BoFieldTypes.db_Date)
                    {
                        tboxMng = TemplateControl.GoodsReceipt.Manager.GetCTDatePicker();
                    }
                    else if (itm.GetType() == BoFieldTypes.db_Float && itm.GetSubType() == BoFldSubTypes.st_Quantity)
                    {
                        tboxMng = TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbxUDF();
                    }
                    else if (itm.ValidValuesMD.Any())
                    {
                        tboxMng = TemplateControl.GoodsReceipt.Manager.GetCTComboUDF();
                        (tboxMng as Factory.FactoryCTCombo).DateBindURL = (tboxMng as Factory.FactoryCTCombo).DateBindURL + tableName + "/" + itm.GetName();

                        BusinessProperty b = new BusinessProperty()
                        {
                            Name = itm.GetName(),
                            DataType = PropertyDataType.BOString,
                            Required = false,
                        };
                        BusinessProperties properties = new BusinessProperties();
                        // b.Value is copied into the header after b has been passed to
                        // SetDefaultValueFieldFromSAP. Because the key is written here when
                        // absent, the guarded default at the end of the loop is skipped for
                        // combos, so they keep this value instead of GetDefaultValue.
                        _UDFManagerModel.SetDefaultValueFieldFromSAP(itm.GetName(), b, null);
                        // A list field gets its stored default here only when the header holds no
                        // value yet, like the guarded default further down.
                        if (!this._value.Header.Exists(k => k.Name.EqualsICIC(("UDFLine_" + itm.GetName()))))
                            this._value["UDFLine_" + itm.GetName()] = b.Value;
                    }
                    else
                    {
                        tboxMng = TemplateControl.GoodsReceipt.Manager.GetTextBox();
                    }

                    // These keys carry the "UDFLine_" prefix, while PreparingCustomField binds
                    // bare field names.
                    tboxMng.BindField = "UDFLine_" + itm.GetName(); ;
                    this._fv.AddControls(labelMng);
                    this._fv.AddControls(tboxMng);
                    topLabelResizer.AddControl(labelMng);
                    mainLayoutResizer.AddControl(tboxMng);

                    // An existing header value is never overwritten, so values already in the item
                    // survive a rebuild of the form. For a new key the control default is stored
                    // first, and the resulting header property is then handed to
                    // SetDefaultValueFieldFromSAP.
                    if (!this._value.Header.Exists(k => k.Name.EqualsICIC(("UDFLine_" + itm.GetName()))))
                    {
                        this._value["UDFLine_" + itm.GetName()] = GetDefaultValue(tboxMng);
                        var hdp = this._value.Header.FirstOrDefault(k => k.Name.EqualsICIC(("UDFLine_" + itm.GetName())));
                        _UDFManagerModel.SetDefaultValueFieldFromSAP(itm.GetName(), hdp, null);
                    }
                }
            }

            mainLayoutResizer.Resize();
            topLabelResizer.Resize();

            // _lastTop moves only when at least one label was added; with no fields shown it stays
            // where it was.
            if (topLabelResizer.GetListControl().Count > 0)
            {
                _lastTop = topLabelResizer.GetLastControlTop();
            }
        }

        /// <summary>
        /// Adds a label and input for each batch or serial field configured for this transaction,
        /// bound to the bare field name. Any type other than Batch or Serial leaves both lists
        /// empty and adds nothing.
        /// </summary>
        protected void PreparingCustomField(CustomFieldItemTypeEnum type)
        {
            ControlTopResizer mainLayoutResizer = new ControlTopResizer(_lastTop, 0);

            ControlTopResizer topLabelResizer = new ControlTopResizer(_lastTop, 1);

            List<string> fieldForSetup = new List<string>();

            List<string> fieldAvailiable = new List<string>();

            string dbTable = "";
            if (type == CustomFieldItemTypeEnum.Batch)
            {
                CylaLia.Base.WorkflowStepSettings.CustomFieldWorkflow.CustomFieldWorkflowReader customFields = new CylaLia.Base.WorkflowStepSettings.CustomFieldWorkflow.CustomFieldWorkflowReader(this._connection, this._transaction, CustomFieldItemTypeEnum.Batch);
                fieldForSetup = customFields.GetDisplayField().ToList();
                fieldAvailiable = customFields.GetAvailableSAPFields();
                // Production receipts read fields from @CT_PF_PRE2 for both batch and serial;
                // other transactions use OBTN for batches and OSRN for serials.
                if (_transaction == TransactionWMS.ProductionReceipt)
                {
                    dbTable = "@CT_PF_PRE2";
                }
                else
                {
                    dbTable = "OBTN";
                }
            }
            else if (type == CustomFieldItemTypeEnum.Serial)
            {
                CylaLia.Base.WorkflowStepSettings.CustomFieldWorkflow.CustomFieldWorkflowReader customFields = new CylaLia.Base.WorkflowStepSettings.CustomFieldWorkflow.CustomFieldWorkflowReader(this._connection, this._transaction, CustomFieldItemTypeEnum.Serial);
                fieldForSetup = customFields.GetDisplayField().ToList();
                fieldAvailiable = customFields.GetAvailableSAPFields();
                if (_transaction == TransactionWMS.ProductionReceipt)
                {
                    dbTable = "@CT_PF_PRE2";
                }
                else
                {
                    dbTable = "OSRN";
                }
            }

            foreach (string m in fieldForSetup)
            {
                if (string.IsNullOrEmpty(m))
                    continue;

                //field name
                var label = this._connection.ExecuteScalar<string>($"SELECT \"Descr\" FROM \"CUFD\" WHERE \"TableID\" = '{dbTable.Replace("'", "''")}' AND \"AliasID\" = '{m.Replace("'", "''")}' ");

                FactoryLabelControl labelMng = TemplateControl.GoodsReceipt.Manager.GetLabel();
                labelMng.SetText(string.IsNullOrEmpty(label) ? m : label);

                FactoryControl tboxMng;
                // Fields returned by GetAvailableSAPFields get no metadata lookup; only their name
                // decides the control.
                if (fieldAvailiable.Contains(m))
                {
                    // IndexOf > 0 needs "Date" after the first character and is case-sensitive:
                    // "ExpDate" gets a date picker, while "DateFrom" or "expdate" get a text box.
                    if (m.IndexOf("Date") > 0)
                    {
                        tboxMng = TemplateControl.GoodsReceipt.Manager.GetCTDatePicker();
                    }
                    else
                    {
                        tboxMng = TemplateControl.GoodsReceipt.Manager.GetTextBox();
                    }
                }
                else
                {
                    // Other fields need UDF metadata; when none is found the field is skipped
                    // before any control is added, so it gets no label either.
                    var UDFModel = CylaLia.Base.UDF.UDFChecking.Manager.LoadModel(this._connection, dbTable, m);
                    if (UDFModel == null)
                        continue;

                    // Same order as in PreparingUDFField, except that every float gets the
                    // quantity box regardless of subtype, and combos are chosen by validation
                    // type.
                    if (UDFModel.Name.Equals("BnQCStatus", StringComparison.InvariantCultureIgnoreCase) &&
                            UDFModel.TableName.Equals("@CT_PF_PRE2", StringComparison.InvariantCultureIgnoreCase))
                        tboxMng = TemplateControl.GoodsReceipt.Manager.GetBnQCStatus();
                    else if (UDFModel.Name.Equals("BnStatus", StringComparison.InvariantCultureIgnoreCase) &&
                           UDFModel.TableName.Equals("@CT_PF_PRE2", StringComparison.InvariantCultureIgnoreCase))
                        tboxMng = TemplateControl.GoodsReceipt.Manager.GetBnStatus();
                    else if (UDFModel.Type == BoFieldTypes.db_Date)
                    {
                        tboxMng = TemplateControl.GoodsReceipt.Manager.GetCTDatePicker();
                    }
                    else if (UDFModel.Type == BoFieldTypes.db_Float)
                    {
                        tboxMng = TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbxUDF();
                    }
                    else if (UDFModel.ValidationType == CylaLia.Tools.UDF.Enums.UDFValidationTypeEnum.ValidValues)
                    {
                        tboxMng = TemplateControl.GoodsReceipt.Manager.GetCTComboUDF();
                        (tboxMng as Factory.FactoryCTCombo).DateBindURL = (tboxMng as Factory.FactoryCTCombo).DateBindURL + dbTable + "/" + m;

                    }
                    else
                    {
                        tboxMng = TemplateControl.GoodsReceipt.Manager.GetTextBox();
                    }
                }

                tboxMng.BindField = m;

                this._fv.AddControls(labelMng);
                this._fv.AddControls(tboxMng);
                topLabelResizer.AddControl(labelMng);
                mainLayoutResizer.AddControl(tboxMng);

                // Unlike the UDF path, this always overwrites the item's value with the control
                // default, so a value set earlier under the same name is replaced.
                this._value[m] = GetDefaultValue(tboxMng);

            }

            mainLayoutResizer.Resize();
            topLabelResizer.Resize();

            // As in PreparingUDFField, _lastTop moves only if at least one field produced a label.
            if (topLabelResizer.GetListControl().Count > 0)
            {
                _lastTop = topLabelResizer.GetLastControlTop();
            }
        }

        /// <summary>
        /// Returns false when PF is not installed; otherwise true when any batch template row has
        /// "Classification" anywhere in its U_Template value cast to NVARCHAR(36).
        /// </summary>
        protected bool ShowClassificationBatch()
        {
            if (!this._connection.IsPFInstalled)
                return false;

            return this._connection.ExecuteScalar<int>("SELECT COUNT(*) FROM \"@CT_PF_OBTM\" " +
                "WHERE CAST(\"U_Template\" AS NVARCHAR(36)) LIKE N'%Classification%'") > 0;
        }

        protected bool ShowClassificationSerial()
        {
            if (!this._connection.IsPFInstalled)
                return false;

            return this._connection.ExecuteScalar<int>("SELECT COUNT(*) FROM \"@CT_PF_OSTM\" " +
                "WHERE CAST(\"U_DistTempl\" AS NVARCHAR(36)) LIKE N'%Classification%'") > 0;
        }

        /// <summary>
        /// Answers for the ItemCode currently held in the item, so the answer depends on ItemCode
        /// having been set before the call.
        /// </summary>
        protected bool CatchWeightEnabled()
        {
            if (this._connection.IsCatchWeightItem(this._value.GetValue<string>("ItemCode")))
            {
                return true;
            }

            return false;
        }
    }
}
