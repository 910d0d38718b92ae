using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Zalvodor.CustomControls;
using Zalvodor.ViewModels;

namespace Zalvodor.Views
{
    public partial class AdvancedVolumeConfigurationView : UserControl
    {
        private const int SlotsPerDay = 48;
        private AdvancedVolumeConfigurationViewModel _viewModel;

        public AdvancedVolumeConfigurationView()
        {
            InitializeComponent();
            DataContextChanged += (sender, args) =>
            {
                _viewModel = (AdvancedVolumeConfigurationViewModel)DataContext;
                // The grid shows the week or the dates and the exclusion spans; the enabled state
                // is bound, and a change of the selected volumes also announces their spans.
                _viewModel.Schedule.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName != nameof(Schedule.IsEnabled) && e.PropertyName != nameof(Schedule.SelectedVolumes))
                        ShowSchedule();
                };
            };
            // A PasswordBox cannot be bound, so the passwords are copied in and out here.
            Loaded += (sender, args) =>
            {
                proxyPassword.Password = _viewModel.ProxyPassword;
                smtpPassword.Password = _viewModel.AlertSMTPInformation.Password;
                ShowSchedule();
            };
            proxyPassword.PasswordChanged += (sender, args) => _viewModel.ProxyPassword = proxyPassword.Password;
            smtpPassword.PasswordChanged += (sender, args) => _viewModel.AlertSMTPInformation.Password = smtpPassword.Password;
        }

        /// <summary>
        /// One row of half-hour boxes per week day, or per date when the selected volumes exclude
        /// dates only; a box inside an exclusion span is shown inactive.
        /// </summary>
        private void ShowSchedule()
        {
            Schedule schedule = _viewModel.Schedule;
            int days = schedule.IsWeekly ? 7 : schedule.Dates.Count;
            scheduleRows.Children.Clear();
            for (int day = 0; day < days; day++)
            {
                var row = new StackPanel { Orientation = Orientation.Horizontal };
                row.Children.Add(new TextBlock { Width = 80, Text = schedule.IsWeekly ? ((WeekDayEnum)day).ToString() : schedule.Dates[day].ToShortDateString() });
                for (int slot = 0; slot < SlotsPerDay; slot++)
                {
                    DateTime time = DateTime.Today.AddMinutes(30 * slot);
                    int index = day;
                    bool excluded = schedule.ExclusionSpans.Any(s => schedule.IsWeekly ? s.IsInWeeklyRange((WeekDayEnum)index, time) : s.IsInSpecificDateRange(schedule.Dates[index], time));
                    var box = new ScheduleBoxControl { Width = 12, Height = 20, DayIndex = day, TimeSlot = time };
                    box.ScheduleStatus = excluded ? ScheduleBoxControl.INACTIVE_STATUS : ScheduleBoxControl.ACTIVE_STATUS;
                    box.MouseLeftButtonDown += (sender, args) => ToggleSlot((ScheduleBoxControl)sender);
                    row.Children.Add(box);
                }
                scheduleRows.Children.Add(row);
            }
        }

        /// <summary>
        /// Flips one box and rewrites the schedule's spans from the grid: each run of inactive
        /// boxes in a row is one span. The spans are saved when the screen closes.
        /// </summary>
        private void ToggleSlot(ScheduleBoxControl box)
        {
            box.ScheduleStatus = box.ScheduleStatus == ScheduleBoxControl.INACTIVE_STATUS ? ScheduleBoxControl.ACTIVE_STATUS : ScheduleBoxControl.INACTIVE_STATUS;

            Schedule schedule = _viewModel.Schedule;
            var spans = new List<ExclusionSpan>();
            foreach (StackPanel row in scheduleRows.Children)
            {
                List<ScheduleBoxControl> boxes = row.Children.OfType<ScheduleBoxControl>().ToList();
                for (int start = 0; start < SlotsPerDay; start++)
                {
                    if (boxes[start].ScheduleStatus != ScheduleBoxControl.INACTIVE_STATUS)
                        continue;
                    int end = start;
                    while (end < SlotsPerDay && boxes[end].ScheduleStatus == ScheduleBoxControl.INACTIVE_STATUS)
                        end++;
                    int day = boxes[start].DayIndex;
                    spans.Add(new ExclusionSpan
                    {
                        IsWeekly = schedule.IsWeekly,
                        WeekDay = schedule.IsWeekly ? (WeekDayEnum)day : (WeekDayEnum)schedule.Dates[day].DayOfWeek,
                        SelectedDate = schedule.IsWeekly ? DateTime.MinValue : schedule.Dates[day],
                        StartTime = boxes[start].TimeSlot,
                        // A span reaching midnight ends at the day's last second.
                        EndTime = end == SlotsPerDay ? DateTime.Today.AddDays(1).AddSeconds(-1) : boxes[end].TimeSlot
                    });
                    start = end;
                }
            }
            schedule.ExclusionSpans.Clear();
            schedule.ExclusionSpans.AddRange(spans);
        }
    }
}
