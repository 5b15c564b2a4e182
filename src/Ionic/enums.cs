/*
 * Internal enumerations for comparison operators, logical conjunctions and the choice of file
 * time.
 */
namespace Ionic
{
  using System.ComponentModel;

  /// <summary>
  /// Each Description attribute stores the operator's symbol, e.g. "&gt;=" for
  /// GreaterThanOrEqualTo, readable through DescriptionAttribute.
  /// </summary>
  internal enum ComparisonOperator
  {
    [Description(">")]     GreaterThan,
    [Description(">=")]    GreaterThanOrEqualTo,
    [Description("<")]     LesserThan,
    [Description("<=")]    LesserThanOrEqualTo,
    [Description("=")]     EqualTo,
    [Description("!=")]    NotEqualTo,
  }

  internal enum LogicalConjunction
  {
    NONE,
    AND,
    OR,
    XOR
  }

  internal enum WhichTime
  {
    atime,
    mtime,
    ctime,
  }
}
