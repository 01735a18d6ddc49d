using System;

namespace MvcToolbox
{
    /// <summary>
    /// Ajax alert types
    /// </summary>
    [Serializable]
    public enum AlertType
    {
        /// <summary>
        /// Default alert type
        /// </summary>
        Info,

        /// <summary>
        /// Used when request succeeds
        /// </summary>
        Success,

        /// <summary>
        /// Used when request succeeds but encounters a problem
        /// </summary>
        Warning,

        /// <summary>
        /// Used when request fails
        /// </summary>
        Error
    }
}
