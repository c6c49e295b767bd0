/*
 * Implements the shared IOrders contract on Android by forwarding each call to a new SendReceive
 * instance and turning its results into the app's order models. The list and single-order lookups
 * map named DataTable columns into OrderList and OrderDetailed objects, converting database nulls
 * in date columns to null; these lookups, AcceptOrder and OrderScanSubmit let exceptions reach the
 * caller. ReturnOrder, UpdateETA and EditETA instead catch any exception and report it as false
 * plus the exception text in Message. The assembly attribute registers the class with the
 * Xamarin.Forms DependencyService.
 */
using mileNo.Droid.SaveService;
using System;
using System.Collections.Generic;
using System.Data;
using Xamarin.Forms;


[assembly: Dependency(typeof(mileNo.Droid.Orders_Android))]
namespace mileNo.Droid
{
    class Orders_Android : IOrders
    {
        /// <summary>
        /// Any failure, including a missing column or a conversion error, reaches the caller, so
        /// "request failed" is not shown as "no orders" or as a partial list.
        /// </summary>
        public List<OrderList> GetOrderList(string DriverNum)
        {
            List<OrderList> OrderList = new List<OrderList>();

            SendReceive SendReceive = new SendReceive();

            DataTable dt = SendReceive.GetDriverOrders(DriverNum);

            foreach (DataRow dr in dt.Rows)
            {
                // Each row becomes one OrderList in table order. Text columns holding DBNull
                // become empty strings, but the numeric columns go through Convert, so a DBNull in
                // PIECES, LBS, DroppedOff, PickedUp, ShowPicture or ACCEPTED throws; only the
                // three date columns accept nulls.
                OrderList.Add(new OrderList(
                    dr["ORDERNUM"].ToString(),
                    dr["REF"].ToString(),
                    Convert.ToDouble(dr["PIECES"]), 
                    Convert.ToDouble(dr["LBS"]),
                    dr["Name"].ToString(),
                    dr["Address"].ToString(),
                    dr["CityStZip"].ToString(),
                    dr["NOTE"].ToString(),
                    dr["ServiceType"].ToString(),
                    Convert.ToInt32(dr["DroppedOff"]),
                    Convert.ToInt32(dr["PickedUp"]),
                    CheckDateTimeNull(dr["ReadyDateTime"]),
                    CheckDateTimeNull(dr["PickETA"]),
                    CheckDateTimeNull(dr["DropETA"]),
                    Convert.ToInt32(dr["ShowPicture"]),
                    Convert.ToInt32(dr["ACCEPTED"]),
                    false,
                    dr["DAddress"].ToString()));
            }

            return OrderList;
        }

        /// <summary>
        /// Maps DBNull.Value to null and converts anything else with Convert.ToDateTime, so a
        /// stored DateTime passes through and a text value is parsed with the current culture; an
        /// unparseable value throws.
        /// </summary>
        private DateTime? CheckDateTimeNull(object row)
        {
            if (row != DBNull.Value)
            {
                return Convert.ToDateTime(row);
            }

            return null;
        }


        /// <summary>
        /// Message is set to empty first so the out parameter is assigned on every path; an
        /// exception yields false and the exception text instead of being thrown.
        /// </summary>
        public bool ReturnOrder(string OrderNum, out string Message)
        {
            bool Success = false;
            Message = string.Empty;

            try
            {
                SendReceive SendReceive = new SendReceive();
                Success = SendReceive.ReturnDispatch(OrderNum, out Message);
            }
            catch (Exception ex)
            {
                Success = false;
                Message = ex.Message;
            }

            return Success;
        }

        public bool UpdateETA(string OrderNum, OrderType OrdType, string Destination, out string Message)
        {
            bool Success = false;
            Message = string.Empty;

            string Type = string.Empty;
            // Any OrderType other than PickUp is sent as "Delivery".
            if (OrdType == OrderType.PickUp)
            {
                Type = "PickUp";
            }
            else
            {
                Type = "Delivery";
            }
            

            try
            {
                SendReceive SendReceive = new SendReceive();
                // The current position is read from Coordinates_Android.CurrentCoordinates at call
                // time and sent along with the destination.
                Success = SendReceive.UpdateETA(OrderNum, Type, Coordinates_Android.CurrentCoordinates, Destination, out Message);
            }
            catch (Exception ex)
            {
                Message = ex.Message;
                Success = false;
            }

            return Success;
        }

