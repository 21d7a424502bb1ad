/*
 * Unit tests feed twelve timestamped readings into SummaryReportMinAvgMax one Add call at a time:
 * four per day over three days. They then check its Minimum, Average and Maximum against per-day
 * lists keyed at each day's midnight. The two tests differ only in whether readings rise or fall
 * within a day. A summary that kept a day's first or last reading instead of its true extreme
 * would therefore fail one of them. Inputs and expectations are built as SortedLists, so readings
 * reach Add in time order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Inquisitor10.Data
{
    [TestClass]
    public class SummaryReportMinAvgMaxTest
    {
        [TestMethod]
        public void Add_DateOrderValueOrder()
        {
            //with
            SortedList<DateTime, double> values = new SortedList<DateTime, double>();
            // Readings are five minutes apart, and each day's last value is repeated as the next
            // day's first (day 1 ends at 3, day 2 starts at 3). Grouping has to follow the
            // calendar date, not the value.
            values.Add(new DateTime(2015, 1, 1, 0, 0, 0), 0);
            values.Add(new DateTime(2015, 1, 1, 0, 5, 0), 1);
            values.Add(new DateTime(2015, 1, 1, 0, 10, 0), 2);
            values.Add(new DateTime(2015, 1, 1, 0, 15, 0), 3);
            values.Add(new DateTime(2015, 1, 2, 0, 0, 0), 3);
            values.Add(new DateTime(2015, 1, 2, 0, 5, 0), 4);
            values.Add(new DateTime(2015, 1, 2, 0, 10, 0), 5);
            values.Add(new DateTime(2015, 1, 2, 0, 15, 0), 6);
            values.Add(new DateTime(2015, 1, 3, 0, 0, 0), 6);
            values.Add(new DateTime(2015, 1, 3, 0, 5, 0), 7);
            values.Add(new DateTime(2015, 1, 3, 0, 10, 0), 8); 
            values.Add(new DateTime(2015, 1, 3, 0, 15, 0), 9);
            SortedList<DateTime, double> expectedMinimum = new SortedList<DateTime, double>();
            // Each summary key is the calendar day at 00:00, giving one entry per day and three in
            // all.
            expectedMinimum.Add(new DateTime(2015, 1, 1, 0, 0, 0), 0);
            expectedMinimum.Add(new DateTime(2015, 1, 2, 0, 0, 0), 3);
            expectedMinimum.Add(new DateTime(2015, 1, 3, 0, 0, 0), 6);
            SortedList<DateTime, double> expectedAverage = new SortedList<DateTime, double>();
            // Averages are plain means of a day's four readings: (0+1+2+3)/4 = 1.5, (3+4+5+6)/4 =
            // 4.5 and (6+7+8+9)/4 = 7.5. All are exact in double, so strict equality can be used.
            expectedAverage.Add(new DateTime(2015, 1, 1, 0, 0, 0), 1.5);
            expectedAverage.Add(new DateTime(2015, 1, 2, 0, 0, 0), 4.5);
            expectedAverage.Add(new DateTime(2015, 1, 3, 0, 0, 0), 7.5);
            SortedList<DateTime, double> expectedMaximum = new SortedList<DateTime, double>();
            expectedMaximum.Add(new DateTime(2015, 1, 1, 0, 0, 0), 3);
            expectedMaximum.Add(new DateTime(2015, 1, 2, 0, 0, 0), 6);
            expectedMaximum.Add(new DateTime(2015, 1, 3, 0, 0, 0), 9);

            //when
            SummaryReportMinAvgMax result = new SummaryReportMinAvgMax();
            // Readings are passed one per Add call in ascending time, and the summary is read only
            // after all twelve.
            foreach (KeyValuePair<DateTime, double> value in values)
            {
                result.Add(value.Key, value.Value);
            }

            //then
            CollectionAssert.AreEqual(expectedMinimum, result.Minimum, "Minimum is incorrect");
            CollectionAssert.AreEqual(expectedAverage, result.Average, "Average is incorrect");
            CollectionAssert.AreEqual(expectedMaximum, result.Maximum, "Maximum is incorrect");
        }

        [TestMethod]
        public void Add_DateOrderValueReverse()
        {
            //with
            SortedList<DateTime, double> values = new SortedList<DateTime, double>();
            // Same timestamps with values falling within each day, so a day's first reading is its
            // maximum and its last is its minimum. The final -1 checks negative values.
            values.Add(new DateTime(2015, 1, 1, 0, 0, 0), 8);
            values.Add(new DateTime(2015, 1, 1, 0, 5, 0), 7);
            values.Add(new DateTime(2015, 1, 1, 0, 10, 0), 6);
            values.Add(new DateTime(2015, 1, 1, 0, 15, 0), 5);
            values.Add(new DateTime(2015, 1, 2, 0, 0, 0), 5);
            values.Add(new DateTime(2015, 1, 2, 0, 5, 0), 4);
            values.Add(new DateTime(2015, 1, 2, 0, 10, 0), 3);
            values.Add(new DateTime(2015, 1, 2, 0, 15, 0), 2);
            values.Add(new DateTime(2015, 1, 3, 0, 0, 0), 2);
            values.Add(new DateTime(2015, 1, 3, 0, 5, 0), 1);
            values.Add(new DateTime(2015, 1, 3, 0, 10, 0), 0);
            values.Add(new DateTime(2015, 1, 3, 0, 15, 0), -1);
            SortedList<DateTime, double> expectedMinimum = new SortedList<DateTime, double>();
            expectedMinimum.Add(new DateTime(2015, 1, 1, 0, 0, 0), 5);
            expectedMinimum.Add(new DateTime(2015, 1, 2, 0, 0, 0), 2);
            expectedMinimum.Add(new DateTime(2015, 1, 3, 0, 0, 0), -1);
            SortedList<DateTime, double> expectedAverage = new SortedList<DateTime, double>();
            // (8+7+6+5)/4 = 6.5, (5+4+3+2)/4 = 3.5 and (2+1+0-1)/4 = 0.5.
            expectedAverage.Add(new DateTime(2015, 1, 1, 0, 0, 0), 6.5);
            expectedAverage.Add(new DateTime(2015, 1, 2, 0, 0, 0), 3.5);
            expectedAverage.Add(new DateTime(2015, 1, 3, 0, 0, 0), 0.5);
            SortedList<DateTime, double> expectedMaximum = new SortedList<DateTime, double>();
            expectedMaximum.Add(new DateTime(2015, 1, 1, 0, 0, 0), 8);
            expectedMaximum.Add(new DateTime(2015, 1, 2, 0, 0, 0), 5);
            expectedMaximum.Add(new DateTime(2015, 1, 3, 0, 0, 0), 2);

            //when
            SummaryReportMinAvgMax result = new SummaryReportMinAvgMax();
            foreach (KeyValuePair<DateTime, double> value in values)
            {
                result.Add(value.Key, value.Value);
            }

            //then
            CollectionAssert.AreEqual(expectedMinimum, result.Minimum, "Minimum is incorrect");
            CollectionAssert.AreEqual(expectedAverage, result.Average, "Average is incorrect");
            CollectionAssert.AreEqual(expectedMaximum, result.Maximum, "Maximum is incorrect");
        }
    }
}
