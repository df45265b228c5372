namespace dlCsharpShell
{
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using ModuleSupport;

    /// <summary>
    /// The shell over the native toolkit: each call hands on to it, and a failure that the toolkit
    /// reports as an HRESULT is thrown as an exception. Numbers pass as invariant-culture text.
    /// </summary>
    public class DorsaLista
    {
        private readonly DorsaListaToolkit toolkit = new DorsaListaToolkit();

        /// <summary>
        /// A toolkit that fails to load is uninitialized again and a ModuleLoadException thrown; one
        /// that loads is uninitialized at the latest when the process exits.
        /// </summary>
        public void Initialize(string strPath)
        {
            int hr = toolkit.Initialize(strPath);
            if (hr < 0)
            {
                Exception primary = Marshal.GetExceptionForHR(hr);
                try
                {
                    Marshal.ThrowExceptionForHR(toolkit.UnInitialize());
                }
                catch (Exception nested)
                {
                    throw new ModuleLoadExceptionHandlerException(ModuleLoadException.Nested, primary, nested);
                }
                throw new ModuleLoadException("The DorsaLista toolkit failed to load from " + strPath + ".", primary);
            }
            ModuleUninitializer._ModuleUninitializer.AddHandler((source, arguments) => toolkit.UnInitialize());
        }

        public void UnInitialize()
        {
            Marshal.ThrowExceptionForHR(toolkit.UnInitialize());
        }

        public void InitializeAssemblyContainer(string strFile)
        {
            Marshal.ThrowExceptionForHR(toolkit.LoadAssemblyContainer(strFile));
        }

        public void UnInitializeAssemblyContainer()
        {
            Marshal.ThrowExceptionForHR(toolkit.UnloadAssemblyContainer());
        }

        public void put_ComponentParameter(string strComponent, string strParameter, int nValue)
        {
            put_ComponentParameterText(strComponent, strParameter, nValue.ToString(CultureInfo.InvariantCulture));
        }

        public int get_ComponentParameter(string strComponent, string strParameter)
        {
            return int.Parse(get_ComponentParameterText(strComponent, strParameter), CultureInfo.InvariantCulture);
        }

        public void put_ComponentParameter64(string strComponent, string strParameter, long nValue)
        {
            put_ComponentParameterText(strComponent, strParameter, nValue.ToString(CultureInfo.InvariantCulture));
        }

        public long get_ComponentParameter64(string strComponent, string strParameter)
        {
            return long.Parse(get_ComponentParameterText(strComponent, strParameter), CultureInfo.InvariantCulture);
        }

        public void put_ComponentParameterText(string strComponent, string strParameter, string strValue)
        {
            Marshal.ThrowExceptionForHR(toolkit.PutParameter(strComponent, strParameter, strValue));
        }

        public string get_ComponentParameterText(string strComponent, string strParameter)
        {
            string strValue;
            Marshal.ThrowExceptionForHR(toolkit.GetParameter(strComponent, strParameter, out strValue));
            return strValue;
        }
    }
}
