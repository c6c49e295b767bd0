/*
 * Two Entry subclasses that add no members of their own.
 */
using Xamarin.Forms;

namespace mileNo
{
    public class MyEntry : Entry
    {
    }

    public class DefaultEntry : Entry
    {
    }
}
