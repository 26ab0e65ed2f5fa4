/*
 * Lists the comparison kinds a context condition can use: ordering, string equality and compiled.
 */
using System.Linq.Expressions;

namespace Lib.Engine.Components {
    public enum ContextConditionType {
        Equals,
        NotEquals,
        LessThan,
        LessThanOrEquals,
        GreaterThan,
        GreaterThanOrEquals,
        StringEquals,
        StringNotEquals,
        CompiledCondition
    }
}
