/*
 * Moves files between a local folder and the server through SendReceive: RetrieveFile downloads a
 * named file into FolderPath, and SendFile uploads a local file under the same name. Both report
 * failure through Message with the exception text.
 */
using mileNo.Droid.SaveService;
using System;
using System.IO;
using Xamarin.Forms;

[assembly: Dependency(typeof(mileNo.Droid.SaveRetrieve))]
namespace mileNo.Droid
{
    public class SaveRetrieve
    {
        /// <summary>
        /// There is no return value, so callers test Message: it is empty after a completed write
        /// and holds the error text otherwise.
        /// </summary>
        public void RetrieveFile(string FileName, string FolderPath, out string Message)
        {
            try
            {
                Message = string.Empty;

                string Path = System.IO.Path.Combine(FolderPath, FileName);

                // Opens the target first, creating it when missing; a file already there keeps its
                // contents until the download has succeeded.
                File.Open(Path, FileMode.OpenOrCreate).Close();

                SendReceive SendReceive = new SendReceive();

                Byte[] FileContents = new byte[SendReceive.GetFileLength(FileName)];

                FileContents = SendReceive.GetFile(FileName);

                File.WriteAllBytes(Path, FileContents);
            }
            catch (Exception ex)
            {
                Message = "Error retrieving file: '" + ex.Message + "'";
            }
        }

        public bool SendFile(string FileName, string FolderPath, out string Message)
        {
            bool Success;

            try
            {
                Message = string.Empty;

                using (var SourceStream = new FileStream(Path.Combine(FolderPath, FileName), FileMode.Open, FileAccess.Read))
                {
                    // The whole file is read into one buffer sized by its length cast to int and
                    // sent with SaveFile; Success becomes true only when SaveFile returns without
                    // throwing.
                    int Length = (int)SourceStream.Length;

                    Byte[] buffer = new Byte[Length];

                    SourceStream.Read(buffer, 0, Length);

                    SendReceive SendReceive = new SendReceive();

                    SendReceive.SaveFile(buffer, FileName);
                }

                Success = true;
            }
            catch (Exception ex)
            {
                Success = false;
                Message = "Error saving file: '" + ex.Message + "'";
            }

            return Success;
        }
    }
}
