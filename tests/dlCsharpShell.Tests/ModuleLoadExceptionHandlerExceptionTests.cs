/*
 * Tests ModuleLoadExceptionHandlerException in two ways. The first checks that ToString marks off
 * a primary section and a nested section, and that null exceptions leave those sections empty. The
 * second checks that a round trip through GetObjectData and the serialization constructor keeps
 * the nested exception.
 */
namespace dlCsharpShell.Tests
{
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;
    using ModuleSupport;
    using Xunit;

    public class ModuleLoadExceptionHandlerExceptionTests
    {
        [Fact]
        public void ToStringShowsPrimaryAndNestedAndTakesNullAsEmpty()
        {
            string text = new ModuleLoadExceptionHandlerException(ModuleLoadException.Nested, new InvalidOperationException("primary"), new TimeoutException("nested")).ToString();
            // IndexOf returns -1 when the marker is absent, and Substring(-1) then throws, so a
            // missing section marker also fails the test.
            Assert.Contains("primary", text.Substring(text.IndexOf("--- Start of primary exception ---")));
            Assert.Contains("TimeoutException: nested", text.Substring(text.IndexOf("--- Start of nested exception ---")));
            string empty = new ModuleLoadExceptionHandlerException(ModuleLoadException.Nested, null, null).ToString();
            // With both exceptions null, the nested section holds only an empty line between its
            // markers; the "\n" literal means the test expects LF line ends.
            Assert.Contains("--- Start of nested exception ---\n\n--- End of nested exception ---", empty);
        }

        [Fact]
        public void SerializationCarriesTheNestedException()
        {
            ModuleLoadExceptionHandlerException original = new ModuleLoadExceptionHandlerException(ModuleLoadException.Nested, new InvalidOperationException("primary"), new TimeoutException("nested"));
            SerializationInfo info = new SerializationInfo(typeof(ModuleLoadExceptionHandlerException), new FormatterConverter());
            // GetObjectData fills the SerializationInfo as a formatter would when serializing the
            // exception.
            original.GetObjectData(info, new StreamingContext());
            // The NonPublic and Instance flags let Activator reach the (SerializationInfo,
            // StreamingContext) constructor, which rebuilds the exception from info the way
            // deserialization does.
            ModuleLoadExceptionHandlerException copy = (ModuleLoadExceptionHandlerException)Activator.CreateInstance(typeof(ModuleLoadExceptionHandlerException), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { info, new StreamingContext() }, null);
            Assert.Equal("nested", copy.NestedException.Message);
        }
    }
}
