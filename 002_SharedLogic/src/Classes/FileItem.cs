/*
 * Snapshot of a file on disk, with name, size and last write time read once at construction and a
 * fresh random ID.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace SharedLogic.Classes
{
	public class FileItem
	{
		public Guid Id { get; private set; }

		public DateTime LastModifiedDate { get; private set; }

		public string Name { get; private set; }

		/// <summary>
		/// Left out of JSON, so the path never appears in serialized output.
		/// </summary>
		[JsonIgnore]
		public string Path { get; private set; }

		public long Size { get; private set; }

		public FileItem(string filePath)
		{
			var fileInfo = new FileInfo(filePath);
			Id = Guid.NewGuid();
			LastModifiedDate = fileInfo.LastWriteTime;
			Name = fileInfo.Name;
			Path = filePath;
			Size = fileInfo.Length;
		}

		/// <summary>
		/// Compares file fields but not Id, so two snapshots of an unchanged file are equal even
		/// though each has its own ID.
		/// </summary>
		public bool Equals(FileItem fileItem)
		{
			return LastModifiedDate == fileItem.LastModifiedDate
				&& Name == fileItem.Name
				&& Path == fileItem.Path
				&& Size == fileItem.Size;
		}
	}
}
