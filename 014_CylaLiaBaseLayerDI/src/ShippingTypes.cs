using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Code is read-only and is assigned by Add. GetByKey returns false when lCode is not found.
    /// Add, Update and Remove return Int32 codes that callers must check. SaveXML takes the file
    /// name by ref, so the callee may rewrite the caller's variable.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to issue commands to a shipping types in SAP Business One.
    public interface ShippingTypes : IDisposable, IBaseSap
    {
        //Returns the data browser object of the current shipping types.
        DataBrowser Browser { get; }
        
        //Returns the user fields of the current shipping types.
        UserFields UserFields { get; }
        
        //Returns the code of the current shipping type.
        Int32 Code { get; }
        
        //Returns or sets the name the current shipping type.
        String Name { get; set; }
        
        //Returns or sets the web site for the current shipping type.
        String Website { get; set; }
        
        //Saves the content of a shipping types as an XML file with the specified file name.
        void SaveToFile(String bstrFileName);
        
        //Serializes the current shipping type to an XML file.
        void SaveXML(ref String pbstrFileName);
        
        //Returns the current shipping type as an XML string.
        String GetAsXML();
        
        //Sets a shipping type object by its code.
        Boolean GetByKey(Int32 lCode);
        
        //Adds a new shipping type to SAP Business One.
        Int32 Add();
        
        //Updates the current shipping type in SAP Business One.
        Int32 Update();
        
        //Removes the current shipping type from SAP Business One.
        Int32 Remove();
    }
}
