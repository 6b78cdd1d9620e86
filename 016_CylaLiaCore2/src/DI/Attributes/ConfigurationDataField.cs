using System;

namespace CylaLia.Core2.DI.Attributes
{
	/// <summary>
	/// Attribute to add to a parameter in an ActionContract that is a configuration data field.
	/// </summary>
	public class ConfigurationDataField : System.Attribute
	{
		private string name = "";

		/// <summary>
		/// Specifies the name of the configuration data field.
		/// </summary>
		/// <param name="name">Name of the datafield.</param>
		[PostSharp.Patterns.Diagnostics.Log]
		public ConfigurationDataField(string name)
		{
			// Stored as given. A null argument replaces the empty default, so Name can return
			// null.
			this.name = name;
		}

		/// <summary>
		/// The name of the datafield.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
		}
	}
}
