/*
 * A CoreInfo that implements no object type, creates no object and reports database version 1.0
 * for any token.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2
{
	[Log]
	public class EmptyCoreInfo : CoreInfo
	{
		public EmptyCoreInfo() : base("Core2", "1.0", 1.0)
		{
		}

		public override object CreateObject(string Token, string ObjectType)
		{
			return null;
		}

		public override double GetCurrentDBVersion(string Token)
		{
			return 1.0;
		}

		public override bool ImplementObject(string ObjectType)
		{
			return false;
		}
	}
}
