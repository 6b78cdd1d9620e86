/*
 * Models one certificate row of an ingredient's data, kept as a child row inside a ChildBeans
 * collection. Each property setter stores a new value only when it differs from the old one. If
 * RaiseEvents is on, the setter then marks the row with NeedUpdate and fires that property's
 * change event; with RaiseEvents off, values are stored silently. DS_RowNo gives a one-based row
 * number that InitChild registers as a dynamic field named "CertRowNo". IsRowFilled decides
 * whether a row counts as filled, and the typed enumerator lets callers iterate the collection as
 * IItemIngredientDataCertificates.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
	internal class ItemIngredientDataCertificates: ChildBeans, IItemIngredientDataCertificates
	{
			private string _code=string.Empty;
			public event EventHandler CodeChanged;
			public 
			string Code
			{
				get
				{
					return _code;
				}
				set
				{
					// The inequality check means assigning the current value again, such as
					// setting Code to the text it already holds, neither marks the row for update
					// nor fires CodeChanged.
					if (_code!=value){
						_code = value;
						// NeedUpdate is set before the event fires, so a CodeChanged handler
						// already sees the row flagged as changed.
						if(RaiseEvents) NeedUpdate = true;
						if (CodeChanged != null && RaiseEvents)
							CodeChanged(this, new EventArgs());
					}
				}
			}
			
			
			private int _lineId;
			public event EventHandler LineIdChanged;
			public 
			int LineId
			{
				get
				{
					return _lineId;
				}
				set
				{
					if (_lineId!=value){
						_lineId = value;
						if(RaiseEvents) NeedUpdate = true;
						if (LineIdChanged != null && RaiseEvents)
							LineIdChanged(this, new EventArgs());
					}
				}
			}
			private string _object=string.Empty;
			public event EventHandler ObjectChanged;
			public 
			string Object
			{
				get
				{
					return _object;
				}
				set
				{
					if (_object!=value){
						_object = value;
						if(RaiseEvents) NeedUpdate = true;
						if (ObjectChanged != null && RaiseEvents)
							ObjectChanged(this, new EventArgs());
					}
				}
			}
			
			
			private int _logInst;
			public event EventHandler LogInstChanged;
			public 
			int LogInst
			{
				get
				{
					return _logInst;
				}
				set
				{
					if (_logInst!=value){
						_logInst = value;
						if(RaiseEvents) NeedUpdate = true;
						if (LogInstChanged != null && RaiseEvents)
							LogInstChanged(this, new EventArgs());
					}
				}
			}
			private string _u_BPCode=string.Empty;
			public event EventHandler U_BPCodeChanged;
			public 
			string U_BPCode
			{
				get
				{
					return _u_BPCode;
				}
				set
				{
					if (_u_BPCode!=value){
						_u_BPCode = value;
						if(RaiseEvents) NeedUpdate = true;
						if (U_BPCodeChanged != null && RaiseEvents)
							U_BPCodeChanged(this, new EventArgs());
					}
				}
			}
			private string _u_CertNum=string.Empty;
			public event EventHandler U_CertNumChanged;
			public 
			string U_CertNum
			{
				get
				{
					return _u_CertNum;
				}
				set
				{
					if (_u_CertNum!=value){
						_u_CertNum = value;
						if(RaiseEvents) NeedUpdate = true;
						if (U_CertNumChanged != null && RaiseEvents)
							U_CertNumChanged(this, new EventArgs());
					}
				}
			}
			/// <summary>
			/// New rows start with today's date at midnight rather than DateTime.MinValue, because
			/// DateTime.Today carries no time part.
			/// </summary>
			private DateTime _u_CertDate=DateTime.Today;
			public event EventHandler U_CertDateChanged;
			public 
			DateTime U_CertDate
			{
				get
				{
					return _u_CertDate;
				}
				set
				{
					if (_u_CertDate!=value){
						_u_CertDate = value;
						if(RaiseEvents) NeedUpdate = true;
						if (U_CertDateChanged != null && RaiseEvents)
							U_CertDateChanged(this, new EventArgs());
					}
				}
			}
			/// <summary>
			/// A new certificate row starts as NotApproved until U_Status is assigned.
			/// </summary>
			private IngredientClasificationStatus _u_Status=IngredientClasificationStatus.NotApproved;
			public event EventHandler U_StatusChanged;
			/// <summary>
			/// The attribute lists the integers 1, 2, 3 next to the codes "NA", "P", "A" in
			/// matching order, followed by a final argument of 1.
			/// </summary>
			[EnumType(new int[] { 1, 2, 3}, new string[] { "NA", "P", "A"},1)]
			public 
			IngredientClasificationStatus U_Status
			{
				get
				{
					return _u_Status;
				}
				set
				{
					if (_u_Status!=value){
						_u_Status = value;
						if(RaiseEvents) NeedUpdate = true;
						if (U_StatusChanged != null && RaiseEvents)
							U_StatusChanged(this, new EventArgs());
					}
				}
			}
			private DateTime _u_StatDate=DateTime.Today;
			public event EventHandler U_StatDateChanged;
			public 
			DateTime U_StatDate
			{
				get
				{
					return _u_StatDate;
				}
				set
				{
					if (_u_StatDate!=value){
						_u_StatDate = value;
						if(RaiseEvents) NeedUpdate = true;
						if (U_StatDateChanged != null && RaiseEvents)
							U_StatDateChanged(this, new EventArgs());
					}
				}
			}
			private string _u_Attachment=string.Empty;
			public event EventHandler U_AttachmentChanged;
			public 
			string U_Attachment
			{
				get
				{
					return _u_Attachment;
				}
				set
				{
					if (_u_Attachment!=value){
						_u_Attachment = value;
						if(RaiseEvents) NeedUpdate = true;
						if (U_AttachmentChanged != null && RaiseEvents)
							U_AttachmentChanged(this, new EventArgs());
					}
				}
			}
			private string _u_Remarks=string.Empty;
			public event EventHandler U_RemarksChanged;
			public 
			string U_Remarks
			{
				get
				{
					return _u_Remarks;
				}
				set
				{
					if (_u_Remarks!=value){
						_u_Remarks = value;
						if(RaiseEvents) NeedUpdate = true;
						if (U_RemarksChanged != null && RaiseEvents)
							U_RemarksChanged(this, new EventArgs());
					}
				}
			}
			private string _u_ClassCode=string.Empty;
			public event EventHandler U_ClassCodeChanged;
			public 
			string U_ClassCode
			{
				get
				{
					return _u_ClassCode;
				}
				set
				{
					if (_u_ClassCode!=value){
						_u_ClassCode = value;
						if(RaiseEvents) NeedUpdate = true;
						if (U_ClassCodeChanged != null && RaiseEvents)
							U_ClassCodeChanged(this, new EventArgs());
					}
				}
			}
			
			
			
			
			public 
			string DS_RowNo
			{
				get
				{
					// CurrentPos counts from zero, so the row at position 0 shows "1" and the row
					// at position 4 shows "5".
					return (this.CurrentPos + 1).ToString();
				}
			}
		
		
		public ItemIngredientDataCertificates(bool master):base(master)
		{
		}
		public ItemIngredientDataCertificates(ChildBeans childBeans) : base(childBeans) { }
		public ItemIngredientDataCertificates(bool master, IUDOBean masterbean) : base(master, masterbean) { }
		/// <summary>
		/// This hook and BeforeUpdate add no checks of their own and return whatever the base class
		/// returns.
		/// </summary>
		public override bool BeforeAdd()
		{
			return base.BeforeAdd();
		}
		public override bool BeforeUpdate()
		{
			return base.BeforeUpdate();
		}
		public override void InitChild()
		{
			// Registers DS_RowNo under the name "CertRowNo" in List_DynamicFields, which gives the
			// computed row number that name.
			this.List_DynamicFields.Add("DS_RowNo", "CertRowNo");
		}
		public override bool IsRowFilled()
		{
			bool ret = false;
			// All three fields must be non-null and non-empty. A row with a BP code and a
			// certificate number but a blank class code is not filled. Whitespace-only text does
			// count, because IsNullOrEmpty does not trim.
			if (!string.IsNullOrEmpty(this.U_BPCode) && !string.IsNullOrEmpty(this.U_CertNum) && !string.IsNullOrEmpty(this.U_ClassCode)) ret = true;
			return ret;
		}
		/// <summary>
		/// The new modifier hides the base enumerator, so foreach over this type yields
		/// IItemIngredientDataCertificates items through ChildBeansEnum.
		/// </summary>
		public new IEnumerator<IItemIngredientDataCertificates> GetEnumerator()
		{
			return new ChildBeansEnum<IItemIngredientDataCertificates>(this);
		}
		/// <summary>
		/// The non-generic IEnumerable path forwards to the typed enumerator, so both kinds of
		/// iteration walk the rows the same way.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
		
	}
}
