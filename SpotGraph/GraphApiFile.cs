/*
 * Implements IFile over the local file system: four calls forward to System.IO.File and FileLength
 * reads FileInfo.Length.
 */
using System.IO;

namespace SpotGraph
{
	public class GraphApiFile : IFile
	{
		public bool Exists(string path) => File.Exists(path);
		public void Delete(string path) => File.Delete(path);
		public Stream Create(string path) => File.Create(path);
		public Stream OpenRead(string path) => File.OpenRead(path);

		public long FileLength(string path) => new FileInfo(path).Length;
	}
}