        public OrderDetailed GetSingleOrder(string OrderNum)
        {
            SendReceive SendReceive = new SendReceive();

            DataTable dt = SendReceive.GetSingleOrder(OrderNum);

            OrderDetailed Order = new OrderDetailed();

            // Every row overwrites the same fields, so with several rows the last one wins, and
            // with none the caller gets a fresh OrderDetailed with default values rather than
            // null.
            foreach (DataRow dr in dt.Rows)
            {
                Order.Client = dr["CLIENT"].ToString();
                Order.Caller = dr["CALLER"].ToString();
                Order.RefNum = dr["REF"].ToString();
                Order.TakenBy = dr["TAKENBY"].ToString();
                Order.Service = dr["SERVICE"].ToString();
                Order.ReadyDateTime = CheckDateTimeNull(dr["ReadyDateTime"]);
                Order.DeliverBy = CheckDateTimeNull(dr["DeliverBy"]);
                Order.Pieces = Convert.ToDouble(dr["PIECES"]);
                Order.Lbs = Convert.ToDouble(dr["Lbs"]);
                Order.PiecesDesc = dr["PIECESDESC"].ToString();

                Order.PickUp = dr["PickUp"].ToString();
                Order.PAddr = dr["PADDR"].ToString();
                Order.PAddr2 = dr["PADDR2"].ToString();
                Order.PCityStZip = dr["PCityStZip"].ToString();
                Order.PContact = dr["PCONTACT"].ToString();
                Order.PPhone = dr["PPhone"].ToString();

                Order.DropOff = dr["DropOff"].ToString();
                Order.DAddr = dr["DADDR"].ToString();
                Order.DAddr2 = dr["DADDR2"].ToString();
                Order.DCityStZip = dr["DCityStZip"].ToString();
                Order.DContact = dr["DCONTACT"].ToString();
                Order.DPhone = dr["DPhone"].ToString();

                Order.Note = dr["NOTE"].ToString();
                Order.PickETA = CheckDateTimeNull(dr["PickETA"]);
                Order.DropETA = CheckDateTimeNull(dr["DropETA"]);
            }

            return Order;
        }

        /// <summary>
        /// There is no exception handling here, so a failed request reaches the caller instead of
        /// returning false.
        /// </summary>
        public bool AcceptOrder(string OrderNum)
        {
            bool Accepted = false;

            SendReceive SendReceive = new SendReceive();
            Accepted = SendReceive.AcceptOrder(OrderNum);

            return Accepted;
        }

        /// <summary>
        /// OrderNums is passed through as one string in whatever form the caller built it; the
        /// order type is mapped to text as in UpdateETA.
        /// </summary>
        public bool EditETA(string OrderNums, OrderType OrdType, string ETA, out string Message)
        {
            bool Success = false;
            Message = string.Empty;

            string Type = string.Empty;
            if (OrdType == OrderType.PickUp)
            {
                Type = "PickUp";
            }
            else
            {
                Type = "Delivery";
            }

            try
            {
                SendReceive SendReceive = new SendReceive();
                Success = SendReceive.EditETA(OrderNums, Type, ETA, out Message);
            }
            catch (Exception ex)
            {
                Message = ex.Message;
                Success = false;
            }

            return Success;
        }

        /// <summary>
        /// Returns SendReceive's reply string unchanged, without a result check or exception
        /// handling.
        /// </summary>
        public string OrderScanSubmit(string OrderNum, string DriverNum, int DriverID, string ScanType)
        {
            SendReceive SendReceive = new SendReceive();

            return SendReceive.OrderScanSubmit(OrderNum, DriverNum, DriverID, ScanType);
        }
    }
}
