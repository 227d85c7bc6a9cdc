namespace Eco.Internal
{
    using System;

    internal abstract partial class ProxiedValue
    {
        /// <summary>
        /// The member's content in its streamed form (a value, or an association end of ids);
        /// each kind of proxy reads and writes its own member through its controller.
        /// </summary>
        public abstract object BoxedContent { get; set; }

        public abstract Type BoxedType { get; }
    }
}
