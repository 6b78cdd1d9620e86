/*
 * Gives typed access to part of a quality control test document's user fields by routing each
 * property through the FieldDictionary inherited from UDOBean. Each getter reads the entry stored
 * under the field's name and converts it to the property's declared type. Each setter writes the
 * incoming value back into that same entry. The dictionary is the only state: nothing here caches,
 * validates or requires an order of calls, so a read returns whatever was last stored under that
 * key.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    partial class QualityControlTest2 : UDOBean, IQualityControlTest2
    {



    /// <summary>
    /// The string key must match the field name exactly, and the getter and setter must use the
    /// same key. Renaming the property does not rename the key, and a typo in one accessor would
    /// make it address a different entry from the other.
    /// </summary>
    public string U_WhsCode
    {
      get => FieldDictionary["U_WhsCode"].Value;
      set => FieldDictionary["U_WhsCode"].Value = value;
    }
    public string U_BinCode
    {
      get => FieldDictionary["U_BinCode"].Value;
      set => FieldDictionary["U_BinCode"].Value = value;
    }
    /// <summary>
    /// Integer fields follow the same pattern. The setter stores the Int32 in the entry, and the
    /// getter relies on the stored value converting back to Int32.
    /// </summary>
    public System.Int32 U_ComplaintNo
    {
      get => FieldDictionary["U_ComplaintNo"].Value;
      set => FieldDictionary["U_ComplaintNo"].Value = value;
    }
    public string U_PrjCode
    {
      get => FieldDictionary["U_PrjCode"].Value;
      set => FieldDictionary["U_PrjCode"].Value = value;
    }
    public string U_InsCode
    {
      get => FieldDictionary["U_InsCode"].Value;
      set => FieldDictionary["U_InsCode"].Value = value;
    }
    public string U_ElectronicSign
    {
      get => FieldDictionary["U_ElectronicSign"].Value;
      set => FieldDictionary["U_ElectronicSign"].Value = value;
    }
    /// <summary>
    /// U_Status holds a QCDocumentStatus, while U_TestStatus below holds a separate QCTestStatus.
    /// They live in distinct dictionary entries, so changing one never updates the other.
    /// </summary>
    public CylaLia.ProcessForce.API.Enumerators.QCDocumentStatus U_Status
    {
      get => FieldDictionary["U_Status"].Value;
      set => FieldDictionary["U_Status"].Value = value;
    }
    /// <summary>
    /// Each DateTime property from here to U_Closed keeps its own entry. None is derived from
    /// U_Status or from another date, so any consistency between them is left to the caller.
    /// </summary>
    public System.DateTime U_Created
    {
      get => FieldDictionary["U_Created"].Value;
      set => FieldDictionary["U_Created"].Value = value;
    }
    public System.DateTime U_Start
    {
      get => FieldDictionary["U_Start"].Value;
      set => FieldDictionary["U_Start"].Value = value;
    }
    public System.DateTime U_OnHold
    {
      get => FieldDictionary["U_OnHold"].Value;
      set => FieldDictionary["U_OnHold"].Value = value;
    }
    public System.DateTime U_WaitingNcmr
    {
      get => FieldDictionary["U_WaitingNcmr"].Value;
      set => FieldDictionary["U_WaitingNcmr"].Value = value;
    }
    public System.DateTime U_Closed
    {
      get => FieldDictionary["U_Closed"].Value;
      set => FieldDictionary["U_Closed"].Value = value;
    }
    public CylaLia.ProcessForce.API.Enumerators.QCTestStatus U_TestStatus
    {
      get => FieldDictionary["U_TestStatus"].Value;
      set => FieldDictionary["U_TestStatus"].Value = value;
    }
    public System.DateTime U_PassFailDate
    {
      get => FieldDictionary["U_PassFailDate"].Value;
      set => FieldDictionary["U_PassFailDate"].Value = value;
    }
    public string U_TransType
    {
      get => FieldDictionary["U_TransType"].Value;
      set => FieldDictionary["U_TransType"].Value = value;
    }
    /// <summary>
    /// U_SampleSize is a Double, while the sample count and the acceptance and rejection numbers
    /// below are Int32. Fractional values survive only in this field and in the quantity fields
    /// further down.
    /// </summary>
    public System.Double U_SampleSize
    {
      get => FieldDictionary["U_SampleSize"].Value;
      set => FieldDictionary["U_SampleSize"].Value = value;
    }
    public System.Int32 U_SampleId
    {
      get => FieldDictionary["U_SampleId"].Value;
      set => FieldDictionary["U_SampleId"].Value = value;
    }
    public System.Int32 U_NumberOfSamples
    {
      get => FieldDictionary["U_NumberOfSamples"].Value;
      set => FieldDictionary["U_NumberOfSamples"].Value = value;
    }
    public System.Int32 U_AcceptanceNumber
    {
      get => FieldDictionary["U_AcceptanceNumber"].Value;
      set => FieldDictionary["U_AcceptanceNumber"].Value = value;
    }
    public System.Int32 U_RejectionNumber
    {
      get => FieldDictionary["U_RejectionNumber"].Value;
      set => FieldDictionary["U_RejectionNumber"].Value = value;
    }
    public string U_RefersTo
    {
      get => FieldDictionary["U_RefersTo"].Value;
      set => FieldDictionary["U_RefersTo"].Value = value;
    }

		
		/// <summary>
		/// Read side by side, the EnumType arrays line up 1 with "Y" and 2 with "N". The same
		/// arguments are repeated on each Yes/No property below. DefaultValueAttribute only marks
		/// No as the default in metadata and does not assign it. The entry holds whatever the
		/// dictionary was given until a setter runs.
		/// </summary>
		[CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
		[global::System.ComponentModel.DefaultValueAttribute(CylaLia.ProcessForce.API.Enumerators.YesNoType.No)]
		public CylaLia.ProcessForce.API.Enumerators.YesNoType U_AutoCreate
		{
			get => FieldDictionary["U_AutoCreate"].Value;
			set => FieldDictionary["U_AutoCreate"].Value = value;
		}

		
		[CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
		[global::System.ComponentModel.DefaultValueAttribute(CylaLia.ProcessForce.API.Enumerators.YesNoType.No)]
		public CylaLia.ProcessForce.API.Enumerators.YesNoType U_CreateQCTestPool
		{
			get => FieldDictionary["U_CreateQCTestPool"].Value;
			set => FieldDictionary["U_CreateQCTestPool"].Value = value;
		}

		
		[CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
		[global::System.ComponentModel.DefaultValueAttribute(CylaLia.ProcessForce.API.Enumerators.YesNoType.No)]
		public CylaLia.ProcessForce.API.Enumerators.YesNoType U_ParamsFromQPlan
		{
			get => FieldDictionary["U_ParamsFromQPlan"].Value;
			set => FieldDictionary["U_ParamsFromQPlan"].Value = value;
		}

		
		[CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
		[global::System.ComponentModel.DefaultValueAttribute(CylaLia.ProcessForce.API.Enumerators.YesNoType.No)]
		public CylaLia.ProcessForce.API.Enumerators.YesNoType U_AcReObligatory
		{
			get => FieldDictionary["U_AcReObligatory"].Value;
			set => FieldDictionary["U_AcReObligatory"].Value = value;
		}

		
		[CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 1)]
		[global::System.ComponentModel.DefaultValueAttribute(CylaLia.ProcessForce.API.Enumerators.YesNoType.No)]
		public CylaLia.ProcessForce.API.Enumerators.YesNoType U_LinkSNsBatchesAuto
		{
			get => FieldDictionary["U_LinkSNsBatchesAuto"].Value;
			set => FieldDictionary["U_LinkSNsBatchesAuto"].Value = value;
		}

    public string U_UoM
    {
      get => FieldDictionary["U_UoM"].Value;
      set => FieldDictionary["U_UoM"].Value = value;
    }
    /// <summary>
    /// U_PassedQty and U_DefectQty are stored independently. Nothing here keeps them in step with
    /// each other or with U_SampleSize.
    /// </summary>
    public System.Double U_PassedQty
    {
      get => FieldDictionary["U_PassedQty"].Value;
      set => FieldDictionary["U_PassedQty"].Value = value;
    }
    public System.Double U_DefectQty
    {
      get => FieldDictionary["U_DefectQty"].Value;
      set => FieldDictionary["U_DefectQty"].Value = value;
    }
    public string U_InvMove
    {
      get => FieldDictionary["U_InvMove"].Value;
      set => FieldDictionary["U_InvMove"].Value = value;
    }
    /// <summary>
    /// U_Ncmr, U_NcmrInsCode and U_NcmrNo are three separate entries, with the number typed Int32
    /// and the others strings. Writing one leaves the others unchanged.
    /// </summary>
    public string U_Ncmr
    {
      get => FieldDictionary["U_Ncmr"].Value;
      set => FieldDictionary["U_Ncmr"].Value = value;
    }
    public string U_NcmrInsCode
    {
      get => FieldDictionary["U_NcmrInsCode"].Value;
      set => FieldDictionary["U_NcmrInsCode"].Value = value;
    }
    public System.Int32 U_NcmrNo
    {
      get => FieldDictionary["U_NcmrNo"].Value;
      set => FieldDictionary["U_NcmrNo"].Value = value;
    }
    public string U_Remarks
    {
      get => FieldDictionary["U_Remarks"].Value;
      set => FieldDictionary["U_Remarks"].Value = value;
    }
    public string U_Instructions
    {
      get => FieldDictionary["U_Instructions"].Value;
      set => FieldDictionary["U_Instructions"].Value = value;
    }
    public string U_BpCode
    {
      get => FieldDictionary["U_BpCode"].Value;
      set => FieldDictionary["U_BpCode"].Value = value;
    }
    /// <summary>
    /// U_MnfOrder is the last forwarded field. A new field follows the same shape: a property whose
    /// getter and setter share one identical key.
    /// </summary>
    public System.Int32 U_MnfOrder
    {
      get => FieldDictionary["U_MnfOrder"].Value;
      set => FieldDictionary["U_MnfOrder"].Value = value;
    }
  }
}
