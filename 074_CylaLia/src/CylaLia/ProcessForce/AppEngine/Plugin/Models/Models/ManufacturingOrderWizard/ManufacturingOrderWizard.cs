/*
 * Models a manufacturing order wizard header keyed by the string Code. It holds status, readiness
 * flag, last error, version, a read-only U_CurrentGuid, and contained lists of sources, orders and
 * relations. Clone copies the header shallowly, so those lists are shared with the original.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;





namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard
{
    public class ManufacturingOrderWizard : AppEngineUdo, ICloneable
    {

        /// <summary>
        /// Code is the key, but unlike the U_LineNum keys of the child rows, it is a writable
        /// string with no ReadOnlyAttribute.
        /// </summary>
        [Key]

        public string Code { get; set; }


        public string Name { get; set; }


        public MORWizardStatus? U_Status { get; set; }


        public int? U_UserSign2 { get; set; }


        public YesNoType? U_IntGenReady { get; set; }


        public string U_LastErrorMsg { get; set; }


        public YesNoType? U_LinkSOToAllMORs { get; set; }


        public string U_Version { get; set; }

		[ReadOnly(true)]

		public string U_CurrentGuid { get; set; } 


		[ContainedAttribute]

		public List<ManufacturingOrderWizardSources> Sources { get; set; }


		[ContainedAttribute]

		public List<ManufacturingOrderWizardOrders> Orders { get; set; }


		[ContainedAttribute]

		public List<ManufacturingOrderWizardOrdersRelations> Relations { get; set; } 

		#region IClonable

		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}

		public ManufacturingOrderWizard Clone()
		{
			return (ManufacturingOrderWizard)this.MemberwiseClone();
		}
		#endregion


	}
}
