/*
 * A record keyed by a nullable integer Code, with an action identifier, a date and an integer
 * time. Both Clone methods return a shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ActionFacts
{
    public class ActionFact : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Because the key is nullable, a new instance starts with Code set to null.
        /// </summary>
        [Key]
        public int? Code { get; set; }

        public string U_ActionID { get; set; }

        public DateTime? U_Date { get; set; }

        public int? U_Time { get; set; }

        object ICloneable.Clone()
        {
            return (ActionFact)MemberwiseClone();
        }

        public ActionFact Clone()
        {
            return (ActionFact)MemberwiseClone();
        }
    }
}
