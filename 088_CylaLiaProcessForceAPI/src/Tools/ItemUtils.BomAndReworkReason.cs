/*
 * Runs lookups on items, bills of materials and rework reasons. Each method builds a new
 * QueryManager, names one table with its where and result fields, then runs it with the token and
 * values given in where-field order. Recordsets are disposed by using blocks. The BOM checks
 * answer by whether any row matched, while the other lookups read a field from the result.
 */
namespace CylaLia.ProcessForce.API.Tools {
	using CylaLia.Core.DI.Database;
	
	
	public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils {
		
		/// <summary>
		/// Reads PrchseItem from OITM for the item code and returns true only when that value is
		/// "Y".
		/// </summary>
		public static bool IsurchaseItem(string Token, string ItemCode) {
			QueryManager manager = new QueryManager();
			manager.SimpleTableName = "OITM";
			manager.SetSimpleWhereFields(new string[] {
						"ItemCode"});
			manager.SetSimpleResultFields(new string[] {
						"PrchseItem"});
			using (CTRecordset recordset = manager.ExecuteSimpleParameters(Token, new object[] {
							ItemCode})) {
				return recordset.Fields.Item(0).Value == "Y";
			}
		}
		
		/// <summary>
		/// Returns true when at least one BOM header row matches both the item code and the
		/// revision.
		/// </summary>
		public static bool IsBom(string token, string Itemcode, string Revision) {
			QueryManager manager = new QueryManager();
			manager.SimpleTableName = "@CT_PF_OBOM";
			manager.SetSimpleResultFields(new string[] {
						"Code"});
			manager.SetSimpleWhereFields(new string[] {
						"U_ItemCode",
						"U_Revision"});
			using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[] {
							Itemcode,
							Revision})) {
				if (recordset.RecordCount > 0) {
					return true;
				}
			}
			return false;
		}
		
		public static bool IsRevisionUsedInBOM(string token, string Itemcode, string Revision) {
			QueryManager manager = new QueryManager();
			manager.SimpleTableName = "@CT_PF_OBOM";
			manager.SetSimpleResultFields(new string[] {
						"Code"});
			manager.SetSimpleWhereFields(new string[] {
						"U_ItemCode",
						"U_Revision"});
			// Set once and kept for every later table, because the same manager is reused.
			manager.CaseSensitive = true;
			using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[] {
							Itemcode,
							Revision})) {
				if (recordset.RecordCount > 0) {
					return true;
				}
			}
			// Only the table name changes, so each table queried must have U_ItemCode and
			// U_Revision columns.
			manager.SimpleTableName = "@CT_PF_BOM1";
			using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[] {
							Itemcode,
							Revision})) {
				if (recordset.RecordCount > 0) {
					return true;
				}
			}
			manager.SimpleTableName = "@CT_PF_BOM4";
			using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[] {
							Itemcode,
							Revision})) {
				if (recordset.RecordCount > 0) {
					return true;
				}
			}
			manager.SimpleTableName = "@CT_PF_BOM3";
			using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[] {
							Itemcode,
							Revision})) {
				if (recordset.RecordCount > 0) {
					return true;
				}
			}
			manager.SimpleTableName = "@CT_PF_BOM5";
			using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[] {
							Itemcode,
							Revision})) {
				if (recordset.RecordCount > 0) {
					return true;
				}
			}
			return false;
		}
		
		public static string GetReworkReasonName(string Token, string Code) {
			QueryManager manager = new QueryManager();
			manager.SimpleTableName = "@CT_PF_ORWRS";
			manager.SetSimpleResultFields(new string[] {
						"Name"});
			manager.SetSimpleWhereFields(new string[] {
						"Code"});
			using (CTRecordset recordset = manager.ExecuteSimpleParameters(Token, new object[] {
							Code})) {
				// An unknown code gives an empty string rather than an error.
				if (recordset.RecordCount == 0) {
					return "";
				}
				return recordset.Fields.Item("Name").Value;
			}
		}
	}
}
