/*
 * Chooses how a resource is issued: backflush (0) or manual (1).
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResourceIssueMethodEnum")]
	[Guid("45F31020-0507-462A-BC24-B2E0CD9E2558")]
	public enum ResourceIssueMethodEnum
	{
		rimBackflush,
		rimManual,
	}
}
