/*
 * Formats a CLocationID as one line of text, writing each node's Type and ObjectID as a pair in
 * parentheses.
 */
using System;
using System.Linq;
using System.Text;
using IxteLix;



namespace GRHandler.Helpers
    {
    public class LocationIdHelper
        {
        public LocationIdHelper()
            {
            }

        internal static string LocationIDToString(CLocationID locationId)
        {
            var nodeCount = locationId.IDNode.Count();
            StringBuilder strLocationID = new StringBuilder();
            for (int i = 0; i < nodeCount; i++)
            {
                var node = locationId.IDNode[i];
                // Only the last node omits the trailing space, so two nodes give "(1,5) (2,7)" and
                // an ID with no nodes gives an empty string.
                if (i == nodeCount - 1)
                {
                    strLocationID.AppendFormat("({0},{1})", node.Type, node.ObjectID);
                }
                else
                {
                    strLocationID.AppendFormat("({0},{1}) ", node.Type, node.ObjectID);
                }
            }
            return strLocationID.ToString();
        }
    }
    }
