/*
 * Holds the property rows of an operation document as a child collection, with one row current at
 * a time. Every settable property follows one pattern: a new value is always stored, but the row
 * is marked for update and the change event is raised only while RaiseEvents is on. Some values
 * are not stored and are computed on each read: the operation code comes from the parent bean, and
 * the word name and property name are looked up by code. When the property code changes, the
 * handler wired in InitChild loads the matching operation property document and copies its remarks
 * and shared UDF values into this row.
 */
#pragma warning disable 1591
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Operation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Exceptions.Documents;
using CylaLia.ProcessForce.API.Core.Factory;

namespace CylaLia.ProcessForce.API.Documents.Operation{
	internal class OperationProperties:ChildBeans,IOperationProperties{
		public event System.EventHandler CodeChanged;
		private string _code=string.Empty;
		public string Code
		{
			get { return _code;}
			// Assigning an equal value does nothing. A different value is stored even when
			// RaiseEvents is off, but then NeedUpdate stays unset and no event fires, so data
			// loaded with events off leaves the row unmarked.
			set { if (_code != value){_code=value; if(RaiseEvents){NeedUpdate = true;} if (CodeChanged != null && RaiseEvents) {CodeChanged(this, EventArgs.Empty);}}}
		}
		public event System.EventHandler LineIdChanged;
		private int _lineId;
		public int LineId
		{
			get { return _lineId;}
			set { if (_lineId != value){_lineId=value; if(RaiseEvents){NeedUpdate = true;} if (LineIdChanged != null && RaiseEvents) {LineIdChanged(this, EventArgs.Empty);}}}
		}
		public event System.EventHandler ObjectChanged;
		private string _object=string.Empty;
		public string Object
		{
			get { return _object;}
			set { if (_object != value){_object=value; if(RaiseEvents){NeedUpdate = true;} if (ObjectChanged != null && RaiseEvents) {ObjectChanged(this, EventArgs.Empty);}}}
		}
		public event System.EventHandler LogInstChanged;
		private int _logInst;
		public int LogInst
		{
			get { return _logInst;}
			set { if (_logInst != value){_logInst=value; if(RaiseEvents){NeedUpdate = true;} if (LogInstChanged != null && RaiseEvents) {LogInstChanged(this, EventArgs.Empty);}}}
		}
		public string U_OprCode
		{
			// Not kept on the row: it reads the parent bean as IOperation, so every row reports
			// the parent's current operation code.
			get { return ((IOperation)BaseUdo).U_OprCode;}
		}
		public event System.EventHandler U_PrpCodeChanged;
		private string _u_PrpCode=string.Empty;
		public string U_PrpCode
		{
			get { return _u_PrpCode;}
			set { if (_u_PrpCode != value){_u_PrpCode=value; if(RaiseEvents){NeedUpdate = true;} if (U_PrpCodeChanged != null && RaiseEvents) {U_PrpCodeChanged(this, EventArgs.Empty);}}}
		}
		public event System.EventHandler U_PrpConTypeChanged;
		private CylaLia.ProcessForce.API.Enumerators.ConditionType _u_PrpConType;
		/// <summary>
		/// The attribute pairs each ConditionType with its stored code by position, so Between is
		/// saved as "BT". Equal is the default.
		/// </summary>
		[CylaLia.Core.DI.Attributes.EnumType(new int[]{(int)ConditionType.Equal,(int)ConditionType.NotEqual,(int)ConditionType.GratherThan,(int)ConditionType.GratherThanOrEqual,(int)ConditionType.LessThan,(int)ConditionType.LessThanOrEqual,(int)ConditionType.Between},new string[]{"EQ","NE","GT","GE","LT","LE","BT"},(int)ConditionType.Equal)]
		public CylaLia.ProcessForce.API.Enumerators.ConditionType U_PrpConType
		{
			get { return _u_PrpConType;}
			set { if (_u_PrpConType != value){_u_PrpConType=value; if(RaiseEvents){NeedUpdate = true;} if (U_PrpConTypeChanged != null && RaiseEvents) {U_PrpConTypeChanged(this, EventArgs.Empty);}}}
		}
		public event System.EventHandler U_PrpConValueChanged;
		private double _u_PrpConValue;
		public double U_PrpConValue
		{
			get { return _u_PrpConValue;}
			set { if (_u_PrpConValue != value){_u_PrpConValue=value; if(RaiseEvents){NeedUpdate = true;} if (U_PrpConValueChanged != null && RaiseEvents) {U_PrpConValueChanged(this, EventArgs.Empty);}}}
		}
		public event System.EventHandler U_PrpConValueToChanged;
		private double _u_PrpConValueTo;
		public double U_PrpConValueTo
		{
			get { return _u_PrpConValueTo;}
			set { if (_u_PrpConValueTo != value){_u_PrpConValueTo=value; if(RaiseEvents){NeedUpdate = true;} if (U_PrpConValueToChanged != null && RaiseEvents) {U_PrpConValueToChanged(this, EventArgs.Empty);}}}
		}
		public event System.EventHandler U_UnitOfMeasureChanged;
		private string _u_UnitOfMeasure=string.Empty;
		public string U_UnitOfMeasure
		{
			get { return _u_UnitOfMeasure;}
			set { if (_u_UnitOfMeasure != value){_u_UnitOfMeasure=value; if(RaiseEvents){NeedUpdate = true;} if (U_UnitOfMeasureChanged != null && RaiseEvents) {U_UnitOfMeasureChanged(this, EventArgs.Empty);}}}
		}
		public event System.EventHandler U_WordCodeChanged;
		private string _u_WordCode=string.Empty;
		public string U_WordCode
		{
			get { return _u_WordCode;}
			set { if (_u_WordCode != value){_u_WordCode=value; if(RaiseEvents){NeedUpdate = true;} if (U_WordCodeChanged != null && RaiseEvents) {U_WordCodeChanged(this, EventArgs.Empty);}}}
		}
		public string WordName
		{
			// Queries on every read, returning U_WordName from @CT_PF_OWRD for the row whose
			// U_WordCode matches. An empty code returns an empty string without querying.
			get{if (!String.IsNullOrEmpty(U_WordCode)){return CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(base.Token,"@CT_PF_OWRD","U_WordName","U_WordCode",U_WordCode);}return string.Empty;}
		}
		public event System.EventHandler U_RemarksChanged;
		private string _u_Remarks=string.Empty;
		public string U_Remarks
		{
			get { return _u_Remarks;}
			set { if (_u_Remarks != value){_u_Remarks=value; if(RaiseEvents){NeedUpdate = true;} if (U_RemarksChanged != null && RaiseEvents) {U_RemarksChanged(this, EventArgs.Empty);}}}
		}
		/// <summary>
		/// Walks the child rows typed as IOperationProperties; the non-generic enumerator below
		/// delegates to it.
		/// </summary>
		public new IEnumerator<IOperationProperties> GetEnumerator(){return new ChildBeansEnum<IOperationProperties>(this);}
		System.Collections.IEnumerator IEnumerable.GetEnumerator(){return GetEnumerator();}
		/// <summary>
		/// One-based display position: a CurrentPos of 0 gives 1. DsRowNum returns the same number
		/// as text.
		/// </summary>
		public int RowNumDS { get{return CurrentPos + 1;}}
    public OperationProperties(bool master, CylaLia.ProcessForce.API.Core.IUDOBean masterbean) : base(master,masterbean){}

