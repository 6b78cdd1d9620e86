/*
 * Maps a single word row of a test property on its own. ToModel copies the word code and the line
 * number. Update and FillNew write the word code only when it is non-null, call UDFsToUdo with
 * true, and leave the row's line number untouched. FillNewExtended also writes U_LineNum through
 * the string indexer, as the TestProperty serializer's FillNewExtended does for each row it
 * appends.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProperty;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProperty;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProperty
{
    public class TestPropertyWordsSerializer : ProcessForceUdoChildBeanSerializer<TestPropertyWords, ITestPropertyWords>
    {
 
        public override TestPropertyWords ToModel(ITestPropertyWords udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent; 
			var i = new TestPropertyWords();
            i.U_WordCode = udoChild.U_WordCode;
            i.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, i);
            return i;
        }

        public override ITestPropertyWords Update(ITestPropertyWords udoChild, TestPropertyWords model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_WordCode != null) udoChild.U_WordCode = model.U_WordCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override ITestPropertyWords FillNew(ITestPropertyWords udoChild, TestPropertyWords model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_WordCode != null) udoChild.U_WordCode = model.U_WordCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        protected override ITestPropertyWords FillNewExtended(ITestPropertyWords udoChild, TestPropertyWords model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // This is the only write path in this class that sets U_LineNum, and it assigns the
            // model's value without a null check.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_WordCode != null) udoChild.U_WordCode = model.U_WordCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

    }
}
