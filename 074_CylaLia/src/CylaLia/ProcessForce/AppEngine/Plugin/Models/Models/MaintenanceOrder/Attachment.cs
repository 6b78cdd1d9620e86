/*
 * Describes one attachment row of a maintenance order, keyed by U_LineNum, with path and file name
 * strings and an optional date.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;





namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder
{
    public class Attachment : AppEngineUdo, ICloneable
    {


        public string U_FullPath { get; set; }


        public string U_Path { get; set; }


        public string U_FileName { get; set; }


        public DateTime? U_AttDate { get; set; }


		[ReadOnly(true)]
		[Key]

		 
		public int U_LineNum { get; set; } 

		#region IClonable

		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}

		public Attachment Clone()
		{
			// The cast cannot fail, because MemberwiseClone returns an object of this instance's
			// runtime type. The copy is shallow, but the properties declared here are strings and
			// value types.
			return (Attachment)this.MemberwiseClone();
		}
		#endregion


	}
}
