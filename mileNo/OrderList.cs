/*
 * Holds one row of an order list: order and reference numbers, piece count and weight, name and
 * address, notes, service type, status flags, optional ready and ETA times, a selection flag and a
 * drop-off address. The constructor copies each argument into its property.
 */
using System;
using Xamarin.Forms;

namespace mileNo
{
    public class OrderList
    {
        /// <summary>
        /// Arguments are positional, so callers must keep this order: showpicture, accepted, then
        /// the bool select, and daddress last.
        /// </summary>
        public OrderList(string ordernum, string refnum, double pieces, double lbs, string name, string address, string citystzip, string notes, string servicetype, int droppedoff, int pickedup, DateTime? readydatetime, 
            DateTime? picketa, DateTime? dropeta, int showpicture, int accepted, bool select, string daddress)
        {
            OrderNum = ordernum;
            RefNum = refnum;
            Pieces = pieces;
            Lbs = lbs;
            Name = name;
            Address = address;
            CityStZip = citystzip;
            Notes = notes;
            ServiceType = servicetype;
            DroppedOff = droppedoff;
            PickedUp = pickedup;
            ReadyDateTime = readydatetime;
            Select = select;
            PickETA = picketa;
            DropETA = dropeta;
            ShowPicture = showpicture;
            Accepted = accepted;
            DAddress = daddress;
        }

        public string OrderNum { get; set; }
        public string RefNum { get; set; }
        public double Pieces { get; set; }
        public double Lbs { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string CityStZip { get; set; }
        public string Notes { get; set; }
        public string ServiceType { get; set; }
        /// <summary>
        /// DroppedOff, PickedUp, ShowPicture and Accepted are stored as ints, not bools, and this
        /// class gives no meaning to any particular value.
        /// </summary>
        public int DroppedOff { get; set; }
        public int PickedUp { get; set; }
        public DateTime? ReadyDateTime { get; set; } 
        public DateTime? PickETA { get; set; } 
        public DateTime? DropETA { get; set; } 
        public int ShowPicture { get; set; }
        public int Accepted { get; set; }
        public bool Select { get; set; } 
        public string DAddress { get; set; }
    }
}
