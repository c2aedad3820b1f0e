/*
 * Exposes four version strings, of which the Office checker matches on product name, description
 * and original filename.
 */
namespace Spot.Common.Wrappers
{
    public interface IFileVersionInfoWrapper
    {
        string ProductVersion { get; }

        string ProductName { get; }

        string OriginalFilename { get; }

        string FileDescription { get; }
    }
}
