/*
 * Wraps a SAP Business One DI API UserObjectMD_FindColumns COM object and forwards each column
 * property read and write straight to it. The two methods call the wrapped method first, then pass
 * the wrapped object and the method name to the inherited Execute. DisposeImp releases the COM
 * object and clears the field.
 */
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(UserObjectMD_FindColumns))]
    class UserObjectMD_FindColumnsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.UserObjectMD_FindColumns
    {		
		private UserObjectMD_FindColumns userobjectmd_findcolumns;
		public UserObjectMD_FindColumns OriginalSapObject
        {
		 get {
			 return userobjectmd_findcolumns;
            }
		 private set {
			 userobjectmd_findcolumns = value;
            }
        }

		public UserObjectMD_FindColumnsSap(UserObjectMD_FindColumns __userobjectmd_findcolumns)
		{
			userobjectmd_findcolumns =  __userobjectmd_findcolumns;
		}
    
		/// <summary>
		/// Token is kept only in this wrapper and is never passed to the wrapped object.
		/// </summary>
		private string token;

		public string Token
        {
		 get {            
			 return token;
            }            
		 set {
			 token = value;
            }
        }

		public int ColumnNumber
        {
		 get {            
			 return userobjectmd_findcolumns.ColumnNumber;
            }            
        }

		public string ColumnAlias
        {
		 get {            
			 return userobjectmd_findcolumns.ColumnAlias;
            }            
		 set {
			 userobjectmd_findcolumns.ColumnAlias=value;
			 
            }
        }

		public string ColumnDescription
        {
		 get {            
			 return userobjectmd_findcolumns.ColumnDescription;
            }            
		 set {
			 userobjectmd_findcolumns.ColumnDescription=value;
			 
            }
        }

		public int Count
        {
		 get {            
			 return userobjectmd_findcolumns.Count;
            }            
        }

		public string Code
        {
		 get {            
			 return userobjectmd_findcolumns.Code;
            }            
        }

		/// <summary>
		/// SetCurrentLine picks which line ColumnAlias and ColumnDescription then act on.
		/// </summary>
		public void SetCurrentLine( System.Int32 LineNum){
			userobjectmd_findcolumns.SetCurrentLine(LineNum);
			Execute(OriginalSapObject,"SetCurrentLine");
		}
		public void Add(){
			userobjectmd_findcolumns.Add();
			Execute(OriginalSapObject,"Add");
		}

		 public override void DisposeImp()
         {
			 // After the release, the private setter clears the field, so GetOriginalSapObject
			 // returns null from then on.
			 CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			 OriginalSapObject = null;
         }

		 public override object GetOriginalSapObject()
		 {
			 return userobjectmd_findcolumns;
		 }

		 public override void SetOriginalSapObject(object newObject)
		 {
			 // A non-null object of another type throws InvalidCastException before the
			 // assignment, so the old object stays.
			 userobjectmd_findcolumns = (UserObjectMD_FindColumns) newObject;
		 }

	}
}
