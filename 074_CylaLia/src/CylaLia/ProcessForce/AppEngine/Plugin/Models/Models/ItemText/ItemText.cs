using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemText
{
    /// <summary>
    /// UDO Item Text
    /// </summary>
    public class ItemText : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        #region Public

        #region Properties

        /// <summary>
        /// Code
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [ReadOnly(true)]
        public string Name { get; set; }

        /// <summary>
        /// DocEntry
        /// </summary>
        [ReadOnly(true)]
        public int DocEntry { get; set; }

        /// <summary>
        /// Object
        /// </summary>
        [ReadOnly(true)]
        public string Object { get; set; }

        /// <summary>
        /// Log Instance
        /// </summary>
        [ReadOnly(true)]
        public int LogInst { get; set; }

        /// <summary>
        /// User Sign
        /// </summary>
        [ReadOnly(true)]
        public int UserSign { get; set; }


        /// <summary>
        /// Txt Code
        /// </summary>
        [Required]
        public string U_TxtCode { get; set; }
        
        /// <summary>
        /// UTxt Name
        /// </summary>
        public string U_TxtName { get; set; }

        /// <summary>
        /// Prod Orders
        /// </summary>
        public string U_ProdOrders { get; set; }

        /// <summary>
        ///  Grp Code
        /// </summary>
        public string U_GrpCode { get; set; }

        /// <summary>
        /// Ship Doc
        /// </summary>
        public string U_ShipDoc { get; set; }

        /// <summary>
        /// PickLists 
        /// </summary>
        public string U_PickLists { get; set; }

        /// <summary>
        /// MSDS
        /// </summary>
        public string U_MSDS { get; set; }

        /// <summary>
        /// PurOrders 
        /// </summary>
        public string U_PurOrders { get; set; }

        /// <summary>
        /// Returns
        /// </summary>
        public string U_Returns { get; set; }

        /// <summary>
        /// Others
        /// </summary>
        public string U_Other { get; set; }

        /// <summary>
        /// Remarks
        /// </summary>
        public string U_Remarks { get; set; }

        /// <summary>
        /// Implement IClone interface
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            // Shallow copy; every field is a string or an int, so the copy is independent.
            // U_TxtCode, marked Required, keeps its value on the copy.
            return (ItemText)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public ItemText Clone()
        {
            // Code, the key, is copied as well, so the copy names the same stored text until Code
            // is changed.
            return (ItemText)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
