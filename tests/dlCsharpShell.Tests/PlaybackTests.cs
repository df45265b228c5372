// Tests change ASDKPATH, so none runs beside another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace dlCsharpShell.Tests
{
    using System;
    using System.IO;
    using ModuleSupport;
    using Xunit;

    /// <summary>
    /// Every test that needs a working Playback builds a fresh one through Open and disposes it, so
    /// no container state carries over between tests.
    /// </summary>
    public class PlaybackTests
    {
        /// <summary>
        /// The container file is copied beside the test assembly.
        /// </summary>
        private static Playback Open()
        {
            // The variable is set before new Playback(), because the failing-load tests show that
            // construction expands $(ASDKPATH).
            Environment.SetEnvironmentVariable("ASDKPATH", AppContext.BaseDirectory);
            return new Playback();
        }

        [Fact]
        public void OpeningReadsTheContainerFile()
        {
            using (Playback playback = Open())
            {
                // No test sets the IP address before this read, so the expected value is the one
                // held in the container file beside the test assembly.
                Assert.Equal("127.0.0.1", playback.GetIpAddress("Streamer"));
            }
        }

        [Fact]
        public void RenderPositionIsReadBack()
        {
            using (Playback playback = Open())
            {
                playback.SetPosition(90000);
                Assert.Equal(90000uL, playback.GetPosition());
            }
        }

        [Fact]
        public void PtsRangeIsReadBack()
        {
            using (Playback playback = Open())
            {
                playback.SetFirstPts("FileSource", 3600);
                // 8589934592 is 2^33, above the uint maximum of 4294967295, so the value must pass
                // through as a 64-bit number intact.
                playback.SetLastPts("FileSource", 8589934592);
                Assert.Equal(3600uL, playback.GetFirstPts("FileSource"));
                Assert.Equal(8589934592uL, playback.GetLastPts("FileSource"));
            }
        }

        [Fact]
        public void FilePositionAndSizeAreReadBack()
        {
            using (Playback playback = Open())
            {
                playback.SetPositionFile("FileSource", 4096);
                playback.SetSize("FileSource", 1048576);
                Assert.Equal(4096uL, playback.GetPositionFile("FileSource"));
                Assert.Equal(1048576uL, playback.GetSize("FileSource"));
            }
        }

        [Fact]
        public void StreamerAddressIsReadBack()
        {
            using (Playback playback = Open())
            {
                playback.SetUdpPort("Streamer", 6000);
                playback.SetIpAddress("Streamer", "0.0.0.0");
                playback.SetRtspURI("Streamer", "rtsp://localhost:8554/live");
                Assert.Equal(6000, playback.GetUdpPort("Streamer"));
                Assert.Equal("0.0.0.0", playback.GetIpAddress("Streamer"));
                Assert.Equal("rtsp://localhost:8554/live", playback.GetRtspURI("Streamer"));
            }
        }

        [Fact]
        public void VolumeIsReadBack()
        {
            using (Playback playback = Open())
            {
                playback.SetVolume("Streamer", 40);
                Assert.Equal(40, playback.GetVolume("Streamer"));
            }
        }

        [Fact]
        public void ClosingReleasesTheContainer()
        {
            Playback playback = Open();
            playback.Dispose();
            // After Dispose, the test expects the same ArgumentException that a lookup with no
            // loaded container gives: the toolkit returns E_INVALIDARG, and
            // Marshal.ThrowExceptionForHR maps that to ArgumentException.
            Assert.Throws<ArgumentException>(() => playback.GetVolume("Streamer"));
            // A second Dispose must not throw.
            playback.Dispose();
        }

        [Fact]
        public void UnsetAsdkPathFailsToLoadTheToolkit()
        {
            Environment.SetEnvironmentVariable("ASDKPATH", null);
            // Initialize turns E_PATH_NOT_FOUND into a DirectoryNotFoundException and wraps it as
            // the InnerException of a ModuleLoadException, whose message quotes the unexpanded
            // path.
            ModuleLoadException failure = Assert.Throws<ModuleLoadException>(() => new Playback());
            Assert.Contains("$(ASDKPATH)", failure.Message);
            Assert.IsType<DirectoryNotFoundException>(failure.InnerException);
        }

        [Fact]
        public void FolderWithoutTheContainerFails()
        {
            // The temp folder exists but holds no container file. Initialize therefore succeeds,
            // and the E_FILE_NOT_FOUND from loading the container is thrown as a bare
            // FileNotFoundException, since only Initialize wraps failures in ModuleLoadException.
            Environment.SetEnvironmentVariable("ASDKPATH", Path.GetTempPath());
            Assert.Throws<FileNotFoundException>(() => new Playback());
        }

        [Fact]
        public void UnknownComponentFails()
        {
            using (Playback playback = Open())
            {
                // The container has no "Mixer" component, so Find returns null and the
                // E_INVALIDARG that follows surfaces as ArgumentException.
                Assert.Throws<ArgumentException>(() => playback.SetVolume("Mixer", 40));
            }
        }
    }
}
