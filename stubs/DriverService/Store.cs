// Stand-in for the dispatch server (see Program.cs): its drivers and orders, kept in the working folder's data.json.
using System.Text.Json;

namespace DriverService
{
    public class Driver
    {
        public string DriverNum { get; set; }
        public string Password { get; set; }
        public int DriverID { get; set; }
        public bool OfflineMode { get; set; }
        public string Message { get; set; }
        public List<string> Coordinates { get; set; } = new List<string>();
    }

    public class Order
    {
        public string OrderNum { get; set; }
        public int OrderID { get; set; }
        public string DriverNum { get; set; }
        public string Ref { get; set; }
        public double Pieces { get; set; }
        public double Lbs { get; set; }
        public string PiecesDesc { get; set; }
        public string Client { get; set; }
        public string Caller { get; set; }
        public string TakenBy { get; set; }
        public string Service { get; set; }
        public DateTime? ReadyDateTime { get; set; }
        public DateTime? DeliverBy { get; set; }
        public string PickUp { get; set; }
        public string PAddr { get; set; }
        public string PAddr2 { get; set; }
        public string PCity { get; set; }
        public string PCityStZip { get; set; }
        public string PContact { get; set; }
        public string PPhone { get; set; }
        public string DropOff { get; set; }
        public string DAddr { get; set; }
        public string DAddr2 { get; set; }
        public string DCity { get; set; }
        public string DCityStZip { get; set; }
        public string DContact { get; set; }
        public string DPhone { get; set; }
        public string Note { get; set; }
        public DateTime? PickETA { get; set; }
        public DateTime? DropETA { get; set; }
        public int ShowPicture { get; set; }
        public int Accepted { get; set; }
        public int PickedUp { get; set; }
        public int DroppedOff { get; set; }
        public bool Notified { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public Dictionary<string, string> PickUpRecord { get; set; }
        public Dictionary<string, string> DeliveryRecord { get; set; }
        public List<string> Scans { get; set; } = new List<string>();
    }

    public class Data
    {
        public string NewestVersion { get; set; }
        public int TravelMinutes { get; set; }
        public List<Driver> Drivers { get; set; } = new List<Driver>();
        public List<Order> Orders { get; set; } = new List<Order>();
        public List<string> Errors { get; set; } = new List<string>();
    }

    /// <summary>The drivers and orders, kept in the working folder's data.json.</summary>
    public class Store
    {
        private readonly string _dataPath;

        public Store(string folder)
        {
            Folder = folder;
            Directory.CreateDirectory(FilesFolder);
            _dataPath = Path.Combine(folder, "data.json");
            if (!File.Exists(_dataPath)) { File.Copy(Path.Combine(AppContext.BaseDirectory, "data.json"), _dataPath); }
            Data = JsonSerializer.Deserialize<Data>(File.ReadAllText(_dataPath));
        }

        public string Folder { get; }
        public string FilesFolder => Path.Combine(Folder, "files");
        public Data Data { get; }

        public Order Order(string orderNum) => Data.Orders.FirstOrDefault(o => o.OrderNum == orderNum);
        public Driver Driver(string driverNum) => Data.Drivers.FirstOrDefault(d => d.DriverNum == driverNum);

        public void Save()
        {
            File.WriteAllText(_dataPath, JsonSerializer.Serialize(Data, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
