/*
 * Picks either a component's or a master item's item and warehouse codes when resolving production
 * accounts, based on the OADM field UseProdWip. GetproductionTransactionType reads that field
 * through the connection named by the token. Each of the switching methods calls it once per
 * invocation, so every call runs a new query. GetAdvAccount asks the SAP Business One company
 * service for an account code by item, warehouse, posting date and account type. Its wider
 * overload passes on whichever code pair the setting selects.
 */
using System;

using CylaLia.Core.Connection;
using SAPbobsCOM;
using CylaLia.Core.DI.Database;

namespace CylaLia.Core.DI.Tools.Accounting
{
	public partial class AccountPicker
	{
		/// <summary>
		/// Passes the component pair to the three-argument overload when UseProdWip is "Y", and the
		/// master pair otherwise; the token is passed through unchanged.
		/// </summary>
		public static string GetCostsByTypeAccount(string MasterItemCode, string MasterWhsCode, string ItemCode, string whsCode, string Token)
		{
			string GetCostsByTypeAccountRet = null;
			string temp_xpr1;
			string temp_xpr2;

			try
			{
				switch (GetproductionTransactionType(Token))
				{
					case ProductionWipType.Component:
						temp_xpr1 = GetCostsByTypeAccount(ItemCode, whsCode, Token);
						GetCostsByTypeAccountRet = temp_xpr1;
						return GetCostsByTypeAccountRet;
					case ProductionWipType.MasterItem:
						temp_xpr2 = GetCostsByTypeAccount(MasterItemCode, MasterWhsCode, Token);
						GetCostsByTypeAccountRet = temp_xpr2;
						return GetCostsByTypeAccountRet;
				}
				GetCostsByTypeAccountRet = "";
				return GetCostsByTypeAccountRet;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Returns whsCode when UseProdWip is "Y" and MasterWhsCode for any other value, without
		/// resolving an account.
		/// </summary>
		public static string GetWhsCodeByTypeAccount(string MasterWhsCode, string whsCode, string Token)
		{
			string GetWhsCodeByTypeAccountRet = null;
			string temp_xpr1;
			string temp_xpr2;

			try
			{
				switch (GetproductionTransactionType(Token))
				{
					case ProductionWipType.Component:
						temp_xpr1 = whsCode;
						GetWhsCodeByTypeAccountRet = temp_xpr1;
						return GetWhsCodeByTypeAccountRet;
					case ProductionWipType.MasterItem:
						temp_xpr2 = MasterWhsCode;
						GetWhsCodeByTypeAccountRet = temp_xpr2;
						return GetWhsCodeByTypeAccountRet;
				}
				GetWhsCodeByTypeAccountRet = "";
				return GetWhsCodeByTypeAccountRet;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Runs a single-field query against OADM using the connection for the token and maps the
		/// value to one of the two WIP types.
		/// </summary>
		public static ProductionWipType GetproductionTransactionType(string Token)
		{
			ProductionWipType GetproductionTransactionTypeRet = default(ProductionWipType);
			try
			{
				QueryManager qm = new QueryManager();
				qm.SimpleTableName = "OADM";
				qm.SetSimpleResultFields("UseProdWip");
				CTRecordset rs = qm.ExecuteSimpleParameters(Token);
				// Only the exact string "Y" gives Component; "N", a lower-case "y" or any other
				// value gives MasterItem.
				string YesNo = rs.Fields.Item(0).Value;
				// YesNo is read before the recordset's memory is cleaned, so the comparison below
				// no longer needs the recordset.
				rs.CleanMemory();
				if (YesNo == "Y")
				{
					GetproductionTransactionTypeRet = ProductionWipType.Component;
					return GetproductionTransactionTypeRet;
				}

				GetproductionTransactionTypeRet = ProductionWipType.MasterItem;
				return GetproductionTransactionTypeRet;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Pobiera konto na podstawie zaawansowanych mechanizmów annalkontierung z uwzględnieniem zmieny numeru domyślnego 
		/// (np. dla przesunięć magazynowych to numer magazynu docelowego)
		/// </summary>
		/// <param name="ItemCode">Kod artykułu</param>
		/// <param name="whsCode">Kod Magazynu</param>
		/// <param name="postingDate">Data księgowania</param>
		/// <param name="type">Ruch</param>
		public static string GetAdvAccount(string Toke,string ItemCode, string whsCode, DateTime postingDate, InventoryAccountTypeEnum type)
		{
			try
			{
				// The company connection is looked up by the token, which this overload names
				// Toke.
				Company oCompany = ConnectionHolder.GetCompany(Toke);
				CompanyService srv = (CompanyService)oCompany.GetCompanyService();
				AdvancedGLAccountParams glparams = srv.GetDataInterface(CompanyServiceDataInterfaces.csdiAdvancedGLAccountParams) as AdvancedGLAccountParams;
				glparams.AccountType = type;
				glparams.ItemCode = ItemCode;
				glparams.Warehouse = whsCode;
				glparams.PostingDate = postingDate;
				AdvancedGLAccountReturnParams ret = srv.GetAdvancedGLAccount(glparams);
				string code = ret.AccountCode;
				// Releases the service, parameter and result COM objects once AccountCode is held
				// in code; oCompany is not released here.
				Memory.ReleaseComObject(ret, glparams, srv);
				return code;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// For example, with UseProdWip "Y" this resolves ItemCode in whsCode; otherwise it
		/// resolves MasterItemCode in MasterWhsCode, using the same date and account type.
		/// </summary>
		public static string GetAdvAccount(string Token, string MasterItemCode, string MasterWhsCode, string ItemCode, string whsCode, DateTime postingDate,
			InventoryAccountTypeEnum type)
		{
			string GetProductionWIPAdvAccountRet = null;
			string temp_xpr1;
			string temp_xpr2;

			try
			{
				switch (GetproductionTransactionType(Token))
				{
					case ProductionWipType.Component:
						temp_xpr1 = GetAdvAccount(Token, ItemCode, whsCode, postingDate, type);
						GetProductionWIPAdvAccountRet = temp_xpr1;
						return GetProductionWIPAdvAccountRet;
					case ProductionWipType.MasterItem:
						temp_xpr2 = GetAdvAccount(Token, MasterItemCode, MasterWhsCode, postingDate, type);
						GetProductionWIPAdvAccountRet = temp_xpr2;
						return GetProductionWIPAdvAccountRet;
				}
				GetProductionWIPAdvAccountRet = string.Empty;
				return GetProductionWIPAdvAccountRet;
			}
			catch
			{
				throw;
			}
		}
	}
}
