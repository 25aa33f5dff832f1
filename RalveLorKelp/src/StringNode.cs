using System;
using System.Linq;
using System.Text;

namespace RalveLor.Kelp {
    /// <summary>
    /// String holding block
    /// </summary>
    public class StringNode : Block {
        /// <summary>
        /// Default cosntructor
        /// </summary>
        public StringNode() {
            blockType = "STRING";
        }

        /// <summary>
        /// Constructor with string content
        /// </summary>
        /// <param name="content"></param>
        public StringNode(string content)
            : this() {
            Content = content;
        }

        /// <summary>
        /// Inherit base class's abstract
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public override bool AddChild(Block child) {
            // Only other string nodes are accepted, and their text is merged into this node rather
            // than kept as a child.
            StringNode strNode = child as StringNode;
            if (strNode != null) {
                // Joining text appends in order, so "ab" plus "cd" gives "ab" followed by "cd" as
                // "abcd".
                Content += strNode.Content;
                return true;
            }
            // Any block that is not a string node is refused, and false is returned to the caller.
            return false;
        }

        /// <summary>
        /// Inherit base class's abstract
        /// </summary>
        /// <returns></returns>
        public override string GetContent() {
            // A node made with the default constructor and no content set gives an empty string.
            return Content ?? "";
        }

        /// <summary>
        /// Inherit base class's abstract
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public override StringBuilder GetContent(StringBuilder str) {
            // A null builder gets a new one, so callers can start a chain of appends by passing
            // null.
            if (str == null) {
                str = new StringBuilder();
            }
            // Appending null content adds nothing, so the builder is never left in an error state.
            str.Append(Content);
            return str;
        }

        /// <summary>
        /// Content stored
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// String representation
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            // Returns the raw text, which may be null when no content was set.
            return Content;
        }

        /// <summary>
        /// Inherit base class's method
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="spacer"></param>
        /// <param name="currentSpace"></param>
        public override void Description(StringBuilder builder, string spacer, string currentSpace) {
            // String nodes have no children, so spacer is unused and the text is shown quoted at
            // the current indent.
            builder.Append(currentSpace + "\"" + Content + "\"" + Environment.NewLine);
        }

        /// <summary>
        /// Inherit base class's abstract
        /// </summary>
        /// <returns></returns>
        public override Block Clone() {
            // The content is passed to the new node, and copyProperty carries over the base
            // block's properties.
            StringNode newNode = new StringNode(Content);
            copyProperty(newNode);
            return newNode;
        }
    }
}
