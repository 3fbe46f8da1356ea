using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Minerex.Financial.Framework.Common.Properties;

namespace Minerex.Financial.Framework.Eventing
{
	/// <summary>
	/// Base class of the providers that keep state under a key.
	/// </summary>
	public abstract class StateProviderBase
	{
		private bool _isEnabled = true;

		/// <summary>
		/// True when <see cref="Persist"/> must store a serialized copy of the value.
		/// </summary>
		protected abstract bool ForceSerialization { get; }

		/// <summary>
		/// Indicates if the provider is enabled; true until the application sets it false.
		/// </summary>
		public virtual bool IsEnabled
		{
			get { return _isEnabled; }
			set { _isEnabled = value; }
		}

		/// <summary>
		/// Retrieves state from the source provider.
		/// </summary>
		/// <param name="key">Key identifying the item to retrieve.</param>
		/// <returns>Item identified by the key.</returns>
		protected abstract object GetState(string key);

		/// <summary>
		/// Persists an item to the source provider.
		/// </summary>
		/// <param name="key">Key identifying the item to persist.</param>
		/// <param name="value">The item to persist.</param>
		protected abstract void SetState(string key, object value);

		/// <summary>
		/// Retrieves the state stored under a key.
		/// </summary>
		/// <param name="key">Key identifying the item to retrieve.</param>
		/// <returns>Item identified by the key; <see langword="null"/> when the provider is not enabled.</returns>
		public object Retrieve(string key)
		{
			if (!this.IsEnabled)
			{
				return null;
			}
			return this.GetState(key);
		}

		/// <summary>
		/// Stores the state under a key, a serialized copy of it when <see cref="ForceSerialization"/> is true.
		/// </summary>
		/// <param name="key">Key identifying the item to persist.</param>
		/// <param name="value">The item to persist.</param>
		public void Persist(string key, object value)
		{
			if (!this.IsEnabled)
			{
				throw new TFException(string.Format(Resources.ExceptionStateProviderCantPersist, this.GetType().FullName));
			}

			if (this.ForceSerialization && (value != null))
			{
				BinaryFormatter formatter = new BinaryFormatter();
				using (MemoryStream stream = new MemoryStream())
				{
					try
					{
						formatter.Serialize(stream, value);
					}
					catch (SerializationException ex)
					{
						throw new TFException(string.Format(Resources.ExceptionModelNotSerializable, value.GetType().FullName), ex);
					}
					stream.Position = 0;
					value = formatter.Deserialize(stream);
				}
			}

			this.SetState(key, value);
		}
	}
}
