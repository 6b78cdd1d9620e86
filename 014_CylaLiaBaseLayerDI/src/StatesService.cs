using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// GetDataInterface returns Object; cast it according to the StatesServiceDataInterfaces value
    /// passed. AddState returns the params keying the new state, and DeleteState and GetState take
    /// such params.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to access State objects in SAP Business One.
    public interface StatesService : IDisposable, IBaseSap
    {
	    //Returns a StateParams, StatesParams, or a State object.
        Object GetDataInterface(StatesServiceDataInterfaces enumMSDI);

        //Fills in the State objects with an XML representation of these objects from an XML file.
        Object GetDataInterfaceFromXMLFile(String bstrFileName);

        //Fills in the State objects with an XML representation of these objects from an XML string.
        Object GetDataInterfaceFromXMLString(String bstrXMLString);

        //Adds a new state object to the collection.
        StateParams AddState(State pIState);

        //Updates the current state in SAP Business One.
        void UpdateState(State pIState);

        //Deletes a state from SAP Business One.
        void DeleteState(StateParams pIStateParams);

        //Retrieves the details of a specific state.
        State GetState(StateParams pIStateParams);

        //Retrieves a list of states from SAP Business One.
        StatesParams GetStateList();
    }
}
