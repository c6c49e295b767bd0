// Stand-in for the dispatch server (see Program.cs): the SendReceive.asmx operations that the app calls,
// with the proxy's parameter names, doing the work on the data of Store.
using System.Data;
using System.ServiceModel;
using System.Xml.Linq;

namespace DriverService
{
    [ServiceContract(Namespace = "http://tempuri.org/")]
    public class SendReceive
    {
        private readonly Store _store;

        public SendReceive(Store store)
        {
            _store = store;
        }

        private T Call<T>(string operation, string arguments, Func<T> work)
        {
            lock (_store)
            {
                T result = work();
                _store.Save();
                Console.WriteLine(operation + "(" + arguments + ") -> " + result);
                return result;
            }
        }

        private static object Value(DateTime? date) => date.HasValue ? date.Value : DBNull.Value;

        private static DataTable Table(string name, IEnumerable<Order> orders, params (string Column, Type Type, Func<Order, object> Read)[] columns)
        {
            var table = new DataTable(name);
            foreach (var column in columns) { table.Columns.Add(column.Column, column.Type); }
            foreach (Order order in orders) { table.Rows.Add(columns.Select(c => c.Read(order) ?? DBNull.Value).ToArray()); }
            return table;
        }

        [OperationContract]
        public bool ValidateLogin(string DriverNum, string License, out int DriverID)
        {
            Driver driver = _store.Driver(DriverNum);
            bool valid = driver != null && driver.Password == License;
            DriverID = valid ? driver.DriverID : 0;
            return Call("ValidateLogin", DriverNum, () => valid);
        }

        [OperationContract]
        public DataTable GetDriverOrders(string DriverNum)
        {
            return Call("GetDriverOrders", DriverNum, () => Table("Orders", _store.Data.Orders.Where(o => o.DriverNum == DriverNum && o.DroppedOff == 0),
                ("ORDERNUM", typeof(string), o => o.OrderNum), ("REF", typeof(string), o => o.Ref), ("PIECES", typeof(double), o => o.Pieces),
                ("LBS", typeof(double), o => o.Lbs), ("Name", typeof(string), o => o.PickUp), ("Address", typeof(string), o => o.PAddr),
                ("CityStZip", typeof(string), o => o.PCityStZip), ("NOTE", typeof(string), o => o.Note), ("ServiceType", typeof(string), o => o.Service),
                ("DroppedOff", typeof(int), o => o.DroppedOff), ("PickedUp", typeof(int), o => o.PickedUp), ("ReadyDateTime", typeof(DateTime), o => Value(o.ReadyDateTime)),
                ("PickETA", typeof(DateTime), o => Value(o.PickETA)), ("DropETA", typeof(DateTime), o => Value(o.DropETA)),
                ("ShowPicture", typeof(int), o => o.ShowPicture), ("ACCEPTED", typeof(int), o => o.Accepted), ("DAddress", typeof(string), o => o.DAddr + " " + o.DCityStZip)));
        }

        [OperationContract]
        public DataTable GetSingleOrder(string OrderNum)
        {
            return Call("GetSingleOrder", OrderNum, () => Table("Order", _store.Data.Orders.Where(o => o.OrderNum == OrderNum),
                ("CLIENT", typeof(string), o => o.Client), ("CALLER", typeof(string), o => o.Caller), ("REF", typeof(string), o => o.Ref),
                ("TAKENBY", typeof(string), o => o.TakenBy), ("SERVICE", typeof(string), o => o.Service), ("ReadyDateTime", typeof(DateTime), o => Value(o.ReadyDateTime)),
                ("DeliverBy", typeof(DateTime), o => Value(o.DeliverBy)), ("PIECES", typeof(double), o => o.Pieces), ("Lbs", typeof(double), o => o.Lbs),
                ("PIECESDESC", typeof(string), o => o.PiecesDesc), ("PickUp", typeof(string), o => o.PickUp), ("PADDR", typeof(string), o => o.PAddr),
                ("PADDR2", typeof(string), o => o.PAddr2), ("PCityStZip", typeof(string), o => o.PCityStZip), ("PCONTACT", typeof(string), o => o.PContact),
                ("PPhone", typeof(string), o => o.PPhone), ("DropOff", typeof(string), o => o.DropOff), ("DADDR", typeof(string), o => o.DAddr),
                ("DADDR2", typeof(string), o => o.DAddr2), ("DCityStZip", typeof(string), o => o.DCityStZip), ("DCONTACT", typeof(string), o => o.DContact),
                ("DPhone", typeof(string), o => o.DPhone), ("NOTE", typeof(string), o => o.Note), ("PickETA", typeof(DateTime), o => Value(o.PickETA)),
                ("DropETA", typeof(DateTime), o => Value(o.DropETA))));
        }

