using SpotGraph.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace SpotGraph
{
    /// <summary>
    /// A managed wrapper around the Microsoft Graph API.
    /// </summary>
    public interface IGraphApi
    {
        /// <summary>
        /// Event, called after receiving chunk of download response
        /// </summary>
        event EventHandler<DownloadProgressEventArgs> DownloadProgress;

        /// <summary>
        /// Event, called after sending chunk of upload request
        /// </summary>
        event EventHandler<UploadProgressEventArgs> UploadProgress;

        /// <summary>
        /// Requests an API access token using the specified authorization code.
        /// </summary>
        /// <param name="authorizationCode">The authorization code.</param>
        /// <param name="clientId">The client id for the application.</param>
        /// <param name="redirectUri">The redirect uri for the request.</param>
        Task<AccessToken> AccessTokenFromAuthorizationCode(string authorizationCode, string clientId, string redirectUri);

        /// <summary>
        /// Refreshes the access token using the refresh token.
        /// </summary>
        /// <param name="refreshToken">The refresh token.</param>
        /// <param name="clientId">The client id for the application.</param>
        /// <param name="redirectUri">The redirect uri for the request.</param>
        Task<AccessToken> RefreshToken(string refreshToken, string clientId, string redirectUri);


        /// <summary>
        /// Gets the photo.
        /// <remarks>Returns the current user's photo from their mailbox.</remarks>
        /// </summary>
        /// <param name="token">The access token.</param>
        Task<byte[]> GetPhoto(string token, string userPrincipalName = "");

        /// <summary>
        /// Gets information about the current user.
        /// <remarks>Returns information about the current user from their mailbox.</remarks>
        /// </summary>
        /// <param name="token">The access token.</param>
        Task<User> UserInfo(string token);

        /// <summary>
        /// An empty calendarId selects the user's default calendar.
        /// </summary>
        Task<List<Calendar>> GetCalendars(string token);
        Task<List<CalendarItem>> CalendarInfo(string token, DateTime startDate, DateTime endDate, string calendarId = "");
        Task<CalendarItem> CreateEvent(string token, DateTime startDate, DateTime endDate, string subject, string body, List<Attendee> attendees, string calendarId = "");
        Task<bool> DeleteEvent(string token, string calendarItemId, string calendarId = "");
        Task<bool> AcceptEvent(string token, string calendarItemId, string comment, bool sendResponse = true, string calendarId = "");
        Task<bool> DeclineEvent(string token, string calendarItemId, string comment, bool sendResponse = true, string calendarId = "");

        Task<List<Drive>> DrivesList(string token);
        Task<Drive> CurrentUserDrive(string token);
        Task<List<DriveItem>> DriveItems(string token, string driveId);
        Task<DriveItem> CurrentUserRoot(string token);
        Task<List<DriveItem>> CurrentUserRootDriveItems(string token);
        Task<List<DriveItem>> FolderChildren(string token, string folderId);

        /// <summary>
        /// minutesToExpire sets how long the sharing link stays valid.
        /// </summary>
        Task<CreateLinkInfo> CreateLink(string token, string itemId, int minutesToExpire, string driveId = "");
        Task<PreviewInfo> ItemPreview(string token, string itemId, string driveId = "");

        /// <summary>
        /// A chunkSize of zero lets the implementation choose the chunk size; progress is reported
        /// through DownloadProgress.
        /// </summary>
        Task<bool> DownloadItem(string token, string itemId, string downloadPath, string fileName, string driveId = "", uint chunkSize = 0);
        Task<DriveItem> CreateFolder(string token, string folderName, string parentItemId);
        Task<bool> DeleteItem(string token, string itemId);
        Task<DriveItem> UploadSmallFile(string token, string fileName, string folderId, Stream fileContent);
        /// <summary>
        /// Large-file upload through an upload session, reporting UploadProgress after each chunk
        /// sent.
        /// </summary>
        Task<DriveItem> UploadFile(string token, string filePath, string fileName, string folderId, string driveId = "", int chunkSize = 0);
        /// <summary>
        /// Copying runs as a server-side job; poll the returned monitor with StatusMonitor until it
        /// finishes.
        /// </summary>
        Task<AsyncJobStatusMonitor> CopyItem(string token, string itemId, string driveId, string folderId, string newItemName = "");
        Task<AsyncJobStatus> StatusMonitor(AsyncJobStatusMonitor statusMonitor);
        Task<DriveItem> MoveItem(string token, string itemId, string folderId, string newItemName = "");
        Task<SearchResult> SearchItems(string token, string searchQuery);
        /// <summary>
        /// nextPageUrl is SearchResult.NextPageUrl from the previous page; stop when it is null.
        /// </summary>
        Task<SearchResult> NextPageResults(string token, string nextPageUrl);
        Task<List<DriveItem>> GetSharedItems(string token);
    }
}
