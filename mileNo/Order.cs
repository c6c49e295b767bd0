/*
 * Holds one order record: driver and order numbers, order type, pictures, signature, date, the
 * reason for no photo and who received it. The constructor sets every field, and the public
 * setters keep each one changeable afterward.
 */
using System;

namespace mileNo
{
	public class Order
	{
		public Order (string driverNum, string orderType, string orderNum, string pictures, string signature, DateTime date, string reasonnophoto, string receivedby)
		{
			DriverNum = driverNum;
			OrderType = orderType;
			OrderNum = orderNum;
			Pictures = pictures;
			Signature = signature;
			Date = date;
			ReasonNoPhoto = reasonnophoto;
			ReceivedBy = receivedby;
		}

		public string DriverNum { get; set; }
		public string OrderType { get; set; }
		public string OrderNum { get; set; } 
		public string Pictures { get; set; } 
		public string Signature { get; set; }
		public DateTime Date { get; set; }
		public string ReasonNoPhoto { get; set; } 
		public string ReceivedBy { get; set; }
	}
}
