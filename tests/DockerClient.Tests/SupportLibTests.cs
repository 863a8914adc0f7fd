/*
 * Pins the support library's helpers at their edges: text cutting and parsing, tag extraction,
 * fire-and-forget faults, multipart forms, the file database on corrupt input, folder copying and
 * time-of-day zone conversion. Each test that touches the disk uses its own temp file or folder
 * and removes it in a finally block. Tests that change process-wide state, the synchronization
 * context or the TZ variable, restore it the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SupportLib.DataBase;
using SupportLib.Extensions;
using SupportLib.FileSystem;
using SupportLib.Helpers;
using SupportLib.Services;
using Xunit;

namespace DockerClient.Tests
{
    public class SupportLibTests
    {
        [Fact]
        public void TextHelpersOnShortEmptyAndSignedInput()
        {
            // With the flag set, the first three characters come back followed by an ellipsis;
            // without it, only the three characters come back.
            Assert.Equal(("abc...", "abc"), ("abcdef".CopyFirstLength(3, true), "abcdef".CopyFirstLength(3)));
            Assert.Equal("", "".FirstUpper());
            // With the flag set, both plain and signed text parse, and the minus sign is kept.
            Assert.Equal((42, -42), ("42".ToInt(true), "-42".ToInt(true)));
        }

        [Fact]
        public void TagsAreLookedForAfterTheirStart()
        {
            // The first closing tag comes before any opening one, so the end is looked for only
            // after the start: the result is "x".
            Assert.Equal("x", "</b> <b>x</b>".GetTag("<b>", "</b>"));
            // Each end is found after its own start: "</bb>" closes x and yy. The trailing "<b>z"
            // has no end and adds nothing.
            Assert.Equal(new[] { "x", "yy" }, "<b>x</bb> <b>yy</bb> <b>z".GetTagList("<b>", "</bb>"));
            // A start and end with different names still give exactly one item.
            Assert.Equal(new[] { "x" }, "<item>x</i>".GetTagList("<item>", "</i>"));
        }

        [Fact]
        public void FireAndForgetWithNoCallbackKeepsTheFault()
        {
            // The recording context stands in for the caller's, so anything posted back to it is
            // caught in Thrown instead of reaching the test runner.
            var context = new RecordingContext();
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                // The call is made while the recording context is current. The test expects the
                // fault not to be posted to the context at all.
                Task.FromException(new InvalidOperationException()).SafeFireAndForget(false);
            }
            finally
            {
                // Restored in finally so that later tests never run under the recording context.
                SynchronizationContext.SetSynchronizationContext(previous);
            }
            Assert.Empty(context.Thrown);
        }

        /// <summary>
        /// Where an async void method's exception would be thrown: kept here instead.
        /// </summary>
        private class RecordingContext : SynchronizationContext
        {
            public List<Exception> Thrown { get; } = new List<Exception>();

            /// <summary>
            /// Runs the callback inline instead of queuing it, so an exception posted during the
            /// call is already recorded when the call returns.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                try
                {
                    d(state);
                }
                catch (Exception e)
                {
                    Thrown.Add(e);
                }
            }
        }

        [Fact]
        public void FormsWithNoFieldsAndFilesThatAreLetGo()
        {
            // A form built with no fields reads back as an empty string.
            Assert.Equal("", HttpClientHelper.GetForm().ReadAsStringAsync().Result);

            var file = Path.GetTempFileName();
            try
            {
                // The dictionary value is a file path. The resulting part must carry the
                // octet-stream content type.
                var form = new Web().FormDataAsync(new Dictionary<string, string> { { "file", file } }, null).HttpContent;
                Assert.Contains("application/octet-stream", form.ReadAsStringAsync().Result);
                // no handle of the upload keeps the file open
                File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void UnreadableBaseIsNotOverwritten()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "supportlib-" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                // Content that is not valid JSON, so the existing items cannot be loaded.
                File.WriteAllText(Path.Combine(folder, "base.json"), "[{broken");
                var db = new DataBaseContext<string>(folder, "base.json", DataBaseMode.FileSystem);
                // Adding must fail with InvalidDataException instead of starting a fresh list.
                Assert.Throws<InvalidDataException>(() => db.Add("item"));
                // The file is unchanged afterwards, so a failed load never replaces the stored
                // data with the new item alone.
                Assert.Equal("[{broken", File.ReadAllText(Path.Combine(folder, "base.json")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FoldersCopyWithExclusionsAndLogPath()
        {
            var folder = Path.Combine(Path.GetTempPath(), "supportlib-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "from", "sub"));
            try
            {
                File.WriteAllText(Path.Combine(folder, "from", "sub", "skip.txt"), "");
                File.WriteAllText(Path.Combine(folder, "from", "sub", "keep.txt"), "");
                // Exclusions are plain file names and apply inside subfolders too: skip.txt lies
                // one folder below the copied root.
                IO.CopyDir(Path.Combine(folder, "from"), Path.Combine(folder, "to"), new[] { "skip.txt" });
                Assert.Equal(new[] { "keep.txt" }, Array.ConvertAll(Directory.GetFiles(Path.Combine(folder, "to", "sub")), f => Path.GetFileName(f)));
            }
            finally
            {
                Directory.Delete(folder, true);
            }

            // LogPath is a fixed absolute path, not one under the temp folder.
            Assert.Equal("/var/log", Folders.LogPath);
        }

        [Fact]
        public void TimeOfDayShiftsByTheZonesOffset()
        {
            var zone = Environment.GetEnvironmentVariable("TZ");
            // Tokyo keeps a fixed +9 hour offset with no daylight saving, so the results do not
            // depend on the date the test runs.
            Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
            // TimeZoneInfo caches the local zone. The cache is cleared so the TZ change takes
            // effect, and cleared again in finally once TZ is put back.
            TimeZoneInfo.ClearCachedData();
            try
            {
                // 1:00 local minus 9 hours wraps past midnight to 16:00 UTC, so the shift is taken
                // within one day.
                Assert.Equal(TimeSpan.FromHours(16), TimeSpanExtensions.ToUtc(TimeSpan.FromHours(1)));
                // 20:00 UTC plus 9 hours is 29:00, which wraps to 5:00 local.
                Assert.Equal(TimeSpan.FromHours(5), TimeSpanExtensions.ToLocal(TimeSpan.FromHours(20)));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }
    }
}
