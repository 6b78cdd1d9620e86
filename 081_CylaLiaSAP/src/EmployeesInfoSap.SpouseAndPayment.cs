/*
 * Exposes the spouse, external number, birth place, payment method and savings payment details of
 * the wrapped SAP employee object. The string properties read and write the SAP values directly,
 * and the payment method is converted between the SAP enum and the base-layer enum in each
 * direction. The savings payment details are wrapped on first access, cached, and registered in
 * the shared disposables list.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class EmployeesInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeesInfo
    {
        public string SpouseFirstName { get => employeesinfo.SpouseFirstName; set => employeesinfo.SpouseFirstName = value; }

        public string SpouseSurname { get => employeesinfo.SpouseSurname; set => employeesinfo.SpouseSurname = value; }

        public string ExternalEmployeeNumber { get => employeesinfo.ExternalEmployeeNumber; set => employeesinfo.ExternalEmployeeNumber = value; }

        public string BirthPlace { get => employeesinfo.BirthPlace; set => employeesinfo.BirthPlace = value; }

        /// <summary>
        /// Both directions go through ConvertEnum, so each SAP payment method value needs a
        /// matching member in the base-layer enum.
        /// </summary>
        public CylaLia.BaseLayer.DI.EmployeePaymentMethodEnum PaymentMethod { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.EmployeePaymentMethodEnum>(employeesinfo.PaymentMethod); set => employeesinfo.PaymentMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EmployeePaymentMethodEnum>(value); }
        public CylaLia.BaseLayer.DI.EmployeeSavingsPaymentInfo SavingsPaymentInfo
        {
            get
            {
                // The wrapper is built once; later reads return the cached instance.
                if (savingspaymentinfo == null)
                {
                    savingspaymentinfo = Wrapper.Wrapper.GetWrapper(employeesinfo.SavingsPaymentInfo, this);
                    // The descriptor stores the wrapper, a delegate that re-reads the live SAP
                    // sub-object, and the property name.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = this.savingspaymentinfo,
                        GetOriginSAPValueMethod = () => { return employeesinfo.SavingsPaymentInfo; },
                        NameProperty = "SavingsPaymentInfo"
                    });
                }
                return savingspaymentinfo;
            }
        }
    }
}
