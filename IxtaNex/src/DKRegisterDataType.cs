namespace IxtaNex
{
    /// <summary>
    /// Registry value types, numbered as the Windows registry numbers them.
    /// </summary>
    public enum DKRegisterDataType
    {
        DK_REG_SZ = 1,
        DK_REG_DWORD = 4,
        DK_REG_QWORD = 11
    }
}
