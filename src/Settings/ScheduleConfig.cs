/*
 * Describes when a schedule speaks, using two bit-flag enums to pick weekdays and months, and
 * copies or compares that description. Each weekday and month is one bit, so ALL_WEEKDAYS, 127, is
 * the sum of the seven weekday bits, and ALL_MONTHS, 4095, the sum of the twelve month bits.
 * IsChanged compares the three times by time of day only, so configs that differ only in date
 * count as unchanged. CopyFrom copies the full values.
 */
using System;

namespace ObdeNix.TTS.Interface.Settings
{
    /// <summary>
    /// Flags let days combine, so Monday | Friday is 1 + 16 = 17.
    /// </summary>
    [Flags]
    public enum FrequencyWeeklyEnum
    {
        Monday = 1,
        Tuesday = 2,
        Wednesday = 4,
        Thursday = 8,
        Friday = 16,
        Saturday = 32,
        Sunday = 64
    }

    [Flags]
    public enum FrequencyMonthlyEnum
    {
        January = 1,
        February = 2,
        March = 4,
        April = 8,
        May = 16,
        June = 32,
        July = 64,
        August = 128,
        September = 256,
        October = 512,
        November = 1024,
        December = 2048
    }

    /// <summary>
    /// When a schedule speaks. Oc 0 speaks once at OcTime; any other value every OcMinute minutes
    /// from StartTime to EndTime. Daily items repeat every EveryDay days, weekly ones on the
    /// FrequencyWeekly days, monthly ones in the FrequencyMonthly months. The defaults (every day,
    /// every weekday and month, one minute) never leave the scheduler searching forever.
    /// </summary>
    public class ScheduleConfig
    {
        public const int FREQUENCY_TYPE_DAILY = 0;
        public const int FREQUENCY_TYPE_WEEKLY = 1;
        public const int FREQUENCY_TYPE_MONTHLY = 2;

        public const int ALL_WEEKDAYS = 127;
        public const int ALL_MONTHS = 4095;

        public bool IsEnable { get; set; } = true;
        public int Oc { get; set; }
        /// <summary>
        /// These defaults are computed from today's date when an instance is created; only their
        /// time of day matters to IsChanged.
        /// </summary>
        public DateTime OcTime { get; set; } = DateTime.Today.AddHours(8);
        public int OcMinute { get; set; } = 1;
        public DateTime StartTime { get; set; } = DateTime.Today;
        public DateTime EndTime { get; set; } = DateTime.Today.AddDays(1).AddSeconds(-1);
        public int FrequencyType { get; set; } = FREQUENCY_TYPE_DAILY;
        public int EveryDay { get; set; } = 1;
        public int FrequencyWeekly { get; set; } = ALL_WEEKDAYS;
        public int FrequencyMonthly { get; set; } = ALL_MONTHS;

        public bool IsChanged(ScheduleConfig src)
        {
            return this.IsEnable != src.IsEnable
                || this.Oc != src.Oc
                || this.OcTime.TimeOfDay != src.OcTime.TimeOfDay
                || this.OcMinute != src.OcMinute
                || this.StartTime.TimeOfDay != src.StartTime.TimeOfDay
                || this.EndTime.TimeOfDay != src.EndTime.TimeOfDay
                || this.FrequencyType != src.FrequencyType
                || this.EveryDay != src.EveryDay
                || this.FrequencyWeekly != src.FrequencyWeekly
                || this.FrequencyMonthly != src.FrequencyMonthly;
        }

        /// <summary>
        /// Copies every schedule field, dates included, so IsChanged then reports no change against
        /// the source.
        /// </summary>
        public void CopyFrom(ScheduleConfig src)
        {
            this.IsEnable = src.IsEnable;
            this.Oc = src.Oc;
            this.OcTime = src.OcTime;
            this.OcMinute = src.OcMinute;
            this.StartTime = src.StartTime;
            this.EndTime = src.EndTime;
            this.FrequencyType = src.FrequencyType;
            this.EveryDay = src.EveryDay;
            this.FrequencyWeekly = src.FrequencyWeekly;
            this.FrequencyMonthly = src.FrequencyMonthly;
        }
    }
}
