/*
 * Declares the bean contract for a QC test pool document, bound to object code CT_PF_QCPool and
 * table @CT_PF_OQCP, whose attribute excludes the DELETE HTTP method. It is keyed by DocEntry,
 * with a get-only header apart from Series. Its settable U_ fields cover the test protocol, item,
 * warehouse, sampling, status dates and manufacturing order fields. Three methods sit on this
 * state: one sets a default series and two check or set test status.
 */
using System;
using System.ComponentModel;

using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool
{
	[AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "QualityControlTestPool", ObjectCode = "CT_PF_QCPool", TableName = "@CT_PF_OQCP", ExcludedHttpMethods = "DELETE")]
	public interface IQualityControlTestPool : IUDOBean
	{
		#region Header

		[AppEnginePropertyAttribute(IsMasterKey = true)]
		int DocEntry { get; }
		int DocNum { get; }
		int Period { get; }
		int Instance { get; }
		int Series { get; set; }
		string Handwrtten { get; }
		string Canceled { get; }
		string Object { get; }
		int LogInst { get; }
		int UserSign { get; }
		string Transfered { get; }
		string Status { get; }
		/// <summary>
		/// This header has no CreateTime, unlike INcmrTransaction's.
		/// </summary>
		[AppEnginePropertyIgnore]
		DateTime CreateDate { get; }
		[AppEnginePropertyIgnore]
		DateTime UpdateDate { get; }
		[AppEnginePropertyIgnore]
		DateTime UpdateTime { get; }
		[AppEnginePropertyIgnore]
		string DataSource { get; }

		#endregion Header
		#region MasterData
		string U_PFVersion { get; set; }
		string U_PFDBVersion { get; set; }
		/// <summary>
		/// Several U_ fields, including this pool number, the description and the item code, are
		/// ignore-marked despite their U_ prefix.
		/// </summary>
		[AppEnginePropertyIgnore]
		int U_QcTestPoolNo { get; set; }
		/// <summary>
		/// U_TestProtocolNo is the only property here given Priority = 1.
		/// </summary>
		[AppEnginePropertyAttribute(Priority = 1)]
		string U_TestProtocolNo { get; set; }
		[AppEnginePropertyIgnore]
		string U_Description { get; set; }
		[AppEnginePropertyIgnore]
		string U_ItemCode { get; set; }
		string U_RevCode { get; set; }
		string U_WhsCode { get; set; }
		string U_BinCode { get; set; }
		int U_ComplaintNo { get; set; }
		string U_PrjCode { get; set; }
		string U_InsCode { get; set; }
		string U_ElectronicSign { get; set; }
		string U_Status { get; set; }
		/// <summary>
		/// Of the status dates, U_Created and U_Start are ignore-marked, while U_OnHold,
		/// U_WaitingNcmr, U_Closed and U_PassFailDate are not.
		/// </summary>
		[AppEnginePropertyIgnore]
		DateTime U_Created { get; set; }
		[AppEnginePropertyIgnore]
		DateTime U_Start { get; set; }
		DateTime U_OnHold { get; set; }
		DateTime U_WaitingNcmr { get; set; }
		DateTime U_Closed { get; set; }
		string U_TestStatus { get; set; }
		DateTime U_PassFailDate { get; set; }
		string U_TransType { get; set; }
		double U_SampleSize { get; set; }
		YesNoType U_ParamsFromQPlan { get; set; }
		string U_QualityPlanCode { get; set; }
		string U_LetterCode { get; set; }
		int U_NumberOfSamples { get; set; }
		/// <summary>
		/// U_AcceptanceNumberReq and U_RejectionNumberReq are ignore-marked ints, while their DS_
		/// Resultand counterparts below are strings.
		/// </summary>
		[AppEnginePropertyIgnore]
		int U_AcceptanceNumberReq { get; set; }
		[AppEnginePropertyIgnore]
		int U_RejectionNumberReq { get; set; }
		string U_RefersTo { get; set; }
		YesNoType U_AcReObligatory { get; set; }
		string U_BpCode { get; set; }
		int U_MnfOrder { get; set; }
		string U_MnfOprCode { get; set; }
		string U_BatchNumber { get; set; }
		string U_LotNumber { get; set; }
		string U_Footer { get; set; }
		string U_Header { get; set; }
		/// <summary>
		/// DefaultValueAttribute only records CreatedManually as metadata and does not assign the
		/// property. Whatever reads the attribute decides when that default applies.
		/// </summary>
		[DefaultValue(QCTestOrigin.CreatedManually)]
		QCTestOrigin U_Origin { get; set; }
		#endregion MasterData

		#region DataSources
		[AppEnginePropertyIgnore]
		string DS_ItemName { get; set; }
		[AppEnginePropertyIgnore]
		string DS_ItemUoM { get; set; }
		[AppEnginePropertyIgnore]
		string DS_UsedCount { get; set; }
		[AppEnginePropertyIgnore]
		string DS_AcceptanceNumberResultand { get; set; }
		[AppEnginePropertyIgnore]
		string DS_RejectionNumberResultand { get; set; }
		[AppEnginePropertyIgnore]
		string DS_TestProtocolTableCode { get; set; }
		[AppEnginePropertyIgnore]
		string DS_ComplaintNo { get; set; }
		[AppEnginePropertyIgnore]
		int DS_ComplaintDocEntry { get; set; }
		[AppEnginePropertyIgnore]
		string DS_ComplaintDocNo { get; set; }
		[AppEnginePropertyIgnore]
		string DS_ComplaintSeries { get; set; }
		[AppEnginePropertyIgnore]
		string DS_InspectorTableCode { get; set; }
		[AppEnginePropertyIgnore]
		string DS_ManufacturingSeries { get; set; }
		[AppEnginePropertyIgnore]
		string DS_ManufacturingDocNum { get; set; }
		[AppEnginePropertyIgnore]
		string DS_ManufacturingOperationTableCode { get; set; }
		[AppEnginePropertyIgnore]
		string DS_ManufacturingOperationName { get; set; }
		[AppEnginePropertyIgnore]
		string DS_ManufacturingOperationStatus { get; set; }
		#endregion
		/// <summary>
		/// CheckIfTestStatusOfQCTestPoolIsCorrect returns an int and SetQCPoolTestsStatus returns a
		/// bool, so callers can branch on the outcome. The meaning of each value is set by the
		/// implementing class.
		/// </summary>
		void SetDefaultSeries();
		int CheckIfTestStatusOfQCTestPoolIsCorrect();
		bool SetQCPoolTestsStatus();
	}
}
