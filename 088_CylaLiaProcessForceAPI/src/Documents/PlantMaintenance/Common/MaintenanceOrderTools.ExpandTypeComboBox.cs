/*
 * Sets how SAP Business One UI combo boxes display their values, either on a form item or on a
 * matrix column, and loads document table rows into a lookup keyed by DocEntry. The UI helpers
 * fetch COM objects, change ExpandType and release the fetched objects in finally blocks.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Queries.PlantMaintenance;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common {
	internal partial class MaintenanceOrderTools {
		internal static void SetComboBoxExpandType(Items items, string comboBoxId, BoExpandType expandType = BoExpandType.et_DescriptionOnly) {
			try {
				var item = items.Item(comboBoxId);
				var comboBox = item.Specific as ComboBox;
				try {
					comboBox.ExpandType = expandType;
				} finally {
					// The combo box and its item are released whether or not the assignment
					// succeeds.
					Memory.ReleaseComObject(comboBox);
					Memory.ReleaseComObject(item);
				}
			} catch (Exception ex) {
					throw;
			}

			}
		
		internal static void SetComboBoxExpandTypeToColumn(Form form,string matrixId, string columnId,  BoExpandType expandType = BoExpandType.et_DescriptionOnly) {
			try
			{
				 var items = form.Items;
                var matrix = items.Item(matrixId);
                var specific = matrix.Specific;
                var columns = specific.Columns;
                var itemsToDisplayColumn = columns.Item(columnId);

                try{
                    itemsToDisplayColumn.ExpandType = expandType;
                }catch{
                    
                }finally{
                        // Released from the column outward to the form's Items collection.
                        Memory.ReleaseComObject(itemsToDisplayColumn);
                        Memory.ReleaseComObject(columns);
                        Memory.ReleaseComObject(specific);
                        Memory.ReleaseComObject(matrix);
                        Memory.ReleaseComObject(items);
                }

			} catch (Exception ex) {
				throw;
			}

		}
		
		/// <summary>
		/// For example, fieldNames ["Status"] and rows with DocEntry 5 and 7 give {5: {Status: …},
		/// 7: {Status: …}}; no rows give an empty dictionary.
		/// </summary>
		internal static Dictionary<int,Dictionary<string, object>> GetDataFromDocumentTable(string token, string tableName, List<int> docNumbers, List<string> fieldNames) {
			 
			try {
				var results = new Dictionary<int,Dictionary<string, object>>();

                using(var rs = new PlantMaintenanceBaseQueries().GetDataFromDocumentTable(token, tableName, docNumbers, fieldNames)){
					 int count = rs.RecordCount;
                    if (count == 0) {
                     return results;
                    }
                    for (int i = 0; i < count; i++)
                    {
                        // Each row must carry an integer DocEntry, and Add throws if two rows
                        // share one.
                        var docEntry = (int)rs.Fields.Item("DocEntry").Value;
                        var res = new Dictionary<string, object>();
                        foreach (var name in fieldNames)
                        {
                            res.Add(name, rs.Fields.Item(name).Value);
                        }
                        results.Add(docEntry, res);
						// Without this step every iteration would reread the first row.
						rs.MoveNext();
                    }
                }

               return results;

			} catch{
				throw;
			}

		}
	}
}
