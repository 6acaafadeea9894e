/*
 * Carries the same CR LF text lines over a serial port whose name and bit rate Connect takes.
 * Setting NewLine to CR LF lets ReadLine strip the terminator, and each read sets its own timeout
 * and turns a TimeoutException into null.
 */
using System;
using System.IO.Ports;

namespace BT3562PCapp
{
    /// <summary>
    /// RS-232Cでの通信
    /// </summary>
    public class RS_232C : Communication
    {
        private SerialPort port;

        /// <param name="name">ポート名</param>
        /// <param name="setting">通信速度(bps)</param>
        public override bool Connect(string name, string setting)
        {
            port = new SerialPort(name, int.Parse(setting));
            port.NewLine = "\r\n";
            try
            {
                port.Open();
                return true;
            }
            catch (Exception)
            {
                // A port that fails to open is disposed, so nothing is left open.
                port.Dispose();
                return false;
            }
        }

        public override void SendMsg(string msg)
        {
            port.Write(msg + "\r\n");
        }

        protected override string ReadLine(int timeoutMs)
        {
            port.ReadTimeout = timeoutMs;
            try
            {
                return port.ReadLine();
            }
            catch (TimeoutException)
            {
                return null;
            }
        }

        public override void Disconnect()
        {
            port.Close();
        }
    }
}
