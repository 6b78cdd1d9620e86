/*
 * Models a material list header keyed by a string Code, with name, description and class. Its
 * lines are held in a contained Items list of Item.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList
{
    public class MaterialList : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }
        public string Name { get; set; }
        public string U_Description { get; set; }
        public string U_Class { get; set; }

        /// <summary>
        /// Items is null until assigned.
        /// </summary>
        [Contained]
        public List<Item> Items { get; set; }
        object ICloneable.Clone()
        {
            return (MaterialList)this.MemberwiseClone();
        }

        /// <summary>
        /// The shallow copy shares the Items list with the original.
        /// </summary>
        public MaterialList Clone()
        {
            return (MaterialList)this.MemberwiseClone();
        }

    }
}
