/*
 * Holds the data for spoken schedule entries and works out when each one should next speak. A
 * ScheduleItem pairs a title, text to speak and a numbered lead-in sound with a ScheduleConfig,
 * and keeps the computed NextSpeakTime. IsMatch fills NextSpeakTime on first use and then reports
 * whether a given moment has reached it. CalcNextProcessTime either starts or advances that time
 * for once-a-day or repeating-minute schedules, limited by weekday or month masks.
 * ScheduleSettingData holds the list of items and the four lead-in audio names that GetFirstSound
 * reads through the shared AppSetting instance.
 */
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ObdeNix.TTS.Interface.Settings
{
    /// <summary>
    /// One schedule entry. NextSpeakTime is the only state the timing methods change, and IsMatch,
    /// CalcNextProcessTime and CalcToDayNextProcessTime each read and write it in turn.
    /// </summary>
    public class ScheduleItem
    {
        /// <summary>
        /// Clone copies it, but IsChanged and CopyFrom leave it out, so it keeps identifying the
        /// entry across edits.
        /// </summary>
        public Guid Id { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Selects the lead-in sound: 1 to 4 pick the type A to D audio setting in GetFirstSound,
        /// and any other value gives no sound name.
        /// </summary>
        public int FirstSound { get; set; }
        public string SpeakText { get; set; }
        /// <summary>
        /// Starts as a new ScheduleConfig so that IsChanged, CopyFrom and the timing code can call
        /// into it on a freshly built item.
        /// </summary>
        public ScheduleConfig ScheduleCfg { get; set; } = new ScheduleConfig();
        /// <summary>
        /// Null means not yet computed. IsMatchProc and CalcNextProcessTime use null to choose a
        /// first-time start instead of advancing from a previous value.
        /// </summary>
        public DateTime? NextSpeakTime { get; set; }
        /// <summary>
        /// Both flags are left out of JSON by the attribute, so after loading they hold their
        /// default false.
        /// </summary>
        [JsonIgnore]
        public bool IsNeedUpdate = false;
        [JsonIgnore]
        public bool IsNeedTriggerChangeNextSpeakTime = false;
        /// <summary>
        /// Compares only the editable content and hands the timing settings to
        /// ScheduleConfig.IsChanged. Id and NextSpeakTime are not compared, so two items that
        /// differ only in their next time count as unchanged.
        /// </summary>
        public bool IsChanged(ScheduleItem src)
        {
            return this.Title != src.Title
                || this.FirstSound != src.FirstSound
                || this.SpeakText != src.SpeakText
                || this.ScheduleCfg.IsChanged(src.ScheduleCfg);
        }
        /// <summary>
        /// Copies the editable content into this instance while Id and NextSpeakTime stay as they
        /// were. When updateSchedule is false, the timing settings are left alone too.
        /// </summary>
        public void CopyFrom(ScheduleItem src, bool updateSchedule)
        {
            this.Title = src.Title;
            this.FirstSound = src.FirstSound;
            this.SpeakText = src.SpeakText;

            if (updateSchedule)
            {
                // Copies into the existing ScheduleCfg object rather than assigning src's, so this
                // item keeps its own config instance.
                this.ScheduleCfg.CopyFrom(src.ScheduleCfg);
            }
        }
        /// <summary>
        /// Id and NextSpeakTime are set directly because CopyFrom skips them. The new item's own
        /// fresh ScheduleConfig is then filled through CopyFrom with updateSchedule true.
        /// </summary>
        public ScheduleItem Clone()
        {
            ScheduleItem item = new ScheduleItem()
            {
                Id = this.Id,
                NextSpeakTime = this.NextSpeakTime
            };
            item.CopyFrom(this, true);

            return item;
        }

        /// <summary>
        /// Formats NextSpeakTime for display in the language chosen in the general settings,
        /// returning the literal NONE when no time has been computed.
        /// </summary>
        public string GetNextSpeakTimeFormat()
        {
            if (this.NextSpeakTime == null)
                return "NONE";
            else
            {
                // English uses the invariant culture and a 12-hour clock with an AM/PM marker, so
                // 14:05:09 shows as 02:05:09 PM. Japanese uses the ja-JP culture with
                // year-month-day order, Japanese date markers and a 24-hour clock. Any other
                // language gets day-first order and a 24-hour clock formatted with the current
                // culture, whose own date and time separators replace the slash and colon.
                if (AppSetting.Instance.GeneralSetting.Language == LANGUAGE_ENUM.English)
                    return ((System.DateTime)this.NextSpeakTime).ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
                else if (AppSetting.Instance.GeneralSetting.Language == LANGUAGE_ENUM.Japanese)
                    return ((System.DateTime)this.NextSpeakTime).ToString("yyyy年MM月dd日 HH:mm:ss", new CultureInfo("ja-JP"));
                else
                    return ((System.DateTime)this.NextSpeakTime).ToString("dd/MM/yyyy HH:mm:ss");
            }
        }
        /// <summary>
        /// When a setting still holds ScheduleSettingData.DefaultAudioName, the letter-prefixed
        /// built-in name is returned instead; for example, FirstSound 2 with TypeBAudio equal to
        /// Default.wav gives B_Default.wav. A custom name is returned unchanged.
        /// </summary>
        public string GetFirstSound()
        {
            if (this.FirstSound == 1)
            {
                if (AppSetting.Instance.ScheduleSetting.TypeAAudio == ScheduleSettingData.DefaultAudioName)
                    return "A_Default.wav";
                else
                    return AppSetting.Instance.ScheduleSetting.TypeAAudio;
            }

            if (this.FirstSound == 2)
            {
                if (AppSetting.Instance.ScheduleSetting.TypeBAudio == ScheduleSettingData.DefaultAudioName)
                    return "B_Default.wav";
                else
                    return AppSetting.Instance.ScheduleSetting.TypeBAudio;
            }

            if (this.FirstSound == 3)
            {
                if (AppSetting.Instance.ScheduleSetting.TypeCAudio == ScheduleSettingData.DefaultAudioName)
                    return "C_Default.wav";
                else
                    return AppSetting.Instance.ScheduleSetting.TypeCAudio;
            }

            if (this.FirstSound == 4)
            {
                if (AppSetting.Instance.ScheduleSetting.TypeDAudio == ScheduleSettingData.DefaultAudioName)
                    return "D_Default.wav";
                else
                    return AppSetting.Instance.ScheduleSetting.TypeDAudio;
            }

            // A FirstSound outside 1 to 4, such as 0, yields the literal NONE.
            return "NONE";
        }

        /// <summary>
        /// Checks against the current local clock time.
        /// </summary>
        public bool IsMatch()
        {
            return this.IsMatch(DateTime.Now);
        }

        public bool IsMatch(DateTime dateTime)
        {
            return this.IsMatchProc(dateTime);
        }

        /// <summary>
        /// Fills NextSpeakTime on first use, then reports true once dateTime has reached it,
        /// equality included. It does not advance the time after a match; moving on is left to
        /// CalcNextProcessTime.
        /// </summary>
        private bool IsMatchProc(DateTime dateTime)
        {
            // If the computation leaves NextSpeakTime null, which happens when FrequencyType
            // matches none of the three cases, the cast below throws InvalidOperationException.
            if (this.NextSpeakTime == null)
            {
                // Init and Calc
                this.CalcNextProcessTime(dateTime);
            }

            // With NextSpeakTime at 09:00:00, a dateTime of 08:59:59 returns false and 09:00:00
            // returns true.
            if (dateTime < (DateTime)this.NextSpeakTime)
                return false;

            return true;
        }

        /// <summary>
        /// Oc zero means one speaking time per selected day at OcTime; any other Oc repeats every
        /// OcMinute minutes inside the StartTime to EndTime window. In each mode a null
        /// NextSpeakTime takes a first-time start from dateTime, while a set one is advanced, so
        /// the same call both starts and steps a schedule. A FrequencyType other than daily, weekly
        /// or monthly leaves NextSpeakTime unchanged.
        /// </summary>
        public void CalcNextProcessTime(DateTime dateTime)
        {
            // Occurs Once
            if (this.ScheduleCfg.Oc == 0)
            {
                switch (this.ScheduleCfg.FrequencyType)
                {
                    case ScheduleConfig.FREQUENCY_TYPE_DAILY:
                        // Init and Calc
                        if (this.NextSpeakTime == null)
                        {
                            // First run uses dateTime's date at OcTime's hour, minute and second
                            // without comparing with dateTime. When OcTime has already passed
                            // today, the result is earlier than dateTime and IsMatch reports true
                            // at once; CalcToDayNextProcessTime steps past such values.
                            this.NextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, this.ScheduleCfg.OcTime.Hour, this.ScheduleCfg.OcTime.Minute, this.ScheduleCfg.OcTime.Second);

                            if (this.NextSpeakTime.Value.TimeOfDay < this.ScheduleCfg.OcTime.TimeOfDay)
                            {
                                this.NextSpeakTime = new DateTime(this.NextSpeakTime.Value.Year, this.NextSpeakTime.Value.Month, this.NextSpeakTime.Value.Day, this.ScheduleCfg.OcTime.Hour, this.ScheduleCfg.OcTime.Minute, this.ScheduleCfg.OcTime.Second);
                            }
                        }
                        else
                        {
                            // Advance steps from the previous NextSpeakTime, not from dateTime, by
                            // EveryDay days and resets the clock to OcTime. A previous value on
                            // day N with EveryDay 2 gives day N+2 at OcTime.
                            this.NextSpeakTime = this.NextSpeakTime.Value.AddDays(this.ScheduleCfg.EveryDay);
                            this.NextSpeakTime = new DateTime(this.NextSpeakTime.Value.Year, this.NextSpeakTime.Value.Month, this.NextSpeakTime.Value.Day, this.ScheduleCfg.OcTime.Hour, this.ScheduleCfg.OcTime.Minute, this.ScheduleCfg.OcTime.Second);
                        }
                        break;
                    case ScheduleConfig.FREQUENCY_TYPE_WEEKLY:
                        // The candidate starts at dateTime's date with OcTime's clock time. The
                        // time of day of dateTime itself is not checked, so on a selected day a
                        // first-time result can lie earlier that same day.
                        DateTime checkDateTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, this.ScheduleCfg.OcTime.Hour, this.ScheduleCfg.OcTime.Minute, this.ScheduleCfg.OcTime.Second);

                        // Init and Calc
                        if (this.NextSpeakTime != null)
                        {
                            // When advancing, the search starts on the day after dateTime, so the
                            // same day is not picked twice.
                            checkDateTime = checkDateTime.AddDays(1);
                        }

                        while (true)
                        {
                            int checkValue = (int)this.ConvertDayOfWeekToWeekly(checkDateTime.DayOfWeek);
                            // FrequencyWeekly is a bit mask of FrequencyWeeklyEnum flags, and a
                            // day qualifies when its flag is set. At least one weekday flag must
                            // be set for this search to end.
                            if ((this.ScheduleCfg.FrequencyWeekly & checkValue) == checkValue)
                            {
                                this.NextSpeakTime = checkDateTime;
                                break;
                            }
                            checkDateTime = checkDateTime.AddDays(1);
                        }
                        break;
                    case ScheduleConfig.FREQUENCY_TYPE_MONTHLY:
                        // Same search by month: the candidate keeps dateTime's day of month and
                        // OcTime's clock time, and an advance starts one month later.
                        DateTime checkDateTimeM = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, this.ScheduleCfg.OcTime.Hour, this.ScheduleCfg.OcTime.Minute, this.ScheduleCfg.OcTime.Second);

                        // Init and Calc
                        if (this.NextSpeakTime != null)
                        {
                            checkDateTimeM = checkDateTimeM.AddMonths(1);
                        }

                        while (true)
                        {
                            // Check Month
                            int checkValue = (int)this.ConvertMonthToMonthly(checkDateTimeM.Month);
                            // AddMonths keeps the day of month but clamps it to the last day of
                            // shorter months, and the clamped day carries on: the 31st becomes the
                            // 30th in a 30-day month and stays the 30th. FrequencyMonthly needs at
                            // least one month flag for the loop to end.
                            if ((this.ScheduleCfg.FrequencyMonthly & checkValue) == checkValue)
                            {
                                this.NextSpeakTime = checkDateTimeM;
                                break;
                            }
                            else
                            {
                                checkDateTimeM = checkDateTimeM.AddMonths(1);
                            }
                        }
                        break;
                }
            }
            // Every Minute
            else
            {
                switch (this.ScheduleCfg.FrequencyType)
                {
                    case ScheduleConfig.FREQUENCY_TYPE_DAILY:
                        // Init 
                        if (this.NextSpeakTime == null)
                        {
                            // First run starts at dateTime with the fraction of a second dropped,
                            // and inside the window it stays there, so IsMatch reports true at
                            // once. With StartTime 09:00 and EndTime 17:00, 08:15 gives 09:00
                            // today, 12:34:56.7 gives 12:34:56, and 18:00 gives 09:00 the next
                            // day.
                            this.NextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);

                            // < StartTime
                            if (this.NextSpeakTime.Value.TimeOfDay < this.ScheduleCfg.StartTime.TimeOfDay)
                            {
                                this.NextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, this.ScheduleCfg.StartTime.Hour, this.ScheduleCfg.StartTime.Minute, this.ScheduleCfg.StartTime.Second);
                            }
                            else if (this.NextSpeakTime.Value.TimeOfDay > this.ScheduleCfg.EndTime.TimeOfDay)
                            {
                                // dateTime > EndTime => Add 1 day
                                this.NextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, this.ScheduleCfg.StartTime.Hour, this.ScheduleCfg.StartTime.Minute, this.ScheduleCfg.StartTime.Second).AddDays(1);
                            }
                        }
                        else
                        {
                            // Add By dateTime
                            var tNextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
                            // < OC Minute
                            this.NextSpeakTime = tNextSpeakTime.AddMinutes(this.ScheduleCfg.OcMinute);
                            
                            // Advance is dateTime plus OcMinute, moved to StartTime EveryDay days
                            // after dateTime's date once it passes EndTime. With OcMinute 15,
                            // EndTime 17:00 and dateTime 16:50, the sum 17:05 is past the end, so
                            // it moves.
                            if (this.NextSpeakTime.Value.TimeOfDay > this.ScheduleCfg.EndTime.TimeOfDay)
                            {
                                this.NextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, this.ScheduleCfg.StartTime.Hour, this.ScheduleCfg.StartTime.Minute, this.ScheduleCfg.StartTime.Second).AddDays(this.ScheduleCfg.EveryDay);
                            }
                        }
                        break;
                    case ScheduleConfig.FREQUENCY_TYPE_WEEKLY:
                        // Init 
                        if (this.NextSpeakTime == null)
                        {
                            // Weekly first run applies the daily window rules, but only on a
                            // selected weekday.
                            this.NextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);

                            // Check DOW 
                            int checkValue = (int)ConvertDayOfWeekToWeekly(this.NextSpeakTime.Value.DayOfWeek);

                            // Today is not selected, so the value steps a day at a time, keeping
                            // dateTime's clock time, until a selected weekday, then takes
                            // StartTime on that day.
                            if ((this.ScheduleCfg.FrequencyWeekly & checkValue) != checkValue)
                            {
                                while (true)
                                {
                                    // Check DOW 
                                    checkValue = (int)ConvertDayOfWeekToWeekly(this.NextSpeakTime.Value.DayOfWeek);

                                    if ((this.ScheduleCfg.FrequencyWeekly & checkValue) == checkValue)
                                    {
                                        this.NextSpeakTime = new DateTime(this.NextSpeakTime.Value.Year, this.NextSpeakTime.Value.Month, this.NextSpeakTime.Value.Day, this.ScheduleCfg.StartTime.Hour, this.ScheduleCfg.StartTime.Minute, this.ScheduleCfg.StartTime.Second);
                                        break;
                                    }
                                    else
                                    {
                                        this.NextSpeakTime = this.NextSpeakTime.Value.AddDays(1);
                                    }
                                }
                            }
                            else
                            {
                                // Check < StartTime
                                if (this.NextSpeakTime.Value.TimeOfDay < this.ScheduleCfg.StartTime.TimeOfDay)
                                {
                                    this.NextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, this.ScheduleCfg.StartTime.Hour, this.ScheduleCfg.StartTime.Minute, this.ScheduleCfg.StartTime.Second);
                                }
                                else if (this.NextSpeakTime.Value.TimeOfDay > this.ScheduleCfg.EndTime.TimeOfDay)
                                {
                                    // dateTime > EndTime => Add 1 day
                                    this.NextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, this.ScheduleCfg.StartTime.Hour, this.ScheduleCfg.StartTime.Minute, this.ScheduleCfg.StartTime.Second).AddDays(1);
                                    // The next day is taken only on a selected weekday.
                                    while ((this.ScheduleCfg.FrequencyWeekly & (int)ConvertDayOfWeekToWeekly(this.NextSpeakTime.Value.DayOfWeek)) == 0)
                                    {
                                        // After the window has closed, the next day at StartTime
                                        // is taken, and days are added until the weekday is
                                        // selected.
                                        this.NextSpeakTime = this.NextSpeakTime.Value.AddDays(1);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Add By dateTime
                            var tNextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
                            // < OC Minute
                            this.NextSpeakTime = tNextSpeakTime.AddMinutes(this.ScheduleCfg.OcMinute);

                            // Advance is dateTime plus OcMinute, or StartTime the next day once
                            // that passes EndTime; this uses one day, not EveryDay as the daily
                            // case does.
                            if (this.NextSpeakTime.Value.TimeOfDay > this.ScheduleCfg.EndTime.TimeOfDay)
                            {
                                this.NextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, this.ScheduleCfg.StartTime.Hour, this.ScheduleCfg.StartTime.Minute, this.ScheduleCfg.StartTime.Second).AddDays(1);
                            }

                            // Walks forward to a selected weekday, then snaps to that day's
                            // StartTime. If that StartTime is earlier than dateTime, the run is
                            // still the same day, so the time becomes dateTime's clock time plus
                            // OcMinute.
                            while (true)
                            {
                                // Check DOW 
                                int checkValue = (int)ConvertDayOfWeekToWeekly(this.NextSpeakTime.Value.DayOfWeek);

                                if ((this.ScheduleCfg.FrequencyWeekly & checkValue) == checkValue)
                                {
                                    this.NextSpeakTime = new DateTime(this.NextSpeakTime.Value.Year, this.NextSpeakTime.Value.Month, this.NextSpeakTime.Value.Day, this.ScheduleCfg.StartTime.Hour, this.ScheduleCfg.StartTime.Minute, this.ScheduleCfg.StartTime.Second);
                                    // With StartTime 09:00, OcMinute 10 and dateTime 10:00 on a
                                    // selected day, the value is 10:10, snaps to 09:00, which is
                                    // earlier than dateTime, so it becomes 10:10 again.
                                    if (this.NextSpeakTime < dateTime)
                                    {
                                        this.NextSpeakTime = new DateTime(this.NextSpeakTime.Value.Year, this.NextSpeakTime.Value.Month, this.NextSpeakTime.Value.Day, dateTime.Hour, dateTime.Minute, dateTime.Second).AddMinutes(this.ScheduleCfg.OcMinute);
                                    }
                                    
                                    break;
                                }
                                else
                                {
                                    this.NextSpeakTime = this.NextSpeakTime.Value.AddDays(1);
                                }
                            }
                        }
                        break;
                    case ScheduleConfig.FREQUENCY_TYPE_MONTHLY:
                        // Init 
                        if (this.NextSpeakTime == null)
                        {
                            // Monthly first run follows the weekly one with months. An unselected
                            // month is skipped with AddMonths, which keeps dateTime's day of
                            // month, so the 15th of a skipped month leads to the 15th of the next
                            // selected month at StartTime.
                            this.NextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);

                            // Check Month 
                            int checkValue = (int)ConvertMonthToMonthly(this.NextSpeakTime.Value.Month);

                            if ((this.ScheduleCfg.FrequencyMonthly & checkValue) != checkValue)
                            {
                                while (true)
                                {
                                    // Check Month 
                                    checkValue = (int)ConvertMonthToMonthly(this.NextSpeakTime.Value.Month);

                                    if ((this.ScheduleCfg.FrequencyMonthly & checkValue) == checkValue)
                                    {
                                        this.NextSpeakTime = new DateTime(this.NextSpeakTime.Value.Year, this.NextSpeakTime.Value.Month, this.NextSpeakTime.Value.Day, this.ScheduleCfg.StartTime.Hour, this.ScheduleCfg.StartTime.Minute, this.ScheduleCfg.StartTime.Second);
                                        break;
                                    }
                                    else
                                    {
                                        this.NextSpeakTime = this.NextSpeakTime.Value.AddMonths(1);
                                    }
                                }
                            }
                            else
                            {
                                // Check < StartTime
                                if (this.NextSpeakTime.Value.TimeOfDay < this.ScheduleCfg.StartTime.TimeOfDay)
                                {
                                    this.NextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, this.ScheduleCfg.StartTime.Hour, this.ScheduleCfg.StartTime.Minute, this.ScheduleCfg.StartTime.Second);
                                }
                                else if (this.NextSpeakTime.Value.TimeOfDay > this.ScheduleCfg.EndTime.TimeOfDay)
                                {
                                    // dateTime > EndTime => Add 1 day
                                    this.NextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, this.ScheduleCfg.StartTime.Hour, this.ScheduleCfg.StartTime.Minute, this.ScheduleCfg.StartTime.Second).AddDays(1);
                                    // The next day is taken only in a selected month.
                                    while ((this.ScheduleCfg.FrequencyMonthly & (int)ConvertMonthToMonthly(this.NextSpeakTime.Value.Month)) == 0)
                                    {
                                        // Whole months are added while the day of month stays, so
                                        // the result is not moved to the first of the selected
                                        // month.
                                        this.NextSpeakTime = this.NextSpeakTime.Value.AddMonths(1);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Add By dateTime
                            var tNextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
                            // < OC Minute
                            this.NextSpeakTime = tNextSpeakTime.AddMinutes(this.ScheduleCfg.OcMinute);

                            // Past EndTime, this fallback moves a whole month ahead from
                            // dateTime's date at StartTime rather than to the next day. With
                            // EndTime 17:00, OcMinute 10 and dateTime 16:55 on the 10th, it gives
                            // the 10th of the next month, before the month check below.
                            if (this.NextSpeakTime.Value.TimeOfDay > this.ScheduleCfg.EndTime.TimeOfDay)
                            {
                                this.NextSpeakTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, this.ScheduleCfg.StartTime.Hour, this.ScheduleCfg.StartTime.Minute, this.ScheduleCfg.StartTime.Second).AddMonths(1);
                            }

                            // Same search and snap as the weekly advance, by month: StartTime on
                            // the found date, or dateTime's clock time plus OcMinute when that
                            // StartTime is earlier than dateTime.
                            while (true)
                            {
                                // Check Month 
                                int checkValue = (int)ConvertMonthToMonthly(this.NextSpeakTime.Value.Month);

                                if ((this.ScheduleCfg.FrequencyMonthly & checkValue) == checkValue)
                                {
                                    this.NextSpeakTime = new DateTime(this.NextSpeakTime.Value.Year, this.NextSpeakTime.Value.Month, this.NextSpeakTime.Value.Day, this.ScheduleCfg.StartTime.Hour, this.ScheduleCfg.StartTime.Minute, this.ScheduleCfg.StartTime.Second);
                                    if (this.NextSpeakTime < dateTime)
                                    {
                                        this.NextSpeakTime = new DateTime(this.NextSpeakTime.Value.Year, this.NextSpeakTime.Value.Month, this.NextSpeakTime.Value.Day, dateTime.Hour, dateTime.Minute, dateTime.Second).AddMinutes(this.ScheduleCfg.OcMinute);
                                    }

                                    break;
                                }
                                else
                                {
                                    this.NextSpeakTime = this.NextSpeakTime.Value.AddMonths(1);
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Brings NextSpeakTime to the first value not earlier than the current clock time by
        /// repeating CalcNextProcessTime with one fixed now. The first call may start from null;
        /// later calls always find a value and so take the advance branches. Each advance must move
        /// the value on for the loop to reach now and stop.
        /// </summary>
        public void CalcToDayNextProcessTime()
        {
            var dateTime = DateTime.Now;
            
            this.CalcNextProcessTime(dateTime);
            while (true)
            {
                if (this.NextSpeakTime == null)
                    break;
                // Compares at whole seconds, so a value within the same second as now counts as
                // reached and ends the loop.
                if (CompareTwoDate(NextSpeakTime.Value, dateTime) == false)
                    break;

                this.CalcNextProcessTime(dateTime);
            }
        }

        /// <summary>
        /// True when d1 is strictly earlier than d2 after both are cut to whole seconds. For
        /// example, 10:00:00.900 and 10:00:00.100 both become 10:00:00, giving false.
        /// </summary>
        private bool CompareTwoDate(DateTime d1, DateTime d2)
        {
            DateTime dTime1 = new DateTime(d1.Year, d1.Month, d1.Day, d1.Hour, d1.Minute, d1.Second);
            DateTime dTime2 = new DateTime(d2.Year, d2.Month, d2.Day, d2.Hour, d2.Minute, d2.Second);
            return dTime1 < dTime2;
        }

        /// <summary>
        /// Turns a DayOfWeek into the matching FrequencyWeekly flag. Any value outside the seven
        /// named days also maps to Sunday.
        /// </summary>
        private FrequencyWeeklyEnum ConvertDayOfWeekToWeekly(DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday:
                    return FrequencyWeeklyEnum.Monday;
                case DayOfWeek.Tuesday:
                    return FrequencyWeeklyEnum.Tuesday;
                case DayOfWeek.Wednesday:
                    return FrequencyWeeklyEnum.Wednesday;
                case DayOfWeek.Thursday:
                    return FrequencyWeeklyEnum.Thursday;
                case DayOfWeek.Friday:
                    return FrequencyWeeklyEnum.Friday;
                case DayOfWeek.Saturday:
                    return FrequencyWeeklyEnum.Saturday;
                case DayOfWeek.Sunday:
                default:
                    return FrequencyWeeklyEnum.Sunday;
            }
        }

        /// <summary>
        /// Turns a month number from 1 to 12 into its FrequencyMonthly flag, and any other number
        /// maps to December. DateTime.Month only gives 1 to 12, so the callers here never reach
        /// that fallback.
        /// </summary>
        private FrequencyMonthlyEnum ConvertMonthToMonthly(int month)
        {
            switch (month)
            {
                case 1:
                    return FrequencyMonthlyEnum.January;
                case 2:
                    return FrequencyMonthlyEnum.February;
                case 3:
                    return FrequencyMonthlyEnum.March;
                case 4:
                    return FrequencyMonthlyEnum.April;
                case 5:
                    return FrequencyMonthlyEnum.May;
                case 6:
                    return FrequencyMonthlyEnum.June;
                case 7:
                    return FrequencyMonthlyEnum.July;
                case 8:
                    return FrequencyMonthlyEnum.August;
                case 9:
                    return FrequencyMonthlyEnum.September;
                case 10:
                    return FrequencyMonthlyEnum.October;
                case 11:
                    return FrequencyMonthlyEnum.November;
                case 12:
                default:
                    return FrequencyMonthlyEnum.December;
            }
        }
    }

    /// <summary>
    /// Persisted schedule settings: the item list and the four lead-in audio names that
    /// GetFirstSound reads.
    /// </summary>
    public class ScheduleSettingData
    {
        /// <summary>
        /// Marks that no custom audio was chosen; GetFirstSound replaces it with A_Default.wav
        /// through D_Default.wav according to the type.
        /// </summary>
        public const string DefaultAudioName = "Default.wav";

        public string TypeAAudio { get; set; } = DefaultAudioName;
        public string TypeBAudio { get; set; } = DefaultAudioName;
        public string TypeCAudio { get; set; } = DefaultAudioName;
        public string TypeDAudio { get; set; } = DefaultAudioName;
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public List<ScheduleItem> ScheduleItems { get; set; } = new List<ScheduleItem>();

        /// <summary>
        /// Leaves every property at its initializer default.
        /// </summary>
        public ScheduleSettingData()
        {
        }
    }
}
