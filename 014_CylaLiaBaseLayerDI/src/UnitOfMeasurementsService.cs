/*
 * Service for single units of measure. Add takes a full UnitOfMeasurement and returns its key, and
 * Get and Delete take that key. Update takes the full object, and GetList returns keys without
 * full data.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UnitOfMeasurementsService : IDisposable, IBaseSap
    {
        UnitOfMeasurementParams Add(UnitOfMeasurement pIUnitOfMeasurement);
        void Delete(UnitOfMeasurementParams pIUnitOfMeasurementParams);
        UnitOfMeasurementParamsCollection GetList();
        object GetDataInterface(UnitOfMeasurementsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        UnitOfMeasurement Get(UnitOfMeasurementParams pIUnitOfMeasurementParams);
        void Update(UnitOfMeasurement pIUnitOfMeasurement);
    }
}
