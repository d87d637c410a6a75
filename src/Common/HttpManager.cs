/*
 * Moves files over HTTP through coroutines started by ContextEntranceUtils. UploadLogFiles
 * compresses the logs, then posts up to the last five zip archives in the list one at a time with
 * device and account fields, deleting each one that uploads without error. DownloadFile fetches a
 * URL and hands the text to a callback. Both use WWW, dispose it at the end, and run
 * asynchronously, so callers get no result directly.
 */
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.Http;
using System;

namespace com.bribevex.Common
{
    public class HttpManager
    {
        const int UploadLogMaxNum = 5;		//最多上传最近的5个日志文件

        public void UploadLogFiles()
        {
            ContextEntranceUtils.StaticStartCoroutine(WWWUpload());
        }
        private IEnumerator WWWUpload()
        {
            // Waits for compression to finish before listing, so the zip list includes the
            // archives just produced.
            yield return Singleton<LogManager>.Instance.CompressAllLogFiles();	//先压缩生成压缩文件
            string[] zipFiles = Singleton<LogManager>.Instance.GetLogZipFiles();
            if (zipFiles == null)
            {
                LogManager.LogError("UploadLogFiles is null");
                yield break;
            }
            string remoteMethod = PathUtils.LogUploadUrl;
            // Walks backward from the last entry and stops after UploadLogMaxNum entries. With 8
            // files it visits indices 7 down to 3; with 2 files, indices 1 and 0; an empty array
            // skips the loop.
            for (int i = zipFiles.Length - 1; i >= 0 && i >= zipFiles.Length - UploadLogMaxNum; i--)
            {
                string file = zipFiles[i];

                if (file == null)
                {
                    LogManager.LogError("UploadLogFiles is null");
                    continue;
                }
                LogManager.Log("Start to UploadLogFiles ", file, ", size:", file.Length);

                if (!File.Exists(file))
                {
                    LogManager.LogError("Failed to CompressAllLogFiles " + file);
                    continue;
                }

                byte[] content = FileUtils.ReadAllBytes(file);
                LogManager.Log(file, ", size is :", content.Length);
                UnityEngine.WWWForm form = new WWWForm();
                form.AddField("platform", UnitySingletonPersistent<PlatformDevice>.Instance.Platform);
                form.AddField("version", Version.GetAndroidAppVersion());
                form.AddField("udid", UnitySingletonPersistent<PlatformDevice>.Instance.Udid);
                form.AddField("user", ManagerMediator.GameRecord.System.LastAccount);
                form.AddBinaryData("file", content.ToArray(), Path.GetFileName(file), "lzma");


                WWW webRequest = new WWW(remoteMethod, form);
                // Yields one frame at a time until the request finishes, so uploads run strictly
                // one after another.
                while (!webRequest.isDone)
                {
                    yield return null;
                }

                if (webRequest.error != null)
                {
                    LogManager.LogError("Failed to upload file[" + file + "] from [" + remoteMethod + " because " + webRequest.error);
                }
                else if (File.Exists(file))
                {
                    File.Delete(file);
                }

                file = null;
                webRequest.Dispose();
                webRequest = null;
            }
        }
        public void DownloadFile(string remoteConfigUrl, Action<string> action)
        {
            ContextEntranceUtils.StaticStartCoroutine(WWWDownload(remoteConfigUrl, action));
        }
        private IEnumerator WWWDownload(string remoteConfigUrl, Action<string> action)
        {
            UnityEngine.WWW www = new WWW(remoteConfigUrl);
            yield return www;

            // An error or an empty body both count as failure, and the callback is then not
            // called. Exceptions from the callback are logged so the coroutine still reaches
            // Dispose.
            if (!string.IsNullOrEmpty(www.error) || string.IsNullOrEmpty(www.text))
            {
                LogManager.LogError(www.error);
            }
            else
            {
                try
                {
                    if (action != null)
                        action(www.text);
                }
                catch (Exception e)
                {
                    LogManager.LogError(e);
                }
            }
            www.Dispose();
        }
    }
}
