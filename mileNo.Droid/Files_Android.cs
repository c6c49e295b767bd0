/*
 * Keeps a local queue of order records and their files and uploads them. Order records are XML
 * files in a Send folder under the personal folder, named from their sorted order numbers and
 * type; signatures sit there too, while photos live in the app's external Pictures folder.
 * CreateXMLFile writes a record and ModifyXMLSignature fills in its delivery details. ProcessOrder
 * reads a record and sends its photos, signature and XML in that order through SendFile, deleting
 * each file once it is sent. The listing methods read the same folder to show what is still
 * waiting.
 */
using Android.Content;
using mileNo.Droid.SaveService;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Xamarin.Forms;

[assembly: Dependency(typeof(mileNo.Droid.Files_Android))]
namespace mileNo.Droid
{
    public class Files_Android : IFiles
    {
        public Files_Android()
        { }

        /// <summary>
        /// Every upload in this class passes through here, and message carries SaveRetrieve's text
        /// back to the caller.
        /// </summary>
        public bool SendFile(string fileName, string folderPath, out string message)
        {
            message = string.Empty;
            SaveRetrieve sr = new SaveRetrieve();
            return sr.SendFile(fileName, folderPath, out message);
        }
        public bool CreateXMLFile(List<Order> OrderData)
        {
            bool complete = false;

            // Numbers are sorted as strings, so "999" comes after "1000". ModifyXMLSignature sorts
            // the same way to rebuild the same name.
            List<string> OrderNums = OrderData.Select(i => i.OrderNum).OrderBy(x => x).ToList();
            string AllOrders = string.Join("-", OrderNums.ToArray());

            // First throws on an empty list before the try is entered. The first order's type
            // names the whole file, e.g. orders 2001 and 1999 of type Delivery give
            // "1999-2001_Delivery.xml".
            var FirstOrder = OrderData.First();
            string OrderType = FirstOrder.OrderType;
            string FileName = AllOrders + "_" + OrderType + ".xml";

            try
            {
                // The Send folder must exist before XmlWriter.Create runs; a record with the same
                // name is overwritten.
                CreateDirectories();
                var FilePath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Send"), FileName);

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.NewLineOnAttributes = true;
                settings.Indent = true;

                using (System.Xml.XmlWriter writer = XmlWriter.Create(FilePath, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("Orders");

                    foreach (var order in OrderData)
                    {
                        writer.WriteStartElement("Order");
                        writer.WriteElementString("DriverNum", order.DriverNum);
                        writer.WriteElementString("OrderNum", order.OrderNum);
                        writer.WriteElementString("OrderType", order.OrderType);
                        // Written in the current culture's format, which ReadOrderXML parses back
                        // with Convert.ToDateTime.
                        writer.WriteElementString("Date", order.Date.ToString());
                        writer.WriteElementString("Pictures", order.Pictures);
                        writer.WriteElementString("Reason", order.ReasonNoPhoto);
                        // ReadOrderXML, ModifyXMLSignature and the listing methods look up these
                        // element names, so renaming one breaks those reads; PickUp is always
                        // written empty.
                        writer.WriteStartElement("PickUp");
                        writer.WriteEndElement();
                        writer.WriteStartElement("Delivery");
                        writer.WriteElementString("Signature", order.Signature);
                        writer.WriteElementString("ReceivedBy", order.ReceivedBy);
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }

                complete = true;
            }
            catch (System.Exception)
            {
                // Any failure while writing yields false instead of an exception.
                complete = false;
            }
            return complete;
        }

        public void ModifyXMLSignature(List<string> OrderNums, string SignatureFileName, string ReceivedBy)
        {
            // The name is rebuilt with a fixed Delivery type, so only delivery records can be
            // changed; a missing file is logged and ignored.
            string FileName = String.Join("-", OrderNums.OrderBy(x => x).ToArray()) + "_Delivery.xml";
            string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Send");
            FilePath = Path.Combine(FilePath, FileName);

            try
            {
                XDocument doc = XDocument.Load(FilePath);

                foreach (XElement element in doc.Descendants("Order"))
                {
                    // Every order in the record gets the same signature file and receiver.
                    element.Element("Delivery").Element("Signature").Value = SignatureFileName;
                    element.Element("Delivery").Element("ReceivedBy").Value = ReceivedBy;
                }

                doc.Save(FilePath);
            }
            catch (System.Exception ex)
            {
                Android.Util.Log.Error("ModifyXMLSignature", ex.ToString());
            }
        }

        public void CreateDirectories()
        {
            try
            { 
                var DocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var folderPath = System.IO.Path.Combine(DocumentsPath, "Send");
                if (!Directory.Exists(folderPath)) { Directory.CreateDirectory(folderPath); }
            }
           catch (System.Exception ex)
           {
               string e = ex.Message;
           }                
        }

        public void DeleteFile(string FilePath)
        {
            try
            {
                // Failures such as a locked file are swallowed, and File.Delete does not treat a
                // missing file as an error.
                File.Delete(FilePath);
            }
            catch (System.Exception ex)
            {
                string e = ex.Message;
            }
        }

        public void CheckPictureExistsDelete(string FileName)
        {
            var picturesStorage = Android.OS.Environment.DirectoryPictures;
            // Photos are looked up in the app's external Pictures folder, the same place
            // SendPictures reads from.
            var directory = new Java.IO.File(Android.App.Application.Context.GetExternalFilesDir(picturesStorage), "");
            string FilePath = Path.Combine(directory.Path, FileName);
            if (File.Exists(FilePath)) { DeleteFile(FilePath); }

        }

        public void DeletePreviousXMLs(string OrderNum, string OrderType)
        {
            // Removes every queued record that lists this order with this type, including combined
            // records that also hold other orders. Directory.GetFiles throws when the Send folder
            // does not exist yet.
            string folderPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Send");

            //Get all files with same order number and order type
            foreach (var filepath in System.IO.Directory.GetFiles(folderPath, "*.xml").Where(x => IsOrderXML(x, OrderNum, OrderType)))
            {
                DeleteFile(filepath);
            }            
        }

        public bool CheckXMLExists(string OrderNum, string OrderType)
        {
            //Get files that contain the OrderNum so we know it exists and is awaiting to be sent
            bool Exists = false;
            string folderPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Send");

            // Matching relies on IsOrderXML and the file name only; file contents are never read.
            if (System.IO.Directory.GetFiles(folderPath, "*.xml").Where(x => IsOrderXML(x, OrderNum, OrderType)).Count() > 0)
            {
                Exists = true;
            }

            return Exists;
        }

        /// <summary>
        /// A record is named after its orders and type, e.g. "1002-1003_PickUp.xml" holds orders 1002
        /// and 1003; order 100 is not one of them.
        /// </summary>
        private bool IsOrderXML(string FilePath, string OrderNum, string OrderType)
        {
            // Extra underscores between the first and last parts are ignored. A name with no
            // underscore yields one part, used as both the order list and the type.
            string[] NameParts = Path.GetFileNameWithoutExtension(FilePath).Split('_');
            // The type must match exactly, including case, and an order number must equal a whole
            // dash-separated entry.
            return NameParts[NameParts.Length - 1] == OrderType && NameParts[0].Split('-').Contains(OrderNum);
        }

        public bool ProcessDriverDocuments(string filePaths, out string message)
        {
            // filePaths is a '|' separated list of names in the Pictures folder; success means
            // SendPictures left no message.
            SendPictures(filePaths, out message);
            if (string.IsNullOrEmpty(message)) { return true; }
            else { return false; }
        }

        public bool ProcessOrder(string FilePath, out string Message)
        {
            Message = string.Empty;
            string FileName = Path.GetFileName(FilePath);
            // The XML goes last and only after the photos and signature went through. A sent XML
            // is deleted from the queue, so sending it first would drop the record even if a photo
            // then failed.
            var FolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Send");

            //First Send Pictures if they exist
            var OrderDataCollection = ReadOrderXML(FilePath); //read the xml to get the order data
            // Only the first order's photos and signature are sent, so a combined record depends
            // on the first order carrying them.
            SendPictures(OrderDataCollection.First().Pictures, out Message);

            //If successful, send signature if it exists
            if (string.IsNullOrEmpty(Message)) { SendSignature(OrderDataCollection.First().Signature, out Message); }

            //Send XML for the order
            if (string.IsNullOrEmpty(Message)) { SendXML(FileName, FolderPath, FilePath, out Message); } else { return false; }

            //If we succeed then return true else false.
            if (string.IsNullOrEmpty(Message)) { return true; } else { return false; }
        }

        private void SendXML(string FileName, string FolderName, string FullPath, out string Message)
        {
            Message = string.Empty;
            // The local file is deleted only after a successful send, so a failed one stays for a
            // retry.
            if (SendFile(FileName, FolderName, out Message))
            {
                DeleteFile(FullPath);
            }
        }

        private void SendSignature(string Signature, out string message)
        {
            message = string.Empty;
            var FolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Send");
            var FileName = Signature;
            var FilePath = Path.Combine(FolderPath, FileName);

            // A signature missing from the Send folder is skipped and leaves the message empty, so
            // it never blocks the XML.
            if (File.Exists(FilePath))
            {
                if (SendFile(FileName, FolderPath, out message))
                {
                    DeleteFile(FilePath);
                }
            }
            
        }

        private void SendPictures(string FileNames, out string message)
        {
            message = string.Empty;
            var picturesStorage = Android.OS.Environment.DirectoryPictures;
            var directory = new Java.IO.File(Android.App.Application.Context.GetExternalFilesDir(picturesStorage), "");

            // Example: with "a.jpg|b.jpg", if a sends and b fails, a is deleted, b is kept and b's
            // message is returned. Names with no file behind them are skipped.
            string[] receivedFilenames = FileNames.Split('|');
            foreach (string receivedFilename in receivedFilenames)
            {
                string FullPathFile = Path.Combine(directory.Path, receivedFilename);
                if (File.Exists(FullPathFile))
                {
                    if (SendFile(receivedFilename, directory.Path, out message)) { DeleteFile(FullPathFile); }
                    else { return; }
                }
            }

            return;
        }

        private List<Order> ReadOrderXML(string FilePath)
        {
            List<Order> OrderDataCollection = new List<Order>();

            XDocument doc = XDocument.Load(FilePath);

            foreach (XElement order in doc.Descendants("Order"))
            {
                // The placeholder values are all overwritten below, and any missing element makes
                // Value throw an exception that ProcessOrder does not catch.
                Order o = new Order(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, DateTime.MinValue, string.Empty, string.Empty);
                o.DriverNum = order.Element("DriverNum").Value;
                o.OrderNum = order.Element("OrderNum").Value;
                o.OrderType = order.Element("OrderType").Value;
                o.Date = Convert.ToDateTime(order.Element("Date").Value);
                o.Pictures = order.Element("Pictures").Value;
                o.ReasonNoPhoto = order.Element("Reason").Value;
                o.Signature = order.Element("Delivery").Element("Signature").Value;
                o.ReceivedBy = order.Element("Delivery").Element("ReceivedBy").Value;
                OrderDataCollection.Add(o);
            }
            return OrderDataCollection;
        }

        public List<OrderFilePath> GetOrderXMLFiles()
        {
            List<OrderFilePath> OrderFilePaths = new List<OrderFilePath>();

            // Paths are sorted in reverse name order, not by time. Each entry joins the record's
            // order numbers with ", ".
            foreach (var FilePath in System.IO.Directory.GetFiles(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Send"), "*.xml").OrderByDescending(x => x))
            {
                string Orders = string.Empty;

                XDocument doc = XDocument.Load(FilePath);
                foreach (XElement element in doc.Descendants("Order"))
                {
                    if (string.IsNullOrEmpty(Orders)) { Orders = element.Element("OrderNum").Value; }
                    else { Orders = Orders + ", " + element.Element("OrderNum").Value; }
                }

                OrderFilePaths.Add(new OrderFilePath(Orders, FilePath));
            }

            return OrderFilePaths;
        }

        public List<string> OrdersNotProcessed()
        {
            List<string> Orders = new List<string>();
            foreach (var FilePath in System.IO.Directory.GetFiles(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Send"), "*.xml").OrderBy(x => x))
            {
                XDocument doc = XDocument.Load(FilePath);
                foreach (XElement element in doc.Descendants("Order"))
                {
                    // Each order adds one "Type Number" entry, and files are read in ascending
                    // name order.
                    Orders.Add(element.Element("OrderType").Value + " " + element.Element("OrderNum").Value);
                }
            }
            return Orders;
        }
    }
}
