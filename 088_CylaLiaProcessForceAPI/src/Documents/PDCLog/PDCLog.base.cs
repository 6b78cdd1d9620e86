/*
 * Wraps one record of the CT_PF_OPDL table as a typed object over a field dictionary held by the
 * UDOBean base. The constructor fixes the object code, the table name and the master-data document
 * type, and gives each collection a fresh empty dictionary. Every property then reads or writes
 * one FieldDictionary entry by its column name, casting the stored value to the property's type.
 * When a record is added, BeforeAdd fills Code and Name from GenerateCode in the other part of
 * this partial class before the base add logic runs.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using System;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PDCLog
{
    partial class PDCLog : UDOBean, IPDCLog
        {
	/// <summary>
	/// Each instance gets its own empty ChildDictionary, List_DynamicFields and Childs, so no two
	/// instances share these collections. TableName is also the value GenerateCode passes to the
	/// code generator.
	/// </summary>
	public PDCLog()
	{
	    DocumentType = CylaLia.ProcessForce.API.Core.UDOTypes.MasterData;
	    ChildDictionary = new Dictionary<string, string>();
	    UDOCode = "CT_PF_PDC_Log";
	    TableName = "CT_PF_OPDL";
	    List_DynamicFields = new Dictionary<string, string>();
	    Childs = new Dictionary<string, ChildBeans>();
	    NewMechanism = true;
	}
	public override void Init()
	{
	    base.Init();
	}
	/// <summary>
	/// A new record gets one generated value written to both Code and Name, so the two are equal at
	/// add time. They are set before base.BeforeAdd so the base step already sees them, and the
	/// base result becomes the return value.
	/// </summary>
	protected override bool BeforeAdd()
	{
	    var code = this.GenerateCode();
	    this.Code = code;
	    this.Name = code;
		return base.BeforeAdd();
	}
	/// <summary>
	/// Every property below follows this pattern. The getter casts FieldDictionary[key].Value, so a
	/// null stored in a value-type field such as DocEntry or UserSign throws on read, while a null
	/// string field just returns null.
	/// </summary>
	public string Code
	{
	    get
	    {
	        return (string) this.FieldDictionary["Code"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["Code"].Value = value;
	    }
	}
	public string Name
	{
	    get
	    {
	        return (string) this.FieldDictionary["Name"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["Name"].Value = value;
	    }
	}
	public int DocEntry
	{
	    get
	    {
	        return (System.Int32) this.FieldDictionary["DocEntry"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["DocEntry"].Value = value;
	    }
	}
	public string Canceled
	{
	    get
	    {
	        return (string) this.FieldDictionary["Canceled"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["Canceled"].Value = value;
	    }
	}
	/// <summary>
	/// DefaultValue("") is metadata only and assigns nothing. The getter still returns whatever the
	/// dictionary holds, including null.
	/// </summary>
	[System.ComponentModel.DefaultValue("")]
	public string Transfered
	{
	    get
	    {
	        return (string) this.FieldDictionary["Transfered"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["Transfered"].Value = value;
	    }
	}
	public string Object
	{
	    get
	    {
	        return (string) this.FieldDictionary["Object"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["Object"].Value = value;
	    }
	}
	public int LogInst
	{
	    get
	    {
	        return (System.Int32) this.FieldDictionary["LogInst"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["LogInst"].Value = value;
	    }
	}
	public int UserSign
	{
	    get
	    {
	        return (int) this.FieldDictionary["UserSign"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["UserSign"].Value = value;
	    }
	}
	public System.DateTime CreateDate
	{
	    get
	    {
	        return (System.DateTime) this.FieldDictionary["CreateDate"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["CreateDate"].Value = value;
	    }
	}
		/// <summary>
		/// CreateTime, UpdateTime and U_Time carry TimeType, while CreateDate, UpdateDate and
		/// U_Date have the same DateTime type without it. That attribute is the only thing in this
		/// class that marks them apart.
		/// </summary>
		[TimeType]
	public System.DateTime CreateTime
	{
	    get
	    {
	        return (System.DateTime) this.FieldDictionary["CreateTime"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["CreateTime"].Value = value;
	    }
	}
		public System.DateTime UpdateDate
	{
	    get
	    {
	        return (System.DateTime) this.FieldDictionary["UpdateDate"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["UpdateDate"].Value = value;
	    }
	}
		[TimeType]
	public System.DateTime UpdateTime
	{
	    get
	    {
	        return (System.DateTime) this.FieldDictionary["UpdateTime"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["UpdateTime"].Value = value;
	    }
	}
	public string DataSource
	{
	    get
	    {
	        return (string) this.FieldDictionary["DataSource"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["DataSource"].Value = value;
	    }
	}
	public string U_ActType
	{
	    get
	    {
	        return (string) this.FieldDictionary["U_ActType"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["U_ActType"].Value = value;
	    }
	}
	public string U_Client
	{
	    get
	    {
	        return (string) this.FieldDictionary["U_Client"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["U_Client"].Value = value;
	    }
	}
		public System.DateTime U_Date
	{
	    get
	    {
	        return (System.DateTime) this.FieldDictionary["U_Date"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["U_Date"].Value = value;
	    }
	}
	/// <summary>
	/// The stored value is cast straight to YesNoType, so it must be boxed as that enum or as its
	/// underlying integral type for the read to succeed.
	/// </summary>
	public CylaLia.ProcessForce.API.Enumerators.YesNoType U_DirAcces
	{
	    get
	    {
	        return (CylaLia.ProcessForce.API.Enumerators.YesNoType) this.FieldDictionary["U_DirAcces"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["U_DirAcces"].Value = value;
	    }
	}
	public int U_EmplID
	{
	    get
	    {
	        return (int) this.FieldDictionary["U_EmplID"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["U_EmplID"].Value = value;
	    }
	}
	public string U_PDCLogin
	{
	    get
	    {
	        return (string) this.FieldDictionary["U_PDCLogin"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["U_PDCLogin"].Value = value;
	    }
	}
	public int U_SAPUSerID
	{
	    get
	    {
	        return (int) this.FieldDictionary["U_SAPUSerID"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["U_SAPUSerID"].Value = value;
	    }
	}
	[TimeType]
	public System.DateTime U_Time
	{
	    get
	    {
	        return (System.DateTime) this.FieldDictionary["U_Time"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["U_Time"].Value = value;
	    }
	}
	public string U_User
	{
	    get
	    {
	        return (string) this.FieldDictionary["U_User"].Value;
	    }
	    set
	    {
	        this.FieldDictionary["U_User"].Value = value;
	    }
	}
    }
}
