using System.IO;
using System.Xml.Serialization;
using CylaLia.Base;
using CylaLia.WebAPI.Model.BO;
using Xunit;

namespace CylaLia.WMS.Server.Tests
{
    /// <summary>The controllers' business object read from its file (BaseController.GetBusinessObject).</summary>
    public class BusinessObjectFileTests
    {
        [Fact]
        public void ChildKeyThatNoChildHasGivesNoBusinessObject()
        {
            var bo = new BusinessObject();
            bo.Header.Add(new PropertyInfo { Name = "Code" });
            bo.Childs.Add(new SubBusinessObject { Name = "Lines" });
            string file = Path.GetTempFileName();
            try
            {
                using (var writer = File.CreateText(file))
                    new XmlSerializer(typeof(BusinessObject)).Serialize(writer, bo);

                Assert.Null(new BaseController().GetBusinessObject(file, null, "Batches"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
