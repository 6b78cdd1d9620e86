namespace SAPbobsCOM
{
	/// <summary>
	/// Provides an enumerator for the BoUDOObjType property.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoUDOObjType")]
	[System.Runtime.InteropServices.GuidAttribute("054F484C-9381-48F6-9A04-D38496798218")]
	public enum BoUDOObjType
	{
		/// <summary>
		/// His UDO enables creating a UDO as a MasterData type, enabling also the related settings.
		/// </summary>
		boud_MasterData = 1,
		/// <summary>
		/// This UDO enables creating a UDO as a document type, enabling also the related settings.
		/// </summary>
		boud_Document = 3
	}

	/// <summary>
	/// Provides an enumerator for the BoYesNoEnum property.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoYesNoEnum")]
	[System.Runtime.InteropServices.GuidAttribute("2BB4DFED-2B33-5CE2-F4A8-A4335A82E224")]
	public enum BoYesNoEnum
	{
		/// <summary>
		/// No
		/// </summary>
		tNO = 0,
		/// <summary>
		/// Yes
		/// </summary>
		tYES = 1
	}

	/// <summary>
	/// Provides an enumerator for the BoFieldTypes property.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoFieldTypes")]
	[System.Runtime.InteropServices.GuidAttribute("D4CEAC7F-8997-4B65-BD02-0EB424C424F4")]
	public enum BoFieldTypes
	{
		/// <summary>
		/// Alphanumeric field
		/// </summary>
		db_Alpha = 0,
		/// <summary>
		/// Memo field
		/// </summary>
		db_Memo = 1,
		/// <summary>
		/// Numeric field
		/// </summary>
		db_Numeric = 2,
		/// <summary>
		/// Date field
		/// </summary>
		db_Date = 3,
		/// <summary>
		/// Float field
		/// </summary>
		db_Float = 4
	}

	/// <summary>
	/// Provides an enumerator for the BoUTBTableType property.
	/// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoUTBTableType")]
	[System.Runtime.InteropServices.GuidAttribute("AA60CB2F-8722-4526-AC12-9C1B28949400")]
	public enum BoUTBTableType
	{
        /// <summary>
        /// User Table
        /// </summary>
        bott_NoObject = 0,
        /// <summary>
        /// User Object - Master data
        /// </summary>
		bott_MasterData = 1,
        /// <summary>
        /// User Object - Master data lines
        /// </summary>
		bott_MasterDataLines = 2,
        /// <summary>
        /// User Object - Document
        /// </summary>
		bott_Document = 3,
		/// <summary>
		/// User Object - Document lines
		/// </summary>
		bott_DocumentLines = 4,
		/// <summary>
		/// User Table with AutoIncrement
		/// </summary>
		bott_NoObjectAutoIncrement = 5
	}
}
