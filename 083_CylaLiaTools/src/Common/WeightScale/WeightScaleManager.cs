/*
 * Matches a scanned barcode against the weight-scale definitions. On a match it records that
 * device's ID and name as the selected scale through the shared WeightScaleSettings instance,
 * which saves them to configuration. One shared instance is created lazily and wraps a desktop
 * weight-scale service. That service supplies the device list unless the caller passes its own,
 * and RefreshManager swaps in a new instance.
 */
using CylaLia.Gateway.Plugin.Interfaces.Models.Weight;
using CylaLia.Tools.Common.WeightScale;
using CylaLia.Tools.Desktop.WeightScale;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Tools.Common.WeightScale
{

    
    public class WeightScaleManager
    {
        private static WeightScaleManager _manager { get; set; }

        public static WeightScaleManager Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new WeightScaleManager();
                }
                return _manager;
            }
        }

        public IWeightScaleService WeightScaleService { get; private set; }

        public WeightScaleManager()
        {
            WeightScaleService = new WeightScaleServiceDesktop();
        }

        private bool FindDevice(string scannerValue, List<WeightDefinition> listDevices)
        {
            // Takes the first device whose BarCode equals the scanned value, ignoring case. Later
            // devices with the same barcode are never selected.
            var device = listDevices.FirstOrDefault(prp => prp.BarCode.Equals(scannerValue, System.StringComparison.InvariantCultureIgnoreCase));
            if (device != null)
            {
                WeightScaleSettings.Manager.SetWeightScaleID(device.ID, device.Name);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool ScannerAction(string scannerValue)
        {
            return FindDevice(scannerValue, WeightScaleService.GetDevices());
        }

        public bool ScannerAction(string scannerValue, List<WeightDefinition> listDevices)
        {
            return FindDevice(scannerValue, listDevices);
        }

        public void RefreshManager()
        {
            // Replaces only the shared instance; callers that still hold this object keep using
            // its old service.
            _manager = new WeightScaleManager();
        }

        public void Disconnect()
        {
            // A disconnect is attempted only when scale use is enabled in the settings and the
            // service reports that it is connected.
            if (WeightScaleSettings.Manager.WeightScaleEnabled && WeightScaleService.Connected)
            {
                WeightScaleService.Disconnect();
            }
        }
    }
}
