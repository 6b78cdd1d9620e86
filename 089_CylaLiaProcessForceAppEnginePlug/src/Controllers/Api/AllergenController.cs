/*
 * Exposes "@CT_PF_OALG" allergen records as a string-keyed REST resource through the generic base
 * controller.
 */
using System.Web;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Tools;
using Dto = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using BLL = CylaLia.ProcessForce.API.Documents.Ingredients;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class AllergenController : ProcessForceController<Dto.Ingredients.Allergen, BLL.IAllergen, string>
    {
        protected override string TableName { get; } = "@CT_PF_OALG";
        protected override string KeyName { get; } = "Code";
        protected override string ObjectType { get; } = "Allergen";
        /// <summary>
        /// Multiple makes the list endpoint load each key one at a time with GetByKey, stopping
        /// with NotFoundException at the first key that fails to load.
        /// </summary>
        protected override eUDOVersion UDOVersion { get; } = eUDOVersion.Multiple;
        public AllergenController()
        {
        }
    }
}
