/*
 * Keeps an in-memory XML copy of the scheduler configuration and exposes per-volume job settings
 * read from and written into it. The constructor subscribes to RpcCommMgr UI updates, and
 * getScheduleData replaces the document when an update with command id 9525 arrives, then raises
 * OnUpdatedScheduleData. Getters and setters find a job node through an XPath built from the
 * volume name and job type, then read or overwrite one child element's text. Setters change only
 * the in-memory document; SaveSchedule serializes it and sends it through RpcCommMgr. System-wide
 * boot-time and chkdsk settings fan out over every volume from VolumeListManager.
 */
using System;
using System.IO;
using System.Xml;
using System.Globalization;
using Zalvodor.Core;

namespace IxtaNex
{
    public class ScheduleManager
    {
        /// <summary>
        /// Lazily created single instance returned by GetInstance; the private constructor keeps
        /// other code from making more.
        /// </summary>
        static ScheduleManager _scheduleManager = null;

        /// <summary>
        /// Replaced as a whole on each schedule update and mutated in place by the setters; it
        /// stays empty until the first update, so every XPath lookup returns null until then.
        /// </summary>
        public XmlDocument scheduleXML = new XmlDocument();


        /// <summary>
        /// Static, so listeners subscribe without holding the instance; it is raised with a null
        /// sender and empty EventArgs after each successful load.
        /// </summary>
        public static event UpdateEventHandler OnUpdatedScheduleData;
        /// <summary>
        /// Set only after LoadXml succeeds; getters use it to return their defaults instead of
        /// querying a document with no data.
        /// </summary>
        private bool _hasReceivedDataOnce;

        /// <summary>
        /// GetData / Construct self
        /// </summary>
        private ScheduleManager()
        {
            // Subscribing here ties the handler to the singleton's lifetime, so schedule updates
            // are received only once GetInstance has been called.
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(this.getScheduleData);
        }

        /// <summary>
        /// Create a single instance of ScheduleManager
        /// </summary>
        /// <returns></returns>
        public static ScheduleManager GetInstance()
        {
            // No locking is applied: the first caller creates the instance and every later call
            // returns that same object.
            if (_scheduleManager == null)
            {
                _scheduleManager = new ScheduleManager();
            }
            return _scheduleManager;
        }

        /// <summary>
        /// call the event to notify the listeners of the new schedule data
        /// </summary>
        private static bool ScheduleDataChanged()
        {
            // The null check skips raising when no listener is attached; the true return value is
            // not used by getScheduleData.
            if (OnUpdatedScheduleData != null)
                OnUpdatedScheduleData(null, new EventArgs());
            return true;
        }

        protected void getScheduleData(object sender, DkUIEventArgs e)
        {
            // The UIUpdate event carries many commands; only id 9525 holds schedule XML, and all
            // others are ignored.
            if (e.CmdId != 9525u)
               return;
            // Loading replaces the entire document, so unsaved setter changes are lost; if loading
            // throws, the flag and event below are skipped.
            scheduleXML.LoadXml(e.CmdXml);
            _hasReceivedDataOnce = true;
            ScheduleDataChanged();  
        }

        public void RequestScheduleData()
        {
            // Sends service command 9524 and returns at once; this method itself neither waits for
            // nor processes any reply.
            RpcCommMgr.GetInstance().SendServiceCommand(9524u);
        }

        public void SaveSchedule()
        {
            // The whole document, not just changed nodes, is written to a string so the full
            // configuration goes out in a single call.
            StringWriter sw = new StringWriter();
            XmlTextWriter wrtr = new XmlTextWriter(sw);
            scheduleXML.WriteTo(wrtr);
            RpcCommMgr.GetInstance().DkRpcSaveSchedule(sw.ToString());
        }

        public bool IsEnabled(string volumeName, DkJobType jobType)
        {
            int iEnable = 0;
            // Before any data arrives every job reports disabled.
            if (_hasReceivedDataOnce == false)
            {
                return false;
            }
            string schedAPI_path = GetJobXMLPath(volumeName, jobType);
            try
            {
                XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
                // If the job node is absent, iEnable stays 0 and the result is false.
                if (xmlnode != null)
                    iEnable = XmlHelper.GetXmlInt32Value(xmlnode, "Enable");
            }
            catch
            {
                throw;
            }
            // Any positive stored value counts as enabled, so for example 2 returns true and 0 or
            // -1 return false.
            if (iEnable <= 0)
            {
                return false;
            }
            return true;
        }

