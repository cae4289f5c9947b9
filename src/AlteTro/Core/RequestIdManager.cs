/*
 * Builds request ids as text by joining a random number from 100 to 1099 with the current Unix
 * time in milliseconds.
 */
using System;

namespace AlteTro
{
    public static class RequestIdManager
    {
        static readonly DateTime Jan1St1970 =
         new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static long CurrentTimeMillis()
        {
            return (long)(DateTime.UtcNow - Jan1St1970).TotalMilliseconds;
        }

        public static string GetNextRequestId()
        {
            Random r = new Random();
            // Next(1000) gives 0 to 999, so the prefix has three or four digits and the id has no
            // fixed split point.
            return Convert.ToString(r.Next(1000) + 100) + Convert.ToString(CurrentTimeMillis());
        }
    }
}
