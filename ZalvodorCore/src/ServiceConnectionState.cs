/*
 * The state of RpcCommMgr's connection: Unknown until Init runs, then Connected or Failed.
 */
namespace Zalvodor.Core
{
    public enum ServiceConnectionState
    {
        Unknown,
        Connected,
        Failed
    }
}
