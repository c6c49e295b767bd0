/*
 * Saves a signature drawn on a SignaturePadView as a PNG in the Send folder under the Personal
 * folder, naming the file from the order type and order numbers. Files_Android.CreateDirectories
 * runs first, and SignatureToByteArray turns the pad's PNG stream into bytes.
 */
using System;
using System.IO;
using Acr.XamForms.SignaturePad;
using mileNo.Droid;

using Xamarin.Forms;

[assembly: Dependency(typeof(mileNo.Droid.Signature_Android))]
namespace mileNo.Droid
{
    class Signature_Android : ISignature
    {
        public string SaveSignature(string OrderType, string OrderNums, SignaturePadView Signature, out string Message)
        {
            string FileName = string.Empty;
            Message = string.Empty;

            try
            {
                Files_Android Files = new Files_Android();
                Files.CreateDirectories();

                byte[] TempSignatureBytes = SignatureToByteArray(Signature);

                string FolderPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Send");

                // OrderType "PickUp" with OrderNums "123" gives "PickUp_123_Signature.png". The
                // name is set before the write, so a failed write returns it alongside Message,
                // while an earlier failure returns an empty name.
                FileName = OrderType + "_" + OrderNums + "_Signature.png";

                File.WriteAllBytes(System.IO.Path.Combine(FolderPath, FileName), TempSignatureBytes);
            }
            catch(Exception ex)
            {
                Message = ex.Message;
            }

            return FileName;
        }
        
        public byte[] SignatureToByteArray(SignaturePadView signature)
        {
            using (Stream Stream = signature.GetImage(ImageFormatType.Png))
            {
                Stream.Position = 0;

                byte[] bytes = new byte[Stream.Length];

                int i = 0;

                // Read may return fewer bytes than asked, so the loop continues from offset i
                // until all Stream.Length bytes are in.
                while (i < Stream.Length)
                {
                    i += Stream.Read(bytes, i, (Convert.ToInt32(Stream.Length) - i));
                }

                return bytes;
            }
        }
    }
}
