using System.Collections.Generic;

namespace DralaVex.Common
{
    /// <summary>
    /// The tools known on every receiver: ToolsList[receiver ID][pair key], where the pair key is
    /// the pair number for type 1, pair * 10 + 1 for type 2 and pair * 10 + 2 for type 3.
    /// </summary>
    public class CyrotecTool
    {
        public Dictionary<int, Dictionary<int, WifiTool>> ToolsList = new Dictionary<int, Dictionary<int, WifiTool>>();
        public int ToolsCount;

        public void AddOne()
        {
            ToolsCount++;
        }

        public void DelOne()
        {
            if (ToolsCount > 0)
                ToolsCount--;
        }

        public class WifiTool
        {
            public int Client;
            public int PairNumber;
            public int ToolType;
            public int Link;
            public bool State;
            public string MacAddress = string.Empty;
            public int NumberCount;
            public int MemorySize;
            public string Version;
            public bool LockFlag;

            public WifiTool(int client, int pair, int toolType)
            {
                Client = client;
                PairNumber = pair;
                ToolType = toolType;
            }
        }
    }
}
