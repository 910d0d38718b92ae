/*
 * Pairs a numeric command id with a string as event data; the constructor sets both, and the
 * properties let handlers replace either one.
 */
using System;

namespace Zalvodor.Core
{
    public class DkUIEventArgs : EventArgs
    {
        string cmdXml;
        uint   cmdId;

        public DkUIEventArgs(uint Id, string strXML)
        {
            cmdId = Id;
            cmdXml = strXML;
        }

        public string CmdXml
        {
            get { return cmdXml; }
            set { cmdXml = value; }
        }

        public uint CmdId
        {
            get { return cmdId; }
            set { cmdId = value; }
        }

    }
}
