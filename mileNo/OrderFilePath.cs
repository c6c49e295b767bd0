/*
 * Pairs an order number with a file path; both come from the constructor and stay settable.
 */
namespace mileNo
{
    public class OrderFilePath
    {
        public OrderFilePath(string orderNum, string filePath)
        {
            OrderNum = orderNum;
            FilePath = filePath;
        }

        public string OrderNum { get; set; }
        public string FilePath { get; set; }
    }
}
