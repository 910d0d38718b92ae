using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using IxtaNex;
using Zalvodor.Framework;

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// The exclusion schedule of the Advanced configuration screen: the spans in which automatic
    /// defragmentation must not run, shared by the volumes selected for scheduling, weekly or on
    /// the dates in Dates. SaveStateToAPI writes them into each selected volume's AutoDefrag job
    /// of the schedule document.
    /// </summary>
    public class Schedule : ViewModelBase
    {
        private readonly ScheduleManager _scheduleManager = ScheduleManager.GetInstance();
        private List<VolumeViewModel> _selectedVolumes = new List<VolumeViewModel>();
        private List<ExclusionSpan> _exclusionSpans = new List<ExclusionSpan>();
        private List<DateTime> _dates = new List<DateTime>();
        private bool _isEnabled;
        private bool _isWeekly = true;

        /// <summary>
        /// Raised by Save; the settings manager then saves the schedule if any volume is selected.
        /// </summary>
        public event Action SaveRequested;

        /// <summary>
        /// True while at least one volume is selected for scheduling.
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        public bool IsWeekly
        {
            get { return _isWeekly; }
            set
            {
                _isWeekly = value;
                NotifyOfPropertyChange(() => IsWeekly);
            }
        }

        /// <summary>
        /// The dates the one-time spans fall on, in ascending order.
        /// </summary>
        public List<DateTime> Dates
        {
            get { return _dates; }
            set
            {
                _dates = value;
                NotifyOfPropertyChange(() => Dates);
            }
        }

        /// <summary>
        /// Setting the volumes takes over the spans they hold, each span once.
        /// </summary>
        public List<VolumeViewModel> SelectedVolumes
        {
            get { return _selectedVolumes; }
            set
            {
                _selectedVolumes = value;
                _exclusionSpans = new List<ExclusionSpan>();
                foreach (ExclusionSpan span in _selectedVolumes.SelectMany(v => v.ExclusionSpans))
                {
                    if (!_exclusionSpans.Any(s => s.ToString() == span.ToString() && s.SelectedDate == span.SelectedDate))
                    {
                        _exclusionSpans.Add(span);
                    }
                }
                NotifyOfPropertyChange(() => SelectedVolumes);
                NotifyOfPropertyChange(() => ExclusionSpans);
            }
        }

        /// <summary>
        /// The spans shown and edited in the schedule grid.
        /// </summary>
        public List<ExclusionSpan> ExclusionSpans
        {
            get { return _exclusionSpans; }
        }

        public void Save()
        {
            Execute.OnUIThread(SaveRequested);
        }

        /// <summary>
        /// Replaces the triggers of each selected volume's AutoDefrag job with the schedule's
        /// spans. The schedule manager sends the document when it saves.
        /// </summary>
        public void SaveStateToAPI()
        {
            foreach (VolumeViewModel volume in _selectedVolumes)
            {
                var triggers = new XElement("Triggers", _exclusionSpans.Select(s => s.AddXmlTrigger()));
                ExclusionScheduleParser.ReplaceTriggers(_scheduleManager.scheduleXML, volume.GUID, DkJobType.Automatic, triggers);
                volume.LoadExclusionSpans();
            }
        }
    }
}
