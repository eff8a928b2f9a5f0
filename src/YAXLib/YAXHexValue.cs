namespace YAXLib
{
    using System;

    /// <summary>
    /// Marks an integral property to be serialized in the hex form.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class YAXHexValue : Attribute
    {
        #region [ C'tor(s) ]

        /// <summary>
        /// Constructor
        /// </summary>
        public YAXHexValue()
        {
        }
        #endregion
    }
}
