using System;
using System.Collections.Generic;

namespace DralaVex.Common
{
    /// <summary>
    /// One chunk of bytes as read from a receiver's socket.
    /// </summary>
    public class RawPackets
    {
        public byte[] dataChunk;
        public int iChunkLen;
    }

    /// <summary>
    /// The raw chunks of one connected receiver, queued by the socket thread (AddToList) and taken
    /// off by the packet normalizer (GetTopItem), which keeps an unfinished packet in Remainder.
    /// </summary>
    public class MotherOfRawPackets
    {
        public const int ChunkSize = 1024;
        public int ListID;
        public int bytesRemaining;
        public byte[] Remainder = new byte[10000];
        private readonly Queue<RawPackets> Chunks = new Queue<RawPackets>();

        public MotherOfRawPackets(int listId)
        {
            ListID = listId;
        }

        public int GetItemCount
        {
            get { lock (Chunks) return Chunks.Count; }
        }

        public RawPackets GetTopItem
        {
            get { lock (Chunks) return Chunks.Dequeue(); }
        }

        public void AddToList(byte[] message, int size)
        {
            lock (Chunks)
            {
                for (int offset = 0; offset < size; offset += ChunkSize)
                {
                    RawPackets raw = new RawPackets { iChunkLen = Math.Min(ChunkSize, size - offset) };
                    raw.dataChunk = new byte[raw.iChunkLen];
                    Array.Copy(message, offset, raw.dataChunk, 0, raw.iChunkLen);
                    Chunks.Enqueue(raw);
                }
            }
        }

        public void ClearList()
        {
            lock (Chunks)
            {
                Chunks.Clear();
                bytesRemaining = 0;
            }
        }
    }
}
