/*
 * Exposes one record of additional batch details as typed properties over the string-keyed
 * FieldDictionary inherited from UDOBean. Every getter and setter goes straight to
 * FieldDictionary[key].Value, using a key spelled the same as the property. Reading a property
 * right after setting it therefore returns whatever that dictionary entry now holds. No accessor
 * casts anything, so turning Value into the declared string, int, DateTime or status enum is left
 * to whatever type Value has.
 */
using System;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;

namespace CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails
{
	#region Bean

    internal partial class AdditionalBatchDetails : ProcessForce.API.Core.UDOBean, IAdditionalBatchDetails
	{
		#region Fields
		/// <summary>
		/// A plain field rather than a FieldDictionary entry, so it sits outside the record's field
		/// values and stays false until something assigns it.
		/// </summary>
		public bool FromDI;
		#endregion
		#region Properties
		/// <summary>
		/// The key strings are checked only when a lookup runs, never by the compiler, so a
		/// misspelled key in any accessor still compiles and affects only that one property.
		/// </summary>
		public string Code
		{
			get
			{
				return FieldDictionary["Code"].Value;
			}
			set
			{
				FieldDictionary["Code"].Value = value;
			}
		}
		public string Name
		{
			get
			{
				return FieldDictionary["Name"].Value;
			}
			set
			{
				FieldDictionary["Name"].Value = value;
			}
		}
		/// <summary>
		/// DocEntry, Canceled and Transfered have getters only, so this type gives callers no way
		/// to assign them; their values can change only through FieldDictionary directly.
		/// </summary>
		public int DocEntry
		{
			get
			{
				return FieldDictionary["DocEntry"].Value;
			}
		}
		public string Canceled
		{
			get
			{
				return FieldDictionary["Canceled"].Value;
			}
		}
		public string Transfered
		{
			get
			{
				return FieldDictionary["Transfered"].Value;
			}
		}
		public string Object
		{
			get
			{
				return FieldDictionary["Object"].Value;
			}
			set
			{
				FieldDictionary["Object"].Value = value;
			}
		}
		public int LogInst
		{
			get
			{
				return FieldDictionary["LogInst"].Value;
			}
			set
			{
				FieldDictionary["LogInst"].Value = value;
			}
		}
		public int UserSign
		{
			get
			{
				return FieldDictionary["UserSign"].Value;
			}
			set
			{
				FieldDictionary["UserSign"].Value = value;
			}
		}
		public DateTime CreateDate
		{
			get
			{
				return FieldDictionary["CreateDate"].Value;
			}
			set
			{
				FieldDictionary["CreateDate"].Value = value;
			}
		}
		/// <summary>
		/// Marked with the TimeType attribute, unlike the date properties around it, so code that
		/// looks for that attribute can tell this DateTime apart from them; the accessors
		/// themselves treat it like any other entry.
		/// </summary>
		[CylaLia.Core.DI.Attributes.TimeType]
		public DateTime CreateTime
		{
			get
			{
				return FieldDictionary["CreateTime"].Value;
			}
			set
			{
				FieldDictionary["CreateTime"].Value = value;
			}
		}
		public DateTime UpdateDate
		{
			get
			{
				return FieldDictionary["UpdateDate"].Value;
			}
			set
			{
				FieldDictionary["UpdateDate"].Value = value;
			}
		}
		[CylaLia.Core.DI.Attributes.TimeType]
		public DateTime UpdateTime
		{
			get
			{
				return FieldDictionary["UpdateTime"].Value;
			}
			set
			{
				FieldDictionary["UpdateTime"].Value = value;
			}
		}
		public string DataSource
		{
			get
			{
				return FieldDictionary["DataSource"].Value;
			}
			set
			{
				FieldDictionary["DataSource"].Value = value;
			}
		}
		/// <summary>
		/// User-defined fields keep the U_ prefix in both the property name and the dictionary key,
		/// so the two must still match character for character.
		/// </summary>
		public string U_ItemCode
		{
			get
			{
				return FieldDictionary["U_ItemCode"].Value;
			}
			set
			{
				FieldDictionary["U_ItemCode"].Value = value;
			}
		}
		public int U_SysNumber
		{
			get
			{
				return FieldDictionary["U_SysNumber"].Value;
			}
			set
			{
				FieldDictionary["U_SysNumber"].Value = value;
			}
		}
		public DateTime U_VndDate
		{
			get
			{
				return FieldDictionary["U_VndDate"].Value;
			}
			set
			{
				FieldDictionary["U_VndDate"].Value = value;
			}
		}
		public DateTime U_ExpiryDate
		{
			get
			{
				return FieldDictionary["U_ExpiryDate"].Value;
			}
			set
			{
				FieldDictionary["U_ExpiryDate"].Value = value;
			}
		}
		/// <summary>
		/// Unlike CreateTime and UpdateTime, this DateTime carries no TimeType attribute, so
		/// anything that searches for that attribute will not find it here.
		/// </summary>
		public DateTime U_ExpiryTime
		{
			get
			{
				return FieldDictionary["U_ExpiryTime"].Value;
			}
			set
			{
				FieldDictionary["U_ExpiryTime"].Value = value;
			}
		}
		public DateTime U_ConsDate
		{
			get
			{
				return FieldDictionary["U_ConsDate"].Value;
			}
			set
			{
				FieldDictionary["U_ConsDate"].Value = value;
			}
		}
		public DateTime U_LstInDate
		{
			get
			{
				return FieldDictionary["U_LstInDate"].Value;
			}
			set
			{
				FieldDictionary["U_LstInDate"].Value = value;
			}
		}
		public DateTime U_InDate
		{
			get
			{
				return FieldDictionary["U_InDate"].Value;
			}
			set
			{
				FieldDictionary["U_InDate"].Value = value;
			}
		}
		public DateTime U_NxtInDate
		{
			get
			{
				return FieldDictionary["U_NxtInDate"].Value;
			}
			set
			{
				FieldDictionary["U_NxtInDate"].Value = value;
			}
		}
		public DateTime U_WExDate
		{
			get
			{
				return FieldDictionary["U_WExDate"].Value;
			}
			set
			{
				FieldDictionary["U_WExDate"].Value = value;
			}
		}
		public DateTime U_WCoDate
		{
			get
			{
				return FieldDictionary["U_WCoDate"].Value;
			}
			set
			{
				FieldDictionary["U_WCoDate"].Value = value;
			}
		}
		public int U_BaseEntry
		{
			get
			{
				return FieldDictionary["U_BaseEntry"].Value;
			}
			set
			{
				FieldDictionary["U_BaseEntry"].Value = value;
			}
		}
		public string U_BaseType
		{
			get
			{
				return FieldDictionary["U_BaseType"].Value;
			}
			set
			{
				FieldDictionary["U_BaseType"].Value = value;
			}
		}
		public int U_MnfDocEntry
		{
			get
			{
				return FieldDictionary["U_MnfDocEntry"].Value;
			}
			set
			{
				FieldDictionary["U_MnfDocEntry"].Value = value;
			}
		}
		public string U_DistNumber
		{
			get
			{
				return FieldDictionary["U_DistNumber"].Value;
			}
			set
			{
				FieldDictionary["U_DistNumber"].Value = value;
			}
		}
		public string U_SupNumber
		{
			get
			{
				return FieldDictionary["U_SupNumber"].Value;
			}
			set
			{
				FieldDictionary["U_SupNumber"].Value = value;
			}
		}
		public string U_LotNumber
		{
			get
			{
				return FieldDictionary["U_LotNumber"].Value;
			}
			set
			{
				FieldDictionary["U_LotNumber"].Value = value;
			}
		}
		public string U_Revision
		{
			get
			{
				return FieldDictionary["U_Revision"].Value;
			}
			set
			{
				FieldDictionary["U_Revision"].Value = value;
			}
		}
		public string U_RevisionDesc
		{
			get
			{
				return FieldDictionary["U_RevisionDesc"].Value;
			}
			set
			{
				FieldDictionary["U_RevisionDesc"].Value = value;
			}
		}
		public DateTime U_AdmDate
		{
			get
			{
				return FieldDictionary["U_AdmDate"].Value;
			}
			set
			{
				FieldDictionary["U_AdmDate"].Value = value;
			}
		}
		public string U_Notes
		{
			get
			{
				return FieldDictionary["U_Notes"].Value;
			}
			set
			{
				FieldDictionary["U_Notes"].Value = value;
			}
		}
		public string U_MnfSerial
		{
			get
			{
				return FieldDictionary["U_MnfSerial"].Value;
			}
			set
			{
				FieldDictionary["U_MnfSerial"].Value = value;
			}
		}
		/// <summary>
		/// The attribute does not stop the getter from returning a different status when the
		/// field holds one.
		/// </summary>
		[System.ComponentModel.DefaultValue(BatchStatus.Released)]
		public BatchStatus U_Status
		{
			get
			{
				return FieldDictionary["U_Status"].Value;
			}
			// Stores the enum value itself in the entry; how it is kept there is up to
			// FieldDictionary, not this setter.
			set
			{
				FieldDictionary["U_Status"].Value = value;
			}
		}
		/// <summary>
		/// DefaultValueAttribute from System.ComponentModel is only metadata for code that reads it
		/// through reflection. A new bean therefore reports Passed only if its entry already holds
		/// Passed, and the getter returns any other stored status unchanged.
		/// </summary>
		[System.ComponentModel.DefaultValue(QCStatus.Passed)]
		public QCStatus U_QCStatus
		{
			get
			{
				return FieldDictionary["U_QCStatus"].Value;
			}
			set
			{
				FieldDictionary["U_QCStatus"].Value = value;
			}
		}
		/// <summary>
		/// As with the two status properties above, None is metadata only; the getter returns
		/// whatever action the entry holds, and no accessor here ever substitutes None.
		/// </summary>
		[System.ComponentModel.DefaultValue(QCAction.None)]
		public QCAction U_QCAction
		{
			get
			{
				return FieldDictionary["U_QCAction"].Value;
			}
			set
			{
				FieldDictionary["U_QCAction"].Value = value;
			}
		}
		#endregion
	}
	#endregion
}
