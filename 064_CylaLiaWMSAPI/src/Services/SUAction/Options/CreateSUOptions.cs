/*
 * Options for NewSUAction: SSCC goes onto the new unit, UserFields fill matching U_ fields, and
 * IRGCodeGenerator names a missing IRG header.
 */
using CylaLia.Tools.Translations;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.Interfaces;
using CylaLia.WMS.API.DBTools;
using CylaLia.WMS.API.Tools;

namespace CylaLia.WMS.API.Services.SUAction.Options
{
    public class CreateSUOptions : ProcessOptions
    {
        public ICodeGenerator IRGCodeGenerator { get; set; }

        public string SSCC;
        public BusinessProperties UserFields;
    }
}
