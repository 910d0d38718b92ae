/*
 * Holds one alert record: its time, level text and description.
 */
using System;

namespace Zalvodor.ViewModels
{
    public class AlertHistory
    {
        public DateTime DateTime { get; set; }
        public string Level { get; set; }
        public string Description { get; set; }
    }
}
