/*
 * Static helpers show Windows Forms open, save and folder dialogs and return the chosen path as a
 * string. Each full version builds a dialog wrapper object, runs its show method on a new thread,
 * blocks until that thread ends, then reads the path property the wrapper holds. The shorter
 * overloads supply an all-files filter and the user's Personal folder, then delegate to the full
 * versions.
 */
using System;
using System.Windows.Forms;

namespace CylaLia.Core.UI.FileDialogs
{
    public class FileDialog
    {
        public static string ShowSaveFileDialog(string filter, string initialDirectory, string filename)
        {
            string str;
            string str1;
            try
            {
                str = "";
                SaveFileDialogClass saveFileDialogClass = new SaveFileDialogClass()
                {
                    Filter = filter,
                    InitialDirectory = initialDirectory,
                    FileName = filename
                };
                // The dialog runs on its own thread because Windows Forms common dialogs need a
                // single-threaded apartment, and the apartment state must be set before Start.
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(saveFileDialogClass.GetFileName));
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                try
                {
                    thread.Start();
                    // This spins until the new thread reports alive. Sleep then adds a fixed
                    // one-second pause before Join blocks until the dialog's method returns.
                    while (!thread.IsAlive)
                    {
                    }
                    System.Threading.Thread.Sleep(1000);
                    thread.Join();
                    // FileName is read only after Join, so the worker thread has finished with the
                    // wrapper by then.
                    str = saveFileDialogClass.FileName;
                }
                catch
                {
                }
                // If Start, Sleep or Join threw, the exception is swallowed, str keeps its initial
                // "" and that value is returned.
                string filename1 = str;
                str1 = filename1;
            }
            catch (Exception exception)
            {
                // A bare throw rethrows with the original stack trace, so this catch changes
                // nothing for the caller.
                throw;
            }
            return str1;
        }

        public static string ShowFileDialog(string filter, string initialDirectory)
        {
            string str;
            string str1;
            try
            {
                str = "";
                FileDialogClass fileDialogClass = new FileDialogClass()
                {
                    Filter = filter,
                    InitialDirectory = initialDirectory
                };
                // This uses the same threading pattern as the save dialog.
                // FileDialogClass.GetFileName clears FileName on any result but OK, so a cancelled
                // pick returns an empty string.
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(fileDialogClass.GetFileName));
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                try
                {
                    thread.Start();
                    while (!thread.IsAlive)
                    {
                    }
                    System.Threading.Thread.Sleep(1000);
                    thread.Join();
                    str = fileDialogClass.FileName;
                }
                catch (Exception exception)
                {
                }
                string filename = str;
                str1 = filename;
            }
            catch (Exception exception1)
            {
                throw;
            }
            return str1;
        }

        public static string ShowSaveFileDialog(string filename)
        {
            string str;
            try
            {
                // The default start folder comes from SpecialFolder.Personal, the user's Documents
                // folder.
                str = ShowSaveFileDialog("All files (*.*)|*.*", Environment.GetFolderPath(Environment.SpecialFolder.Personal), filename);
            }
            catch (Exception exception)
            {
                throw;
            }
            return str;
        }

        public static string ShowFileDialog()
        {
            string str;
            try
            {
                // This is the open-dialog counterpart of the save overload above, with the same
                // filter and start folder.
                str = ShowFileDialog("All files (*.*)|*.*", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            }
            catch (Exception exception)
            {
                throw;
            }
            return str;
        }

        public static string ShowFolderBrowser()
        {
            string str;
            string str1;
            try
            {
                str = "";
                FolderDialogClass folderDialogClass = new FolderDialogClass();
                // The folder picker follows the same STA-thread, wait and join sequence, but calls
                // GetSelectedPath and reads SelectedPath afterwards.
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(folderDialogClass.GetSelectedPath));
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                try
                {
                    thread.Start();
                    while (!thread.IsAlive)
                    {
                    }
                    System.Threading.Thread.Sleep(1000);
                    thread.Join();
                    str = folderDialogClass.SelectedPath;
                }
                catch (Exception exception)
                {
                }
                string selectedPath = str;
                str1 = selectedPath;
            }
            catch (Exception exception1)
            {
                throw;
            }
            return str1;
        }
    }
}
