using System;

namespace MSUtilities
{
    /// <summary>
    /// Full description of an enum value, as shown to the user.
    /// </summary>
    public class DescriptionAttribute : Attribute
    {
        private string _description;

        public string Description
        {
            get { return _description; }
        }

        public DescriptionAttribute(string description)
        {
            _description = description;
        }
    }

    /// <summary>
    /// Abbreviated description of an enum value, for narrow columns.
    /// </summary>
    public class ShortDescriptionAttribute : Attribute
    {
        private string _shortDescription;

        public string ShortDescription
        {
            get { return _shortDescription; }
        }

        public ShortDescriptionAttribute(string shortDescription)
        {
            _shortDescription = shortDescription;
        }
    }

    /// <summary>
    /// Value under which an enum value is stored.
    /// </summary>
    public class DBValueAttribute : Attribute
    {
        private string _dbValue;

        public string DBValue
        {
            get { return _dbValue; }
        }

        public DBValueAttribute(string dbValue)
        {
            _dbValue = dbValue;
        }
    }

    /// <summary>
    /// Whether an enum value is offered to the user.
    /// </summary>
    public class VisibleAttribute : Attribute
    {
        private bool _visible;

        public bool Visible
        {
            get { return _visible; }
        }

        public VisibleAttribute(bool visible)
        {
            _visible = visible;
        }
    }
}
