/*
 * Declares the material list header, bound to CT_PF_MatList and table @CT_PF_OMLT, keyed by a
 * string Code, with items as its only child.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList
{
    [AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "MaterialList", ObjectCode = "CT_PF_MatList", TableName = "@CT_PF_OMLT")]
    public interface IMaterialList : IUDOBean
    {
        [AppEnginePropertyAttribute(IsMasterKey = true)]
        new String Code { get; set; }

        String Name { get; set; }
        String U_Description { get; set; }
        String U_Class { get; set; }

        #region UDChilds

        /// <summary>
        /// Iterate this value to walk the item rows.
        /// </summary>
        IItem Items { get; set; }

        #endregion UDChilds
    }
}
