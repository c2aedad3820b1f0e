/*
 * Appearance data for a partner: lists of logo and background links, each with its URL,
 * last-modified time and ContentMD5 value. The get-only lists start empty, so they are never null.
 */
namespace SpotClient.Model
{
    using System;
    using System.Collections.Generic;

    public class SpotAppearance
    {
        public IList<SpotAppearanceLink> Logo { get; } = new List<SpotAppearanceLink>();
        public IList<SpotAppearanceLink> Background { get; } = new List<SpotAppearanceLink>();
    }

    public class SpotAppearanceLink
    {
        public string Link ;
        public DateTimeOffset LastModified ;
        public string ContentMD5 ;
    }
}
