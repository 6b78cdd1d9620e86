using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof(SAPbobsCOM.CheckLineParams))]
  internal class CheckLineParamsSap : BaseCOMBridge, CheckLineParams 
   {
      private SAPbobsCOM.CheckLineParams checklineparams;
      public SAPbobsCOM.CheckLineParams OriginalSapObject
      {
        get
        {
          return checklineparams;
        }
        private set
        {
          checklineparams = value;
        }
      }
      public CheckLineParamsSap( SAPbobsCOM.CheckLineParams __checklineparams)
      {
        checklineparams = __checklineparams;
      }
      string token;
      public string Token
      {
        get
        {
          return token;
        }
        set
        {
          token = value;
        }
      }

      /// <summary>
      /// Reads and writes go straight to the COM object, with no local copy.
      /// </summary>
      public int CheckKey
      {
        get
        {
          return checklineparams.CheckKey;
        }
        set
        {
          checklineparams.CheckKey = value;
        }
      }

      /// <summary>
      /// This method exports the CheckLineParams object properties to an XML file.
      /// </summary>
      /// <param name="bstrFileName">An XML File name.</param>
      public void ToXMLFile(string bstrFileName)
       {
       checklineparams.ToXMLFile( bstrFileName);
       // Runs the base error check after the export; without it a failed COM call could pass
       // silently, since the DI API reports some failures through the company's last error rather
       // than an exception.
       base.Execute(OriginalSapObject, "ToXMLFile");
       }

      /// <summary>
      /// This method exports the CheckLineParams object properties to a string.
      /// </summary>
      public string ToXMLString()
       {
       // No error check follows the string export and schema read, unlike the file and import
       // methods.
       return checklineparams.ToXMLString();
       }

      /// <summary>
      /// This method returns the CheckLineParams object schema.
      /// </summary>
      public string GetXMLSchema()
       {
       return checklineparams.GetXMLSchema();
       }

      /// <summary>
      /// This method imports the CheckLineParams object from an XML format file.
      /// </summary>
      /// <param name="bstrFileName">An XML File name.</param>
      public void FromXMLFile(string bstrFileName)
       {
       checklineparams.FromXMLFile( bstrFileName);
       // Import failures are checked the same way, after the call, so the object's state is only
       // trusted once Execute returns.
       base.Execute(OriginalSapObject, "FromXMLFile");
       }

      /// <summary>
      /// This method imports the CheckLineParams object from an XML formatted string.
      /// </summary>
      /// <param name="bstrXML">An XML formatted string.</param>
      public void FromXMLString(string bstrXML)
       {
       checklineparams.FromXMLString( bstrXML);
       base.Execute(OriginalSapObject, "FromXMLString");
       }

      public override void DisposeImp()
        {
        // Releases the wrapped COM object; after this the field is null, so any later property or
        // XML call would throw.
        Common.Memory.ReleaseCOMObject(OriginalSapObject);
        OriginalSapObject = null;
        }

      public override object GetOriginalSapObject()
        {
        return checklineparams;
        }

      public override void SetOriginalSapObject(object newObject)
        {
        // The dynamic cast converts at run time, so a non-matching object fails here rather than
        // at compile time.
        this.checklineparams = (dynamic)newObject;
        }
  }
}
