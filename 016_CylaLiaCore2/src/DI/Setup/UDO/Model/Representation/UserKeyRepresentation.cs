/*
 * Plain data holders describing a key on a table, with its nested per-column entries.
 */
namespace CylaLia.Core2.DI.Setup.UDO.Model.Representation
{
    using System;
    using System.Collections.Generic;

	public class UserKeyRepresentation
	{
		public String TableName { get; set; }
		public Int32 KeyId { get; set; }
		public String KeyName { get; set; }
		public Boolean UniqueKey { get; set; }
		public String Action { get; set; }

        public class KeyValues
		{
			public String TableName { get; set; }
			public Int32 KeyId { get; set; }
			public Int32 SubKeyId { get; set; }
			public String ColAlias { get; set; }
		}

		/// <summary>
		/// Starts empty, not null, so entries can be added without first assigning a list.
		/// </summary>
		public List<UserKeyRepresentation.KeyValues>Values { get; set; } = new List<KeyValues>();
	}
}
