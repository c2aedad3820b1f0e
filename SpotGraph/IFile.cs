/*
 * Path-based file operations: check existence, delete, open for create or read, and read the
 * length.
 */
using System.IO;

namespace SpotGraph
{
    public interface IFile
    {
        bool Exists(string path);

        void Delete(string path);

        Stream Create(string path);

        Stream OpenRead(string path);

        long FileLength(string path);
    }
}
