/*
 * Releases a COM wrapper immediately when handed one, ignoring null and plain managed objects.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.InteropServices;

namespace CylaLia.Core2.DI.Tools
{
	
	public class COMObjectTool
	{
		[Log]
		public static void ReleaseCOMObject(object oObject)
		{
			try
			{
				if (oObject != null)
				{
					// Non-COM objects pass through untouched, so callers need not check first.
					if (Marshal.IsComObject(oObject))
					{
						Marshal.ReleaseComObject(oObject);
					}
					oObject = null;
				}
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
