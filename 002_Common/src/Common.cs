/*
 * Builds a file-name stem from the current local time, with each field separated by underscores
 * and zero-padded, followed by a number from one shared random generator.
 */
using System;

namespace Common
{
    public class Common
    {
        /// <summary>
        /// Created once and reused by every call.
        /// </summary>
        public static Random rand = new Random();
        public static string GetSafeFileName()
        {
            DateTime date = DateTime.Now;
            // Month, day, hour, minute and second are padded to two digits and millisecond to
            // three, so 9:05:03.007 gives 09_05_03_007. The suffix ranges from 0 to 324233 because
            // the upper bound of Next is exclusive.
            return date.Year.ToString() + "_" + (date.Month < 10 ? "0" + date.Month.ToString() : date.Month.ToString()) + "_" +
                    (date.Day < 10 ? "0" + date.Day.ToString() : date.Day.ToString()) + "_" +
                    (date.Hour < 10 ? "0" + date.Hour.ToString() : date.Hour.ToString()) + "_" +
                    (date.Minute < 10 ? "0" + date.Minute.ToString() : date.Minute.ToString()) + "_" +
                    (date.Second < 10 ? "0" + date.Second.ToString() : date.Second.ToString()) + "_" +
                    (date.Millisecond < 10 ? "00" + date.Millisecond.ToString() : date.Millisecond < 100 ? "0" + date.Millisecond.ToString() : date.Millisecond.ToString()) + "_" + rand.Next(0, 324234);
        }
    }
}
