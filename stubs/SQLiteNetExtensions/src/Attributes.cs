// Stand-in for SQLiteNetExtensions (SQLiteNetExtensions.Attributes): written from the app's calls, not the real
// library. Only the attributes are here; the entities call none of the library's read or write methods.
using System;
using SQLite;

namespace SQLiteNetExtensions.Attributes
{
    /// <summary>
    /// Which operations follow a relationship.
    /// </summary>
    [Flags]
    public enum CascadeOperation
    {
        None = 0,
        CascadeRead = 1 << 1,
        CascadeInsert = 1 << 2,
        CascadeDelete = 1 << 3,
        All = CascadeRead | CascadeInsert | CascadeDelete
    }

    /// <summary>
    /// Marks a navigation property. It derives from sqlite-net's <see cref="IgnoreAttribute"/>, so sqlite-net
    /// makes no column for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class RelationshipAttribute : IgnoreAttribute
    {
        protected RelationshipAttribute(string? foreignKey, string? inverseForeignKey, string? inverseProperty)
        {
            ForeignKey = foreignKey;
            InverseForeignKey = inverseForeignKey;
            InverseProperty = inverseProperty;
        }

        public string? ForeignKey { get; }

        public string? InverseForeignKey { get; }

        public string? InverseProperty { get; }

        public CascadeOperation CascadeOperations { get; set; }
    }

    public class OneToManyAttribute : RelationshipAttribute
    {
        public OneToManyAttribute(string? inverseForeignKey = null, string? inverseProperty = null)
            : base(null, inverseForeignKey, inverseProperty)
        {
        }
    }

    public class ManyToOneAttribute : RelationshipAttribute
    {
        public ManyToOneAttribute(string? foreignKey = null, string? inverseProperty = null)
            : base(foreignKey, null, inverseProperty)
        {
        }
    }

    /// <summary>
    /// Marks the column holding the key of a row of <see cref="ForeignType"/>; the column is indexed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ForeignKeyAttribute : IndexedAttribute
    {
        public ForeignKeyAttribute(Type foreignType)
        {
            ForeignType = foreignType;
        }

        public Type ForeignType { get; }
    }
}
