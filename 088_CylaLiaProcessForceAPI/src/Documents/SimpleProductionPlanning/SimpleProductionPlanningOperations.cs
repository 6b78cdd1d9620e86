/*
 * Holds one operation row of a simple production planning document as a child bean. The row
 * carries a production order entry, an operation code, a start time and remarks, alongside Code,
 * LineId, Object and LogInst. Each property setter writes its field only when the value differs,
 * then, if RaiseEvents is on, sets NeedUpdate and fires the matching change event. InitChild
 * registers three computed display properties in List_DynamicFields before calling the base
 * initialisation. Those properties derive a one-based row number, the referenced order's item code
 * and the operation name.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.SimpleProductionPlanning
{
    [Log]
	internal class SimpleProductionPlanningOperations : ChildBeans, ISimpleProductionPlanningOperations
	{

		#region Private fields
		private string _code = string.Empty;
		private int _lineId;
		private string _object = string.Empty;
		private int _logInst;
		private string _u_SppCode = string.Empty;
		private int _u_MorDocEntry;

		private string _u_OprCode = string.Empty;


		/// <summary>
		/// The start time defaults to midnight of the current day, so a fresh row already has a
		/// time value.
		/// </summary>
		private DateTime _u_StartTime = DateTime.Today;


		private string _u_Remarks = string.Empty;

		#endregion

		#region Public Properties
		public string Code
		{
			get
			{
				return _code;
			}
			set
			{
				// Assigning an equal value does nothing, so no dirty flag or event results. With
				// RaiseEvents off the field still changes, but NeedUpdate and CodeChanged are left
				// untouched. The other setters follow the same pattern.
				if (_code != value)
				{
					_code = value;
					if (RaiseEvents)
					{
						NeedUpdate = true;
					}
					if (CodeChanged != null && RaiseEvents)
					{
						CodeChanged(this, new EventArgs());
					}
				}
			}
		}

		public int LineId
		{
			get
			{
				return _lineId;
			}
			set
			{
				if (_lineId != value)
				{
					_lineId = value;
					if (RaiseEvents)
					{
						NeedUpdate = true;
					}
					if (LineIdChanged != null && RaiseEvents)
					{
                        LineIdChanged(this, new EventArgs());
					}
				}
			}
		}

		public string Object
		{
			get
			{
				return _object;
			}
			set
			{
				if (_object != value)
				{
					_object = value;
					if (RaiseEvents)
					{
						NeedUpdate = true;
					}
					if (ObjectChanged != null && RaiseEvents)
					{
                        ObjectChanged(this, new EventArgs());
					}
				}
			}
		}

		public int LogInst
		{
			get
			{
				return _logInst;
			}
			set
			{
				if (_logInst != value)
				{
					_logInst = value;
					if (RaiseEvents)
					{
						NeedUpdate = true;
					}
					if (LogInstChanged != null && RaiseEvents)
					{
                        LogInstChanged(this, new EventArgs());
					}
				}
			}
		}

		public string U_SppCode
		{
			get
			{
				return _u_SppCode;
			}
			set
			{
				if (_u_SppCode != value)
				{
					_u_SppCode = value;
					if (RaiseEvents)
					{
						NeedUpdate = true;
					}
					if (U_SppCodeChanged != null && RaiseEvents)
					{
                        U_SppCodeChanged(this, new EventArgs());
					}
				}
			}
		}

		public int U_MorDocEntry
		{
			get
			{
				return _u_MorDocEntry;
			}
			set
			{
				if (_u_MorDocEntry != value)
				{
					_u_MorDocEntry = value;
					if (RaiseEvents)
					{
						NeedUpdate = true;
					}
					if (U_MorDocEntryChanged != null && RaiseEvents)
					{
                        U_MorDocEntryChanged(this, new EventArgs());
					}
				}
			}
		}

		public string U_OprCode
		{
			get
			{
				return _u_OprCode;
			}
			set
			{
				if (_u_OprCode != value)
				{
					_u_OprCode = value;
					if (RaiseEvents)
					{
						NeedUpdate = true;
					}
					if (U_OprCodeChanged != null && RaiseEvents)
					{
                        U_OprCodeChanged(this, new EventArgs());
					}
				}
			}
		}

		[TimeType]
		public DateTime U_StartTime
		{
			get
			{
				return _u_StartTime;
			}
			set
			{
				if (_u_StartTime != value)
				{
					_u_StartTime = value;
					if (RaiseEvents)
					{
						NeedUpdate = true;
					}
					if (U_StartTimeChanged != null && RaiseEvents)
					{
                        U_StartTimeChanged(this, new EventArgs());
					}
				}
			}
		}

		public string U_Remarks
		{
			get
			{
				return _u_Remarks;
			}
			set
			{
				if (_u_Remarks != value)
				{
					_u_Remarks = value;
					if (RaiseEvents)
					{
						NeedUpdate = true;
					}
					if (U_RemarksChanged != null && RaiseEvents)
					{
                        U_RemarksChanged(this, new EventArgs());
					}
				}
			}
		}

		#endregion

		#region Events
		/// <summary>
		/// Each event is raised only by its own property's setter, after a real change and only
		/// while RaiseEvents is true. Handlers receive this row as sender and empty EventArgs.
		/// </summary>
		public event EventHandler CodeChanged;
		public event EventHandler LineIdChanged;
		public event EventHandler ObjectChanged;
		public event EventHandler LogInstChanged;
		public event EventHandler U_SppCodeChanged;
		public event EventHandler U_MorDocEntryChanged;
		public event EventHandler U_OprCodeChanged;
		public event EventHandler U_StartTimeChanged;
		public event EventHandler U_RemarksChanged;

		#endregion

		#region Constructors
		/// <summary>
		/// All three constructors only forward their arguments to the matching ChildBeans base
		/// constructor.
		/// </summary>
		public SimpleProductionPlanningOperations(ChildBeans childBeans) : base(childBeans)
		{
		}

		public SimpleProductionPlanningOperations(bool master) : base(master)
		{
		}


		public SimpleProductionPlanningOperations(bool master,IUDOBean masterbean):base(master, masterbean)
		{
		}

		#endregion

		

		#region Public methods
		public override void InitChild()
		{

            // Each key names one of the DS_ properties below, paired with a second name. All three
            // are added before base.InitChild is called.
            List_DynamicFields.Add("DS_RowNumber", "RowNoDs");
            List_DynamicFields.Add("DS_MorItemCode", "MorItCdDs");
            List_DynamicFields.Add("DS_OprName", "OprNameDs");

            base.InitChild();

		}

		public override bool IsRowFilled()
		{
            // A row counts as filled when it references an order entry above zero and has a
            // non-empty operation code. For example, U_MorDocEntry 0 with U_OprCode set gives
            // false.
            return U_MorDocEntry > 0 && !string.IsNullOrEmpty(U_OprCode) && U_StartTime!=null;
		}

		#endregion

		#region Enumerators
		public System.Collections.Generic.IEnumerator<ISimpleProductionPlanningOperations> GetEnumerator()
		{
			// Enumeration is handed to ChildBeansEnum over this bean collection, typed as the
			// operations interface.
			return new ChildBeansEnum<ISimpleProductionPlanningOperations>(this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion

		#region Dynamic Fields
		public string DS_RowNumber
        {
            get
            {
                // CurrentPos is zero-based, so position 0 displays "1" and position 4 displays
                // "5".
                return (CurrentPos + 1).ToString();
            }
        }


        public string DS_MorItemCode
        {
            get
            {
                // An order entry of zero or below means no order is referenced, so no query runs
                // and an empty string is shown.
                if(U_MorDocEntry <= 0)
                    return string.Empty;

                // Reads U_ItemCode from @CT_PF_OMOR for the record whose DocEntry equals
                // U_MorDocEntry, using this bean's Token. The query runs on every read of the
                // property.
                return CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OMOR", "U_ItemCode", "DocEntry", U_MorDocEntry);
            }
        }

        public string DS_OprName
        {
            get
            {
                // Without an operation code the lookup is skipped and an empty string returned.
                if (string.IsNullOrEmpty(U_OprCode))
                    return string.Empty;

                // The name is looked up by operation code through Technology.GetOperationName with
                // this bean's Token, on every read.
                return CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetOperationName(Token, U_OprCode);
            }
        }
		#endregion
	}
}
