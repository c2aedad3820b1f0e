/*
 * Turns one drive item JSON object into a flat DriveItem and gives it value equality. parseJson
 * lifts nested parent, remote and file details into plain properties. A missing key leaves a
 * string null, Size 0 and a date at DateTime.MinValue rather than throwing. Equals and GetHashCode
 * cover the same fields, so items can be compared or used as dictionary keys.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;

namespace SpotGraph.Model
{
    public class DriveItem
    {
        /// <summary>
        /// A comma-separated list of item field names, including the download URL annotation, held
        /// as one string constant.
        /// </summary>
        public const string SELECT_FIELDS = "id,name,webUrl,size,createdDateTime,lastModifiedDateTime,parentReference,remoteItem,file,folder,package,mimeType,@microsoft.graph.downloadUrl";

        public string Id { get; set; }
        public string Name { get; set; }
        public string WebUrl { get; set; }
        public long Size { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public DateTime LastModifiedDateTime { get; set; }
        public bool Folder { get; set; }
        public bool File { get; set; }
        public string DriveId { get; set; }
        public string FolderId { get; set; }
        public string RemoteId { get; set; }
        public string RemoteDriveId { get; set; }
        public string RemoteFolderId { get; set; }
        public string MimeType { get; set; }
        public string DownloadUrl { get; set; }
        /// <summary>
        /// A display hint that parseJson derives rather than reads from JSON; Equals and
        /// GetHashCode both leave it out.
        /// </summary>
        public string IconInfo { get; set; }

        /// <summary>
        /// Each field is read with Value&lt;JToken&gt;, which gives null for an absent key. Every
        /// later step therefore guards with ?. or a null check.
        /// </summary>
        public static DriveItem parseJson(JToken json)
        {
            JToken id = json.Value<JToken>("id");
            JToken name = json.Value<JToken>("name");
            JToken webUrl = json.Value<JToken>("webUrl");
            JToken size = json.Value<JToken>("size");
            JToken createdDateTime = json.Value<JToken>("createdDateTime");
            JToken lastModifiedDateTime = json.Value<JToken>("lastModifiedDateTime");

            JToken parentReference = json.Value<JToken>("parentReference");
            JToken parentReferenceDriveId = parentReference?.Value<JToken>("driveId");
            JToken parentReferenceId = parentReference?.Value<JToken>("id");

            JToken remoteItem = json.Value<JToken>("remoteItem");
            JToken remoteId = remoteItem?.Value<JToken>("id");
            // Remote drive and folder ids come from remoteItem.parentReference, not the top-level
            // parentReference, so one item can carry both locations.
            JToken remoteDriveId = remoteItem?.Value<JToken>("parentReference")?.Value<JToken>("driveId");
            JToken remoteFolderId = remoteItem?.Value<JToken>("parentReference")?.Value<JToken>("id");
            JToken folder = json.Value<JToken>("folder");
            JToken package = json.Value<JToken>("package");
            JToken file = json.Value<JToken>("file");
            // mimeType is read from inside the file facet, so items without a file facet get a
            // null MimeType.
            JToken mimeType = file?.SelectToken("mimeType");

            JToken downloadUrl = json.Value<JToken>("@microsoft.graph.downloadUrl");

            return new DriveItem()
            {
                Id = id?.ToString(),
                Name = name?.ToString(),
                WebUrl = webUrl?.ToString(),
                Size = size != null ? size.ToObject<long>() : 0,
                CreatedDateTime = createdDateTime != null ? DateTime.Parse(createdDateTime.ToString()) : DateTime.MinValue,
                LastModifiedDateTime = lastModifiedDateTime != null ? DateTime.Parse(lastModifiedDateTime.ToString()) : DateTime.MinValue,
                DriveId = parentReferenceDriveId?.ToString(),
                FolderId = parentReferenceId?.ToString(),
                Folder = folder != null || package != null,
                File = file != null,
                RemoteId = remoteId?.ToString(),
                RemoteDriveId = remoteDriveId?.ToString(),
                RemoteFolderId = remoteFolderId?.ToString(),
                MimeType = mimeType?.ToString(),
                DownloadUrl = downloadUrl?.ToString(),
                IconInfo = folder != null|| package != null ? "folder" : mimeType?.ToString() + Path.GetExtension(name?.ToString())
            };
        }

        /// <summary>
        /// Returns false for null or a non-DriveItem; otherwise compares every property except
        /// IconInfo.
        /// </summary>
        public override bool Equals(object obj)
        {
            var info = obj as DriveItem;
            if (info == null)
            {
                return false;
            }

            return Id == info.Id
                && Name == info.Name
                && WebUrl == info.WebUrl
                && Size == info.Size
                && CreatedDateTime.Equals(info.CreatedDateTime)
                && LastModifiedDateTime.Equals(info.LastModifiedDateTime)
                && DriveId == info.DriveId
                && FolderId == info.FolderId
                && Folder == info.Folder
                && File == info.File
                && RemoteId == info.RemoteId
                && RemoteDriveId == info.RemoteDriveId
                && RemoteFolderId == info.RemoteFolderId
                && MimeType == info.MimeType
                && DownloadUrl == info.DownloadUrl;
        }

        /// <summary>
        /// Folds each field that Equals compares into a running value by multiplying by a fixed
        /// factor and adding that field's hash. EqualityComparer&lt;string&gt;.Default hashes null
        /// strings to 0, so items with null fields still hash.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = unchecked(-992337550);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Id);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(WebUrl);
            hashCode = hashCode * -1521134295 + Size.GetHashCode();
            hashCode = hashCode * -1521134295 + CreatedDateTime.GetHashCode();
            hashCode = hashCode * -1521134295 + LastModifiedDateTime.GetHashCode();
            hashCode = hashCode * -1521134295 + Folder.GetHashCode();
            hashCode = hashCode * -1521134295 + File.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DriveId);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FolderId);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(RemoteId);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(RemoteDriveId);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(RemoteFolderId);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(MimeType);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DownloadUrl);
            return hashCode;
        }
    }
}
