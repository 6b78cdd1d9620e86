    /*
     * Stock transfer direction, to technician (0) or from technician (1).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoStckTrnDir
        {
            bos_TransferToTechnician = 0,
            bos_TransferFromTechnician = 1,
        }
    }
