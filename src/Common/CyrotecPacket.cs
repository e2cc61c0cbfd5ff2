namespace DralaVex.Common
{
    /// <summary>
    /// One whole packet cut out of a receiver's stream by frmAppMain.NormalizeServerRawPackets.
    /// Kind 3 is a "Gb" tool packet, kind 0 an "ST" record or an "OK" reply.
    /// </summary>
    public class CyrotecPacket
    {
        public int iFromClient;
        public byte[] ThePacket;
        public int Kind;

        public CyrotecPacket(int fromClient, byte[] data, int kind)
        {
            iFromClient = fromClient;
            ThePacket = data;
            Kind = kind;
        }
    }
}
