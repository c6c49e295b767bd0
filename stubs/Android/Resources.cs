// Stand-in for the Resource classes of the Android libraries (Xamarin.Forms.Platform, XLabs, the signature
// pad): the ids that the app's Resource.UpdateIdValues hands them.
#pragma warning disable 1591

namespace Acr.XamForms.SignaturePad.Droid
{
    public partial class Resource
    {
        public partial class Id
        {
            /// <summary>
            /// Every id here starts at 0, unlike a library's generated Resource class, whose fields
            /// hold compiled ids before the app's UpdateIdValues overwrites them. Until that update
            /// runs, each of these ids reads 0.
            /// </summary>
            public static int btnCancel;
            public static int btnSave;
            public static int rootView;
            public static int signatureView;
        }
        public partial class Layout
        {
            public static int SignaturePad;
        }
        public partial class String
        {
            public static int ApplicationName;
            public static int Hello;
        }
    }
}

namespace Xamarin.Forms.Platform
{
    public partial class Resource
    {
        public partial class String
        {
            public static int ApplicationName;
            public static int Hello;
        }
    }
}

namespace XLabs.Forms
{
    public partial class Resource
    {
        public partial class Color
        {
            public static int calendar_active_month_bg;
            public static int calendar_bg;
            public static int calendar_divider;
            public static int calendar_highlighted_day_bg;
            public static int calendar_inactive_month_bg;
            public static int calendar_selected_day_bg;
            public static int calendar_selected_range_bg;
            public static int calendar_text_active;
            public static int calendar_text_inactive;
            public static int calendar_text_selected;
            public static int calendar_text_selector;
            public static int calendar_text_unselectable;
        }
        public partial class Dimension
        {
            public static int calendar_day_headers_paddingbottom;
            public static int calendar_month_title_bottommargin;
            public static int calendar_month_topmargin;
            public static int calendar_text_medium;
            public static int calendar_text_small;
        }
        public partial class Drawable
        {
            public static int ad16;
            public static int calendar_bg_selector;
        }
        public partial class Id
        {
            public static int calendar_grid;
            public static int calendar_view;
            public static int left_arrow;
            public static int right_arrow;
            public static int title;
        }
        public partial class Layout
        {
            public static int calendar_pager_layout;
            public static int calendar_picker;
            public static int dialog;
            public static int month;
            public static int week;
        }
        public partial class String
        {
            public static int ApplicationName;
            public static int Hello;
            public static int day_name_format;
            public static int full_date_format;
            public static int invalid_date;
            public static int library_name;
            public static int month_name_format;
        }
        public partial class Style
        {
            public static int CalendarCell;
            public static int CalendarCell_CalendarDate;
            public static int CalendarCell_DayHeader;
            public static int CalendarTitle;
        }
    }
}

namespace XLabs.Platform
{
    public partial class Resource
    {
        public partial class String
        {
            public static int ApplicationName;
            public static int Hello;
        }
    }
}
