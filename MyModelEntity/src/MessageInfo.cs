/*
 * Holds one message as string fields plus a creation time, and derives a short read-only preview
 * from its content.
 */
using System;

namespace My.Model.Entity
{
    public class MessageInfo
    {
        public string MessageID { get; set; }
        public string LevelID { get; set; }
        public string TypeID { get; set; }
        public string StateID { get; set; }
        public string Title { get; set; }
        public string Images { get; set; }
        public string Content { get; set; }

        /// <summary>
        /// Computed on every read and never stored: a 120-character Content gives its first 50
        /// characters, while a 30-character one comes back whole.
        /// </summary>
        public string Describe
        {
            get
            {
                string newDescribe = string.Empty;
                // Content must be set before this property is read, since the Length check needs a
                // non-null string.
                if (Content.Length > 50)
                {
                    newDescribe = Content.Substring(0, 50);
                }
                else
                {
                    newDescribe = Content;
                }
                return newDescribe;
            }
        }
        public string CreateUserName { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
