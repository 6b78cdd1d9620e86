/*
 * Moves User Defined Object (UDO) data between this bean and the DI API general service registered
 * under UDOCode. Each service-calling method gets a company service from the connection stored
 * under Token, then a general service and a params interface, and releases these COM objects in a
 * finally block once done. Records are keyed by DocEntry for document-type UDOs and by Code
 * otherwise. The loaded record goes into SAPdata ahead of Update or Add, and Dispose releases the
 * COM fields the bean still holds.
 */
using CylaLia.Core2.DI;
using CylaLia.Core2.Connection;

namespace CylaLia.Core2.Beans
{
    using System;
    using CylaLia.BaseLayer.DI;

    public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
    {
        /// <summary>
        /// Reads the key of the last added record from addeddataParams: an empty string when it is
        /// null, DocEntry as an int for document UDOs, otherwise the Code property as the service
        /// returns it.
        /// </summary>
        public Object GetLastObjectCodeInternal()
        {
            try
            {
                if (addeddataParams == null)
                {
                    return string.Empty;
                }

                if (this.DocumentType == UDOTypes.Document)
                {
                    dynamic DocEntry = addeddataParams.GetProperty("DocEntry");
                    // The property comes back as a dynamic value, so Convert.ToInt32 turns it into
                    // an int; a DocEntry of 15 is returned as a boxed 15.
                    int result = Convert.ToInt32(DocEntry);
                    return result;
                }

                return addeddataParams.GetProperty("Code");
            }
            finally
            {
                // Runs on every exit path, including the empty-string return, so the params object
                // is released once the key has been read.
                DI.Tools.Memory.ReleaseComObject(this.addeddataParams);
            }
        }
        /// <summary>
        /// Fetches the record whose key is Key into SAPdata and then returns the result of Update;
        /// the service objects are released after Update has run.
        /// </summary>
        public int UpdateFormDI(Object Key)
        {
            CompanyService CS = ConnectionHolder.GetCompany(this.Token).GetCompanyService();
            var GS = CS.GetGeneralService(UDOCode);
            GeneralDataParams Param = GS.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
            try
            {
                if (this.DocumentType == UDOTypes.Document)
                {
                    Param.SetProperty("DocEntry", Key);
                }
                else
                {
                    Param.SetProperty("Code", Key);
                }
                SAPdata = GS.GetByParams(Param);


                return Update();
            }
            finally
            {
                DI.Tools.Memory.ReleaseComObject(Param);
                DI.Tools.Memory.ReleaseComObject(GS);
                DI.Tools.Memory.ReleaseComObject(CS);
            }

        }
        /// <summary>
        /// Does the same lookup as UpdateFormDI but finishes with Add, and its finally block also
        /// releases SAPdata once Add returns.
        /// </summary>
        public int AddFormDI(Object Key)
        {
            CompanyService CS = ConnectionHolder.GetCompany(this.Token).GetCompanyService();
            var GS = CS.GetGeneralService(UDOCode);

            GeneralDataParams Param = GS.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
            try
            {
                if (this.DocumentType == UDOTypes.Document)
                {
                    Param.SetProperty("DocEntry", Key);
                }
                else
                {
                    Param.SetProperty("Code", Key);
                }
                SAPdata = GS.GetByParams(Param);


                return Add();
            }
            finally
            {
                DI.Tools.Memory.ReleaseComObject(Param);
                DI.Tools.Memory.ReleaseComObject(GS);
                DI.Tools.Memory.ReleaseComObject(CS);
                DI.Tools.Memory.ReleaseComObject(this.SAPdata);
            }
        }

        /// <summary>
        /// Replaces SAPdata with a new, empty general data interface from the service without
        /// fetching any record, and always returns 0.
        /// </summary>
        public int RefreshDataInterface()
        {
            CompanyService CS = ConnectionHolder.GetCompany(this.Token).GetCompanyService();
            var GS = CS.GetGeneralService(UDOCode);
            GeneralDataParams Param = GS.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
            try
            {
                SAPdata = (GeneralData)GS.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
                return 0;
            }
            finally
            {
                DI.Tools.Memory.ReleaseComObject(Param);
                DI.Tools.Memory.ReleaseComObject(GS);
                DI.Tools.Memory.ReleaseComObject(CS);
            }
        }


        /// <summary>
        /// Releases each of SAPdata, SAPParams and addeddataParams that is not null; the null
        /// checks let Dispose run when any of them was never set.
        /// </summary>
        public void Dispose()
        {

            if (this.SAPdata != null)
            {
                DI.Tools.Memory.ReleaseComObject(this.SAPdata);
            }

            if (this.SAPParams != null)
            {
                DI.Tools.Memory.ReleaseComObject(this.SAPParams);
            }
            if (this.addeddataParams != null)
            {
                DI.Tools.Memory.ReleaseComObject(this.addeddataParams);
            }


        }
    }


}