        /// <summary>The driver's orders not notified yet; they count as notified once handed out.</summary>
        [OperationContract]
        public DataTable GetNewOrders(string DriverNum)
        {
            return Call("GetNewOrders", DriverNum, () =>
            {
                List<Order> orders = _store.Data.Orders.Where(o => o.DriverNum == DriverNum && !o.Notified).ToList();
                orders.ForEach(o => o.Notified = true);
                return Table("NewOrders", orders, ("ORDERNUM", typeof(string), o => o.OrderNum), ("ORDERID", typeof(int), o => o.OrderID),
                    ("PCITY", typeof(string), o => o.PCity), ("DCITY", typeof(string), o => o.DCity), ("PIECES", typeof(double), o => o.Pieces));
            });
        }

        [OperationContract]
        public bool AcceptOrder(string OrderNum)
        {
            return Call("AcceptOrder", OrderNum, () =>
            {
                Order order = _store.Order(OrderNum);
                if (order == null) { return false; }
                order.Accepted = 1;
                return true;
            });
        }

        [OperationContract]
        public bool ReturnDispatch(string OrderNum, out string Message)
        {
            Order order = _store.Order(OrderNum);
            Message = order == null ? "Order " + OrderNum + " was not found." : order.PickedUp == 1 ? "Order " + OrderNum + " has been picked up and can't be returned." : string.Empty;
            bool returned = Message.Length == 0;
            return Call("ReturnDispatch", OrderNum, () =>
            {
                if (returned) { order.DriverNum = string.Empty; order.Accepted = 0; }
                return returned;
            });
        }

        private static DateTime? SetETA(Order order, string orderType, DateTime eta)
        {
            if (orderType == "PickUp") { order.PickETA = eta; } else { order.DropETA = eta; }
            return eta;
        }

        /// <summary>No routing service can be had here: the ETA is now plus the data's travel time.</summary>
        [OperationContract]
        public bool UpdateETA(string OrderNum, string OrderType, string Origin, string Destination, out string Message)
        {
            Order order = _store.Order(OrderNum);
            Message = order == null ? "Order " + OrderNum + " was not found." : string.Empty;
            return Call("UpdateETA", string.Join(", ", OrderNum, OrderType, Origin, Destination), () =>
            {
                if (order == null) { return false; }
                order.Origin = Origin;
                order.Destination = Destination;
                SetETA(order, OrderType, DateTime.Now.AddMinutes(_store.Data.TravelMinutes));
                return true;
            });
        }

        [OperationContract]
        public bool EditETA(string OrderNums, string OrderType, string ETA, out string Message)
        {
            List<Order> orders = OrderNums.Split(',').Select(n => _store.Order(n.Trim())).ToList();
            string[] time = ETA.Split(':');
            Message = orders.Contains(null) ? "Order(s) not found: " + OrderNums : string.Empty;
            bool found = Message.Length == 0;
            return Call("EditETA", string.Join(", ", OrderNums, OrderType, ETA), () =>
            {
                if (found) { orders.ForEach(o => SetETA(o, OrderType, DateTime.Today.AddHours(int.Parse(time[0])).AddMinutes(int.Parse(time[1])))); }
                return found;
            });
        }

