/*
 * Holds a bindable selection flag that raises PropertyChanged only when the value really changes,
 * and copies the flag into a private OrderList built with empty and zero values.
 */
using System;
using System.ComponentModel;

namespace mileNo.ViewModel
{
    class CheckList : INotifyPropertyChanged
    {
        private bool _select = false;
        public event PropertyChangedEventHandler PropertyChanged;
        private OrderList list = new OrderList(string.Empty, string.Empty, 0, 0, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, 0, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, 0, 0, false, string.Empty);

        public bool Select
        {
            get
            {
                return _select;
            }
            set
            {
                if (_select != value)
                {
                    _select = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("Select"));
                    }
                }
                // This runs on every set, so the OrderList is updated even when no change event
                // fires.
                list.Select = _select;
            }
        }
    }
}
