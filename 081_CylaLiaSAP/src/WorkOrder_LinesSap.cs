/*
 * Adapts an SAPbobsCOM.WorkOrder_Lines COM object to the CylaLia.BaseLayer.DI.WorkOrder_Lines
 * interface, and most of its properties read or write the held COM object directly. Add and
 * SetCurrentLine call the COM method first and then pass the object and method name to the
 * inherited Execute. The UserFields wrapper is built on first access and recorded in the inherited
 * disposables list. DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP {
	[Wraps(WrapperType = typeof(SAPbobsCOM.WorkOrder_Lines))]
	[Log]
	internal class WorkOrder_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WorkOrder_Lines {
		/// <summary>
		/// This is the single COM object behind every member. DisposeImp sets it to null, so no
		/// member should be used after disposal.
		/// </summary>
		private SAPbobsCOM.WorkOrder_Lines workorder_lines;

		public SAPbobsCOM.WorkOrder_Lines OriginalSapObject {
			get {
				return workorder_lines;
			}
			private set {
				workorder_lines = value;
			}
		}
		/// <summary>
		/// Token lives only in this wrapper and is never sent to the COM object.
		/// </summary>
		private string token;
		#region Constructors
		public WorkOrder_LinesSap(SAPbobsCOM.WorkOrder_Lines __workorder_lines) {
			workorder_lines = __workorder_lines;
		}
		#endregion
		public string Token {
			get {
				return token;
			}

			set {
				token = value;
			}
		}

		public int Count {
			get {
				return workorder_lines.Count;
			}

		
		}

		public int RowNumber {
			get {
				return workorder_lines.RowNumber;
			}

		
		}

		public string ItemCode {
			get {
				return workorder_lines.ItemCode;
			}
			set {
				workorder_lines.ItemCode = value;
			}
		}

		public string ItemDescription {
			get {
				return workorder_lines.ItemDescription;
			}	
		}

		public double ItemQuantity {
			get {
				return workorder_lines.ItemQuantity;
			}
			set {
				workorder_lines.ItemQuantity = value;
			}
		}

		public double ItemPrice {
			get {
				return workorder_lines.ItemPrice;
			}
			set {
				workorder_lines.ItemPrice = value;
			}
		}

		public string PriceCurrency {
			get {
				return workorder_lines.PriceCurrency;
			}
			set {
				workorder_lines.PriceCurrency = value;
			}
		}

		public string ItemWarehouse {
			get {
				return workorder_lines.ItemWarehouse;
			}
			set {
				workorder_lines.ItemWarehouse = value;
			}
		}

		public string ActiveAccountCode {
			get {
				return workorder_lines.ActiveAccountCode;
			}
			set {
				workorder_lines.ActiveAccountCode = value;
			}
		}

		public double WorkSum {
			get {
				return workorder_lines.WorkSum;
			}
			set {
				workorder_lines.WorkSum = value;
			}
		}

		CylaLia.BaseLayer.DI.UserFields _UserFields;
		public CylaLia.BaseLayer.DI.UserFields UserFields {
			get {
				// The wrapper is built once and then reused. The descriptor's lambda reads
				// workorder_lines.UserFields when it runs, so it sees the current field value,
				// including one set later by SetOriginalSapObject.
				if(_UserFields==null) {
					_UserFields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(workorder_lines.UserFields, this);
					disposables.Add(new DisposeDecriptor {
						BaseObject = _UserFields,
						GetOriginSAPValueMethod = () => workorder_lines.UserFields,
						NameProperty = "UserFields"
					});
				}

				return _UserFields;
			}
		
		}

		public void Add() {
			workorder_lines.Add();
			// Execute runs after the COM call has finished and receives the method name as a
			// string.
			Execute(OriginalSapObject, "Add");
		}

		public void SetCurrentLine(int LineNum) {
			workorder_lines.SetCurrentLine(LineNum);
			Execute(OriginalSapObject, "SetCurrentLine");
		}

		public override void DisposeImp() {
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject() {
			return workorder_lines;
		}

		public override void SetOriginalSapObject(object newObject) {
			// The dynamic cast converts at run time, so an incompatible object only fails when
			// this line runs.
			workorder_lines = (dynamic)newObject;
		}
	}
}
