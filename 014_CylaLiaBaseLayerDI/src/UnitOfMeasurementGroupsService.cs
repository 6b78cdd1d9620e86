/*
 * Service for unit-of-measure groups. Add takes a full group and returns its key, and Get and
 * Delete take that key. Update takes the full group, and GetList returns keys only.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UnitOfMeasurementGroupsService : IDisposable, IBaseSap
    {
        UnitOfMeasurementGroupParams Add(UnitOfMeasurementGroup pIUnitOfMeasurementGroup);
        void Delete(UnitOfMeasurementGroupParams pIUnitOfMeasurementGroupParams);
        UnitOfMeasurementGroupParamsCollection GetList();
        /// <summary>
        /// Returns object, so the caller must cast the result to the interface named by the chosen
        /// enum member.
        /// </summary>
        object GetDataInterface(UnitOfMeasurementGroupsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        UnitOfMeasurementGroup Get(UnitOfMeasurementGroupParams pIUnitOfMeasurementGroupParams);
        void Update(UnitOfMeasurementGroup pIUnitOfMeasurementGroup);
    }
}
