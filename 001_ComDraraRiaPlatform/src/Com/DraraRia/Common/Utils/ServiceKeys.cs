/*
 * Abstract partial base whose protected constructor lets only derived classes create instances.
 */
using System.Resources;

namespace Com.DraraRia.Common.Utils
{
    public abstract partial class ServiceKeys 
    {
        protected ServiceKeys() { }
    }
}
