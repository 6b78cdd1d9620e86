/*
 * Web API endpoint that looks up an object code's table name through the extended metadata service
 * and returns that table's fields. It answers 400 for a blank code, and 404 when the code has no
 * table or the table has no fields.
 */
using System;
using System.Linq;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.PFI.Api.Services;

namespace CylaLia.AppEngine.PFI.Controllers.Api
{
    public class ExtendedMetadataInfoController : AppEngineSecureController
    {

        [HttpGet]
        [Route("GetAllFieldsForObjectCode/{ObjectCode}")]
        public IHttpActionResult GetAllFieldsForObjectCode(string ObjectCode)
        {
            if (string.IsNullOrWhiteSpace(ObjectCode)) return BadRequest("Parameter ObjectCode is required");
            if (this.GetService<IExtendedMetadataService>().TryGetTableNameForObject(ObjectCode, out string TableName))
            {
                // Removes one leading "@", so "@ABC" becomes "ABC" before the field lookup.
                TableName = TableName.Substring(0, 1).Equals("@") ? TableName.Substring(1) : TableName;
                var fields = this.GetService<IExtendedMetadataService>().GetAllFields(TableName);
                if (fields.Count() == 0)
                {
                    return NotFound();
                }

                return Ok(fields);
            }
            else
            {
                return NotFound();
            }

        }
    }
}
