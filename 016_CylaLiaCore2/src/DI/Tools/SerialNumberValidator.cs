/*
 * Reads the unique serial number setting from the admin info of the company found by a token,
 * returning usn_None when no admin info comes back.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI;
using CylaLia.Core2.DI.Tools;

namespace CylaLia.Core2.DI.Tools
{
	
	public static class SerialNumberValidator
	{
		[Log]
		public static BoUniqueSerialNumber GetUniqueSerialNumberType(string Token)
		{
			BoUniqueSerialNumber boUniqueSerialNumber;
			try
			{
				boUniqueSerialNumber = BoUniqueSerialNumber.usn_None;
				AdminInfo adminInfo = Connection.ConnectionHolder.GetCompany(Token).GetCompanyService().GetAdminInfo();
				if (adminInfo != null)
				{
					boUniqueSerialNumber = adminInfo.UniqueSerialNo;
				}
				// Runs even when adminInfo is null, since ReleaseCOMObject skips null, so the
				// wrapper is freed once the value is copied.
				COMObjectTool.ReleaseCOMObject(adminInfo);
			}
			catch (Exception)
			{
				throw;
			}
			return boUniqueSerialNumber;
		}
	}
}
