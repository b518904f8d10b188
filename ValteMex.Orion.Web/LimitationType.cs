using System;
using System.Collections.Generic;
using ValteMex.Orion.Web.DAL;

namespace ValteMex.Orion.Web
{
    /// <summary>
    /// Describes one kind of account view limit, read from storage through the factory methods and
    /// compared only by its ID.
    /// </summary>
    public class LimitationType
    {
        private string _description;
        private bool _system;
        private LimitationMethod _method;
        private string _field;
        private string _table;
        private string _name;
        private int _limitationTypeID;

        public static IEnumerable<LimitationType> GetAllLimitationTypes()
        {
            return LimitationDAL.GetAllLimitationTypes();
        }

        public static LimitationType GetLimitationTypeById(int id)
        {
            return LimitationDAL.GetLimitationTypeByID(id);
        }


        /// <summary>
        /// Private constructor for factory generted objects.
        /// </summary>
        private LimitationType() { }


        /// <summary>
        /// Only the data layer builds instances; all fields are set here once and never change
        /// afterwards.
        /// </summary>
        internal LimitationType(int typeID, string name, string table, string field,
                        LimitationMethod method, bool system, string description)
        {
            _limitationTypeID = typeID;
            _name = name;
            _table = table;
            _field = field;
            _method = method;
            _system = system;
            _description = description;
        }

        /// <summary>
        /// A primary key for the LimitationType
        /// </summary>
        public int LimitationTypeID
        {
            get { return _limitationTypeID; }
        }
        /// <summary>
        /// A template name.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// The name of the table we should update within Orion.
        /// </summary>
        public string TableName
        {
            get { return _table; }
        }

        /// <summary>
        /// The name of the column we should update.
        /// </summary>
        public string FieldName
        {
            get { return _field; }
        }

        /// <summary>
        /// The aggregation method we should use when updating our field.
        /// </summary>
        public LimitationMethod Method
        {
            get { return _method; }
        }

        /// <summary>
        /// Flag indicating whether is a system limitation that cannot be modified or deleted.
        /// </summary>
        public bool IsSystem
        {
            get { return _system; }
        }

        /// <summary>
        /// Gets the description of the Type.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return _description; }
        }
        /// <summary>
        /// Two instances are equal whenever their LimitationTypeID matches, even if the name, table
        /// or other fields differ, and any non-LimitationType or null gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is LimitationType))
                return false;

            return ((LimitationType)obj).LimitationTypeID == this.LimitationTypeID;
        }

        /// <summary>
        /// Hashes the same ID that Equals compares, so equal instances always share a hash code in
        /// sets and dictionaries.
        /// </summary>
        public override int GetHashCode()
        {
            return this.LimitationTypeID.GetHashCode();
        }
    }
}
