/*
 * Defines a to-do task entity with a string key, a creation date, a user name, a title and a done
 * flag.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.WMS.AppEngine.Plugin.Models.Todo;

namespace CylaLia.WMS.AppEngine.Plugin.Models.Todo
{
  public  partial class Task : AppEngineEntity
    {
        [Key]
        public string Id { get; set; }
        /// <summary>
        /// ReadOnly marks CreationDate and UserName as not editable through the model.
        /// </summary>
        [ReadOnly(true)]
        public DateTime CreationDate { get; set; }
        [ReadOnly(true)]
        public string UserName { get; set; }
        public string Title { get; set; }
        public bool IsDone { get; set; }
    }
}
