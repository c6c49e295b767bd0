/*
 * Pairs an order number with an address, both set by the constructor.
 */
namespace mileNo
{
    public class OrderETA
    {
        public OrderETA(string ordernum, string address)
        {
            OrderNum = ordernum;
            Address = address;

        }

        public string OrderNum { get; set; }
        public string Address { get; set; }


    }
}
