/*
 * Works out which asset files must be downloaded by comparing the local md5list*.ndb name/version
 * lists with three gzip-compressed server lists: files, packs and a file-to-pack map. The worker
 * thread copies still-matching entries into a fresh numbered list file, routes changed or new
 * files through their pack, and deletes local files the server no longer lists before publishing
 * the queue and size. GetCurrentProcessWriter appends to that same file, and FinalizeUpdate turns
 * it into md5list.ndb.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

using UnityEngine;

using System.Collections;
using System.Collections.Generic;

using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Core;

/// <summary>
/// Compares local md5list files against the server's compressed lists on a worker thread and builds
/// the download queue. Poll CompareFinished; if the diff throws, it stays false and Error holds
/// the exception's message.
/// </summary>
public class UpdateDiffBuilder : IDisposable
	{
		/// <summary>
		/// Group 1 holds the optional numeric suffix: md5list.ndb gives an empty group and
		/// md5list7.ndb gives 7; an .ndb path that does not match also yields an empty group.
		/// </summary>
		private static readonly Regex SYSTEM_FILE_REGEX = new Regex(@"^.*md5list(\d*).ndb$");

		private volatile string _updateFilePath;
		private volatile Queue<UpdateFileInfo> _filesForUpdate;

		private volatile int  _needDownloadSize;
		
		private volatile bool _compareFinished;

		private volatile string _error;

		private StreamWriter _currentStreamWriter;

		public UpdateDiffBuilder()
			{
			}

		/// <summary>
		/// The three Packed* properties must be set beforehand, because the thread reads them
		/// directly; a null array ends the diff in the catch block.
		/// </summary>
		public void BeginCompare()
			{
				Reset();
				Thread thread = new Thread(DoDiff);
				thread.Start();
			}

		private IDictionary<string, string> BuildLocalFileVersions(out int maxFileIndex)
			{
				if (!Directory.Exists(FileLocationConsts.LOCAL_SYSTEM_DIRECTORY))
					{
						Directory.CreateDirectory(FileLocationConsts.LOCAL_SYSTEM_DIRECTORY);
					}

				int tmpMaxFileIndex = 0;
				string[] systemFilesPath = Directory.GetFiles(FileLocationConsts.LOCAL_SYSTEM_DIRECTORY, "*.ndb");
				// Orders files by numeric suffix with unsuffixed files first, e.g. md5list.ndb,
				// md5list2.ndb, md5list10.ndb; because later files overwrite earlier entries in
				// the map, a higher-numbered list wins for a name listed twice.
				Array.Sort(systemFilesPath, (s, s1) =>
					{
						if (s.Equals(s1))
							return 0;

						Match m = SYSTEM_FILE_REGEX.Match(s);
						string m0 = m.Groups[1].Value;
						if (m0.Equals(String.Empty))
							return -1;

						Match m1 = SYSTEM_FILE_REGEX.Match(s1);
						string n0 = m1.Groups[1].Value;
						if (n0.Equals(String.Empty))
							return 1;

						int m0Int = int.Parse(m0);
						int n0Int = int.Parse(n0);

						return m0Int - n0Int;
					});

				IDictionary<string, string> result = new Dictionary<string, string>();
				// The max index is collected here from every file, not in the comparer, which only
				// sees pairs of suffixed files.
				for (int i = 0; i < systemFilesPath.Length; i++)
					{
						string suffix = SYSTEM_FILE_REGEX.Match(systemFilesPath[i]).Groups[1].Value;
						if (suffix.Length > 0)
							tmpMaxFileIndex = Mathf.Max(tmpMaxFileIndex, int.Parse(suffix));
						string[] files = File.ReadAllLines(systemFilesPath[i]);
						for (int fileIndex = 0; fileIndex < files.Length; ++fileIndex)
							{
								var updateInfo = new UpdateFileInfo(files[fileIndex]);
								if (updateInfo.Valid)
									{
										result[updateInfo.FileName] = updateInfo.Version;
									}
							}
					}
				// One past the highest suffix: suffixes 2 and 10 give 11, and no suffixed file
				// gives 1, naming the list DoDiff writes next.
				maxFileIndex = tmpMaxFileIndex + 1;
				return result;
			}

		private string DecompressToString(byte[] packedFile)
			{
				string result = null;
				using (MemoryStream compressedStream = new MemoryStream(packedFile))
					{
						byte[] buffer = new byte[4096];
						using (MemoryStream memoryStream = new MemoryStream())
							{
								using (GZipInputStream inputStream = new GZipInputStream(compressedStream))
									{
										StreamUtils.Copy(inputStream, memoryStream, buffer);
									}
								// The decompressed bytes must be rewound before reading, or
								// ReadToEnd would start at the end and return an empty string.
								memoryStream.Position = 0;
								using (StreamReader reader = new StreamReader(memoryStream))
									{
										result = reader.ReadToEnd();
										reader.Close();
									}
								memoryStream.Close();
							}
						compressedStream.Close();
					}
				return result;
			}

		private void DoDiff()
			{
				try
					{
						int maxFileIndex;

						IDictionary<string, string> localFileVersions = BuildLocalFileVersions(out maxFileIndex);

						_updateFilePath = Path.Combine(FileLocationConsts.LOCAL_SYSTEM_DIRECTORY, "md5list" + maxFileIndex + ".ndb");

						string md5ListFile = DecompressToString(PackedFileListMd5List);
						IDictionary<string, PackFileInfo> packedFiles = PreparePackedFiles();
						IDictionary<string, string> filesInPack = PrepareFilesInPack();
						IDictionary<string, PackFileInfo> usedPackedFiles = new Dictionary<string, PackFileInfo>();

						IList<UpdateFileInfo> filesForUpdate = new List<UpdateFileInfo>();
						using (StreamWriter sw = new StreamWriter(_updateFilePath, false))
							{
								using (StringReader reader = new StringReader(md5ListFile))
									{
										string line;
										while ((line = reader.ReadLine()) != null)
											{
												UpdateFileInfo updateFileInfo = new UpdateFileInfo(line);

												string currentFileVersion;
												if (localFileVersions.TryGetValue(updateFileInfo.FileName, out currentFileVersion))
													{
														// Only unchanged entries are copied into the new
														// list; changed and new files are left out here and
														// queued for download.
														if (currentFileVersion != updateFileInfo.Version)
															{
																AddUpdateFileInfo(updateFileInfo, filesForUpdate, packedFiles, filesInPack, usedPackedFiles);
															}
														else
															{
																sw.WriteLine(line);
															}
														// Removing matched names leaves in the map just the
														// local files the server no longer lists, which the
														// loop below deletes.
														localFileVersions.Remove(updateFileInfo.FileName);
													}
												else
													{
														AddUpdateFileInfo(updateFileInfo, filesForUpdate, packedFiles, filesInPack, usedPackedFiles);
													}
											}

										reader.Close();
									}
								sw.Close();
							}

						foreach (string removedFile in localFileVersions.Keys)
							{
								var fileForDeletion = FileLocationConsts.GetAssetBundlePath(removedFile);
								// Entries named with .gz are deleted under the .assetbundle
								// extension.
								if (".gz".Equals(Path.GetExtension(fileForDeletion), StringComparison.OrdinalIgnoreCase))
									{
										fileForDeletion = Path.ChangeExtension(fileForDeletion, ".assetbundle");
									}
								if (File.Exists(fileForDeletion))
									{
										File.Delete(fileForDeletion);
									}
							}
						
						// A pack for which IsNeedDownloadAsPack holds is queued once at pack size;
						// otherwise the files collected into it are queued one by one at their own
						// sizes.
						_filesForUpdate = new Queue<UpdateFileInfo>();
						foreach (UpdateFileInfo fileInfo in filesForUpdate)
							{
								var info = fileInfo as PackFileInfo;
								if (info != null)
									{
										if (info.IsNeedDownloadAsPack())
											{
												_filesForUpdate.Enqueue(info);
												_needDownloadSize += info.Size;
											}
										else
											foreach (var fi in info.LoadedFilesFromPack)
												{
													_filesForUpdate.Enqueue(fi);
													_needDownloadSize += fi.Size;
												}
									}
								else
									{
										_filesForUpdate.Enqueue(fileInfo);
										_needDownloadSize += fileInfo.Size;
									}
							}
						// Set last, after the queue and size are complete, so a caller polling
						// CompareFinished never sees partial results.
						_compareFinished = true;
					}
				catch (Exception ex)
					{
						Debug.LogError(ex);
						_error = ex.Message;
					}
			}

		private IDictionary<string, PackFileInfo> PreparePackedFiles()
			{
				IDictionary<string, PackFileInfo> packFiles = new Dictionary<string, PackFileInfo>();

				string packedPacksMd5List = DecompressToString(PackedPackedMd5List);
				using (StringReader reader = new StringReader(packedPacksMd5List))
					{
						string line;
						while ((line = reader.ReadLine()) != null)
							{
								var packFileInfo = new PackFileInfo(line);
								packFiles[packFileInfo.FileName] = packFileInfo;
							}
						reader.Close();
					}
				return packFiles;
			}

		private IDictionary<string, string> PrepareFilesInPack()
			{
				IDictionary<string, string> filesInPack = new Dictionary<string, string>();

				string files = DecompressToString(PackedFilesInPacks);
				using (var reader = new StringReader(files))
					{
						string line;
						while ((line = reader.ReadLine()) != null)
							{
								var packWithFile = line.Split(new[] { ':' });
								// Each line maps a file to its pack, split at ':' and trimmed,
								// e.g. "a.gz : p1" maps a.gz to p1; a line without ':' throws and
								// ends the diff with Error set.
								filesInPack[packWithFile[0].Trim()] = packWithFile[1].Trim();
							}
						reader.Close();
					}
				return filesInPack;
			}

		private void AddUpdateFileInfo(UpdateFileInfo info, IList<UpdateFileInfo> filesForUpdate, IDictionary<string, PackFileInfo> packedFiles, IDictionary<string, string> filesInPack, IDictionary<string, PackFileInfo> usedPackedFiles)
			{
				string packName;
				// The first changed file of a pack adds the pack to the list and records it in
				// usedPackedFiles; later files only join that same object, so each pack is listed
				// once. A pack absent from the pack list leaves the file to download alone.
				if (filesInPack.TryGetValue(info.FileName, out packName))
					{
						PackFileInfo packFileInfo;
						if (usedPackedFiles.TryGetValue(packName, out packFileInfo))
							{
								packFileInfo.AddFile(info);
							}
						else if (packedFiles.TryGetValue(packName, out packFileInfo))
							{
								packFileInfo.AddFile(info);

								filesForUpdate.Add(packFileInfo);
								usedPackedFiles[packFileInfo.FileName] = packFileInfo;
							}
						else
							{
								filesForUpdate.Add(info);
							}
					}
				else
					{
						filesForUpdate.Add(info);
					}
			}

		public StreamWriter GetCurrentProcessWriter()
			{
				// Opens in append mode on the list DoDiff wrote, so it needs a finished diff; the
				// same writer is returned until it is closed.
				return _currentStreamWriter ?? (_currentStreamWriter = new StreamWriter(_updateFilePath, true));
			}

		public Queue<UpdateFileInfo> FilesForUpdate
			{
				get { return _filesForUpdate; }
			}

		public bool CompareFinished
			{
				get { return _compareFinished; }
				set { _compareFinished = value; }
			}

		public string Error
			{
				get { return _error; }
			}

		public int NeedDownloadSize
			{
				get { return _needDownloadSize; }
			}

		public void Dispose()
			{
				Reset();
			}

		/// <summary>
		/// Also closes the append writer, so BeginCompare and Dispose both release the open list
		/// file.
		/// </summary>
		private void Reset()
			{
				_updateFilePath = null;
				_filesForUpdate = null;
				_needDownloadSize = 0;
				_compareFinished = false;
				_error = null;
				CloseUpdateFileWriter();
			}

		private void CloseUpdateFileWriter()
			{
				if (_currentStreamWriter != null)
					{
						_currentStreamWriter.Close();
						_currentStreamWriter.Dispose();
						_currentStreamWriter = null;
					}
			}

		public void FinalizeUpdate()
			{
				CloseUpdateFileWriter();
				// The new list is read into memory before the directory is emptied, since it lives
				// in that directory and is deleted with the rest.
				var updatedFilesList = File.ReadAllBytes(_updateFilePath);
				var systemFilesDirectory = Directory.GetFiles(FileLocationConsts.LOCAL_SYSTEM_DIRECTORY);
				foreach (var systemFile in systemFilesDirectory)
					File.Delete(systemFile);
				// Saved without a suffix, so the next BuildLocalFileVersions finds a single list
				// and numbers the following one 1.
				string systemFile1 = Path.Combine(FileLocationConsts.LOCAL_SYSTEM_DIRECTORY, "md5list.ndb");
				File.WriteAllBytes(systemFile1, updatedFilesList);
				CreateSystemFileCallback.Instance.AddFile(systemFile1);
			}

		/// <summary>
		/// Gzip-compressed server lists (files with versions, packs, and file-to-pack lines), each
		/// decompressed to text by DecompressToString.
		/// </summary>
		public byte[] PackedFileListMd5List { get; set; }
		public byte[] PackedPackedMd5List { get; set; }
		public byte[] PackedFilesInPacks { get; set; }
	}
