/*
 * Exception carrying detail lists of DisplayElement entries for the error and for technical
 * information, plus a message telling the user what to do. The detailed constructors all funnel
 * into one that copies both lists and optionally sorts them. GetObjectData and the serialization
 * constructor write and read the same four named values, so this extra state survives
 * serialization.
 */
using System;
using System.Collections.Generic;
using Minerex.Financial.Framework.Collections;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace Minerex.Financial.Framework
{
	[Serializable()]
	public class TFException : Exception
    {

        private const bool _defaultSortDetails = true;
        /// <summary>
        /// Null constant used as the default technical details; the main constructor turns it into
        /// an empty collection.
        /// </summary>
        private const IList<DisplayElement> _emptyTechnicalDetails = null;

        private ReadOnlyCollection<DisplayElement> _errorDetails;
        private ReadOnlyCollection<DisplayElement> _technicalDetails;
        private string _userActionMessage;
        private bool _sortDetails;

        public TFException(string message, Exception innerException, IList<DisplayElement> errorDetails, string userActionMessage)
            : this(message, innerException, errorDetails, userActionMessage, _emptyTechnicalDetails, _defaultSortDetails)
        {
        }

        public TFException(string message, Exception innerException, IList<DisplayElement> errorDetails, string userActionMessage, bool sortDetails)
            : this(message, innerException, errorDetails, userActionMessage, _emptyTechnicalDetails, sortDetails)
        {
        }

        public TFException(string message, Exception innerException, IList<DisplayElement> errorDetails, string userActionMessage, IList<DisplayElement> technicalDetails)
            : this(message, innerException, errorDetails, userActionMessage, technicalDetails, _defaultSortDetails)
		{
		}

        public TFException(string message, Exception innerException, IList<DisplayElement> errorDetails, string userActionMessage, IList<DisplayElement> technicalDetails, bool sortDetails)
            : base(message, innerException)
        {
            // Only records the flag; both sorts below test the parameter directly.
            this.SortDetails = sortDetails;

            // New lists keep the caller's lists unsorted and unaffected by later edits; a null
            // input gives an empty collection rather than null.
            List<DisplayElement> sortedErrorDetails = new List<DisplayElement>();
            if (errorDetails != null)
            {
                sortedErrorDetails.AddRange(errorDetails);
                if (sortDetails)
                {
                    // Ordering comes from DisplayElement.CompareTo: by label, then text, then
                    // child count, then children.
                    sortedErrorDetails.Sort();
                }
            }
            this.ErrorDetails = new ReadOnlyCollection<DisplayElement>(sortedErrorDetails);

            this.UserActionMessage = userActionMessage;

            List<DisplayElement> sortedTechnicalDetails = new List<DisplayElement>();
            if (technicalDetails != null)
            {
                sortedTechnicalDetails.AddRange(technicalDetails);
                if (sortDetails)
                {
                    sortedTechnicalDetails.Sort();
                }
            }
            this.TechnicalDetails = new ReadOnlyCollection<DisplayElement>(sortedTechnicalDetails);
        }

        /// <summary>
        /// This and the other short constructors set no details, so ErrorDetails and
        /// TechnicalDetails stay null and SortDetails false; code reading them must allow for null.
        /// </summary>
        public TFException()
            : base()
	    {
	    }

	    public TFException(string message)
            : base(message)
	    {
	    }

        /// <summary>
        /// Restores the base Exception state, the detail collections, UserActionMessage and SortDetails.
        /// </summary>
        protected TFException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Keys must match those written in GetObjectData; SerializationInfo throws if a key is
            // missing.
            this.SortDetails = info.GetBoolean("SortDetails");
            this.ErrorDetails = (ReadOnlyCollection<DisplayElement>)info.GetValue("ErrorDetails", typeof(ReadOnlyCollection<DisplayElement>));
            this.UserActionMessage = info.GetString("UserActionMessage");
            this.TechnicalDetails = (ReadOnlyCollection<DisplayElement>)info.GetValue("TechnicalDetails", typeof(ReadOnlyCollection<DisplayElement>));
        }

        public TFException(string message, Exception ex)
            : base(message,ex)
        {
        }

		/// <summary>
		/// Under code access security, callers must hold the serialization formatter permission.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand,SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base call writes message, inner exception and the rest of Exception's state,
			// which the base serialization constructor reads back.
			base.GetObjectData (info, context);
			info.AddValue("SortDetails", this.SortDetails);
			info.AddValue("ErrorDetails", this.ErrorDetails);
			info.AddValue("UserActionMessage", this.UserActionMessage);
			info.AddValue("TechnicalDetails", this.TechnicalDetails);
		}

        /// <summary>
        /// Set only in constructors, as are the other properties below.
        /// </summary>
        public bool SortDetails
        {
            get { return _sortDetails; }
            private set { _sortDetails = value; }
        }

        public ReadOnlyCollection<DisplayElement> ErrorDetails
        {
            get { return _errorDetails; }
            private set { _errorDetails = value; }
        }

        public string UserActionMessage
        {
            get { return _userActionMessage; }
            private set { _userActionMessage = value; }
        }

        public ReadOnlyCollection<DisplayElement> TechnicalDetails
        {
            get { return _technicalDetails; }
            private set { _technicalDetails = value; }
        }
    }
}
