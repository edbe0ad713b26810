// Stand-in for the parts of Java.Lang, Java.Util, Java.IO, Java.Net and Java.Interop that the app calls.
using System;
using System.Collections.Generic;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public virtual void Dispose() { }
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }
}

namespace Java.Util
{
    public enum CalendarField { Second = 13, Minute = 12, HourOfDay = 11, DayOfYear = 6 }

    public class TimeZone
    {
        public static TimeZone Default => new TimeZone();
    }

    /// <summary>A calendar in the device's local time, kept as milliseconds since the epoch.</summary>
    public class Calendar
    {
        DateTime local = DateTime.Now;

        /// <summary>
        /// The zone is ignored and the calendar always uses the machine's local time, unlike Java,
        /// which uses the given zone.
        /// </summary>
        public static Calendar GetInstance(TimeZone zone) => new Calendar();

        public long TimeInMillis
        {
            get => new DateTimeOffset(local).ToUnixTimeMilliseconds();
            set => local = DateTimeOffset.FromUnixTimeMilliseconds(value).LocalDateTime;
        }

        public void Set(CalendarField field, int value)
        {
            switch (field)
            {
                // Setting an hour, minute or second here also zeroes the milliseconds, which
                // Java's Calendar keeps.
                case CalendarField.HourOfDay: local = local.Date.AddHours(value).AddMinutes(local.Minute).AddSeconds(local.Second); break;
                case CalendarField.Minute: local = local.Date.AddHours(local.Hour).AddMinutes(value).AddSeconds(local.Second); break;
                case CalendarField.Second: local = local.Date.AddHours(local.Hour).AddMinutes(local.Minute).AddSeconds(value); break;
                case CalendarField.DayOfYear: local = local.AddDays(value - local.DayOfYear); break;
            }
        }

        public void Add(CalendarField field, int amount)
        {
            switch (field)
            {
                case CalendarField.HourOfDay: local = local.AddHours(amount); break;
                case CalendarField.Minute: local = local.AddMinutes(amount); break;
                case CalendarField.Second: local = local.AddSeconds(amount); break;
                case CalendarField.DayOfYear: local = local.AddDays(amount); break;
            }
        }
    }
}

namespace Java.IO { public class JavaIOPlaceholder { } }
namespace Java.Net { public class JavaNetPlaceholder { } }
namespace Java.Interop { public class JavaInteropPlaceholder { } }

namespace Android.Runtime
{
    public class JavaList<T> : List<T>
    {
        public int Size() => Count;
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Assembly)]
    public class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}
