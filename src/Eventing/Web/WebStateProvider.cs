using System.Web;

namespace Minerex.Financial.Framework.Eventing.Web
{
	/// <summary>
	/// Web implementation of a <see cref="StateProviderBase"/>.
	/// </summary>
	public class WebStateProvider : StateProviderBase
	{
		/// <summary>
		/// State implementation stores a copy of the object and serialization 
		/// is forced
		/// </summary>
		protected override bool ForceSerialization
		{
			get
			{
			    // Only an in-process session stores live object references, so serialization is
			    // forced only there to store a copy; the other session modes already serialize
			    // what they store.
			    return (((HttpContext.Current != null) 
			             && (HttpContext.Current.Session != null) 
                         && (HttpContext.Current.Session.Mode == System.Web.SessionState.SessionStateMode.InProc)));
			}
		}

        /// <summary>
        /// Indicates if the WebStateProvider is enabled.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                // Outside a request, or in a handler without session state, there is nowhere to
                // keep state.
                if ((HttpContext.Current == null) || (HttpContext.Current.Session == null))
                    return false;

                switch(HttpContext.Current.Session.Mode)
                {
                    // Session state switched off always disables the provider, whatever the base
                    // class allows.
                    case System.Web.SessionState.SessionStateMode.Off:
                        return false;
                    default:
                        return base.IsEnabled;
                }
            }
        }

		/// <summary>
		/// Retrieves state from the source provider.
		/// </summary>
		/// <param name="key">Key identifying the item to retrieve.</param>
		/// <returns>Item identified by the key.</returns>
		protected override object GetState(string key)
		{
			// Only valid when IsEnabled is true; otherwise HttpContext.Current or its Session may
			// be null here.
			return HttpContext.Current.Session[key];
		}

		/// <summary>
		/// Persists an item to the source provider.
		/// </summary>
		/// <param name="key">Key identifying the item to persist.</param>
		/// <param name="value">A <see cref="StateCache"/> instance.</param>
		protected override void SetState(string key, object value)
		{
			HttpContext.Current.Session[key] = value;
		}
	}
}
