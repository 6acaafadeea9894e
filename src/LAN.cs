/*
 * Carries commands and replies over a TCP connection as ASCII text lines ending in CR LF. Connect
 * must succeed before any other call, since the other methods use the client it creates. Replies
 * are read straight from the socket into a buffer kept between calls, so bytes that arrive after
 * one line wait there for the next ReadLine.
 */
using System;
using System.Net.Sockets;
using System.Text;

namespace BT3562PCapp
{
    /// <summary>
    /// LANでの通信
    /// </summary>
    public class LAN : Communication
    {
        private TcpClient client;

        /// <summary>
        /// Received text not yet returned as a line.
        /// </summary>
        private string received = "";

        /// <param name="name">IPアドレス</param>
        /// <param name="setting">ポート番号</param>
        public override bool Connect(string name, string setting)
        {
            client = new TcpClient();
            try
            {
                client.Connect(name, int.Parse(setting));
                return true;
            }
            catch (Exception)
            {
                client.Close();
                return false;
            }
        }

        public override void SendMsg(string msg)
        {
            byte[] data = Encoding.ASCII.GetBytes(msg + "\r\n");
            client.GetStream().Write(data, 0, data.Length);
        }

        protected override string ReadLine(int timeoutMs)
        {
            client.Client.ReceiveTimeout = timeoutMs;
            byte[] buf = new byte[256];
            int end;
            // Receives until a CR LF is buffered; with "OK\r\n1" buffered, "OK" is returned and
            // "1" is kept for the next call.
            while ((end = received.IndexOf("\r\n")) < 0)
            {
                try
                {
                    int n = client.Client.Receive(buf);
                    if (n == 0)
                    {
                        return null;    //切断された
                    }
                    received += Encoding.ASCII.GetString(buf, 0, n);
                }
                catch (SocketException)
                {
                    // Any SocketException, including the one raised when ReceiveTimeout runs out,
                    // ends the wait with null.
                    return null;    //タイムアウト
                }
            }
            string line = received.Substring(0, end);
            received = received.Substring(end + 2);
            return line;
        }

        public override void Disconnect()
        {
            client.Close();
        }
    }
}
