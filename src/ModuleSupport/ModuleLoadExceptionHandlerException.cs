/*
 * Exception that carries two failures: the primary one as InnerException and a later one, raised
 * while the first was being handled, in NestedException. ToString prints both between marker
 * lines. GetObjectData and the serialization constructor store and restore the nested exception
 * under one shared key.
 */
namespace ModuleSupport
{
    using System;
    using System.Runtime.Serialization;
    using System.Security;

    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Placeholders are filled in this order: type name, message, primary exception text,
        /// nested exception text.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        private Exception nestedException;

        public Exception NestedException
        {
            get
            {
                return nestedException;
            }
            set
            {
                nestedException = value;
            }
        }

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData, because GetValue throws when no
            // entry has that name.
            NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public override string ToString()
        {
            string innerText;
            string nestedText;
            // A missing primary or nested exception prints as an empty section, so both pairs of
            // marker lines still appear.
            if (InnerException != null)
            {
                innerText = InnerException.ToString();
            }
            else
            {
                innerText = string.Empty;
            }
            if (NestedException != null)
            {
                nestedText = NestedException.ToString();
            }
            else
            {
                nestedText = string.Empty;
            }
            return string.Format(formatString, GetType(), (Message != null) ? Message : string.Empty, innerText, nestedText);
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data (message, inner exception and the rest) is written first, and the
            // nested exception is then added as an extra entry.
            base.GetObjectData(info, context);
            info.AddValue("NestedException", NestedException, typeof(Exception));
        }
    }
}
