/*
 * Maps one row of the CT_SR_ODSU table (UDO code CT_SR_Doc_SU) onto typed properties, each of
 * which reads and writes the inherited FieldDictionary entry with the same column name. Before a
 * row is added, BeforeAdd does three things. It fills the primary key from a database
 * code-generator procedure and copies it into Name. It requests a second, configurable-length code
 * for outgoing units. It makes a unit with no parent its own base parent. Both generators build a
 * HANA CALL or a plain EXEC, run it through QueryManager, and return the first field of the
 * result, or an empty string when no rows come back.
 */
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Attributes;
using CylaLia.Core2.DI.Database;
using System;
using System.Collections.Generic;

namespace CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy
{
	/// <summary>
	///Constructor of Bean TransactionStorageUnitHierarchy, implements properies, functions of TransactionStorageUnitHierarchy
	/// </summary>
	public class TransactionStorageUnitHierarchy : CylaLia.Core2.Beans.UDOBean, ITransactionStorageUnitHierarchy
	{
		/// <summary>
		/// The empty Childs and ChildDictionary collections mean a new instance starts with no
		/// child beans attached.
		/// </summary>
		public TransactionStorageUnitHierarchy() : base()
		{
			this.Childs = new Dictionary<string, CylaLia.Core2.Beans.ChildBeans>();
			this.UDOCode = "CT_SR_Doc_SU";
			this.TableName = "CT_SR_ODSU";
			this.ChildDictionary = new Dictionary<string, string>();
		}

		/// <summary>
		/// The steps run in order because Code must be generated before U_BaseParentCode can copy
		/// it. Code is regenerated on every add, so any value set beforehand is replaced. The
		/// result of base.BeforeAdd decides whether the add goes ahead.
		/// </summary>
		protected override bool BeforeAdd()
		{
			this.Code = GenerateCode();
			this.Name = this.Code;
			// The comparison ignores case, so "out" and "OUT" also trigger the extra code. Any
			// other direction leaves U_Code as it was set.
			if (U_Direction.Equals("Out", StringComparison.CurrentCultureIgnoreCase))
			{
				U_Code = GenerateUCode();
			}
			// A null or empty parent SSCC marks the top of a hierarchy, so the unit becomes its
			// own base parent, with U_BaseParentCode equal to its own Code.
			if (string.IsNullOrEmpty(U_ParentSSCC))
			{
				U_BaseParentCode = this.Code;
			}

			return base.BeforeAdd();
		}