        /// <summary>Records a scan of each known order and returns the numbers it doesn't know.</summary>
        [OperationContract]
        public string OrderScanSubmit(string OrderNums, string DriverNum, int DriverID, string ScanType)
        {
            return Call("OrderScanSubmit", string.Join(", ", OrderNums, DriverNum, DriverID, ScanType), () =>
            {
                var missing = new List<string>();
                foreach (string orderNum in OrderNums.Split(','))
                {
                    Order order = _store.Order(orderNum);
                    if (order == null) { missing.Add(orderNum); } else { order.Scans.Add(ScanType + " by " + DriverNum + " at " + DateTime.Now.ToString("s")); }
                }
                return string.Join(",", missing);
            });
        }

        /// <summary>Stores the file; an order record marks each of its orders picked up or delivered.</summary>
        [OperationContract]
        public bool SaveFile(byte[] DocBinaryArray, string FileName)
        {
            return Call("SaveFile", FileName + ", " + DocBinaryArray.Length + " bytes", () =>
            {
                string path = Path.Combine(_store.FilesFolder, Path.GetFileName(FileName));
                File.WriteAllBytes(path, DocBinaryArray);
                if (FileName.EndsWith(".xml"))
                {
                    foreach (XElement element in XDocument.Load(path).Descendants("Order"))
                    {
                        Order order = _store.Order(element.Element("OrderNum").Value);
                        if (order == null) { continue; }
                        var record = new Dictionary<string, string>
                        {
                            ["Date"] = element.Element("Date").Value,
                            ["Pictures"] = element.Element("Pictures").Value,
                            ["Reason"] = element.Element("Reason").Value,
                            ["Signature"] = element.Element("Delivery").Element("Signature").Value,
                            ["ReceivedBy"] = element.Element("Delivery").Element("ReceivedBy").Value,
                        };
                        if (element.Element("OrderType").Value == "PickUp") { order.PickedUp = 1; order.PickUpRecord = record; }
                        else { order.DroppedOff = 1; order.DeliveryRecord = record; }
                    }
                }
                return true;
            });
        }

        [OperationContract]
        public int GetFileLength(string FileName)
        {
            return Call("GetFileLength", FileName, () => (int)new FileInfo(Path.Combine(_store.FilesFolder, Path.GetFileName(FileName))).Length);
        }

        [OperationContract]
        public byte[] GetFile(string FileName)
        {
            return Call("GetFile", FileName, () => File.ReadAllBytes(Path.Combine(_store.FilesFolder, Path.GetFileName(FileName))));
        }

        [OperationContract]
        public bool SaveCoordinates(string DriverNum, int DriverId, double Longitude, double Latitude)
        {
            return Call("SaveCoordinates", string.Join(", ", DriverNum, DriverId, Longitude, Latitude), () =>
            {
                Driver driver = _store.Driver(DriverNum);
                driver?.Coordinates.Add(Latitude + "," + Longitude);
                return driver != null;
            });
        }

        [OperationContract]
        public void RecordError(string DriverNum, string OS, string Phone, string Error)
        {
            Call("RecordError", string.Join(", ", DriverNum, OS, Phone, Error), () =>
            {
                _store.Data.Errors.Add(string.Join(" | ", DriverNum, OS, Phone, Error));
                return true;
            });
        }

        /// <summary>The dispatcher's message for the driver, handed out once.</summary>
        [OperationContract]
        public string GetNotification(string DriverNum)
        {
            return Call("GetNotification", DriverNum, () =>
            {
                Driver driver = _store.Driver(DriverNum);
                string message = driver?.Message ?? string.Empty;
                if (driver != null) { driver.Message = string.Empty; }
                return message;
            });
        }

        [OperationContract]
        public string CheckVersionNumber(string DriverNum, string OS, string OSVersion, string App, string AppVersion, string Phone)
        {
            return Call("CheckVersionNumber", string.Join(", ", DriverNum, OS, OSVersion, App, AppVersion, Phone), () =>
                new Version(AppVersion) < new Version(_store.Data.NewestVersion) ? "Version " + _store.Data.NewestVersion + " is available. Please update." : string.Empty);
        }

        [OperationContract]
        public bool GetDriverOfflineMode(string DriverNum)
        {
            return Call("GetDriverOfflineMode", DriverNum, () => _store.Driver(DriverNum)?.OfflineMode ?? false);
        }
    }
}
