/*
 * Models a complaint-group master-data record stored in table CT_PF_OCGR under UDO code
 * CT_PF_ComplaintGrp, built on UDOBean. The constructor sets up the base-class settings. Before an
 * add, it requires a group code and fills Code and Name with a generated value. Before an update,
 * it repeats only the group-code check. Deletion is allowed or refused by QualityControlTools,
 * based on the group code.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.Translations;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Documents.QualityControl.ComplaintGroup
{
	class ComplaintGroup : UDOBean, IComplaintGroup
  {
  	public ComplaintGroup ()
  	{
  		NewMechanism = true;
  		DocumentType = UDOTypes.MasterData;
  		// Both child dictionaries start empty, so this constructor registers no child tables.
  		Childs = new Dictionary<string,CylaLia.ProcessForce.API.Core.ChildBeans>(1);
  		ChildDictionary  = new Dictionary<string,string>(1);
			UDOCode = "CT_PF_ComplaintGrp";
			TableName = "CT_PF_OCGR";
			List_DynamicFields = new Dictionary<string, string>(1);
  	}

    public override bool  CanDelete()
    {
      try
      {
      // Deletability is checked by U_GrpCode, not by the generated Code.
      return QualityControlTools.GetDeletability(Token, ObjectTypes.ComplaintGroup, U_GrpCode);
      }
      catch
      {
        // A bare rethrow keeps the original stack trace, so the catch changes nothing for the
        // caller.
        throw;
      }
    }

		protected override bool BeforeAdd()
		{
			try
			{
				// A null or empty group code stops the add before any code number is generated.
				if (string.IsNullOrEmpty(this.U_GrpCode))
				{
					throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ComplaintGroupUDO_CodeNotDefined"), "CT_PF_ComplaintGrp");
				}
				CylaLia.Core.DI.Tools.CodeGenerator codeGenerator = new CylaLia.Core.DI.Tools.CodeGenerator("CT_PF_OCGR");
				// The code is generated for table CT_PF_OCGR using the session Token, and a null
				// or empty result aborts the add.
				string code = codeGenerator.GenerateCode(this.Token);
				if (string.IsNullOrEmpty(code))
				{
					throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), "CT_PF_ComplaintGrp");
				}
				// Code and Name both get the generated value, which overwrites anything the caller
				// set, so Name never holds U_GrpName.
				this.Code = code;
				this.Name = code;
				// The base check runs only after Code and Name are filled, so it sees the
				// generated values.
				return base.BeforeAdd();
			}
			catch (Exception e) {
          throw;
      	}
		}

		protected override bool  BeforeUpdate()
		{
      try
			{
        // An update repeats the group-code check but never regenerates Code, so the key assigned
        // at add stays fixed.
        if (string.IsNullOrEmpty(this.U_GrpCode))
				{
					throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ComplaintGroupUDO_CodeNotDefined"), "CT_PF_ComplaintGrp");
				}
				return base.BeforeUpdate();
			}
			catch (Exception e) {
          throw;
      	}
		}

			#region Getters and Setters

		/// <summary>
		/// Each property below reads or writes the FieldDictionary entry named after its column,
		/// with no checks on set.
		/// </summary>
		public string Code 
		{
			get{return this.FieldDictionary["Code"].Value;}
			set{this.FieldDictionary["Code"].Value = value;}
		}
		public string Canceled 
		{
			get{return this.FieldDictionary["Canceled"].Value;}
			set{this.FieldDictionary["Canceled"].Value = value;}
		}
		public DateTime CreateDate 
		{
			get{return this.FieldDictionary["CreateDate"].Value;}
			set{this.FieldDictionary["CreateDate"].Value =value;}
		}
		/// <summary>
		/// Only CreateTime and UpdateTime carry the TimeType attribute, unlike the plain date
		/// properties.
		/// </summary>
		[CylaLia.Core.DI.Attributes.TimeType]
		public DateTime CreateTime 
		{
			get{return this.FieldDictionary["CreateTime"].Value;}
			set{this.FieldDictionary["CreateTime"].Value =value;}
		}
		public string DataSource 
		{
			get{return this.FieldDictionary["DataSource"].Value;}
			set{this.FieldDictionary["DataSource"].Value = value;}
		}
		public int DocEntry 
		{
			get{return this.FieldDictionary["DocEntry"].Value;}
			set{this.FieldDictionary["DocEntry"].Value =value;}
		}
		public int LogInst 
		{
			get{return this.FieldDictionary["LogInst"].Value;}
			set{this.FieldDictionary["LogInst"].Value =value;}
		}
		public string Name 
		{
			get{return this.FieldDictionary["Name"].Value;}
			set{this.FieldDictionary["Name"].Value = value;}
		}
		public string Object 
		{
			get{return this.FieldDictionary["Object"].Value;}
			set{this.FieldDictionary["Object"].Value = value;}
		}
		public string Transfered 
		{
			get{return this.FieldDictionary["Transfered"].Value;}
			set{this.FieldDictionary["Transfered"].Value = value;}
		}
		public DateTime UpdateDate 
		{
			get{return this.FieldDictionary["UpdateDate"].Value;}
			set{this.FieldDictionary["UpdateDate"].Value =value;}
		}
		[CylaLia.Core.DI.Attributes.TimeType]
		public DateTime UpdateTime 
		{
			get{return this.FieldDictionary["UpdateTime"].Value;}
			set{this.FieldDictionary["UpdateTime"].Value =value;}
		}
		public int UserSign 
		{
			get{return this.FieldDictionary["UserSign"].Value;}
			set{this.FieldDictionary["UserSign"].Value =value;}
		}
		public string U_Customer 
		{
			get{return this.FieldDictionary["U_Customer"].Value;}
			set{this.FieldDictionary["U_Customer"].Value = value;}
		}
		/// <summary>
		/// This is the field that BeforeAdd and BeforeUpdate require and that CanDelete passes on.
		/// </summary>
		public string U_GrpCode 
		{
			get{return this.FieldDictionary["U_GrpCode"].Value;}
			set{this.FieldDictionary["U_GrpCode"].Value = value;}
		}
		public string U_GrpName 
		{
			get{return this.FieldDictionary["U_GrpName"].Value;}
			set{this.FieldDictionary["U_GrpName"].Value = value;}
		}
		public string U_Internal 
		{
			get{return this.FieldDictionary["U_Internal"].Value;}
			set{this.FieldDictionary["U_Internal"].Value = value;}
		}
		public string U_Remarks 
		{
			get{return this.FieldDictionary["U_Remarks"].Value;}
			set{this.FieldDictionary["U_Remarks"].Value = value;}
		}
		/// <summary>
		/// U_Supplier, like U_Customer and U_Internal, is not read by any method in this class.
		/// </summary>
		public string U_Supplier 
		{
			get{return this.FieldDictionary["U_Supplier"].Value;}
			set{this.FieldDictionary["U_Supplier"].Value = value;}
		}

			#endregion

		}
}
