/*
 * Holds one business partner relation row, in a child collection, with the fields Code, LineId,
 * Object, LogInst, card code, date range, condition expression and value range. Each accessor
 * stores its value in one of two places, chosen by the owning UDO bean's NewMechanism flag: a
 * FieldDictionary entry keyed by the field name, or a private backing field. In the backing-field
 * mode a setter that changes a value sets NeedUpdate and raises the matching Changed event, both
 * only while RaiseEvents is true. The class also enumerates the collection's rows through
 * ChildBeansEnum.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations
{

	/// <summary>
	///Business Partner Relation Matrix
	/// </summary>
	/// <remarks>
	///Object Name: BusinessPartnerRelations
	///Long Name: Business Partner Relations
	///</remarks>
	internal class BusinessPartnerRelations : ChildBeans,IBusinessPartnerRelations
	{

		/// <summary>
		/// Assumes BaseUdo is a UDOBean. Every accessor below reads this flag first to pick
		/// dictionary or backing-field storage.
		/// </summary>
		protected bool NewMechnism
		{
			get { return (BaseUdo as UDOBean).NewMechanism; }
		}

		/// <summary>
		/// Used only when NewMechnism is false, and starts empty rather than null.
		/// </summary>
		string _code = string.Empty;

		/// <summary>
		///Code
		/// </summary>
		public event EventHandler CodeChanged;

		public string Code
		{
			get
			{
				// In dictionary mode each read goes to the FieldDictionary entry by name, so the
				// backing field is ignored.
				if (NewMechnism)
					return FieldDictionary["Code"].Value;
				else
					return this._code;
			}
			set
			{
				// The dictionary branch does no comparison, sets no NeedUpdate and raises no
				// CodeChanged here; any effect of the assignment comes from the FieldDictionary
				// entry itself.
				if (NewMechnism)
					FieldDictionary["Code"].Value = value;
				else
				{
					// Assigning the value the field already holds does nothing. For example,
					// setting Code to "A" twice marks the row and raises CodeChanged only on the
					// first set.
					if (this._code != value)
					{
						this._code = value;
						// Assignments made while RaiseEvents is false still store the value, but
						// they leave NeedUpdate and the event untouched.
						if (this.RaiseEvents)
							NeedUpdate = true;
						if (CodeChanged != null && RaiseEvents)
							CodeChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Starts at 0 in backing-field mode.
		/// </summary>
		int _lineId;

		/// <summary>
		///LineId
		/// </summary>
		public event EventHandler LineIdChanged;

		public int LineId
		{
			get
			{
				if (NewMechnism)
					return FieldDictionary["LineId"].Value;
				else
					return this._lineId;
			}
			set
			{
				if (NewMechnism)
					FieldDictionary["LineId"].Value = value;
				else
				{
					// Follows the same pattern as Code: only a differing value marks the row and,
					// with RaiseEvents on, raises LineIdChanged.
					if (this._lineId != value)
					{
						this._lineId = value;
						if (this.RaiseEvents)
							NeedUpdate = true;
						if (LineIdChanged != null && RaiseEvents)
							LineIdChanged(this, EventArgs.Empty);
					}
				}
			}
		}


		string _object = string.Empty;

		/// <summary>
		///Object
		/// </summary>
		public event EventHandler ObjectChanged;

		public string Object
		{
			get
			{
				if (NewMechnism)
					return FieldDictionary["Object"].Value;
				else
					return this._object;
			}
			set
			{
				if (NewMechnism)
					FieldDictionary["Object"].Value = value;
				else
				{
					if (this._object != value)
					{
						this._object = value;
						if (this.RaiseEvents)
							NeedUpdate = true;
						if (ObjectChanged != null && RaiseEvents)
							ObjectChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		int _logInst;

		/// <summary>
		///LogInst
		/// </summary>
		public event EventHandler LogInstChanged;

		public int LogInst
		{
			get
			{
				if (NewMechnism)
					return FieldDictionary["LogInst"].Value;
				else
					return this._logInst;
			}
			set
			{
				if (NewMechnism)
					FieldDictionary["LogInst"].Value = value;
				else
				{
					if (this._logInst != value)
					{
						this._logInst = value;
						if (this.RaiseEvents)
							NeedUpdate = true;
						if (LogInstChanged != null && RaiseEvents)
							LogInstChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Starts empty rather than null. IsRowFilled relies on this value.
		/// </summary>
		string _u_CardCode = string.Empty;

		public event EventHandler U_CardCodeChanged;

		public string U_CardCode
		{
			get
			{
				if (NewMechnism)
					return FieldDictionary["U_CardCode"].Value;
				else
					return this._u_CardCode;
			}
			set
			{
				if (NewMechnism)
					FieldDictionary["U_CardCode"].Value = value;
				else
				{
					if (this._u_CardCode != value)
					{
						this._u_CardCode = value;
						if (this.RaiseEvents)
							NeedUpdate = true;
						if (U_CardCodeChanged != null && RaiseEvents)
							U_CardCodeChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		string _cardName;
		public string CardName
		{
			get
			{
				// In backing-field mode the name is not stored. Each read queries OCRD for the
				// CardName whose CardCode equals the current U_CardCode, so the result follows any
				// later change to U_CardCode.
				if (!NewMechnism)
					return CylaLia.Core.DI.Tools.MasterDataHelper.GetMasterDataSingleValue(Token, "OCRD", "CardName", "CardCode", U_CardCode);
				else
					return FieldDictionary["CardName"].Value;

			}
			set
			{
				// This setter only stores the value and never marks the row or raises an event, in
				// either mode.
				if (NewMechnism)
					FieldDictionary["CardName"].Value = value;
				else
					this._cardName = value;
			}
		}

		/// <summary>
		/// DateTime.MinValue is the starting value of this date before any assignment.
		/// </summary>
		DateTime _u_ToDate = DateTime.MinValue;

		/// <summary>
		///U_ToDate
		/// </summary>
		public event EventHandler U_ToDateChanged;

		public DateTime U_ToDate
		{
			get
			{
				if (NewMechnism)
					return FieldDictionary["U_ToDate"].Value;
				else
					return this._u_ToDate;
			}
			set
			{
				if (NewMechnism)
					FieldDictionary["U_ToDate"].Value = value;
				else
				{
					// DateTime comparison is exact, so a value that differs only in its time part
					// still counts as a change.
					if (this._u_ToDate != value)
					{
						this._u_ToDate = value;
						if (this.RaiseEvents)
							NeedUpdate = true;
						if (U_ToDateChanged != null && RaiseEvents)
							U_ToDateChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		DateTime _u_FromDate = DateTime.MinValue;

		/// <summary>
		///U_FromDate
		/// </summary>
		public event EventHandler U_FromDateChanged;

		public DateTime U_FromDate
		{
			get
			{
				if (NewMechnism)
					return FieldDictionary["U_FromDate"].Value;
				else
					return this._u_FromDate;
			}
			set
			{
				if (NewMechnism)
					FieldDictionary["U_FromDate"].Value = value;
				else
				{
					if (this._u_FromDate != value)
					{
						this._u_FromDate = value;
						if (this.RaiseEvents)
							NeedUpdate = true;
						if (U_FromDateChanged != null && RaiseEvents)
							U_FromDateChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		ConditionType _u_Expression;

		/// <summary>
		///U_Expression
		/// </summary>
		public event EventHandler U_ExpressionChanged;

		/// <summary>
		/// Pairs each ConditionType with the two-letter code at the same index, for example Equal
		/// with "EQ" and Between with "BT". The seven values match the seven codes one to one, and
		/// the last argument names Equal.
		/// </summary>
		[EnumType(
		new int[] { (int)ConditionType.Equal, (int)ConditionType.NotEqual, (int)ConditionType.GratherThan, (int)ConditionType.GratherThanOrEqual, (int)ConditionType.LessThan, (int)ConditionType.LessThanOrEqual, (int)ConditionType.Between},
		new string[] { "EQ", "NE", "GT", "GE", "LT", "LE", "BT" }, (int)ConditionType.Equal)]
		public ConditionType U_Expression
		{
			get
			{
				if (NewMechnism)
					return FieldDictionary["U_Expression"].Value;
				else
					return this._u_Expression;
			}
			set
			{
				if (NewMechnism)
					FieldDictionary["U_Expression"].Value = value;
				else
				{
					if (this._u_Expression != value)
					{
						this._u_Expression = value;
						if (this.RaiseEvents)
							NeedUpdate = true;
						if (U_ExpressionChanged != null && RaiseEvents)
							U_ExpressionChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		double _u_ValueFrom;

		/// <summary>
		///U_ValueFrom
		/// </summary>
		public event EventHandler U_ValueFromChanged;

		public double U_ValueFrom
		{
			get
			{
				if (NewMechnism)
					return FieldDictionary["U_ValueFrom"].Value;
				else
					return this._u_ValueFrom;
			}
			set
			{
				if (NewMechnism)
					FieldDictionary["U_ValueFrom"].Value = value;
				else
				{
					// Doubles are compared exactly, so any difference, however small, marks the
					// row and raises the event.
					if (this._u_ValueFrom != value)
					{
						this._u_ValueFrom = value;
						if (this.RaiseEvents)
							NeedUpdate = true;
						if (U_ValueFromChanged != null && RaiseEvents)
							U_ValueFromChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		double _u_ValueTo;

		/// <summary>
		///U_ValueTo
		/// </summary>
		public event EventHandler U_ValueToChanged;

		public double U_ValueTo
		{
			get
			{
				if (NewMechnism)
					return FieldDictionary["U_ValueTo"].Value;
				else
					return this._u_ValueTo;
			}
			set
			{
				if (NewMechnism)
					FieldDictionary["U_ValueTo"].Value = value;
				else
				{
					if (this._u_ValueTo != value)
					{
						this._u_ValueTo = value;
						if (this.RaiseEvents)
							NeedUpdate = true;
						if (U_ValueToChanged != null && RaiseEvents)
							U_ValueToChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Only for internal use.
		/// </summary>
		public override void InitChild()
		{
			// The base initialization runs first, then CardName is registered in UDSDeclaration as
			// a string under the same name for both arguments.
			base.InitChild();
			UDSDeclaration.Add(new UDSDeclaration("CardName", "CardName", typeof(string)));
		}

		/// <summary>
		/// Only for internal use.
		/// </summary>
		/// <returns></returns>
		public override bool IsRowFilled()
		{
			// A row counts as filled only when U_CardCode is neither null nor empty. A row with
			// dates and values set but no card code returns false.
			return !string.IsNullOrEmpty(U_CardCode); ;
		}

		/// <summary>
		/// Initializes an instance of <see cref="BusinessPartnerRelations">IBusinessPartnerRelationss</see>
		/// </summary>
		/// <param name="master">master</param>
		public BusinessPartnerRelations(ChildBeans master) : base(master)
		{
		}

		/// <summary>
		/// Initializes an instance of <see cref="BusinessPartnerRelations">IBusinessPartnerRelationss</see>
		/// </summary>
		/// <param name="master">master</param>
		/// <param name="BaseUdo">BaseUdo</param>
		public BusinessPartnerRelations(bool master, IUDOBean BaseUdo) : base(master, BaseUdo)
		{
		}

		/// <summary>
		/// Initializes an instance of <see cref="BusinessPartnerRelations">IBusinessPartnerRelationss</see>
		/// </summary>
		/// <param name="master">master</param>
		public BusinessPartnerRelations(bool master) : base(master)
		{
		}

		/// <summary>
		/// Enumerates the collection's rows, typed as IBusinessPartnerRelations.
		/// </summary>
		public IEnumerator<IBusinessPartnerRelations> GetEnumerator()
		{
			return new ChildBeansEnum<IBusinessPartnerRelations>(this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// The non-generic enumerator forwards to the typed one, so both walk the same rows.
			return GetEnumerator();
		}
	}
}
