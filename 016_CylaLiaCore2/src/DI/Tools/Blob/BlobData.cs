/*
 * Pairs a file name with its data as two freely settable strings, carried together as one value.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Tools.Blob
{
    [Log]
    public class BlobData
    {
        private string fileName;
        private string fileData;
        
        /// <summary>
        /// Both fields start empty rather than null, so the getters return a string until a setter
        /// assigns otherwise.
        /// </summary>
        public BlobData()
        {
            fileName = string.Empty;
            fileData = string.Empty;
        }
        
        /// <summary>
        /// Stores the arguments as given, null included; no checks run here or in the setters.
        /// </summary>
        public BlobData(string fileName, string fileData)
        {
            this.fileName = fileName;
            this.fileData = fileData;
        }
        
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        
        public string FileData
        {
            get { return fileData; }
            set { fileData = value; }
        }
    }
}
