/*
 * Declares string constants that name XML elements for settings and service replies, grouped
 * roughly by area. Each is a const, so the literal is compiled into any code that uses it, and
 * changing a value needs callers rebuilt. Lookups on XML are case-sensitive, so each value must
 * match its element exactly.
 */
using System;
using System.Linq;

namespace IxtaNex
{
    /// <summary>
    /// This file implements definition of the Names of xml nodes registered save as configfile.xml and response from service for get commands.
    /// </summary>
    public class ConfigNodeNames
    {
        public const string ALLVOLUMES = "AllVolumes";
        public const string AUTODEFRAG = "AutoDefrag";
        public const string BOOTTIMEDEFRAG = "BootTimeDefrag";
        public const string SCHEDULEDBOOTTIMEDEFRAG = "ScheduledBootTimeDefrag";
        public const string ISFRAGSHIELD = "IsFragShield";
        public const string SSDFLAG = "SSDFlag";
        public const string SCHEDULER = "Scheduler";
        public const string DAILY = "Daily";
        public const string WEEKLY = "Weekly";
        public const string ONETIME = "OneTime";

        public const string NEXTREBOOT = "NextReboot";
        public const string SCHEDULEDREBOOT = "ScheduledReboot";
        public const string JOB = "Job";
        public const string JOBS = "Jobs";
        public const string NAME = "Name";
        public const string EXCLUSIONTYPE = "ExclusionType";
        public const string ENABLE = "Enable";
        public const string ISIFAAST = "IsIFAAST";

        public const string TRIGGERS = "Triggers";
        public const string TRIGGER = "Trigger";
        public const string TASKS = "Tasks";
        public const string TASK = "Task";
        /// <summary>
        /// A two-step relative path with a slash, not a single name: passed to SelectNodes, it
        /// matches Trigger children of Triggers children of the context node.
        /// </summary>
        public const string TRIGGERS_TRIGGER = "Triggers/Trigger";
        public const string TYPE = "Type";
        /// <summary>
        /// Same two-step path form, matching Task children of Tasks children.
        /// </summary>
        public const string TASKS_TASK = "Tasks/Task";

        public const string MFTDEFRAG_ENABLE = "EnableMFTDefrag";
        public const string CHKDSK_ENABLE = "EnableChkdsk";
        public const string SNP_IS_CHKDSK_ENABLED_ALREADY = "ServiceNotifyProp_IsCHKDKSEnabledAlready";
        public const string SNP_HAS_PAGE_FILE = "ServiceNotifyProp_HasPageFile";
        /// <summary>
        /// Unlike the two names above, this value has no ServiceNotifyProp_ prefix.
        /// </summary>
        public const string SNP_HAS_STARTED = "HasStarted";

        public const string RT_WRT_FLAG = "RtWrtState";
        public const string TRIM = "Trim";
        /// <summary>
        /// The constant's name and its value differ: the element read or written through it is
        /// ZeroOutEnabled.
        /// </summary>
        public const string SPACE_RECLAMATION = "ZeroOutEnabled";
    }
}
