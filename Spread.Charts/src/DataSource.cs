/*
 * Builds sample chart rows in memory as lists of anonymous objects. Some lists are fixed and
 * others are filled from one shared static Random. Each method stands alone and needs no call
 * order. Callers get only object, so they must read properties by name, for example through
 * reflection or dynamic.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Spread.Charts
{
    public class DataSource
    {
        /// <summary>
        /// One instance serves every method, so the values a call draws depend on how many draws
        /// came before it.
        /// </summary>
        private static Random rnd = new Random();
        #region Reports

        /// <summary>
        /// Years count back from the current one: if it is Y, count 3 gives rows Y-1, Y-2 and Y-3,
        /// and a count of zero or less returns an empty list. Next(100, 500) excludes its upper
        /// bound, so values lie in 100..499.
        /// </summary>
        public static List<object> GetMarketShareData(int count)
        {
            var list = new List<object>();
            for (int i = 1; i <= count; i++)
            {
                list.Add(new { Year = DateTime.Now.Year - i, US = rnd.Next(100, 500), Brazil = rnd.Next(100, 500), Canada = rnd.Next(100, 500), China = rnd.Next(100, 500), Japan = rnd.Next(100, 500) });
            }
            return list;
        }

        public static List<object> GetStockData()
        {
            var list = new List<object>();
            DateTime start = DateTime.Now.AddMonths(-2);
            // The day is cut to the first of the month two months back, so the five rows are days
            // 1 to 5 of that month, written in the current culture's short date format.
            DateTime dt = new DateTime(start.Year, start.Month, 1);
            for (int i = 0; i < 5; i++)
            {
                list.Add(new { Date = dt.AddDays(i).ToShortDateString(), Open = rnd.Next(40, 60), High = rnd.Next(60, 70), Low = rnd.Next(30, 40), Close = rnd.Next(40, 60) });
            }
            return list;
        }

        public static List<object> GetStudentsScore()
        {
            var list = new List<object>();
            for (int i = 1; i <= 20; i++)
            {
                // i % 4 + 1 cycles the class names: i=1 gives Class2 and i=4 gives Class1, so the
                // 20 rows hold five per class.
                list.Add(new { Class = "Class" + (i % 4 + 1), Score = rnd.Next(20, 99) });
            }
            return list;
        }

        public static List<object> GetPolarData()
        {
            return new List<object>();
        }

        public static List<object> GetSalesStageData()
        {
            return new List<object>
            {
                new { Stage = "Leads", Value = 100 },
                new { Stage = "Emails Sent", Value = 70 },
                new { Stage = "Replies", Value = 45 },
                new { Stage = "Quotes", Value = 25 },
                new { Stage = "Purchases", Value = 5 }
            };
        }

        public static List<object> GetProfitData()
        {
            // The first row is labelled with the year two before the current one. Rows for Mar to
            // May are negated draws, so they fall in -99..-50.
            var list = new List<object>()
            {
                new { Q = (DateTime.Now.Year - 2).ToString(), Profit = rnd.Next(1000, 5000) },
                new { Q = "Jan", Profit = rnd.Next(100, 200) },
                new { Q = "Feb", Profit = rnd.Next(100, 200) },
                new { Q = "Mar", Profit = -rnd.Next(50, 100) },
                new { Q = "Apr", Profit = -rnd.Next(50, 100) },
                new { Q = "May", Profit = -rnd.Next(50, 100) },
                new { Q = "Jun", Profit = rnd.Next(100, 150) },
                new { Q = "Jul", Profit = rnd.Next(100, 150) },
                new { Q = "Aug", Profit = rnd.Next(100, 150) },
            };
            // Each anonymous row is cast to dynamic so Profit can be read at runtime. Total is
            // added after the sum, so it does not count itself.
            int total = list.Sum(new Func<object, int>(x => ((dynamic)x).Profit));
            list.Add(new { Q = "Total", Profit = total });
            return list;
        }

        public static List<object> GetBoxWhiskerData()
        {
            var list = new List<object>();
            string[] preference = new string[] { "Asiago", "Gouda", "Havarti", "Swiss" };
            // With i <= 15 there are 16 rows. The four labels repeat four times each in the Year
            // property.
            for (int i = 0; i <= 15; i++)
            {
                list.Add(new { Year = preference[i % preference.Count()], Asiago = rnd.Next(5, 30), Gouda = rnd.Next(5, 30), Havarti = rnd.Next(5, 30) });
            }
            return list;
        }
        public static List<object> GetHierarchicalData()
        {
            // Two levels, with continents grouping countries, and every value fixed.
            return new List<object>
            {
                new { Continent = "America", Country = "US".ToString(), Popularity = 19362 },
                new { Continent = "America", Country = "Brazil".ToString(), Popularity = 2081 },
                new { Continent = "America", Country = "Canada".ToString(), Popularity = 1640 },
                new { Continent = "Asia", Country = "China".ToString(), Popularity = 2439 },
                new { Continent = "Asia", Country = "Japan".ToString(), Popularity = 4884 },
                new { Continent = "Asia", Country = "India".ToString(), Popularity = 2439 },
                new { Continent = "Europe", Country = "Germany".ToString(), Popularity = 3652 },
                new { Continent = "Europe", Country = "France".ToString(), Popularity = 2575 },
                new { Continent = "Europe", Country = "Italy".ToString(), Popularity = 1921 },
                new { Continent = "Europe", Country = "UK".ToString(), Popularity = 2565 }
            };
        }

        #endregion


    }
}
