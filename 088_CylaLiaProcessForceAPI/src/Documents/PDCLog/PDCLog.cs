/*
 * Builds the Code for a new record from this object's table name and its Token.
 */
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.ProcessForce.API.Documents.PDCLog
{
    partial class PDCLog
    {
        private string GenerateCode()
        {

            CodeGenerator partGenerator = new CodeGenerator(TableName);
            return partGenerator.GenerateCode(this.Token);
        }
    }
}
