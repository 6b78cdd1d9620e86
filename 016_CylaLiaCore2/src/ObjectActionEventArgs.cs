/*
 * Event data that pairs an object type name with the action taken on it; both properties stay
 * settable after construction.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.Core2
{
	[Log]
	public class ObjectActionEventArgs : EventArgs
	{
		public string ObjectType { get; set; }

		public ActionType Action { get; set; }

		public ObjectActionEventArgs(string type, ActionType action)
		{
			this.ObjectType = type;
			this.Action = action;
		}
	}
}
