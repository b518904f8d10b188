using System;
using System.Collections.Generic;

namespace ValteMex.Orion.Web
{
    /// <summary>
    /// Defined in order to make all resource definitions implememnt a certain contract.
    /// </summary>
    public interface IResource
    {
		/// <summary>
		/// The Title of the resource as it will appear to the user in the Add Resources window.
		/// </summary>
    	string Title { get; }

        /// <summary>
        /// Gets the Resource interfaces that this resource is compatible with.
        /// </summary>
		IEnumerable<Type> RequiredInterfaces { get; }
    }
}
