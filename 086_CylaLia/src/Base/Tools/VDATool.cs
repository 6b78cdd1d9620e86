/*
 * Decides from database-backed config whether part-number (VDA) or package-number checks apply to
 * a business partner code, and adds numbered scan rows to workflow steps. Each row is a label, a
 * text box bound to a Header property named like MnfCatalogNo1, and a clear button that calls
 * api/vda/clearvdafield with that field name as its key. Rows start at top 85 and move down 20 per
 * row, and the business item gets an empty value plus a required string Header property for each
 * field. SetVDAExtraFieldScan reads ExtraFieldDesc and the ExtraFieldValue property that
 * SetPackageNumberFields creates, and it looks for the lblVDA rows from SetVDAFields, so it
 * expects both to have run first. The remaining helpers rebuild the same numbered names to check
 * or reset their values.
 */
using CylaLia.Connection;
using CylaLia.Tools.CustomConfig;
using CylaLia.WebAPI.Model.BO;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.Tools
{
    public class VDATool
    {
        /// <summary>
        /// Returns true only when the global switch is on and cardCode appears in the
        /// semicolon-separated list, ignoring case. For example, with "C001;;C002" and "c002", the
        /// empty entry is dropped, the two codes remain and the result is true.
        /// </summary>
        public static bool VDAValidationEnabled(ICustomConfigReaderDB config, string cardCode)
        {
            bool vdaEnabled = config.ReadBoolValue("CommonCustomerVerifyPartNumbers");
            var cardCodes = config.ReadValue("CommonVerifyPartNumbersCardCodes").Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

            if (vdaEnabled && (cardCodes.Contains(cardCode, StringComparer.InvariantCultureIgnoreCase)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Follows the same rule as VDAValidationEnabled, but reads the dispatch-control
        /// package-number switch and card code list.
        /// </summary>
        public static bool DispachControlSUPackageNumberValidationEnabled(ICustomConfigReaderDB config, string cardCode)
        {
            bool CT_WMS_SUPackgCGVValidation = config.ReadBoolValue("DispatchControlBPVerifyPackageNumber");
            var cardCodes = config.ReadValue("DispatchControlVerifyPackageNumbersCardCodes").Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

            if (CT_WMS_SUPackgCGVValidation && (cardCodes.Contains(cardCode, StringComparer.InvariantCultureIgnoreCase)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike the two checks above, this reads no switch, and Contains has no comparer, so the
        /// card code must match a list entry exactly, including case.
        /// </summary>
        public static bool DispachControlVerifyPartNumbersCardCodes(ICustomConfigReaderDB config, string cardCode)
        {
            var cardCodes = config.ReadValue("DispatchControlVerifyPartNumbersCardCodes").Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

            if ((cardCodes.Contains(cardCode)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Appends numbered VDA scan rows to the step and registers a matching empty, required
        /// field on the business item for each row.
        /// </summary>
        public static void SetVDAFields(ICustomConfigReaderDB config, Step step, BusinessItem bi, string workflowName)
        {
            string vdaNumberOfScan;
            // Items is written back as an array at the end, so the new controls are collected in a
            // list first and appended after the existing ones.
            var items = step.Items.ToList();
            // Both dispatch-control workflow names, matched without regard to case, use their own
            // row count. Every other workflow uses the common setting.
            if (workflowName.Equals("DispatchControlItem", StringComparison.InvariantCultureIgnoreCase) || workflowName.Equals("DispatchControl", StringComparison.InvariantCultureIgnoreCase))
            {
                vdaNumberOfScan = config.ReadValue("DispatchControlVDANumberOfScan");
            }
            else
            {
                vdaNumberOfScan = config.ReadValue("CommonVDANumberOfScan");
            }

            int numOfVDAScan = 1;
            // An empty or non-numeric setting falls back to one row. A parsed value of 0 or less
            // leaves the loop with nothing to do, so no rows are added.
            if (!int.TryParse(vdaNumberOfScan, out numOfVDAScan))
            {
                numOfVDAScan = 1;
            }

            // With a count of 3, rows sit at tops 85, 105 and 125.
            int vdaTop = 85;
            for (int i = 1; i <= numOfVDAScan; i++)
            {
                // This one name serves as the text box binding, the business item key, the Header
                // property name and the clear button's key. CatalogNumbersFilled and
                // ClearVDAFieldsValue rebuild it as the field prefix plus the index.
                var bindField = $"MnfCatalogNo{i}";
                // All three controls in a row carry the same Visible binding to ShowVDAFields, so
                // they show and hide together.
                var lbl_VDA = new CylaLia.WebAPI.Model.UI.AppDescription.Item()
                {
                    Uid = $"lblVDA{i}",
                    Type = 4,
                    Height = 20,
                    Width = 70,
                    Top = vdaTop,
                    Left = 10,
                    ForeColor = 0,
                    FontSize = 8.0,
                    Enabled = 1,
                    BackgroundColor = "255;255;255",
                    CustomPropertyBinding = "Visible=ShowVDAFields"
                };
                lbl_VDA.Specyfic = new Specific();
                lbl_VDA.Specyfic.Title = "VDA";
                var tbx_VDA = new CylaLia.WebAPI.Model.UI.AppDescription.Item()
                {
                    Uid = $"tbxVDA{i}",
                    Type = 0,
                    Height = 20,
                    Width = 120,
                    Top = vdaTop,
                    Left = 80,
                    ForeColor = 0,
                    FontSize = 8.0,
                    Enabled = 1,
                    BackgroundColor = "255;255;255",
                    CustomPropertyBinding = "Visible=ShowVDAFields"
                };
                tbx_VDA.Specyfic = new Specific();
                // Binds the text box to the Header data source, using the row's field name for
                // display, value and bind member.
                tbx_VDA.Specyfic.Databind = new DatabindDescription()
                {
                    Type = "local",
                    DatasourceId = "Header",
                    DisplayMember = bindField,
                    ValueMember = bindField,
                    BindField = bindField
                };
                // The button sits 2 units above the label and text box at the right edge of the
                // row, at left 205 (the text box spans 80 to 200).
                var btn_ClearVDA = new CylaLia.WebAPI.Model.UI.AppDescription.Item()
                {
                    Uid = $"btnVDAClear{i}",
                    Type = 7,
                    Height = 20,
                    Width = 20,
                    Top = vdaTop - 2,
                    Left = 205,
                    ForeColor = 0,
                    Enabled = 1,
                    BackgroundColor = "255;255;255",
                    CustomPropertyBinding = "Visible=ShowVDAFields"
                };
                btn_ClearVDA.Specyfic = new Specific()
                {
                    DefaultImage = "cancel.png",
                    PressedImage = "cancel_down.png"
                };
                // The remote action sends the whole workflow object as content and the field name
                // as the uri parameter key. It names Workflow.Object as its return target.
                btn_ClearVDA.Specyfic.Actions = new ActionDescription[] {
                    new ActionDescription
                    {
                        Name = "a1",
                        OnEvent = "3",
                        Type = "remote",
                        Return = "Workflow.Object",
                        Url = "api/vda/clearvdafield",
                        Parameters = new ActionParameter[]
                        {
                            new ActionParameter
                            {
                                Name = "p1",
                                Type = "content",
                                Value = "Workflow.Object"
                            },
                            new ActionParameter
                            {
                                Name = "key",
                                Type = "uri",
                                Value = bindField
                            }
                        }
                    }
                };

                // Starting with an empty value means CatalogNumbersFilled treats the field as
                // unfilled until it is scanned. A second call on the same item adds another Header
                // property with the same name.
                bi[bindField] = "";
                bi.BusinessObject.Header.Add(new CylaLia.WebAPI.Model.BO.PropertyInfo()
                {
                    DataType = PropertyDataType.BOString,
                    Name = bindField,
                    Required = true,
                });
                items.Add(lbl_VDA);
                items.Add(tbx_VDA);
                items.Add(btn_ClearVDA);

                vdaTop += 20;
            }
            // Writes back the original items followed by the new rows, three controls per row.
            step.Items = items.ToArray();
        }

        /// <summary>
        /// Adds package-number scan rows, and optionally one extra user-field row, to the
        /// workflow's PackageNumber step. It does nothing when the package-number switch is off.
        /// </summary>
        public static void SetPackageNumberFields(WMSConnection conn, ICustomConfigReaderDB config, Workflow workfow)
        {
            if (!config.ReadBoolValue("DispatchControlBPVerifyPackageNumber")) { return; }

            // This is a direct cast, so a data-binding object that is not a BusinessItem throws
            // InvalidCastException.
            var bi = (BusinessItem)(workfow.DataBinding.Object);
            // The step is matched by name without regard to case. If it is missing, no items are
            // added and the business item is left unchanged.
            var packageStep = workfow.Steps.FirstOrDefault(prp => prp.Name.Equals("PackageNumber", StringComparison.InvariantCultureIgnoreCase));

            if (packageStep == null) { return; }

            string numOfPackageScan = config.ReadValue("DispatchControlPackageCodeNumberOfScan");
            var items = packageStep.Items.ToList();

            // Unlike SetVDAFields, an empty count setting adds nothing here and skips setting the
            // ExtraField values at the end. Only a non-empty, non-numeric value falls back to one
            // row.
            if (!string.IsNullOrEmpty(numOfPackageScan))
            {
                int numOfPackageNumberScan;
                if (!int.TryParse(numOfPackageScan, out numOfPackageNumberScan))
                {
                    numOfPackageNumberScan = 1;
                }

                int top = 85;
                for (int i = 1; i <= numOfPackageNumberScan; i++)
                {
                    var bindField = $"PackageNumber{i}";
                    var lbl_packageNumberScan = new CylaLia.WebAPI.Model.UI.AppDescription.Item()
                    {
                        Uid = $"lblPackageNumber{i}",
                        Type = 4,
                        Height = 20,
                        Width = 70,
                        Top = top,
                        Left = 10,
                        ForeColor = 0,
                        FontSize = 8.0,
                        Enabled = 1,
                        BackgroundColor = "255;255;255",
                        CustomPropertyBinding = "Visible=ShowVDAFields"
                    };
                    lbl_packageNumberScan.Specyfic = new Specific();
                    // Labels carry the row index, for example "VDA 1" and "VDA 2", unlike the
                    // plain "VDA" title used in SetVDAFields.
                    lbl_packageNumberScan.Specyfic.Title = $"VDA {i}";

                    var tbx_packageNumberScan = new CylaLia.WebAPI.Model.UI.AppDescription.Item()
                    {
                        Uid = $"tbxPackageNumber{i}",
                        Type = 0,
                        Height = 20,
                        Width = 120,
                        Top = top,
                        Left = 80,
                        ForeColor = 0,
                        FontSize = 8.0,
                        Enabled = 1,
                        BackgroundColor = "255;255;255",
                        CustomPropertyBinding = "Visible=ShowVDAFields"
                    };
                    tbx_packageNumberScan.Specyfic = new Specific();
                    tbx_packageNumberScan.Specyfic.Databind = new DatabindDescription()
                    {
                        Type = "local",
                        DatasourceId = "Header",
                        DisplayMember = bindField,
                        ValueMember = bindField,
                        BindField = bindField
                    };

                    var btn_ClearpackageNumberScan = new CylaLia.WebAPI.Model.UI.AppDescription.Item()
                    {
                        Uid = $"btnPackageNumberClear{i}",
                        Type = 7,
                        Height = 20,
                        Width = 20,
                        Top = top - 2,
                        Left = 205,
                        ForeColor = 0,
                        Enabled = 1,
                        BackgroundColor = "255;255;255",
                        CustomPropertyBinding = "Visible=ShowVDAFields"
                    };
                    btn_ClearpackageNumberScan.Specyfic = new Specific()
                    {
                        DefaultImage = "cancel.png",
                        PressedImage = "cancel_down.png"
                    };
                    btn_ClearpackageNumberScan.Specyfic.Actions = new ActionDescription[] {
                    new ActionDescription
                    {
                        Name = "a1",
                        OnEvent = "3",
                        Type = "remote",
                        Return = "Workflow.Object",
                        Url = "api/vda/clearvdafield",
                        Parameters = new ActionParameter[]
                        {
                            new ActionParameter
                            {
                                Name = "p1",
                                Type = "content",
                                Value = "Workflow.Object"
                            },
                            new ActionParameter
                            {
                                Name = "key",
                                Type = "uri",
                                Value = bindField
                            }
                        }
                    }
                };

                    // Sets an empty value and a required Header property, as SetVDAFields does, so
                    // each package number must be filled.
                    bi[bindField] = "";
                    bi.BusinessObject.Header.Add(new CylaLia.WebAPI.Model.BO.PropertyInfo()
                    {
                        DataType = PropertyDataType.BOString,
                        Name = bindField,
                        Required = true,
                    });
                    items.Add(lbl_packageNumberScan);
                    items.Add(tbx_packageNumberScan);
                    items.Add(btn_ClearpackageNumberScan);
                    top += 20;
                }

                // Extra Fields
                string extraFieldName = config.ReadValue("tbxDispatchControlPackageNumberExtraVieldOfScan");
                // Stays empty when no extra field is configured. That empty value, stored on the
                // item below, makes SetVDAExtraFieldScan skip its row.
                string extraFieldDesc = "";

                if (!string.IsNullOrEmpty(extraFieldName))
                {
                    // Looks up the user-field description by alias for table @CT_WMS_OVDA. Single
                    // quotes in the alias are doubled so it stays inside the N'' literal.
                    extraFieldDesc = conn.ExecuteScalar<string>($"SELECT \"Descr\" FROM \"CUFD\" WHERE \"AliasID\" = N'{extraFieldName.Replace("'", "''")}' AND \"TableID\" = N'{"@CT_WMS_OVDA"}'");

                    // Placed directly below the last package row. With two package rows, top has
                    // advanced from 85 to 125. These controls have no visibility binding.
                    var lbl_extraFieldDesc = new CylaLia.WebAPI.Model.UI.AppDescription.Item()
                    {
                        Uid = "lblExtraFieldDesc",
                        Type = 4,
                        Height = 20,
                        Width = 70,
                        Top = top,
                        Left = 10,
                        FontSize = 8.0,
                        ForeColor = 0,
                        Enabled = 1,
                        BackgroundColor = "255;255;255"
                    };
                    lbl_extraFieldDesc.Specyfic = new Specific();
                    lbl_extraFieldDesc.Specyfic.Title = extraFieldDesc;

                    var tbx_extraFieldDesc = new CylaLia.WebAPI.Model.UI.AppDescription.Item()
                    {
                        Uid = "tbxExtraFieldDesc",
                        Type = 0,
                        Height = 20,
                        Width = 120,
                        Top = top,
                        Left = 80,
                        FontSize = 8.0,
                        ForeColor = 0,
                        Enabled = 1,
                        BackgroundColor = "255;255;255"
                    };
                    tbx_extraFieldDesc.Specyfic = new Specific();
                    // The value lives under the fixed key ExtraFieldValue, whatever the configured
                    // field alias is.
                    tbx_extraFieldDesc.Specyfic.Databind = new DatabindDescription()
                    {
                        Type = "local",
                        DatasourceId = "Header",
                        DisplayMember = "ExtraFieldValue",
                        ValueMember = "ExtraFieldValue",
                        BindField = "ExtraFieldValue"
                    };

                    var btn_ClearExtraFieldesc = new CylaLia.WebAPI.Model.UI.AppDescription.Item()
                    {
                        Uid = "btnExtraFieldDesc",
                        Type = 7,
                        Height = 20,
                        Width = 20,
                        Top = top - 2,
                        Left = 205,
                        ForeColor = 0,
                        Enabled = 1,
                        BackgroundColor = "255;255;255"
                    };
                    btn_ClearExtraFieldesc.Specyfic = new Specific()
                    {
                        DefaultImage = "cancel.png",
                        PressedImage = "cancel_down.png"
                    };
                    btn_ClearExtraFieldesc.Specyfic.Actions = new ActionDescription[] {
                    new ActionDescription
                    {
                        Name = "a1",
                        OnEvent = "3",
                        Type = "remote",
                        Return = "Workflow.Object",
                        Url = "api/vda/clearvdafield",
                        Parameters = new ActionParameter[]
                        {
                            new ActionParameter
                            {
                                Name = "p1",
                                Type = "content",
                                Value = "Workflow.Object"
                            },
                            new ActionParameter
                            {
                                Name = "key",
                                Type = "uri",
                                Value = "ExtraFieldValue"
                            }
                        }
                    }
                };

                    // This Header property is what SetVDAExtraFieldScan later fetches with First
                    // and marks as required.
                    bi.BusinessObject.Header.Add(new CylaLia.WebAPI.Model.BO.PropertyInfo()
                    {
                        DataType = PropertyDataType.BOString,
                        Name = "ExtraFieldValue",
                        Required = true,
                    });
                    items.Add(lbl_extraFieldDesc);
                    items.Add(tbx_extraFieldDesc);
                    items.Add(btn_ClearExtraFieldesc);
                }
                // These three values are set whether or not an extra field is configured. They are
                // how SetVDAExtraFieldScan learns the field's description.
                bi["ExtraFieldName"] = extraFieldName;
                bi["ExtraFieldValue"] = "";
                bi["ExtraFieldDesc"] = extraFieldDesc;
                packageStep.Items = items.ToArray();
            }
        }

        /// <summary>
        /// Adds the extra user-field row to a VDA step, directly below its last lblVDA row, but
        /// only when ExtraFieldDesc on the item is non-empty.
        /// </summary>
        public static void SetVDAExtraFieldScan(ICustomConfigReaderDB config, Step step, BusinessItem bi)
        {
            var bindField = "ExtraFieldValue";
            string eFieldDesc = bi["ExtraFieldDesc"];

            if (!string.IsNullOrEmpty(eFieldDesc))
            {
                int numOfVDAScan;
                // Always reads the dispatch-control count, whatever the workflow. It must match
                // the count SetVDAFields used, or the label lookup below finds nothing.
                if (!int.TryParse(config.ReadValue("DispatchControlVDANumberOfScan"), out numOfVDAScan))
                {
                    numOfVDAScan = 1;
                }
                var items = step.Items.ToList();
                // With 2 scans, lblVDA2 sits at 105, so the extra row goes at 125. If no such
                // label exists, including for a count of 0, FirstOrDefault returns null and
                // reading Top throws NullReferenceException.
                int eFieldTop = items.FirstOrDefault(prp => prp.Uid.Equals($"lblVDA{numOfVDAScan}", StringComparison.InvariantCultureIgnoreCase)).Top + 20;

                var lblExtraFieldDesc = new CylaLia.WebAPI.Model.UI.AppDescription.Item()
                {
                    Uid = "lblExtraFieldDesc",
                    Type = 4,
                    Height = 20,
                    Width = 70,
                    Top = eFieldTop,
                    Left = 10,
                    FontSize = 8.0,
                    ForeColor = 0,
                    Enabled = 1,
                    BackgroundColor = "255;255;255"
                };
                lblExtraFieldDesc.Specyfic = new Specific();
                lblExtraFieldDesc.Specyfic.Title = eFieldDesc;

                var tbxExtraFieldDesc = new CylaLia.WebAPI.Model.UI.AppDescription.Item()
                {
                    Uid = "tbxExtraFieldDesc",
                    Type = 0,
                    Height = 20,
                    Width = 120,
                    Top = eFieldTop,
                    Left = 80,
                    FontSize = 8.0,
                    ForeColor = 0,
                    Enabled = 1,
                    BackgroundColor = "255;255;255"
                };
                tbxExtraFieldDesc.Specyfic = new Specific();
                tbxExtraFieldDesc.Specyfic.Databind = new DatabindDescription()
                {
                    Type = "local",
                    DatasourceId = "Header",
                    DisplayMember = bindField,
                    ValueMember = bindField,
                    BindField = bindField
                };

                var btn_ClearExtraFieldesc = new CylaLia.WebAPI.Model.UI.AppDescription.Item()
                {
                    Uid = "btnExtraFieldDesc",
                    Type = 7,
                    Height = 20,
                    Width = 20,
                    Top = eFieldTop - 2,
                    Left = 205,
                    ForeColor = 0,
                    Enabled = 1,
                    BackgroundColor = "255;255;255"
                };
                btn_ClearExtraFieldesc.Specyfic = new Specific()
                {
                    DefaultImage = "cancel.png",
                    PressedImage = "cancel_down.png"
                };
                btn_ClearExtraFieldesc.Specyfic.Actions = new ActionDescription[] {
                    new ActionDescription
                    {
                        Name = "a1",
                        OnEvent = "3",
                        Type = "remote",
                        Return = "Workflow.Object",
                        Url = "api/vda/clearvdafield",
                        Parameters = new ActionParameter[]
                        {
                            new ActionParameter
                            {
                                Name = "p1",
                                Type = "content",
                                Value = "Workflow.Object"
                            },
                            new ActionParameter
                            {
                                Name = "key",
                                Type = "uri",
                                Value = bindField
                            }
                        }
                    }
                };
                // Resets the value so an earlier entry does not carry over into this step.
                bi[bindField] = "";
                // Throws InvalidOperationException if the Header has no ExtraFieldValue property.
                // Only SetPackageNumberFields adds it, and only when an extra field is configured.
                var pr = bi.BusinessObject.Header.First(prp => prp.Name.Equals(bindField, StringComparison.InvariantCultureIgnoreCase));
                pr.Required = true;

                items.Add(lblExtraFieldDesc);
                items.Add(tbxExtraFieldDesc);
                items.Add(btn_ClearExtraFieldesc);

                eFieldTop += 20;
                step.Items = items.ToArray();
            }
        }

        /// <summary>
        /// Returns true when every Header property named fieldsName1 through fieldsNameN has a
        /// non-empty value. Names absent from the Header are ignored, so when none match, All over
        /// an empty sequence returns true.
        /// </summary>
        public static bool CatalogNumbersFilled(BusinessItem value, string fieldsName, int numOfVDAScan)
        {
            var propList = GetVdaProperties(fieldsName, numOfVDAScan);

            return value.Header
                // Filter by name
                .Where(pr => propList.Contains(pr.Name))
                // return false if any property have not a value
                .All(pr => !string.IsNullOrEmpty(pr.Value));
        }

        /// <summary>
        /// Builds the numbered names with no separator. For example, ("MnfCatalogNo", 3) gives
        /// MnfCatalogNo1, MnfCatalogNo2 and MnfCatalogNo3, and a count of 0 or less gives an empty
        /// list.
        /// </summary>
        public static List<string> GetVdaProperties(string fieldsName, int numOfVDAScan)
        {
            var vdaFields = new List<string>();
            for (int i = 1; i <= numOfVDAScan; i++)
            {
                vdaFields.Add(fieldsName + i.ToString());
            }
            return vdaFields;
        }

        /// <summary>
        /// Empties each numbered field and then the shared extra field value, so the whole scan set
        /// can be entered again.
        /// </summary>
        public static void ClearVDAFieldsValue(BusinessItem value, string fieldsName, int numOfVDAScan)
        {
            foreach (var field in GetVdaProperties(fieldsName, numOfVDAScan))
            {
                value[field] = "";
            }
            ClearExtraFieldsValue(value);
        }

        /// <summary>
        /// Sets ExtraFieldValue to empty, the same key the extra-field text box and its clear
        /// button use.
        /// </summary>
        public static void ClearExtraFieldsValue(BusinessItem value)
        {
            value["ExtraFieldValue"] = "";
        }
    }
}
