/*
 * Item objects that C1DateSelector binds into its year, month and day combo boxes. YearItem only
 * carries a year number. MonthItem and DayItem keep the numeric value together with its display
 * text, formatted by the format string they receive. Each also has a name that raises
 * PropertyChanged, so bound text updates in place when the culture or layout changes.
 */
using System.ComponentModel;
using System.Globalization;

namespace C1.Xaml.SpreadSheet
{
    internal class YearItem
    {
        public YearItem(int yearNumber)
        {
            YearNumber = yearNumber;
        }

        public int YearNumber { get; private set; }
    }

    internal class MonthItem : INotifyPropertyChanged
    {
        private string _monthName = "";

        /// <summary>
        /// The format comes from C1DateSelector. For example, 3 with "D2" gives "03", and with "N0"
        /// gives "3".
        /// </summary>
        public MonthItem(int monthNumber, string format)
        {
            Month = monthNumber;
            MonthNumber = monthNumber.ToString(format);
        }

        public int Month { get; private set; }

        public string MonthNumber { get; private set; }

        public string MonthName
        {
            get { return _monthName; }
            // Only UpdateMonthName sets this, and it raises PropertyChanged only for a different
            // value.
            private set
            {
                if (_monthName != value)
                {
                    _monthName = value;
                    RaisePropertyChanged("MonthName");
                }
            }
        }

        public void UpdateMonthName(CultureInfo culture, bool abbreviated)
        {
            // GetAbbreviatedMonthName takes the 1-based month. MonthGenitiveNames is a 0-based
            // array, so March reads index 2.
            MonthName = abbreviated ? culture.DateTimeFormat.GetAbbreviatedMonthName(Month) : culture.DateTimeFormat.MonthGenitiveNames[Month - 1];
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    internal class DayItem : INotifyPropertyChanged
    {
        private string _dayName = "";

        public DayItem(int dayNumber, string format)
        {
            Day = dayNumber;
            DayNumber = dayNumber.ToString(format);
        }

        public int Day { get; private set; }

        public string DayNumber { get; private set; }

        public string DayName
        {
            get
            {
                return _dayName;
            }

            // C1DateSelector assigns this when it refreshes weekday names. An unchanged value
            // raises no event.
            set
            {
                if (_dayName != value)
                {
                    _dayName = value;
                    RaisePropertyChanged("DayName");
                }
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
