/*
 * Models an item group record as a flat OData entity keyed by Code, with no contained lists. Every
 * property is a string or an int. The MemberwiseClone behind Clone therefore yields a copy that
 * shares nothing mutable with its source.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemGroup
{
    public class ItemGroup : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {

        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Name { get; set; }

        [ReadOnly(true)]
        public int DocEntry { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        [ReadOnly(true)]
        public int UserSign { get; set; }

        /// <summary>
        /// DataAnnotations validation rejects a null, empty or whitespace-only group code.
        /// </summary>
        [Required]
        public string U_GrpCode { get; set; }

        public string U_GrpName { get; set; }

        /// <summary>
        /// The usage columns here are strings, unlike the YesNoType? flags on
        /// ItemDetailsClassifications.
        /// </summary>
        public string U_ProdOrders { get; set; }

        public string U_GGrpCode { get; set; }

        public string U_ShipDoc { get; set; }

        public string U_PickLists { get; set; }

        public string U_MSDS { get; set; }

        public string U_PurOrders { get; set; }

        public string U_Returns { get; set; }

        public string U_Other { get; set; }

        public string U_Remarks { get; set; }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ItemGroup Clone()
        {
            return (ItemGroup)MemberwiseClone();
        }
    }
}
