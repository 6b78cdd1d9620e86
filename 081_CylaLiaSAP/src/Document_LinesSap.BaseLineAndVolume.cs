/*
 * Exposes the base-document references, volume, width and line count of a document line by reading
 * and writing straight through to the wrapped document_lines object. UserFields is the only member
 * that keeps state here: it is wrapped on first access, cached, and registered in disposables.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class Document_LinesSap : BaseCOMBridge, Document_Lines
    {
        public int BaseEntry
        {
            get
            {
                return document_lines.BaseEntry;
            }
            set
            {
                document_lines.BaseEntry = value;
            }
        }

        public int BaseLine
        {
            get
            {
                return document_lines.BaseLine;
            }
            set
            {
                document_lines.BaseLine = value;
            }
        }

        public double Volume
        {
            get
            {
                return document_lines.Volume;
            }
            set
            {
                document_lines.Volume = value;
            }
        }

        public int VolumeUnit
        {
            get
            {
                return document_lines.VolumeUnit;
            }
            set
            {
                document_lines.VolumeUnit = value;
            }
        }

        /// <summary>
        /// Read-only, so the count can only come from the underlying lines object.
        /// </summary>
        public int Count
        {
            get {
                return document_lines.Count;
            }
        }

        public UserFields UserFields
        {
            get
            {
                // The null check lets each later access reuse the cached wrapper; without it every
                // read would create another wrapper and add another descriptor to disposables.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(document_lines.UserFields, this);
                    // The lambda reads document_lines.UserFields when it is invoked, not when the
                    // wrapper is created.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return document_lines.UserFields; }, NameProperty = "UserFields" });
                }

                return userfields; 
            }
        }

        public double Width1
        {
            get
            {
                return document_lines.Width1;
            }
            set
            {
                document_lines.Width1 = value;
            }
        }
    }
}
