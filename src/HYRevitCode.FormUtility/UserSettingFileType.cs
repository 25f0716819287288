namespace HYRevitCode.FormUtility
{
    /// <summary>
    /// 用户设置文件: each value names one layout file kept by ControlInfoManager.
    /// </summary>
    public enum UserSettingFileType
    {
        DuctTerminalParaInfo,
    }
}
