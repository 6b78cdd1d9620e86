/*
 * Registers the WMS module with the core layer under a fixed name, version and database version,
 * and maps four object type codes to their UDO classes. CreateObject and ImplementObject test the
 * same four codes, so a new object type must be added to both.
 */
using CylaLia.Base.ObjectUDO.Configuration;
using CylaLia.Base.ObjectUDO.Configuration.WorkflowTemplate;
using CylaLia.Core2;
using System;

namespace CylaLia.Base.ObjectUDO
{
	public class WMSBaseInfo : CoreInfo
	{
		public const string Name = "WMS";
		public const double DbVersion = 1.42;
		public const string NameVersion = "2.9.4.2";

		private static WMSBaseInfo _manager { get; set; }

		/// <summary>
		/// The instance is built on first access and then reused for later calls.
		/// </summary>
		public static WMSBaseInfo Manager
		{
			get
			{
				if (_manager == null)
				{
					_manager = new WMSBaseInfo();
				}
				return _manager;
			}
		}

		public WMSBaseInfo() : base(Name, NameVersion, DbVersion)
		{
		}

		public override object CreateObject(string Token, string ObjectType)
		{
			// string.Equals here is ordinal and case-sensitive, and a code that matches none of
			// the four branches yields null.
			if (ObjectType.Equals("CT_WMS_OCCT"))
			{
				return CoreManager.GetUDO<CustomConfigObject>(Token);
			}
			else if (ObjectType.Equals("CT_WMS_OWTT"))
			{
				return CoreManager.GetUDO<WorkflowTemplateObject>(Token);
			}
			else if (ObjectType.Equals("CT_WMS_OSTU"))
			{
				return CoreManager.GetUDO<StorageUnit.StorageUnit>(Token);
			}
			else if (ObjectType.Equals("CT_WMS_OVDA"))
			{
				return CoreManager.GetUDO<DispatchControl.DispatchControl>(Token);
			}
			return null;
		}

		public override double GetCurrentDBVersion(string Token)
		{
			// Token is ignored, and the compile-time DbVersion constant is reported.
			return DbVersion;
		}

		public override bool ImplementObject(string ObjectType)
		{
			return (ObjectType.Equals("CT_WMS_OCCT") || ObjectType.Equals("CT_WMS_OWTT") || ObjectType.Equals("CT_WMS_OSTU") || ObjectType.Equals("CT_WMS_OVDA"));
		}
	}
}
