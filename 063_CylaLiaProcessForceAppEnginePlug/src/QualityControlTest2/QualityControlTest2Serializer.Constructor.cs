/*
 * Declares the QualityControlTest2 model and IQualityControlTest2 pairing for the generic
 * ProcessForceUdoBeanSerializer base; this part of the partial class adds only a parameterless
 * constructor.
 */
using CylaLia.ProcessForce.API;
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityControlTest2
{
    public partial class QualityControlTest2Serializer : ProcessForceUdoBeanSerializer<Models.Models.QualityControlTest2.QualityControlTest2, IQualityControlTest2>
    {
        /// <summary>
        /// The empty body leaves all setup to the base class's parameterless constructor, which C#
        /// calls implicitly here.
        /// </summary>
        public QualityControlTest2Serializer()
        {
        }
    }
}
