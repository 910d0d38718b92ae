/*
 * Tracks what the engine reports for each volume and sends it job commands. The command methods
 * pass a volume GUID or a command id to RpcCommMgr and return at once. Replies arrive on
 * RpcCommMgr.UIUpdate, where five handlers each take their own ids, parse the XML, store the
 * result under the matching lock and raise an event; the per-volume events carry the volume GUID.
 * Display data and start errors share DisplayDataLock, read/write summaries use VolumeRWDataLock,
 * and the fragmented-file list and its list of requested volumes use MostRecFragFilesLock. Volumes
 * must be added with AddRequestMostRecFragFilesVolume before RequestMostRecFragFiles asks for
 * their files.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Zalvodor.Core;

namespace IxtaNex
{
    /// <summary>
    /// Singleton for the engine's per-volume data: it sends the engine commands, keeps the
    /// display data each job posts (8533, and all volumes' at once in reply to RequestEngineData,
    /// 8538), the pause state (8613), the engine start results (8616), the read/write summaries
    /// (9539, 9541) and the recently fragmented files (9546).
    /// </summary>
    public class VolumeDataManager
    {
        #region constants
        // Engine commands sent with SendVolumeCommand; an analysis goes through StartAnalysis.
        private const uint DEFRAG_REQUEST = 8540u;
        /// <summary>
        /// The job methods below send each of these ids with a single volume GUID.
        /// </summary>
        private const uint SPACE_FREE_REQUEST = 8541u;
        private const uint PAUSE_REQUEST = 8542u;
        private const uint RESUME_REQUEST = 8543u;
        private const uint STOP_REQUEST = 8544u;
        /// <summary>
        /// Sent with no volume; the answer carries every volume the engine knows.
        /// </summary>
        private const uint ENGINE_DATA_REQUEST = 8537u;
        #endregion

        #region fields
        /// <summary>
        /// Built by the first GetInstance call, which also attaches the five reply handlers.
        /// </summary>
        private static VolumeDataManager _volumeDataManager = null;
        /// <summary>
        /// Volume GUIDs whose recently fragmented files RequestMostRecFragFiles asks for; kept free
        /// of duplicates and guarded by MostRecFragFilesLock.
        /// </summary>
        private readonly List<string> _mostRecFragFilesVolumes = new List<string>();
        /// <summary>
        /// Keyed by volume GUID; guarded by DisplayDataLock, like engineStartError.
        /// </summary>
        public Dictionary<string, VOLUME_DISPLAY_DATA> displayData;
        /// <summary>
        /// Holds an entry only while the last start reply for that volume reported a nonzero error
        /// code.
        /// </summary>
        public Dictionary<string, ERROR_DATA> engineStartError;
        public object DisplayDataLock = new object();
        /// <summary>
        /// Replaced by each system summary reply; it starts as an empty summary, so it is never
        /// null.
        /// </summary>
        public VOLUME_RW_SUMMARY RWSummaryData;
        /// <summary>
        /// Keyed by volume GUID and guarded by VolumeRWDataLock; volumes missing from a reply keep
        /// their earlier entry.
        /// </summary>
        public Dictionary<string, VOLUME_RW_SUMMARY> volumeRWData;
        public object VolumeRWDataLock = new object();
        /// <summary>
        /// Replaced as a whole by each recently fragmented files reply, under MostRecFragFilesLock.
        /// </summary>
        public List<FRAGGED_FILE> mostRecFragFiles;
        public object MostRecFragFilesLock = new object();
        #endregion

        #region constructor
        private VolumeDataManager()
        {
            displayData = new Dictionary<string, VOLUME_DISPLAY_DATA>();
            engineStartError = new Dictionary<string, ERROR_DATA>();
            RWSummaryData = new VOLUME_RW_SUMMARY();
            volumeRWData = new Dictionary<string, VOLUME_RW_SUMMARY>();
            mostRecFragFiles = new List<FRAGGED_FILE>();
            // Every handler sees every UIUpdate and returns early on ids it does not own.
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getDisplayData);
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getPausedData);
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getEngineStartData);
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getRwSummaryData);
            RpcCommMgr.UIUpdate += new UIUpdateEventHandler(getMostRecFragFiles);
        }

        public static VolumeDataManager GetInstance()
        {
            if (_volumeDataManager == null)
            {
                _volumeDataManager = new VolumeDataManager();
            }

            return _volumeDataManager;
        }
        #endregion

        #region Events
        /// <summary>
        /// The three per-volume events pass the volume GUID in VolumeEventArgs, and the others pass
        /// empty EventArgs; the sender is always null.
        /// </summary>
        public static event EventHandler<VolumeEventArgs> OnUpdatedDisplayData;
        public static event EventHandler<VolumeEventArgs> OnUpdatedPaused;
        public static event EventHandler<VolumeEventArgs> OnUpdatedEngineStart;
        public static event UpdateEventHandler OnUpdatedRwSummaryData;
        public static event UpdateEventHandler OnUpdatedRwVolumeSummaryData;
        public static event UpdateEventHandler OnUpdatedMostRecFragFiles;

        /// <summary>
        /// Does nothing when no one listens.
        /// </summary>
        private static void Raise(EventHandler<VolumeEventArgs> handler, string volumeGuid)
        {
            if (handler != null)
            {
                handler(null, new VolumeEventArgs(volumeGuid));
            }
        }

        private static void Raise(UpdateEventHandler handler)
        {
            if (handler != null)
            {
                handler(null, new EventArgs());
            }
        }
        #endregion

        #region Engine
        /// <summary>
        /// Display data of one job (8533) or of every volume the engine knows (8538); listeners
        /// are told per volume.
        /// </summary>
        protected void getDisplayData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 8533u && e.CmdId != 8538u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);

            // The same loop serves one volume or many: each Volume element, at any depth, becomes
            // one entry.
            foreach (XmlNode item in xmlDoc.SelectNodes("//Volume"))
            {
                VOLUME_DISPLAY_DATA data = new VOLUME_DISPLAY_DATA();
                data.VolumeID = XmlHelper.GetXmlStringValue(item, "VolumeID");
                // The cast from a number is unchecked, so values that name no JOBTYPE or
                // ENGINE_STATE member are kept as they are.
                data.JobType = (JOBTYPE)XmlHelper.GetXmlUIntValue(item, "JobType");
                data.State = (ENGINE_STATE)XmlHelper.GetXmlUIntValue(item, "State");
                data.ProgressPercent = XmlHelper.GetXmlUIntValue(item, "ProgressPercent");
                data.ExcessFragments = XmlHelper.GetXmlUInt64Value(item, "ExcessFragments");
                // The map comes as base64 text, and each four characters give up to three bytes;
                // FromBase64String throws FormatException on text that is not valid base64.
                data.Map = Convert.FromBase64String(XmlHelper.GetXmlStringValue(item, "Map"));

                lock (DisplayDataLock)
                {
                    // Replaces the volume's whole entry, so a later pause reply edits this new
                    // object.
                    displayData[data.VolumeID] = data;
                }

                // Raised per volume and outside the lock, so a listener may take DisplayDataLock
                // to read the entry.
                Raise(OnUpdatedDisplayData, data.VolumeID);
            }
        }

        protected void getPausedData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 8613u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);
            XmlNode item = xmlDoc.DocumentElement;
            string volumeGuid = XmlHelper.GetXmlStringValue(item, "VolumeID");

            lock (DisplayDataLock)
            {
                VOLUME_DISPLAY_DATA data;
                // A pause reply for a volume with no display data stores nothing, but the event
                // below still fires.
                if (displayData.TryGetValue(volumeGuid, out data))
                {
                    // VOLUME_DISPLAY_DATA is a class, so setting State here changes the stored
                    // entry; a false bPaused always gives Running, whatever state was stored
                    // before.
                    data.State = XmlHelper.GetXmlBoolValue(item, "bPaused") ? ENGINE_STATE.Paused : ENGINE_STATE.Running;
                }
            }

            Raise(OnUpdatedPaused, volumeGuid);
        }

        /// <summary>
        /// A job started (the volume's start error is cleared) or could not start (the error is
        /// kept in engineStartError for that volume).
        /// </summary>
        protected void getEngineStartData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 8616u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);
            XmlNode item = xmlDoc.DocumentElement;
            string volumeGuid = XmlHelper.GetXmlStringValue(item, "VolumeID");
            uint errorCode = XmlHelper.GetXmlUIntValue(item, "dwErrorCode");

            lock (DisplayDataLock)
            {
                // Zero means the start succeeded; Remove does nothing when no error was stored.
                if (errorCode == 0)
                {
                    engineStartError.Remove(volumeGuid);
                }
                else
                {
                    // A new failure replaces any earlier error stored for the same volume.
                    engineStartError[volumeGuid] = new ERROR_DATA
                    {
                        cErrorText = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "cErrorText")),
                        cVolumeName = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "cVolumeName")),
                        dwErrorCode = errorCode
                    };
                }
            }

            // Raised on success and on failure alike; listeners tell them apart by looking up the
            // volume in engineStartError.
            Raise(OnUpdatedEngineStart, volumeGuid);
        }

        public void RequestEngineData()
        {
            // The display data of all volumes arrives through getDisplayData, which raises
            // OnUpdatedDisplayData once per volume.
            RpcCommMgr.GetInstance().SendServiceCommand(ENGINE_DATA_REQUEST);
        }

        public void StartAnalysis(string volumeGuid)
        {
            // Analysis uses RpcCommMgr's own StartAnalysis call, not SendVolumeCommand with a
            // constant.
            RpcCommMgr.GetInstance().StartAnalysis(volumeGuid);
        }

        public void StartDefrag(string volumeGuid)
        {
            RpcCommMgr.GetInstance().SendVolumeCommand(DEFRAG_REQUEST, volumeGuid);
        }

        public void StartSpaceReclamation(string volumeGuid)
        {
            RpcCommMgr.GetInstance().SendVolumeCommand(SPACE_FREE_REQUEST, volumeGuid);
        }

        public void PauseJob(string volumeGuid)
        {
            RpcCommMgr.GetInstance().SendVolumeCommand(PAUSE_REQUEST, volumeGuid);
        }

        public void ResumeJob(string volumeGuid)
        {
            RpcCommMgr.GetInstance().SendVolumeCommand(RESUME_REQUEST, volumeGuid);
        }

        public void StopJob(string volumeGuid)
        {
            RpcCommMgr.GetInstance().SendVolumeCommand(STOP_REQUEST, volumeGuid);
        }
        #endregion

        #region Read/write summaries
        /// <summary>
        /// The system summary (9539) replaces RWSummaryData; volume summaries (9541) replace the
        /// entries of the volumes in the reply.
        /// </summary>
        protected void getRwSummaryData(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9539u && e.CmdId != 9541u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);

            // The whole reply is stored under one lock, so a reader holding it never sees part of
            // a reply.
            lock (VolumeRWDataLock)
            {
                foreach (XmlNode item in xmlDoc.SelectNodes("//Volume"))
                {
                    VOLUME_RW_SUMMARY data = new VOLUME_RW_SUMMARY();
                    data.VolumeID = XmlHelper.GetXmlStringValue(item, "VolumeID");
                    data.PctReadTimeImprovement = XmlHelper.GetXmlUInt32Value(item, "PctReadTimeImprovement");
                    data.PRCumulativeFragsEliminated = XmlHelper.GetXmlUInt64Value(item, "PRCumulativeFragsEliminated");
                    data.PRCumulativeFragsEliminatedByJIT = XmlHelper.GetXmlUInt64Value(item, "PRCumulativeFragsEliminatedByJIT");
                    data.RWCumulativeFragsPrevented = XmlHelper.GetXmlUInt64Value(item, "RWCumulativeFragsPrevented");

                    // With the system id, each Volume element overwrites RWSummaryData, so if a
                    // reply holds several the last one is kept.
                    if (e.CmdId == 9539u)
                    {
                        RWSummaryData = data;
                    }
                    else
                    {
                        // A GUID that appears twice in one reply keeps its last entry.
                        volumeRWData[data.VolumeID] = data;
                    }
                }
            }

            // One event per reply, chosen by the reply id and raised after the lock is released.
            Raise(e.CmdId == 9539u ? OnUpdatedRwSummaryData : OnUpdatedRwVolumeSummaryData);
        }

        public void RequestRwSummaryData(uint days)
        {
            // The day count goes to RpcCommMgr unchanged.
            RpcCommMgr.GetInstance().RequestRWSystemSummary(days);
        }

        public void RequestVolumesRwSummaryData(string volumeGuids, uint days)
        {
            // volumeGuids is one string, passed on as given; it is not split or checked here.
            RpcCommMgr.GetInstance().RequestRWVolumeSummary(volumeGuids, days);
        }
        #endregion

        #region Recently fragmented files
        protected void getMostRecFragFiles(object sender, DkUIEventArgs e)
        {
            if (e.CmdId != 9546u)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(e.CmdXml);

            // The list is built before the lock is taken, so the lock guards only the swap; the
            // file path is unescaped and the counts are read as 64-bit values.
            List<FRAGGED_FILE> files = XmlHelper.ReadList(xmlDoc, "//File", item => new FRAGGED_FILE
            {
                VolumeID = XmlHelper.GetXmlStringValue(item, "VolumeID"),
                FilePath = XmlHelper.UnescapeXML(XmlHelper.GetXmlStringValue(item, "FilePath")),
                Fragments = XmlHelper.GetXmlUInt64Value(item, "Fragments"),
                FileSize = XmlHelper.GetXmlUInt64Value(item, "FileSize")
            });

            lock (MostRecFragFilesLock)
            {
                // The old list is replaced, not merged, so files of volumes absent from this reply
                // are dropped.
                mostRecFragFiles = files;
            }

            Raise(OnUpdatedMostRecFragFiles);
        }

        /// <summary>
        /// Asks for the recently fragmented files of the volumes added with
        /// AddRequestMostRecFragFilesVolume, as a comma-joined GUID list.
        /// </summary>
        public void RequestMostRecFragFiles()
        {
            string volumeGuids;
            lock (MostRecFragFilesLock)
            {
                // Joined under the lock so that a concurrent Add or Remove can't change the list
                // during the join; for volumes A and B the text is "A,B", and with none added it
                // is an empty string.
                volumeGuids = String.Join(",", _mostRecFragFilesVolumes);
            }
            // Sent outside the lock, so the RPC call never holds MostRecFragFilesLock.
            RpcCommMgr.GetInstance().RequestRecentlyFraggedFileList(volumeGuids);
        }

        public void AddRequestMostRecFragFilesVolume(string volumeGuid)
        {
            lock (MostRecFragFilesLock)
            {
                // Adding the same GUID twice has no effect.
                if (!_mostRecFragFilesVolumes.Contains(volumeGuid))
                {
                    _mostRecFragFilesVolumes.Add(volumeGuid);
                }
            }
        }

        public void RemoveRequestMostRecFragFilesVolume(string volumeGuid)
        {
            lock (MostRecFragFilesLock)
            {
                // Removing a GUID that was never added does nothing; files already received for a
                // removed volume stay in mostRecFragFiles until the next reply.
                _mostRecFragFilesVolumes.Remove(volumeGuid);
            }
        }
        #endregion
    }
}
