/*
 * Talks to the server over one TCP connection where each message is a UTF-8 text line
 * "son|proto|body". Connect opens the socket and starts a background thread that puts each
 * received line into a concurrent queue, and callers take them out with TryGetMsg on their own
 * thread. SendMsg writes lines straight to the socket and needs a Connect that succeeded; after a
 * failed Connect the writer stays null and SendMsg only shows a reminder.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 网络消息中心：TCP，一行一条消息 son|proto|body，后台线程接收进队列
    /// </summary>
    public class NetMsgCenter
    {
        private StreamWriter writer;
        private readonly ConcurrentQueue<string> msgQueue = new ConcurrentQueue<string>();

        public void Connect(string ip, int port)
        {
            try
            {
                TcpClient client = new TcpClient();
                client.Connect(ip, port);
                NetworkStream stream = client.GetStream();
                // UTF8Encoding(false) writes no byte order mark, AutoFlush sends each line at
                // once, and NewLine fixes the line end to "\n" on every platform.
                writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                // IsBackground keeps this reader thread from holding the process open at exit.
                new Thread(() => Receive(reader)) { IsBackground = true }.Start();
            }
            catch (Exception e)
            {
                Debug.LogError("连接服务器失败：" + e.Message);
            }
        }

        private void Receive(StreamReader reader)
        {
            try
            {
                string line;
                // ReadLine returns null when the server closes the stream, which ends the loop
                // just as an IOException does.
                while ((line = reader.ReadLine()) != null)
                {
                    msgQueue.Enqueue(line);
                }
            }
            catch (IOException)
            {
            }
            Debug.LogError("与服务器断开连接");
        }

        public void SendMsg(int son, int proto, object body)
        {
            if (writer == null)
            {
                MonoSingleton<RemindMsgManager>.Instance.DebugLog("没有连接服务器。", 2);
                return;
            }
            // Locking the writer keeps lines sent from different threads from mixing together.
            lock (writer)
            {
                writer.WriteLine(son + "|" + proto + "|" + body);
            }
        }

        /// <summary>
        /// 取出一条收到的消息
        /// </summary>
        public bool TryGetMsg(out int son, out int proto, out string body)
        {
            son = proto = 0;
            body = "";
            string line;
            if (!msgQueue.TryDequeue(out line))
            {
                return false;
            }
            // The limit of 3 keeps any '|' inside the body: "1|2|a|b" gives son 1, proto 2 and
            // body "a|b".
            string[] strs = line.Split('|', 3);
            if (strs.Length < 3 || !int.TryParse(strs[0], out son) || !int.TryParse(strs[1], out proto))
            {
                // A malformed line is dropped and the next queued line is tried; when the queue
                // runs empty the call returns false.
                return TryGetMsg(out son, out proto, out body);
            }
            body = strs[2];
            return true;
        }
    }
}
