/*
 * Holds fixed available minutes and a resource count, and reports minutes either as given or
 * scaled by the number of resources.
 */
namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public class Avalibility
    {
        public readonly int Availble;
        public readonly int NrOfResources;

        public Avalibility(int _avalible, int _nr_of_resources)
        {
            this.Availble = _avalible;
            this.NrOfResources = _nr_of_resources;
        }

        public double GetMinutes(bool considerNrOfResources)
        {
            if (considerNrOfResources == false)
            {
                return this.Availble;
            }
            else
            {
                // The cast happens before multiplying, so the product is computed in double and
                // cannot wrap like int; for example, 90 available with 3 resources gives 270.
                return (double)((decimal)this.Availble) * NrOfResources;
            }

        }
    }
}
