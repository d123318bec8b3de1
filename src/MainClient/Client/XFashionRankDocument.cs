/*
 * Holds one ranking entry as plain public fields: value, role id, rank, shown rank, name, guild,
 * friend flag, server info and title id.
 */
using UnityEngine;

namespace XMainClient
{    
    public class FashionRankData
    {
        public uint value;
        public ulong roleID;
        public int rank;
        public string name;
        public uint pro;
        public string guildname;
        public int showrank;
        public bool isfriend;
        public TALNEVEX.ServerInfo serverinfo;
        public uint titleid;
    }    
}
