/*
 * Button choices, results and icons for message dialogs.
 */
namespace Zalvodor.Views
{
    public enum MessageDialogButtons
    {
        Ok,
        OkCancel,
        Custom
    }

    public enum MessageDialogResult
    {
        None,
        Ok,
        Cancel,
        /// <summary>
        /// Button1 and Button2 reuse the values of Ok and Cancel, so each pair compares equal.
        /// </summary>
        Button1 = 1,
        Button2 = 2,
    }

    public enum MessageDialogImage
    {
        None,
        Information,
        Warning,
        Error
    }
}
