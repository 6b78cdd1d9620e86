/*
 * Exposes the columns of a quality-control test pool record as typed properties in two groups:
 * fields the object framework carries, and user-defined fields with a U_ prefix. None of these
 * properties keeps a value of its own. Each getter and setter reads or writes the Value of the
 * FieldDictionary entry whose key is the same text as the property name. That dictionary, reached
 * through UDOBean, is therefore the one store shared by these properties and any other code that
 * reads it. Two yes/no properties carry attributes that tie their enum values to stored letters
 * and name a default.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Enumerators;
using System.Xml.Serialization;
using CylaLia.ProcessForce.API.Documents;
using SAPbobsCOM;
using System.ComponentModel;
using System.Windows.Forms;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool
{
	internal partial class QualityControlTestPool:UDOBean, IQualityControlTestPool
	{
		#region SystemFields 
		
		/// <summary>
		/// Keys are plain strings that are looked up only at run time. Renaming a property changes
		/// nothing, but editing its key text points it at a different dictionary entry.
		/// </summary>
		public int LogInst
		{
			// No cast is written here, so the property's declared type decides what the entry's
			// Value must convert to when it is read or assigned.
			get { return FieldDictionary["LogInst"].Value;}
			set{ FieldDictionary["LogInst"].Value = value;}
		}
		
		public int UserSign
		{
			get { return FieldDictionary["UserSign"].Value;}
			set{ FieldDictionary["UserSign"].Value = value;}
		}
		
		public string Transfered
		{
			get { return FieldDictionary["Transfered"].Value;}
			set{ FieldDictionary["Transfered"].Value = value;}
		}
		
		/// <summary>
		/// Status and U_Status use separate keys, so writing one leaves the other unchanged.
		/// </summary>
		public string Status
		{
			get { return FieldDictionary["Status"].Value;}
			set{ FieldDictionary["Status"].Value = value;}
		}
		
		public DateTime CreateDate
		{
			get { return FieldDictionary["CreateDate"].Value;}
			set{ FieldDictionary["CreateDate"].Value = value;}
		}
		
		public DateTime UpdateDate
		{
			get { return FieldDictionary["UpdateDate"].Value;}
			set{ FieldDictionary["UpdateDate"].Value = value;}
		}
		/// <summary>
		/// TimeType marks this DateTime as holding a time of day. CreateDate and UpdateDate carry
		/// no such attribute.
		/// </summary>
		[CylaLia.Core.DI.Attributes.TimeType()]
		public DateTime UpdateTime
		{
			get { return FieldDictionary["UpdateTime"].Value;}
			set{ FieldDictionary["UpdateTime"].Value = value;}
		}
		
		public string DataSource
		{
			get { return FieldDictionary["DataSource"].Value;}
			set{ FieldDictionary["DataSource"].Value = value;}
		}
		
		public string U_PFVersion
		{
			get { return FieldDictionary["U_PFVersion"].Value;}
			set{ FieldDictionary["U_PFVersion"].Value = value;}
		}
		
		public string U_PFDBVersion
		{
			get { return FieldDictionary["U_PFDBVersion"].Value;}
			set{ FieldDictionary["U_PFDBVersion"].Value = value;}
		}
		#endregion
		#region UserFields
		
		/// <summary>
		/// User fields follow the same pattern. The U_ prefix is part of each key, so the key text
		/// has to keep it.
		/// </summary>
		public int U_QcTestPoolNo
		{
			get { return FieldDictionary["U_QcTestPoolNo"].Value;}
			set{ FieldDictionary["U_QcTestPoolNo"].Value = value;}
		}
		
		public string U_TestProtocolNo
		{
			get { return FieldDictionary["U_TestProtocolNo"].Value;}
			set{ FieldDictionary["U_TestProtocolNo"].Value = value;}
		}
		
		public string U_Description
		{
			get { return FieldDictionary["U_Description"].Value;}
			set{ FieldDictionary["U_Description"].Value = value;}
		}
		
		public string U_ItemCode
		{
			get { return FieldDictionary["U_ItemCode"].Value;}
			set{ FieldDictionary["U_ItemCode"].Value = value;}
		}
		
		public string U_RevCode
		{
			get { return FieldDictionary["U_RevCode"].Value;}
			set{ FieldDictionary["U_RevCode"].Value = value;}
		}
		
		public string U_WhsCode
		{
			get { return FieldDictionary["U_WhsCode"].Value;}
			set{ FieldDictionary["U_WhsCode"].Value = value;}
		}
		
		public string U_BinCode
		{
			get { return FieldDictionary["U_BinCode"].Value;}
			set{ FieldDictionary["U_BinCode"].Value = value;}
		}
		
		public int U_ComplaintNo
		{
			get { return FieldDictionary["U_ComplaintNo"].Value;}
			set{ FieldDictionary["U_ComplaintNo"].Value = value;}
		}
		
		public string U_PrjCode
		{
			get { return FieldDictionary["U_PrjCode"].Value;}
			set{ FieldDictionary["U_PrjCode"].Value = value;}
		}
		
		public string U_InsCode
		{
			get { return FieldDictionary["U_InsCode"].Value;}
			set{ FieldDictionary["U_InsCode"].Value = value;}
		}
		
		public string U_ElectronicSign
		{
			get { return FieldDictionary["U_ElectronicSign"].Value;}
			set{ FieldDictionary["U_ElectronicSign"].Value = value;}
		}
		
		public string U_Status
		{
			get { return FieldDictionary["U_Status"].Value;}
			set{ FieldDictionary["U_Status"].Value = value;}
		}
		
		/// <summary>
		/// These five DateTime properties are independent entries. Setting U_Status here does not
		/// fill any of them, and nothing in this class assigns them.
		/// </summary>
		public DateTime U_Created
		{
			get { return FieldDictionary["U_Created"].Value;}
			set{ FieldDictionary["U_Created"].Value = value;}
		}
		
		public DateTime U_Start
		{
			get { return FieldDictionary["U_Start"].Value;}
			set{ FieldDictionary["U_Start"].Value = value;}
		}
		
		public DateTime U_OnHold
		{
			get { return FieldDictionary["U_OnHold"].Value;}
			set{ FieldDictionary["U_OnHold"].Value = value;}
		}
		
		public DateTime U_WaitingNcmr
		{
			get { return FieldDictionary["U_WaitingNcmr"].Value;}
			set{ FieldDictionary["U_WaitingNcmr"].Value = value;}
		}
		
		public DateTime U_Closed
		{
			get { return FieldDictionary["U_Closed"].Value;}
			set{ FieldDictionary["U_Closed"].Value = value;}
		}
		
		public string U_TestStatus
		{
			get { return FieldDictionary["U_TestStatus"].Value;}
			set{ FieldDictionary["U_TestStatus"].Value = value;}
		}
		
		public DateTime U_PassFailDate
		{
			get { return FieldDictionary["U_PassFailDate"].Value;}
			set{ FieldDictionary["U_PassFailDate"].Value = value;}
		}
		
		public string U_TransType
		{
			get { return FieldDictionary["U_TransType"].Value;}
			set{ FieldDictionary["U_TransType"].Value = value;}
		}
		
		/// <summary>
		/// U_SampleSize is a double, while U_NumberOfSamples, U_AcceptanceNumberReq and
		/// U_RejectionNumberReq are ints. Only the sample size can therefore hold a fractional
		/// quantity.
		/// </summary>
		public double U_SampleSize
		{
			get { return FieldDictionary["U_SampleSize"].Value;}
			set{ FieldDictionary["U_SampleSize"].Value = value;}
		}
		
		/// <summary>
		/// EnumType lines up the integers 1 and 2 with the stored letters "Y" and "N" by position.
		/// DefaultValue records No as this property's default.
		/// </summary>
		[DefaultValue(YesNoType.No)]
		[EnumType(new int[]{1,2},new string[]{"Y","N"},1)]
		public YesNoType U_ParamsFromQPlan
		{
			get { return FieldDictionary["U_ParamsFromQPlan"].Value;}
			set{ FieldDictionary["U_ParamsFromQPlan"].Value = value;}
		}
		
		public string U_QualityPlanCode
		{
			get { return FieldDictionary["U_QualityPlanCode"].Value;}
			set{ FieldDictionary["U_QualityPlanCode"].Value = value;}
		}
		
		public string U_LetterCode
		{
			get { return FieldDictionary["U_LetterCode"].Value;}
			set{ FieldDictionary["U_LetterCode"].Value = value;}
		}
		
		public int U_NumberOfSamples
		{
			get { return FieldDictionary["U_NumberOfSamples"].Value;}
			set{ FieldDictionary["U_NumberOfSamples"].Value = value;}
		}
		
		public int U_AcceptanceNumberReq
		{
			get { return FieldDictionary["U_AcceptanceNumberReq"].Value;}
			set{ FieldDictionary["U_AcceptanceNumberReq"].Value = value;}
		}
		
		public int U_RejectionNumberReq
		{
			get { return FieldDictionary["U_RejectionNumberReq"].Value;}
			set{ FieldDictionary["U_RejectionNumberReq"].Value = value;}
		}
		
		/// <summary>
		/// U_RefersTo is a plain string with no enum mapping, so any text can be stored and no
		/// allowed set is enforced here.
		/// </summary>
		public string U_RefersTo
		{
			get { return FieldDictionary["U_RefersTo"].Value;}
			set{ FieldDictionary["U_RefersTo"].Value = value;}
		}
		
		/// <summary>
		/// This property repeats the same Y/N mapping and No default as U_ParamsFromQPlan. The two
		/// attribute lists are declared separately, so a change to the letters or numbers has to be
		/// made on both.
		/// </summary>
		[DefaultValue(YesNoType.No)]
		[EnumType(new int[]{1,2},new string[]{"Y","N"},1)]
		public YesNoType U_AcReObligatory
		{
			get { return FieldDictionary["U_AcReObligatory"].Value;}
			set{ FieldDictionary["U_AcReObligatory"].Value = value;}
		}
		#endregion
		
	}
}
