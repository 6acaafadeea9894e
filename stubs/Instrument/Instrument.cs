// Stand-in for the battery tester, a device these machines lack. It listens on 127.0.0.1 and
// answers the commands the program sends, one CR LF ended line each, from state that commands
// and its console input set. Console input plays the front panel and the I/O connector:
//   <number> [<number>]  a new reading: R or V in that mode, or R and V (12.345E-3 4.12345E+0)
//   R | V | RV           measuring mode
//   IMM | EXT            trigger source
//   DATA ON | DATA OFF   data output
//   TRIG                 a trigger input (I/O bit 0; under EXT also the end of a measurement)
//   BACK                 a take-back input (I/O bit 3)
// Usage: mono Instrument.exe <port> [--header] [--idn=<identity>]  (--idn= answers no *IDN?)
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Instrument
{
    public class Instrument
    {
        static readonly double[] RRanges = { 3e3, 300, 30, 3, 300e-3, 30e-3, 3e-3 };
        static readonly string[] RTexts = { "3.0000E+3", "300.00E+0", "30.000E+0", "3.0000E+0", "300.00E-3", "30.000E-3", "3.0000E-3" };
        static readonly double[] VRanges = { 1000, 300, 100, 60, 20, 10, 6 };
        static readonly string[] VTexts = { "1.00000E+3", "300.000E+0", "100.000E+0", "60.0000E+0", "20.0000E+0", "10.00000E+0", "6.00000E+0" };

        public string Idn = "BRILAVEL,BT3562,000001,V1.00";
        public bool Header;
        public bool Auto;
        public int RRange = 3, VRange = 6;
        public bool DataOut;
        public string TriggerSource = "IMM";
        public string Mode = "RV";
        public string R = "12.345E-3", V = "4.12345E+0";
        bool triggerIn, backIn, measured;
        readonly object sync = new object();
        TcpListener listener;

        public static void Main(string[] args)
        {
            var inst = new Instrument();
            foreach (string a in args)
            {
                if (a == "--header") inst.Header = true;
                else if (a.StartsWith("--idn=")) inst.Idn = a.Substring(6);
            }
            Console.WriteLine("Instrument stand-in on 127.0.0.1:" + inst.Listen(int.Parse(args[0])));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine(inst.Input(line) ? "ok" : "?");
            }
        }

        /// <summary>
        /// Starts listening (port 0 picks a free one) and returns the port.
        /// </summary>
        public int Listen(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient c = listener.AcceptTcpClient();
                        new Thread(() => Serve(c)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            listener.Stop();
        }

        void Serve(TcpClient c)
        {
            using (c)
            {
                var reader = new StreamReader(c.GetStream(), Encoding.ASCII);
                var stream = c.GetStream();
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string reply = Command(line);
                        if (reply != null)
                        {
                            byte[] b = Encoding.ASCII.GetBytes(reply + "\r\n");
                            stream.Write(b, 0, b.Length);
                        }
                    }
                }
                catch (IOException) { }
            }
        }

        /// <summary>
        /// Carries out one command and returns its reply, or null when there is none.
        /// </summary>
        public string Command(string line)
        {
            line = line.Trim();
            int sp = line.IndexOf(' ');
            string head = (sp < 0 ? line : line.Substring(0, sp)).ToUpperInvariant().TrimStart(':')
                .Replace("TRIGGER", "TRIG").Replace("SOURCE", "SOUR");
            string arg = sp < 0 ? "" : line.Substring(sp + 1).Trim().ToUpperInvariant();
            lock (sync)
            {
                switch (head)
                {
                    case "*IDN?": return Idn == "" ? null : Idn;
                    case "HEADER?": return Header ? ":HEADER ON" : "OFF";
                    case "AUT": Auto = arg == "ON"; return null;
                    case "AUT?": return Auto ? "ON" : "OFF";
                    case "RES:RANG": RRange = Pick(RRanges, arg); Auto = false; return null;
                    case "RES:RANG?": return RTexts[RRange];
                    case "VOLT:RANG": VRange = Pick(VRanges, arg); Auto = false; return null;
                    case "VOLT:RANG?": return VTexts[VRange];
                    case "SYST:DATA": DataOut = arg == "ON"; return null;
                    case "SYST:DATA?": return DataOut ? "ON" : "OFF";
                    case "TRIG:SOUR": TriggerSource = arg.StartsWith("EXT") ? "EXT" : "IMM"; return null;
                    case "TRIG:SOUR?": return TriggerSource;
                    case "MODE?": return (Header ? ":MODE " : "") + Mode;
                    case "FETCH?":
                    case "FETC?":
                        return Mode == "R" ? R : Mode == "V" ? V : R + "," + V;
                    case "IO:IN?":
                        int bits = (triggerIn ? 1 : 0) | (backIn ? 8 : 0);
                        triggerIn = backIn = false;
                        return (Header ? ":IO:IN " : "") + bits;
                    case "ESR0?":
                        bool ended = TriggerSource == "IMM" || measured;
                        measured = false;
                        return ended ? "1" : "0";
                    default: return null;
                }
            }
        }

        /// <summary>
        /// The smallest range that holds the value.
        /// </summary>
        static int Pick(double[] ranges, string arg)
        {
            double v = double.Parse(arg, CultureInfo.InvariantCulture);
            int i = 0;
            while (i < ranges.Length - 1 && ranges[i + 1] >= v * 0.999) i++;
            return i;
        }

        /// <summary>
        /// One line of console input; false when it is not understood.
        /// </summary>
        public bool Input(string line)
        {
            string[] w = line.Trim().ToUpperInvariant().Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return false;
            lock (sync)
            {
                double d;
                if (double.TryParse(w[0], NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                {
                    if (w.Length > 1) { R = w[0]; V = w[1]; }
                    else if (Mode == "V") V = w[0];
                    else R = w[0];
                }
                else if (w[0] == "R" || w[0] == "V" || w[0] == "RV") Mode = w[0];
                else if (w[0] == "IMM" || w[0] == "EXT") TriggerSource = w[0];
                else if (w[0] == "DATA" && w.Length > 1) DataOut = w[1] == "ON";
                else if (w[0] == "TRIG") { triggerIn = true; if (TriggerSource == "EXT") measured = true; }
                else if (w[0] == "BACK") backIn = true;
                else return false;
            }
            return true;
        }
    }
}
