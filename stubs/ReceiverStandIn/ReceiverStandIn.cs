// Stand-in receiver: a plain replacement for the Wi-Fi/Ethernet receiver boxes that relay the tools'
// packets. It listens on a loopback address (127.0.0.1 and port 8080 unless given), serves the program's link,
// prints every command it receives and every packet it sends, and plays a script:
//
//   mono ReceiverStandIn.exe SCRIPT [PORT] [ADDRESS]
//
// Script lines (# starts a comment; numbers are decimal unless said otherwise):
//   tool PAIR TYPE MAC VERSION MEMORY [unpaired]   a tool (type 1 to 3); unpaired ones are left out of the
//                                                  status report until a 'pair ... add' line
//   record PAIR NUMBER OK|NG REAL TARGET COUNT BATCH STEP STEPS T|A OTHER [BARCODE] [lost]
//                                                  a work record (0xC1); 'lost' holds it back until the
//                                                  program asks for its number again
//   st PAIR NUMBER OK|NG ID STEP                   a SAM11EQ record ("ST" ... "END\n") of that tool
//   param PAIR PROCESS V1 .. V13                   the 13 parameters (hex) of process 1 to 8
//   params PAIR                                    sends the eight parameter blocks (0xC3, 'R' 0x81-0x88)
//   loop PAIR DIGITS                               sends the loop status (0xC3, 'L', 8 hex digits)
//   pair PAIR TYPE add|delete                      a pairing packet (0x1E)
//   link PAIR TYPE STATE                           a link state packet (0x13): 1 linked, 2 busy, 0 none
//   wait MILLISECONDS
// The events play in order once the program has sent its start and time packets and asked for the MAC
// of every linked tool. A record's packet must not be 80 bytes long (barcode of 42 characters), and no
// "Gb" packet may hold the bytes "ST", as the program reads those as the start of a SAM11EQ record.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ReceiverStandIn
{
    public class StandIn
    {
        public class Tool
        {
            public int Pair, Type, Memory, Link = 1;
            public byte[] Mac;
            public string Version;
            public bool Paired = true;
        }

        public readonly List<Tool> Tools = new List<Tool>();
        public readonly List<string[]> Events = new List<string[]>();
        public readonly List<string> Log = new List<string>();
        private TcpListener listener;
        private readonly List<Socket> links = new List<Socket>();
        private volatile bool stopping;

        public StandIn(string script)
        {
            foreach (string raw in script.Split('\n'))
            {
                string line = raw.Split('#')[0].Trim();
                if (line.Length == 0) continue;
                string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (w[0] == "tool")
                    Tools.Add(new Tool { Pair = int.Parse(w[1]), Type = int.Parse(w[2]), Mac = w[3].Split(':').Select(h => Convert.ToByte(h, 16)).ToArray(),
                        Version = w[4], Memory = int.Parse(w[5]), Paired = !(w.Length > 6 && w[6] == "unpaired") });
                else
                    Events.Add(w);
            }
        }

        public int Start(int port, string address = "127.0.0.1")
        {
            listener = new TcpListener(IPAddress.Parse(address), port);
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            stopping = true;
            listener.Stop();
            lock (links)
                foreach (Socket s in links) s.Close();
        }

        private void Print(string text)
        {
            lock (Log) Log.Add(text);
            Console.WriteLine(text);
        }

        private static string Hex(byte[] data) => string.Join(" ", data.Select(b => b.ToString("X2")));

        public static byte CalChecksum(byte[] source, int count)
        {
            int temp = 0;
            for (int i = 0; i < count; i++) temp += source[i];
            return (byte)((temp % 256) ^ 0xFF);
        }

        private void AcceptLoop()
        {
            try
            {
                while (!stopping)
                {
                    Socket socket = listener.AcceptSocket();
                    lock (links) links.Add(socket);
                    Print("connected: " + socket.RemoteEndPoint);
                    new Thread(() => Serve(socket)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) when (stopping) { }
        }

        private class Link
        {
            public Socket Socket;
            public bool Started, TimeSet, Playing;
            public readonly HashSet<int> MacAsked = new HashSet<int>();
            public readonly Dictionary<int, List<string[]>> Held = new Dictionary<int, List<string[]>>();
        }

        private void Send(Link link, byte[] packet)
        {
            lock (link)
            {
                Print("---> " + Hex(packet));
                link.Socket.Send(packet);
                Thread.Sleep(30);
            }
        }

        private void Serve(Socket socket)
        {
            Link link = new Link { Socket = socket };
            List<byte> pending = new List<byte>();
            byte[] buffer = new byte[1024];
            try
            {
                while (true)
                {
                    int n = socket.Receive(buffer);
                    if (n <= 0) break;
                    pending.AddRange(buffer.Take(n));
                    while (pending.Count > 1)
                    {
                        int size = CommandSize(pending);
                        if (size > pending.Count) break;
                        byte[] command = pending.Take(size).ToArray();
                        pending.RemoveRange(0, size);
                        Print("<--- " + Hex(command));
                        Answer(link, command);
                    }
                }
            }
            catch (Exception ex) when (!(ex is ThreadAbortException))
            {
                if (!stopping) Print("link error: " + ex.Message);
            }
            Print("disconnected");
            socket.Close();
        }

        /// <summary>The length of the program's command at the head of the data: 0x61, then the kind.</summary>
        private static int CommandSize(List<byte> data)
        {
            if (data[0] != 0x61) return 1;
            switch (data[1])
            {
                case 0x06: return 5;     // start: 61 06 FF 00 99
                case 0x24: return 12;    // time: 61 24 FF 07 cc yy MM dd HH mm ss ck
                case 0x05: return 6;     // MAC request: 61 05 pair 01 type ck
                case 0x0E: return 15;    // resend: 61 0E pair 0A start end MAC ck
                default: return data.Count;
            }
        }

        private void Answer(Link link, byte[] c)
        {
            if (c[0] != 0x61 || c.Length < 5) return;
            if (c.Length > 5 && c[c.Length - 1] != CalChecksum(c, c.Length - 1) && c[1] != 0x05)
                Print("bad checksum");
            switch (c[1])
            {
                case 0x06:
                    link.Started = true;
                    break;
                case 0x24:
                    link.TimeSet = true;
                    if (link.Started)
                        foreach (int pair in Tools.Where(t => t.Paired).Select(t => t.Pair).Distinct())
                            Send(link, Status(pair));
                    break;
                case 0x05:
                    Tool tool = Tools.FirstOrDefault(t => t.Pair == c[2] && t.Type == c[4]);
                    if (tool == null) return;
                    Send(link, MacPacket(tool));
                    link.MacAsked.Add(tool.Pair * 10 + tool.Type);
                    bool all = Tools.Where(t => t.Paired && t.Type == 1 && t.Link == 1).All(t => link.MacAsked.Contains(t.Pair * 10 + t.Type));
                    if (all && !link.Playing)
                    {
                        link.Playing = true;
                        new Thread(() => Play(link)) { IsBackground = true }.Start();
                    }
                    break;
                case 0x0E:
                    int start = c[4] * 256 + c[5], end = c[6] * 256 + c[7];
                    List<string[]> held;
                    lock (link.Held)
                        held = link.Held.TryGetValue(c[2], out var list) ? list.Where(r => int.Parse(r[2]) >= start && int.Parse(r[2]) <= end).ToList() : new List<string[]>();
                    foreach (string[] record in held)
                    {
                        Send(link, RecordPacket(record));
                        lock (link.Held) link.Held[c[2]].Remove(record);
                    }
                    break;
            }
        }

        private void Play(Link link)
        {
            try
            {
                foreach (string[] w in Events)
                {
                    if (stopping) return;
                    int pair = int.Parse(w[1]);
                    switch (w[0])
                    {
                        case "record":
                            if (w.Last() == "lost")
                            {
                                lock (link.Held)
                                {
                                    if (!link.Held.ContainsKey(pair)) link.Held[pair] = new List<string[]>();
                                    link.Held[pair].Add(w);
                                }
                                Print("held back: record " + w[2] + " of pair " + pair);
                            }
                            else
                                Send(link, RecordPacket(w));
                            break;
                        case "st":
                            Send(link, STPacket(w));
                            break;
                        case "params":
                            for (int process = 1; process <= 8; process++)
                                Send(link, ParameterPacket(pair, process));
                            break;
                        case "loop":
                            byte[] loop = Gb(0xC3, pair, new byte[] { 0x4C }.Concat(Encoding.ASCII.GetBytes(w[2].PadRight(8, '0'))).Concat(new byte[2]).ToArray());
                            Send(link, loop);
                            break;
                        case "pair":
                            Tool paired = Tools.First(t => t.Pair == pair && t.Type == int.Parse(w[2]));
                            paired.Paired = w[3] == "add";
                            Send(link, Gb(0x1E, pair, new byte[] { (byte)paired.Type, (byte)(paired.Paired ? 1 : 0) }));
                            break;
                        case "link":
                            Send(link, Gb(0x13, pair, new byte[] { byte.Parse(w[2]), byte.Parse(w[3]) }));
                            break;
                        case "wait":
                            Thread.Sleep(pair);
                            break;
                    }
                }
                Print("script done");
            }
            catch (Exception ex) when (!(ex is ThreadAbortException))
            {
                if (!stopping) Print("play error: " + ex.Message);
            }
        }

        /// <summary>"Gb", command, pair, length (all bytes less 6), payload, checksum.</summary>
        public static byte[] Gb(byte command, int pair, byte[] payload)
        {
            byte[] p = new byte[payload.Length + 6];
            p[0] = 0x47; p[1] = 0x62; p[2] = command; p[3] = (byte)pair; p[4] = (byte)(p.Length - 6);
            payload.CopyTo(p, 5);
            p[p.Length - 1] = CalChecksum(p, p.Length - 1);
            return p;
        }

        private byte[] Status(int pair)
        {
            byte[] state = new byte[3];
            foreach (Tool t in Tools.Where(t => t.Pair == pair && t.Paired))
                state[t.Type - 1] = (byte)(0x10 | t.Link);
            return Gb(0x12, pair, state);
        }

        private static byte[] MacPacket(Tool t)
        {
            List<byte> payload = new List<byte> { (byte)t.Type };
            payload.AddRange(t.Mac);
            if (t.Type == 1) payload.Add(0);
            payload.Add((byte)(t.Memory >> 8));
            payload.Add((byte)(t.Memory & 0xFF));
            payload.Add((byte)t.Version[0]);
            payload.Add((byte)t.Version[t.Version.Length - 1]);
            return Gb(0x10, t.Pair, payload.ToArray());
        }

        private static byte[] Now()
        {
            DateTime now = DateTime.Now;
            return new byte[] { (byte)(now.Year / 100), (byte)(now.Year % 100), (byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute, (byte)now.Second };
        }

        private static byte[] Ascii(int value, int digits) => Encoding.ASCII.GetBytes(value.ToString("X" + digits));

        /// <summary>A 0xC1 work record laid out as DralaVex.Common.ToolsRecordsSet reads it.</summary>
        public static byte[] RecordPacket(string[] w)
        {
            int number = int.Parse(w[2]);
            string barcode = w.Length > 12 && w[12] != "lost" ? w[12] : "";
            List<byte> payload = new List<byte> { (byte)(number >> 8), (byte)(number & 0xFF) };
            payload.AddRange(Now());
            payload.Add((byte)(w[3] == "OK" ? 'O' : 'N'));
            payload.AddRange(Ascii(int.Parse(w[4]), 4));
            payload.AddRange(Ascii(int.Parse(w[5]), 4));
            payload.AddRange(Ascii(int.Parse(w[6]), 2));
            payload.AddRange(Ascii(int.Parse(w[7]), 2));
            payload.AddRange(Ascii(int.Parse(w[8]), 1));
            payload.AddRange(Ascii(int.Parse(w[9]), 1));
            payload.Add(0);
            payload.Add((byte)(w[10] == "A" ? '1' : '0'));
            payload.AddRange(Ascii(int.Parse(w[11]), 4));
            payload.Add(0);
            payload.AddRange(Encoding.ASCII.GetBytes(barcode));
            payload.Add(0);
            return Gb(0xC1, int.Parse(w[1]), payload.ToArray());
        }

        private byte[] STPacket(string[] w)
        {
            Tool t = Tools.First(x => x.Pair == int.Parse(w[1]) && x.Type == 1);
            int number = int.Parse(w[2]);
            List<byte> p = new List<byte> { 0x53, 0x54, 27, 0xCC, (byte)(w[3] == "OK" ? 1 : 2), (byte)(number >> 8), (byte)(number & 0xFF), 0,
                byte.Parse(w[4]), byte.Parse(w[5]) };
            p.AddRange(t.Mac);
            p.AddRange(Now());
            p.AddRange(Encoding.ASCII.GetBytes("END\n"));
            return p.ToArray();
        }

        /// <summary>Block 'R' 0x80+process: the 13 parameters (two bytes each), two zero bytes and the block's checksum.</summary>
        private byte[] ParameterPacket(int pair, int process)
        {
            string[] values = Events.FirstOrDefault(e => e[0] == "param" && int.Parse(e[1]) == pair && int.Parse(e[2]) == process);
            byte[] block = new byte[31];
            block[0] = 0x52;
            block[1] = (byte)(0x80 + process);
            for (int j = 0; j < 13; j++)
            {
                int value = values == null ? 0 : Convert.ToInt32(values[3 + j], 16);
                block[2 + 2 * j] = (byte)(value >> 8);
                block[3 + 2 * j] = (byte)(value & 0xFF);
            }
            byte[] summed = block.Skip(1).ToArray();
            block[30] = CalChecksum(summed, 29);
            return Gb(0xC3, pair, block);
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: ReceiverStandIn.exe SCRIPT [PORT] [ADDRESS]");
                return;
            }
            StandIn standIn = new StandIn(File.ReadAllText(args[0]));
            string address = args.Length > 2 ? args[2] : "127.0.0.1";
            int port = standIn.Start(args.Length > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : 8080, address);
            Console.WriteLine("stand-in receiver listening on " + address + ":" + port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
