/*
 * Checks that LateBindingType resolves a type from its name, creates instances with or without
 * constructor arguments, and converts implicitly to and from names and types.
 */
using System;
using System.Text;
using Minerex.Financial.Framework.Common;
using Xunit;

namespace Minerex.Financial.Framework.Tests
{
    public class LateBindingTypeTests
    {
        [Fact]
        public void ResolvesATypeFromItsName()
        {
            Assert.Equal(typeof(StringBuilder), new LateBindingType("System.Text.StringBuilder").Type);
        }

        [Fact]
        public void UnknownNameGivesNullOrThrows()
        {
            // The second argument decides whether an unknown name gives a null Type or a
            // TypeLoadException.
            Assert.Null(new LateBindingType("No.Such.Type", false).Type);
            Assert.Throws<TypeLoadException>(() => new LateBindingType("No.Such.Type", true).Type);
        }

        [Fact]
        public void InstantiatesWithAndWithoutConstructorArguments()
        {
            Assert.Equal("", new LateBindingType("System.Text.StringBuilder").Instantiate().ToString());
            // The object array is passed to the constructor, so StringBuilder("abc") is built.
            Assert.Equal("abc", new LateBindingType(typeof(StringBuilder), new object[] { "abc" }).Instantiate().ToString());
        }

        [Fact]
        public void ConvertsImplicitlyFromANameAndFromAType()
        {
            LateBindingType fromName = "System.Text.StringBuilder";
            LateBindingType fromType = typeof(StringBuilder);
            Type resolved = fromName;

            Assert.Equal(typeof(StringBuilder), resolved);
            // ToString gives back the name the instance was built from.
            Assert.Equal("System.Text.StringBuilder", fromName.ToString());
            Assert.Equal(typeof(StringBuilder), fromType.Type);
        }
    }
}
