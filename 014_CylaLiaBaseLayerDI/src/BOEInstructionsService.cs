/*
 * Service for BOE instructions: AddBOEInstruction takes a full record and returns its key object,
 * Update takes the full record, and Get and Delete take the key. GetBOEInstructionList returns
 * keys only, so full records come from Get one at a time.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOEInstructionsService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Returns an empty data object of the kind the enum value names, typed as object, for the
        /// caller to cast and fill.
        /// </summary>
        object GetDataInterface(BOEInstructionsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        BOEInstructionParams AddBOEInstruction(BOEInstruction pIBOEInstruction);
        void UpdateBOEInstruction(BOEInstruction pIBOEInstruction);
        void DeleteBOEInstruction(BOEInstructionParams pIBOEInstructionParams);
        BOEInstruction GetBOEInstruction(BOEInstructionParams pIBOEInstructionParams);
        BOEInstructionsParams GetBOEInstructionList();
    }

    public enum BOEInstructionsServiceDataInterfaces
    {
        boeisBOEInstructions = 0,
        boeisBOEInstruction = 1,
        boeisBOEInstructionsParams = 2,
        boeisBOEInstructionParams = 3,
    }
}
