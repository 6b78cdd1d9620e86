/*
 * A BaseDBService that throws NotSupportedException for Update and Delete, and inherits Add, the
 * reads and the non-virtual column Update unchanged.
 */
using System;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Services.Connections;

namespace CylaLia.LabelPrinting.API.Services.DbServices
{
    public class WebApiService:BaseDBService
    {
        public override void Update<T>(T tr)
        {
            throw new NotSupportedException("Interface cannot use update commands.");
        }

        public override void Delete<T>(T tr)
        {
            throw new NotSupportedException("Interface cannot use delete commands.");
        }
    }
}