    public OperationProperties(bool master) : base(master){}

    public OperationProperties(CylaLia.ProcessForce.API.Core.ChildBeans child) : base(child){}
		/// <summary>
		/// Empty when there is no property code; otherwise the name is resolved from the code on
		/// each read.
		/// </summary>
		public string PrpName{get{if (string.IsNullOrEmpty( U_PrpCode)) {return "";} else {return CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetOperationPropertyName(Token, U_PrpCode);}}}
		/// <summary>
		/// Only the property code decides whether a row counts as filled; remarks or condition
		/// values alone do not.
		/// </summary>
		public override bool IsRowFilled()
    {
			if (!string.IsNullOrEmpty( U_PrpCode)) {return true;}
			return false;
    }
		public string DsRowNum{ get{return (CurrentPos + 1).ToString();}}
		/// <summary>
		/// Registers the computed values as dynamic fields and subscribes the code-change handler,
		/// then runs the base initialization.
		/// </summary>
		public override void InitChild(){
            List_DynamicFields.Add("RowNumDS", "RowNumDS");
            List_DynamicFields.Add("PrpName", "PrpName");
						List_DynamicFields.Add("WordName", "WordName");
			U_PrpCodeChanged += OperationProperties_U_PrpCodeChanged;
			base.InitChild();
		}

    /// <summary>
    /// Runs only when U_PrpCode really changes with RaiseEvents on. Setting U_Remarks here goes
    /// through its own setter, so the row is also marked for update.
    /// </summary>
    private void OperationProperties_U_PrpCodeChanged(object sender, EventArgs e){
			var temp = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.OperationProperty) as CylaLia.ProcessForce.API.Documents.OperationProperty.IOperationProperty;
			temp.GetByOprPrpCode(U_PrpCode);
			U_Remarks = temp.U_OprPrpRemarks;
			
			// Copies only UDFs whose names exist on both objects. A failure on one field is caught
			// and ignored, so the loop goes on to the rest.
			foreach (var item in temp.UDFItems.getUDFNames())
				try
				{
					if (UDFItems.getUDFNames().Contains(item))
						UDFItems.Item(item).Value = temp.UDFItems.Item(item).Value;
				}
				catch
				{
					
				}
    }
	}

}
