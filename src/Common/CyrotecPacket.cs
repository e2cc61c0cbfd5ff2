namespace DralaVex.Common
{
    /// <summary>
    /// One whole packet cut out of a receiver's stream by frmAppMain.NormalizeServerRawPackets.
    /// The caller's kind (3 a "Gb" tool packet, 0 an "ST" record or an "OK" reply) is not kept: nothing reads it.
    /// </summary>
    public class CyrotecPacket
    {
        public int iFromClient;
        public byte[] ThePacket;

        public CyrotecPacket(int fromClient, byte[] data, int kind)
        {
            iFromClient = fromClient;
            ThePacket = data;
        }
    }
}
