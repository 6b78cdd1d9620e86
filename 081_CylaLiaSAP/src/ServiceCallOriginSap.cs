/*
 * Wraps one SAPbobsCOM ServiceCallOrigin COM object behind the
 * CylaLia.BaseLayer.DI.ServiceCallOrigin interface, forwarding property access and XML calls to
 * it. The object comes from the constructor or SetOriginalSapObject and is handed back by
 * GetOriginalSapObject, so inherited BaseCOMBridge code can reach it. DisposeImp releases it.
 */
using System;


using System.Dynamic;








using CylaLia.SAP.BaseCom;

using CylaLia.SAP.Common;


using CylaLia.SAP.Wrapper;

using CylaLia.BaseLayer;



using SAPbobsCOM;



namespace CylaLia.SAP

{
#pragma warning disable CS0109 // Das Member verbirgt vererbte Member; das Keyword "new" ist nicht erforderlich



    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallOrigin))]

    class ServiceCallOriginSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallOrigin

    {

		public SAPbobsCOM.ServiceCallOrigin OriginalSapObject { get; private set; }
		/// <summary>
		/// Kept only in this wrapper; it is never passed to the SAP object.
		/// </summary>
		private string token;


		public ServiceCallOriginSap(SAPbobsCOM.ServiceCallOrigin __servicecallorigin)

		{

		    OriginalSapObject = __servicecallorigin;

		}


		public string Token

		{

			get { return token; }

			set { token = value; }

		}


		public int OriginID

		{

			get

			{

			   return OriginalSapObject.OriginID;



			}



		}

		public string Name

		{

			get

			{

			   return OriginalSapObject.Name;



			}

			set

			{

			   OriginalSapObject.Name = value;



			}



		}

		public string Description

		{

			get

			{

			   return OriginalSapObject.Description;



			}

			set

			{

			   OriginalSapObject.Description = value;



			}



		}

		public void ToXMLFile(string bstrFileName)

		{

		   OriginalSapObject.ToXMLFile(bstrFileName);

		   // Runs after the direct SAP call, receiving the same object and the method name.
		   Execute(OriginalSapObject, "ToXMLFile");

		}

		public string ToXMLString()

		{

			return OriginalSapObject.ToXMLString();

		}

		public string GetXMLSchema()

		{

			return OriginalSapObject.GetXMLSchema();

		}

		public void FromXMLFile(string bstrFileName)

		{

		   OriginalSapObject.FromXMLFile(bstrFileName);

		   Execute(OriginalSapObject, "FromXMLFile");

		}

		public void FromXMLString(string bstrXML)

		{

		   OriginalSapObject.FromXMLString(bstrXML);

		   Execute(OriginalSapObject, "FromXMLString");

		}

		

		public override void DisposeImp()

		{
		    Common.Memory.ReleaseCOMObject(OriginalSapObject);
		    // After this, any forwarding member throws NullReferenceException, so the wrapper must
		    // not be used once disposed.
		    OriginalSapObject = null;
		}



        public override object GetOriginalSapObject()

        {

            return OriginalSapObject;

        }



        public override void SetOriginalSapObject(object newObject)

        {

            // The dynamic conversion is checked at run time, so an object that is not a
            // ServiceCallOrigin throws here.
            OriginalSapObject = (dynamic)newObject;

        }

    }

}
