/*
 * Both calls build an HttpWebRequest with no proxy and pass it to ReadBody, which blocks until the
 * reply arrives and reads it to the end. doHttpPost first turns the form into an URL-encoded body
 * and writes it before ReadBody asks for the response.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Scale.utils
{
    /// <summary>
    /// HTTP calls to the cloud service: GET with the login token in the access_token header, and
    /// the form POST of the login. Both return the reply body as UTF-8 text.
    /// </summary>
    public static class CallJavaUtil
    {
        public static String doHttpGet(String url, String token)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            // No proxy: the service is addressed directly.
            request.Proxy = null;
            // With a null token the request goes out without any access_token header.
            if (token != null)
            {
                request.Headers["access_token"] = token;
            }
            return ReadBody(request);
        }

        public static String doHttpPost(String url, Dictionary<String, String> form)
        {
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<String, String> field in form)
            {
                if (body.Length > 0)
                {
                    body.Append('&');
                }
                // Keys and values are percent-encoded and a null value is sent as empty, so {
                // username: "a b", password: null } becomes "username=a%20b&password=".
                body.Append(Uri.EscapeDataString(field.Key)).Append('=').Append(Uri.EscapeDataString(field.Value ?? ""));
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body.ToString());
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Proxy = null;
            request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            // The length and content type must be set before GetRequestStream starts the request.
            request.ContentLength = bytes.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            return ReadBody(request);
        }

        private static String ReadBody(HttpWebRequest request)
        {
            // GetResponse throws a WebException for error statuses such as 404 or 500, so the
            // caller gets an exception instead of that reply's body.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
