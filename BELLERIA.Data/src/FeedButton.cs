/*
 * Parses a "type:id" link path into a typed navigation target plus its link text.
 */
using System;

namespace BELLERIA.Data
{
    public class FeedButton
    {
        public FeedButton()
        {
        }

        /// <summary>
        /// linkPath must contain a colon, or split[1] throws. For "a:b:c" the TargetId is "b" only.
        /// If the first part is not a FeedTargetType name, Type keeps its default value.
        /// </summary>
        public FeedButton(string linkPath)
        {
            var split = linkPath.Split(':');
            FeedTargetType targetType;

            if (Enum.TryParse(split[0], out targetType))//check linkpath target type is in the enum
                Type = targetType;

            TargetId = split[1];
        }

        public string LinkText { get; set; }

        public string TargetId { get; set; }

        public FeedTargetType Type { get; set; }
    }
}
