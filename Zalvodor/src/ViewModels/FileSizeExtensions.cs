using System;
using Zalvodor.Properties;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    public static class FileSizeExtensions
    {
        /// <summary>
        /// A byte count in the largest unit that keeps the number at least 1, with one decimal,
        /// e.g. 1536 gives "1.5 KB" and 500 gives "500 Bytes".
        /// </summary>
        public static string ToFileSize(this ulong bytes)
        {
            string[] units = { Resources.Common_Bytes, Resources.Common_KB, Resources.Common_MB, Resources.Common_GB, Resources.Common_TB };
            double size = bytes;
            int unit = 0;
            while (size >= AppConstants.KB && unit < units.Length - 1)
            {
                size /= AppConstants.KB;
                unit++;
            }

            return unit == 0
                ? String.Format("{0:n0} {1}", size, units[unit])
                : String.Format("{0:n1} {1}", size, units[unit]);
        }
    }
}