        public void SetEnabled(bool bEnable, string volumeName, DkJobType jobType)
        {
            // When no matching job node exists the call does nothing, which includes every call
            // made before the first schedule load.
            string schedAPI_path = GetJobXMLPath(volumeName, jobType);
            try
            {
                XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
                if (xmlnode != null)
                    xmlnode["Enable"].InnerText = (bEnable) ? "1" : "0";
            }
            catch
            {
                throw;
            }
        }

        // IncludeFreeSpace As app does
        public int GetIFAAST(string volumeName, DkJobType jobType)
        {
            int ifaast = 0;
            if (_hasReceivedDataOnce == false)
            {
                return ifaast;
            }
            string schedAPI_path = GetJobXMLPath(volumeName, jobType);
            try
            {
                XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
                if (xmlnode != null)
                    ifaast = XmlHelper.GetXmlInt32Value(xmlnode, "IsIFAAST");
            }
            catch
            {
                throw;
            }
            // Only an exact 1 is reported; any other stored value such as 2 or -1 is normalized to
            // 0.
            if (ifaast != 1) // default is 0
            {
                return 0;
            }
            return ifaast;
        }

        public void SetIFAAST(int nIfaast, string volumeName, DkJobType jobType)
        {
            string schedAPI_path = GetJobXMLPath(volumeName, jobType);
            try
            {
                XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
                if (xmlnode != null)
                    xmlnode["IsIFAAST"].InnerText = nIfaast.ToString(new CultureInfo("en-us"));
            }
            catch
            {
                throw;
            }
        }


        /*
        * FragShield
        */
        public bool GetFragShield(string volumeName, DkJobType jobType)
        {
            int fragshield = 0;
            if (_hasReceivedDataOnce == false)
            {
                return false;
            }
            string schedAPI_path = GetJobXMLPath(volumeName, jobType);
            try
            {
                XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
                if ( xmlnode != null)
                    fragshield = XmlHelper.GetXmlInt32Value(xmlnode, "IsFragShield");
            }
            catch
            {
                throw;
            }
            // Positive values mean enabled, matching IsEnabled.
            if (fragshield <= 0)
            {
                return false;
            }
            return true;
        }

        public void SetFragShield(bool bEnable, string volumeName, DkJobType jobType)
        {
            string schedAPI_path = GetJobXMLPath(volumeName, jobType);
            try
            {
                XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
                if (xmlnode != null)
                    xmlnode["IsFragShield"].InnerText = (bEnable) ? "1" : "0";
            }
            catch
            {
                throw;
            }
        }


		  public void SetSSDState(int nSSDState, string volumeName, DkJobType jobType)
        {
			  VolumeListManager vm = VolumeListManager.GetInstance();

			  // bHit becomes true when any listed volume with this GUID has the
			  // bIsSSDRegardlessLicense flag.
			  bool bHit = false;

			  foreach (VolumeData vol in vm.volumeList)
			  {
				  if (vol.VolGUID == volumeName)
				  {
					  if (vol.bIsSSDRegardlessLicense)
					  {
						  bHit = true;
					  }
				  }
			  }
			  if (bHit)
			  {
				  // For such volumes the state is stored shifted: 0 becomes 3 and any nonzero
				  // value becomes 2, so 1 is saved as 2.
				  if (nSSDState == 0)
					  nSSDState = 3;
				  else
					  nSSDState = 2;
			  }
			 
			  // The possibly remapped nSSDState is what gets written to SSDFlag.
			  string schedAPI_path = GetJobXMLPath(volumeName, jobType);
			  try
			  {
				  XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
				  if (xmlnode != null)
					  xmlnode["SSDFlag"].InnerText = nSSDState.ToString(new CultureInfo("en-us"));
			  }
			  catch
			  {
				  throw;
			  }
        }

