    /*
     * Vertical alignment top (0), bottom (1) or centralized (2).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoVerticalAlignmentEnum
        {
            rlvaTop = 0,
            rlvaBottom = 1,
            rlvaCentralized = 2,
        }
    }
