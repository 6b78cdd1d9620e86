/*
 * Lists the query authorization group data objects by position, 0 to 4. Moving a member would
 * change the integer that gets passed for it.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("A6E1B09A-23A8-4EA8-9315-4F7DFF3F6320")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.QueryAuthGroupServiceDataInterfaces")]
	public enum QueryAuthGroupServiceDataInterfaces
	{
		qagsQueryAuthGroupParams,
		qagsQueryAuthGroupCollection,
		qagsQueryAuthGroup,
		qagsCategoryGroupCollection,
		qagsCategoryGroup,
	}
}
