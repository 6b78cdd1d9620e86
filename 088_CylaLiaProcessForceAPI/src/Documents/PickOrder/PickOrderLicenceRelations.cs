/*
 * Holds one license-plate relation row of a pick order as a ChildBeans child, with each field kept
 * in a private backing field behind a property. Each setter stores a value only when it differs
 * from the current one. On a real change, if RaiseEvents is set, it marks the row with NeedUpdate
 * and fires that property's change event when it has subscribers. The constructors pass their
 * arguments straight to ChildBeans, and enumeration wraps the row in ChildBeansEnum so rows can be
 * iterated through IPickOrderLicenceRelations.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.DI.Attributes;
namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
	internal class PickOrderLicenceRelations : ChildBeans, IPickOrderLicenceRelations
	{
		#region Constructors

		public PickOrderLicenceRelations(ChildBeans childBeans) : base(childBeans)
		{
		}

		public PickOrderLicenceRelations(bool master) : base(master)
		{
		}

		public PickOrderLicenceRelations(bool master, IUDOBean masterbean) : base(master, masterbean)
		{
		}

		#endregion

		#region Properties

		private int _docEntry;

		public int DocEntry
		{
			get { return _docEntry; }
			set
			{
				// Assigning the value already held does nothing, so it neither sets NeedUpdate nor
				// raises DocEntryChanged; every setter below follows the same pattern.
				if (_docEntry != value)
				{
					_docEntry = value;
					// With RaiseEvents false the new value is still stored, but silently:
					// NeedUpdate is left as it was and no event fires.
					if (RaiseEvents)
						NeedUpdate = true;
					if (DocEntryChanged != null && RaiseEvents)
						DocEntryChanged(this, new EventArgs());
				}
			}
		}

		public event EventHandler DocEntryChanged;

		private int _lineId;

		public int LineId
		{
			get { return _lineId; }
			set
			{
				if (_lineId != value)
				{
					_lineId = value;
					if (RaiseEvents)
						NeedUpdate = true;
					if (LineIdChanged != null && RaiseEvents)
						LineIdChanged(this, new EventArgs());
				}
			}
		}

		public event EventHandler LineIdChanged;

		private int _visOrder;

		public int VisOrder
		{
			get { return _visOrder; }
			set
			{
				if (_visOrder != value)
				{
					_visOrder = value;
					if (RaiseEvents)
						NeedUpdate = true;
					if (VisOrderChanged != null && RaiseEvents)
						VisOrderChanged(this, new EventArgs());
				}
			}
		}

		public event EventHandler VisOrderChanged;

		private string _object = String.Empty;

		public string Object
		{
			get { return _object; }
			set
			{
				if (_object != value)
				{
					_object = value;
					if (RaiseEvents)
						NeedUpdate = true;
					if (ObjectChanged != null && RaiseEvents)
						ObjectChanged(this, new EventArgs());
				}
			}
		}

		public event EventHandler ObjectChanged;

		private int _logInst;

		public int LogInst
		{
			get { return _logInst; }
			set
			{
				if (_logInst != value)
				{
					_logInst = value;
					if (RaiseEvents)
						NeedUpdate = true;
					if (LogInstChanged != null && RaiseEvents)
						LogInstChanged(this, new EventArgs());
				}
			}
		}

		public event EventHandler LogInstChanged;

		private string _u_LplCode= String.Empty;

		public string U_LplCode
		{
			get { return _u_LplCode; }
			set
			{
				if (_u_LplCode != value)
				{
					_u_LplCode = value;
					if (RaiseEvents)
						NeedUpdate = true;
					if (U_LplCodeChanged != null && RaiseEvents)
						U_LplCodeChanged(this, new EventArgs());
				}
			}
		}

		public event EventHandler U_LplCodeChanged;

		private PF_LplOutType _u_Type;

		/// <summary>
		/// Pairs the enum values 1 and 2 with the codes "L" and "U".
		/// </summary>
		[EnumType(new int[] { 1, 2 }, new string[] { "L", "U" }, 1)]
		public PF_LplOutType U_Type
		{
			get { return _u_Type; }
			set
			{
				if (_u_Type != value)
				{
					_u_Type = value;
					if (RaiseEvents)
						NeedUpdate = true;
					if (U_TypeChanged != null && RaiseEvents)
						U_TypeChanged(this, new EventArgs());
				}
			}
		}

		public event EventHandler U_TypeChanged;

		private YesNoType _u_Closed;

		/// <summary>
		/// Pairs the enum values 1 and 2 with the codes "Y" and "N".
		/// </summary>
		[EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
		public YesNoType U_Closed
		{
			get { return _u_Closed; }
			set
			{
				if (_u_Closed != value)
				{
					_u_Closed = value;
					if (RaiseEvents)
						NeedUpdate = true;
					if (U_ClosedChanged != null && RaiseEvents)
						U_ClosedChanged(this, new EventArgs());
				}
			}
		}

		public event EventHandler U_ClosedChanged;

		#endregion

		public override void InitChild()
		{
			base.InitChild();
		}

        /// <summary>
        /// A row counts as filled only when U_LplCode is neither null nor empty; for example, a row
        /// with LineId 3 but an empty U_LplCode is not filled, whatever its other fields hold.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !String.IsNullOrEmpty(U_LplCode);
        }
		#region IEnumerable<IPickOrderLicenceRelations> Members

		public IEnumerator<IPickOrderLicenceRelations> GetEnumerator()
		{
			return new ChildBeansEnum<IPickOrderLicenceRelations>(this);
		}

		/// <summary>
		/// The non-generic enumerator returns the generic one, so both kinds of iteration go
		/// through ChildBeansEnum.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}
}
