// Stand-in for DK_Net, the network library through which the service "Zalvodor" posts its
// messages to the UI node. In-process: a node joins, the service posts to it, and one background
// thread hands the messages on in the order they were posted.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using ZalvodorService;

public delegate void DK_NetMessageHandler(uint messageId, string xml);

public static class DK_NetAPI
{
    private static readonly object _sync = new object();
    private static DK_NetMessageHandler _handler;
    private static BlockingCollection<KeyValuePair<uint, string>> _queue;
    private static Thread _deliveryThread;
    private static string _nodeType;
    private static string _nodeName;

    public static int DK_NetStartup()
    {
        lock (_sync)
        {
            if (_queue == null)
            {
                _queue = new BlockingCollection<KeyValuePair<uint, string>>();
                _deliveryThread = new Thread(Deliver) { IsBackground = true, Name = "DK_Net" };
                _deliveryThread.Start(_queue);
            }
        }
        return 0;
    }

    public static int CreateNode(StringBuilder nodeType)
    {
        _nodeType = nodeType.ToString();
        return 0;
    }

    /// <summary>
    /// Joins the net of the service on host; only this machine's service can be reached.
    /// </summary>
    public static int JoinNet(StringBuilder netName, StringBuilder password, StringBuilder host, StringBuilder port, StringBuilder nodeName)
    {
        if (_nodeType == null || !Service.IsThisMachine(host.ToString()))
        {
            return (int)Service.RPC_S_SERVER_UNAVAILABLE;
        }
        _nodeName = nodeName.ToString();
        return 0;
    }

    public static int LeaveNet()
    {
        _nodeName = null;
        return 0;
    }

    public static int DeleteNode()
    {
        _nodeType = null;
        return 0;
    }

    public static int DK_NetCleanup()
    {
        lock (_sync)
        {
            if (_queue != null)
            {
                _queue.CompleteAdding();
                _deliveryThread.Join(5000);
                _queue = null;
            }
        }
        return 0;
    }

    /// <summary>
    /// Sets who receives the messages for this process's node (null: nobody).
    /// </summary>
    public static void SetMessageHandler(DK_NetMessageHandler handler)
    {
        _handler = handler;
    }

    /// <summary>
    /// Posts a message to the node that joined; without one it is dropped.
    /// </summary>
    internal static void Post(uint messageId, string xml)
    {
        lock (_sync)
        {
            if (_queue != null && _nodeName != null)
            {
                _queue.Add(new KeyValuePair<uint, string>(messageId, xml));
            }
        }
    }

    private static void Deliver(object queue)
    {
        foreach (KeyValuePair<uint, string> message in ((BlockingCollection<KeyValuePair<uint, string>>)queue).GetConsumingEnumerable())
        {
            DK_NetMessageHandler handler = _handler;
            if (handler != null)
            {
                handler(message.Key, message.Value);
            }
        }
    }
}
