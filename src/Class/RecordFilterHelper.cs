/*
 * Turns a typed filter text for one grid field into a RecordFilter and tests values against such
 * filters. GetRecordFilterFromString splits the text at '&' and '|', reads a leading operator
 * prefix from each operand, converts the rest by the field's data type and adds one
 * ComparisonCondition per accepted operand; rejected operands are reported with a MessageBox and
 * skipped. Matches evaluates a filter by turning the value and each condition operand into
 * current-culture text, with Compare ordering numbers as numbers. IsNumeric and IsBool classify a
 * field's type, nullable forms included.
 */
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Field = Infragistics.Windows.DataPresenter.Field;

namespace selsanex.NavObjectEditor.Class
{
    public static class RecordFilterHelper
    {

        /// <summary>
        /// Returns null when no operand yields a condition, e.g. for an empty or all-space text.
        /// Example: "&lt;10&amp;&gt;2" on an int field gives an And filter with IsLessThan 10 and
        /// IsGreaterThan 2.
        /// </summary>
        public static RecordFilter GetRecordFilterFromString(string filterText, Field f, Window parent)
        {
            var recordFilter = new RecordFilter(f);
            // One logical operator covers the whole text: any '&' makes it And, so "a&b|c" joins
            // all three operands with And.
            var logicalOperator = LogicalOperator.Or;
            if (filterText.Contains('&'))
            {
                logicalOperator = LogicalOperator.And;
            }
            var operands = filterText.Split(new[] { "&", "|" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in operands)
            {
                // Split has already removed '&' and '|', so this check drops operands made only of
                // spaces.
                if (item.Length == 0 || item.All(c => c == '&' || c == '|' || c == ' '))
                {
                    continue;
                }
                char[] operatorsChars = { '<', '>', '=', '.', '*', '?', '|', '#' };
                var filterOperand = item.TrimStart();
                // The prefix is every leading character that is not a letter, digit or '-'; spaces
                // count too, so "<= 5" gives the prefix "<= ", which the switch below rejects.
                var filterOperatorString = new string(filterOperand.TakeWhile(op => !Char.IsDigit(op) && !Char.IsLetter(op)
                && !op.Equals('-'))
                    .ToArray());
                // For non-date fields an operand with a prefix must not end in one of
                // operatorsChars, so "*ab*" is rejected here; without a prefix a trailing '*'
                // passes and later acts as a wildcard.
                if (f.DataType != typeof(DateTime) && operatorsChars.Contains(filterOperand.TrimStart().Last()) && filterOperatorString != "")
                {
                    MessageBox.Show(
                        "Filter Value " + filterOperand.TrimStart().Last() + " is incorrect in " + filterOperand + ".");
                    continue;
                }
                var comparisonOperator = RecordFilter.ComparisonOperators.Equals;
                if (f.DataType == typeof(DateTime))
                {
                    // The date after the operator prefix is checked here only when it has at least
                    // 10 characters; the date is parsed again further down.
                    if (filterOperand.Substring(filterOperatorString.Length).Length >= 10)
                    {
                        DateTime dateTime;
                        if (!DateTime.TryParse(filterOperand.Substring(filterOperatorString.Length, 10), out dateTime))
                        {
                            MessageBox.Show("Filter Value is incorrect in " + filterOperand + ".");
                        }
                    }
                }
                else
                {
                    // Reached for these three characters only when the prefix is empty, e.g. "5<";
                    // operands with a prefix were already checked above.
                    if (filterOperand.TrimStart().Last().Equals('<') || filterOperand.TrimStart().Last().Equals('>') ||
                        filterOperand.TrimStart().Last().Equals('='))
                    {
                        MessageBox.Show("Filter Value is incorrect in " + filterOperand + ".");
                        continue;
                    }
                }

                // For numeric fields a '-' after the first character of an operand without operator
                // prefix makes it a range, e.g. "10-20"; "-5" stays a value.
                if (filterOperatorString == "" && IsNumeric(f) && filterOperand.IndexOf('-') > 0)
                {
                    filterOperatorString = "-";
                }
                // Maps the prefix to an operator; an empty prefix means Equals and a leading '*'
                // means EndsWith. Any other prefix, such as "=<" or "!", reaches the default case.
                switch (filterOperatorString)
                {
                    case "":
                        filterOperatorString = "=";
                        comparisonOperator = RecordFilter.ComparisonOperators.Equals;
                        break;
                    case "<":
                        comparisonOperator = RecordFilter.ComparisonOperators.IsLessThan;
                        break;
                    case ">":
                        comparisonOperator = RecordFilter.ComparisonOperators.IsGreaterThan;
                        break;
                    case "<=":
                        comparisonOperator = RecordFilter.ComparisonOperators.IsLessThanOrEqualTo;
                        break;
                    case ">=":
                        comparisonOperator = RecordFilter.ComparisonOperators.IsGreaterThanOrEqualTo;
                        break;
                    case "=":
                        comparisonOperator = RecordFilter.ComparisonOperators.Equals;
                        break;
                    case "<>":
                        comparisonOperator = RecordFilter.ComparisonOperators.DoesNotEqual;
                        break;
                    case "*":
                        // The '*' is cut here and the prefix renamed, so the operand now starts
                        // with a letter, digit or '-' and the removal step below leaves it alone;
                        // "*abc" becomes EndsWith "abc".
                        filterOperand = filterOperand.Remove(0, 1);
                        filterOperatorString = "*v";
                        comparisonOperator = RecordFilter.ComparisonOperators.EndsWith;
                        break;
                    case "*v":
                        filterOperatorString = "*v";
                        comparisonOperator = RecordFilter.ComparisonOperators.EndsWith;
                        break;
                    case "v*":
                        filterOperatorString = "v*";
                        comparisonOperator = RecordFilter.ComparisonOperators.StartsWith;
                        break;
                    case "*v*":
                        filterOperatorString = "*v*";
                        comparisonOperator = RecordFilter.ComparisonOperators.Contains;
                        break;
                    case "=v":
                        filterOperatorString = "=v";
                        comparisonOperator = RecordFilter.ComparisonOperators.DoesNotContain;
                        break;
                    case "-":
                        filterOperatorString = "Between";
                        comparisonOperator = RecordFilter.ComparisonOperators.IsBetween;
                        break;
                    default:
                        MessageBox.Show("Invalid operator " + filterOperatorString);
                        // Inside the switch, continue moves on to the next operand of the foreach.
                        continue;
                }
                // Cuts off the prefix by its length when the operand starts with an operator
                // character, e.g. "<=10" becomes "10"; an empty or range prefix leaves the operand
                // untouched, as it then starts with a letter, digit or '-'.
                if (filterOperand.TrimStart().First().Equals('|') || filterOperand.TrimStart().First().Equals('&') || filterOperand.TrimStart().First().Equals('=') || operatorsChars.Contains(filterOperand.TrimStart().First()))
                {
                    filterOperand = filterOperand.Remove(0, filterOperatorString.Length);
                }


                // Catches a prefix with nothing after it, such as a lone "<" on a date field.
                if (filterOperand.TrimStart().Length <= 0)
                {
                    MessageBox.Show("Wrong filter operand " + filterOperand);
                    continue;
                }
                if (f.DataType == typeof(DateTime))
                {
                    // Date operands are cut to their first 10, 9, 8 or 7 characters; anything shorter
                    // than 7 characters becomes an empty string, which fails to parse.
                    var parseString = (filterOperand.Length >= 10 ? filterOperand.Substring(0, 10) : (filterOperand.Length >= 9 ? filterOperand.Substring(0, 9) : (filterOperand.Length >= 8 ? filterOperand.Substring(0, 8) : (filterOperand.Length >= 7 ? filterOperand.Substring(0, 7) : ""))));
                    DateTime dateTime;
                    if (!DateTime.TryParse(parseString, out dateTime))
                    {
                        MessageBox.Show("Filter Value is incorrect in " + filterOperand + ".");
                        continue;
                    }
                    // Keeps only the date part, so the condition holds a day with no time of day.
                    var selDateTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day);
                    recordFilter.Conditions.Add(new ComparisonCondition(comparisonOperator, selDateTime));
                }
                else if (f.DataType == typeof(bool))
                {
                    // Any text containing FALSE or NO in any case gives false, anything else true:
                    // "no" and "unknown" give false, "yes" or "1" give true.
                    if (filterOperand.ToUpper().Contains("FALSE") || filterOperand.ToUpper().Contains("NO"))
                    {
                        recordFilter.Conditions.Add(new ComparisonCondition(comparisonOperator, false));
                    }
                    else
                    {
                        recordFilter.Conditions.Add(new ComparisonCondition(comparisonOperator, true));
                    }
                }
                else if (comparisonOperator == RecordFilter.ComparisonOperators.IsBetween)
                {
                    // "10-20" splits into "10" and "20", kept as text; "5--3" gives three parts
                    // and is reported. Compare later orders the bounds as numbers when both parse.
                    var range = filterOperand.TrimStart().Split('-');
                    if (range.Length == 2)
                    {
                        recordFilter.Conditions.Add(new ComparisonCondition(RecordFilter.ComparisonOperators.IsBetween, range[0], range[1]));
                    }
                    else
                    {
                        MessageBox.Show("Wrong range parameters. Please do not leave out '-' character and only use it once");
                    }


                }
                else
                {
                    // The operand is stored as text; trailing spaces stay, as only the start was
                    // trimmed, so "abc &x" keeps "abc ".
                    recordFilter.Conditions.Add(new ComparisonCondition(comparisonOperator, filterOperand));
                }
            }

            // Rejected operands are skipped rather than ending the loop, so a filter can hold
            // fewer conditions than the text had operands.
            if (recordFilter.Conditions.Count() > 0)
            {
                recordFilter.LogicalOperatorForConditions = logicalOperator;
                return recordFilter;
            }
            return null;
        }
        /// <summary>
        /// True when the value meets the filter's conditions, joined by the filter's logical
        /// operator. Text is compared ignoring case and numbers as numbers; '*' and '?' in an
        /// Equals value are wildcards.
        /// </summary>
        public static bool Matches(RecordFilter recordFilter, object value)
        {
            // Select is lazy, so All and Any stop at the first deciding condition; a filter with
            // no conditions gives true under And and false under Or.
            var results = recordFilter.Conditions.Select(condition => Matches(condition, value));
            return recordFilter.LogicalOperatorForConditions == LogicalOperator.And ? results.All(result => result) : results.Any(result => result);
        }

