/*
 * A Unity component that wraps WWW requests, host name lookup, screenshots and opening links. Load
 * queues a request whose callbacks fire from Update, which polls every queued request each frame.
 * Get and Post instead return the WWW at once and only log its outcome through a coroutine.
 * ResolveHostName is a blocking DNS lookup that hands its answer to a callback before it returns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Lib.Core.Logging;
using Lib.Core.Process;
using System.Net;
using Lib.Core.Utils;

public class WebService : MonoBehaviour
{
    static Logger log = Log.GetLoggerForClass(typeof(WebService));

    #region Methods

    private void Start()
    {
    }

    /// <summary>
    /// Returns a copy of the queued Request struct. The copy shares the same WWW, but later changes
    /// to the copy do not reach the queue.
    /// </summary>
    public WebService.Request Load(int id, string url, WWWRequestCallback successCallback, WWWRequestCallback failedCallback, Dictionary<string, string> headers = null)
    {
        Request r = new Request();
        r.id = id;
        r.success = successCallback;
        r.failed = failedCallback;
        if (headers != null)
        {
            r.www = new WWW(url, null, headers);
        }
        else
        {
            r.www = new WWW(url);
        }
        mRequests.Add(r);

        return r;
    }

    public void ResolveHostName(string hostname, Call<string> callback)
    {
        IPAddress[] iparray = null;
        try
        {
            iparray = Dns.GetHostAddresses(hostname);
        }
        catch (Exception e)
        {
            // With the en-US culture, the exception goes into the remote log. With any other
            // culture, it is logged locally and the remote entry carries no exception.
            if (Singleton<Game.Config>.Inst.CURRENT_CULTURE.Name == "en-US")
            {
                log.Remote("CRITICAL.WebService.ResolveHostName", "Caught Exception on WebService.ResolveHostName Dns.GetHostAddresses: ", e);
            }
            else
            {
                log.Error("CRITICAL.WebService.ResolveHostName. Caught Exception on WebService.ResolveHostName: ", e);
                log.Remote("CRITICAL.WebService.ResolveHostName", "Caught Exception on WebService.ResolveHostName Dns.GetHostAddresses");
            }
        }

        // A failed lookup leaves iparray null, so the callback receives null.
        if (iparray == null)
        {
            if (callback != null)
            {
                callback.Process(null);
            }
            return;
        }

        log.Info("ResolveHostName. Found ", iparray.Length, " IPAddresses for Host ", hostname);
        // Only the first IPv4 address is passed on. If no address is IPv4, the callback gets
        // null.
        foreach (IPAddress i in iparray)
        {
            // Every address up to and including the first IPv4 one is logged.
            log.Info("iparray - ", i.ToString());
            if (i.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
            {
                if (callback != null)
                {
                    callback.Process(i.ToString());
                }
                return;
            }
        }

        if (callback != null)
        {
            callback.Process(null);
        }
    }

    public WWW Get(string url)
    {
        WWW www = new WWW(url);
        // The coroutine only logs the outcome, so callers poll the returned WWW themselves.
        StartCoroutine(WaitForRequest(www, "GET"));
        return www;
    }

    public WWW Post(string url, WWWForm form, Dictionary<string, string> headers)
    {
        // Only the given headers are sent with the raw form bytes. The form's own headers are not
        // added.
        WWW www = new WWW(url, form.data, headers);
        StartCoroutine(WaitForRequest(www, "POST"));

        return www;
    }

    public WWW Post(string url, WWWForm form)
    {
        WWW www = new WWW(url, form);
        StartCoroutine(WaitForRequest(www, "POST"));

        return www;
    }

    public WWW Post(string url, Dictionary<string, string> post)
    {
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, string> pair in post)
        {
            form.AddField(pair.Key, pair.Value);
        }

        return Post(url, form);
    }

    private IEnumerator WaitForRequest(WWW www, string name)
    {
        // Yielding the WWW resumes the coroutine once the request is done.
        yield return www;

        if (www.error != null)
        {
            log.Error("WebService " + name + " error, url: " + www.url + ", error: " + www.error);
        }
        else
        {
            log.Info("WebService " + name + " success, url: " + www.url);
        }
    }

    public void CaptureScreenshot(string returnFunctionName)
    {
        log.Info("CaptureScreenshot called");
        StartCoroutine(ScreenshotEncode(returnFunctionName));
    }

    private IEnumerator ScreenshotEncode(string returnFunctionName)
    {
        {
            // wait for graphics to render
            yield return new WaitForEndOfFrame();

            // create a texture to pass to encoding
            Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

            // put buffer into texture
            texture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
            texture.Apply();

            byte[] bytes = texture.EncodeToPNG();

            // remove temporary container
            Destroy(texture);

            // encode to json-compatible ascii format
            string bytesString = Convert.ToBase64String(bytes);

            log.Info("Screenshot captured");
            // With an empty function name, the image is encoded but not passed on. The RGB24
            // texture has no alpha channel.
            if (!string.IsNullOrEmpty(returnFunctionName))
            {
                log.Info("Screenshot returning by calling [", returnFunctionName, "], data size ", bytesString.Length);
                // Application.ExternalCall calls a JavaScript function of that name in the hosting
                // page, passing the base64 PNG.
                Application.ExternalCall(returnFunctionName, bytesString);
            }
        }
    }


    List<WebService.Request> mRequests = new List<WebService.Request>();
    public void Update()
    {
        // The error is checked before isDone, so a finished request with an error goes to the
        // failed callback. After RemoveAt, the index is stepped back so the next request is not
        // skipped. The count is read on each pass, so a request added by a callback is polled in
        // the same pass.
        for (int i = 0; i < mRequests.Count; ++i)
        {
            WebService.Request request = mRequests[i];
            if (string.IsNullOrEmpty(request.www.error) == false)
            {
                log.Error("Could not download from ", request.www.url,
                            " with id: ", request.id,
                            ", is Done: ", request.www.isDone,
                            ", bytes downloaded: ", request.www.bytesDownloaded,
                            " | ERROR: ", request.www.error);
                if (request.failed != null)
                {
                    request.failed(request);
                }
                mRequests.RemoveAt(i);
                --i;
            }
            else if (request.www.isDone == true)
            {
                if (request.success != null)
                {
                    request.success(request);
                }
                mRequests.RemoveAt(i);
                --i;
            }
        }
    }

    public void SpawnExternalUrl(string url)
    {
        // The stack trace is logged to show which code opened the link.
        log.Info("SpawExternalUrl: ", url,"\n", Environment.StackTrace);
        Application.OpenURL(url);
    }

    #endregion

    #region Sub-Types

    public delegate void WWWRequestCallback(WebService.Request wwwr);

    /// <summary>
    /// Because Request is a struct, the callbacks receive copies.
    /// </summary>
    public struct Request
    {
        public int id;
        public WWW www;
        public WWWRequestCallback success;
        public WWWRequestCallback failed;
    }

    #endregion
}
