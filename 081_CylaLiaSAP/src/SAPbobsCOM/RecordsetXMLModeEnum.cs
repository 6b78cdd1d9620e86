/*
 * Chooses how a recordset is written as XML: data (0), data with primary keys (1) or primary keys
 * only (2).
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RecordsetXMLModeEnum")]
	[Guid("30879BDB-7F03-4DA7-AE9E-69F0662514FA")]
	public enum RecordsetXMLModeEnum
	{
		rxmData,
		rxmDataWithPrimaryKeys,
		rxmOnlyPrimaryKeys,
	}
}
