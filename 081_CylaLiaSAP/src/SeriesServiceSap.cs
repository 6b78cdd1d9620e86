/*
 * Exposes the COM series service through the CylaLia DI interface by passing each call on to a
 * held SAPbobsCOM.SeriesService. Each method takes its argument's OriginalSapObject, calls the COM
 * method of the same name, then calls the base Execute with the COM service and the method name.
 * Methods that return objects wrap the COM result with Wrapper.GetWrapper, passing this as owner.
 * They also add a DisposeDecriptor to the inherited disposables list, holding the wrapper, a
 * lambda that repeats the COM call and the method name. The COM object comes from the constructor
 * or SetOriginalSapObject and is released in DisposeImp, after which no method may be called.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;
    using System;
    using DocumentChangeMenuName = CylaLia.BaseLayer.DI.DocumentChangeMenuName;
    using Series = CylaLia.BaseLayer.DI.Series;
    using SeriesCollection = CylaLia.BaseLayer.DI.SeriesCollection;

    /// <summary>
    /// The attribute names SAPbobsCOM.SeriesService as the COM type this class is declared against.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.SeriesService))]
    internal class SeriesServiceSap : SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.SeriesService, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The only state the methods read; every method uses it, so it must be non-null from
        /// construction until DisposeImp.
        /// </summary>
        private SAPbobsCOM.SeriesService seriesservice;

        /// <summary>
        /// Shares the backing field with seriesservice; the private setter lets DisposeImp clear
        /// it, and it is what each method hands to Execute.
        /// </summary>
        public SAPbobsCOM.SeriesService OriginalSapObject { get => seriesservice; private set => seriesservice = value; }

        /// <summary>
        /// Stored and returned by Token only; nothing else in this class reads it.
        /// </summary>
        private string token;

        /// <summary>
        /// There is no null check: a null argument is stored, and the first method call then throws
        /// NullReferenceException.
        /// </summary>
        public SeriesServiceSap(SAPbobsCOM.SeriesService __seriesservice)
        {
            seriesservice = __seriesservice;
        }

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
        /// The local enum value is converted to SAPbobsCOM.SeriesServiceDataInterfaces before the
        /// COM call. Unlike the typed getters below, the result is wrapped with no dispose
        /// descriptor and no Execute call.
        /// </summary>
        public System.Object GetDataInterface(CylaLia.BaseLayer.DI.SeriesServiceDataInterfaces enumMSDI)
        {
            return (Wrapper.Wrapper.GetWrapper(seriesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SeriesServiceDataInterfaces>(enumMSDI)), this));
        }

        /// <summary>
        /// Same path as GetDataInterface, but the COM service builds the data object from the named
        /// XML file; nothing here checks the path before the call.
        /// </summary>
        public System.Object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return (Wrapper.Wrapper.GetWrapper(seriesservice.GetDataInterfaceFromXMLFile(bstrFileName), this));
        }

        public System.Object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return (Wrapper.Wrapper.GetWrapper(seriesservice.GetDataInterfaceFromXMLString(bstrXMLString), this));
        }

        public CylaLia.BaseLayer.DI.SeriesParams AddSeries(CylaLia.BaseLayer.DI.Series pISeries)
        {
            // The argument must be a SeriesSap. For any other type, as yields null and reading
            // OriginalSapObject throws NullReferenceException before any COM call. Every method
            // below keeps this rule with its own matching Sap type.
            SAPbobsCOM.Series _piseries = ((pISeries as SeriesSap).OriginalSapObject as SAPbobsCOM.Series);

            // Being dynamic, the wrapper is converted to the SeriesParams interface only at run
            // time, so a wrapper that does not implement it throws at the return, after the
            // descriptor is added and Execute has run.
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SeriesParams>(seriesservice.AddSeries(_piseries), this);

            // The lambda captures _piseries and calls seriesservice.AddSeries again when invoked;
            // NameMethod labels the entry.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod =
                () =>
                {
                    return seriesservice.AddSeries(_piseries);
                },
                NameMethod = @"AddSeries"
            });

            // Reached only when the COM call returned; if AddSeries throws, no descriptor is added
            // and Execute is skipped.
            Execute(OriginalSapObject, "AddSeries");

            return wrapper;
        }

        public void RemoveSeries(CylaLia.BaseLayer.DI.SeriesParams pISeriesParam)
        {
            SAPbobsCOM.SeriesParams p = ((pISeriesParam as SeriesParamsSap).OriginalSapObject as SAPbobsCOM.SeriesParams);

            // Void methods register no descriptor: they call COM, then Execute, and keep no
            // result.
            seriesservice.RemoveSeries(p);

            Execute(OriginalSapObject, "RemoveSeries");
        }

        public void AttachSeriesToDocument(CylaLia.BaseLayer.DI.DocumentSeriesParams pIDocumentSeriesParams)
        {
            SAPbobsCOM.DocumentSeriesParams p = ((pIDocumentSeriesParams as DocumentSeriesParamsSap).OriginalSapObject as SAPbobsCOM.DocumentSeriesParams);

            // The parameters object is passed as is, so whatever series and document it names is
            // the caller's choice; the same holds for Unattach and the SetDefault methods.
            seriesservice.AttachSeriesToDocument(p);

            Execute(OriginalSapObject, "AttachSeriesToDocument");
        }

        public void UnattachSeriesFromDocument(CylaLia.BaseLayer.DI.DocumentSeriesParams pIDocumentSeriesParams)
        {
            SAPbobsCOM.DocumentSeriesParams p = ((pIDocumentSeriesParams as DocumentSeriesParamsSap).OriginalSapObject as SAPbobsCOM.DocumentSeriesParams);

            seriesservice.UnattachSeriesFromDocument(p);

            Execute(OriginalSapObject, "UnattachSeriesFromDocument");
        }

        public void SetDefaultSeriesForAllUsers(CylaLia.BaseLayer.DI.DocumentSeriesParams pIDocumentSeriesParams)
        {
            SAPbobsCOM.DocumentSeriesParams p = ((pIDocumentSeriesParams as DocumentSeriesParamsSap).OriginalSapObject as SAPbobsCOM.DocumentSeriesParams);

            // Runs before Execute, so a COM error here skips Execute as well.
            seriesservice.SetDefaultSeriesForAllUsers(p);

            Execute(OriginalSapObject, "SetDefaultSeriesForAllUsers");
        }

        public void SetDefaultSeriesForCurrentUser(CylaLia.BaseLayer.DI.DocumentSeriesParams pIDocumentSeriesParams)
        {
            SAPbobsCOM.DocumentSeriesParams p = ((pIDocumentSeriesParams as DocumentSeriesParamsSap).OriginalSapObject as SAPbobsCOM.DocumentSeriesParams);

            seriesservice.SetDefaultSeriesForCurrentUser(p);

            Execute(OriginalSapObject, "SetDefaultSeriesForCurrentUser");
        }

        public void SetDefaultSeriesForUser(CylaLia.BaseLayer.DI.DocumentSeriesUserParams pIDocumentSeriesUserParams)
        {
            SAPbobsCOM.DocumentSeriesUserParams p = ((pIDocumentSeriesUserParams as DocumentSeriesUserParamsSap).OriginalSapObject as SAPbobsCOM.DocumentSeriesUserParams);

            // Takes DocumentSeriesUserParams rather than DocumentSeriesParams, so the argument
            // must be a DocumentSeriesUserParamsSap.
            seriesservice.SetDefaultSeriesForUser(p);

            Execute(OriginalSapObject, "SetDefaultSeriesForUser");
        }

        public void UpdateSeries(CylaLia.BaseLayer.DI.Series pISeries)
        {
            SAPbobsCOM.Series p = ((pISeries as SeriesSap).OriginalSapObject as SAPbobsCOM.Series);

            seriesservice.UpdateSeries(p);

            Execute(OriginalSapObject, "UpdateSeries");
        }

        public CylaLia.BaseLayer.DI.Series GetDefaultSeries(CylaLia.BaseLayer.DI.DocumentTypeParams pIDocumentTypeParams)
        {
            SAPbobsCOM.DocumentTypeParams _pidocumenttypeparams = ((pIDocumentTypeParams as DocumentTypeParamsSap).OriginalSapObject as SAPbobsCOM.DocumentTypeParams);

            // The lambda captures the same unwrapped DocumentTypeParams object, so calling it
            // later asks for the default series using that object as it stands at that moment.
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Series>(seriesservice.GetDefaultSeries(_pidocumenttypeparams), this);

            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod =
                () =>
                {
                    return seriesservice.GetDefaultSeries(_pidocumenttypeparams);
                },
                NameMethod = @"GetDefaultSeries"
            });

            Execute(OriginalSapObject, "GetDefaultSeries");

            return wrapper;
        }

        public CylaLia.BaseLayer.DI.SeriesCollection GetDocumentSeries(CylaLia.BaseLayer.DI.DocumentTypeParams pIDocumentTypeParams)
        {
            SAPbobsCOM.DocumentTypeParams _pidocumenttypeparams = ((pIDocumentTypeParams as DocumentTypeParamsSap).OriginalSapObject as SAPbobsCOM.DocumentTypeParams);

            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SeriesCollection>(seriesservice.GetDocumentSeries(_pidocumenttypeparams), this);

            // Every call adds a new entry, so calling GetDocumentSeries three times leaves three
            // descriptors in disposables, each holding its own collection wrapper.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod =
                () =>
                {
                    return seriesservice.GetDocumentSeries(_pidocumenttypeparams);
                },
                NameMethod = @"GetDocumentSeries"
            });

            Execute(OriginalSapObject, "GetDocumentSeries");

            return wrapper;
        }

        public CylaLia.BaseLayer.DI.Series GetSeries(CylaLia.BaseLayer.DI.SeriesParams pSeriesParams)
        {
            SAPbobsCOM.SeriesParams _pseriesparams = ((pSeriesParams as SeriesParamsSap).OriginalSapObject as SAPbobsCOM.SeriesParams);

            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Series>(seriesservice.GetSeries(_pseriesparams), this);

            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod =
                () =>
                {
                    return seriesservice.GetSeries(_pseriesparams);
                },
                NameMethod = @"GetSeries"
            });

            Execute(OriginalSapObject, "GetSeries");

            return wrapper;
        }

        public CylaLia.BaseLayer.DI.DocumentChangeMenuName GetDocumentChangedMenuName(CylaLia.BaseLayer.DI.DocumentTypeParams pIDocumentTypeParams)
        {
            SAPbobsCOM.DocumentTypeParams _pidocumenttypeparams = ((pIDocumentTypeParams as DocumentTypeParamsSap).OriginalSapObject as SAPbobsCOM.DocumentTypeParams);

            // Returns a wrapper around the COM menu-name object for the given document type,
            // registered in disposables like the other getters.
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DocumentChangeMenuName>(seriesservice.GetDocumentChangedMenuName(_pidocumenttypeparams), this);

            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod =
                () =>
                {
                    return seriesservice.GetDocumentChangedMenuName(_pidocumenttypeparams);
                },
                NameMethod = @"GetDocumentChangedMenuName"
            });

            Execute(OriginalSapObject, "GetDocumentChangedMenuName");

            return wrapper;
        }

        public void ChangeDocumentMenuName(CylaLia.BaseLayer.DI.DocumentChangeMenuName pIDocumentChangeMenuName)
        {
            SAPbobsCOM.DocumentChangeMenuName p = ((pIDocumentChangeMenuName as DocumentChangeMenuNameSap).OriginalSapObject as SAPbobsCOM.DocumentChangeMenuName);

            // Passes the unwrapped menu-name object straight to COM; nothing here reads or checks
            // its contents.
            seriesservice.ChangeDocumentMenuName(p);

            Execute(OriginalSapObject, "ChangeDocumentMenuName");
        }

        public CylaLia.BaseLayer.DI.ElectronicSeries GetElectronicSeries(CylaLia.BaseLayer.DI.ElectronicSeriesParams pElectronicSeriesParams)
        {
            SAPbobsCOM.ElectronicSeriesParams _pelectronicseriesparams = ((pElectronicSeriesParams as ElectronicSeriesParamsSap).OriginalSapObject as SAPbobsCOM.ElectronicSeriesParams);

            // Same wrap, register and Execute sequence as GetSeries, keyed by
            // ElectronicSeriesParams instead of SeriesParams.
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ElectronicSeries>(seriesservice.GetElectronicSeries(_pelectronicseriesparams), this);

            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod =
                () =>
                {
                    return seriesservice.GetElectronicSeries(_pelectronicseriesparams);
                },
                NameMethod = @"GetElectronicSeries"
            });

            Execute(OriginalSapObject, "GetElectronicSeries");

            return wrapper;
        }

        public CylaLia.BaseLayer.DI.ElectronicSeriesParams AddElectronicSeries(CylaLia.BaseLayer.DI.ElectronicSeries pIElectronicSeries)
        {
            SAPbobsCOM.ElectronicSeries _pielectronicseries = ((pIElectronicSeries as ElectronicSeriesSap).OriginalSapObject as SAPbobsCOM.ElectronicSeries);

            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ElectronicSeriesParams>(seriesservice.AddElectronicSeries(_pielectronicseries), this);

            // As in AddSeries, the lambda captures _pielectronicseries and would call
            // AddElectronicSeries again if it were invoked.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod =
                () =>
                {
                    return seriesservice.AddElectronicSeries(_pielectronicseries);
                },
                NameMethod = @"AddElectronicSeries"
            });

            Execute(OriginalSapObject, "AddElectronicSeries");

            return wrapper;
        }

        public void RemoveElectronicSeries(CylaLia.BaseLayer.DI.ElectronicSeriesParams pIElectronicSeriesParam)
        {
            SAPbobsCOM.ElectronicSeriesParams p = ((pIElectronicSeriesParam as ElectronicSeriesParamsSap).OriginalSapObject as SAPbobsCOM.ElectronicSeriesParams);

            seriesservice.RemoveElectronicSeries(p);

            Execute(OriginalSapObject, "RemoveElectronicSeries");
        }

        public void UpdateElectronicSeries(CylaLia.BaseLayer.DI.ElectronicSeries pIElectronicSeries)
        {
            SAPbobsCOM.ElectronicSeries p = ((pIElectronicSeries as ElectronicSeriesSap).OriginalSapObject as SAPbobsCOM.ElectronicSeries);

            // The argument must be an ElectronicSeriesSap, the same type AddElectronicSeries
            // takes.
            seriesservice.UpdateElectronicSeries(p);

            Execute(OriginalSapObject, "UpdateElectronicSeries");
        }

        public CylaLia.BaseLayer.DI.ElectronicSeriesParams GetDefaultElectronicSeries(CylaLia.BaseLayer.DI.SeriesParams pISeriesParams)
        {
            SAPbobsCOM.SeriesParams _piseriesparams = ((pISeriesParams as SeriesParamsSap).OriginalSapObject as SAPbobsCOM.SeriesParams);

            // Maps a SeriesParams to an ElectronicSeriesParams wrapper; the captured
            // _piseriesparams is reused by the registered lambda.
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ElectronicSeriesParams>(seriesservice.GetDefaultElectronicSeries(_piseriesparams), this);

            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod =
                () =>
                {
                    return seriesservice.GetDefaultElectronicSeries(_piseriesparams);
                },
                NameMethod = @"GetDefaultElectronicSeries"
            });

            Execute(OriginalSapObject, "GetDefaultElectronicSeries");

            return wrapper;
        }

        public void SetDefaultElectronicSeries(CylaLia.BaseLayer.DI.DefaultElectronicSeriesParams pIDefaultElectronicSeriesParams)
        {
            SAPbobsCOM.DefaultElectronicSeriesParams p = ((pIDefaultElectronicSeriesParams as DefaultElectronicSeriesParamsSap).OriginalSapObject as SAPbobsCOM.DefaultElectronicSeriesParams);

            // Takes a DefaultElectronicSeriesParamsSap, a type separate from the
            // ElectronicSeriesParams returned by GetDefaultElectronicSeries.
            seriesservice.SetDefaultElectronicSeries(p);

            Execute(OriginalSapObject, "SetDefaultElectronicSeries");
        }

        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared, so calls after this throw
            // NullReferenceException instead of reaching a released object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            // Returns the raw COM object typed as object; it is null after DisposeImp.
            return (seriesservice);
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The explicit cast throws InvalidCastException for any other type and leaves the
            // field unchanged, while null is stored. Lambdas already in disposables read
            // seriesservice when they run, so swapping the object changes what they call too.
            seriesservice = ((SAPbobsCOM.SeriesService)(newObject));
        }
    }
}
