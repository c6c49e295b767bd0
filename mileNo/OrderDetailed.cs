/*
 * Carries the full detail of one order as the Details page reads it: client and service fields,
 * optional ready, deliver-by and ETA times, piece count and weight, P-prefixed pickup and
 * D-prefixed drop-off blocks, and a note.
 */
using System;
using Xamarin.Forms;

namespace mileNo
{
    public class OrderDetailed
    {
        public string Client { get; set; }
        public string Caller { get; set; }
        public string RefNum { get; set; }
        public string TakenBy { get; set; }
        public string Service { get; set; }
        /// <summary>
        /// Null means the time is unknown; the Details page then shows an empty value instead of a
        /// formatted time.
        /// </summary>
        public DateTime? ReadyDateTime { get; set; }
        public DateTime? DeliverBy { get; set; }
        public DateTime? PickETA { get; set; }
        public DateTime? DropETA { get; set; }
        public double Pieces { get; set; }
        public double Lbs { get; set; }
        public string PiecesDesc { get; set; }
        public string PickUp { get; set; }
        public string PAddr { get; set; }
        public string PAddr2 { get; set; }
        public string PCityStZip { get; set; }
        public string PContact { get; set; }
        public string PPhone { get; set; }
        public string DropOff { get; set; }
        public string DAddr { get; set; }
        public string DAddr2 { get; set; }
        public string DCityStZip { get; set; }
        public string DContact { get; set; }
        public string DPhone { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Separate from the nullable DeliverBy; only code in the same assembly can set it, and the
        /// Details page reads DeliverBy instead.
        /// </summary>
        public string DelieverBy { get; internal set; }
    }
}
