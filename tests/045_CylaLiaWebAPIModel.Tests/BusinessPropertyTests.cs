using CylaLia.WebAPI.Model.BusinessItem;
using Xunit;

namespace CylaLia.WebAPI.Model.Tests
{
    public class BusinessPropertyTests
    {
        [Theory]
        [InlineData(PropertyDataType.BOInt)]
        [InlineData(PropertyDataType.BODouble)]
        [InlineData(PropertyDataType.BODate)]
        public void RequiredFieldWithoutValueIsReportedAsNotFilled(PropertyDataType type)
        {
            // With Required set and no Value, int, double and date properties count as neither
            // valid nor filled.
            var property = new BusinessProperty { Name = "Quantity", DataType = type, Required = true };

            Assert.False(property.IsValidValue());
            Assert.False(property.IsValue());
        }
    }
}
