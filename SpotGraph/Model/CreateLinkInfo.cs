/*
 * Holds four strings describing a created link (its GetUrl, Scope, Id and Type) and gives the
 * class value equality over them.
 */
using System;
using System.Collections.Generic;

namespace SpotGraph.Model
{
    public class CreateLinkInfo
    {
        public String GetUrl { get; set; }
        public String Scope { get; set; }
        public String Id { get; set; }
        public String Type { get; set; }

        /// <summary>
        /// Uses as, so null and objects of any other type compare unequal; the strings are compared
        /// ordinally with ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            var info = obj as CreateLinkInfo;
            if (info == null)
            {
                return false;
            }

            return GetUrl == info.GetUrl &&
                   Scope == info.Scope &&
                   Id == info.Id &&
                   Type == info.Type;
        }

        /// <summary>
        /// Hashes the same four fields as Equals in the same order, so equal instances always
        /// produce equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = -1908341193;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(GetUrl);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Scope);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Id);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Type);
            return hashCode;
        }
    }
}