		/// <summary>
		/// : DocNum
		/// Primary key [string,30]
		/// </summary>
		public string Code
		{
			get { return this.FieldDictionary["Code"].Value; }
			set { this.FieldDictionary["Code"].Value = value; }
		}
		public string Name
		{
			get { return this.FieldDictionary["Name"].Value; }
			set { this.FieldDictionary["Name"].Value = value; }
		}
		/// <summary>
		/// : Document ID
		/// [int,10]
		/// </summary>
		public int DocEntry
		{
			// DocEntry, Canceled and Transfered have getters only and can be read but not assigned
			// through this class.
			get { return this.FieldDictionary["DocEntry"].Value; }
		}
		/// <summary>
		/// : Cancelled
		/// [string,1]
		/// </summary>
		public string Canceled
		{
			get { return this.FieldDictionary["Canceled"].Value; }
		}
		/// <summary>
		/// : Transferred
		/// [string,1]
		/// </summary>
		public string Transfered
		{
			get { return this.FieldDictionary["Transfered"].Value; }
		}
		/// <summary>
		/// : Object Type
		/// [string,20]
		/// </summary>
		public string Object
		{
			get { return this.FieldDictionary["Object"].Value; }
			set { this.FieldDictionary["Object"].Value = value; }
		}
		/// <summary>
		/// : Transaction Number
		/// [int,10]
		/// </summary>
		public int LogInst
		{
			get { return this.FieldDictionary["LogInst"].Value; }
			set { this.FieldDictionary["LogInst"].Value = value; }
		}
		/// <summary>
		/// : User Signature
		/// [int,10]
		/// </summary>
		public int UserSign
		{
			get { return this.FieldDictionary["UserSign"].Value; }
			set { this.FieldDictionary["UserSign"].Value = value; }
		}
		/// <summary>
		/// : Create Date
		/// [datetime,10]
		/// </summary>
		public DateTime CreateDate
		{
			// A null stored date comes back as DateTime.MinValue instead of failing the
			// conversion. UpdateDate and UpdateTime have no such fallback.
			get { return this.FieldDictionary["CreateDate"].Value ?? DateTime.MinValue; }
			set { this.FieldDictionary["CreateDate"].Value = value; }
		}
		/// <summary>
		/// : Time of Creation
		/// [datetime,10]
		/// </summary>
		[TimeType()]
		public DateTime CreateTime
		{
			get { return this.FieldDictionary["CreateTime"].Value ?? DateTime.MinValue; }
			set { this.FieldDictionary["CreateTime"].Value = value; }
		}
		/// <summary>
		/// : Update Date
		/// [datetime,10]
		/// </summary>
		public DateTime UpdateDate
		{
			get { return this.FieldDictionary["UpdateDate"].Value; }
			set { this.FieldDictionary["UpdateDate"].Value = value; }
		}
		/// <summary>
		/// : Update Time
		/// [datetime,10]
		/// </summary>
		[TimeType()]
		public DateTime UpdateTime
		{
			get { return this.FieldDictionary["UpdateTime"].Value; }
			set { this.FieldDictionary["UpdateTime"].Value = value; }
		}
		/// <summary>
		/// : Data Source
		/// [string,1]
		/// </summary>
		public string DataSource
		{
			get { return this.FieldDictionary["DataSource"].Value; }
			set { this.FieldDictionary["DataSource"].Value = value; }
		}
		/// <summary>
		/// : Original SSCC
		/// [string,80]
		/// </summary>
		public string U_Code
		{
			get { return this.FieldDictionary["U_Code"].Value; }
			set { this.FieldDictionary["U_Code"].Value = value; }
		}
		/// <summary>
		/// : SSCC
		/// [string,80]
		/// </summary>
		public string U_SSCC
		{
			get { return this.FieldDictionary["U_SSCC"].Value; }
			set { this.FieldDictionary["U_SSCC"].Value = value; }
		}
		/// <summary>
		/// : Parent SSCC
		/// [string,80]
		/// </summary>
		public string U_ParentSSCC
		{
			get { return this.FieldDictionary["U_ParentSSCC"].Value; }
			set { this.FieldDictionary["U_ParentSSCC"].Value = value; }
		}
		/// <summary>
		/// : Source SSCC
		/// [string,80]
		/// </summary>
		public string U_SourceSSCC
		{
			get { return this.FieldDictionary["U_SourceSSCC"].Value; }
			set { this.FieldDictionary["U_SourceSSCC"].Value = value; }
		}
		/// <summary>
		/// : Document No
		/// [int,10]
		/// </summary>
		public int U_BaseEntry
		{
			get { return this.FieldDictionary["U_BaseEntry"].Value; }
			set { this.FieldDictionary["U_BaseEntry"].Value = value; }
		}
		/// <summary>
		/// : Direction
		/// [string,8]
		/// </summary>
		public string U_Direction
		{
			get { return this.FieldDictionary["U_Direction"].Value; }
			set { this.FieldDictionary["U_Direction"].Value = value; }
		}
		/// <summary>
		/// : TopParent
		/// [string,80]
		/// </summary>
		public string U_BaseParentCode
		{
			get { return this.FieldDictionary["U_BaseParentCode"].Value; }
			set { this.FieldDictionary["U_BaseParentCode"].Value = value; }
		}
		/// <summary>
		/// : Layer Id
		/// [int,20]
		/// </summary>
		public int U_LayerId
		{
			get { return this.FieldDictionary["U_LayerId"].Value; }
			set { this.FieldDictionary["U_LayerId"].Value = value; }
		}
		/// <summary>
		/// : Layer Status
		/// [string,10]
		/// </summary>
		public string U_LayerStatus
		{
			get { return this.FieldDictionary["U_LayerStatus"].Value; }
			set { this.FieldDictionary["U_LayerStatus"].Value = value; }
		}
		/// <summary>
		/// : Confirm?
		/// [string,1]
		/// </summary>
		public string U_Confirm
		{
			get { return this.FieldDictionary["U_Confirm"].Value; }
			set { this.FieldDictionary["U_Confirm"].Value = value; }
		}
		/// <summary>
		/// : Printed Label?
		/// [string,1]
		/// </summary>
		public string U_PrintedLabel
		{
			get { return this.FieldDictionary["U_PrintedLabel"].Value; }
			set { this.FieldDictionary["U_PrintedLabel"].Value = value; }
		}
		/// <summary>
		/// : Max Pack Size
		/// [float,2000000]
		/// </summary>
		public double U_MaxPackSize
		{
			get { return this.FieldDictionary["U_MaxPackSize"].Value; }
			set { this.FieldDictionary["U_MaxPackSize"].Value = value; }
		}

