namespace SpotGraph.Model
{
    /// <summary>
    /// Contains the information for the Graph Api upload progress event
    /// </summary>
    public class UploadProgressEventArgs
    {
        public string FileName { get; set; }

        public long UploadedSize { get; set; }

        public long TotalSize { get; set; }
    }
}
