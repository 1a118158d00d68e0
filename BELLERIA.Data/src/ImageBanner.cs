/*
 * CMS banner data: an image, a target and up to two links. FeedSection.Map turns those links into
 * Buttons.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class ImageBanner
    {
        public string ComponentType { get; set; }
        public string Name { get; set; }
        public FeedImage Image { get; set; }
        public string Description { get; set; }
        public string Target { get; set; }

        public string LinkOneText { get; set; }
        public string LinkOneTarget { get; set; }
        public string LinkOneType { get; set; }

        public string LinkTwoText { get; set; }
        public string LinkTwoTarget { get; set; }
        public string LinkTwoType { get; set; }

        public string BannerURL { get; set; }

        /// <summary>
        /// Starts empty so that Map can append to it without a null check.
        /// </summary>
        public List<FeedButton> Buttons { get; set; } = new List<FeedButton>();

        /// <summary>
        /// Builds a new FeedButton on every access, and returns null when Target is null. Target
        /// must contain a colon.
        /// </summary>
        public FeedButton TargetAsButton => Target != null ? new FeedButton(Target) : null; 
    }
}
