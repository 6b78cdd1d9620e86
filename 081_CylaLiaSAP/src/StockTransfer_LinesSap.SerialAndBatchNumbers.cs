/*
 * Exposes one stock transfer line from the SAPbobsCOM COM object through wrapper interfaces.
 * Scalar properties read and write the underlying stocktransfer_lines object directly. The serial
 * number, batch number and user field collections are wrapped lazily on first read and cached.
 * Each cached wrapper is registered in disposables together with a delegate that reaches the raw
 * COM collection.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class StockTransfer_LinesSap : BaseCOMBridge, StockTransfer_Lines
    {
        public double Factor4
        {
            get
            {
                return stocktransfer_lines.Factor4;
            }
            // PostSharp logs each setter at "detailed" level, so writes are traced and reads are
            // not.
            [Log("detailed")]
            set
            {
                stocktransfer_lines.Factor4 = value;
            }
        }

        public SerialNumbers SerialNumbers
        {
            get
            {
                // Only the first read builds the wrapper; every later read returns the same cached
                // instance, so it is added to disposables just once.
                if (serialnumbers == null)
                {
                    serialnumbers = stocktransfer_lines.SerialNumbers.GetWrapper<SAPbobsCOM.SerialNumbers>(this);
                    // The lambda reads stocktransfer_lines.SerialNumbers each time it is invoked,
                    // so it returns the COM collection as it is at that moment rather than a
                    // captured copy.
                    disposables.Add(new DisposeDecriptor { BaseObject = serialnumbers, GetOriginSAPValueMethod = () => stocktransfer_lines.SerialNumbers, NameProperty = nameof(SerialNumbers) });
                }
                return serialnumbers;
            }
        }
        public BatchNumbers BatchNumbers
        {
            get
            {
                if (batchnumbers == null)
                {
                    batchnumbers = stocktransfer_lines.BatchNumbers.GetWrapper<SAPbobsCOM.BatchNumbers>(this);
                    // Same lazy registration as SerialNumbers, keyed by the BatchNumbers property
                    // name.
                    disposables.Add(new DisposeDecriptor { BaseObject = batchnumbers, GetOriginSAPValueMethod = () => stocktransfer_lines.BatchNumbers, NameProperty = nameof(BatchNumbers) });
                }
                return batchnumbers;
            }
        }
        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = stocktransfer_lines.UserFields.GetWrapper<SAPbobsCOM.UserFields>(this);
                    disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => stocktransfer_lines.UserFields, NameProperty = nameof(UserFields) });
                }
                return userfields;
            }
        }
        public string DistributionRule
        {
            get
            {
                return stocktransfer_lines.DistributionRule;
            }
            [Log("detailed")]
            set
            {
                stocktransfer_lines.DistributionRule = value;
            }
        }
        public BoYesNoEnum UseBaseUnits
        {
            get
            {
                // ConvertEnum maps the SAPbobsCOM enum to the wrapper's own BoYesNoEnum, and the
                // setter maps it back the other way.
                return stocktransfer_lines.UseBaseUnits.ConvertEnum<BoYesNoEnum>();
            }

            [Log("detailed")]
            set
            {
                stocktransfer_lines.UseBaseUnits = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();

            }
        }
        public string MeasureUnit
        {
            [Log("detailed")]
            set
            {
                stocktransfer_lines.MeasureUnit = value;

            }
            get
            {
                return stocktransfer_lines.MeasureUnit;

            }
        }
        public double UnitsOfMeasurment
        {
            get
            {
                return stocktransfer_lines.UnitsOfMeasurment;

            }
            [Log("detailed")]
            set
            {
                stocktransfer_lines.UnitsOfMeasurment = value;

            }
        }
    }
}
