/*
 * OData controller whose GetMetadata builds a new, empty EDM model on each call. Test is a minimal
 * entity with a single integer key, used only as the controller's type argument.
 */
using System.ComponentModel.DataAnnotations;
using System.Web.Http;
using Microsoft.AspNet.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using Microsoft.OData.Edm;

namespace CylaLia.AppEngine.PFI.Controllers.OData
{
    public class MetadataController : AppEngineODataSecureController<Test>
    {
        [HttpGet]
        public IEdmModel GetMetadata()
        {
            return new EdmModel();
        }
    }

    public class Test : AppEngineEntity
    {
        [Key]
        public int Dummy { get; set; }
    }
}
