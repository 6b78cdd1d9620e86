/*
 * Holds one specification line of item ingredient data as plain properties, which
 * ItemIngredientDataSpecificationsSerializer copies to and from IItemIngredientDataSpecifications.
 */
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class ItemIngredientDataSpecifications : IHasUdfs
    {


        public System.String U_BPCode { get; set; }
        public System.String U_SpecNum { get; set; }
        public DateTime? U_SpecDate { get; set; }
        public System.String U_Status { get; set; }
        public DateTime? U_StatDate { get; set; }
        public System.String U_Attachment { get; set; }
        public System.String U_Remarks { get; set; }
        /// <summary>
        /// This property is not nullable, so a model whose line number was never set carries 0, and
        /// FillNewExtended writes that 0 into the child.
        /// </summary>
        public System.Int32 U_LineNum { get; set; }
        public DbDataSources.DataFieldUDFs Udfs { get; set; }



    }
}
