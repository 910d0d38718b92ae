namespace Zalvodor.Core
{
    /// <summary>
    /// Handler of RpcCommMgr.UIUpdate: one service reply, its ID and its XML.
    /// </summary>
    public delegate void UIUpdateEventHandler(object sender, DkUIEventArgs e);
}
