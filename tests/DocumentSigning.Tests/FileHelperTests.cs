using System;
using System.IO;
using Xunit;

namespace DocumentSigning.Tests
{
    public class FileHelperTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public FileHelperTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void WrittenBytesComeBackUntilTheFileIsDeleted()
        {
            string file = Path.Combine(folder, "data.bin");
            Assert.True(FileHelper.WriteFileBytes(file, new byte[] { 1, 2, 3 }));
            Assert.Equal(new byte[] { 1, 2, 3 }, FileHelper.ReadFileBytes(file));
            Assert.True(FileHelper.WaitForFileUnlock(file));
            FileHelper.DeleteFileIfExists(file);
            Assert.False(File.Exists(file));
            FileHelper.DeleteFileIfExists(file);
            Assert.False(FileHelper.WriteFileBytes(Path.Combine(folder, "null.bin"), null));
        }

        [Fact]
        public void ReadTextFileReportsOnlyFailures()
        {
            string file = Path.Combine(folder, "notes.txt");
            string result = "unchanged";
            File.WriteAllText(file, "text");
            Assert.Equal("text", FileHelper.ReadTextFile(file, ref result));
            Assert.Equal("unchanged", result);
            Assert.Equal("", FileHelper.ReadTextFile(Path.Combine(folder, "missing.txt"), ref result));
            Assert.Contains("missing.txt", result);
        }

        [Fact]
        public void ExtensionChecksIgnoreLetterCase()
        {
            string file = Path.Combine(folder, "report.XML");
            File.WriteAllText(file, "<a/>");
            Assert.True(FileHelper.HasFileExtension(file, "xml"));
            Assert.True(FileHelper.FileExistsWithExtension(file, "xml"));
            Assert.False(FileHelper.HasFileExtension(file, "txt"));
            Assert.False(FileHelper.FileExistsWithExtension(file, "txt"));
            Assert.False(FileHelper.HasFileExtension("", "xml"));
            Assert.False(FileHelper.FileExistsWithExtension(Path.Combine(folder, "other.xml"), "xml"));
        }
    }
}
