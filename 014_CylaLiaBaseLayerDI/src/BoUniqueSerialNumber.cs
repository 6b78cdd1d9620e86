    /*
     * Which number is unique: none (0, the default), manufacturer serial, serial or lot.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoUniqueSerialNumber
        {
            usn_None = 0,
            usn_MfrSerialNumber = 1,
            usn_SerialNumber = 2,
            usn_LotNumber = 3,
        }
    }
