using System;

namespace Minerex.Financial.Framework.Eventing
{
    /// <summary>
    /// Interface defining core state event info:
    /// </summary> 
    public interface IStateEvent
    {
        /// <summary>
        /// For model facade, it is constanly working with two
        /// components. The <see cref="ModelBase"/>
        /// instance/contract pair and an Agent (UIA &amp; BSL) implementation.
        /// The Agent typically interacts with only one of Model contract/implementation.
        /// This property helps to determine which <see cref="ModelBase.State"/>
        /// is being generated.
        /// </summary>
        Type EntityType
        {
            // Tells whether the state comes from the model contract or its implementation.
            get;
        }
        
        /// <summary>
        /// The name of the Agent's state being generated.
        /// </summary>
        string StateName
        {
            // Together with EntityType, identifies which state is being generated.
            get;
        }
    }
}
