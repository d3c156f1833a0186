/*
 * Finds decoration placeholders in a GameObject hierarchy by name and turns each one into a
 * DecorationNodeSpecifier. A placeholder name has the base prefix, a kind (type or exact), a
 * value, and optionally the userdefined qualifier with an index. The parts are joined by double
 * underscores or by the legacy colon. Each child's descendants are listed before the child itself,
 * and the result is null when nothing matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.DecorationNodes
{
    public static class DecorationNodesParser 
    {
        public const string kLegacyDecorationNodeNameDelimiter = ":";
        public const string kDecorationNodeNameDelimiter = "__";
        public const string kDecorationNodeNameBasePrefix = "decoration_node";

        /// <summary>
        /// Second name part, choosing whether the node is picked by node type name or by exact
        /// numeric id.
        /// </summary>
        public const string kDecorationNodeSpecifierByNodeType  = "type";
        public const string kDecorationNodeSpecifierByNodeExact = "exact";
        /// <summary>
        /// Fourth name part marking a user-defined node; the fifth part is then its index.
        /// </summary>
        public const string kDecorationNodeQualifierUserDefined = "userdefined";
        /// <summary>
        /// Cached because string.Split takes string delimiters as an array.
        /// </summary>
        private static string[] kDecorationNodeNameDelimiterAsArray = new string[] { kDecorationNodeNameDelimiter };

        /// <summary>
        /// Returns null rather than an empty list when no placeholder matches.
        /// </summary>
        public static List<DecorationNodeSpecifier> ParseNodes(GameObject targetGO)
        {
            List<DecorationNodeSpecifier> decorationNodeSpecifierList = ParseDecorationNodesRecursive(targetGO);
            return decorationNodeSpecifierList;
        }

        private static List<DecorationNodeSpecifier> ParseDecorationNodesRecursive(GameObject go)
        {
            List<DecorationNodeSpecifier> decorationNodeSpecifierList = null;

            // Only descendants are visited; the object passed in is never tested itself.
            foreach (Transform t in go.transform)
            {
                // Recurses first, so the specifiers of this child's descendants come before the
                // child's own.
                if (t.childCount > 0)
                {
                    List<DecorationNodeSpecifier> childNodes = ParseDecorationNodesRecursive(t.gameObject);
                    if (childNodes != null)
                    {
                        if (decorationNodeSpecifierList == null)
                        {
                            decorationNodeSpecifierList = new List<DecorationNodeSpecifier>();
                        }

                        decorationNodeSpecifierList.AddRange(childNodes);
                    }
                }

                GameObject gameObject = t.gameObject;
                if (gameObject.name.StartsWith(kDecorationNodeNameBasePrefix))
                {
                    // Legacy names use : as the delimiter; treat them as if they were named with the current delimiter.
                    string goName = gameObject.name.Replace(kLegacyDecorationNodeNameDelimiter, kDecorationNodeNameDelimiter);
                    // Empty entries are removed, so repeated delimiters produce no blank parts.
                    // Example: decoration_node:type:tree becomes decoration_node__type__tree and
                    // splits into three parts, while decoration_node__exact__12__userdefined__0
                    // splits into five.
                    string[] stringSplits = goName.Split(kDecorationNodeNameDelimiterAsArray, StringSplitOptions.RemoveEmptyEntries);
                    if (stringSplits.Length >= 3)
                    {
                        // Rejects names whose first part only begins with the prefix, such as
                        // decoration_nodeX__type__a.
                        if (stringSplits[0].Equals(kDecorationNodeNameBasePrefix))
                        {
                            int nodeId = -1;
                            string nodeType = null;
                            int userNodeIndex = -1;
                            bool isUserDefinedNode = false;
                            // The qualifier counts only when there are exactly five parts;
                            // int.Parse throws on a non-numeric index, and the exception leaves
                            // ParseNodes.
                            if (stringSplits.Length == 5 && stringSplits[3].Equals(kDecorationNodeQualifierUserDefined))
                            {
                                isUserDefinedNode = true;
                                userNodeIndex = int.Parse(stringSplits[4]);
                            }
                            // Any other kind matches no case and adds nothing.
                            switch (stringSplits[1])
                            {
                                // Type nodes keep node id -1 and carry the third part as their
                                // type name.
                                case kDecorationNodeSpecifierByNodeType:
                                    nodeType = stringSplits[2];
                                    if (!string.IsNullOrEmpty(nodeType))
                                    {
                                        if (decorationNodeSpecifierList == null)
                                        {
                                            decorationNodeSpecifierList = new List<DecorationNodeSpecifier>();
                                        }

                                        decorationNodeSpecifierList.Add(new DecorationNodeSpecifier(isUserDefinedNode ? DecorationNodeSpecifier.NodeSpecifierType.UserDefined : DecorationNodeSpecifier.NodeSpecifierType.Type, nodeId, nodeType, userNodeIndex, gameObject.transform));
                                    }
                                    break;
                                // Exact nodes carry a parsed id and a null node type, which the
                                // loader files under its EXACT key.
                                case kDecorationNodeSpecifierByNodeExact:

                                    // Throws FormatException when the third part is not an
                                    // integer.
                                    nodeId = int.Parse(stringSplits[2]);

                                    if (decorationNodeSpecifierList == null)
                                    {
                                        decorationNodeSpecifierList = new List<DecorationNodeSpecifier>();
                                    }

                                    decorationNodeSpecifierList.Add(new DecorationNodeSpecifier(isUserDefinedNode ? DecorationNodeSpecifier.NodeSpecifierType.UserDefined : DecorationNodeSpecifier.NodeSpecifierType.Exact, nodeId, nodeType, userNodeIndex, gameObject.transform));
                                    break;
                            }
                        }
                    }
                }
            }
            
            return decorationNodeSpecifierList;
        }

    }
}
