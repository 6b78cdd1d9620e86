/*
 * Exposes an employee record's currency, location and history data by delegating to the wrapped
 * SAPbobsCOM object held in employeesinfo. Plain string properties read and write straight through
 * to it. Each collection-like sub-object is wrapped lazily on first read, cached in its own field,
 * and registered in the shared disposables list with a descriptor that can fetch the sub-object
 * again from employeesinfo.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using DI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class EmployeesInfoSap : BaseCOMBridge, DI.EmployeesInfo
    {
        /// <summary>
        /// No caching here, so every get or set goes straight to the COM object.
        /// </summary>
        public string SalaryCurrency { get { return employeesinfo.SalaryCurrency; } set { employeesinfo.SalaryCurrency = value; } }
        public string EmployeeCostsCurrency { get { return employeesinfo.EmployeeCostsCurrency; } set { employeesinfo.EmployeeCostsCurrency = value; } }
        /// <summary>
        /// The first get wraps employeesinfo.ReviewsInfo with this as parent and caches it in
        /// reviewsinfo. While that field stays non-null, later gets return the same wrapper and add
        /// no second descriptor. The lambda reads employeesinfo.ReviewsInfo when it is invoked, not
        /// when it is created.
        /// </summary>
        public DI.EmployeeReviewsInfo ReviewsInfo { get { if (reviewsinfo == null) { reviewsinfo = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeReviewsInfo>(employeesinfo.ReviewsInfo, this); disposables.Add(new DisposeDecriptor() { BaseObject = reviewsinfo, GetOriginSAPValueMethod = () => { return employeesinfo.ReviewsInfo; }, NameProperty = "ReviewsInfo" }); }; return reviewsinfo; } }
        /// <summary>
        /// Same lazy pattern as ReviewsInfo; NameProperty must match the property name.
        /// </summary>
        public DI.EmployeeAbsenceInfo AbsenceInfo { get { if (absenceinfo == null) { absenceinfo = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeAbsenceInfo>(employeesinfo.AbsenceInfo, this); disposables.Add(new DisposeDecriptor() { BaseObject = absenceinfo, GetOriginSAPValueMethod = () => { return employeesinfo.AbsenceInfo; }, NameProperty = "AbsenceInfo" }); }; return absenceinfo; } }
        public DI.EmployeePrevEmpoymentInfo PreviousEmpoymentInfo { get { if (previousempoymentinfo == null) { previousempoymentinfo = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeePrevEmpoymentInfo>(employeesinfo.PreviousEmpoymentInfo, this); disposables.Add(new DisposeDecriptor() { BaseObject = previousempoymentinfo, GetOriginSAPValueMethod = () => { return employeesinfo.PreviousEmpoymentInfo; }, NameProperty = "PreviousEmpoymentInfo" }); }; return previousempoymentinfo; } }
        public DI.EmployeeEducationInfo EducationInfo { get { if (educationinfo == null) { educationinfo = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeEducationInfo>(employeesinfo.EducationInfo, this); disposables.Add(new DisposeDecriptor() { BaseObject = educationinfo, GetOriginSAPValueMethod = () => { return employeesinfo.EducationInfo; }, NameProperty = "EducationInfo" }); }; return educationinfo; } }
        /// <summary>
        /// A new sub-object property needs a backing field, a wrapper call and a descriptor in this
        /// same shape.
        /// </summary>
        public DI.EmployeeRolesInfo EmployeeRolesInfo { get { if (employeerolesinfo == null) { employeerolesinfo = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeRolesInfo>(employeesinfo.EmployeeRolesInfo, this); disposables.Add(new DisposeDecriptor() { BaseObject = employeerolesinfo, GetOriginSAPValueMethod = () => { return employeesinfo.EmployeeRolesInfo; }, NameProperty = "EmployeeRolesInfo" }); }; return employeerolesinfo; } }
        /// <summary>
        /// Pass-through like the currency properties.
        /// </summary>
        public string WorkBuildingFloorRoom { get { return employeesinfo.WorkBuildingFloorRoom; } set { employeesinfo.WorkBuildingFloorRoom = value; } }
        public string HomeBuildingFloorRoom { get { return employeesinfo.HomeBuildingFloorRoom; } set { employeesinfo.HomeBuildingFloorRoom = value; } }
    }
}
