/*
 * Wraps an SAPbobsCOM.EmployeesInfo COM object behind the EmployeesInfo interface, passing scalar
 * properties straight through to the held COM object. The constructor stores that object, and
 * every property reads or writes through it. Child objects such as user fields and the data
 * browser are wrapped lazily on first access and cached in fields. Each of them is also registered
 * in disposables with a delegate that re-reads the matching COM property. A session token is held
 * separately and is only stored and returned.
 */
namespace CylaLia.SAP
{
    using System;
    using System.Runtime.CompilerServices;

    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;

    /// <summary>
    ///     Provide access to the EmployeesInfo object.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeesInfo))]
    internal partial class EmployeesInfoSap : BaseCOMBridge, EmployeesInfo, IDisposable, IBaseSap
    {
        /// <summary>
        /// The only link to the COM object, set by the constructor or by the private setter of
        /// OriginalSapObject.
        /// </summary>
        private SAPbobsCOM.EmployeesInfo employeesinfo;
        private string sessionToken;
        private UserFields userfields;
        private DataBrowser browser;
        private Attachments attachments;
        private EmployeeReviewsInfo reviewsinfo;
        private EmployeeAbsenceInfo absenceinfo;
        private EmployeePrevEmpoymentInfo previousempoymentinfo;
        private EmployeeEducationInfo educationinfo;
        private EmployeeRolesInfo employeerolesinfo;
        private EmployeeSavingsPaymentInfo savingspaymentinfo;
        private EmployeeBranchAssignment employeebranchassignment;

        /// <summary>
        ///     Gets a reference to the wrapped COM object.
        /// </summary>
        /// <value>
        ///     The <see cref="SAPbobsCOM.EmployeesInfo" /> wrapped by this CylaLia object.
        /// </value>
        public SAPbobsCOM.EmployeesInfo OriginalSapObject { get => employeesinfo; private set => employeesinfo = value; }

        public EmployeesInfoSap(SAPbobsCOM.EmployeesInfo __employeesinfo)
        {
            // A null argument is accepted here, and the first property that reads employeesinfo
            // then throws NullReferenceException.
            employeesinfo = __employeesinfo;
        }

        public string Token
        {
            get => sessionToken;
            set => sessionToken = value;
        }

        /// <summary>
        ///     Gets the user fields of this business object.
        /// </summary>
        /// <value>
        ///     The <see cref="UserFields" /> object representing the user fields collection of the business object.
        /// </value>
        public UserFields UserFields
        {
            get
            {
                // Only the first access builds and registers the wrapper; later calls return the
                // cached instance, so it is registered once per object.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(employeesinfo.UserFields, this);
                    // The descriptor holds the wrapper, the property name and a delegate that
                    // fetches the COM UserFields value again when invoked.
                    disposables.Add(
                        new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => employeesinfo.UserFields, NameProperty = "UserFields" }
                    );
                }

                return userfields;
            }
        }

        public DataBrowser Browser
        {
            get
            {
                // Same lazy build, cache and register steps as UserFields, applied to the Browser
                // property.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(employeesinfo.Browser, this);
                    disposables.Add(
                        new DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => employeesinfo.Browser, NameProperty = "Browser" }
                    );
                }

                return browser;
            }
        }

        public int EmployeeID
        {
            // Read-only here: the ID comes from the COM object and this wrapper offers no setter.
            get => employeesinfo.EmployeeID;
        }

        public string LastName
        {
            // Gets and sets go straight to the COM object with no caching, so reads reflect its
            // current state.
            get => employeesinfo.LastName;
            set => employeesinfo.LastName = value;
        }

        public string FirstName
        {
            get => employeesinfo.FirstName;
            set => employeesinfo.FirstName = value;
        }
    }
}
