/*
 * Exposes the connection settings and state of a wrapped SAPbobsCOM company object. Almost every
 * property reads or writes straight through to the company field, so each one needs that object to
 * be present. Token is the exception: it lives in the class's own connectionKey field.
 * _OnConnectionFailed saves the last error code and description into fields, then releases the COM
 * object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using Newtonsoft.Json;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    internal partial class CompanySap : BaseCOMBridge, CylaLia.BaseLayer.DI.Company, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        internal void _OnConnectionFailed()
        {
            // The error code and description are read before the release because they come from
            // the COM object itself and are gone once it is freed.
            _LastErrorCode = company.GetLastErrorCode();
            _lastErrorDescription = company.GetLastErrorDescription();
            Common.Memory.ReleaseCOMObject(company);
            // After this, company is null, so the pass-through properties below cannot be used
            // until the field holds an object again.
            company = null;
        }

        /// <summary>
        /// Unlike the other properties, Token does not touch company, so it keeps its value after
        /// _OnConnectionFailed.
        /// </summary>
        public string Token
        {
            get
            {
                return connectionKey;
            }
            set
            {
                connectionKey = value;
            }
        }

        public string Server
        {
            get
            {
                return company.Server;
            }
            set
            {
                company.Server = value;
            }
        }

        public string CompanyDB
        {
            get
            {
                return company.CompanyDB;
            }
            set
            {
                company.CompanyDB = value;
            }
        }

        public int UserSignature
        {
            get
            {
                return company.UserSignature;
            }
        }

        public string CompanyName
        {
            get
            {
                return company.CompanyName;
            }
        }

        public string WordDocsPath
        {
            get
            {
                return company.WordDocsPath;
            }
        }

        public string BitMapPath
        {
            get
            {
                return company.BitMapPath;
            }
        }

        public string ExcelDocsPath
        {
            get
            {
                return company.ExcelDocsPath;
            }
        }

        public string UserName
        {
            get
            {
                return company.UserName;
            }
            set
            {
                company.UserName = value;
            }
        }

        public string Password
        {
            get
            {
                return company.Password;
            }
            // Excluding this setter from the PostSharp Log aspect keeps the assigned password out
            // of that aspect's logging.
            [Log(AttributeExclude = true)]
            set
            {
                company.Password = value;
            }
        }

        /// <summary>
        /// Connected reads the live COM object, so it relies on company being non-null.
        /// </summary>
        public bool Connected
        {
            get
            {
                return company.Connected;
            }
        }

        public string AttachMentPath
        {
            get
            {
                return company.AttachMentPath;
            }
        }
    }
}
