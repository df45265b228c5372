// Stand-in for the native DorsaLista toolkit; it drives no device. It holds the assembly container
// read from an XML file in the toolkit's folder, with each component's named parameters as text,
// and answers every call with an HRESULT as the toolkit does.
namespace dlCsharpShell
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml.Linq;

    internal class DorsaListaToolkit
    {
        private const int S_OK = 0;
        private const int E_INVALIDARG = unchecked((int)0x80070057);
        private const int E_UNEXPECTED = unchecked((int)0x8000FFFF);
        private const int E_FILE_NOT_FOUND = unchecked((int)0x80070002);
        private const int E_PATH_NOT_FOUND = unchecked((int)0x80070003);

        private string folder;
        private Dictionary<string, Dictionary<string, string>> components;

        /// <summary>
        /// Each $(NAME) in the path is replaced by that environment variable, or by nothing when it
        /// is unset.
        /// </summary>
        public int Initialize(string strPath)
        {
            string path = Regex.Replace(strPath, @"\$\((\w+)\)", match => Environment.GetEnvironmentVariable(match.Groups[1].Value) ?? "");
            if (!Directory.Exists(path))
            {
                return E_PATH_NOT_FOUND;
            }
            folder = path;
            return S_OK;
        }

        public int UnInitialize()
        {
            folder = null;
            return S_OK;
        }

        public int LoadAssemblyContainer(string strFile)
        {
            if (folder == null)
            {
                return E_UNEXPECTED;
            }
            string path = Path.Combine(folder, strFile);
            if (!File.Exists(path))
            {
                return E_FILE_NOT_FOUND;
            }
            components = XDocument.Load(path).Root.Elements("Component").ToDictionary(
                component => (string)component.Attribute("Name"),
                component => component.Elements("Parameter").ToDictionary(
                    parameter => (string)parameter.Attribute("Name"),
                    parameter => (string)parameter.Attribute("Value")));
            return S_OK;
        }

        public int UnloadAssemblyContainer()
        {
            components = null;
            return S_OK;
        }

        public int PutParameter(string strComponent, string strParameter, string strValue)
        {
            Dictionary<string, string> parameters = Find(strComponent, strParameter);
            if (parameters == null)
            {
                return E_INVALIDARG;
            }
            parameters[strParameter] = strValue;
            return S_OK;
        }

        public int GetParameter(string strComponent, string strParameter, out string strValue)
        {
            strValue = null;
            Dictionary<string, string> parameters = Find(strComponent, strParameter);
            if (parameters == null)
            {
                return E_INVALIDARG;
            }
            strValue = parameters[strParameter];
            return S_OK;
        }

        /// <summary>
        /// Returns the parameters of the loaded container's component when it holds the parameter,
        /// else null.
        /// </summary>
        private Dictionary<string, string> Find(string strComponent, string strParameter)
        {
            Dictionary<string, string> parameters;
            if (components != null && components.TryGetValue(strComponent, out parameters) && parameters.ContainsKey(strParameter))
            {
                return parameters;
            }
            return null;
        }
    }
}
