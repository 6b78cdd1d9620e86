#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The CheckLine object is the data interface that contains the multiple checks line items received within a single payment run.
    /// </summary>
    [SAP]
    public interface CheckLine : IDisposable, IBaseSap
    {
        //Sets or Gets the check key that represents the payment to which the check line items belong.
        int CheckKey { get; set; }
        //Check number.
        int CheckNumber { get; }
        //Gets bank code entered for the check.
        string Bank { get; }
        //Gets branch code entered for the check.
        string Branch { get; }
        //Represents whether the check is the cash check, a cash discount check, a check at gain, and so on.
        string CashCheck { get; }
        //Gets payment due's date of the check.
        System.DateTime CheckDate { get; }
        //Represents name of the partner on whose behalf the check is deposited.
        string Customer { get; }
        //Gets check's total sum.
        double CheckAmount { get; }
        //Defines whether or not the check has been  deposited.
        BoDepositCheckEnum Deposited { get; }
        //Defines whether or not the check was transferred to a third party.
        BoYesNoEnum Transferred { get; }
        //Gets account number where the check is sent to as per the payment run.
        string AccountNumber { get; }
        //Represents check currency.
        string CheckCurrency { get; }
        //Represents national identification number of the partner on whose behalf the check is deposited.
        string FiscalID { get; }
        //Represents the service provider of the check to be deposited.
        string OriginallyIssuedBy { get; }
        //Represents whether the the check is rejected by the bank.
        BoYesNoEnum RejectedByBank { get; }

        //Creates an XML file according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        void ToXMLFile(string bstrFileName);
        //Creates an XML string according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        string ToXMLString();
        //Returns the XSD data schema of the object.
        string GetXMLSchema();
        //Sets the object contents according to the XML file from which the data is loaded and according to the XSD data schema.
        void FromXMLFile(string bstrFileName);
        //Sets the object contents according to the XML string which contains the data and according to the XSD data schema.
        void FromXMLString(string bstrXML);
    }
}
