/*
 * One attachment row of a test protocol, holding a path, a full path, a file name and a date,
 * keyed by U_LineNum inside the protocol's Attachments list. Its own Code, Object and LogInst
 * fields are marked ReadOnly only as metadata. Clone copies every field one level deep.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol
{


    public class TestProtocolAttachments : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_Path { get; set; }

        public string U_FullPath { get; set; }

        public string U_FileName { get; set; }

        public DateTime? U_AttDate { get; set; }

        [ReadOnly(true)]
        [Key]
        public Int32 U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (TestProtocolAttachments)MemberwiseClone();
        }

        public TestProtocolAttachments Clone()
        {
            return (TestProtocolAttachments)MemberwiseClone();
        }
    }
}
