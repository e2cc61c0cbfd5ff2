using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace DralaVex.Common
{
    /// <summary>
    /// One work record of a tool (0xC1 packet), as frmAppMain.DoSaveWordRecord stores it.
    /// </summary>
    public class ToolRecord
    {
        public int GatewayID;
        public int PairNumber;
        public int Number;
        public string Barcode;
        public string ToolTime;
        public string ToolState;
        public string Mode;
        public string ReplyTime;
        public int RealValue;
        public int TorgetValue;
        public int CountGroup;
        public int TotalGroup;
        public int CurrPro;
        public int TotalPro;
        public int Other;
    }

    /// <summary>
    /// The work records of one receiver waiting to be stored, oldest first.
    /// 0xC1 packet: [0..1] "Gb", [2] 0xC1, [3] pair, [4] length - 6, [5..6] record number,
    /// [7..13] tool time (century, year, month, day, hour, minute, second), [14] 'O' OK / 'N' NG,
    /// [15..18] real value, [19..22] target value, [23..24] bolt count, [25..26] batch count,
    /// [27] current step, [28] total steps, [31..34] other value (all ASCII hex digits),
    /// [29] and [35] zero, [30] '0' torque / '1' angle, [36..] barcode of [4] - 32 bytes,
    /// then a zero byte and the checksum.
    /// </summary>
    public class ToolsRecordsSet
    {
        public Dictionary<int, List<ToolRecord>> dList = new Dictionary<int, List<ToolRecord>>();
        private readonly Queue<ToolRecord> Records = new Queue<ToolRecord>();

        public ToolsRecordsSet(int clientId)
        {
        }

        public int GetItemCount
        {
            get { lock (Records) return Records.Count; }
        }

        public ToolRecord GetTopRecord
        {
            get { lock (Records) return Records.Dequeue(); }
        }

        private static int Hex(byte[] p, int start, int count)
        {
            return Convert.ToInt32(Encoding.ASCII.GetString(p, start, count), 16);
        }

        public void AddRecord(CyrotecPacket tp)
        {
            byte[] p = tp.ThePacket;
            ToolRecord record = new ToolRecord
            {
                GatewayID = tp.iFromClient,
                PairNumber = p[3],
                Number = p[5] * 256 + p[6],
                ToolTime = p[7].ToString("D2") + p[8].ToString("D2") + "/" + p[9].ToString("D2") + "/" + p[10].ToString("D2")
                    + " " + p[11].ToString("D2") + ":" + p[12].ToString("D2") + ":" + p[13].ToString("D2"),
                ToolState = p[14] == 0x4F ? "OK" : "NG",
                RealValue = Hex(p, 15, 4),
                TorgetValue = Hex(p, 19, 4),
                CountGroup = Hex(p, 23, 2),
                TotalGroup = Hex(p, 25, 2),
                CurrPro = Hex(p, 27, 1),
                TotalPro = Hex(p, 28, 1),
                Mode = p[30] == 0x31 ? "A" : "T",
                Other = Hex(p, 31, 4),
                ReplyTime = DateTime.Now.ToString("yyyy/MM/dd tt HH:mm:ss"),
                Barcode = "0"
            };
            if (p[36] > 0x00)
            {
                StringBuilder barcode = new StringBuilder();
                for (int t = 0; t < p[4] - 32; t++)
                {
                    if (p[36 + t] != 0xFF)
                        barcode.Append((char)p[36 + t]);
                }
                record.Barcode = Regex.Replace(barcode.ToString(), "[^a-zA-Z0-9]", "");
            }
            lock (Records)
            {
                Records.Enqueue(record);
            }
        }
    }
}