		  public int GetSSDState(string volumeName, DkJobType jobType)
        {
            int nSSDState = 0;
            if (_hasReceivedDataOnce == false)
            {
                return nSSDState;
            }
            string schedAPI_path = GetJobXMLPath(volumeName, jobType);
            try
            {
                XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
                if (xmlnode != null)
                    nSSDState = XmlHelper.GetXmlInt32Value(xmlnode, "SSDFlag");
            }
            catch
            {
                throw;
            }

			
				// Reverses the mapping from SetSSDState: a stored 2 reads back as 1 and 3 as 0,
				// while 0, 1 and values above 3 pass through unchanged.
				if (nSSDState > 1)
				{
					if (nSSDState == 2)
						nSSDState = 1;

					if (nSSDState == 3)
						nSSDState = 0;
				}
			
            
            return nSSDState;
        }

		    /*
        * RWState
        */
        public RT_WRT_STATE GetRtWrtState(string volumeName, DkJobType jobType)
        {
            // RW_DISABLE is returned before the first load or when the job node is missing.
            RT_WRT_STATE rwstate = RT_WRT_STATE.RW_DISABLE;
            if (_hasReceivedDataOnce == false)
            {
                return rwstate;
            }
            string schedAPI_path = GetJobXMLPath(volumeName, jobType);

            try
            {
                XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
                if (xmlnode != null)
                    rwstate = (RT_WRT_STATE)XmlHelper.GetXmlInt32Value(xmlnode, "RtWrtState");
            }
            catch
            {
                throw;
            }

            return rwstate;
        }

        public void SetRtWrtState(RT_WRT_STATE rwState, string volumeName, DkJobType jobType)
        {
            string schedAPI_path = GetJobXMLPath(volumeName, jobType);
            try
            {
                XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
                if (xmlnode != null)
                    xmlnode["RtWrtState"].InnerText = ((int)rwState).ToString(new CultureInfo("en-us"));
            }
            catch
            {
                throw;
            }
        }

        /*
         * Trim
         */
        public bool GetTrim(string volumeName, DkJobType jobType)
        {
            int trim = 0;
            if (_hasReceivedDataOnce == false)
            {
                return false;
            }
            string schedAPI_path = GetJobXMLPath(volumeName, jobType);
            try
            {
                XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
                if (xmlnode != null)
                    trim = XmlHelper.GetXmlInt32Value(xmlnode, "Trim");
            }
            catch
            {
                throw;
            }
            // Positive values mean enabled.
            if (trim <= 0)
            {
                return false;
            }
            return true;
        }

        public void SetTrim(bool bEnable, string volumeName, DkJobType jobType)
        {
            string schedAPI_path = GetJobXMLPath(volumeName, jobType);
            try
            {
                XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
                if (xmlnode != null)
                    xmlnode["Trim"].InnerText = (bEnable) ? "1" : "0";
            }
            catch
            {
                throw;
            }
        }

        /*
         * SpaceReclamation
         */
        public bool GetSpaceReclamation(string volumeName, DkJobType jobType)
        {
            // This setting is stored in the ZeroOutEnabled element of the job.
            int spaceReclamation = 0;
            if (_hasReceivedDataOnce == false)
            {
                return false;
            }
            string schedAPI_path = GetJobXMLPath(volumeName, jobType);
            try
            {
                XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
                if (xmlnode != null)
                    spaceReclamation = XmlHelper.GetXmlInt32Value(xmlnode, "ZeroOutEnabled");
            }
            catch
            {
                throw;
            }
            if (spaceReclamation <= 0)
            {
                return false;
            }
            return true;
        }

