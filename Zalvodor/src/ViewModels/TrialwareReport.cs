/*
 * Pairs a TrialwareReportOption with a display name. ToString returns that name, and GetHashCode
 * uses the name alone, so a null Name throws NullReferenceException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.ServiceProcess;
using Zalvodor.Properties;
using Zalvodor.UserControls;
using IxtaNex;

namespace Zalvodor.ViewModels
{
    public class TrialwareReport
    {
        public TrialwareReportOption Type { get; set; }
        public string Name { get; set; }

        #region OverRide

        public override string ToString()
        {
            return Name;
        }
	
        public override int GetHashCode()
        {
 	        return Name.GetHashCode();
        }
	
        #endregion
    }
}
