/*
 * Writes a render position, a PTS range, a file position and a size to the FileSource component,
 * and a UDP port, IP address, RTSP URI and volume to the Streamer component. It then reads each of
 * these back and prints it. All calls happen inside one using block, so the Playback is disposed
 * only after the last line is printed.
 */
namespace PlaybackExample
{
    using System;
    using dlCsharpShell;

    public static class Program
    {
        /// <summary>
        /// Sets a value for each parameter of the container's components and prints what is read
        /// back; ASDKPATH names the folder that holds dl_AVCFiletest.xml.
        /// </summary>
        public static void Main()
        {
            using (Playback playback = new Playback())
            {
                // SetPosition is the only setter here that takes no component name, and
                // GetPosition is likewise called without one.
                playback.SetPosition(90000);
                playback.SetFirstPts("FileSource", 3600);
                playback.SetLastPts("FileSource", 540000);
                playback.SetPositionFile("FileSource", 4096);
                playback.SetSize("FileSource", 1048576);
                playback.SetUdpPort("Streamer", 6000);
                playback.SetIpAddress("Streamer", "0.0.0.0");
                playback.SetRtspURI("Streamer", "rtsp://localhost:8554/live");
                playback.SetVolume("Streamer", 40);
                // Each printed value is read back after all the sets, so it shows what the
                // component holds and not the literal passed in.
                Console.WriteLine("Render position: " + playback.GetPosition());
                Console.WriteLine("PTS range: " + playback.GetFirstPts("FileSource") + " to " + playback.GetLastPts("FileSource"));
                Console.WriteLine("File position: " + playback.GetPositionFile("FileSource") + " of " + playback.GetSize("FileSource"));
                Console.WriteLine("Streamer: " + playback.GetIpAddress("Streamer") + ":" + playback.GetUdpPort("Streamer") + " " + playback.GetRtspURI("Streamer"));
                Console.WriteLine("Volume: " + playback.GetVolume("Streamer") + "%");
            }
        }
    }
}
