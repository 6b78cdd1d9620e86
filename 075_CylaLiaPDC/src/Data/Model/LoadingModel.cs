/*
 * Plain holder for a processing flag and an error message starting empty.
 */
using System;

namespace CylaLia.PDC.Data.Model
{
    public class LoadingModel
    {
        public bool IsProcessing { get; set; }
        public string ErrorMessage { get; set; } = String.Empty;
    }
}
