/*
 * Wraps an SAPbobsCOM BOEInstruction COM object behind the CylaLia DI BOEInstruction interface.
 * Property reads and writes go straight to the wrapped object, and the yes/no flag is converted
 * between the two enum types. Each XML method that loads into the object or writes it to a file
 * calls Execute after the COM call. The base class reaches the wrapped object through
 * GetOriginalSapObject and SetOriginalSapObject, and DisposeImp releases it.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

#pragma warning disable 0109

namespace CylaLia.SAP
{
    using MethodImplAttribute = System.Runtime.CompilerServices.MethodImplAttribute;
    using MethodImplOptions = System.Runtime.CompilerServices.MethodImplOptions;
    using Wraps = CylaLia.SAP.Wrapper.WrapsAttribute;
    [Wraps(WrapperType = typeof(SAPbobsCOM.BOEInstruction))]
    class BOEInstructionSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.BOEInstruction
    {
        /// <summary>
        /// Every member reads or writes through this field, so once DisposeImp sets it to null any
        /// further property or method call throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.BOEInstruction boeinstruction;
        /// <summary>
        /// Held only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;
        public SAPbobsCOM.BOEInstruction OriginalSapObject
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get => boeinstruction;
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private set => boeinstruction = value;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public BOEInstructionSap(SAPbobsCOM.BOEInstruction __boeinstruction)
        {
            // Stores the reference as given, with no null check.
            boeinstruction = __boeinstruction;
        }
        public string Token { [MethodImpl(MethodImplOptions.AggressiveInlining)] get => token; [MethodImpl(MethodImplOptions.AggressiveInlining)] set => token = value; }
        public int InstructionEntry {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                return boeinstruction.InstructionEntry;
            }
        }
        
        public string InstructionCode {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                return boeinstruction.InstructionCode;
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set
            {
                boeinstruction.InstructionCode = value;
            }
        }
        
        public string InstructionDesc {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                return boeinstruction.InstructionDesc;
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set
            {
                boeinstruction.InstructionDesc = value;
            }
        }
        
        public BoYesNoEnum IsCancelInstruction {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                // ConvertEnum maps the COM enum value to the CylaLia BoYesNoEnum; the setter below
                // maps in the other direction.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(boeinstruction.IsCancelInstruction);
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set
            {
                boeinstruction.IsCancelInstruction = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void ToXMLFile(string bstrFileName)
        {
            boeinstruction.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, with the wrapped object and the method
            // name; if ToXMLFile throws, Execute is skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string ToXMLString()
        {
            // Read-only XML methods such as this one and GetXMLSchema return the COM result
            // directly, without calling Execute.
            string returnValue = boeinstruction.ToXMLString();
            return returnValue;
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetXMLSchema()
        {
            string returnValue = boeinstruction.GetXMLSchema();
            return returnValue;
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void FromXMLFile(string bstrFileName)
        {
            boeinstruction.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void FromXMLString(string bstrXML)
        {
            boeinstruction.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM reference is released first and the field cleared afterwards, through the
            // property's private setter.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        
        public override object GetOriginalSapObject()
        {
            return boeinstruction;
        }
        
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so passing an object that is not
            // a BOEInstruction fails at this assignment rather than at compile time.
            boeinstruction = (dynamic)newObject;
        }
    }
}
#pragma warning restore 0109
