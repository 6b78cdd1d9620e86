/*
 * Declares the bean contract for a document bound to object code CT_PF_NcmrTrans and table
 * @CT_PF_ONTR, keyed by the integer DocEntry rather than a string Code. Its header numbering
 * fields are get-only except Series, which a caller may assign directly or fill through
 * SetDefaultSeries. Settable U_ fields carry status, dates and action texts, and the DS_
 * properties carry ignore-marked QC test and creator values. Three child collections hold defect,
 * reason and attachment rows.
 */
using System;

using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction
{
	[AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "NcmrTransaction", ObjectCode = "CT_PF_NcmrTrans", TableName = "@CT_PF_ONTR")]
	public interface INcmrTransaction : IUDOBean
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
		[AppEnginePropertyIgnore]
		DateTime CreateDate { get; }
		[AppEnginePropertyIgnore]
		DateTime CreateTime { get; }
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
		int U_NcmrNo { get; set; }
		/// <summary>
		/// U_QcTestNo is an int. The DS_QcTest properties below carry values for that test,
		/// including sample size and defect quantity, which are doubles.
		/// </summary>
		int U_QcTestNo { get; set; }
		string U_NcmrCrtCode { get; set; }
		string U_Status { get; set; }
		DateTime U_Created { get; set; }
		DateTime U_Started { get; set; }
		DateTime U_OnHold { get; set; }
		DateTime U_Closed { get; set; }
		string U_Remarks { get; set; }
		string U_CorrAction { get; set; }
		string U_ContAction { get; set; }
		string U_RecAction { get; set; }
		string U_PurItems { get; set; }
		string U_ManItems { get; set; }
		string U_Notes { get; set; }

		#endregion MasterData

		#region DataSources

		[AppEnginePropertyIgnore]
		string DS_QcTestDescription { get; set; }

		[AppEnginePropertyIgnore]
		string DS_QcTestInspectorTableCode { get; set; }

		[AppEnginePropertyIgnore]
		string DS_QcTestInspectorCode { get; set; }

		[AppEnginePropertyIgnore]
		string DS_QcTestElectronicSignature { get; set; }

		[AppEnginePropertyIgnore]
		string DS_NcmrCreatorTableCode { get; set; }

		[AppEnginePropertyIgnore]
		int DS_QcTestComplaintNoDocEntry { get; set; }
		[AppEnginePropertyIgnore]
		int DS_QcTestComplaintNo { get; set; }

		[AppEnginePropertyIgnore]
		string DS_QcTestProjectCode { get; set; }

		[AppEnginePropertyIgnore]
		double DS_QcTestSampleSize { get; set; }

		[AppEnginePropertyIgnore]
		double DS_QcTestDefectQuantity { get; set; }


		#endregion

		#region Childrens Rows

		/// <summary>
		/// Each child property is enumerable over its own type, so a caller can read one row's
		/// fields directly or iterate over the rows.
		/// </summary>
		INcmrTransactionDefects Defects { get; set; }
		INcmrTransactionReasons Reasons { get; set; }
		INcmrTransactionAttachments Attachments { get; set; }


		#endregion
		/// <summary>
		/// Series is also settable, so a caller can assign a series directly instead of calling
		/// this method.
		/// </summary>
		void SetDefaultSeries();
	}
}
