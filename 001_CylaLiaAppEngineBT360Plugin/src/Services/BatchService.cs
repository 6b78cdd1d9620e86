/*
 * Builds batch traceability data for an item and batch system number by calling the database
 * procedures CT_PF_BT360_BatchTree and CT_PF_BT360_BatchDetails, then maps the returned tables
 * into the plugin's models. On HANA the procedure is called as a text statement with the values
 * spliced in; on other servers it is called as a stored procedure with typed parameters. The first
 * result table always carries database errors, and code 1299 is treated as "no transactions"
 * rather than a failure. When the tree procedure returns no nodes, GetBatchTree falls back to
 * single-batch queries; otherwise it adds on-hand quantities in chunks. GetDocumentNumber resolves
 * a display number for a document key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using System;
using StructureMap;
using CylaLia.AppEngine.BT360Plugin.Models;
using System.Collections.Generic;
using NLog;
using CylaLia.Core2;
using CylaLia.Core2.DI.Database;
using CylaLia.AppEngine.BT360Plugin.Common.Data;
using System.Data;
using System.Linq;
using CylaLia.AppEngine.BT360Plugin.Utils;
using System.Data.Common;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using DocumentTransactionTypes = CylaLia.ProcessForce.API.Tools.DocumentTransactionTypes;

namespace CylaLia.AppEngine.BT360Plugin.Services
{
	public class BatchService : BaseSecureService, IBatchService
	{
		/// <summary>
		/// Upper bound on how many AbsEntry values go into one details query, so larger node lists
		/// are split into several calls.
		/// </summary>
		private static readonly int MAX_NUM_OF_IN_QUERY_PARAMS = 1000;

		private readonly Logger _logger;

		/// <summary>
		/// The logger is taken from the container and passed on to every command this service
		/// creates.
		/// </summary>
		public BatchService(Session session, IContainer container) : base(session, container)
		{
			this._logger = container.GetInstance<Logger>();
		}

		/// <summary>
		/// sysNumber arrives as a string here; the fallback branch parses it with int.Parse, so a
		/// non-numeric value throws a FormatException there.
		/// </summary>
		public BatchTreeModel GetBatchTree(string itemCode, string sysNumber, string guid)
		{
			BatchTreeModel batchTreeModel = this.GetBatchTreeFromBT360BatchTreeDBCall(itemCode, sysNumber, guid);
			// No nodes from the procedure means no tree: a single root node and its transaction
			// history are loaded directly instead, and DocumentData and BatchLinks are left as the
			// procedure call set them.
			if (batchTreeModel.BatchNodes.Count == 0)
			{
				batchTreeModel.BatchNodes.Add(this.GetBatchNodeFromDb(itemCode, int.Parse(sysNumber)));
				batchTreeModel.TransactionData = this.GetBatchTransactionsFromDB(itemCode, int.Parse(sysNumber));
			}
			else
			{
				this._AddAdditionalInformationToNodes(batchTreeModel.BatchNodes);
			}

			return batchTreeModel;
		}

		private void _AddAdditionalInformationToNodes(List<BatchTreeModel.BatchNode> batchNodes)
		{
			// Walks the list in windows of MAX_NUM_OF_IN_QUERY_PARAMS; for 2500 nodes, i is 0,
			// 1000 and 2000, taking 1000, 1000 and 500 nodes.
			for (int i = 0; i < batchNodes.Count; i += MAX_NUM_OF_IN_QUERY_PARAMS)
			{
				// The ternary trims the last window to the remaining count; the nodes are the same
				// objects, so updates made on the sublist reach the caller's list.
				this._AddAdditionalInformationToNodesFromDb(batchNodes.Skip(i).Take(i + MAX_NUM_OF_IN_QUERY_PARAMS > batchNodes.Count ? batchNodes.Count - i : MAX_NUM_OF_IN_QUERY_PARAMS).ToList());
			}
		}

		private void _AddAdditionalInformationToNodesFromDb(List<BatchTreeModel.BatchNode> batchNodes)
			{
			// Nodes without an AbsEntry are left out of the lookup and keep whatever ExistingQty
			// they already had.
			var batchAbsEntries = batchNodes.Where(bn => bn.AbsEntry.HasValue).Select(bn => bn.AbsEntry ?? -1).ToList();
			// An empty list would give a query with nothing to match, so the database call is
			// skipped.
			if (batchAbsEntries.Count == 0) { return; }
			using (CTRecordset rs = Queries.Query.Queries.GetBatchDetails(this.Token, batchAbsEntries))
			{
				while (!rs.EoF)
				{

					var fields = rs.Fields;
					// Matches each returned row to its node by AbsEntry; LINQ First throws
					// InvalidOperationException if a row's AbsEntry is not in this chunk.
					BatchTreeModel.BatchNode node = batchNodes.First(bn => bn.AbsEntry == fields.Item("AbsEntry").Value);
					// Only the quantity is copied here; all other node fields come from the tree
					// procedure.
					node.ExistingQty = (decimal)fields.Item("Quantity").Value;

					rs.MoveNext();
				}
			}
		}

		private BatchTreeModel.BatchNode GetBatchNodeFromDb(string itemCode, int sysNumber)
		{
			BatchTreeModel.BatchNode batchNode = new BatchTreeModel.BatchNode() { ItemCode = itemCode, SysNum = sysNumber };
			using (CTRecordset rs = Queries.Query.Queries.GetBatchDetails(this.Token, itemCode, sysNumber))
			{
				// A missing batch is an error here, unlike the tree call, which tolerates empty
				// results.
				if (rs.RecordCount == 0)
				{
					throw new Exception("Couldn't retrieve data for BatchNode from BatchDetails");
				}

				// Only the first row of the recordset is read; any further rows are ignored.
				var fields = rs.Fields;

				batchNode.ItemName = fields.Item("ItemName").Value;
				batchNode.BatchNumber = fields.Item("DistNumber").Value;
				batchNode.AdmissionDate = fields.Item("AdmissionDate").Value;
				batchNode.BatchStatus = fields.Item("StatusName").Value;
				batchNode.ItemType = fields.Item("ItemType").Value;
				batchNode.AbsEntry = fields.Item("AbsEntry").Value;
				batchNode.ExistingQty = (decimal)fields.Item("Quantity").Value;
			}

			return batchNode;
		}

		public List<BatchTreeModel.BatchTransactions> GetBatchTransactionsFromDB(string itemCode, int sysNumber)
		{
			List<BatchTreeModel.BatchTransactions> batchTransactions = new List<BatchTreeModel.BatchTransactions>();
			using (CTRecordset rs = Queries.Query.Queries.GetBatchTransactions(this.Token, itemCode, sysNumber))
			{
				// An empty history throws, so GetBatchTree's fallback fails for a batch that has
				// no transactions.
				if (rs.RecordCount == 0)
				{
					throw new Exception(string.Format("Couldn't retrieve Batach Transactions for Item: {0}, System Number: {1}", itemCode, sysNumber));
				}

				// One BatchTransactions object is built per row, in the order the query returns
				// them.
				while (!rs.EoF)
				{
					var fields = rs.Fields;
					BatchTreeModel.BatchTransactions batchTransaction = new BatchTreeModel.BatchTransactions();

					batchTransaction.AbsEntry = fields.Item("AbsEntry").Value;
					batchTransaction.ItemCode = fields.Item("ItemCode").Value;
					batchTransaction.ItemName = fields.Item("ItemName").Value;
					batchTransaction.Revision = fields.Item("Revision").Value;
					batchTransaction.RevisionDesc = fields.Item("RevisionName").Value;
					batchTransaction.SupNumber = fields.Item("SupNumber").Value;
					batchTransaction.SysNumber = fields.Item("SysNumber").Value;
					batchTransaction.BatchNumber = fields.Item("DistNumber").Value;
					batchTransaction.TransId = fields.Item("TransId").Value;
					batchTransaction.LogEntry = fields.Item("LogEntry").Value;
					batchTransaction.DocType = fields.Item("DocType").Value;
					batchTransaction.DocEntry = fields.Item("DocEntry").Value;
					batchTransaction.DocNum = fields.Item("DocNum").Value;
					batchTransaction.DocLine = fields.Item("DocLine").Value;
					batchTransaction.DocDate = fields.Item("DocDate").Value;
					batchTransaction.Whs = fields.Item("LocCode").Value;
					// Quantity is cast straight to decimal, so the column must come back as a
					// decimal value.
					batchTransaction.Quantity = (decimal)fields.Item("Quantity").Value;
					batchTransaction.Direction = fields.Item("Direction").Value;
					batchTransaction.CardCode = fields.Item("CardCode").Value;
					batchTransaction.MorDocEntry = fields.Item("MORDocEntry").Value;
					batchTransaction.MorDocNum = fields.Item("MORDocNum").Value;
					batchTransaction.QcStatus = fields.Item("StatusName").Value;

					batchTransactions.Add(batchTransaction);
					rs.MoveNext();
				}
			}

			return batchTransactions;
		}

		private static string EscapeSqlLiteral(string value)
		{
			// Doubles each single quote so the value can sit inside a quoted SQL string literal;
			// null passes through as null.
			return value == null ? null : value.Replace("'", "''");
		}

		public BatchTreeModel GetBatchTreeFromBT360BatchTreeDBCall(string itemCode, string sysNumber, string guid)
		{
			using (DbConnection connection = DataLayer.GetConnection(this.Session.Token))
			{
				BaseCommand command = null;
				// HANA gets a CALL text with the three inputs written inline and five ?
				// placeholders for the procedure's output tables; other servers get named
				// parameters.
				if (this.Session.Company.DbServerType == BaseLayer.DI.BoDataServerTypes.dst_HANADB)
				{
					int sysNum;
					// A sysNumber that is not an integer becomes the SQL keyword NULL instead of
					// stopping the call; the stored-procedure branch passes the raw string.
					string sysNumberLiteral = int.TryParse(sysNumber, out sysNum) ? sysNum.ToString(System.Globalization.CultureInfo.InvariantCulture) : "NULL";
					command = CommandFactory.CreateCommand("call \"CT_PF_BT360_BatchTree\"('" + EscapeSqlLiteral(itemCode) + "', " + sysNumberLiteral + ",'" + EscapeSqlLiteral(guid) + "', ?, ?, ?, ?, ?)", connection, _logger);
					command.CommandType = CommandType.Text;
				}
				else
				{
					command = CommandFactory.CreateCommand("CT_PF_BT360_BatchTree", connection, _logger);
					command.CommandType = CommandType.StoredProcedure;

					command.AddParameter("itemCode", Common.Data.DbType.NVarChar, 50, itemCode, ParameterDirection.Input);
					command.AddParameter("sysNumber", Common.Data.DbType.Integer, sysNumber, ParameterDirection.Input);
					command.AddParameter("guid", Common.Data.DbType.NVarChar, 36, guid, ParameterDirection.Input);
				}

				DataSet dataSet = new DataSet();
				// The result is read by table position: 0 errors, 1 nodes, 2 links, 3 document
				// data, 4 transactions.
				command.FillDataSet(ref dataSet);

				BatchTreeModel res = new BatchTreeModel();
				List<ExError> queryErrors = dataSet.Tables[0].ToList<ExError>();

				// When any error row exists, tables 1 to 4 are not read at all, even when every
				// error is 1299.
				if (queryErrors.Count > 0)
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder();

					queryErrors.ForEach(b =>
					{
						// Code 1299 only means there were no transactions; if all errors are 1299,
						// res is returned without node, link, document or transaction data.
						if (b.ERROR_CODE != 1299) // no transactions
						{
							sb.Append(string.Format("ERROR: {0} - {1} - {2} \n", b.TIME_STAMP, b.ERROR_CODE, b.ERROR_MSG));
						}
					});

					if (sb.Length > 0)
					{
						res.DatabaseErrors = queryErrors;
						throw new AppEngineException(sb.ToString());
					}
				}
				else
				{
					// Node and document rows without an AbsEntry and links missing either end are
					// dropped, so every link kept has both endpoints.
					List<BatchTreeModel.BatchNode> batchNodes = dataSet.Tables[1].ToList<BatchTreeModel.BatchNode>().Where(bn => bn.AbsEntry.HasValue).ToList();
					List<BatchTreeModel.BatchLink> batchLinks = dataSet.Tables[2].ToList<BatchTreeModel.BatchLink>().Where(bn => bn.SourceAbsEntry.HasValue && bn.DestinationAbsEntry.HasValue).ToList();
					List<BatchTreeModel.BatchNode> batchDocumentData = dataSet.Tables[3].ToList<BatchTreeModel.BatchNode>().Where(bn => bn.AbsEntry.HasValue).ToList();
					List<BatchTreeModel.BatchTransactions> batchTransactions = dataSet.Tables[4].ToList<BatchTreeModel.BatchTransactions>();

					res.BatchNodes = batchNodes;
					res.BatchLinks = batchLinks;
					res.DocumentData = batchDocumentData;
					res.TransactionData = batchTransactions;
				}

				return res;
			}
		}

		public BatchDetailsAnalysis GetBatchTree(BatchDetailsAnalysis batchDetailsAnalysis)
		{
			// Each position is resolved with its own database call, one after another; an
			// exception on one position stops the rest.
			batchDetailsAnalysis.Positions.ForEach(b =>
			{
				b.TreeResults = this.GetBatchTree(b.ItemCode, b.SysNumber, b.GUID);
			});

			// createTree runs only after every position has its results.
			batchDetailsAnalysis.createTree();

			return batchDetailsAnalysis;
		}

		public BatchDetailsAnalysis GetBatchDetails(BatchDetailsAnalysis batchDetailsAnalysis)
		{
			batchDetailsAnalysis.Positions.ForEach(b =>
			{
				b.Results = this.GetBatchDetails(b.ItemCode, b.SysNumber, b.GUID);
			});

			batchDetailsAnalysis.createTree();

			return batchDetailsAnalysis;
		}

		/// <summary>
		/// Input checks gather error codes instead of throwing; the database is only called when
		/// none were found.
		/// </summary>
		public BatchDetailsModel GetBatchDetails(string itemCode, string sysNumber, string guid)
		{
			BatchDetailsModel res = new BatchDetailsModel();

			res.ErrorCodes = new List<string>();
			if (itemCode == null || itemCode == "" || itemCode == "undefined")
			{
				res.ErrorCodes.Add("noItemCode");
			}

			if (sysNumber == null || sysNumber == "" || sysNumber == "undefined")
			{
				res.ErrorCodes.Add("noSysNumber");
			}

			int num;
			// An empty, null or "undefined" sysNumber also fails TryParse, so it gets both
			// noSysNumber and sysNumberParseError.
			if (!int.TryParse(sysNumber, out num))
			{
				res.ErrorCodes.Add("sysNumberParseError");
			}

			if (res.ErrorCodes.Count == 0)
			{
				using (DbConnection connection = DataLayer.GetConnection(this.Session.Token))
				{
					BaseCommand command = null;
					if (this.Session.Company.DbServerType == BaseLayer.DI.BoDataServerTypes.dst_HANADB)
					{
						// Unlike the tree call, the number written inline is the parsed num, which
						// the checks above ensure exists.
						command = CommandFactory.CreateCommand("call \"CT_PF_BT360_BatchDetails\"('" + EscapeSqlLiteral(itemCode) + "', " + num.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", '" + EscapeSqlLiteral(guid) + "', ?, ?, ?)", connection, _logger);
						command.CommandType = CommandType.Text;
						// Both branches allow the details call 7200 seconds, which is two hours.
						command.CommandTimeout = 7200;
					}
					else
					{
						command = CommandFactory.CreateCommand("CT_PF_BT360_BatchDetails", connection, _logger);
						command.CommandType = CommandType.StoredProcedure;

						command.AddParameter("itemCode", Common.Data.DbType.NVarChar, 50, itemCode, ParameterDirection.Input);
						command.AddParameter("sysNumber", Common.Data.DbType.Integer, sysNumber, ParameterDirection.Input);
						command.AddParameter("guid", Common.Data.DbType.NVarChar, 36, guid, ParameterDirection.Input);
						command.CommandTimeout = 7200;
					}

					DataSet dataSet = new DataSet();
					command.FillDataSet(ref dataSet);

					List<ExError> queryErrors = dataSet.Tables[0].ToList<ExError>();

					if (queryErrors.Count > 0)
					{
						System.Text.StringBuilder sb = new System.Text.StringBuilder();

						queryErrors.ForEach(b =>
						{
							// A 1299 row adds "noBatch" to the codes and is not raised as an
							// error.
							if (b.ERROR_CODE == 1299) // no transactions
							{
								if (res.DatabaseErrors == null)
								{ 
								res.ErrorCodes.Add("noBatch");
								}
							}
							else
							{
								sb.Append(string.Format("ERROR: {0} - {1} - {2} \n", b.TIME_STAMP, b.ERROR_CODE, b.ERROR_MSG));
							}
						});

						// Any non-1299 error throws an AppEngineException that lists every such
						// error with its timestamp, code and message.
						if (sb.Length > 0)
						{
							res.DatabaseErrors = queryErrors;
							throw new AppEngineException(sb.ToString());
						}
					}
					else
					{
						// The tables are joined on ItemName and DistNumber and turned into a new
						// model, which replaces res along with the ErrorCodes list built above.
						res = dataSet.ConnectTables(new List<string>() { "ItemName", "DistNumber" }).ToModel<BatchDetailsModel>();
						res.ButtonsEnabled = true;
					}
				}
			}

			return res;
		}

		public string GetDocumentNumber(string objType, string key)
		{
			var result = string.Empty;
			DocumentTransactionTypes.ObjectDescription obj;
			// When the object type has no known table, the result stays an empty string.
			if (DocumentTransactionTypes.ObjectTableInfo.TryGetTableInfoForObjectType(Session.Token, objType, out obj))
			{
				var keyField = obj.TablePrimaryKeyFields.First();
				var textField = "";
				// Tables keyed by Code are shown by their Name column; all others are shown by
				// DocNum.
				if (keyField == "Code") { textField = "Name"; } else { textField = "DocNum"; };


				var qm = new QueryManager();
				qm.SimpleTableName = obj.TableName;
				qm.SetSimpleWhereFields(new string[] { keyField });
				qm.SetSimpleResultFields(new string[] { textField });

				try
				{
					using (var rs = qm.ExecuteSimpleParameters(Token, key))
					{
						// Zero or several matching rows also leave the result empty.
						if (rs.RecordCount == 1)
						{
							result = $"{rs.Fields.Item(textField).Value}";
						}
					}
				}
				catch
				{
					// Any failure in the lookup gives the text "N/A" instead of an exception.
					result = "N/A";
				}
			}

			return result;
		}
	}
}
