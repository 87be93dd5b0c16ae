// Stand-in for SQLiteNetExtensions (SQLiteNetExtensions.Attributes): written from the app's calls, not the real
// library. Only the attributes are here; the entities call none of the library's read or write methods.
using System;
using SQLite;

namespace SQLiteNetExtensions.Attributes
{
    /// <summary>
    /// Which operations follow a relationship: all of them (read, insert and delete).
    /// </summary>
    [Flags]
    public enum CascadeOperation
    {
        All = (1 << 1) | (1 << 2) | (1 << 3)
    }

    /// <summary>
    /// Marks a navigation property. It derives from sqlite-net's <see cref="IgnoreAttribute"/>, so sqlite-net
    /// makes no column for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class RelationshipAttribute : IgnoreAttribute
    {
        public CascadeOperation CascadeOperations { get; set; }
    }

    public class OneToManyAttribute : RelationshipAttribute
    {
    }

    public class ManyToOneAttribute : RelationshipAttribute
    {
        public ManyToOneAttribute(string? foreignKey = null, string? inverseProperty = null)
        {
        }
    }

    /// <summary>
    /// Marks the column holding the key of a row of the foreign type; the column is indexed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ForeignKeyAttribute : IndexedAttribute
    {
        public ForeignKeyAttribute(Type foreignType)
        {
        }
    }
}
