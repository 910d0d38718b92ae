using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using IxtaNex;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Describes a single span of time that cannot be defragmented in. Can be defined a weekly recurrence or as a specific date.
    /// </summary>
    public class ExclusionSpan
    {
        /// <summary>
        ///   Whether this defragmentation stop is recurrent weekly on specific week days.  If so, use <see cref = "WeekDay" />
        ///   to specify the day of the week.  Otherwise, use SelectedDate and SelectedDate.DayOfWeek
        /// </summary>
        public bool IsWeekly { get; set; }

        /// <summary>
        ///   Day of the week that this defragmentation stop should occur.  Only used if IsWeekly is true.
        /// </summary>
        public WeekDayEnum WeekDay { get; set; }

        /// <summary>
        ///   Start time of the exclusion span.
        /// </summary>
        private DateTime _startTime;

        /// <summary>
        ///   End time of the exclusion span.
        /// </summary>
        private DateTime _endTime;
        private const string HOUR_FORMAT = "HH:mm:ss";

        /// <summary>
        ///   The specific date that this defragmentation stop takes effect on.  Only used if IsWeekly is false.
        /// </summary>
        public DateTime SelectedDate { get; set; }

        /// <summary>
        /// The property that will uniquely identify a trigger within the schedule.
        /// Follows the pattern: UIGeneratedTrigger::7:300::7:720
        /// </summary>
        /// <value>The name.</value>
        private string Name
        {
            get
            {
                // The weekday is written as its numeric value, and the times as indexes from
                // DaySchedule, so the name changes whenever the day or the span changes.
                string dayOfWeek = Convert.ToString((int)WeekDay);
                if (IsWeekly)
                {
                    return string.Format("UIGeneratedTrigger::{0}:{1}::{0}:{2}", dayOfWeek,
                                         Convert.ToString(DaySchedule.GetIndexFromTime(StartTime)),
                                         Convert.ToString(DaySchedule.GetIndexFromTime(EndTime)));
                }
                // One-time names hold no date, so two one-time spans on different dates with the
                // same times get the same name.
                return string.Format("UIGOneTimeTrigger::{0}::{1}",
                                     Convert.ToString(DaySchedule.GetIndexFromTime(StartTime)),
                                     Convert.ToString(DaySchedule.GetIndexFromTime(EndTime)));
            }
        }

        /// <summary>
        /// Determines whether the specified week day is with in the weekly range.
        /// </summary>
        /// <param name="weekDay">The week day.</param>
        /// <param name="startTime">The start time.</param>
        /// <returns>If the passed in time is in the range, TRUE, else false</returns>
        public bool IsInWeeklyRange(WeekDayEnum weekDay, DateTime startTime)
        {
            //if this is not weekly it can't be in the weekly time frame
            if (!IsWeekly)
            {
                return false;
            }
            if (weekDay != WeekDay)
            {
                return false;
            }

            //if they are equal days then check for starttime and end time
            //if the current starttime < defined start time, we are not in the range
            if (startTime.TimeOfDay < StartTime.TimeOfDay)
            {
                return false;
            }

            //if the current start time < defined end time, it is in the range
            return EndTime.TimeOfDay > startTime.TimeOfDay;
        }

        /// <summary>
        /// Determines whether the specific time is with in a specific time range.
        /// </summary>
        /// <param name="date">Specific date/w/e to check</param>
        /// <param name="startTime">The start time.</param>
        /// <returns>If the passed in time is in the range that is specified,true/false</returns>
        public bool IsInSpecificDateRange(DateTime date, DateTime startTime)
        {
            //if this is weekly it can't be in a specific date range
            if (IsWeekly)
            {
                return false;
            }
            // Compared as a full DateTime, so the argument must carry the same time part as
            // SelectedDate, which Parse leaves at midnight.
            if (SelectedDate != date)
            {
                return false;
            }

            //if they are equal days then check for starttime and end time
            //if the current starttime < defined start time, we are not in the range
            if (startTime.TimeOfDay < StartTime.TimeOfDay)
            {
                return false;
            }

            //if the current start time < defined end time, it is in the range
            return EndTime.TimeOfDay > startTime.TimeOfDay;
        }

        /// <summary>
        /// Converts this ExclusionSpan to an XML element that defines a trigger.
        /// </summary>
        /// <returns>The converted XML element</returns>
        public XElement AddXmlTrigger()
        {
            if (IsWeekly)
            {
                return new XElement("Trigger",
                                    new XElement("Name", Name),
                                    new XElement("Type", "Weekly"),
                                    new XElement("StartTime", StartTime.ToString(HOUR_FORMAT)),
                                    new XElement("EndTime", EndTime.ToString(HOUR_FORMAT)),
                                    new XElement("StartDay", WeekDay.ToString()),
                                    new XElement("EndDay", WeekDay.ToString())
                    );
            }
            return new XElement("Trigger",
                                new XElement("Name", Name),
                                new XElement("Type", "OneTime"),
                                new XElement("StartTime", StartTime.ToString(HOUR_FORMAT)),
                                new XElement("EndTime", EndTime.ToString(HOUR_FORMAT)),
                                new XElement("Date", SelectedDate.ToString("yyyy,MM,dd"))
                );
        }

        /// <summary>
        ///   Time that the defragmentation stop should start.  If IsWeekly is false, the SelectedDate property is also used.
        /// </summary>
        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        /// <summary>
        ///   Time that the defragmentation stop should end. If IsWeekly is false, the SelectedDate property is also used.
        /// </summary>
        public DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>Implements the ToString method for the ExclusionSpan.</summary>
        /// <returns>Returns a string formatted description of the ExclusionSpan.</returns>
        public override string ToString()
        {
            // Non-weekly spans are labelled "Daily" here, even though each one covers a single
            // date.
            if (IsWeekly == false)
            {
                return string.Format("Daily on {0} from {1} to {2}", CustomWeekDay.ToString(),
                                     StartTime.ToString(HOUR_FORMAT), EndTime.ToString(HOUR_FORMAT));
            }
            return string.Format("Weekly, on {0} from {1} to {2}", WeekDay.ToString(), StartTime.ToString(HOUR_FORMAT),
                                 EndTime.ToString(HOUR_FORMAT));
        }

        /// <summary>
        ///   Gets the day of the week that this defragmentation stop occurs on.  Only valid if IsWeekly is false.
        /// </summary>
        public WeekDayEnum CustomWeekDay
        {
            get { return (WeekDayEnum) SelectedDate.DayOfWeek; }
        }

        /// <summary>
        /// Parses the specified &lt;Trigger&gt; element and returns an exclusion span with all data filled in.
        /// </summary>
        /// <param name="element">The element.</param>
        internal static ExclusionSpan Parse(XmlElement element)
        {
            var span = new ExclusionSpan();
            span.IsWeekly = GetChildText(element, "Type") == "Weekly";
            if (span.IsWeekly)
            {
                // weekly triggers are identified by their start day
                WeekDayEnum day;
                // The return value is ignored, so an unrecognised StartDay leaves the weekday at
                // the enum's default value.
                Enum.TryParse(GetChildText(element, "StartDay"), out day);
                span.WeekDay = day;
            }
            else
            {
                // ParseExact throws when the format does not match, so one malformed trigger makes
                // the whole list fail to load.
                span.SelectedDate = DateTime.ParseExact(GetChildText(element, "Date"), "yyyy,MM,dd",
                                                        CultureInfo.InvariantCulture);
            }

            span.StartTime = DateTime.ParseExact(GetChildText(element, "StartTime"), HOUR_FORMAT,
                                                 CultureInfo.InvariantCulture);
            span.EndTime = DateTime.ParseExact(GetChildText(element, "EndTime"), HOUR_FORMAT,
                                               CultureInfo.InvariantCulture);

            return span;
        }

        private static string GetChildText(XmlElement element, string childName)
        {
            XmlElement child = element[childName];
            if (child == null)
            {
                throw new Exception("Could not find expected child element: " + childName);
            }

            return child.InnerText;
        }
    }

    /// <summary>
    /// Provides helper methods to deal with parsing and modifying a job's scheduling xml.
    /// </summary>
    public class ExclusionScheduleParser
    {
        public static void ReplaceTriggers(XmlDocument document, string volumeGUID, DkJobType jobType,
                                           XElement newTriggers)
        {
            // copy the triggers into the management document
            XmlNode copiedTriggers = document.ReadNode(newTriggers.CreateReader());
            // read the passed in triggers, if this fails, we cannot trust the passed in set, bail
            if (copiedTriggers == null)
            {
                throw new Exception("Could not read passed in triggers");
            }

            // pull up the job node in the global document
            string jobNodeSearchString = GetJobXMLPath(volumeGUID, jobType);
            var job = document.SelectSingleNode(jobNodeSearchString) as XmlElement;
            if (job == null)
            {
                throw new Exception("Could not find job for volume: " + volumeGUID);
            }
            // remove the existing triggers node on the global document, if it exists
            XmlElement existingTriggersNode = job["Triggers"];
            if (existingTriggersNode != null)
            {
                // The old Triggers node is removed before the new one is appended, so the job
                // never ends up with two Triggers children.
                job.RemoveChild(existingTriggersNode);
            }

            // append the passed in triggers to the job
            job.AppendChild(copiedTriggers);
        }

        /// <summary>
        ///   Get the list of exclusion spans defined for a specific volume and job type.
        ///   The general process followed here is to load a scheduling job XML node, and
        ///   then parse all of its triggers into exclusion spans.
        /// </summary>
        public static List<ExclusionSpan> GetExclusionSpans(XmlDocument document, string volumeGUID,
                                                            DkJobType jobType)
        {
            var spans = new List<ExclusionSpan>();

            string searchString = GetJobXMLPath(volumeGUID, jobType);
            var node = (XmlElement) document.SelectSingleNode(searchString);
            if (node == null)
            {
                throw new Exception("Could not find job node for the following: " + searchString);
            }
            // there are no triggers for this job defined in the management document, so bail out.
            XmlNodeList matches = node.SelectNodes("Triggers/Trigger");
            if (matches == null || matches.Count == 0)
            {
                return spans;
            }

            // select each matched trigger node and parse them into exclusion spans
            spans.AddRange(
                from XmlElement element in matches
                select ExclusionSpan.Parse(element));

            // clean up the array to strip out any expired one-time exclusion spans.  Iterate 
            // from the back of the list.  Note that we'll leave in exclusion spans that *start*
            // today regardless of the end time.
            if (spans.Count > 0)
            {
                // Walking backwards keeps the indexes of the entries still to be checked valid
                // while items are removed.
                for (int i = spans.Count - 1; i >= 0; i--)
                {
                    ExclusionSpan span = spans[i];
                    // Only past dates are removed; a one-time span dated today stays even after
                    // its end time has passed.
                    if (span.IsWeekly == false && span.SelectedDate < DateTime.Today)
                    {
                        spans.RemoveAt(i);
                    }
                }
            }

            return spans;
        }

        private static string GetJobXMLPath(string volumeGUID, DkJobType jobType)
        {
            string searchString = string.Empty;
            // Any other job type leaves the suffix empty, which yields a name of the form "guid:".
            if (jobType == DkJobType.Automatic)
            {
                searchString = "AutoDefrag";
            }
            if (jobType == DkJobType.BootTime)
            {
                searchString = "BootTimeDefrag";
            }

            // The volume GUID is inserted into the XPath as it is, so a double quote inside it
            // would break the query.
            return "//Scheduler/Jobs/Job[Name=\"" + volumeGUID + ":" + searchString + "\"]";
        }
    }
}