        public void SetSpaceReclamation(bool bEnable, string volumeName, DkJobType jobType)
        {
            string schedAPI_path = GetJobXMLPath(volumeName, jobType);
            try
            {
                XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
                // Writes the same ZeroOutEnabled element that GetSpaceReclamation reads.
                if (xmlnode != null)
                    xmlnode["ZeroOutEnabled"].InnerText = (bEnable) ? "1" : "0";
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Get a full document path for the job of the volume
        /// </summary>
        /// <returns>string with the document path</returns>
        private string GetJobXMLPath(string volumeName, DkJobType jobType)
        {
            // A job type other than AutomaticJob or BootTimeJob leaves jobName empty, giving a
            // name ending in a bare colon.
            string jobName = "";
            if (jobType == DkJobType.AutomaticJob)
            {
                jobName = "AutoDefrag";
            }
            if (jobType == DkJobType.BootTimeJob)
            {
                jobName = "BootTimeDefrag";
            }
            // Example: volume "V1" with AutomaticJob yields
            // Scheduler/Jobs/Job[Name="V1:AutoDefrag"], matching the Job whose Name child has that
            // text; the volume name is inserted without escaping.
            return "Scheduler/Jobs/Job[Name=\"" + volumeName + ":" + jobName + "\"]";
        }

        private string GetJobTaskXMLPath(string volumeName)
        {
            // Always targets the boot-time job, because the chkdsk settings live under its task.
            string jobName = "BootTimeDefrag";
            // SelectSingleNode on this path returns only the first Task under the job's Tasks
            // element.
            return "Scheduler/Jobs/Job[Name=\"" + volumeName + ":" + jobName + "\"]/Tasks/Task";
        }


        /// <summary>
        /// Get System Boot Time  
        /// Boot Time job is system wide   
        /// </summary>
        /// <returns></returns>
        public bool GetSystemBootTime()
        {
            // True as soon as any one volume has its boot-time job enabled; an empty volume list
            // gives false.
            VolumeListManager vm = VolumeListManager.GetInstance();
            foreach (VolumeData thisVol in vm.volumeList)
            {
                if (IsEnabled(thisVol.VolGUID, DkJobType.BootTimeJob))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Set System Boot Time Flags for all volumes
        /// Boot Time job is system wide
        /// </summary>
        /// <param name="bEnable"></param>
        public void SetSystemBootTime(bool bEnable)
        {
            VolumeListManager vm = VolumeListManager.GetInstance();
            // Applies the same flag to every volume's boot-time job; volumes whose job node is
            // missing are skipped silently by SetEnabled.
            foreach (VolumeData thisVol in vm.volumeList)
            {
                SetEnabled(bEnable, thisVol.VolGUID, DkJobType.BootTimeJob);
            }
        }

        /// <summary>
        /// Whether chkdsk is enabled for the boot time job of the volume
        /// </summary>
        /// <param name="volumeName"></param>
        /// <returns></returns>
        private bool GetChkDsk(string volumeName)
        {
            int chkdsk = 0;
            if (_hasReceivedDataOnce == false)
            {
                return false;
            }
            // Reads from the first Task node of the boot-time job instead of from the Job node
            // itself.
            string schedAPI_path = GetJobTaskXMLPath(volumeName);
            try
            {
                XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
                if (xmlnode != null)
                    chkdsk = XmlHelper.GetXmlInt32Value(xmlnode, "EnableChkdsk");
            }
            catch
            {
                throw;
            }
            if (chkdsk <= 0)
                return false;

            return true;
        }

        /// <summary>
        /// Set Check Disk flag
        /// </summary>
        /// <param name="bEnable">check if chkdsk enabled</param>
        /// <param name="volumeName"></param>
        private void SetChkDsk(bool bEnable, string volumeName)
        {
            string schedAPI_path = GetJobTaskXMLPath(volumeName);
            try
            {
                XmlNode xmlnode = scheduleXML.SelectSingleNode(schedAPI_path);
                if (xmlnode != null)
                {
                    // Chkdsk and MFT defrag are always set together to the same value on the task.
                    xmlnode["EnableChkdsk"].InnerText = (bEnable) ? "1" : "0";
                    xmlnode["EnableMFTDefrag"].InnerText = (bEnable) ? "1" : "0";
                }
            }
            catch
            { 
                throw;
            }
        }

        /// <summary>
        /// Get chkdsk flag of system wide
        /// </summary>
        /// <returns></returns>
        public bool GetChkDsk()
        {
            VolumeListManager vm = VolumeListManager.GetInstance();
            foreach (VolumeData thisVol in vm.volumeList)
            {
                // Like GetSystemBootTime, one volume with chkdsk enabled makes the system-wide
                // result true.
                if (GetChkDsk(thisVol.VolGUID))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Set chkdsk flags of all volumes when launched from UI as system wide
        /// </summary>
        /// <param name="bEnable"></param>
        public void SetChkDsk(bool bEnable)
        {
            VolumeListManager vm = VolumeListManager.GetInstance();
            foreach (VolumeData thisVol in vm.volumeList)
            {
                // Calls the private per-volume overload, so each volume's task gets both the
                // chkdsk and MFT defrag flags.
                SetChkDsk(bEnable, thisVol.VolGUID);
            }
        }

    }
}
