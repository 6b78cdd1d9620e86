/*
 * Declares ProcessOperation, a class with no fields, properties or methods.
 */
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;

namespace CylaLia.WMS.API.Services
{
    public class ProcessOperation
    {
    }
}
