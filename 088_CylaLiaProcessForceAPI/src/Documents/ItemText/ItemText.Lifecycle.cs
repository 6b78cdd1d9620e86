/*
 * Represents an item-text master-data record stored through the user-defined-object base class.
 * The constructor fixes the object code and table and registers one dynamic field, DS_GrName. That
 * field is resolved on each read by the static group lookup. Before an add, a text code must be
 * present, and the record's Code and Name are filled from a generated code. Deletion is allowed
 * only while no row in the @CT_PF_IDT7 table refers to this record's text code.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using System.Collections.Generic;
using System;
using CylaLia.Core.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.ItemText
{
	internal partial class ItemText : UDOBean, IItemText
	{
		public event EventHandler U_OtherChanged
		{
			add { EventHandlerSlot22 += value; }
			remove { EventHandlerSlot22 -= value; }
		}
		public string U_Other
		{
			get { return _u_Other; }
			set
			{
				// Assigning the current value again does nothing, so no event fires; a real change
				// fires the event only when it has subscribers and RaiseEvents is true.
				if (_u_Other != value)
				{
					_u_Other = value;
					if ((EventHandlerSlot22 != null) && RaiseEvents) EventHandlerSlot22(this, EventArgs.Empty);
				}
			}
		}
		#region Local variables
		private string _code = string.Empty;
		private string _name = string.Empty;
		private string _canceled = string.Empty;
		private string _object = string.Empty;
		private string _transfered = string.Empty;
		/// <summary>
		/// Creation and update stamps start as today's date and the current time at construction,
		/// not when the record is saved.
		/// </summary>
		private DateTime _createDate = System.DateTime.Today;
		private DateTime _createTime = System.DateTime.Now;
		private DateTime _updateDate = System.DateTime.Today;
		private DateTime _updateTime = System.DateTime.Now;
		private string _dataSource = string.Empty;
		private string _u_TxtCode = string.Empty;
		private string _u_TxtName = string.Empty;
		private string _u_ProdOrders = string.Empty;
		private string _u_GrpCode = string.Empty;
		private string _u_ShipDoc = string.Empty;
		private string _u_PickLists = string.Empty;
		private string msds = string.Empty;
		private string _u_PurOrders = string.Empty;
		private string _u_Returns = string.Empty;
		private string _u_Remarks = string.Empty;
		private string _u_Other = string.Empty;
		#endregion
    
		public ItemText()
			: base()
		{
			DocumentType = UDOTypes.MasterData;
			Childs = new Dictionary<string, ChildBeans>();
			ChildDictionary = new Dictionary<string, string>();
			UDOCode = "CT_PF_IText";
			TableName = "CT_PF_OITX";
			List_DynamicFields = new Dictionary<string, string>() { { "DS_GrName", "GroupName" } };
		}
		#region Dynamic fields
		/// <summary>
		/// Each read runs a database query with the current Token and U_GrpCode, so the value
		/// follows later changes to U_GrpCode.
		/// </summary>
		public string DS_GrName { get { var dict = GetItemTextData(Token, this.U_GrpCode); if (dict.Count == 0) { return ""; } else return dict["GrName"]; } }
		#endregion

		#region Static methods
		public static Dictionary<string, string> GetItemTextData( string token, string grCode) 
		{
			var queryManager = new CylaLia.Core.DI.Database.QueryManager();		
			queryManager.SimpleTableName = "@CT_PF_OITG";
			queryManager.SetSimpleResultFields(new string[] { "U_GrpName"});
			queryManager.SetSimpleWhereFields(new string[] { "Code" });
            using (var rs = queryManager.ExecuteSimpleParameters(token, grCode))
			{
				Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("GrName", "");
                // Only the current (first) record of the result is read.
                if (rs.RecordCount == 0) return dict; ; dict["GrName"] = rs.Fields.Item("U_GrpName").Value.ToString();
			 return dict;}
		}
		#endregion

		/// <summary>
		/// Throwing here aborts the add. For example, a generated code "5" becomes both Code and
		/// Name before the base checks run.
		/// </summary>
		protected override bool BeforeAdd()
		{
			if (string.IsNullOrEmpty(U_TxtCode))
			{
				throw new UDOException(Translation.GetTranslatedMessage(""), UDOCode);
			}
			String code = new CodeGenerator("CT_PF_OITX").GenerateCode(this.Token);
			if (string.IsNullOrEmpty(code))
			{
				throw new UDOException("The code value could not be generated.", "CT_PF_Item");
			}
			this.Code = code;
			this.Name = code;
			return base.BeforeAdd();
		}

		/// <summary>
		/// Any failure in the query is registered with the error handler and reported as not
		/// deletable.
		/// </summary>
		public override bool CanDelete()
		{
			try
			{
				var queryManager = new CylaLia.Core.DI.Database.QueryManager();		
				queryManager.SimpleTableName = "@CT_PF_IDT7";
				queryManager.SetSimpleResultFields(new string[] { "Code"});
				queryManager.SetSimpleWhereFields(new string[] { "U_TxtCode" });

				using (var rs = queryManager.ExecuteSimpleParameters(Token, U_TxtCode))
				{
					if (rs.RecordCount == 0) return true;
					return false;
				}
			}
			catch (Exception exception)
			{
                ExceptionHandler.RegisterError(exception.Message, true, exception);
				return false;
			}
		}
	}
}
