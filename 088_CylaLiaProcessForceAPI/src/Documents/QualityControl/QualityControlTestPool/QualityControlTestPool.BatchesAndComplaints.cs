/*
 * Pushes a test pool's result onto the additional batch details records of the batches it covers,
 * and supplies lookups for the pool's complaint batches, complaint serial numbers, next pool
 * number and single column values. UpdateStatusOnBatchDetails queries the tests whose pool number
 * matches this pool and loads each one. For every named batch on those tests, it rewrites the QC
 * status and pass/fail date, and may also change the batch status. The complaint lookups read rows
 * by this pool's complaint number, and the scalar helpers turn bad arguments or failed queries
 * into empty defaults.
 */
using System;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.Core.DI.Database;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Queries.QualityControl;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool
{
  partial class QualityControlTestPool : UDOBean, IQualityControlTestPool
  {
	  private void UpdateStatusOnBatchDetails()
	  {

		  // Both flags are read once before the loop. If both are true, the block assignment runs
		  // after the release one, so the batch ends up NotAccesible.
		  var autoReleaseBatches = CanAutoReleaseBatches();
		  var autoBlockBatches= CanAutoBlockBatches();

		  var qcTestQuery = @"SELECT ""DocEntry"" FROM ""@CT_PF_OQCT"" WHERE ""U_QcPoolNo"" = @QcPoolNo";
		  var qcTestManager = new QueryManager() { CommandText=qcTestQuery};
		  qcTestManager.AddParameter("QcPoolNo",U_QcTestPoolNo);
		  var qcTestRes = qcTestManager.Execute(this.Token);

		  for (int i = 0; i < qcTestRes.RecordCount; i++)
		  {
			 // The recordset cursor only advances through MoveNext at the end of the loop body, so
			 // each pass reads the DocEntry of the current row.
			 int qcTestEntry = qcTestRes.Fields.Item(0).Value;
			  IQualityControlTest2 qcTest =
				  UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.QualityControlTest2) as IQualityControlTest2;
			  qcTest.GetByKey(qcTestEntry.ToString());

			  // Batch rows with an empty batch code are skipped because there is nothing to look
			  // up.
			  foreach (var batch in qcTest.Batches.Where(p=>!String.IsNullOrEmpty(p.U_Batch)))
			  {
				  string docCode = this.GetAdditionalBatchDetailsCode(batch.U_Batch);
				  // Batches that have no additional batch details record are passed over without
				  // an error.
				  if (!String.IsNullOrEmpty(docCode))
				  {
					 dynamic q = UdoFactoryClass.CreateDocument(Token, ObjectTypes.AdditionalBatchDetails);
					 q.GetByKey(docCode);
					  // "PS" maps to Passed and "FL" maps to Failed. "TD" and any other code,
					  // including null, map to ToBeDetermined.
					  switch (this.U_TestStatus)
					  {
						case "PS":
						  q.U_QCStatus = QCStatus.Passed;
						break;

						case "TD":
						  q.U_QCStatus = QCStatus.ToBeDetermined;
						break;
						
						case "FL":
							q.U_QCStatus = QCStatus.Failed;

							break;
						  default:
						  q.U_QCStatus = QCStatus.ToBeDetermined;
							break;
					  }
					
					  q.U_QCSDate = this.U_PassFailDate;

					  if (autoReleaseBatches)
					  {
						  q.U_Status = BatchStatus.Released;
					  }
					  if (autoBlockBatches)
					  {
						  q.U_Status = BatchStatus.NotAccesible;
					  }
					  // A nonzero result from Update counts as a failure and stops the whole run
					  // with an exception naming the record code.
					  if (q.Update()!=0)
					  {
						  throw new Exception("Failed to update additional batch details " + docCode);
					  }
				  }
			  }
			qcTestRes.MoveNext();
		  }
	  }

	  private int GetNextQcTestPoolNo()
	  {
		  try
		  {
		  return new QualityControlBaseQueries().GetNextQualityControlTestPoolNo(this.Token);
		  }
		  catch (Exception ex)
		  {
			// If the query fails, the error is registered and numbering falls back to 1.
			ExceptionHandler.RegisterError(ex.Message,true,ex);
			  return 1;
		  }
	  }

	  private List<string> GetComplaintBatches() 
	  {
		  var res = new List<string>();

		  // A complaint number of zero or less means no complaint is linked, so an empty list is
		  // returned without a query.
		  if (this.U_ComplaintNo <= 0) 
		  {
			  return res;
		  }

		  try 
		  {
			var qm = new QueryManager();
			qm.SimpleTableName = "@CT_PF_CPL2";
			qm.SetSimpleResultFields(new string[] { "U_Batch" });
			qm.SetSimpleWhereFields(new string[] { "U_ComplaintNo" });

			// The using block disposes the recordset, including on the early return when no rows
			// match.
			using (var rec = qm.ExecuteSimpleParameters(this.Token, U_ComplaintNo))
			{
			   int recordCount = rec.RecordCount;

			   if (recordCount == 0)
			   {
				   return res;
			   }

			   for (int i = 0; i < recordCount; i++)
			   {
				  res.Add(rec.Fields.Item("U_Batch").Value);
				  rec.MoveNext();
			   }
			}

		   return res;
		  }
		  catch (Exception ex)
		  {
			 // The exception is rethrown with the same message and the original kept as the inner
			 // exception.
			 throw new Exception(ex.Message, ex);
		  }
	  }

	  /// <summary>
	  /// Follows the same pattern as GetComplaintBatches, but reads U_SysNumber from the CPL3 table
	  /// and returns one int per row.
	  /// </summary>
	  private List<int> GetComplaintSerialNo() 
	  {
		  var res = new List<int>();

		  if (this.U_ComplaintNo <= 0) 
		  {
			  return res;
		  }

		  try 
		  {
			var qm = new QueryManager();
			qm.SimpleTableName = "@CT_PF_CPL3";
			qm.SetSimpleResultFields(new string[] { "U_SysNumber" });
			qm.SetSimpleWhereFields(new string[] { "U_ComplaintNo" });

			using (var rec = qm.ExecuteSimpleParameters(this.Token, U_ComplaintNo))
			{
			   int recordCount = rec.RecordCount;

			   if (recordCount == 0)
			   {
				   return res;
			   }

			   for (int i = 0; i < recordCount; i++)
			   {
				  res.Add(rec.Fields.Item("U_SysNumber").Value);
				  rec.MoveNext();
			   }
			}

		   return res;
		  }
		  catch (Exception ex)
		  {
			 throw new Exception(ex.Message, ex);
		  }
	  }

	private string GetStringValue(string tableName, string columnName, string compareColumn, string compareValue)
	{
	  // Any null or empty argument returns an empty string without querying. A failing query also
	  // returns an empty string, so callers cannot tell a missing value from an error.
	  if (String.IsNullOrEmpty(tableName) || String.IsNullOrEmpty(columnName) || String.IsNullOrEmpty(compareColumn) || String.IsNullOrEmpty(compareValue))
	  {
		return String.Empty;
	  }

	  try
	  {
		return QueryManager.ExecuteSimpleQuery<String>(Token, tableName, columnName, compareColumn, compareValue);
	  }
	  catch
	  {
	  return	"";
	  }
	}

	private int GetIntValue(string tableName, string columnName, string compareColumn, string compareValue)
	{
	  // Invalid arguments and failed queries both give 0, so a real stored zero looks the same as
	  // a failure.
	  if (String.IsNullOrEmpty(tableName) || String.IsNullOrEmpty(columnName) || String.IsNullOrEmpty(compareColumn) || String.IsNullOrEmpty(compareValue))
	  {
		return 0;
	  }

		try
		{
			return QueryManager.ExecuteSimpleQuery<int>(Token, tableName, columnName, compareColumn, compareValue);
		}
		catch
	  {
		  return 0;
	  }
	}
	/// <summary>
	/// Each header property reads and writes the FieldDictionary entry with the same column name.
	/// </summary>
	public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } set { FieldDictionary["DocEntry"].Value = value; } }
	public int DocNum { get { return FieldDictionary["DocNum"].Value; } set { FieldDictionary["DocNum"].Value = value; } }
	public int Period { get { return FieldDictionary["Period"].Value; } set { FieldDictionary["Period"].Value = value; } }
	public int Instance { get { return FieldDictionary["Instance"].Value; } set { FieldDictionary["Instance"].Value = value; } }
	public int Series { get { return FieldDictionary["Series"].Value; } set { FieldDictionary["Series"].Value = value; } }
	public String Handwrtten { get { return FieldDictionary["Handwrtten"].Value; } set { FieldDictionary["Handwrtten"].Value = value; } }
	public String Canceled { get { return FieldDictionary["Canceled"].Value; } set { FieldDictionary["Canceled"].Value = value; } }
	public String Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
  }
}
