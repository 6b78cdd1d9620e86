using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// These parameters compare LogInstance against LogInstance2 for the record named by Object and
    /// PrimaryKey. UDOObjectCode applies when the logged object is a user-defined object.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to set the parameters that are required in order to retrieve the differences between two version numbers of the change log
    public interface ShowDifferenceParams : IDisposable, IBaseSap
    {
        //Returns or sets the primary key of the object whose change log is retrieved.
        String PrimaryKey { get; set; }

        //Returns or sets the SAP Business One object from which the desired change log was created.
        BoChangeLogEnum Object { get; set; }

        //Returns or sets the second version number of the change log to compare.
        Int32 LogInstance2 { get; set; }

        //Returns or sets the version number of the change log.
        Int32 LogInstance { get; set; }

        //Returns or sets the UDO identifier of the UDOs whose objects are customized.
        String UDOObjectCode { get; set; }

        //Writes the current show difference paramters to an XML file.
        void ToXMLFile(String bstrFileName);

        //Returns a string that represents the current show difference parameters.
        String ToXMLString();

        //Retruns the schema of the current show difference parameters.
        String GetXMLSchema();

        //Fills in the show difference parameters object with an XML representation of this object from an XML file.
        void FromXMLFile(String bstrFileName);

        //Fills in the show difference parameters object with an XML representation of this object from an XML string.
        void FromXMLString(String bstrXML);
    }
}
