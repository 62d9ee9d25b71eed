// Stand-in for the vendor's update service, which can't be reached from here. It serves
// GET checkforupdates/v2/<key>/<version> at the prefix given as its argument and answers from
// versions.json, the newest version of each key.
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace UpdateService
{
    class Program
    {
        static void Main(string[] args)
        {
            JObject newestVersions = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "versions.json")));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("Listening on " + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string[] segments = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).Split('/');
                int count = segments.Length;
                string newest = count >= 4 && segments[count - 4] == "checkforupdates" && segments[count - 3] == "v2" ? (string)newestVersions[segments[count - 2]] : null;
                if (newest == null)
                {
                    context.Response.StatusCode = 404;
                }
                else
                {
                    // A newer version is named only when the asked version parses and is lower.
                    Version asked;
                    bool valid = Version.TryParse(segments[count - 1], out asked);
                    JObject answer = new JObject();
                    answer["LatestVersion"] = valid && Version.Parse(newest) > asked ? newest : string.Empty;
                    answer["Message"] = valid ? string.Empty : "Invalid Version";
                    byte[] body = Encoding.UTF8.GetBytes(answer.ToString());
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                context.Response.Close();
            }
        }
    }
}
