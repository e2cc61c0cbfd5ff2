/*
 * Holds one outgoing TCP socket per receiver ID and gives each connected socket its own background
 * reader thread. Connect waits at most ConnectTimeout ms, raises OnClientConnect, then starts
 * ReadLoop. ReadLoop passes each read to OnReceiveData until the peer closes or the socket fails,
 * then raises OnDisconnected unless LockThread is set. An entry with an unconnected socket must be
 * in ListenReceiverSockets before Connect is called for its ID.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace WifiReceiverLib
{
    /// <summary>
    /// The program's TCP links to the receivers: one outgoing connection to each receiver
    /// (port 8080), whose reads, connection and disconnection are handed to the delegates.
    /// </summary>
    public class Receiver
    {
        public delegate void ReceiveDataCallback(int clientNumber, byte[] message, int messageSize);
        public delegate void ClientConnectCallback(int id);
        public delegate void ClientDisconnectCallback(int id);

        public ReceiveDataCallback OnReceiveData;
        public ClientConnectCallback OnClientConnect;
        public ClientDisconnectCallback OnDisconnected;

        public Dictionary<int, ReceiveConnect> ListenReceiverSockets = new Dictionary<int, ReceiveConnect>();
        /// <summary>Set before Stop: the links then end without raising OnDisconnected.</summary>
        public bool LockThread;
        public int ConnectTimeout = 3000;

        public class ReceiveConnect
        {
            public int iClientID;
            public Socket ReceiveSocket;
            public string ReceiveIP = string.Empty;
            public string ReceiveName = string.Empty;
            public int NetType;
            public bool OnlineFlag;
            public DateTime dTimer = DateTime.Now;

            public ReceiveConnect(int id, Socket socket)
            {
                iClientID = id;
                ReceiveSocket = socket;
            }
        }

        public void Connect(int id, IPAddress ip, ushort port)
        {
            ReceiveConnect client = ListenReceiverSockets[id];
            IAsyncResult result = client.ReceiveSocket.BeginConnect(ip, port, null, null);
            // On timeout the socket is closed and a TimedOut SocketException is thrown, so a retry
            // needs a new Socket in the entry.
            if (!result.AsyncWaitHandle.WaitOne(ConnectTimeout, true))
            {
                client.ReceiveSocket.Close();
                throw new SocketException((int)SocketError.TimedOut);
            }
            client.ReceiveSocket.EndConnect(result);
            client.ReceiveSocket.Blocking = true;
            client.OnlineFlag = true;
            client.dTimer = DateTime.Now;
            OnClientConnect?.Invoke(id);
            Thread reader = new Thread(() => ReadLoop(client)) { IsBackground = true };
            reader.Start();
        }

        private void ReadLoop(ReceiveConnect client)
        {
            // One buffer serves every read of this link, so OnReceiveData gets the same array each
            // time with messageSize valid bytes. A handler must copy what it keeps before the next
            // read.
            byte[] buffer = new byte[8192];
            try
            {
                while (!LockThread)
                {
                    int size = client.ReceiveSocket.Receive(buffer);
                    // A return of 0 means the peer closed the connection.
                    if (size <= 0)
                        break;
                    OnReceiveData?.Invoke(client.iClientID, buffer, size);
                }
            }
            catch (Exception ex)
            {
                if (!LockThread)
                    Console.WriteLine("Receiver " + client.iClientID + ": " + ex.Message);
            }
            // Stop closing the socket makes a blocked Receive throw. When LockThread is set, both
            // the log line and OnDisconnected are skipped.
            client.ReceiveSocket.Close();
            if (!LockThread)
                OnDisconnected?.Invoke(client.iClientID);
        }

        public void SendMessage(byte[] data, Socket socket)
        {
            if (socket != null && socket.Connected)
                socket.Send(data);
        }

        public void Stop()
        {
            foreach (ReceiveConnect client in new List<ReceiveConnect>(ListenReceiverSockets.Values))
            {
                client.OnlineFlag = false;
                client.ReceiveSocket.Close();
            }
        }
    }
}
