/*
 * Holds a preview's GET URL, POST URL and POST parameters as plain strings with value equality.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace SpotGraph.Model
{
    public class PreviewInfo
    {
        public string GetUrl { get; set; }
        public string PostParameters { get; set; }
        public string PostUrl { get; set; }

        /// <summary>
        /// Returns false for null or a non-PreviewInfo; otherwise all three strings must match
        /// exactly (ordinal, case-sensitive).
        /// </summary>
        public override bool Equals(object obj)
        {
            var info = obj as PreviewInfo;
            if (info == null)
            {
                return false;
            }

            return GetUrl == info.GetUrl
                && PostParameters == info.PostParameters
                && PostUrl == info.PostUrl;
        }

        /// <summary>
        /// Combines the same three fields that Equals uses; null strings hash to 0.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = unchecked(-1908341193);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(GetUrl);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PostParameters);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PostUrl);
            return hashCode;
        }
    }
    
}
