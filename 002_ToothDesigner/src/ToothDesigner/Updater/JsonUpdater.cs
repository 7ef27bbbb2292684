/*
 * One WebClient downloads the feed asynchronously, and its completion handler turns the reply into
 * an UpdateResult. StartUpdateCheck is ignored while a download is still running. The last parsed
 * feed entry is kept for OpenUrl, so OpenUrl relies on an earlier check having found an entry.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ToothDesigner.Updater
{
    /// <summary>
    /// Fetches the update feed, compares its version with VersionInfo.SoftwareVersion and
    /// reports through CheckCompleted.
    /// </summary>
    internal class JsonUpdater : IDisposable
    {
        private readonly Uri _appCastUri;
        private readonly WebClient _client;

        private AppCastItem _lastCheckResult;

        public JsonUpdater(string appCastUrl)
        {
            // A relative or malformed address makes this constructor throw, so no updater is
            // created.
            _appCastUri = new Uri(appCastUrl, UriKind.Absolute);

            _client = new WebClient();
            // Subscribed once here, so every completed download, failed or not, ends in
            // AppCastDownloaded.
            _client.DownloadStringCompleted += AppCastDownloaded;
        }

        #region IDisposable Support
        private bool _disposed; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _client.Dispose();
                }

                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        public event EventHandler<UpdateResult> CheckCompleted;

        public void OpenUrl()
        {
            try
            {
                // open-url is preferred, and download-url is used when it is empty. Only absolute
                // http or https links are opened; anything else returns silently.
                var linkUrl = string.IsNullOrEmpty(_lastCheckResult.OpenUrl)
                    ? _lastCheckResult.DownloadUrl
                    : _lastCheckResult.OpenUrl;
                if (!Uri.TryCreate(linkUrl, UriKind.Absolute, out Uri linkUri)
                    || (linkUri.Scheme != Uri.UriSchemeHttp && linkUri.Scheme != Uri.UriSchemeHttps))
                {
                    return;
                }
                // Shell execution hands the URL to the system's default handler. Launch failures
                // of the two caught kinds are swallowed.
                using var process = new Process
                {
                    StartInfo = {UseShellExecute = true, FileName = linkUri.AbsoluteUri}
                };
                process.Start();
            }
            catch (InvalidOperationException)
            {
            }
            catch (Win32Exception)
            {
            }
        }

        public void StartUpdateCheck()
        {
            // A call during a pending download is dropped and raises no event of its own.
            if (_client.IsBusy)
                return;
            _client.DownloadStringAsync(_appCastUri);
        }

        protected void OnCheckCompleted(UpdateResult result)
        {
            CheckCompleted?.Invoke(this, result);
        }

        private void AppCastDownloaded(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
            {
                // For a cancelled download, Error is null while Success is false.
                OnCheckCompleted(new UpdateResult(false, e.Error, false, null));
                return;
            }

            try
            {
                JObject srcJson = JObject.Parse(e.Result);
                // A missing "updates" or "windows" key yields null and counts as a successful
                // check with nothing found. An entry lacking required fields throws a
                // JsonException, which is caught below.
                AppCastItem updateInfo = srcJson["updates"]?["windows"]?.ToObject<AppCastItem>();
                if (updateInfo == null)
                {
                    OnCheckCompleted(new UpdateResult(true, null, false, null));
                    return;
                }

                var currentVersion = new Version(VersionInfo.SoftwareVersion);
                var latestVersion = new Version(updateInfo.LatestVersion);
                // Version compares number by number, so 1.10.0 is newer than 1.9.2, unlike a
                // string comparison.
                bool newVersionFound = latestVersion.CompareTo(currentVersion) > 0;
                // Stored only after both versions have parsed.
                _lastCheckResult = updateInfo;
                OnCheckCompleted(new UpdateResult(true, null, newVersionFound, updateInfo));
            }
            // A latest version that is not a version number fails the check as a bad feed does.
            catch (Exception ex) when (ex is JsonException || ex is ArgumentException || ex is FormatException || ex is OverflowException)
            {
                OnCheckCompleted(new UpdateResult(false, ex, false, null));
            }
        }
    }
}
