/*
 * Binds the QualityControlTest2 model and its interface to the generic ProcessForceController base
 * with an int key and the DocEntry key field.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class QualityControlTest2Controller : ProcessForceController<QualityControlTest2, IQualityControlTest2, int>
    {
        protected override string TableName => "@CT_PF_OQCT";
        protected override string KeyName => "DocEntry";
        /// <summary>
        /// The object type is QualityControlTest, without the 2 of the class name.
        /// </summary>
        protected override string ObjectType => "QualityControlTest";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
