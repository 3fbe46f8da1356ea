/*
 * Checks WebStateProvider against hand-made request contexts. An InProc session stores a
 * serialized copy and rejects objects that cannot be serialized. Other session modes keep the
 * object itself. Without a usable session, Retrieve gives null and Persist throws.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Web;
using System.Web.SessionState;
using Minerex.Financial.Framework.Eventing.Web;
using Xunit;

namespace Minerex.Financial.Framework.Tests
{
    public class WebStateProviderTests
    {
        /// <summary>
        /// Has no Serializable attribute, so BinaryFormatter throws a SerializationException, which
        /// Persist wraps in a TFException.
        /// </summary>
        private class NotSerializable
        {
        }

        /// <summary>
        /// Plays the web server's part: a request context, with a session in the given mode unless it is null.
        /// </summary>
        private static void UseContext(SessionStateMode? mode)
        {
            HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            // A null mode leaves the context without any session.
            if (mode.HasValue)
            {
                SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("id", new SessionStateItemCollection(),
                    new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, mode.Value, false));
            }
            // The provider works from the current context, so this must be set before the provider
            // is created.
            HttpContext.Current = context;
        }

        [Fact]
        public void InProcSessionStoresACopy()
        {
            UseContext(SessionStateMode.InProc);
            WebStateProvider provider = new WebStateProvider();
            List<string> state = new List<string> { "a" };
            provider.Persist("key", state);
            // Changing the original after Persist must not reach the stored value. This shows
            // InProc stores a copy from a serialize and deserialize round trip.
            state.Add("b");

            Assert.True(provider.IsEnabled);
            Assert.Equal(new List<string> { "a" }, provider.Retrieve("key"));
            TFException exception = Assert.Throws<TFException>(() => provider.Persist("key", new NotSerializable()));
            // The message names the full type name of the rejected value.
            Assert.Equal("The model " + typeof(NotSerializable).FullName + " is not serializable.", exception.Message);
            Assert.IsType<SerializationException>(exception.InnerException);
        }

        [Fact]
        public void OtherSessionModesStoreTheObjectItself()
        {
            UseContext(SessionStateMode.StateServer);
            WebStateProvider provider = new WebStateProvider();
            NotSerializable state = new NotSerializable();
            provider.Persist("key", state);

            // Same reference back: there was no forced serialization, so even a non-serializable
            // object is accepted.
            Assert.Same(state, provider.Retrieve("key"));
        }

        [Theory]
        [InlineData("off")]
        [InlineData("no session")]
        [InlineData("no context")]
        [InlineData("switched off")]
        public void WithoutUsableSessionNothingIsKept(string reason)
        {
            // There are four cases. Session mode Off; a context with no session; no context at
            // all; and an InProc session with the provider switched off.
            UseContext(reason == "off" ? SessionStateMode.Off : reason == "no session" ? (SessionStateMode?)null : SessionStateMode.InProc);
            if (reason == "no context")
            {
                HttpContext.Current = null;
            }
            WebStateProvider provider = new WebStateProvider();
            // Set true in the first three cases, yet IsEnabled must still read false because there
            // is no usable session.
            provider.IsEnabled = (reason != "switched off");

            Assert.False(provider.IsEnabled);
            // When disabled, Retrieve gives null instead of reading state, and Persist throws
            // before storing anything.
            Assert.Null(provider.Retrieve("key"));
            TFException exception = Assert.Throws<TFException>(() => provider.Persist("key", "value"));
            Assert.Equal("The State Provider Minerex.Financial.Framework.Eventing.Web.WebStateProvider was unable to persist the state.", exception.Message);
        }
    }
}