		/// <summary>
		/// Reuse, IsParentSU, DoUpdate and Description are plain auto-properties held on the
		/// object. They are not read from or written to FieldDictionary.
		/// </summary>
		public bool Reuse { get; set; }

		public bool IsParentSU { get; set; }

		public bool DoUpdate { get; set; }

		public string Description { get; set; }

		private string GenerateUCode()
		{
			string sql = "";
			string code = "";
			// Looks up the U_Value stored under the key SUCodeLength in @CT_WMS_OCCT, which sets
			// how long the generated U_Code should be.
			string length = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_WMS_OCCT", "U_Value", "U_Key", "SUCodeLength");
			int parsedLength;
			// A missing or non-numeric setting falls back to 20. For example, " 12 " trims and
			// parses to 12, while "abc" becomes "20".
			if (string.IsNullOrEmpty(length) || !int.TryParse(length.Trim(), out parsedLength))
			{
				length = "20";
			}
			else
			{
				// Re-formatting the parsed integer with the invariant culture puts only the
				// number's own text into the SQL that is concatenated below, not the raw setting.
				length = parsedLength.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			// HANA needs CALL with a quoted procedure name, while other databases use EXEC with
			// unquoted arguments. Both forms pass the same counter name, CT_WMS_OSTU, and the
			// length.
			if (ConnectionHolder.DbType == Core2.Connection.DatabaseType.Hana)
				sql = "CALL \"CT_WMS_CodeGenerator\" ('CT_WMS_OSTU', " + length + ")";
			else
				sql = "EXEC CT_WMS_CodeGenerator 'CT_WMS_OSTU', " + length + " ";
			QueryManager qm = new QueryManager();
			qm.CommandText = sql;
			// The using block disposes the recordset. When no rows return, code stays empty and
			// that empty string becomes U_Code.
			using (CTRecordset result = qm.Execute(Token))
				if (result.RecordCount > 0)
					code = result.Fields.Item(0).Value;
			return code;
		}

		/// <summary>
		/// Uses the same generator and counter name as GenerateUCode, but with a fixed length of
		/// 30, which matches the [string,30] size documented for Code.
		/// </summary>
		private string GenerateCode()
		{
			string sql = "";
			string code = "";

			if (ConnectionHolder.DbType == Core2.Connection.DatabaseType.Hana)
				sql = "CALL \"CT_WMS_CodeGenerator\" ('CT_WMS_OSTU', 30)";
			else
				sql = "EXEC CT_WMS_CodeGenerator 'CT_WMS_OSTU', 30";
			QueryManager qm = new QueryManager();
			qm.CommandText = sql;
			// An empty result leaves both Code and Name as empty strings, and a parentless unit
			// then gets an empty U_BaseParentCode as well.
			using (CTRecordset result = qm.Execute(Token))
				if (result.RecordCount > 0)
					code = result.Fields.Item(0).Value;
			return code;
		}
	}
}
