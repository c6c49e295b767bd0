namespace mileNo.Controls
{
    /// <summary>
    /// The check box of an order row; OrdersCell binds it to OrderList.Select.
    /// </summary>
    public class CheckBox : Xamarin.Forms.CheckBox
    {
    }
}
