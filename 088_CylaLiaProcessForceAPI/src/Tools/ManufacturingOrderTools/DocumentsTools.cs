/*
 * Lists the documents linked to a manufacturing order, read from the table-valued function
 * CT_PF_GetMOR5lines for the order's DocEntry. GetLinkedDocumentsCollection runs the function with
 * a bound parameter and turns each row into a DocumentsRecord through GetDocumentsRecord.
 * LoadLinkedDocuments fills the form's Documents data table from the same function and reloads the
 * matrix bound to it, but only while the form shows pane 5. The nested constant classes hold the
 * data table and column names, and the Fields list pairs each column with a source column of the
 * function, so the query text and the table's columns line up.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.ManufacturingOrderTools
{
	public static class DocumentsTools
	{
		internal static class ManufacturingOrderForm
		{
			internal static class DataSources
			{
				internal static class DataTables
				{
					internal static class Documents
					{
						/// <summary>
						/// The data table and the matrix (Controls.Documents.Matrix) share the name
						/// "Documents", both produced by nameof.
						/// </summary>
						public const string DataTable = nameof(Documents);

						internal static class Columns
						{
							/// <summary>
							/// Each column constant equals its own identifier, so these strings are
							/// also the aliases the query in LoadLinkedDocuments gives its output
							/// columns; RowNo is the one it sorts by.
							/// </summary>
							public const string RowNo = nameof(RowNo);
							public const string DocEntry = nameof(DocEntry);
							public const string OperEntry = nameof(OperEntry);
							public const string OperationDocNum = nameof(OperationDocNum);
							public const string DocSeries = nameof(DocSeries);
							public const string OperType = nameof(OperType);
							public const string LineNum = nameof(LineNum);
							public const string OperLine = nameof(OperLine);
							public const string BaseEntry = nameof(BaseEntry);
							public const string BaseType = nameof(BaseType);
							public const string BaseLine = nameof(BaseLine);
							public const string ItemCode = nameof(ItemCode);
							public const string ItemType = nameof(ItemType);
							public const string ItemLine = nameof(ItemLine);
							public const string Quantity = nameof(Quantity);
							public const string WhsCode = nameof(WhsCode);
							public const string AdjustEntry = nameof(AdjustEntry);
							public const string AdjustType = nameof(AdjustType);
							public const string AdjustLine = nameof(AdjustLine);
							public const string PickEntry = nameof(PickEntry);
							public const string PickType = nameof(PickType);
							public const string PickLine = nameof(PickLine);
							public const string TimeEntry = nameof(TimeEntry);
							public const string SetlTransId = nameof(SetlTransId);
							public const string RevTransId = nameof(RevTransId);
							public const string ResidualQty = nameof(ResidualQty);
						}
					}
				}
			}

			internal static class Controls
			{
				internal static class Documents
				{
					public const string Matrix = nameof(Documents);

					/// <summary>
					/// Each pair is (data table column, source column in CT_PF_GetMOR5lines).
					/// LoadLinkedDocuments turns each into a select item with the source first,
					/// e.g. (OperEntry, "U_OperEntry") becomes "U_OperEntry" "OperEntry". The
					/// source names match those read in GetDocumentsRecord, including the lowercase
					/// "U_revTransId", except "LineId", which feeds RowNo and is not read there.
					/// </summary>
					internal static readonly List<(string Name, string Alias)> Fields = new List<(string, string)>()
					{
						(DataSources.DataTables.Documents.Columns.RowNo, "LineId"),
						(DataSources.DataTables.Documents.Columns.DocEntry, nameof(DataSources.DataTables.Documents.Columns.DocEntry)),
						(DataSources.DataTables.Documents.Columns.OperEntry, "U_OperEntry"),
						(DataSources.DataTables.Documents.Columns.OperationDocNum, "U_OperDocNum"),
						(DataSources.DataTables.Documents.Columns.DocSeries, "U_DocSeries"),
						(DataSources.DataTables.Documents.Columns.OperType, "U_OperType"),
						(DataSources.DataTables.Documents.Columns.LineNum, "U_LineNum"),
						(DataSources.DataTables.Documents.Columns.OperLine, "U_OperLine"),
						(DataSources.DataTables.Documents.Columns.BaseEntry, "U_BaseEntry"),
						(DataSources.DataTables.Documents.Columns.BaseType, "U_BaseType"),
						(DataSources.DataTables.Documents.Columns.BaseLine, "U_BaseLine"),
						(DataSources.DataTables.Documents.Columns.ItemCode, "U_ItemCode"),
						(DataSources.DataTables.Documents.Columns.ItemType, "U_ItemType"),
						(DataSources.DataTables.Documents.Columns.ItemLine, "U_ItemLine"),
						(DataSources.DataTables.Documents.Columns.Quantity, "U_Quantity"),
						(DataSources.DataTables.Documents.Columns.WhsCode, "U_WhsCode"),
						(DataSources.DataTables.Documents.Columns.AdjustEntry, "U_AdjustEntry"),
						(DataSources.DataTables.Documents.Columns.AdjustType, "U_AdjustType"),
						(DataSources.DataTables.Documents.Columns.AdjustLine, "U_AdjustLine"),
						(DataSources.DataTables.Documents.Columns.PickEntry, "U_PickEntry"),
						(DataSources.DataTables.Documents.Columns.PickType, "U_PickType"),
						(DataSources.DataTables.Documents.Columns.PickLine, "U_PickLine"),
						(DataSources.DataTables.Documents.Columns.TimeEntry, "U_TimeEntry"),
						(DataSources.DataTables.Documents.Columns.SetlTransId, "U_SetlTransId"),
						(DataSources.DataTables.Documents.Columns.RevTransId, "U_revTransId"),
						(DataSources.DataTables.Documents.Columns.ResidualQty, "U_ResidualQty")
					};
				}
			}
		}

		/// <summary>
		/// Reads only the recordset's current row and does not advance it; the caller moves the
		/// cursor. Each property takes the field's Value as returned, with no null check here.
		/// </summary>
		internal static DocumentsRecord GetDocumentsRecord(CTRecordset rs)
		{
			return new DocumentsRecord()
			{
				DocEntry = rs.Fields.Item("DocEntry").Value,
				OperationEntry = rs.Fields.Item("U_OperEntry").Value,
				OperationDocNum = rs.Fields.Item("U_OperDocNum").Value,
				DocSeries = rs.Fields.Item("U_DocSeries").Value,
				OperationType = rs.Fields.Item("U_OperType").Value,
				OperationLine = rs.Fields.Item("U_OperLine").Value,
				BaseOperationEntry = rs.Fields.Item("U_BaseEntry").Value,
				BaseOperationType = rs.Fields.Item("U_BaseType").Value,
				BaseOperationLine = rs.Fields.Item("U_BaseLine").Value,
				ItemCode = rs.Fields.Item("U_ItemCode").Value,
				ItemType = rs.Fields.Item("U_ItemType").Value,
				ItemLine = rs.Fields.Item("U_ItemLine").Value,
				Quantity = rs.Fields.Item("U_Quantity").Value,
				WarehouseCode = rs.Fields.Item("U_WhsCode").Value,
				AdjustOperationEntry = rs.Fields.Item("U_AdjustEntry").Value,
				AdjustOperationType = rs.Fields.Item("U_AdjustType").Value,
				AdjustOperationLine = rs.Fields.Item("U_AdjustLine").Value,
				TimeEntry = rs.Fields.Item("U_TimeEntry").Value,
				LineNum = rs.Fields.Item("U_LineNum").Value,
				PickEntry = rs.Fields.Item("U_PickEntry").Value,
				PickType = rs.Fields.Item("U_PickType").Value,
				PickLine = rs.Fields.Item("U_PickLine").Value,
				SetlTransId = rs.Fields.Item("U_SetlTransId").Value,
				RevTransId = rs.Fields.Item("U_revTransId").Value,
				ResidualQty = rs.Fields.Item("U_ResidualQty").Value
			};
		}

		/// <summary>
		/// Returns an empty list when the function yields no rows. The DocEntry is passed as a
		/// named parameter rather than formatted into the command text.
		/// </summary>
		internal static List<DocumentsRecord> GetLinkedDocumentsCollection(string token, int docEntry)
		{
			List<DocumentsRecord> list = new List<DocumentsRecord>();
			QueryManager queryManager = new QueryManager
			{
				CommandText = "SELECT * FROM \"CT_PF_GetMOR5lines\"(@DocEntry)"
			};
			queryManager.AddParameter("DocEntry", docEntry);
			// The list is returned inside the using block, so the recordset is disposed only after
			// every row has been copied into a record.
			using (CTRecordset cTRecordset = queryManager.Execute(token))
			{
				while (!cTRecordset.EoF)
				{
					list.Add(GetDocumentsRecord(cTRecordset));
					cTRecordset.MoveNext();
				}
				return list;
			}
		}

		internal static void LoadLinkedDocuments(Form form)
		{
			// Returns without touching the form unless it is on pane level 5, so the query runs
			// only while that pane is shown.
			if (form.PaneLevel != 5)
			{
				return;
			}
			// Freezing stops the form from redrawing while the table is cleared and refilled; the
			// finally block unfreezes it even when the query throws.
			form.Freeze(true);
			Items items = form.Items;
			Item item = items.Item("Documents");
			Matrix matrix = item.Specific as Matrix;
			SAPbouiCOM.DataSource dataSources = form.DataSources;
			DBDataSources dbDataSources = dataSources.DBDataSources;
			DBDataSource dBDataSource = dbDataSources.Item("@CT_PF_OMOR");
			SAPbouiCOM.DataTables dataTables = dataSources.DataTables;
			SAPbouiCOM.DataTable dataTable = dataTables.Item(ManufacturingOrderForm.DataSources.DataTables.Documents.DataTable);
			DataRows rows = dataTable.Rows;
			try
			{
				int result;
				// A DocEntry that is blank or not an integer counts as 0.
				if (!int.TryParse(dBDataSource.GetValue("DocEntry", 0), out result))
				{
					result = 0;
				}
				// Clearing first means that when result is 0 the matrix is reloaded from an empty
				// table, removing rows left from a previously shown order.
				rows.Clear();
				if (result == 0)
				{
					matrix.LoadFromDataSourceEx(false);
				}
				else
				{
					// Builds the select list from Fields in declared order, e.g. "LineId" "RowNo",
					// "DocEntry" "DocEntry", …, so the result columns carry the data table's
					// column names.
					string text = string.Join(", ", ManufacturingOrderForm.Controls.Documents.Fields.Select(((string Name, string Alias) i) => string.Format("\"{0}\" \"{1}\"", i.Alias, i.Name)));
					// Unlike GetLinkedDocumentsCollection, the DocEntry here is an int formatted
					// straight into the text; rows come back sorted by RowNo, the alias of LineId.
					dataTable.ExecuteQuery(string.Format("SELECT {0} FROM \"CT_PF_GetMOR5lines\"({1}) ORDER BY \"{2}\"", text, result, ManufacturingOrderForm.DataSources.DataTables.Documents.Columns.RowNo));
					matrix.LoadFromDataSourceEx(false);
				}
			}
			finally
			{
				// Releases the COM objects obtained above, the table rows first and the Items
				// collection last; the form itself is not in the list.
				Memory.ReleaseComObject(rows, dataTable, dataTables, dBDataSource, dbDataSources, dataSources, matrix, item, items);
				form.Freeze(false);
			}
		}
	}
}
