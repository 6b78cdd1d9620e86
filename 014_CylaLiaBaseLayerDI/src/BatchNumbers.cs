/*
 * Declares a collection of batch lines with no item accessor. SetCurrentLine picks a line and Add
 * appends one. The batch fields sit on the collection itself, and all of them are settable except
 * UserFields.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
    public interface BatchNumbers : System.IDisposable, IBaseSap
    {
		int Count { get; }

	    void SetCurrentLine(int LineNum);
        
        void Add();

		string BatchNumber { get; set; }
        
        string ManufacturerSerialNumber { get; set; }
        
        string InternalSerialNumber { get; set; }
        
        System.DateTime ExpiryDate { get; set; }
        
        System.DateTime ManufacturingDate { get; set; }
        
        System.DateTime AddmisionDate { get; set; }
        
        string Location { get; set; }
        
        string Notes { get; set; }
        
        double Quantity { get; set; }
        
        int BaseLineNumber { get; set; }

	    UserFields UserFields { get; }
    	
	    int TrackingNote { get; set; }
    	
	    int TrackingNoteLine { get; set; }
    }
}
