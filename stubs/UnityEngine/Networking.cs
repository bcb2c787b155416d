// UnityWebRequest 的替身（UnityEngine.Networking）：只读这台机器上的文件，发送时就读完。
using System.IO;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequest
    {
        private string url;
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public bool isDone { get; private set; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest { url = uri }; }

        /// <summary>
        /// Unlike Unity, which returns an async operation that finishes later, this stub returns
        /// nothing, reads url as a local file path at once and sets isDone before returning.
        /// </summary>
        public void SendWebRequest() { downloadHandler.text = File.ReadAllText(url); isDone = true; }
    }
}
