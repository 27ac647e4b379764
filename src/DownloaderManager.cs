/*
 * UpdateByTxt waits one frame and then always calls failure, ignoring success and force. Nothing
 * here sets IsDownLoadSuccess.
 */
using System;
using System.Collections;

/// <summary>
/// 热更新检测。本工程没有更新服务器，也就没有更新地址：不下载，直接走失败回调（封面照常继续）
/// </summary>
public class DownloaderManager : SingleMonoBase<DownloaderManager>
{
    public static bool IsDownLoadSuccess;

    public static IEnumerator UpdateByTxt(Action success, Action failure, bool force)
    {
        yield return null;
        failure();
    }
}
