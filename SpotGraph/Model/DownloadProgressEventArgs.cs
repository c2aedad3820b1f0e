/*
 * Reports, for one item id, its downloaded size against its total size.
 */
using System;

namespace SpotGraph.Model
{
    public class DownloadProgressEventArgs : EventArgs
    {
        public String ItemId { get; set; }

        public long DownloadedSize { get; set; }

        public long TotalSize { get; set; }
    }
}
