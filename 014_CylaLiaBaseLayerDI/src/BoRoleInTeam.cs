    /*
     * Team role, member (0, the default) or leader (1).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoRoleInTeam
        {
            borit_Member = 0,
            borit_Leader = 1,
        }
    }
