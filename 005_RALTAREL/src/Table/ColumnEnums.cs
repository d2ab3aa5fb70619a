using System;

namespace RALTAREL.Table
{
    /// <summary>
    /// Index type enum
    /// </summary>
    public enum IndexTypeEnum : byte
    {
        /// <summary>
        /// not a unique index
        /// </summary>
        Index = 0,
        /// <summary>
        /// is a primary index
        /// </summary>
        PrimaryKey = 1
    }

    /// <summary>
    /// Column sorting mode enum
    /// </summary>
    public enum ColumnSortModeEnum : byte { NONE = 0, ASC = 1, DESC = 2 }

    /// <summary>
    /// Column Collates
    /// </summary>
    public enum CollateEnum : byte { NONE = 0, BINARY = 1, RTRIM = 2, NOCASE = 3 }

    /// <summary>
    /// Constraint enum
    /// </summary>
    public enum ConstraintEnum : byte { PrimaryKey = 0, ForeignKey = 1, Check = 2, Default = 3 }

    /// <summary>
    /// On conflict enum
    /// </summary>
    public enum ConflictEnum : byte { Rollback = 0, Abort = 1, Fail = 2, Ignore = 3, Replace = 4 }

    /// <summary>
    /// Deferrable constraint enum
    /// </summary>
    public enum DefereableEnum : byte { None = 0, InitiallyDefered = 1, InitiallyImediate = 2 };
    
    /// <summary>
    /// On delete/update actions
    /// </summary>
    public enum OnDeleteOnUpdateEnum : byte { SetNull = 0, SetDefault = 1, Cascade = 2, Restrict = 3, NoAction = 4 }
}
