using System.Text;

namespace DralaVex.Common
{
    /// <summary>
    /// One process parameter of a tool: four ASCII hex digits (frmAppMain.ConvertData).
    /// </summary>
    public class ToolDataRecord
    {
        public byte[] ToolHexData;
        public string ToolHexString;

        public ToolDataRecord(byte[] hex)
        {
            ToolHexData = hex;
            ConverHexString();
        }

        public void ConverHexString()
        {
            ToolHexString = Encoding.ASCII.GetString(ToolHexData);
        }
    }
}
