/*
 * Pairs a file name with its contents as two strings, read and written through properties with no
 * checks.
 */
namespace CylaLia.Core.DI.Tools.Blob
{
    public class BlobData
    {
        private string fileName;
        private string fileData;

        /// <summary>
        /// Both fields start empty, so a default instance never returns null.
        /// </summary>
        public BlobData()
        {
            fileName = string.Empty;
            fileData = string.Empty;
        }
        /// <summary>
        /// Stores both arguments unchecked, so null passes straight through to the properties.
        /// </summary>
        public BlobData(string fileName, string fileData)
        {
            this.fileName = fileName;
            this.fileData = fileData;
        }

        public string FileName
        {
            get
            {
                return fileName;
            }

            set
            {
                fileName = value;
            }
        }

        public string FileData
        {
            get
            {
                return fileData;
            }

            set
            {
                fileData = value;
            }
        }
    }
}
