/*
 * Declares an internal category record with the same members as IClass plus U_ClassCode; every
 * member, Code included, can be set.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.CommonMasterData.Category
{
    internal interface ICategory: IUDOBean
    {
        string Code { get; set; }

        string Name { get; set; }

        string U_Description { get; set; }

        string U_Entity { get; set; }

        string U_ClassCode { get; set; }

        string U_OutOfService { get; set; }
    }
}
