/*
 * Copies each child-row collection of a bulk change scenario model onto the matching child table
 * of the UDO object. Every Set method loops over the model rows. A row with line number zero is
 * written to the table's last line, or to a new line added when the last one is already filled.
 * Any other line number is looked up among existing beans, and a NotFoundException is thrown when
 * none matches. Non-null field values and then UDFs are copied onto the chosen row, and a final
 * Delete keeps only filled rows whose line number still appears in the model.
 */
using System.Linq;

using CylaLia.AppEngine.Base.Infrastructure.Exceptions;


using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
    public partial class BulkChangeScenarioSerializer : ProcessForceUdoBeanSerializer<Models.BulkChangeScenario,IBulkChangeScenario>
    {
	    /// <summary>
	    /// Syncs the filter item rows. The caller passes the existing rows as
	    /// filterItemsMasterBean, and rows with a non-zero line number are resolved against that
	    /// list rather than against udo.FilterItems.
	    /// </summary>
	    private void SetFilterItems(IBulkChangeScenario udo,Models.BulkChangeScenario model,System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> filterItemsMasterBean)
            {
				// Holds the serializer instance whose UDFsToUdo is called inside the lambda below.
				var iot = this;
                // The model rows are processed in their own order, so new rows are appended to the
                // table in that same order.
                model.FilterItems.ToList().ForEach(filterItems=>
                {
                    IBulkChangeScenarioFilterItems childBean_3ec6c5c0 = null;
                    // A zero line number marks a row that has no line in the UDO yet, so it is
                    // placed at the end of the table instead of being looked up.
                    if(filterItems.U_LineNum == 0)
                    {
                        // Points the table's cursor at its last line before checking whether that
                        // line is already in use.
                        udo.FilterItems.SetCurrentLine(udo.FilterItems.Count - 1);

						// Reuses a trailing empty line instead of stacking another blank one. For
						// example, a table holding a single unfilled line (Count 1) gets that line
						// at index 0 reused. Once it is filled, the next zero-numbered row
						// triggers Add and the cursor moves to index 1.
						if ((udo.FilterItems as IAdvancedUDOChildBean).IsRowFilled())
						{
							udo.FilterItems.Add();
							udo.FilterItems.SetCurrentLine(udo.FilterItems.Count - 1);
						}
                        // The collection object itself is used as the row, so the writes below
                        // land on whatever line the cursor was just set to.
                        childBean_3ec6c5c0 = udo.FilterItems;
                    }
                    else
                    {
                        // Matches on U_LineNum. If several beans share a number, only the first is
                        // updated.
                        childBean_3ec6c5c0 = filterItemsMasterBean.FirstOrDefault(childBean=>(childBean as IBulkChangeScenarioFilterItems).U_LineNum == filterItems.U_LineNum) as IBulkChangeScenarioFilterItems;
                        // A non-zero line number that exists in no current bean cannot be created
                        // here, so the whole sync stops with an error instead of silently adding a
                        // row.
                        if(childBean_3ec6c5c0 == null)
                        {
                            // Reports the property path of the key and the missing line number as
                            // text, e.g. "5" for a model row with U_LineNum 5.
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BulkChangeScenario.IBulkChangeScenarioFilterItems.U_LineNum",$"{filterItems.U_LineNum}");
                        }
                    }

					#region UDOFields
					// Null means "not supplied": the UDO keeps its existing value. For the same
					// reason, a field cannot be cleared by sending null.
					if (filterItems.U_ItemCode != null)
					{
						childBean_3ec6c5c0.U_ItemCode = filterItems.U_ItemCode;
					}
					if (filterItems.U_ComponentType != null)
					{
						// The model holds a nullable number, and the cast unwraps it after the
						// null check above.
						childBean_3ec6c5c0.U_ComponentType = (int)filterItems.U_ComponentType;
					}

					#endregion

					#region UDFs
					// UDFs are copied after the fixed fields, onto the same row bean.
					iot.UDFsToUdo(childBean_3ec6c5c0, filterItems,true);
					#endregion
                });

				udo.FilterItems.Delete(childBean => !model.FilterItems.Any(filterItems => (childBean as IBulkChangeScenarioFilterItems).U_LineNum == filterItems.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            }

            /// <summary>
            /// Same flow as SetFilterItems for the filter property table. Existing rows come from
            /// filterPropertiesMasterBean, and PropertyCode and Selected are the only fixed fields
            /// copied.
            /// </summary>
            private void SetFilterProperties(IBulkChangeScenario udo,Models.BulkChangeScenario model,System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> filterPropertiesMasterBean)
            {
				var iot = this;
                model.FilterProperties.ToList().ForEach(filterProperties=>
                {
                    IBulkChangeScenarioFilterProperties childBean_17d3732f = null;
                    // Zero sends the row to the end of the table. Any other value must already
                    // exist among the master beans.
                    if(filterProperties.U_LineNum == 0)
                    {
                        udo.FilterProperties.SetCurrentLine(udo.FilterProperties.Count - 1);

						// Adds a line only when the last line is occupied, so a blank trailing
						// line is filled first.
						if ((udo.FilterProperties as IAdvancedUDOChildBean).IsRowFilled())
						{
							udo.FilterProperties.Add();
							udo.FilterProperties.SetCurrentLine(udo.FilterProperties.Count - 1);
						}
                        childBean_17d3732f = udo.FilterProperties;
                    }
                    else
                    {
                        // Looks up the existing property row by line number in the supplied list.
                        // The first match wins.
                        childBean_17d3732f = filterPropertiesMasterBean.FirstOrDefault(childBean=>(childBean as IBulkChangeScenarioFilterProperties).U_LineNum == filterProperties.U_LineNum) as IBulkChangeScenarioFilterProperties;
                        if(childBean_17d3732f == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BulkChangeScenario.IBulkChangeScenarioFilterProperties.U_LineNum",$"{filterProperties.U_LineNum}");
                        }
                    }

					#region UDOFields
					if (filterProperties.U_PropertyCode != null)
					{
						childBean_17d3732f.U_PropertyCode = filterProperties.U_PropertyCode;
					}
					// Selected is stored on the UDO as an int, so the nullable model value is
					// unwrapped only when present.
					if (filterProperties.U_Selected != null)
					{
						childBean_17d3732f.U_Selected = (int)filterProperties.U_Selected;
					}

					#endregion

					#region UDFs
					// Copies UDFs after the property fields have been set on the same row.
					iot.UDFsToUdo(childBean_17d3732f, filterProperties,true);
					#endregion
                });

				// Removes property rows that are unfilled or whose line number is no longer in
				// model.FilterProperties.
				udo.FilterProperties.Delete(childBean => !model.FilterProperties.Any(filterProperties => (childBean as IBulkChangeScenarioFilterProperties).U_LineNum == filterProperties.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            }

            /// <summary>
            /// Syncs routing filter rows. Only the routing code is copied as a fixed field, and
            /// existing rows are resolved through filterRoutingsMasterBean.
            /// </summary>
            private void SetFilterRoutings(IBulkChangeScenario udo,Models.BulkChangeScenario model,System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> filterRoutingsMasterBean)
            {
				var iot = this;
                model.FilterRoutings.ToList().ForEach(filterRoutings=>
                {
                    IBulkChangeScenarioFilterProdProcRoutings childBean_550ad8c3 = null;
                    // New routing filters take the last free line or a freshly added one. Numbered
                    // ones must already exist.
                    if(filterRoutings.U_LineNum == 0)
                    {
                        udo.FilterRoutings.SetCurrentLine(udo.FilterRoutings.Count - 1);

						// Adding only when the last line is filled keeps at most one empty line at
						// the end.
						if ((udo.FilterRoutings as IAdvancedUDOChildBean).IsRowFilled())
						{
							udo.FilterRoutings.Add();
							udo.FilterRoutings.SetCurrentLine(udo.FilterRoutings.Count - 1);
						}
                        childBean_550ad8c3 = udo.FilterRoutings;
                    }
                    else
                    {
                        // An unmatched line number leaves this null and leads to the exception
                        // below.
                        childBean_550ad8c3 = filterRoutingsMasterBean.FirstOrDefault(childBean=>(childBean as IBulkChangeScenarioFilterProdProcRoutings).U_LineNum == filterRoutings.U_LineNum) as IBulkChangeScenarioFilterProdProcRoutings;
                        if(childBean_550ad8c3 == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BulkChangeScenario.IBulkChangeScenarioFilterProdProcRoutings.U_LineNum",$"{filterRoutings.U_LineNum}");
                        }
                    }

					#region UDOFields
					// A null routing code leaves the row's current code unchanged.
					if (filterRoutings.U_RtgCode != null)
					{
						childBean_550ad8c3.U_RtgCode = filterRoutings.U_RtgCode;
					}

					#endregion

					#region UDFs
					iot.UDFsToUdo(childBean_550ad8c3, filterRoutings,true);
					#endregion
                });

				// Routing filter rows are kept only when filled and still listed in the model.
				udo.FilterRoutings.Delete(childBean => !model.FilterRoutings.Any(filterRoutings => (childBean as IBulkChangeScenarioFilterProdProcRoutings).U_LineNum == filterRoutings.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            }

            /// <summary>
            /// Syncs operation filter rows in the same way as the other filters. U_OprCode is the
            /// only fixed field, and lookups use filterOperationsMasterBean.
            /// </summary>
            private void SetFilterOperations(IBulkChangeScenario udo,Models.BulkChangeScenario model,System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> filterOperationsMasterBean)
            {
				var iot = this;
                model.FilterOperations.ToList().ForEach(filterOperations=>
                {
                    IBulkChangeScenarioFilterProdProcOperations childBean_2242aadb = null;
                    if(filterOperations.U_LineNum == 0)
                    {
                        udo.FilterOperations.SetCurrentLine(udo.FilterOperations.Count - 1);

						// An empty last line is taken as is, and a filled one causes a new line to
						// be appended and selected.
						if ((udo.FilterOperations as IAdvancedUDOChildBean).IsRowFilled())
						{
							udo.FilterOperations.Add();
							udo.FilterOperations.SetCurrentLine(udo.FilterOperations.Count - 1);
						}
                        childBean_2242aadb = udo.FilterOperations;
                    }
                    else
                    {
                        // Existing operation rows are matched by U_LineNum in the supplied list.
                        childBean_2242aadb = filterOperationsMasterBean.FirstOrDefault(childBean=>(childBean as IBulkChangeScenarioFilterProdProcOperations).U_LineNum == filterOperations.U_LineNum) as IBulkChangeScenarioFilterProdProcOperations;
                        if(childBean_2242aadb == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BulkChangeScenario.IBulkChangeScenarioFilterProdProcOperations.U_LineNum",$"{filterOperations.U_LineNum}");
                        }
                    }

					#region UDOFields
					// A null operation code is skipped so an existing code survives.
					if (filterOperations.U_OprCode != null)
					{
						childBean_2242aadb.U_OprCode = filterOperations.U_OprCode;
					}

					#endregion

					#region UDFs
					iot.UDFsToUdo(childBean_2242aadb, filterOperations,true);
					#endregion
                });

				// Prunes operation rows that are unfilled or absent from model.FilterOperations.
				udo.FilterOperations.Delete(childBean => !model.FilterOperations.Any(filterOperations => (childBean as IBulkChangeScenarioFilterProdProcOperations).U_LineNum == filterOperations.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            }

            /// <summary>
            /// Syncs resource filter rows. U_RscCode is the only fixed field, and existing rows
            /// come from filterResourcesMasterBean.
            /// </summary>
            private void SetFilterResources(IBulkChangeScenario udo,Models.BulkChangeScenario model,System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> filterResourcesMasterBean)
            {
				var iot = this;
                model.FilterResources.ToList().ForEach(filterResources=>
                {
                    IBulkChangeScenarioFilterProdProcResources childBean_48faaceb = null;
                    if(filterResources.U_LineNum == 0)
                    {
                        udo.FilterResources.SetCurrentLine(udo.FilterResources.Count - 1);

						// Fills the last line if it is empty, otherwise appends a line and moves
						// the cursor onto it.
						if ((udo.FilterResources as IAdvancedUDOChildBean).IsRowFilled())
						{
							udo.FilterResources.Add();
							udo.FilterResources.SetCurrentLine(udo.FilterResources.Count - 1);
						}
                        childBean_48faaceb = udo.FilterResources;
                    }
                    else
                    {
                        // Existing resource rows are matched by line number, and a miss raises
                        // NotFoundException below.
                        childBean_48faaceb = filterResourcesMasterBean.FirstOrDefault(childBean=>(childBean as IBulkChangeScenarioFilterProdProcResources).U_LineNum == filterResources.U_LineNum) as IBulkChangeScenarioFilterProdProcResources;
                        if(childBean_48faaceb == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BulkChangeScenario.IBulkChangeScenarioFilterProdProcResources.U_LineNum",$"{filterResources.U_LineNum}");
                        }
                    }

					#region UDOFields
					// A null resource code is skipped so the stored code is kept.
					if (filterResources.U_RscCode != null)
					{
						childBean_48faaceb.U_RscCode = filterResources.U_RscCode;
					}

					#endregion

					#region UDFs
					iot.UDFsToUdo(childBean_48faaceb, filterResources,true);
					#endregion
                });

				// Resource rows missing from the model, or left unfilled, are removed.
				udo.FilterResources.Delete(childBean => !model.FilterResources.Any(filterResources => (childBean as IBulkChangeScenarioFilterProdProcResources).U_LineNum == filterResources.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            }

            /// <summary>
            /// Syncs the BOM rows of the scenario. Codes, revisions and the new-revision settings
            /// are copied when present, and existing rows are resolved through bOMsMasterBean.
            /// </summary>
            private void SetBOMs(IBulkChangeScenario udo,Models.BulkChangeScenario model,System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> bOMsMasterBean)
            {
				var iot = this;
                model.BOMs.ToList().ForEach(bOMs=>
                {
                    IBulkChangeBOMs childBean_55a08cf1 = null;
                    if(bOMs.U_LineNum == 0)
                    {
                        udo.BOMs.SetCurrentLine(udo.BOMs.Count - 1);

						// Avoids leaving two blank lines: a new line is added only when the last
						// one is already in use.
						if ((udo.BOMs as IAdvancedUDOChildBean).IsRowFilled())
						{
							udo.BOMs.Add();
							udo.BOMs.SetCurrentLine(udo.BOMs.Count - 1);
						}
                        childBean_55a08cf1 = udo.BOMs;
                    }
                    else
                    {
                        // Finds the BOM row carrying the same line number. The first match is
                        // used.
                        childBean_55a08cf1 = bOMsMasterBean.FirstOrDefault(childBean=>(childBean as IBulkChangeBOMs).U_LineNum == bOMs.U_LineNum) as IBulkChangeBOMs;
                        if(childBean_55a08cf1 == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BulkChangeScenario.IBulkChangeBOMs.U_LineNum",$"{bOMs.U_LineNum}");
                        }
                    }

					#region UDOFields
					if (bOMs.U_BOMCode != null)
					{
						childBean_55a08cf1.U_BOMCode = bOMs.U_BOMCode;
					}
					if (bOMs.U_ItemCode != null)
					{
						childBean_55a08cf1.U_ItemCode = bOMs.U_ItemCode;
					}
					if (bOMs.U_Revision != null)
					{
						childBean_55a08cf1.U_Revision = bOMs.U_Revision;
					}
					// Selected, NewRevision and NewRevStatus are numeric on the UDO, so each
					// nullable model value is cast to int when present.
					if (bOMs.U_Selected != null)
					{
						childBean_55a08cf1.U_Selected = (int)bOMs.U_Selected;
					}
					if (bOMs.U_NewRevision != null)
					{
						childBean_55a08cf1.U_NewRevision = (int)bOMs.U_NewRevision;
					}
					if (bOMs.U_NewRevCode != null)
					{
						childBean_55a08cf1.U_NewRevCode = bOMs.U_NewRevCode;
					}
					if (bOMs.U_NewRevStatus != null)
					{
						childBean_55a08cf1.U_NewRevStatus = (int)bOMs.U_NewRevStatus;
					}

					#endregion

					#region UDFs
					iot.UDFsToUdo(childBean_55a08cf1, bOMs,true);
					#endregion
                });

				// Deletes BOM rows whose line number no model BOM carries, as well as any row left
				// unfilled.
				udo.BOMs.Delete(childBean => !model.BOMs.Any(bOMs => (childBean as IBulkChangeBOMs).U_LineNum == bOMs.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            }

            /// <summary>
            /// Syncs the item rows, which carry the widest set of fields: codes, revisions, change
            /// flags, quantities, prices, accounting codes and yield. Existing rows are resolved
            /// through itemsMasterBean.
            /// </summary>
            private void SetItems(IBulkChangeScenario udo,Models.BulkChangeScenario model,System.Collections.Generic.List<CylaLia.ProcessForce.API.Core.IUDOChildBean> itemsMasterBean)
            {
				var iot = this;
                model.Items.ToList().ForEach(items=>
                {
                    IBulkChangeItems childBean_55e13e26 = null;
                    if(items.U_LineNum == 0)
                    {
                        udo.Items.SetCurrentLine(udo.Items.Count - 1);

						// The same reuse-or-append rule as the other tables keeps new item rows
						// from leaving a blank line between them.
						if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
						{
							udo.Items.Add();
							udo.Items.SetCurrentLine(udo.Items.Count - 1);
						}
                        childBean_55e13e26 = udo.Items;
                    }
                    else
                    {
                        // Item rows with a non-zero line number must already be among the supplied
                        // beans.
                        childBean_55e13e26 = itemsMasterBean.FirstOrDefault(childBean=>(childBean as IBulkChangeItems).U_LineNum == items.U_LineNum) as IBulkChangeItems;
                        if(childBean_55e13e26 == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BulkChangeScenario.IBulkChangeItems.U_LineNum",$"{items.U_LineNum}");
                        }
                    }

					#region UDOFields
					if (items.U_ItemCode != null)
					{
						childBean_55e13e26.U_ItemCode = items.U_ItemCode;
					}
					if (items.U_Revision != null)
					{
						childBean_55e13e26.U_Revision = items.U_Revision;
					}
					if (items.U_BCComponentType != null)
					{
						childBean_55e13e26.U_BCComponentType = (int)items.U_BCComponentType;
					}
					// U_BCBaseLineNum is a separate field from U_LineNum and plays no part in
					// matching rows.
					if (items.U_BCBaseLineNum != null)
					{
						childBean_55e13e26.U_BCBaseLineNum = (int)items.U_BCBaseLineNum;
					}
					if (items.U_BCBOMCode != null)
					{
						childBean_55e13e26.U_BCBOMCode = items.U_BCBOMCode;
					}
					if (items.U_BCBOMItemCode != null)
					{
						childBean_55e13e26.U_BCBOMItemCode = items.U_BCBOMItemCode;
					}
					if (items.U_BCBOMRevision != null)
					{
						childBean_55e13e26.U_BCBOMRevision = items.U_BCBOMRevision;
					}
					if (items.U_BCNewItemCode != null)
					{
						childBean_55e13e26.U_BCNewItemCode = items.U_BCNewItemCode;
					}
					if (items.U_BCNewRevision != null)
					{
						childBean_55e13e26.U_BCNewRevision = items.U_BCNewRevision;
					}
					if (items.U_BCChangedFields != null)
					{
						childBean_55e13e26.U_BCChangedFields = items.U_BCChangedFields;
					}
					if (items.U_BCSelected != null)
					{
						childBean_55e13e26.U_BCSelected = (int)items.U_BCSelected;
					}
					if (items.U_BCIsNew != null)
					{
						childBean_55e13e26.U_BCIsNew = (int)items.U_BCIsNew;
					}
					if (items.U_BCToDelete != null)
					{
						childBean_55e13e26.U_BCToDelete = (int)items.U_BCToDelete;
					}
					if (items.U_Sequence != null)
					{
						childBean_55e13e26.U_Sequence = (int)items.U_Sequence;
					}
					if (items.U_Description != null)
					{
						childBean_55e13e26.U_Description = items.U_Description;
					}
					if (items.U_Factor != null)
					{
						// Numeric quantities such as Factor, Quantity, ScrapPercentage, Price and
						// Yield are cast to double when supplied, and flag-like values to int.
						childBean_55e13e26.U_Factor = (double)items.U_Factor;
					}
					if (items.U_FactorDescription != null)
					{
						childBean_55e13e26.U_FactorDescription = items.U_FactorDescription;
					}
					if (items.U_Quantity != null)
					{
						childBean_55e13e26.U_Quantity = (double)items.U_Quantity;
					}
					if (items.U_Formula != null)
					{
						childBean_55e13e26.U_Formula = items.U_Formula;
					}
					if (items.U_InventoryUoM != null)
					{
						childBean_55e13e26.U_InventoryUoM = items.U_InventoryUoM;
					}
					if (items.U_ScrapPercentage != null)
					{
						childBean_55e13e26.U_ScrapPercentage = (double)items.U_ScrapPercentage;
					}
					if (items.U_IssueType != null)
					{
						childBean_55e13e26.U_IssueType = items.U_IssueType;
					}
					if (items.U_Remarks != null)
					{
						childBean_55e13e26.U_Remarks = items.U_Remarks;
					}
					if (items.U_WhsCode != null)
					{
						childBean_55e13e26.U_WhsCode = items.U_WhsCode;
					}
					if (items.U_Price != null)
					{
						childBean_55e13e26.U_Price = (double)items.U_Price;
					}
					if (items.U_PriceList != null)
					{
						childBean_55e13e26.U_PriceList = (int)items.U_PriceList;
					}
					if (items.U_Currency != null)
					{
						childBean_55e13e26.U_Currency = items.U_Currency;
					}
					if (items.U_OccrCode != null)
					{
						childBean_55e13e26.U_OccrCode = items.U_OccrCode;
					}
					if (items.U_OcrCode != null)
					{
						childBean_55e13e26.U_OcrCode = items.U_OcrCode;
					}
					if (items.U_OcrCode2 != null)
					{
						childBean_55e13e26.U_OcrCode2 = items.U_OcrCode2;
					}
					if (items.U_OcrCode3 != null)
					{
						childBean_55e13e26.U_OcrCode3 = items.U_OcrCode3;
					}
					if (items.U_OcrCode4 != null)
					{
						childBean_55e13e26.U_OcrCode4 = items.U_OcrCode4;
					}
					if (items.U_OcrCode5 != null)
					{
						childBean_55e13e26.U_OcrCode5 = items.U_OcrCode5;
					}
					if (items.U_Project != null)
					{
						childBean_55e13e26.U_Project = items.U_Project;
					}
					if (items.U_SubRecepitItem != null)
					{
						childBean_55e13e26.U_SubRecepitItem = (int)items.U_SubRecepitItem;
					}
					if (items.U_Yield != null)
					{
						childBean_55e13e26.U_Yield = (double)items.U_Yield;
					}

					#endregion

					#region UDFs
					// UDFs are applied last, after all item fields are set.
					iot.UDFsToUdo(childBean_55e13e26, items,true);
					#endregion
                });

				// Item rows are kept only if filled and still listed in model.Items by line
				// number.
				udo.Items.Delete(childBean => !model.Items.Any(items => (childBean as IBulkChangeItems).U_LineNum == items.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            }

            /// <summary>
            /// Syncs the routing rows. Unlike the methods above, it takes no master-bean list and
            /// searches udo.Routings itself, and it copies only UDFs, with no fixed fields.
            /// </summary>
            private void SetRoutings(IBulkChangeScenario udo,Models.BulkChangeScenario model)
            {
				var iot = this;
                model.Routings.ToList().ForEach(routings=>
                {
                    IBulkChangeRoutings childBean_577bada8 = null;
                    // A zero line number appends or reuses the last line, as in the other tables.
                    if(routings.U_LineNum == 0)
                    {
                        udo.Routings.SetCurrentLine(udo.Routings.Count - 1);

						if ((udo.Routings as IAdvancedUDOChildBean).IsRowFilled())
						{
							udo.Routings.Add();
							udo.Routings.SetCurrentLine(udo.Routings.Count - 1);
						}
                        childBean_577bada8 = udo.Routings;
                    }
                    else
                    {
                        // Uses a direct cast inside the predicate, so a bean of another type
                        // raises an InvalidCastException rather than being skipped.
                        childBean_577bada8 = udo.Routings
								.FirstOrDefault(childBean=>((IBulkChangeRoutings)childBean).U_LineNum == routings.U_LineNum) as IBulkChangeRoutings;
                        // A line number absent from udo.Routings stops the sync with a
                        // NotFoundException.
                        if(childBean_577bada8 == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BulkChangeScenario.IBulkChangeRoutings.U_LineNum",$"{routings.U_LineNum}");
                        }
                    }

					#region UDFs
					// Routing rows get only their UDFs from the model.
					iot.UDFsToUdo(childBean_577bada8, routings,true);
					#endregion
                });

				// Same pruning rule: routing rows that are unfilled or not listed in
				// model.Routings are deleted.
				udo.Routings.Delete(childBean => !model.Routings.Any(routings => (childBean as IBulkChangeRoutings).U_LineNum == routings.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            }
    }
}
