/*
 * Plain serializable data object carrying a status value and user credentials.
 */
using System;

namespace UtilityBase
{
    [Serializable]
    public class SettingFileInfo
    {
        public string Status;
        public string UserName;
        public string Password;
    }
}
