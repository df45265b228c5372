/*
 * Wraps one DorsaLista toolkit instance, set up from an XML assembly file, and exposes typed
 * get/set pairs for named component parameters: render position, first and last PTS, file
 * position, length, UDP port, listening IP, volume and RTSP URI. Each accessor forwards to the
 * matching 64-bit, 32-bit or text parameter call with a fixed parameter name. When dorsalista is
 * null, setters do nothing, and getters return 0 or an empty string. Dispose runs the toolkit's
 * uninitialization.
 */
using System;

namespace dlCsharpShell
{
    public class Playback : IDisposable
    {
        public CSharedD3DSurface surface;
        public DorsaLista dorsalista;
        /// <summary>
        /// Stays empty until a caller assigns it; SetPosition and GetPosition pass it as the
        /// component name exactly as it stands.
        /// </summary>
        public string strRenderComp;

        public Playback()
        {
            dorsalista = new DorsaLista();
            // The path argument is passed as this literal text, and nothing in this class expands
            // it.
            dorsalista.Initialize("$(ASDKPATH)");
            // The assembly container is loaded from this XML file only after Initialize has run.
            dorsalista.InitializeAssemblyContainer("dl_AVCFiletest.xml");
            strRenderComp = "";
            surface = new CSharedD3DSurface();
        }

        private void ReleaseResources()
        {
            // Uses the same order as the constructor: first the toolkit, then the assembly
            // container.
            dorsalista.UnInitialize();
            dorsalista.UnInitializeAssemblyContainer();
            surface = null;
        }

        public void SetPosition(ulong nPTS)
        {
            // The field is read once into a local, so the null check and the call use the same
            // reference.
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                // In the default unchecked context this cast keeps the bits, so values above
                // long.MaxValue become negative, and GetPosition casts them back unchanged.
                obj.put_ComponentParameter64(strRenderComp, "Position", (long)nPTS);
            }
        }

        public ulong GetPosition()
        {
            long result = 0L;
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                result = obj.get_ComponentParameter64(strRenderComp, "Position");
            }
            // A negative value from the component becomes a large ulong here; for example, -1
            // turns into 18446744073709551615.
            return (ulong)result;
        }

        public void SetFirstPts(string strStreamComp, ulong nPtsMin)
        {
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                // The PTS bounds are set on a stream component the caller names, unlike Position
                // in SetPosition, which always goes to strRenderComp.
                obj.put_ComponentParameter64(strStreamComp, "Pts Min", (long)nPtsMin);
            }
        }

        public ulong GetFirstPts(string strStreamComp)
        {
            long result = 0L;
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                result = obj.get_ComponentParameter64(strStreamComp, "Pts Min");
            }
            return (ulong)result;
        }

        public void SetLastPts(string strStreamComp, ulong nPtsMax)
        {
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                obj.put_ComponentParameter64(strStreamComp, "Pts Max", (long)nPtsMax);
            }
        }

        public ulong GetLastPts(string strStreamComp)
        {
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                // Returns straight from the branch, with the same result as the other getters,
                // including 0 when dorsalista is null.
                return (ulong)obj.get_ComponentParameter64(strStreamComp, "Pts Max");
            }

            return 0uL;
        }

        /// <summary>
        /// The setter writes "Position", and GetPositionFile reads it back.
        /// </summary>
        public void SetPositionFile(string strStreamComp, ulong nPosition)
        {
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                // Uses the same parameter name as SetPosition, but sends it to the stream
                // component given here instead of strRenderComp.
                obj.put_ComponentParameter64(strStreamComp, "Position", (long)nPosition);
            }
        }

        public ulong GetPositionFile(string strStreamComp)
        {
            long result = 0L;
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                result = obj.get_ComponentParameter64(strStreamComp, "Position");
            }
            return (ulong)result;
        }

        public void SetSize(string strStreamComp, ulong nSize)
        {
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                // The length goes through the same unchecked ulong/long conversion as the position
                // values.
                obj.put_ComponentParameter64(strStreamComp, "Length", (long)nSize);
            }
        }

        public ulong GetSize(string strStreamComp)
        {
            long result = 0L;
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                result = obj.get_ComponentParameter64(strStreamComp, "Length");
            }
            return (ulong)result;
        }

        public void SetUdpPort(string strStreamerComp, int nPort)
        {
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                // The port uses the 32-bit int parameter call, and this method does not
                // range-check it.
                obj.put_ComponentParameter(strStreamerComp, "UDP Port", nPort);
            }
        }

        public int GetUdpPort(string strStreamerComp)
        {
            int result = 0;
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                result = obj.get_ComponentParameter(strStreamerComp, "UDP Port");
            }
            return result;
        }

        public void SetIpAddress(string strStreamerComp, string strIpAddress)
        {
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                // The address string is passed unchanged, with no format check in this class.
                obj.put_ComponentParameterText(strStreamerComp, "Listening IP", strIpAddress);
            }
        }

        public string GetIpAddress(string strStreamerComp)
        {
            // An empty string, not null, comes back when dorsalista is null.
            string result = "";
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                result = obj.get_ComponentParameterText(strStreamerComp, "Listening IP");
            }
            return result;
        }

        public void SetVolume(string strStreamerComp, int nVolume)
        {
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                // The volume is passed unchanged, with no clamping to a percentage range here.
                obj.put_ComponentParameter(strStreamerComp, "Output Volume (%)", nVolume);
            }
        }

        public int GetVolume(string strStreamerComp)
        {
            int result = 0;
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                result = obj.get_ComponentParameter(strStreamerComp, "Output Volume (%)");
            }
            return result;
        }

        public void SetRtspURI(string strStreamerComp, string strURI)
        {
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                obj.put_ComponentParameterText(strStreamerComp, "URI", strURI);
            }
        }

        public string GetRtspURI(string strStreamerComp)
        {
            string result = "";
            DorsaLista obj = dorsalista;
            if (obj != null)
            {
                result = obj.get_ComponentParameterText(strStreamerComp, "URI");
            }
            return result;
        }

        /// <summary>
        /// Native resources are released only on explicit Dispose; there is no finalizer, so an
        /// undisposed instance uninitializes the toolkit only when the process exits.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            // No finalizer is declared here, so this call matters only for a derived class that
            // adds one.
            GC.SuppressFinalize(this);
        }
    }
}
