/*
 * Holds one node of a settings tree as produced by IConfiguration.ToTree. A node has a key and
 * name, a default and a string value, secure and editable flags, a NodeType and its child nodes.
 */
using CylaLia.AppEngine.Base.Infrastructure.Tools;
using CylaLia.AppEngine.Base.Infrastructure.Utils.Extensions;
using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.Base.Infrastructure.Configuration
{
    public class SettingNode
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public object DefaultValue { get; set; }
        public string Value { get; set; }
        public bool Secure { get; set; }
        public string NewItemKey { get; set; }
        public bool Editable { get; set; }
        public NodeType Type { get; set; }
        public List<SettingNode> Nodes { get; set; }
    }
}
