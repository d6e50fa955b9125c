/*
 * Defines an announcement's statuses and the SpeakItem record, which carries the content to speak,
 * the stored fields and values used only by the dashboard. Setting Status also recomputes Action,
 * the localized text of the dashboard button. Clone, CloneAll, CopyFrom and IsChanged copy or
 * compare item state, while UpdateStatus and SetText change the spoken parts.
 */
using Newtonsoft.Json;
using ObdeNix.Common.Internationalization;
using System;

namespace ObdeNix.TTS.Interface.TTS
{
    public static partial class TTSService
    {
        public enum STATUS_ENUM
        {
            NONE,
            WAITING,
            SPEAKING,
            DONE,
            CANCEL,
            ERROR
        }

        /// <summary>
        /// One announcement. Id, Time, Status, SpeakContent, FormattedText, ApiData, ErrMsg and
        /// FirstSound (a chime's file path) are stored; the others serve the dashboard.
        /// </summary>
        public class SpeakItem
        {
            /// <summary>
            /// Backing field read by ResetResource; writing it through Status keeps Action in step.
            /// </summary>
            STATUS_ENUM _status;

            public string Id { get; set; }
            public DateTime Time { get; set; }
            public STATUS_ENUM Status
            {
                get { return _status; }
                set
                {
                    _status = value;
                    ResetResource();
                }
            }
            public string SpeakContent { get; set; }
            public string FormattedText { get; set; }
            public string ApiData { get; set; }
            public string ErrMsg { get; set; }
            public string FirstSound { get; set; }

            /// <summary>
            /// Not serialized; only CloneAll copies IsBusy, so Clone leaves it false.
            /// </summary>
            [JsonIgnore]
            public bool IsBusy { get; set; }
            [JsonIgnore]
            public string TimeFormat
            {
                // Time first, then day, month and year.
                get { return Time.ToString("HH:mm:ss dd/MM/yyyy"); }
            }
            /// <summary>
            /// The text of the dashboard's action button for the status.
            /// </summary>
            [JsonIgnore]
            public string Action { get; private set; }

            public SpeakItem()
            {
                // A new item has status NONE, so this sets Action to empty without a lookup.
                ResetResource();
            }

            public SpeakItem Clone()
            {
                // Id and Time are set here because CopyFrom does not touch them.
                SpeakItem item = new SpeakItem()
                {
                    Id = this.Id,
                    Time = this.Time
                };
                item.CopyFrom(this);
                return item;
            }

            public SpeakItem CloneAll()
            {
                SpeakItem item = Clone();
                item.IsBusy = this.IsBusy;
                return item;
            }

            public void CopyFrom(SpeakItem src)
            {
                // Status is set through its property, so Action follows the copied status.
                this.Status = src.Status;
                this.SpeakContent = src.SpeakContent;
                this.FormattedText = src.FormattedText;
                this.ApiData = src.ApiData;
                this.ErrMsg = src.ErrMsg;
                this.FirstSound = src.FirstSound;
            }

            public bool IsChanged(SpeakItem src)
            {
                // Id, Time and IsBusy are left out of the comparison.
                return this.Status != src.Status
                    || this.SpeakContent != src.SpeakContent
                    || this.FormattedText != src.FormattedText
                    || this.ApiData != src.ApiData
                    || this.ErrMsg != src.ErrMsg
                    || this.FirstSound != src.FirstSound;
            }

            /// <summary>
            /// Case-insensitive; the dashboard passes its search text lower-cased.
            /// </summary>
            public bool ContainsSpeakContent(string content)
            {
                // An empty search text matches any item that has content; an item with null
                // content never matches.
                return SpeakContent != null && SpeakContent.IndexOf(content, StringComparison.CurrentCultureIgnoreCase) >= 0;
            }

            /// <summary>
            /// Takes the texts of the current language.
            /// </summary>
            public void ResetResource()
            {
                switch (_status)
                {
                    case STATUS_ENUM.WAITING:
                        Action = StringResources.Find("CANCEL_SPEAK");
                        break;
                    case STATUS_ENUM.SPEAKING:
                        Action = StringResources.Find("STOP_SPEAK");
                        break;
                    case STATUS_ENUM.NONE:
                        Action = string.Empty;
                        break;
                    // DONE, CANCEL and ERROR all offer speaking the item again.
                    default:
                        Action = StringResources.Find("SPEAK_AGAIN");
                        break;
                }
            }

            /// <summary>
            /// Takes what speaking changes: the status, the spoken text and the error.
            /// </summary>
            public void UpdateStatus(SpeakItem src)
            {
                // Unlike CopyFrom, it leaves ApiData and FirstSound as they are.
                this.Status = src.Status;
                this.SpeakContent = src.SpeakContent;
                this.FormattedText = src.FormattedText;
                this.ErrMsg = src.ErrMsg;
            }

            /// <summary>
            /// Sets the text that is spoken and shown.
            /// </summary>
            public void SetText(string text)
            {
                this.SpeakContent = text;
                // Both fields get the same text, so what is shown matches what is spoken until one
                // of them is changed.
                this.FormattedText = text;
            }
        }
    }
}
