/*
 * Provides a UDOBean for manual binding whose children are CustomChildBean instances. LoadSchema
 * stores the UDO code, gets its representation through the token's provider, takes the table name
 * from it, then rebuilds the child dictionaries and calls Init. SetPredicate needs LoadSchema to
 * have created the named child first.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core2.Beans.Structures;
using CylaLia.Core2.Beans.InternalShema;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.Core2.Beans
{
    /// <summary>
    /// Class for custom use (Manual Binding)
    /// </summary>
    [Log]
    public class CustomBean:UDOBean,ICustomBean
    {

       #region IUDOBean Members
        public CustomBean()
        {

        }


        public  void SetPredicate(string ChildTableName,Predicate<IUDOChildBean> predicate)
        {
            // An unknown name throws; an entry that isn't a CustomChildBean makes the cast throw
            // InvalidCastException.
            if (Childs.ContainsKey(ChildTableName) )
                ((CustomChildBean)Childs[ChildTableName]).Predicate=predicate;
               
            else
                throw new Exception(String.Format("Collection with name {0} not  Found in Childs.", ChildTableName));
        }
        /// <summary>
        /// Loads Shema of UDO
        /// </summary>
        internal void LoadSchema(string UdoCode)
        {
            
                UDOCode = UdoCode;
                udoinformation = CylaLia.Core2.Beans.InternalShema.UDORepresentation.GetRepresentationProvider(Token).GetRepresentation(Token, UDOCode, this);
                TableName = udoinformation.UdoName;
                           
                // New dictionaries drop the children of any earlier load, and each child key maps
                // to itself in ChildDictionary.
                Childs = new Dictionary<string, ChildBeans>();
                ChildDictionary = new Dictionary<string, string>();
                foreach (KeyValuePair<string, UDOChildInfo> kvp in udoinformation.Childs)
                {
                   Childs.Add(kvp.Key, new CustomChildBean(true, this));
                   ChildDictionary.Add(kvp.Key, kvp.Key);
                }
                
                Init();
           
        }
        #endregion IUDOBean Members
    }
}