        private static bool Matches(ComparisonCondition condition, object value)
        {
            // Both sides become current-culture text, a null value becoming empty text, so every
            // type is compared through its text form.
            var text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
            var operand = Convert.ToString(condition.Value, CultureInfo.CurrentCulture) ?? "";
            switch (condition.Operator)
            {
                case RecordFilter.ComparisonOperators.Equals:
                    // After escaping, '*' and '?' become ".*" and ".": "ab*" turns into ^ab.*$ and
                    // matches "ABC"; "a?c" matches "abc" but not "ac".
                    if (operand.IndexOfAny(new[] { '*', '?' }) >= 0)
                        return Regex.IsMatch(text, "^" + Regex.Escape(operand).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
                    // Compare orders numbers by value: "10" against "9" is greater, though as text
                    // it would be smaller.
                    return Compare(text, operand) == 0;
                case RecordFilter.ComparisonOperators.DoesNotEqual:
                    return Compare(text, operand) != 0;
                case RecordFilter.ComparisonOperators.IsLessThan:
                    return Compare(text, operand) < 0;
                case RecordFilter.ComparisonOperators.IsLessThanOrEqualTo:
                    return Compare(text, operand) <= 0;
                case RecordFilter.ComparisonOperators.IsGreaterThan:
                    return Compare(text, operand) > 0;
                case RecordFilter.ComparisonOperators.IsGreaterThanOrEqualTo:
                    return Compare(text, operand) >= 0;
                case RecordFilter.ComparisonOperators.StartsWith:
                    return text.StartsWith(operand, StringComparison.CurrentCultureIgnoreCase);
                case RecordFilter.ComparisonOperators.EndsWith:
                    return text.EndsWith(operand, StringComparison.CurrentCultureIgnoreCase);
                case RecordFilter.ComparisonOperators.Contains:
                    return text.IndexOf(operand, StringComparison.CurrentCultureIgnoreCase) >= 0;
                case RecordFilter.ComparisonOperators.DoesNotContain:
                    return text.IndexOf(operand, StringComparison.CurrentCultureIgnoreCase) < 0;
                case RecordFilter.ComparisonOperators.IsBetween:
                    // Both bounds are inclusive: with 10 and 20, the values 10, 15 and 20 match.
                    return Compare(text, operand) >= 0 && Compare(text, Convert.ToString(condition.SecondValue, CultureInfo.CurrentCulture)) <= 0;
            }
            // Operators not handled above never match.
            return false;
        }

        /// <summary>Compares as numbers when both texts are numbers, else as text ignoring case.</summary>
        private static int Compare(string text, string operand)
        {
            double number, operandNumber;
            // Both texts must parse as doubles under the current culture; "5" against "abc" falls
            // back to text order.
            if (double.TryParse(text, out number) && double.TryParse(operand, out operandNumber))
                return number.CompareTo(operandNumber);
            return string.Compare(text, operand, StringComparison.CurrentCultureIgnoreCase);
        }

        private static int CodeByChar(char character)
        {
            return (int)character == 42 ? 0 : ((int)character == 123 ? 1 : ((int)character == 125 ? 2 : ((int)character == 33 ? 3 : ((int)character == 38 ? 3 : ((int)character == 38 ? 3 : ((int)character == 40 ? 3 : ((int)character == 41 ? 3 : ((int)character == 45 ? 3 : ((int)character == 43 ? 3 : (int)character == 46 ? 3 : 4)))))))));
        }

        public static bool IsNumeric(Field field)
        {
            if (IsNumericType(field.DataType))
                return true;
            // For Nullable<T> the underlying type is checked; a non-nullable value type such as
            // DateTime has no underlying type and gives false, as does any reference type.
            return field.DataType.IsValueType && IsNumericType(Nullable.GetUnderlyingType(field.DataType));
        }

        private static bool IsNumericType(Type type)
        {
            // Eleven integral and floating-point types count as numeric; char and bool do not.
            return type == typeof(Int16) || type == typeof(Decimal) || (type == typeof(Int32) || type == typeof(Int64)) || (type == typeof(Double) || type == typeof(Single) || (type == typeof(UInt16) || type == typeof(UInt32))) || (type == typeof(UInt64) || type == typeof(byte) || type == typeof(sbyte));
        }

        public static bool IsBool(Field field)
        {
            if (field.DataType == typeof(Boolean))
                return true;
            return field.DataType.IsValueType && Nullable.GetUnderlyingType(field.DataType) == typeof(Boolean);
        }
    }
}
